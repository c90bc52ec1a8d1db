using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Common.Types;

namespace Jalvorio.Oblenex
{
    /// <summary>
    /// Base of the data entities: one instance is one record of the table the entity describes.
    /// The record's columns are the public fields marked with [DatabaseField]; a field without a
    /// name in the attribute uses its own name in upper case as column name. Commands are given
    /// by the derived class in selectSql, insertSql, updateSql and deleteSql (SQL text or the GUID
    /// of a command stored in avilysdbcommands, as the command type says). Parameters carry the
    /// field names, for example field UserId becomes @UserId:
    /// insert takes the insertable fields, update the updatable and the key fields, delete and the
    /// parameterless Load the key fields. A failed command throws with the data manager's message.
    /// </summary>
    public class DataEntityEx : IDataEntityEx
    {
        protected IAvilysDataMgr dataManager;
        protected AvilysSqlCommand selectSql;
        protected AvilysSqlCommand insertSql;
        protected AvilysSqlCommand updateSql;
        protected AvilysSqlCommand deleteSql;
        protected List<AvilysDbParam> dataParamList;

        private bool isNew;

        public DataEntityEx(IAvilysDataMgr dataManager)
        {
            this.dataManager = dataManager;
            selectSql = new AvilysSqlCommand();
            insertSql = new AvilysSqlCommand();
            updateSql = new AvilysSqlCommand();
            deleteSql = new AvilysSqlCommand();
            dataParamList = new List<AvilysDbParam>();
            isNew = true;
        }

        /// <summary>
        /// The data manager the commands run through.
        /// </summary>
        public IAvilysDataMgr DataManager
        {
            get { return dataManager; }
            set { dataManager = value; }
        }

        /// <summary>
        /// True until the record was loaded or inserted; Save inserts a new record and updates an
        /// existing one.
        /// </summary>
        public bool IsNew
        {
            get { return isNew; }
            set { isNew = value; }
        }

        /// <summary>
        /// Sets every database field to its empty value: "" for text, 0, false, an empty array.
        /// </summary>
        public virtual void Clear()
        {
            foreach (FieldInfo field in GetDatabaseFields())
            {
                field.SetValue(this, EmptyValue(field.FieldType));
            }
        }

        /// <summary>
        /// Loads the record whose key fields hold the values now set in this instance.
        /// </summary>
        public virtual void Load()
        {
            List<AvilysDbParam> keyParams = new List<AvilysDbParam>();
            foreach (FieldInfo field in GetDatabaseFields())
            {
                if (GetAttribute(field).IsKeyField)
                {
                    keyParams.Add(BuildParam(field));
                }
            }
            Load(keyParams);
        }

        /// <summary>
        /// Runs the select command with the given parameters and takes the first row returned.
        /// Returns false, leaving the fields as they were, when no row came back.
        /// </summary>
        public virtual bool Load(List<AvilysDbParam> paramList)
        {
            DataSet ds = ExecuteCommand(selectSql, paramList, false);
            if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
            {
                return false;
            }
            LoadFromDataRow(ds.Tables[0].Rows[0]);
            return true;
        }

        /// <summary>
        /// Takes the values of row rowIndex of the first table; columns are matched by name.
        /// </summary>
        public virtual void LoadFromDataSet(DataSet dataSet, int rowIndex)
        {
            LoadFromDataRow(dataSet.Tables[0].Rows[rowIndex]);
        }

        private void LoadFromDataRow(DataRow row)
        {
            DataColumnCollection columns = row.Table.Columns;
            foreach (FieldInfo field in GetDatabaseFields())
            {
                string columnName = GetColumnName(field);
                if (columns.Contains(columnName))
                {
                    field.SetValue(this, ToFieldValue(row[columnName], field.FieldType));
                }
            }
            isNew = false;
        }

        /// <summary>
        /// Inserts a new record or updates the loaded one. After an insert, the id the database
        /// gave the record is put into the first numeric key field that is still 0.
        /// </summary>
        public virtual void Save()
        {
            if (isNew)
            {
                List<AvilysDbParam> insertParams = new List<AvilysDbParam>();
                foreach (FieldInfo field in GetDatabaseFields())
                {
                    if (GetAttribute(field).Insertable)
                    {
                        insertParams.Add(BuildParam(field));
                    }
                }
                ExecuteCommand(insertSql, insertParams, true);
                SetNewId(dataManager.NewId);
                isNew = false;
            }
            else
            {
                List<AvilysDbParam> updateParams = new List<AvilysDbParam>();
                foreach (FieldInfo field in GetDatabaseFields())
                {
                    DatabaseField attribute = GetAttribute(field);
                    if (attribute.Updatable || attribute.IsKeyField)
                    {
                        updateParams.Add(BuildParam(field));
                    }
                }
                ExecuteCommand(updateSql, updateParams, false);
            }
        }

