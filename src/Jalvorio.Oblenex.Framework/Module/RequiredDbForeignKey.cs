using System;
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Common.Types;

namespace Jalvorio.Oblenex.Module
{
    /// <summary>
    /// Περιγραφή ενός Foreign Key σε Πεδίο ενός Πίνακα της ΒΔ Avilys
    /// </summary>
    [Serializable]
    public class RequiredDbForeignKey: IRequiredDbForeignKey
    {

        /// <summary>
        /// Όνομα του Πίνακα (θα πρέπει να υπάρχει αντίστοιχη κλάση RequiredDbTable)
        /// </summary>
        private string dbTableName;
        /// <summary>
        /// Όνομα του Πεδίου - υποψήφιο Foreign Key -
        /// (θα πρέπει να υπάρχει RequiredDbField αντικείμενο με αυτό το όνομα)
        /// </summary>
        private string dbFieldName;
        /// <summary>
        /// Όνομα του Πίνακα στον οποίο συσχετίζεται με σχέση Foreign Key.
        /// </summary>
        private string referencedDbTableName;
        /// <summary>
        /// Όνομα του Πεδίου στον οποίο συσχετίζεται με σχέση Foreign Key.
        /// </summary>
        private string referencedDbFieldName;

        /// <summary>
        /// Name of the Foreign Key
        /// </summary>
        private string dbForeignKeyName;

        /// <summary>
        /// OnUpdate and OnDelete hold the referential actions for the key. The default constructor
        /// sets both to Restrict, while the full constructor uses whatever it is given.
        /// </summary>
        private ForeignKeyEvent onUpdate;
        private ForeignKeyEvent onDelete;
        /// <summary>
        /// The two script strings stay null unless set through their properties.
        /// </summary>
        private string createScriptMySql;
        private string createScriptMsSql;

        //
        // Default Constructor
        //
        public RequiredDbForeignKey()
        {
            this.onUpdate = ForeignKeyEvent.NoAction;
            this.onDelete = ForeignKeyEvent.NoAction;
        }
        /// <summary>
        /// All names are stored exactly as passed. Unlike the other Required classes, no case rule
        /// is checked or applied here.
        /// </summary>
        public RequiredDbForeignKey(string dbTableName, string dbFieldName,
            string referencedDbTableName, string referencedDbFieldName,
            string dbForeignKeyName, ForeignKeyEvent onUpdate, ForeignKeyEvent onDelete)
        {
            this.dbTableName = dbTableName;
            this.dbFieldName = dbFieldName;
            this.referencedDbTableName = referencedDbTableName;
            this.referencedDbFieldName = referencedDbFieldName;
            this.dbForeignKeyName = dbForeignKeyName;
            this.onUpdate = onUpdate;
            this.onDelete = onDelete;
        }

    #region Getters - Setters

        /// <summary>
        /// Όνομα του Πίνακα (θα πρέπει να υπάρχει αντίστοιχη κλάση RequiredDbTable)
        /// </summary>
        public string DbTableName
        {
            get { return dbTableName; }
            set { dbTableName = value; }
        }
        /// <summary>
        /// Όνομα του Πεδίου - υποψήφιο Foreign Key -
        /// (θα πρέπει να υπάρχει RequiredDbField αντικείμενο με αυτό το όνομα)
        /// </summary>
        public string DbFieldName
        {
            get { return dbFieldName; }
            set { dbFieldName = value; }
        }
        /// <summary>
        /// Όνομα του Πίνακα στον οποίο συσχετίζεται με σχέση Foreign Key.
        /// </summary>
        public string ReferencedDbTableName
        {
            get { return referencedDbTableName; }
            set { referencedDbTableName = value; }
        }
        /// <summary>
        /// Όνομα του Πεδίου στον οποίο συσχετίζεται με σχέση Foreign Key.
        /// </summary>
        public string ReferencedDbFieldName
        {
            get { return referencedDbFieldName; }
            set { referencedDbFieldName = value; }
        }

        /// <summary>
        /// Όνομα του Foreign Key
        /// </summary>
        public string DbForeignKeyName
        {
            get { return dbForeignKeyName; }
            set { dbForeignKeyName = value; }
        }
        public ForeignKeyEvent OnUpdate
        {
            get { return onUpdate; }
            set { onUpdate = value; }
        }
        public ForeignKeyEvent OnDelete
        {
            get { return onDelete; }
            set { onDelete = value; }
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
