using System;
using Jalvorio.Oblenex.Common.Interfaces;

namespace Jalvorio.Oblenex.Module
{
    [Serializable]
    public class RequiredDbPrimaryKey: IRequiredDbPrimaryKey
    {
        /// <summary>
        /// Όνομα του Πίνακα (θα πρέπει να υπάρχει αντίστοιχη κλάση RequiredDbTable)
        /// </summary>
        private string dbTableName;
        /// <summary>
        /// Όνομα του Πεδίου (για πολλαπλά κλειδιά βάλε κόμμα μεταξύ των ονομάτων)
        /// (θα πρέπει να υπάρχει RequiredDbField αντικείμενο με αυτό το όνομα)
        /// </summary>
        private string dbFieldName;

        /// <summary>
        /// Name of the PK - either auto or given.
        /// </summary>
        private string dbPrimaryKeyName;

        /// <summary>
        /// Για την MySql: Script για δημιουργία του RequiredPrimaryKey (μέσα στο CREATE TABLE)
        /// </summary>
        private string createScriptMySql;
        /// <summary>
        /// Για την MsSql: Script για δημιουργία του RequiredPrimaryKey (μέσα στο CREATE TABLE)
        /// </summary>
        private string createScriptMsSql;

        //
        // Default Constructor
        //
        public RequiredDbPrimaryKey()
        {
        }
        /// <summary>
        /// The key name is derived from the table name, e.g. table "Orders" gives "pk_orders". A
        /// null table name throws here. Neither name is case-normalised in this constructor, unlike
        /// in the setters below.
        /// </summary>
        public RequiredDbPrimaryKey(string dbTableName, string dbFieldName)
        {
            this.dbTableName = dbTableName;
            this.dbFieldName = dbFieldName;
            this.dbPrimaryKeyName = String.Format("pk_{0}", dbTableName.ToLower());
        }
        /// <summary>
        /// The given key name is stored as passed, with no case check.
        /// </summary>
        public RequiredDbPrimaryKey(string dbTableName, string dbFieldName, string dbPrimaryKeyName)
        {
            this.dbPrimaryKeyName = dbPrimaryKeyName;
            this.dbTableName = dbTableName;
            this.dbFieldName = dbFieldName;
        }

    #region Getters - Setters

        /// <summary>
        /// Όνομα του Πίνακα (θα πρέπει να υπάρχει αντίστοιχη κλάση RequiredDbTable)
        /// </summary>
        public string DbTableName
        {
            get { return dbTableName; }
            // The setter lowercases the table name and the DbFieldName setter uppercases the field
            // name. Values given through the constructors keep their case.
            set { dbTableName = value.ToLower(); }
        }

        /// <summary>
        /// Όνομα του Πεδίου (για πολλαπλά κλειδιά βάλε κόμμα μεταξύ των ονομάτων)
        /// (θα πρέπει να υπάρχει RequiredDbField αντικείμενο με αυτό το όνομα)
        /// </summary>
        public string DbFieldName
        {
            get { return dbFieldName; }
            // For a composite key, this holds several comma-separated names, all of which are
            // uppercased.
            set { dbFieldName = value.ToUpper(); }
        }

        /// <summary>
        /// Όνομα του Primary Key, π.χ. pk_mytable
        /// </summary>
        public string DbPrimaryKeyName
        {
            get { return dbPrimaryKeyName; }
            set { dbPrimaryKeyName = value; }
        }
    #endregion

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
