using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Common.Settings;
using Jalvorio.Oblenex.Common.Types;
using Jalvorio.Oblenex.Data;

namespace Jalvorio.Oblenex.Common
{
    /// <summary>
    /// Brings the database up to the schema a module describes in its IAvilysDbUpdate list, and
    /// up to the schema of every business object the module uses.
    ///
    /// Bookkeeping: avilysmodules holds per module (MODULEID) the revision reached
    /// (MODULEDBVERSION), avilysbusinessobjects the same per business object (its type GUID).
    /// Both are read and written through the commands the core updates store (336FDA17 /
    /// EBD89E13 / 57C8E8F2 and ECAC4DB2 / C4588015 / 0F56899B). An owner that has no row yet gets
    /// all its updates; otherwise only those whose ExecuteAtRevisionNo is above the revision
    /// reached. Updates run in rising revision order and the revision is recorded after each one,
    /// so nothing is applied twice and a failure resumes at the update that failed.
    ///
    /// One update is applied in this order: its tables (a missing table is created with all
    /// listed fields; in an existing table missing fields are added and fields whose type
    /// differs are changed), then its script (MiscDbUpdateScriptMySql or MiscDbUpdateScriptMsSql,
    /// run as one command), then its primary keys, indexes and foreign keys (each only when not
    /// there yet). The script runs before the keys so that an update can drop a key and declare it
    /// again. A foreign key whose referenced table does not exist yet is kept back and added after
    /// all owners are done; a foreign key the server refuses is written to the log, the rest of
    /// the update goes on.
    ///
    /// Order of a run: the database itself (created from the master connection when asked for and
    /// missing), the module's own updates, then its business objects (the types listed by the
    /// module's [RequiredBusinessObjectList] property, and the types those list in turn, each
    /// owner once), then the foreign keys kept back. DbupdateStart is raised before the first
    /// change, DbUpdateEnd after the last one.
    /// </summary>
    public class AvilysDbUpdateManager
    {
        private const string SelectModuleDbVersionCommand = "336FDA17-106D-4100-8219-EB6981A2D000";
        private const string InsertModuleDbVersionCommand = "EBD89E13-03A2-4EF6-8C7B-B60A57F7BBB4";
        private const string UpdateModuleDbVersionCommand = "57C8E8F2-A66B-4CEF-AD52-CED11FF4A6A2";
        private const string SelectBusinessObjectDbVersionCommand = "ECAC4DB2-C0BB-452C-B862-50D18E245AA2";
        private const string UpdateBusinessObjectDbVersionCommand = "0F56899B-3B52-42FA-BE81-6B849C1BA2E8";
        private const string InsertBusinessObjectDbVersionCommand = "C4588015-D4E7-4A84-9AFA-6C3C6E55FE8D";

        private const string ModulesTable = "avilysmodules";
        private const string BusinessObjectsTable = "avilysbusinessobjects";
        private const string SettingsTable = "avilyssettings";

        private AvilysClientModule clientModule;
        private IAvilysDataMgr dataManager;
        private IAvilysDataMgr masterDataManager;
        private DatabaseProvider dbProvider;
        private string databaseName;

        private List<string> tableList;
        private List<IRequiredDbForeignKey> deferredForeignKeys;
        private bool updateStarted;

        public event DbUpdateStartHandler DbupdateStart;
        public event DbUpdateEndHandler DbUpdateEnd;

        public AvilysDbUpdateManager(AvilysClientModule clientModule, IAvilysDataMgr dataManager,
            IAvilysDataMgr masterDataManager, DatabaseProvider dbProvider, string databaseName)
        {
            this.clientModule = clientModule;
            this.dataManager = dataManager;
            this.masterDataManager = masterDataManager;
            this.dbProvider = dbProvider;
            this.databaseName = databaseName;
        }

