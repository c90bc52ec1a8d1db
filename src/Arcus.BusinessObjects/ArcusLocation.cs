/*
 * Represents one named location within a contest, with a user id stored beside it. It also defines
 * the table, constraints and stored commands behind that row. The constructor binds its four
 * commands to ids. BuildDbUpdate1 writes the matching SQL into avilysdbcommands, together with a
 * foreign key to arcuscontest and a unique index. GetDbUpdate returns all of this as the revision
 * 1 step.
 */
using System;
using System.Collections.Generic;
using Jalvorio.Oblenex;
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Common.Types;
using Jalvorio.Oblenex.Module;

namespace Arcus.BusinessObjects
{
    [System.Runtime.InteropServices.Guid("339ECAA6-F77D-413D-8001-0BD0BED5BDA3")]
    [UsingDbTable("arcuslocation")]
    public class ArcusLocation : DataEntityEx
    {
        #region Fields
        /// <summary>
        /// Id is the row key used by the update and delete commands; the insert command does not
        /// pass it.
        /// </summary>
        [DatabaseField(AvilysDbType.Int, true)]
        public int Id;
        [DatabaseField(AvilysDbType.Int)]
        public int ContestId;
        [DatabaseField(AvilysDbType.NVarChar)]
        public string Location;
        [DatabaseField(AvilysDbType.Int)]
        public int UserId;
        #endregion
        public ArcusLocation(IAvilysDataMgr Mgr) : base(Mgr)
        {
            Clear();
            // The select lists the locations of one contest, given as @ContestId.
            selectSql.CommandText = "B189EB9D-81C2-4AAB-A882-CC74DE79876D";
            insertSql.CommandText = "F911B3E1-715B-4670-83A4-DC03437B1FD9";
            updateSql.CommandText = "C2DC065D-3E67-49EB-A284-8B03A841F1E9";
            deleteSql.CommandText = "899BE691-9C1F-4D89-8E5D-95A887EA98D8";

            selectSql.CommandType = DataCommandType.QueryByGuid;
            insertSql.CommandType = DataCommandType.NonQueryByGuid;
            updateSql.CommandType = DataCommandType.NonQueryByGuid;
            deleteSql.CommandType = DataCommandType.NonQueryByGuid;
        }






        /// <summary>
        /// Builds a new, empty list on each read, so no other business object is declared here.
        /// </summary>
        [RequiredBusinessObjectList]
        public static List<Type> UsedBusinessObjectList { get { var list = new List<Type>(); return list; } }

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
            var arcusLocationDbTable = new RequiredDbTable("arcuslocation");
            arcusLocationDbTable.RequiredDbFieldList.Add(new RequiredDbField("ID", AvilysDbType.Int, true, true));
            arcusLocationDbTable.RequiredDbFieldList.Add(new RequiredDbField("CONTESTID", AvilysDbType.Int, false, true));
            arcusLocationDbTable.RequiredDbFieldList.Add(new RequiredDbField("LOCATION", AvilysDbType.NVarChar, 50, false,true));
            arcusLocationDbTable.RequiredDbFieldList.Add(new RequiredDbField("USERID", AvilysDbType.Int, false, false));
            // Both foreign-key events are Cascade. Deleting a contest row therefore removes its
            // locations, and a changed contest ID carries over to CONTESTID. CONTESTID must also
            // hold an ID that exists in arcuscontest.
            ldbu.RequiredDbForeignKeyList.Add(new RequiredDbForeignKey(arcusLocationDbTable.DbTableName, "CONTESTID", "arcuscontest", "ID", "fk_loc_contestid", ForeignKeyEvent.Cascade, ForeignKeyEvent.Cascade));
            // The unique index allows each location name only once per contest. Adding location X
            // to contest 3 a second time fails, while X under contest 4 is accepted.
            ldbu.RequiredDbIndexList.Add(new RequiredDbIndex(arcusLocationDbTable.DbTableName, "CONTESTID, LOCATION", true, "idx_loc_con_unique"));
            ldbu.RequiredDbTableList.Add(arcusLocationDbTable);
            #endregion
            // The insert leaves out ID, and the update rewrites CONTESTID, LOCATION and USERID
            // together by @Id. Moving a location to another contest through the update must
            // therefore satisfy both the foreign key and the unique index.
            ldbu.MiscDbUpdateScriptMsSql = ldbu.MiscDbUpdateScriptMySql = "DELETE FROM avilysdbcommands WHERE ID ='B189EB9D-81C2-4AAB-A882-CC74DE79876D'; INSERT INTO avilysdbcommands (ID,COMMANDTEXT) VALUES ('B189EB9D-81C2-4AAB-A882-CC74DE79876D','SELECT * FROM arcuslocation WHERE CONTESTID = @ContestId; '); DELETE FROM avilysdbcommands WHERE ID ='F911B3E1-715B-4670-83A4-DC03437B1FD9'; INSERT INTO avilysdbcommands (ID,COMMANDTEXT) VALUES ('F911B3E1-715B-4670-83A4-DC03437B1FD9','INSERT INTO arcuslocation (CONTESTID,LOCATION,USERID) VALUES (@ContestId,@Location,@UserId); '); DELETE FROM avilysdbcommands WHERE ID ='C2DC065D-3E67-49EB-A284-8B03A841F1E9'; INSERT INTO avilysdbcommands (ID,COMMANDTEXT) VALUES ('C2DC065D-3E67-49EB-A284-8B03A841F1E9','UPDATE arcuslocation SET CONTESTID = @ContestId , LOCATION = @Location , USERID = @UserId WHERE ID = @Id; '); DELETE FROM avilysdbcommands WHERE ID ='899BE691-9C1F-4D89-8E5D-95A887EA98D8'; INSERT INTO avilysdbcommands (ID,COMMANDTEXT) VALUES ('899BE691-9C1F-4D89-8E5D-95A887EA98D8','DELETE FROM arcuslocation WHERE ID = @Id; '); ";
            // The table, the foreign key, the index and the command rows all belong to revision 1
            // and are applied as one step.
            ldbu.ExecuteAtRevisionNo = 1;
            return ldbu;
        }
    }
}
