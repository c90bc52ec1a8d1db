/*
 * Maps one bracket pairing of two archers in a contest onto the arcusbracketing table, with their
 * scores, shoot-off values, round, division, category, sex and a winner flag. The constructor
 * points the four standard commands at GUID keys rather than at SQL text. BuildDbUpdate1 describes
 * the table's columns and also writes the SQL for those keys into avilysdbcommands, so that schema
 * update must have run before the entity can load or save. GetDbUpdate hands that single revision
 * on.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Jalvorio.Oblenex;
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Common.Types;
using Jalvorio.Oblenex.Module;
namespace Arcus.BusinessObjects
{
    [Guid("d4fb3e6d-1042-42ec-bdae-c6eaa4e2010b")]
    [UsingDbTable("arcusbracketing")]
	public class ArcusBracketing : DataEntityEx
	{
		[DatabaseField(AvilysDbType.Int,true)]
		public int Id;
		
		[DatabaseField(AvilysDbType.Int)]
		public int ContestId;
		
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
		public Boolean Winner;

		public ArcusBracketing(IAvilysDataMgr Mgr):base(Mgr)
		{
			Clear();
			// Each CommandText holds a key, not SQL, and must equal an ID that BuildDbUpdate1's
			// script inserts into avilysdbcommands. Changing a key here without changing the
			// script leaves the command with no stored text.
			selectSql.CommandText = "A6A4743B-80AD-4457-9540-3F23903CFA20";
			insertSql.CommandText = "22C8C624-04E4-4A42-AC57-DE893214BCAD";
			updateSql.CommandText = "118925B7-946E-4D0D-972E-3BEBA670C026";
			deleteSql.CommandText = "0D8D69DD-E5FF-44DA-956B-3471ED4F27EC";
			// Select runs as plain text while insert, update and delete run as stored commands.
			selectSql.CommandType = DataCommandType.QueryByGuid;
			insertSql.CommandType = DataCommandType.NonQueryByGuid;
			updateSql.CommandType = DataCommandType.NonQueryByGuid;
			deleteSql.CommandType = DataCommandType.NonQueryByGuid;
		}
		
		[RequiredBusinessObjectList]
		public static List<Type> UsedBusinessObjectList
		{
			get
			{
				// The list is empty, so this entity names no other business object that it relies
				// on.
				var ret = new List<Type>();return ret;
			}
		}
		
		public static List<IAvilysDbUpdate> GetDbUpdate()
		{
		    return new List<IAvilysDbUpdate>
		               {
		                   ArcusBracketing.BuildDbUpdate1()
                           /* CodeBuilder.AddDbUpdateCodeForTable -- *DO NOT DELETE THIS COMMENT* -- */
		               };
		}
		
		public static IAvilysDbUpdate BuildDbUpdate1()
		{
		    var ret = new AvilysDbUpdate();
			var tbl = new RequiredDbTable("arcusbracketing");
			tbl.RequiredDbFieldList.Add(new RequiredDbField("ID",AvilysDbType.Int,true,true));
			tbl.RequiredDbFieldList.Add(new RequiredDbField("CONTESTID",AvilysDbType.Int,false,true));
			tbl.RequiredDbFieldList.Add(new RequiredDbField("ARCHERID1",AvilysDbType.Int,false,true));
			tbl.RequiredDbFieldList.Add(new RequiredDbField("ARCHERID2",AvilysDbType.Int,false,true));
			tbl.RequiredDbFieldList.Add(new RequiredDbField("ROUND",AvilysDbType.Int,false,false));
			tbl.RequiredDbFieldList.Add(new RequiredDbField("SCORE1",AvilysDbType.Int,false,false));
			tbl.RequiredDbFieldList.Add(new RequiredDbField("SCORE2",AvilysDbType.Int,false,false));
			tbl.RequiredDbFieldList.Add(new RequiredDbField("DIVISION",AvilysDbType.Int,false,false));
            tbl.RequiredDbFieldList.Add(new RequiredDbField("CATEGORY", AvilysDbType.Int, false, false));
			tbl.RequiredDbFieldList.Add(new RequiredDbField("SEX",AvilysDbType.Int,false,false));
            // The shoot-off columns carry a default of "0", so a row that does not set them reads
            // back as zero.
            tbl.RequiredDbFieldList.Add(new RequiredDbField("SHOOTOFF1", AvilysDbType.Int, false, false, "0"));
            tbl.RequiredDbFieldList.Add(new RequiredDbField("SHOOTOFF2", AvilysDbType.Int, false, false, "0"));
			tbl.RequiredDbFieldList.Add(new RequiredDbField("WINNER",AvilysDbType.Boolean,false,false,"\0"));
			
			ret.RequiredDbTableList.Add(tbl);
			// Both database dialects get the same script. Each key's row is deleted before it is
			// inserted, so running the script again replaces the stored text instead of failing on
			// a duplicate ID. Select returns every row with the given CONTESTID: @ContestId = 7
			// loads all pairings of contest 7 across every round. Insert lists no ID column, so
			// the Id field is not written on insert.
			ret.MiscDbUpdateScriptMsSql = ret.MiscDbUpdateScriptMySql = "DELETE FROM avilysdbcommands WHERE ID ='A6A4743B-80AD-4457-9540-3F23903CFA20'; INSERT INTO avilysdbcommands (ID,COMMANDTEXT) VALUES ('A6A4743B-80AD-4457-9540-3F23903CFA20','SELECT * FROM arcusbracketing WHERE CONTESTID = @ContestId; '); DELETE FROM avilysdbcommands WHERE ID ='22C8C624-04E4-4A42-AC57-DE893214BCAD'; INSERT INTO avilysdbcommands (ID,COMMANDTEXT) VALUES ('22C8C624-04E4-4A42-AC57-DE893214BCAD','INSERT INTO arcusbracketing (CONTESTID,ARCHERID1,ARCHERID2,ROUND,SCORE1,SCORE2,DIVISION,CATEGORY,SEX,SHOOTOFF1,SHOOTOFF2,WINNER) VALUES (@ContestId,@ArcherId1,@ArcherId2,@Round,@Score1,@Score2,@Division,@Category,@Sex,@ShootOff1,@ShootOff2,@Winner); '); DELETE FROM avilysdbcommands WHERE ID ='118925B7-946E-4D0D-972E-3BEBA670C026'; INSERT INTO avilysdbcommands (ID,COMMANDTEXT) VALUES ('118925B7-946E-4D0D-972E-3BEBA670C026','UPDATE arcusbracketing SET CONTESTID = @ContestId , ARCHERID1 = @ArcherId1, ARCHERID2 = @ArcherId2 , ROUND = @Round , SCORE1 = @Score1 , SCORE2 = @Score2 ,DIVISION = @Division,CATEGORY = @Category, SEX = @Sex , SHOOTOFF1 = @ShootOff1, SHOOTOFF2 = @ShootOff2, WINNER = @Winner WHERE ID = @Id; '); DELETE FROM avilysdbcommands WHERE ID ='0D8D69DD-E5FF-44DA-956B-3471ED4F27EC'; INSERT INTO avilysdbcommands (ID,COMMANDTEXT) VALUES ('0D8D69DD-E5FF-44DA-956B-3471ED4F27EC','DELETE FROM arcusbracketing WHERE ID = @Id; '); ";
			ret.ExecuteAtRevisionNo = 1;
			return ret; 		
		}
	}
}