        /// <summary>
        /// False when the server has no database of this name. Otherwise true, with
        /// isDbUnderMaintenance set from the DbUnderMaintenance global setting (avilyssettings,
        /// partner 0) when the database already holds the settings table.
        /// </summary>
        public bool DatabaseFileExists(ref bool isDbUnderMaintenance)
        {
            isDbUnderMaintenance = false;

            if (masterDataManager != null && !DbMgr.DatabaseExists(masterDataManager, dbProvider, databaseName))
            {
                return false;
            }

            if (dataManager != null && TableExists(SettingsTable))
            {
                AvilysGlobalSettings globalSettings = new AvilysGlobalSettings();
                globalSettings.PartnerId = 0;
                globalSettings.LoadValues(dataManager);
                isDbUnderMaintenance = globalSettings.DbUnderMaintenance;
            }
            return true;
        }

        /// <summary>
        /// Applies what is missing; see the class description. createDatabase allows creating
        /// the database through the master connection. Throws on the first failing step.
        /// </summary>
        public void Execute(bool createDatabase, IAvilysDataMgr masterDataManager, string databaseName)
        {
            if (masterDataManager != null)
            {
                this.masterDataManager = masterDataManager;
            }
            if (!string.IsNullOrEmpty(databaseName))
            {
                this.databaseName = databaseName;
            }

            if (createDatabase && this.masterDataManager != null
                && !DbMgr.DatabaseExists(this.masterDataManager, dbProvider, this.databaseName))
            {
                DbMgr.CreateDatabase(this.masterDataManager, dbProvider, this.databaseName);
            }

            if (clientModule == null || clientModule.Module == null || dataManager == null)
            {
                return;
            }

            IAvilysModuleBase module = clientModule.Module;
            List<IAvilysDbUpdate> moduleUpdates = module.ModuleInfo.DbUpdate ?? new List<IAvilysDbUpdate>();
            List<Type> businessObjectTypes = GetBusinessObjectTypes(module);

            tableList = null;
            deferredForeignKeys = new List<IRequiredDbForeignKey>();
            updateStarted = false;
            try
            {
                UpdateModule(module, moduleUpdates);

                foreach (Type businessObjectType in businessObjectTypes)
                {
                    UpdateBusinessObject(new AvilysClientBusinessObject(businessObjectType));
                }

                foreach (IRequiredDbForeignKey foreignKey in deferredForeignKeys)
                {
                    if (!TableExists(foreignKey.ReferencedDbTableName))
                    {
                        throw new Exception("Foreign key " + foreignKey.DbForeignKeyName + " of table " + foreignKey.DbTableName
                            + " refers to table " + foreignKey.ReferencedDbTableName + ", which does not exist.");
                    }
                    ApplyForeignKey(foreignKey, false);
                }
            }
            finally
            {
                if (updateStarted && DbUpdateEnd != null)
                {
                    DbUpdateEnd(clientModule);
                }
            }
        }

        private void UpdateModule(IAvilysModuleBase module, List<IAvilysDbUpdate> updates)
        {
            string moduleId = module.Id.ToString().ToUpper();
            string moduleName = module.ModuleInfo.Product ?? "";
            bool found;
            int version = GetModuleDbVersion(moduleId, out found);
            // A module without updates of its own is recorded at revision 0 all the same, so that
            // its name is there for the action log (LogReader shows MODULENAME).
            if (!found && updates.Count == 0)
            {
                SaveModuleDbVersion(moduleId, moduleName, 0, false);
            }

            foreach (IAvilysDbUpdate update in GetPendingUpdates(updates, version, found))
            {
                ApplyDbUpdate(update);
                SaveModuleDbVersion(moduleId, moduleName, update.ExecuteAtRevisionNo, found);
                found = true;
            }
        }

