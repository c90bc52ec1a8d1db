using System;
using Jalvorio.Oblenex.Common.Interfaces;

namespace Jalvorio.Oblenex.Module
{
    /// <summary>
    /// Περιγραφή ενός Index σε ένα Πίνακα της ΒΔ Avilys
    /// </summary>
    [Serializable]
    public class RequiredDbIndex : IRequiredDbIndex
    {
        /// <summary>
        /// Όνομα του Πίνακα (θα πρέπει να υπάρχει αντίστοιχη κλάση RequiredDbTable)
        /// ΠΡΟΣΟΧΗ: σε αυτό το πεδίο χρησιμοποιήστε πάντα LOWER case
        /// </summary>
        private string dbTableName;
        /// <summary>
        /// Όνομα του Πεδίου που θα οριστεί ως index.
        /// </summary>
        private string dbFieldName;
        /// <summary>
        /// Ορίζει εάν οι τιμές των πεδίων σε όλο τον πίνακα πρέπει να είναι διαφορετικές για
        /// αυτό το πεδίο
        /// </summary>
        private Boolean isUnique;
        /// <summary>
        /// Το όνομα που θα έχει το index αυτό στην ΒΔ. Αυτό είναι δεσμευτικό και θα
        /// παρουσιαστεί σε αντίστοιχον έλεγχο.
        /// ΠΡΟΣΟΧΗ: σε αυτό το πεδίο χρησιμοποιήστε πάντα LOWER case
        /// </summary>
        private string dbIndexName;

        private string createScriptMySql;
        private string createScriptMsSql;

        /// <summary>
        /// An index name must equal its own ToLower(), otherwise an ApplicationException is raised
        /// with this message and the name. Only the four-argument constructor and the DbIndexName
        /// setter check this.
        /// </summary>
        private const string _LowerCaseForIDXNames = "Please use lower case for index names!";
        //
        // Default Constructor
        //
        public RequiredDbIndex()
        {
        }
        /// <summary>
        /// A null index name throws a NullReferenceException from ToLower() before the check.
        /// </summary>
        public RequiredDbIndex(string dbTableName, string dbFieldName, Boolean isUnique, string dbIndexName)
        {
            if (dbIndexName.CompareTo(dbIndexName.ToLower()) != 0)
                throw new ApplicationException(_LowerCaseForIDXNames + " (" + dbIndexName + ')');
            this.dbTableName = dbTableName;
            this.dbFieldName = dbFieldName;
            this.isUnique = isUnique;
            this.dbIndexName = dbIndexName;
        }
        /// <summary>
        /// The index name is derived as "idx_" plus the lowercased table, "_", and the lowercased
        /// field list with commas and spaces removed. For example, ("Orders", "CUST_ID,
        /// ORDER_DATE") gives "idx_orders_cust_idorder_date". The result is always lower case, so
        /// it needs no check.
        /// </summary>
        public RequiredDbIndex(string dbTableName, string dbFieldName, Boolean isUnique)
        {
            this.dbTableName = dbTableName;
            this.dbFieldName = dbFieldName;
            this.isUnique = isUnique;
            this.dbIndexName = String.Format("idx_{0}_{1}", dbTableName.ToLower(),
                        dbFieldName.ToLower().Replace(",", String.Empty).Replace(" ", String.Empty));
        }
        public RequiredDbIndex(string dbTableName, string dbFieldName)
        {
            this.dbTableName = dbTableName;
            this.dbFieldName = dbFieldName;
            // An index built without isUnique is never unique.
            this.isUnique = false;
            this.dbIndexName = String.Format("idx_{0}_{1}", dbTableName.ToLower(),
                        dbFieldName.ToLower().Replace(",", String.Empty).Replace(" ", String.Empty));
        }

    #region Getters - Setters

        /// <summary>
        /// Όνομα του Πίνακα στον οποίο επεμβαίνει η ενημέρωση.
        /// </summary>
        public string DbTableName
        {
            get { return dbTableName; }
            // The table name is stored as given. Keep it lower case to match the derived index
            // names.
            set { dbTableName = value; }
        }
        /// <summary>
        /// Όνομα του Πεδίου
        /// </summary>
        public string DbFieldName
        {
            get { return dbFieldName; }
            set { dbFieldName = value; }
        }
        /// <summary>
        /// Ορίζει εάν οι τιμές των πεδίων σε όλο τον πίνακα πρέπει να είναι διαφορετικές για
        /// αυτό το πεδίο
        /// </summary>
        public Boolean IsUnique
        {
            get { return isUnique; }
            set { isUnique = value; }
        }
        /// <summary>
        /// Το όνομα που θα έχει το index αυτό στην ΒΔ. Αυτό είναι δεσμευτικό και θα
        /// παρουσιαστεί σε αντίστοιχον έλεγχο.
        /// ΠΡΟΣΟΧΗ: σε αυτό το πεδίο χρησιμοποιήστε πάντα LOWER case
        /// </summary>
        public string DbIndexName
        {
            get { return dbIndexName; }
            set
            {
                // Renaming through this setter applies the same lower-case rule as the
                // four-argument constructor.
                if (value.CompareTo(value.ToLower()) != 0)
                    throw new ApplicationException(_LowerCaseForIDXNames + " (" + value + ')');
                dbIndexName = value;
            }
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
