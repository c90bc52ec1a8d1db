/*
 * Describes one field of a database table: its name, type, size, auto-increment and not-null
 * flags, default value, what to do on a duplicate, and optional MySQL and MS SQL create and alter
 * scripts. Every constructor that takes a name, and the DbFieldName setter, reject a name that is
 * not already upper case, so the rule holds however the name arrives. Auto-increment implies
 * not-null: the constructors that take both flags, the one-flag constructor and the
 * IsAutoIncrement setter all force notNull to true when auto-increment is on. Parameters a
 * constructor does not take keep their field defaults.
 */
using System;
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Common.Types;

namespace Jalvorio.Oblenex.Module
{
    /// <summary>
    /// Περιγραφή ενός Πεδίου σε ένα Πίνακα της ΒΔ Avilys
    /// </summary>
    [Serializable]
    public class RequiredDbField : IRequiredDbField
    {
        /// <summary>
        /// Όνομα του πεδίου
        /// </summary>
        private string dbFieldName;
        /// <summary>
        /// Τύπος του Πεδίου - βλέπε σύμβαση
        /// </summary>
        private AvilysDbType dbFieldType;
        /// <summary>
        /// Μέγεθος του πεδίου της Βάσης, π.χ. TEXT (80) => 80
        /// </summary>
        private Double dbFieldSize;
        /// <summary>
        /// True => στο Πεδίο αυτό ο πίνακας του θα βάναει αυτόματα τιμή αύξοντα αριθμό
        /// (για να λειτουργήσει αυτό πρέπει να οριστεί και το σχετικό PrimaryKey).
        /// </summary>
        private Boolean isAutoIncrement;
        /// <summary>
        /// True => Δεν επιτρέπεται το πεδίο αυτό να έχει NULL τιμή. Όταν ισχυεί
        /// ισχύει και το isAutoIncrement, πλοηγούμαστε ωστέ να έχει πάντα κάποια τιμή
        /// αυτοματοποιημένα.
        /// </summary>
        private Boolean notNull;
        /// <summary>
        /// Η default value για το συγκεκριμένο πεδίο όταν είναι NOT NULL
        /// </summary>
        private string defaultValue;
        /// <summary>
        /// Message text shared by every name check, followed by the offending name in parentheses,
        /// e.g. "Please use UPPER case for FIELD NAMEs! (Customer_Id)".
        /// </summary>
        private const string _UpperCaseForFieldNames = "Please use UPPER case for FIELD NAMEs!";
        /// <summary>
        /// The initializer runs before every constructor body, so each instance starts with Ignore
        /// until the DuplicateFieldAction setter changes it.
        /// </summary>
        private DuplicateDbFieldAction duplicateFieldAction = DuplicateDbFieldAction.Ignore;
        /// <summary>
        /// The script fields are only stored and returned by this class; only the ten-argument
        /// constructor and the script setters assign them, so they are null otherwise.
        /// </summary>
        private string createScriptMySql;
        private string createScriptMsSql;
        
        private string alterScriptMySql;
        private string alterScriptMsSql;
        //
        // Default Constructor
        //
        public RequiredDbField()
        {
            // Only this constructor sets defaultValue to an empty string; constructors without a
            // defaultValue parameter leave it null.
            notNull = false;
            defaultValue = String.Empty;
        }

