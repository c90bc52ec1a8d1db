/*
 * Attribute that maps a member to a database column through a name, an AvilysDbType, a key flag,
 * and insertable and updatable flags. Every constructor stores its values through SetFields.
 * Constructors that leave out the flags set key to false and both insertable and updatable to
 * true. Column names must be upper case: a null name becomes empty, and any name that differs from
 * its ToUpper form makes the constructor throw a plain Exception.
 */
using System;

namespace Jalvorio.Oblenex.Common.Types
{
    public class DatabaseField : Attribute
    {
        private string dbFieldName;
        private AvilysDbType dbFieldType;
        private bool insertable;
        private bool updatable;
        private bool isKeyField;

        private string _UpperCaseForFieldNames = "Please use upper case for field names!";

        public DatabaseField(string dbFieldName, AvilysDbType dbFieldType, bool isKeyField, bool insertable, bool updatable)
        {
            if (dbFieldName == null) dbFieldName = string.Empty;
            // CompareTo against ToUpper is nonzero only when the name contains letters that change
            // when upper-cased. For example, ORDER_ID passes and Order_Id throws, while digits and
            // underscores never change. Both calls use the current culture.
            if (dbFieldName.CompareTo(dbFieldName.ToUpper()) != 0)
                throw (new Exception(_UpperCaseForFieldNames));
            SetFields(dbFieldName, dbFieldType, isKeyField, insertable, updatable);
        }

        public DatabaseField(string dbFieldName, AvilysDbType dbFieldType, bool isKeyField)
        {
            if (dbFieldName == null) dbFieldName = string.Empty;
            if (dbFieldName.CompareTo(dbFieldName.ToUpper()) != 0)
                throw (new Exception(_UpperCaseForFieldNames));
            SetFields(dbFieldName, dbFieldType, isKeyField, true, true);
        }

        public DatabaseField(string dbFieldName, AvilysDbType dbFieldType)
        {
            if (dbFieldName == null) dbFieldName = string.Empty;
            if (dbFieldName.CompareTo(dbFieldName.ToUpper()) != 0)
                throw (new Exception(_UpperCaseForFieldNames));
            SetFields(dbFieldName, dbFieldType, false, true, true);
        }

        /// <summary>
        /// The nameless constructors store an empty string, which passes the upper-case check.
        /// </summary>
        public DatabaseField(AvilysDbType dbFieldType, bool isKeyField, bool insertable, bool updatable)
        {
            SetFields("", dbFieldType, isKeyField, insertable, updatable);
        }

        public DatabaseField(AvilysDbType dbFieldType, bool isKeyField)
        {
            SetFields("", dbFieldType, isKeyField, true, true);
        }

        public DatabaseField(AvilysDbType dbFieldType)
        {
            SetFields("", dbFieldType, false, true, true);
        }

        /// <summary>
        /// The null and upper-case checks are repeated here, so the name rule holds for every
        /// constructor, including the nameless ones.
        /// </summary>
        private void SetFields(string dbFieldName, AvilysDbType dbFieldType, bool isKeyField, bool insertable, bool updatable)
        {
            if (dbFieldName == null) dbFieldName = string.Empty;
            if (dbFieldName.CompareTo(dbFieldName.ToUpper()) != 0)
                throw (new Exception(_UpperCaseForFieldNames));
            this.dbFieldName = dbFieldName;
            this.dbFieldType = dbFieldType;
            this.insertable = insertable;
            this.updatable = updatable;
            this.isKeyField = isKeyField;
        }

        public String DbFieldName { get { return dbFieldName; } }
        public AvilysDbType DbFieldType { get { return dbFieldType; } }
        public bool Insertable { get { return insertable; } }
        public bool Updatable { get { return updatable; } }
        public bool IsKeyField { get { return isKeyField; } }

    }
}
