/*
 * Maps one row of the arcusdivision table to public fields and supplies the schema and stored SQL
 * behind it. The constructor points the four data commands at ids. BuildDbUpdate1 writes rows
 * under those same ids into avilysdbcommands, each holding the select, insert, update or delete
 * text, so the ids in both places must stay identical. GetDbUpdate hands that schema step to the
 * caller as a one-item list that runs at revision 1.
 */
using System;
using System.Collections.Generic;
using Jalvorio.Oblenex;
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Common.Types;
using Jalvorio.Oblenex.Module;

namespace Arcus.BusinessObjects
{
    [System.Runtime.InteropServices.Guid("6A72DBE8-0915-4D2D-9174-FB52F1BFE338")]
    [UsingDbTable("arcusdivision")]
    public class ArcusDivision : DataEntityEx
    {
        #region Fields
        [DatabaseField(AvilysDbType.Int, true)]
        public int Id;
        [DatabaseField(AvilysDbType.Int)]
        public int PartnerId;
        [DatabaseField(AvilysDbType.NVarChar)]
        public string Name;
        [DatabaseField(AvilysDbType.Boolean)]
        public bool IsActive;
        [DatabaseField(AvilysDbType.NVarChar)]
        public string Abbr;
        [DatabaseField(AvilysDbType.NVarChar)]
        public string IntCat;
        #endregion
        public ArcusDivision(IAvilysDataMgr Mgr) : base(Mgr)
        {
            Clear();
            selectSql.CommandText = "2EE11C63-6426-415D-AFFD-AFB1FA0A8B86";
            insertSql.CommandText = "2E1D153B-73F4-4B3D-8E6B-63BA097F9E74";
            updateSql.CommandText = "040309E2-5104-43BD-9008-FC3BB18B1D75";
            deleteSql.CommandText = "BBF0E536-B931-4019-BF82-8B2BD8A885D5";

            // The select is a query because it returns rows; insert, update and delete are
            // non-queries that only change data.
            selectSql.CommandType = DataCommandType.QueryByGuid;
            insertSql.CommandType = DataCommandType.NonQueryByGuid;
            updateSql.CommandType = DataCommandType.NonQueryByGuid;
            deleteSql.CommandType = DataCommandType.NonQueryByGuid;
        }






        /// <summary>
        /// The getter builds a new list on every read, and that list holds only
        /// ArcusContestDivision.
        /// </summary>
        [RequiredBusinessObjectList]
        public static List<Type> UsedBusinessObjectList { get { var list = new List<Type>(); list.Add(typeof(ArcusContestDivision)); return list; } }

        public static List<IAvilysDbUpdate> GetDbUpdate()
        {
            List<IAvilysDbUpdate> list = new List<IAvilysDbUpdate>();
            list.Add(BuildDbUpdate1());
            return list;
        }


        public static IAvilysDbUpdate BuildDbUpdate1()
        {
            AvilysDbUpdate ldbu = new AvilysDbUpdate();

            #region Define BusinessObject
            // The text columns are declared with 50 for NAME, 5 for ABBR and 10 for INTCAT.
            var arcusDivisionDbTable = new RequiredDbTable("arcusdivision");
            arcusDivisionDbTable.RequiredDbFieldList.Add(new RequiredDbField("ID", AvilysDbType.Int, true, true));
            arcusDivisionDbTable.RequiredDbFieldList.Add(new RequiredDbField("PARTNERID", AvilysDbType.Int, false, true));
            arcusDivisionDbTable.RequiredDbFieldList.Add(new RequiredDbField("NAME", AvilysDbType.NVarChar, 50, false, true));
            arcusDivisionDbTable.RequiredDbFieldList.Add(new RequiredDbField("ISACTIVE", AvilysDbType.Boolean));
            arcusDivisionDbTable.RequiredDbFieldList.Add(new RequiredDbField("ABBR", AvilysDbType.NVarChar, 5, false, true));
            arcusDivisionDbTable.RequiredDbFieldList.Add(new RequiredDbField("INTCAT", AvilysDbType.NVarChar, 10, false, true));
            ldbu.RequiredDbTableList.Add(arcusDivisionDbTable);
            #endregion
            // One script string serves both MsSql and MySql through the chained assignment. The
            // stored select matches @SearchText with LIKE against NAME, ABBR and INTCAT, and it
            // adds no wildcards itself. For example, a caller passing '%A%' gets every division
            // whose name, abbreviation or INTCAT contains A. PARTNERID and ISACTIVE play no part
            // in the search.
            ldbu.MiscDbUpdateScriptMsSql = ldbu.MiscDbUpdateScriptMySql = "DELETE FROM avilysdbcommands WHERE ID ='2EE11C63-6426-415D-AFFD-AFB1FA0A8B86'; INSERT INTO avilysdbcommands (ID,COMMANDTEXT) VALUES ('2EE11C63-6426-415D-AFFD-AFB1FA0A8B86','SELECT * FROM arcusdivision WHERE (NAME LIKE @SearchText OR ABBR LIKE @SearchText OR INTCAT LIKE @SearchText);'); DELETE FROM avilysdbcommands WHERE ID ='2E1D153B-73F4-4B3D-8E6B-63BA097F9E74'; INSERT INTO avilysdbcommands (ID,COMMANDTEXT) VALUES ('2E1D153B-73F4-4B3D-8E6B-63BA097F9E74','INSERT INTO arcusdivision (PARTNERID,NAME,ISACTIVE,ABBR,INTCAT) VALUES (@PartnerId,@Name,@IsActive,@Abbr,@IntCat); '); DELETE FROM avilysdbcommands WHERE ID ='040309E2-5104-43BD-9008-FC3BB18B1D75'; INSERT INTO avilysdbcommands (ID,COMMANDTEXT) VALUES ('040309E2-5104-43BD-9008-FC3BB18B1D75','UPDATE arcusdivision SET PARTNERID = @PartnerId ,NAME = @Name, ISACTIVE = @IsActive , ABBR = @Abbr, INTCAT = @IntCat WHERE ID = @Id; '); DELETE FROM avilysdbcommands WHERE ID ='BBF0E536-B931-4019-BF82-8B2BD8A885D5'; INSERT INTO avilysdbcommands (ID,COMMANDTEXT) VALUES ('BBF0E536-B931-4019-BF82-8B2BD8A885D5','DELETE FROM arcusdivision WHERE ID = @Id; '); ";
            // The unique index rejects a second division with both the same NAME and the same
            // INTCAT. The same name paired with a different INTCAT is still accepted.
            ldbu.RequiredDbIndexList.Add(new RequiredDbIndex(arcusDivisionDbTable.DbTableName, "NAME, INTCAT", true, "idx_name_unique"));
            ldbu.ExecuteAtRevisionNo = 1;
            return ldbu;
        }
    }
}