        /// <summary>
        /// The only constructor that also takes the four create and alter scripts; its name and
        /// not-null handling match the six-argument overload.
        /// </summary>
        public RequiredDbField(string dbFieldName, AvilysDbType dbFieldType,
                double dbFieldSize, bool isAutoIncrement, bool notNull, string defaultValue,
                string createScriptMySql, string createScriptMsSql, string alterScriptMySql, 
                string alterScriptMsSql)
        {
            // The name must equal its own upper-case form: "CODE_1" passes because digits and
            // underscores do not change, while "Code_1" becomes "CODE_1" and throws. A null name
            // fails here with NullReferenceException before any field is set.
            if (dbFieldName.CompareTo(dbFieldName.ToUpper()) != 0)
                throw new ApplicationException(_UpperCaseForFieldNames + " (" + dbFieldName + ')');
            this.dbFieldName = dbFieldName;
            this.dbFieldType = dbFieldType;
            this.dbFieldSize = dbFieldSize;
            this.isAutoIncrement = isAutoIncrement;
            // Auto-increment wins over the notNull argument: (isAutoIncrement true, notNull false)
            // stores notNull true; with isAutoIncrement false the argument is stored as given.
            if (isAutoIncrement)
                this.notNull = true;
            else
                this.notNull = notNull;
            this.defaultValue = defaultValue;
            this.createScriptMySql = createScriptMySql;
            this.createScriptMsSql = createScriptMsSql;
            this.alterScriptMySql = alterScriptMySql;
            this.alterScriptMsSql = alterScriptMsSql;
        }
        /// <summary>
        /// Same checks as above without the scripts, which stay null.
        /// </summary>
        public RequiredDbField(string dbFieldName, AvilysDbType dbFieldType,
                double dbFieldSize, bool isAutoIncrement, bool notNull, string defaultValue)
        {
            if (dbFieldName.CompareTo(dbFieldName.ToUpper()) != 0)
                throw new ApplicationException(_UpperCaseForFieldNames + " (" + dbFieldName + ')');
            this.dbFieldName = dbFieldName;
            this.dbFieldType = dbFieldType;
            this.dbFieldSize = dbFieldSize;
            this.isAutoIncrement = isAutoIncrement;
            if (isAutoIncrement)
                this.notNull = true;
            else
                this.notNull = notNull;
            this.defaultValue = defaultValue;
        }
        /// <summary>
        /// No defaultValue parameter, so defaultValue stays null.
        /// </summary>
        public RequiredDbField(string dbFieldName, AvilysDbType dbFieldType,
                double dbFieldSize, bool isAutoIncrement, bool notNull)
        {
            if (dbFieldName.CompareTo(dbFieldName.ToUpper()) != 0)
                throw new ApplicationException(_UpperCaseForFieldNames + " (" + dbFieldName + ')');
            this.dbFieldName = dbFieldName;
            this.dbFieldType = dbFieldType;
            this.dbFieldSize = dbFieldSize;
            this.isAutoIncrement = isAutoIncrement;
            if (isAutoIncrement)
                this.notNull = true;
            else
                this.notNull = notNull;
        }
        /// <summary>
        /// Sets only name, type, size and the auto-increment flag; notNull is not assigned in this
        /// body.
        /// </summary>
        public RequiredDbField(string dbFieldName, AvilysDbType dbFieldType,
                double dbFieldSize, bool isAutoIncrement)
        {
            if (dbFieldName.CompareTo(dbFieldName.ToUpper()) != 0)
                throw new ApplicationException(_UpperCaseForFieldNames + " (" + dbFieldName + ')');
            this.dbFieldName = dbFieldName;
            this.dbFieldType = dbFieldType;
            this.dbFieldSize = dbFieldSize;
            this.isAutoIncrement = isAutoIncrement;
        }
        /// <summary>
        /// Size-only overload: isAutoIncrement and notNull keep their false defaults.
        /// </summary>
        public RequiredDbField(string dbFieldName, AvilysDbType dbFieldType, double dbFieldSize)
        {
            if (dbFieldName.CompareTo(dbFieldName.ToUpper()) != 0)
                throw new ApplicationException(_UpperCaseForFieldNames + " (" + dbFieldName + ')');
            this.dbFieldName = dbFieldName;
            this.dbFieldType = dbFieldType;
            this.dbFieldSize = dbFieldSize;
        }
        /// <summary>
        /// Overloads without a size leave dbFieldSize at 0.0.
        /// </summary>
        public RequiredDbField(string dbFieldName, AvilysDbType dbFieldType,
                bool isAutoIncrement, bool notNull, string defaultValue)
        {
            if (dbFieldName.CompareTo(dbFieldName.ToUpper()) != 0)
                throw new ApplicationException(_UpperCaseForFieldNames + " (" + dbFieldName + ')');
            this.dbFieldName = dbFieldName;
            this.dbFieldType = dbFieldType;
            this.isAutoIncrement = isAutoIncrement;
            if (isAutoIncrement)
                this.notNull = true;
            else
                this.notNull = notNull;
            this.defaultValue = defaultValue;
        }
        public RequiredDbField(string dbFieldName, AvilysDbType dbFieldType,
                bool isAutoIncrement, bool notNull)
        {
            if (dbFieldName.CompareTo(dbFieldName.ToUpper()) != 0)
                throw new ApplicationException(_UpperCaseForFieldNames + " (" + dbFieldName + ')');
            this.dbFieldName = dbFieldName;
            this.dbFieldType = dbFieldType;
            this.isAutoIncrement = isAutoIncrement;
            if (isAutoIncrement)
                this.notNull = true;
            else
                this.notNull = notNull;
        }
        /// <summary>
        /// notNull is only ever raised here: with isAutoIncrement false it keeps its default false,
        /// with true it becomes true.
        /// </summary>
        public RequiredDbField(string dbFieldName, AvilysDbType dbFieldType, bool isAutoIncrement)
        {
            if (dbFieldName.CompareTo(dbFieldName.ToUpper()) != 0)
                throw new ApplicationException(_UpperCaseForFieldNames + " (" + dbFieldName + ')');
            this.dbFieldName = dbFieldName;
            this.dbFieldType = dbFieldType;
            this.isAutoIncrement = isAutoIncrement;
            if (isAutoIncrement)
                this.notNull = true;
        }
        /// <summary>
        /// Minimal overload: size 0.0, both flags false, defaultValue and scripts null.
        /// </summary>
        public RequiredDbField(string dbFieldName, AvilysDbType dbFieldType)
        {
            if (dbFieldName.CompareTo(dbFieldName.ToUpper()) != 0)
                throw new ApplicationException(_UpperCaseForFieldNames + " (" + dbFieldName + ')');
            this.dbFieldName = dbFieldName;
            this.dbFieldType = dbFieldType;
        }