        private void UpdateBusinessObject(AvilysClientBusinessObject businessObject)
        {
            List<IAvilysDbUpdate> updates = businessObject.DbUpdate;
            if (updates == null || updates.Count == 0)
            {
                return;
            }

            string businessObjectId = businessObject.BusinessObject.GUID.ToString().ToUpper();
            bool found;
            businessObject.BusinessObjectDbVersion = GetBusinessObjectDbVersion(businessObjectId, out found);
            businessObject.BusinessObjectDbVersionFound = found;

            foreach (IAvilysDbUpdate update in GetPendingUpdates(updates, businessObject.BusinessObjectDbVersion, found))
            {
                ApplyDbUpdate(update);
                SaveBusinessObjectDbVersion(businessObjectId, businessObject.BusinessObject.FullName, update.ExecuteAtRevisionNo,
                    businessObject.BusinessObjectDbVersionFound);
                businessObject.BusinessObjectDbVersion = update.ExecuteAtRevisionNo;
                businessObject.BusinessObjectDbVersionFound = true;
            }
        }

        /// <summary>
        /// All updates when the owner has no revision recorded yet, otherwise those above it; in
        /// rising revision order (updates with the same revision keep their list order).
        /// </summary>
        private static List<IAvilysDbUpdate> GetPendingUpdates(List<IAvilysDbUpdate> updates, int version, bool found)
        {
            return updates.Where(u => u != null && (!found || u.ExecuteAtRevisionNo > version))
                .OrderBy(u => u.ExecuteAtRevisionNo)
                .ToList();
        }

        /// <summary>
        /// The business object types the module lists through a [RequiredBusinessObjectList]
        /// property, followed by the types those list in their own static
        /// [RequiredBusinessObjectList] property, each type once.
        /// </summary>
        private static List<Type> GetBusinessObjectTypes(IAvilysModuleBase module)
        {
            List<Type> result = new List<Type>();
            Queue<Type> queue = new Queue<Type>();

            foreach (Type type in GetRequiredBusinessObjects(module.GetType(), module))
            {
                queue.Enqueue(type);
            }
            while (queue.Count > 0)
            {
                Type type = queue.Dequeue();
                if (type == null || result.Contains(type))
                {
                    continue;
                }
                result.Add(type);
                foreach (Type usedType in GetRequiredBusinessObjects(type, null))
                {
                    queue.Enqueue(usedType);
                }
            }
            return result;
        }

        private static IEnumerable<Type> GetRequiredBusinessObjects(Type ownerType, object owner)
        {
            BindingFlags flags = BindingFlags.Public | BindingFlags.Static;
            if (owner != null)
            {
                flags |= BindingFlags.Instance;
            }
            foreach (PropertyInfo property in ownerType.GetProperties(flags))
            {
                if (!property.IsDefined(typeof(RequiredBusinessObjectList), true) || !property.CanRead)
                {
                    continue;
                }
                bool isStatic = property.GetGetMethod().IsStatic;
                IEnumerable<Type> types = property.GetValue(isStatic ? null : owner, null) as IEnumerable<Type>;
                if (types != null)
                {
                    return types;
                }
            }
            return new List<Type>();
        }

        #region revision bookkeeping

        private int GetModuleDbVersion(string moduleId, out bool found)
        {
            found = false;
            if (!TableExists(ModulesTable))
            {
                return 0;
            }
            List<AvilysDbParam> paramList = new List<AvilysDbParam>();
            paramList.Add(new AvilysDbParam("ModuleId", AvilysDbType.VarChar, moduleId));
            return ReadVersion(Query(SelectModuleDbVersionCommand, DataCommandType.QueryByGuid, paramList), out found);
        }

        private void SaveModuleDbVersion(string moduleId, string moduleName, int version, bool found)
        {
            List<AvilysDbParam> paramList = new List<AvilysDbParam>();
            paramList.Add(new AvilysDbParam("ModuleId", AvilysDbType.VarChar, moduleId));
            paramList.Add(new AvilysDbParam("ModuleDbVersion", AvilysDbType.Int, version));
            paramList.Add(new AvilysDbParam("ModuleName", AvilysDbType.VarChar, moduleName));
            NonQuery(found ? UpdateModuleDbVersionCommand : InsertModuleDbVersionCommand, DataCommandType.NonQueryByGuid, paramList);
        }

