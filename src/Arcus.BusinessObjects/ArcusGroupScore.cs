/*
 * Stores one score row that pairs two archer ids in a contest round, with each side's score and
 * shoot-off value kept side by side. It also supplies the table definition and command text that
 * persist the row. The constructor binds the four data commands to ids whose SQL BuildDbUpdate1
 * writes into avilysdbcommands. GetDbUpdate returns that single step for revision 1. Rows are read
 * back a whole contest at a time, because the stored select filters only on @ContestId.
 */
using System;
using System.Collections.Generic;
using Jalvorio.Oblenex;
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Common.Types;
using Jalvorio.Oblenex.Module;

namespace Arcus.BusinessObjects
{
    [System.Runtime.InteropServices.Guid("5D9D3611-BA91-4ED1-9875-02C5A4D9D31C")]
    [UsingDbTable("arcusgroupscores")]
    public class ArcusGroupScore : DataEntityEx
    {
        #region Fields
        [DatabaseField(AvilysDbType.Int, true)]
        public int Id;
        [DatabaseField(AvilysDbType.Int)]
        public int ContestId;
        /// <summary>
        /// The numbered fields form two parallel sides: ArcherId1, Score1 and ShootOff1 belong
        /// together, as do ArcherId2, Score2 and ShootOff2. Swapping one member of a side without
        /// the others mismatches scores and archers.
        /// </summary>
        [DatabaseField(AvilysDbType.Int)]
        public int ArcherId1;
        [DatabaseField(AvilysDbType.Int)]
        public int ArcherId2;
        [DatabaseField(AvilysDbType.Int)]
        public int Round;
        [DatabaseField(AvilysDbType.Int)]
        public int Score1;
        [DatabaseField(AvilysDbType.Int)]
        public int Score2;
        /// <summary>
        /// Division, Category and Sex are stored as plain ints, and this update adds no key or
        /// index that ties them to another table.
        /// </summary>
        [DatabaseField(AvilysDbType.Int)]
        public int Division;
        [DatabaseField(AvilysDbType.Int)]
        public int Category;
        [DatabaseField(AvilysDbType.Int)]
        public int Sex;
        [DatabaseField(AvilysDbType.Int)]
        public int ShootOff1;
        [DatabaseField(AvilysDbType.Int)]
        public int ShootOff2;
        [DatabaseField(AvilysDbType.Boolean)]
        public bool Winner;
        #endregion
        public ArcusGroupScore(IAvilysDataMgr Mgr) : base(Mgr)
        {
            //init all the fields so they can not be null
            Clear();
            //assing sql statement id's to the commands
            selectSql.CommandText = "0982D0D6-22D1-4D0B-93CE-20401C25C14D";
            // The insert names twelve columns and leaves out ID, so the Id field is not sent when
            // a row is added. Update and delete both pick the row by @Id.
            insertSql.CommandText = "C0FCB17E-5FB5-4BEB-9115-18FF0CE4C9FC";
            updateSql.CommandText = "8AAC84B0-79B9-4ED5-ACF6-E2060326381B";
            deleteSql.CommandText = "13A2150B-7817-4EBA-AF86-69ED7CCB513C";
            //assign command type of each command
            selectSql.CommandType = DataCommandType.QueryByGuid;
            // All four ids are stored command lookups; BuildDbUpdate1 writes their rows.
            insertSql.CommandType = DataCommandType.NonQueryByGuid;
            // The stored update rewrites every column, including CONTESTID and both archer ids,
            // from the current field values. A caller changing one score must therefore load the
            // whole row first. Otherwise the values left by Clear overwrite the stored ones.
            updateSql.CommandType = DataCommandType.NonQueryByGuid;
            deleteSql.CommandType = DataCommandType.NonQueryByGuid;
        }






        /// <summary>
        /// The getter builds a new, empty list on each read, so this class names no other business
        /// object.
        /// </summary>
        [RequiredBusinessObjectList]
        public static List<Type> UsedBusinessObjectList { get { var list = new List<Type>(); return list; } }