    #region Getters - Setters
        /// <summary>
        /// Όνομα του πεδίου
        /// </summary>
        public string DbFieldName
        {
            get { return dbFieldName; }
            set
            {
                // Same upper-case rule as the constructors, checked before assignment so a
                // rejected value leaves the old name in place; a null value throws
                // NullReferenceException.
                if (value.CompareTo(value.ToUpper()) != 0)
                    throw new ApplicationException(_UpperCaseForFieldNames + " (" + value + ')');
                dbFieldName = value;
            }
        }
        /// <summary>
        /// Τύπος του Πεδίου - βλέπε σύμβαση
        /// </summary>
        public AvilysDbType DbFieldType
        {
            get { return dbFieldType; }
            set { dbFieldType = value; }
        }
        /// <summary>
        /// Μέγεθος του πεδίου της Βάσης, π.χ. TEXT (80) => 80
        /// </summary>
        public Double DbFieldSize
        {
            get { return dbFieldSize; }
            set { dbFieldSize = value; }
        }
        /// <summary>
        /// True => στο Πεδίο αυτό ο πίνακας του θα βάναει αυτόματα τιμή αύξοντα αριθμό
        /// (για να λειτουργήσει αυτό πρέπει να οριστεί και το σχετικό PrimaryKey).
        /// </summary>
        public Boolean IsAutoIncrement
        {
            get { return isAutoIncrement; }
            set
            {
                // NotNull is raised before the flag is stored; turning auto-increment off does not
                // lower NotNull. Example: NotNull false, set IsAutoIncrement = true gives NotNull
                // true; setting IsAutoIncrement = false afterwards leaves NotNull true.
                if (value)
                    NotNull = true;
                isAutoIncrement = value;
            }
        }
        /// <summary>
        /// True => Δεν επιτρέπεται το πεδίο αυτό να έχει NULL τιμή. Όταν ισχυεί
        /// ισχύει και το isAutoIncrement, πλοηγούμαστε ωστέ να έχει πάντα κάποια τιμή
        /// αυτοματοποιημένα.
        /// </summary>
        public Boolean NotNull
        {
            get { return notNull; }
            // Assigning here does not consult isAutoIncrement.
            set { notNull = value; }
        }
        /// <summary>
        /// Η default value για το συγκεκριμένο πεδίο όταν είναι NOT NULL
        /// </summary>
        public string DefaultValue
        {
            get { return defaultValue; }
            set { defaultValue = value; }
        }
        /// <summary>
        /// Starts as Ignore from the field initializer, whichever constructor ran.
        /// </summary>
        public DuplicateDbFieldAction DuplicateFieldAction
        {
            get { return duplicateFieldAction; }
            set { duplicateFieldAction = value; }
        }
    #endregion
        /// <summary>
        /// Plain getter and setter for the MySQL create script.
        /// </summary>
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
        /// <summary>
        /// Plain getter and setter for the MS SQL create script.
        /// </summary>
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
        /// <summary>
        /// Plain getter and setter for the MySQL alter script.
        /// </summary>
        public string AlterScriptMySql
        {
            get
            {
                return alterScriptMySql;
            }
            set
            {
                alterScriptMySql = value;
            }
        }

        /// <summary>
        /// Plain getter and setter for the MS SQL alter script; like the other three it holds null
        /// unless set here or by the ten-argument constructor.
        /// </summary>
        public string AlterScriptMsSql
        {
            get
            {
                return alterScriptMsSql;
            }
            set
            {
                alterScriptMsSql = value;
            }
        }
    }

}