        /// <summary>
        /// Deletes the record given by the key fields.
        /// </summary>
        public virtual void Delete()
        {
            List<AvilysDbParam> keyParams = new List<AvilysDbParam>();
            foreach (FieldInfo field in GetDatabaseFields())
            {
                if (GetAttribute(field).IsKeyField)
                {
                    keyParams.Add(BuildParam(field));
                }
            }
            ExecuteCommand(deleteSql, keyParams, false);
            isNew = true;
        }

        private DataSet ExecuteCommand(AvilysSqlCommand command, List<AvilysDbParam> paramList, bool returnNewId)
        {
            if (dataManager == null)
            {
                throw new InvalidOperationException("No data manager set for " + GetType().Name);
            }
            DataSet ds = dataManager.Execute(command.CommandText, command.CommandType, paramList, 0, returnNewId);
            if (!dataManager.Result)
            {
                throw new Exception(dataManager.ErrMsg);
            }
            return ds;
        }

        private void SetNewId(object newId)
        {
            if (newId == null || newId == DBNull.Value)
            {
                return;
            }
            long id;
            try
            {
                id = Convert.ToInt64(newId, CultureInfo.InvariantCulture);
            }
            catch
            {
                return;
            }
            if (id == 0)
            {
                return;
            }
            foreach (FieldInfo field in GetDatabaseFields())
            {
                if (GetAttribute(field).IsKeyField && IsIntegerType(field.FieldType)
                    && Convert.ToInt64(field.GetValue(this), CultureInfo.InvariantCulture) == 0)
                {
                    field.SetValue(this, Convert.ChangeType(id, field.FieldType, CultureInfo.InvariantCulture));
                    return;
                }
            }
        }

        #region field helpers

        /// <summary>
        /// The [DatabaseField] fields in declaration order.
        /// </summary>
        private List<FieldInfo> GetDatabaseFields()
        {
            return GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)
                .Where(f => f.IsDefined(typeof(DatabaseField), true))
                .OrderBy(f => f.MetadataToken)
                .ToList();
        }

        private static DatabaseField GetAttribute(FieldInfo field)
        {
            return (DatabaseField)field.GetCustomAttributes(typeof(DatabaseField), true)[0];
        }

        private static string GetColumnName(FieldInfo field)
        {
            string name = GetAttribute(field).DbFieldName;
            if (string.IsNullOrEmpty(name))
            {
                name = field.Name.ToUpper();
            }
            return name;
        }

        private AvilysDbParam BuildParam(FieldInfo field)
        {
            return new AvilysDbParam(field.Name, GetAttribute(field).DbFieldType, ToParamValue(field.GetValue(this)));
        }

        /// <summary>
        /// Enums go as their number; null and DateTime.MinValue (no date) go as NULL.
        /// </summary>
        private static object ToParamValue(object value)
        {
            if (value == null)
            {
                return DBNull.Value;
            }
            if (value is Enum)
            {
                return Convert.ToInt32(value, CultureInfo.InvariantCulture);
            }
            if (value is DateTime && (DateTime)value == DateTime.MinValue)
            {
                return DBNull.Value;
            }
            return value;
        }

        private static object ToFieldValue(object dbValue, Type fieldType)
        {
            if (dbValue == null || dbValue == DBNull.Value)
            {
                return EmptyValue(fieldType);
            }
            Type type = Nullable.GetUnderlyingType(fieldType) ?? fieldType;
            if (type.IsInstanceOfType(dbValue))
            {
                return dbValue;
            }
            if (type == typeof(string))
            {
                return Convert.ToString(dbValue, CultureInfo.InvariantCulture);
            }
            if (type.IsEnum)
            {
                return Enum.ToObject(type, Convert.ToInt64(dbValue, CultureInfo.InvariantCulture));
            }
            if (type == typeof(bool) && dbValue is string)
            {
                string s = ((string)dbValue).Trim();
                return s == "1" || string.Equals(s, "true", StringComparison.OrdinalIgnoreCase);
            }
            if (type == typeof(Guid))
            {
                return new Guid(dbValue.ToString());
            }
            return Convert.ChangeType(dbValue, type, CultureInfo.InvariantCulture);
        }

        private static object EmptyValue(Type fieldType)
        {
            if (fieldType == typeof(string))
            {
                return string.Empty;
            }
            if (fieldType == typeof(byte[]))
            {
                return new byte[0];
            }
            if (fieldType.IsValueType && Nullable.GetUnderlyingType(fieldType) == null)
            {
                return Activator.CreateInstance(fieldType);
            }
            return null;
        }

        private static bool IsIntegerType(Type type)
        {
            return type == typeof(int) || type == typeof(long) || type == typeof(short)
                || type == typeof(uint) || type == typeof(ulong) || type == typeof(ushort);
        }

        #endregion
    }
}