        /// <summary>
        /// Returns a new list on each call that holds the one revision 1 update built below.
        /// </summary>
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
            // The thirteen columns follow the same order as the field list and as the insert's
            // column list, from ID through WINNER.
            var arcusGroupScoresDbTable = new RequiredDbTable("arcusgroupscores");
            arcusGroupScoresDbTable.RequiredDbFieldList.Add(new RequiredDbField("ID", AvilysDbType.Int, true, true));
            arcusGroupScoresDbTable.RequiredDbFieldList.Add(new RequiredDbField("CONTESTID", AvilysDbType.Int, false, true));
            arcusGroupScoresDbTable.RequiredDbFieldList.Add(new RequiredDbField("ARCHERID1", AvilysDbType.Int, false, true));
            arcusGroupScoresDbTable.RequiredDbFieldList.Add(new RequiredDbField("ARCHERID2", AvilysDbType.Int, false, true));
            arcusGroupScoresDbTable.RequiredDbFieldList.Add(new RequiredDbField("ROUND", AvilysDbType.Int, false, false));
            arcusGroupScoresDbTable.RequiredDbFieldList.Add(new RequiredDbField("SCORE1", AvilysDbType.Int, false, false));
            arcusGroupScoresDbTable.RequiredDbFieldList.Add(new RequiredDbField("SCORE2", AvilysDbType.Int, false, false));
            arcusGroupScoresDbTable.RequiredDbFieldList.Add(new RequiredDbField("DIVISION", AvilysDbType.Int, false, false));
            arcusGroupScoresDbTable.RequiredDbFieldList.Add(new RequiredDbField("CATEGORY", AvilysDbType.Int, false, false));
            arcusGroupScoresDbTable.RequiredDbFieldList.Add(new RequiredDbField("SEX", AvilysDbType.Int, false, false));
            // Both shoot-off columns carry "0" as their default value.
            arcusGroupScoresDbTable.RequiredDbFieldList.Add(new RequiredDbField("SHOOTOFF1", AvilysDbType.Int, false, false, "0"));
            arcusGroupScoresDbTable.RequiredDbFieldList.Add(new RequiredDbField("SHOOTOFF2", AvilysDbType.Int, false, false, "0"));
            arcusGroupScoresDbTable.RequiredDbFieldList.Add(new RequiredDbField("WINNER", AvilysDbType.Boolean, false, false, "\0"));
            // The table is added to the update only after all its columns are listed, so the
            // definition is complete when the update is handed out.
            ldbu.RequiredDbTableList.Add(arcusGroupScoresDbTable);
            #endregion
            // Each command row is deleted before it is inserted, so the script can run again.
            ldbu.MiscDbUpdateScriptMsSql = ldbu.MiscDbUpdateScriptMySql =
            "DELETE FROM avilysdbcommands WHERE ID ='0982D0D6-22D1-4D0B-93CE-20401C25C14D'; " +
            "INSERT INTO avilysdbcommands (ID,COMMANDTEXT) VALUES ('0982D0D6-22D1-4D0B-93CE-20401C25C14D','SELECT * FROM arcusgroupscores WHERE CONTESTID = @ContestId; '); " +
            "DELETE FROM avilysdbcommands WHERE ID ='C0FCB17E-5FB5-4BEB-9115-18FF0CE4C9FC'; " +
            "INSERT INTO avilysdbcommands (ID,COMMANDTEXT) VALUES ('C0FCB17E-5FB5-4BEB-9115-18FF0CE4C9FC','INSERT INTO arcusgroupscores (CONTESTID,ARCHERID1,ARCHERID2,ROUND,SCORE1,SCORE2,DIVISION,CATEGORY,SEX,SHOOTOFF1,SHOOTOFF2,WINNER) VALUES (@ContestId,@ArcherId1,@ArcherId2,@Round,@Score1,@Score2,@Division,@Category,@Sex,@ShootOff1,@ShootOff2,@Winner); '); " +
            "DELETE FROM avilysdbcommands WHERE ID ='8AAC84B0-79B9-4ED5-ACF6-E2060326381B'; " +
            "INSERT INTO avilysdbcommands (ID,COMMANDTEXT) VALUES ('8AAC84B0-79B9-4ED5-ACF6-E2060326381B','UPDATE arcusgroupscores SET CONTESTID = @ContestId , ARCHERID1 = @ArcherId1, ARCHERID2 = @ArcherId2 , ROUND = @Round , SCORE1 = @Score1 , SCORE2 = @Score2 ,DIVISION = @Division,CATEGORY = @Category, SEX = @Sex , SHOOTOFF1 = @ShootOff1, SHOOTOFF2 = @ShootOff2, WINNER = @Winner WHERE ID = @Id; '); " +
            "DELETE FROM avilysdbcommands WHERE ID ='13A2150B-7817-4EBA-AF86-69ED7CCB513C'; " +
            "INSERT INTO avilysdbcommands (ID,COMMANDTEXT) VALUES ('13A2150B-7817-4EBA-AF86-69ED7CCB513C','DELETE FROM arcusgroupscores WHERE ID = @Id; '); ";
            // Revision 1 is the only step, so the table and all four command rows are created
            // together in that one update.
            ldbu.ExecuteAtRevisionNo = 1;
            return ldbu;
        }
    }
}
