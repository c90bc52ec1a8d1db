/*
 * A list of required database fields whose Add rejects a second entry with the same DbFieldName.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Common.Types;

namespace Jalvorio.Oblenex.Module
{
    public class RequiredDbFieldList : List<IRequiredDbField>
    {
        public void Add(IRequiredDbField newfield)
        {
            // Names are matched with string Equals, an ordinal and case-sensitive comparison, so
            // "id" and "ID" count as different fields. An existing entry with a null DbFieldName
            // makes this lookup throw NullReferenceException.
            IRequiredDbField duplicatefield = Find(delegate(IRequiredDbField r) { return r.DbFieldName.Equals(newfield.DbFieldName); });
            if (duplicatefield != null)
            {
                // A field whose name is already present is never appended. With ThrowException,
                // the call throws DuplicateNameException carrying the name.
                if (newfield.DuplicateFieldAction == DuplicateDbFieldAction.ThrowException) throw (new DuplicateNameException(newfield.DbFieldName));
                else if (newfield.DuplicateFieldAction == DuplicateDbFieldAction.AlterIfDifferent) duplicatefield = newfield;
            }
            else
                base.Add(newfield);
        }
    }
}
