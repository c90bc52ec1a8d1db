/*
 * Describes a database table that a module needs: its lower-case name, the fields it must contain,
 * and optional create scripts stored for the MySql and MsSql variants. Both constructors and the
 * DbTableName setter reject a name that is not already lower case by throwing
 * ApplicationException. The field list is created once as a RequiredDbFieldList and is never
 * replaced.
 */
using System;
using System.Collections.Generic;
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Common.Types;

namespace Jalvorio.Oblenex.Module
{
    public class RequiredDbTable : IRequiredDbTable
    {
        //PostgreSQL stores names in lower case automatically, so names are kept in lower case for searching

        private const string _LowerCaseForTableNames = "Please use lower case for table names!";
        private string dbTableName;
        private List<IRequiredDbField> requiredDbFieldList;
        private string createScriptMySql;
        private string createScriptMsSql;

        public RequiredDbTable(string dbTableName)
        {
            // The name must equal its own ToLower result. For example, "Orders" differs from
            // "orders" and throws with a message ending " (Orders)", while "orders" passes. A null
            // name fails here with NullReferenceException before any field is set.
            if (dbTableName.CompareTo(dbTableName.ToLower()) != 0) throw new ApplicationException(_LowerCaseForTableNames + " (" + dbTableName + ")");
            this.dbTableName = dbTableName;
            this.requiredDbFieldList = new RequiredDbFieldList();
        }

        /// <summary>
        /// Same name check as the one-argument constructor. Either script may be null, since
        /// neither is validated.
        /// </summary>
        public RequiredDbTable(string dbTableName, string createScriptMySql, string createScriptMsSql)
        {
            if (dbTableName.CompareTo(dbTableName.ToLower()) != 0) throw new ApplicationException(_LowerCaseForTableNames + " (" + dbTableName + ")");
            this.dbTableName = dbTableName;
            this.requiredDbFieldList = new RequiredDbFieldList();
            this.createScriptMySql = createScriptMySql;
            this.createScriptMsSql = createScriptMsSql;
        }

        /// <summary>
        /// Gets or sets the name of the database table.
        /// </summary>
        /// <value>The name of the database table.</value>
        public string DbTableName
        {
            get { return dbTableName; }
            set
            {
                // Applies the same rule as the constructors, so a renamed table stays lower case.
                // On failure the old name is kept.
                if (value.CompareTo(value.ToLower()) != 0) throw new ApplicationException(_LowerCaseForTableNames + " (" + value + ")");
                dbTableName = value;
            }
        }

        /// <summary>
        /// Read-only reference: callers can add or remove entries but cannot swap the list itself.
        /// </summary>
        public List<IRequiredDbField> RequiredDbFieldList
        {
            get
            {
                return requiredDbFieldList;
            }
        }

        public string CreateScriptMySql
        {
            get
            {
                return createScriptMySql;
            }
            set
            {
                createScriptMySql = value;
            }
        }

        public string CreateScriptMsSql
        {
            get
            {
                return createScriptMsSql;
            }
            set
            {
                createScriptMsSql = value;
            }
        }
    }
}
