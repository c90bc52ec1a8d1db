using System;
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Common.Types;

namespace Jalvorio.Oblenex.Common
{
    /// <summary>
    /// This class represents a record in table avilysusergroups (a group of users of one tenant).
    /// Its commands are the ones stored by the core database update of revision 1.
    /// </summary>
    [UsingDbTable("avilysusergroups")]
    public class UserGroup : DataEntityEx
    {
        [DatabaseField("ID", AvilysDbType.Int, true, false, false)]
        public Int32 Id;
        [DatabaseField("NAME", AvilysDbType.VarChar, false, true, true)]
        public String Name;
        [DatabaseField("PARTNERID", AvilysDbType.Int, false, true, false)]
        public Int32 PartnerId;

        /// <summary>
        /// This class is used to read, update and delete records in table avilysusergroups.
        /// </summary>
        public UserGroup(IAvilysDataMgr dataManager) : base(dataManager)
        {
            Clear();

            selectSql.CommandText = "8A310679-A09D-4F4D-AC80-78CAA193C0ED";
            selectSql.CommandType = DataCommandType.QueryByGuid;
            insertSql.CommandText = "5AE6A41B-5F69-446B-8F4A-58021AC5E77D";
            insertSql.CommandType = DataCommandType.NonQueryByGuid;
            updateSql.CommandText = "25ECCC12-7DCB-4CC9-9440-A369D2BCD11A";
            updateSql.CommandType = DataCommandType.NonQueryByGuid;
            deleteSql.CommandText = "7467FFAA-40D2-4ACC-99D5-DDDE2297D139";
            deleteSql.CommandType = DataCommandType.NonQueryByGuid;
        }

        public int Id_Value
        {
            get { return Id; }
            set { Id = value; }
        }

        public string Name_Value
        {
            get { return Name; }
            set { Name = value; }
        }

        public int PartnerId_Value
        {
            get { return PartnerId; }
            set { PartnerId = value; }
        }
    }
}
