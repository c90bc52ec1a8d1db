using System;
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Common.Types;

namespace Jalvorio.Oblenex.Common
{
    /// <summary>
    /// This class represents a record in table avilysreportsettings: a report template (the
    /// FastReport .frx text in REPORTOBJECT, empty for the template built into the report) of one
    /// report type of a partner, with its name, description and five option texts. ISDEFAULT marks
    /// the template a report opens with. The table and its commands are created by
    /// AvilysVersionDbUpdate revision 120.
    /// </summary>
    [UsingDbTable("avilysreportsettings")]
    public class AvilysReportSetting : DataEntityEx
    {
        // This is a definition of the columns in table avilysreportsettings. Although
        // they are public, they should be treated as read-only. The 
        // reason for the columns to be public is to simplify scripting.
        [DatabaseField("ID", AvilysDbType.BigInt, true, false, false)]
        public Int32 Id;
        [DatabaseField("PARTNERID", AvilysDbType.BigInt, false, true, true)]
        public Int32 PartnerId;
        [DatabaseField("REPORTTYPENAME", AvilysDbType.NVarChar, false, true, true)]
        public String ReportTypeName;
        [DatabaseField("NAME", AvilysDbType.NVarChar, false, true, true)]
        public String Name;
        [DatabaseField("DESCRIPTION", AvilysDbType.Clob, false, true, true)]
        public String Description;
        [DatabaseField("REPORTOBJECT", AvilysDbType.Clob, false, true, true)]
        public String ReportObject;
        [DatabaseField("OPTION1", AvilysDbType.NVarChar, false, true, true)]
        public String Option1;
        [DatabaseField("OPTION2", AvilysDbType.NVarChar, false, true, true)]
        public String Option2;
        [DatabaseField("OPTION3", AvilysDbType.NVarChar, false, true, true)]
        public String Option3;
        [DatabaseField("OPTION4", AvilysDbType.NVarChar, false, true, true)]
        public String Option4;
        [DatabaseField("OPTION5", AvilysDbType.NVarChar, false, true, true)]
        public String Option5;
        [DatabaseField("ISDEFAULT", AvilysDbType.Boolean, false, true, true)]
        public Boolean IsDefault;
        [DatabaseField("UTC_UPDATED", AvilysDbType.DateTime, false, false, false)]
        public DateTime UTC_Updated;

        /// <summary>
        /// This class is used to read, insert, update and delete records in table
        /// avilysreportsettings, through the commands stored in avilysdbcommands.
        /// </summary>
        public AvilysReportSetting(IAvilysDataMgr dataManager) : base(dataManager)
        {
            // Init all default properties ("" for the texts: an empty report object stands for
            // the template built into the report)
            Clear();

            // Set sql commands
            selectSql.CommandText = "4CD272DC-1132-428E-BF87-8887E76EE3B9";
            selectSql.CommandType = DataCommandType.QueryByGuid;
            insertSql.CommandText = "102BC612-C78A-4F2F-A9BE-45F4BA9BC894";
            insertSql.CommandType = DataCommandType.NonQueryByGuid;
            updateSql.CommandText = "DF8267C9-699A-4292-8449-6C1B0F6250E5";
            updateSql.CommandType = DataCommandType.NonQueryByGuid;
            deleteSql.CommandText = "B64A6208-B8A6-4134-B918-D6803646C3C0";
            deleteSql.CommandType = DataCommandType.NonQueryByGuid;
        }
    }
}