        private int GetBusinessObjectDbVersion(string businessObjectId, out bool found)
        {
            found = false;
            if (!TableExists(BusinessObjectsTable))
            {
                return 0;
            }
            List<AvilysDbParam> paramList = new List<AvilysDbParam>();
            paramList.Add(new AvilysDbParam("BusinessObjectId", AvilysDbType.VarChar, businessObjectId));
            return ReadVersion(Query(SelectBusinessObjectDbVersionCommand, DataCommandType.QueryByGuid, paramList), out found);
        }

        private void SaveBusinessObjectDbVersion(string businessObjectId, string businessObjectName, int version, bool found)
        {
            List<AvilysDbParam> paramList = new List<AvilysDbParam>();
            paramList.Add(new AvilysDbParam("BusinessObjectId", AvilysDbType.VarChar, businessObjectId));
            paramList.Add(new AvilysDbParam("BusinessObjectDbVersion", AvilysDbType.Int, version));
            paramList.Add(new AvilysDbParam("BusinessObjectName", AvilysDbType.VarChar, businessObjectName));
            NonQuery(found ? UpdateBusinessObjectDbVersionCommand : InsertBusinessObjectDbVersionCommand, DataCommandType.NonQueryByGuid, paramList);
        }

        private static int ReadVersion(DataSet ds, out bool found)
        {
            found = ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0;
            if (!found || ds.Tables[0].Rows[0][0] == DBNull.Value)
            {
                return 0;
            }
            return Convert.ToInt32(ds.Tables[0].Rows[0][0], CultureInfo.InvariantCulture);
        }

        #endregion

        #region applying one update

        private void ApplyDbUpdate(IAvilysDbUpdate update)
        {
            if (!updateStarted)
            {
                updateStarted = true;
                if (DbupdateStart != null)
                {
                    DbupdateStart(clientModule);
                }
            }

            foreach (IRequiredDbTable table in update.RequiredDbTableList)
            {
                ApplyTable(table);
            }

            string script = IsMsSql ? update.MiscDbUpdateScriptMsSql : update.MiscDbUpdateScriptMySql;
            if (!string.IsNullOrWhiteSpace(script))
            {
                NonQuery(script);
            }

            foreach (IRequiredDbPrimaryKey primaryKey in update.RequiredDbPrimaryKeyList)
            {
                ApplyPrimaryKey(primaryKey);
            }
            foreach (IRequiredDbIndex index in update.RequiredDbIndexList)
            {
                ApplyIndex(index);
            }
            foreach (IRequiredDbForeignKey foreignKey in update.RequiredDbForeignKeyList)
            {
                ApplyForeignKey(foreignKey, true);
            }
        }

        /// <summary>
        /// Creates the table with all listed fields, or adds the missing fields to it and changes
        /// the listed fields whose type differs (auto-increment fields are left as they are).
        /// </summary>
        private void ApplyTable(IRequiredDbTable table)
        {
            if (!TableExists(table.DbTableName))
            {
                string createScript = IsMsSql ? table.CreateScriptMsSql : table.CreateScriptMySql;
                if (string.IsNullOrWhiteSpace(createScript))
                {
                    List<string> columns = new List<string>();
                    foreach (IRequiredDbField field in table.RequiredDbFieldList)
                    {
                        columns.Add(ColumnDefinition(field));
                    }
                    createScript = string.Format(SpecCommand(DbSpecCommandType.CreateTable), QuoteName(table.DbTableName), string.Join(", ", columns));
                }
                NonQuery(createScript);
                tableList.Add(table.DbTableName.ToLower());
                return;
            }

            Dictionary<string, string> existingFields = GetFieldTypes(table.DbTableName);
            foreach (IRequiredDbField field in table.RequiredDbFieldList)
            {
                string existingType;
                if (!existingFields.TryGetValue(field.DbFieldName.ToUpper(), out existingType))
                {
                    string addScript = IsMsSql ? field.CreateScriptMsSql : field.CreateScriptMySql;
                    if (string.IsNullOrWhiteSpace(addScript))
                    {
                        addScript = string.Format(SpecCommand(DbSpecCommandType.AddField), QuoteName(table.DbTableName), ColumnDefinition(field));
                    }
                    NonQuery(addScript);
                }
                else if (!field.IsAutoIncrement && !SameColumnType(existingType, ColumnType(field)))
                {
                    string alterScript = IsMsSql ? field.AlterScriptMsSql : field.AlterScriptMySql;
                    if (string.IsNullOrWhiteSpace(alterScript))
                    {
                        alterScript = string.Format(SpecCommand(DbSpecCommandType.ModifyField), QuoteName(table.DbTableName), ColumnDefinition(field));
                    }
                    NonQuery(alterScript);
                }
            }
        }

