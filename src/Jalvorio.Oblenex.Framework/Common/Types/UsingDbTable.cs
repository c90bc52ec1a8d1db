/*
 * Attribute naming a database table. The name is stored exactly as given, with no case or null
 * check.
 */
using System;

namespace Jalvorio.Oblenex.Common.Types
{
    public class UsingDbTable : Attribute
    {
        private string dbTableName = "";

        public UsingDbTable(string dbTableName)
        {
            this.dbTableName = dbTableName;
        }

        public string DbTableName { get { return dbTableName; } }
    }
}
