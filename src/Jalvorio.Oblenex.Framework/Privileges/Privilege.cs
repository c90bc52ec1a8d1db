using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Common.Types;

namespace Jalvorio.Oblenex.Privileges
{
    /// <summary>
    /// Avilys user privilege definition.
    /// </summary>
    public class Privilege : DataEntityEx, IPrivilege
    {
        //Database related fields

        /// <summary>
        /// User ID
        /// </summary>
        [DatabaseField("USERID", AvilysDbType.Int, true, true, false)]
        public int UserId;

        /// <summary>
        /// Module ID.
        /// </summary>
        [DatabaseField("MODULEID", AvilysDbType.Int, true, true, false)]
        public string ModuleId;

        /// <summary>
        /// Privilege level.
        /// </summary>
        [DatabaseField("PRIVILEGELEVEL", AvilysDbType.Int)]
        public PrivilegeLevel PrivilegeLevel;


        //Constructors
        /// <summary>
        /// Constructor with only the data manager.
        /// </summary>
        public Privilege(IAvilysDataMgr dataManager)
            : base(dataManager)
        {
            // Both constructors must call this so that Save has insert and update procedures to
            // run.
            SetSql();
        }

        /// <summary>
        /// Constructor with parameters.
        /// </summary>
        /// <param name="moduleId">Module ID</param>
        /// <param name="userId">User ID</param>
        /// <param name="privilegeLevel">Privilege level.</param>
        public Privilege(IAvilysDataMgr dataManager, int userId, string moduleId, PrivilegeLevel privilegeLevel)
            : base(dataManager)
        {
            this.UserId = userId;
            this.ModuleId = moduleId;
            this.PrivilegeLevel = privilegeLevel;
            SetSql();
        }

        private void SetSql()
        {
            // Insert and update run stored procedures whose names come from ProcDefinitions rather
            // than being written inline.
            insertSql.CommandText = ProcDefinitions.InsertUserPrivilege;
            insertSql.CommandType = DataCommandType.NonQueryByGuid;

            updateSql.CommandText = ProcDefinitions.EditUserPrivilege;
            updateSql.CommandType = DataCommandType.NonQueryByGuid;
        }

        /// <summary>
        /// Retrieves the privilege record based on the given parameters.
        /// </summary>
        public override void Load()
        {
            dataParamList.Clear();
            dataParamList.Add(new AvilysDbParam("UserId",AvilysDbType.Int,UserId));
            // The key is user plus module, matching the two key fields marked on UserId and
            // ModuleId.
            dataParamList.Add(new AvilysDbParam("ModuleId",AvilysDbType.Int,ModuleId));
                        
            base.Load(dataParamList);
        }

        /// <summary>
        /// Override of the Save method to account for the possible need to add or edit the entry in the database.
        /// </summary>
        public override void Save()
        {
            // The base class chooses insert or update; records loaded by the manager are marked
            // not new so they take the update path.
            base.Save();
        }

        /// <summary>
        /// Property for UserId
        /// </summary>
        public int UserId_Value
        {
            get { return UserId; }
            set { UserId = value; }
        }

        /// <summary>
        /// Property for ModuleId
        /// </summary>
        public string ModuleId_Value
        {
            get { return ModuleId; }
            set { ModuleId = value; }
        }

        /// <summary>
        /// Property for PrivilegeLevel
        /// </summary>
        public PrivilegeLevel PrivilegeLevel_Value
        {
            get { return PrivilegeLevel; }
            set { PrivilegeLevel = value; }
        }
    }
}
