using System;

using Jalvorio.Oblenex.Common.Types;
using Jalvorio.Oblenex.Common.Interfaces;

namespace Jalvorio.Oblenex.Common
{
    /// <summary>
    /// This class represents a record in table avilysactionlogs. To manage
    /// the database, use the business methods.
    /// </summary>
    public class AvilysUserActionLog : DataEntityEx
    {
        // This is a definition of the columns in table avilysactionlogs. Although
        // they are public, they should be treated as read-only. The 
        // reason for the columns to be public is to simplify scripting.
        [DatabaseField("ID", AvilysDbType.Int, true, false, false)]
        public Int32 Id;
        [DatabaseField("USERID", AvilysDbType.Int, false, true, true)]
        public Int32 UserId;
        [DatabaseField("MODULEGUID", AvilysDbType.NVarChar, false, true, true)]
        public String ModuleGuid;
        [DatabaseField("UTC_DATEOF", AvilysDbType.DateTime, false, false, false)]
        public DateTime UTC_Dateof;
        [DatabaseField("USERACTION", AvilysDbType.NVarChar, false, true, true)]
        public String UserAction;
        [DatabaseField("DESCRIPTION", AvilysDbType.Clob, false, true, true)]
        public String Description;
        [DatabaseField("PARTNERID", AvilysDbType.Int, true, true, true)]
        public Int32 PartnerId;

        /// <summary>
        /// Create entry in avilysactionlogs
        /// </summary>
        public static bool LogAction(IAvilysDataMgr dataManager, AvilysActionLogType actionType, int userId, int PartnerId) { return LogAction(dataManager, actionType, userId, PartnerId, String.Empty, String.Empty); }

        public static bool LogAction(IAvilysDataMgr dataManager, AvilysActionLogType actionType, int userId, int PartnerId, String moduleGuid) { return LogAction(dataManager, actionType, userId, PartnerId, moduleGuid, String.Empty); }

        public static bool LogAction(IAvilysDataMgr dataManager, AvilysActionLogType actionType, int userId, int PartnerId, String moduleGuid, String description)
        {
            // Without a data manager nothing can be written, so the call reports failure instead
            // of throwing.
            if (dataManager == null) return false;

            try
            {
                // Any failure while building or saving the entry is swallowed and returned as
                // false, so logging never interrupts the action being logged.
                AvilysUserActionLog UAC = new AvilysUserActionLog(dataManager);
                UAC.UserId = userId;
                UAC.PartnerId = PartnerId;
                // The enum member name is stored as text, so renaming a member changes what new
                // log rows contain.
                UAC.UserAction = actionType.ToString();
                UAC.ModuleGuid = moduleGuid;
                UAC.Description = description;
                UAC.Save();
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// This class is used to read, update and delete records in table avilysactionlogs.
        /// </summary>
        public AvilysUserActionLog(IAvilysDataMgr dataManager) : base(dataManager)
        {
            // Init all default properties
            Clear();

            // Set sql commands
            selectSql.CommandText = 
                "SELECT * FROM avilysactionlogs WHERE ID = @Id";
            selectSql.CommandType = DataCommandType.Query;
            // UTC_DATEOF is filled by the database clock on insert and on update, so the
            // UTC_Dateof field is never written from this object.
            insertSql.CommandText = 
                "INSERT INTO avilysactionlogs (USERID, MODULEGUID, UTC_DATEOF, USERACTION, DESCRIPTION, PARTNERID)" +
                " VALUES (@UserId, @ModuleGuid, CURRENT_TIMESTAMP, @UserAction, @Description, @PartnerId);";
            insertSql.CommandType = DataCommandType.NonQuery;
            // An update also refreshes UTC_DATEOF, so the row keeps the time of its last save, not
            // the time it was created.
            updateSql.CommandText = 
                "UPDATE avilysactionlogs SET USERID = @UserId, MODULEGUID = @ModuleGuid," +
                " UTC_DATEOF = CURRENT_TIMESTAMP, USERACTION = @UserAction, DESCRIPTION = @Description, PARTNERID = @PartnerId" +
                " WHERE ID = @Id";
            updateSql.CommandType = DataCommandType.NonQuery;
            deleteSql.CommandText = 
                "DELETE FROM avilysactionlogs WHERE ID = @Id;";
            deleteSql.CommandType = DataCommandType.NonQuery;
        }

        /// <summary>
        /// Clears the data to its default values.
        /// </summary>
        public override void Clear()
        {
            // UTC_Dateof is not reset here; it keeps whatever the last load put in it.
            Id = 0;
            UserId = 0;
            ModuleGuid = String.Empty;
            UserAction = String.Empty;
            Description = String.Empty;
            PartnerId = 0;
        }

        /// <summary>
        /// Loads data from database into this instance.
        /// </summary>
        public virtual void Load(Int32 id)
        {
            // Set needed parameters
            dataParamList.Clear();
            dataParamList.Add(new AvilysDbParam("Id", AvilysDbType.Int, id));

            try
            {
                // Callers receive a plain Exception with only the original message; the original
                // exception type and stack trace do not reach them.
                base.Load(dataParamList);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
    }
}