        /// <summary>
        /// A table has one primary key: nothing is done when it already has one, for example the
        /// one an auto-increment field brings.
        /// </summary>
        private void ApplyPrimaryKey(IRequiredDbPrimaryKey primaryKey)
        {
            if (PrimaryKeyExists(primaryKey.DbTableName))
            {
                return;
            }
            string script = IsMsSql ? primaryKey.CreateScriptMsSql : primaryKey.CreateScriptMySql;
            if (string.IsNullOrWhiteSpace(script))
            {
                string name = string.IsNullOrEmpty(primaryKey.DbPrimaryKeyName) ? "pk_" + primaryKey.DbTableName.ToLower() : primaryKey.DbPrimaryKeyName;
                script = string.Format(SpecCommand(DbSpecCommandType.CreatePrimaryKey),
                    QuoteName(primaryKey.DbTableName), QuoteName(name), QuoteNameList(primaryKey.DbFieldName));
            }
            NonQuery(script);
        }

        private void ApplyIndex(IRequiredDbIndex index)
        {
            if (IndexExists(index.DbTableName, index.DbIndexName))
            {
                return;
            }
            string script = IsMsSql ? index.CreateScriptMsSql : index.CreateScriptMySql;
            if (string.IsNullOrWhiteSpace(script))
            {
                script = string.Format(SpecCommand(index.IsUnique ? DbSpecCommandType.CreateUniqueIndex : DbSpecCommandType.CreateIndex),
                    QuoteName(index.DbIndexName), QuoteName(index.DbTableName), QuoteNameList(index.DbFieldName));
            }
            NonQuery(script);
        }

        /// <summary>
        /// Adds the foreign key unless the table already has one of this name. With
        /// deferIfMissing, a key whose referenced table does not exist yet is kept for the end of
        /// the run. A key the server refuses is logged and skipped.
        /// </summary>
        private void ApplyForeignKey(IRequiredDbForeignKey foreignKey, bool deferIfMissing)
        {
            if (!TableExists(foreignKey.ReferencedDbTableName))
            {
                if (deferIfMissing)
                {
                    deferredForeignKeys.Add(foreignKey);
                    return;
                }
            }
            else if (ForeignKeyExists(foreignKey))
            {
                return;
            }

            string script = IsMsSql ? foreignKey.CreateScriptMsSql : foreignKey.CreateScriptMySql;
            if (string.IsNullOrWhiteSpace(script))
            {
                script = string.Format(SpecCommand(DbSpecCommandType.CreateForeignKey),
                    QuoteName(foreignKey.DbTableName), QuoteName(foreignKey.DbForeignKeyName), QuoteNameList(foreignKey.DbFieldName),
                    QuoteName(foreignKey.ReferencedDbTableName), QuoteNameList(foreignKey.ReferencedDbFieldName),
                    ForeignKeyEventText(foreignKey.OnUpdate), ForeignKeyEventText(foreignKey.OnDelete));
            }
            dataManager.Execute(script, DataCommandType.NonQuery, new List<AvilysDbParam>());
            if (!dataManager.Result)
            {
                AvilysGlobal.WriteLog(script + Environment.NewLine + dataManager.ErrMsg, "DbUpdateForeignKey");
            }
        }

        #endregion

        #region schema questions

        private bool TableExists(string tableName)
        {
            if (tableList == null)
            {
                tableList = new List<string>();
                DataSet ds = Query(string.Format(SpecCommand(DbSpecCommandType.GetTableList), databaseName));
                if (ds != null && ds.Tables.Count > 0)
                {
                    DataTable dt = ds.Tables[0];
                    string nameField = string.Format(SpecCommand(DbSpecCommandType.GetTableNameField), databaseName);
                    int column = dt.Columns.Contains(nameField) ? dt.Columns.IndexOf(nameField) : 0;
                    foreach (DataRow row in dt.Rows)
                    {
                        tableList.Add(Convert.ToString(row[column]).ToLower());
                    }
                }
            }
            return tableList.Contains(tableName.ToLower());
        }

        /// <summary>
        /// Upper-cased field name to the type the server reports, e.g. "varchar(38)".
        /// </summary>
        private Dictionary<string, string> GetFieldTypes(string tableName)
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            DataSet ds = Query(string.Format(SpecCommand(DbSpecCommandType.GetFieldList), tableName));
            if (ds != null && ds.Tables.Count > 0)
            {
                string nameField = SpecCommand(DbSpecCommandType.GetFieldNameField);
                string typeField = SpecCommand(DbSpecCommandType.GetFieldType);
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    fields[Convert.ToString(row[nameField]).ToUpper()] = Convert.ToString(row[typeField]);
                }
            }
            return fields;
        }

        private bool PrimaryKeyExists(string tableName)
        {
            DataSet ds = Query(string.Format(SpecCommand(DbSpecCommandType.GetPrimaryKeyList), tableName, databaseName));
            return ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0;
        }

        private bool IndexExists(string tableName, string indexName)
        {
            DataSet ds = Query(string.Format(SpecCommand(DbSpecCommandType.GetIndexList), tableName));
            if (ds == null || ds.Tables.Count == 0)
            {
                return false;
            }
            string nameField = SpecCommand(DbSpecCommandType.GetIndexNameField);
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                if (string.Equals(Convert.ToString(row[nameField]), indexName, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Looks among the foreign keys that refer to the referenced table for one of this name
        /// on this table.
        /// </summary>
        private bool ForeignKeyExists(IRequiredDbForeignKey foreignKey)
        {
            DataSet ds = Query(string.Format(SpecCommand(DbSpecCommandType.GetForeignKeyList), foreignKey.ReferencedDbTableName, databaseName));
            if (ds == null || ds.Tables.Count == 0)
            {
                return false;
            }
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                if (string.Equals(Convert.ToString(row["FK_NAME"]), foreignKey.DbForeignKeyName, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(Convert.ToString(row["FK_TABLE_NAME"]), foreignKey.DbTableName, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region SQL text

        private bool IsMsSql
        {
            get { return dbProvider == DatabaseProvider.MsSql; }
        }

        private string SpecCommand(DbSpecCommandType specCommandType)
        {
            return AvilysDbHandler.GetDbSpecCommandText(dbProvider, specCommandType);
        }

        private string QuoteName(string name)
        {
            return IsMsSql ? "[" + name.Trim() + "]" : "`" + name.Trim() + "`";
        }

        /// <summary>
        /// "CODE, PARTNERID" becomes "`CODE`, `PARTNERID`".
        /// </summary>
        private string QuoteNameList(string names)
        {
            return string.Join(", ", names.Split(',').Select(n => QuoteName(n)));
        }

        /// <summary>
        /// Name, type, NOT NULL, default, and for an auto-increment field the dialect's
        /// auto-increment primary key clause.
        /// </summary>
        private string ColumnDefinition(IRequiredDbField field)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(QuoteName(field.DbFieldName)).Append(' ').Append(ColumnType(field));
            if (field.NotNull || field.IsAutoIncrement)
            {
                sb.Append(" NOT NULL");
            }
            string defaultValue = DefaultValueText(field);
            if (defaultValue != null && !field.IsAutoIncrement)
            {
                sb.Append(" DEFAULT ").Append(defaultValue);
            }
            if (field.IsAutoIncrement)
            {
                sb.Append(SpecCommand(DbSpecCommandType.GetAutoIncrementCommand));
            }
            return sb.ToString();
        }

        /// <summary>
        /// The column type for the field's AvilysDbType and size. Text types take the size as
        /// their length (without a size: VARCHAR 255, or the dialect's long text type for the
        /// large-text types); an auto-increment field is always an integer column.
        /// </summary>
        private string ColumnType(IRequiredDbField field)
        {
            int size = (int)field.DbFieldSize;
            bool msSql = IsMsSql;

            if (field.IsAutoIncrement)
            {
                switch (field.DbFieldType)
                {
                    case AvilysDbType.Int:
                        return "INT";
                    case AvilysDbType.SmallInt:
                        return "SMALLINT";
                    case AvilysDbType.TinyInt:
                        return "TINYINT";
                    default:
                        return "BIGINT";
                }
            }

            switch (field.DbFieldType)
            {
                case AvilysDbType.BigInt:
                    return "BIGINT";
                case AvilysDbType.Int:
                    return "INT";
                case AvilysDbType.SmallInt:
                    return "SMALLINT";
                case AvilysDbType.TinyInt:
                case AvilysDbType.Byte:
                    return "TINYINT";
                case AvilysDbType.Boolean:
                case AvilysDbType.Bit:
                    return msSql ? "BIT" : "TINYINT(1)";
                case AvilysDbType.Decimal:
                    return "DECIMAL(18,4)";
                case AvilysDbType.Currency:
                    return msSql ? "MONEY" : "DECIMAL(19,4)";
                case AvilysDbType.Double:
                    return msSql ? "FLOAT" : "DOUBLE";
                case AvilysDbType.Single:
                    return msSql ? "REAL" : "FLOAT";
                case AvilysDbType.Date:
                    return "DATE";
                case AvilysDbType.Time:
                    return "TIME";
                case AvilysDbType.DateTime:
                case AvilysDbType.TimeStamp:
                    return "DATETIME";
                case AvilysDbType.Char:
                    return "CHAR(" + (size > 0 ? size : 1) + ")";
                case AvilysDbType.NChar:
                    return (msSql ? "NCHAR(" : "CHAR(") + (size > 0 ? size : 1) + ")";
                case AvilysDbType.VarChar:
                    return "VARCHAR(" + (size > 0 ? size : 255) + ")";
                case AvilysDbType.NVarChar:
                    return (msSql ? "NVARCHAR(" : "VARCHAR(") + (size > 0 ? size : 255) + ")";
                case AvilysDbType.Clob:
                case AvilysDbType.NClob:
                case AvilysDbType.Xml:
                    if (size > 0)
                    {
                        return (msSql ? "NVARCHAR(" : "VARCHAR(") + size + ")";
                    }
                    return SpecCommand(DbSpecCommandType.GetTextFieldType);
                case AvilysDbType.Guid:
                    return "VARCHAR(38)";
                case AvilysDbType.Binary:
                case AvilysDbType.Blob:
                case AvilysDbType.Array:
                case AvilysDbType.Object:
                    return SpecCommand(DbSpecCommandType.GetBlobFieldType);
                default:
                    throw new NotSupportedException("No column type for " + field.DbFieldType + " (field " + field.DbFieldName + ")");
            }
        }

        /// <summary>
        /// The default as SQL literal, or null for none. Numbers and flags go unquoted (a flag
        /// default of "true" or "1" is 1, anything else 0), text and dates quoted; large text and
        /// binary columns get no default.
        /// </summary>
        private string DefaultValueText(IRequiredDbField field)
        {
            string value = field.DefaultValue;
            if (value == null)
            {
                return null;
            }
            switch (field.DbFieldType)
            {
                case AvilysDbType.BigInt:
                case AvilysDbType.Int:
                case AvilysDbType.SmallInt:
                case AvilysDbType.TinyInt:
                case AvilysDbType.Byte:
                case AvilysDbType.Decimal:
                case AvilysDbType.Currency:
                case AvilysDbType.Double:
                case AvilysDbType.Single:
                    double number;
                    if (double.TryParse(value.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                    {
                        return number.ToString(CultureInfo.InvariantCulture);
                    }
                    return null;
                case AvilysDbType.Boolean:
                case AvilysDbType.Bit:
                    string flag = value.Trim('\0', ' ');
                    return (flag == "1" || string.Equals(flag, "true", StringComparison.OrdinalIgnoreCase)) ? "1" : "0";
                case AvilysDbType.Binary:
                case AvilysDbType.Blob:
                case AvilysDbType.Array:
                case AvilysDbType.Object:
                    return null;
                case AvilysDbType.Clob:
                case AvilysDbType.NClob:
                case AvilysDbType.Xml:
                    if (field.DbFieldSize <= 0)
                    {
                        return null;
                    }
                    return "'" + value.Replace("'", "''") + "'";
                case AvilysDbType.Date:
                case AvilysDbType.Time:
                case AvilysDbType.DateTime:
                case AvilysDbType.TimeStamp:
                    if (value.Trim() == "")
                    {
                        return null;
                    }
                    return "'" + value.Replace("'", "''") + "'";
                default:
                    return "'" + value.Replace("'", "''") + "'";
            }
        }

        /// <summary>
        /// The server's type name and the wanted one are compared by their kind (as
        /// AvilysDbHandler.NameTypeToAvilysDbType names it) and, where both give one, by length.
        /// </summary>
        private static bool SameColumnType(string existingType, string wantedType)
        {
            if (AvilysDbHandler.NameTypeToAvilysDbType(existingType) != AvilysDbHandler.NameTypeToAvilysDbType(wantedType))
            {
                return false;
            }
            int existingLength = TypeLength(existingType);
            int wantedLength = TypeLength(wantedType);
            return existingLength < 0 || wantedLength < 0 || existingLength == wantedLength;
        }

        /// <summary>
        /// The length of "varchar(38)", or -1 when the type has none.
        /// </summary>
        private static int TypeLength(string typeName)
        {
            int open = typeName.IndexOf('(');
            int close = typeName.IndexOf(')');
            int length;
            if (open < 0 || close < open || typeName.IndexOf(',', open) >= 0 && typeName.IndexOf(',', open) < close
                || !int.TryParse(typeName.Substring(open + 1, close - open - 1), out length))
            {
                return -1;
            }
            return length;
        }

        private static string ForeignKeyEventText(ForeignKeyEvent foreignKeyEvent)
        {
            switch (foreignKeyEvent)
            {
                case ForeignKeyEvent.Cascade:
                    return "CASCADE";
                case ForeignKeyEvent.SetNull:
                    return "SET NULL";
                default:
                    return "NO ACTION";
            }
        }

        #endregion

        #region running commands

        private DataSet Query(string sql)
        {
            return Query(sql, DataCommandType.Query, new List<AvilysDbParam>());
        }

        private DataSet Query(string commandText, DataCommandType commandType, List<AvilysDbParam> paramList)
        {
            DataSet ds = dataManager.Execute(commandText, commandType, paramList);
            if (!dataManager.Result)
            {
                throw new Exception(dataManager.ErrMsg + Environment.NewLine + commandText);
            }
            return ds;
        }

        private void NonQuery(string sql)
        {
            NonQuery(sql, DataCommandType.NonQuery, new List<AvilysDbParam>());
        }

        private void NonQuery(string commandText, DataCommandType commandType, List<AvilysDbParam> paramList)
        {
            dataManager.Execute(commandText, commandType, paramList);
            if (!dataManager.Result)
            {
                throw new Exception(dataManager.ErrMsg + Environment.NewLine + commandText);
            }
        }

        #endregion
    }
}
