/*
 * Holds a group of players within one contest, stored in the arcusplayergroups table with contest,
 * division, category, sex, name and club. BuildDbUpdate1, returned through GetDbUpdate, declares
 * those columns plus a script that stores select, insert, update and delete statements under fixed
 * GUIDs in avilysdbcommands. The constructor assigns those GUIDs to its four commands. Unlike the
 * contest-division link, this update declares no foreign key or index, so the schema built here
 * does not tie CONTESTID to arcuscontest.
 */
using System;
using Jalvorio.Oblenex.Common;
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Common.Types;
using Jalvorio.Oblenex;
using System.Collections.Generic;
using Jalvorio.Oblenex.Module;

namespace Arcus.BusinessObjects
{
    #region Class Definition

    [System.Runtime.InteropServices.Guid( "4BBF3B6C-17E5-4FCE-AD85-48AAF9B1F1A4" )]
    [UsingDbTable("arcusplayergroups")]
    public class ArcusPlayerGroup : DataEntityEx
    {
		[DatabaseField(AvilysDbType.Int, true )]
		public Int32 Id;
		[DatabaseField(AvilysDbType.Int)]
		public Int32 ContestId;
		/// <summary>
		/// Division, Category and Sex are plain integers, and no column in this update declares a
		/// reference for them.
		/// </summary>
		[DatabaseField(AvilysDbType.Int)]
		public Int32 Division;
		[DatabaseField(AvilysDbType.Int)]
		public Int32 Category;
		[DatabaseField(AvilysDbType.Int)]
		public Int32 Sex;
		[DatabaseField(AvilysDbType.NVarChar)]
		public String Name;
		[DatabaseField(AvilysDbType.NVarChar)]
		public String Club;

        /// <summary>
        /// Names ArcusPlayerGroupRelation and ArcusGroupScore as related types. ArcusContest lists
        /// this type in its own list.
        /// </summary>
        [RequiredBusinessObjectList()]
        public static List<Type> UsedBusinessObjectList
        {
            get
            {
                List<Type> usedBusinessObjects = new List<Type>();
				usedBusinessObjects.Add(typeof(ArcusPlayerGroupRelation));
				usedBusinessObjects.Add(typeof(ArcusGroupScore));
                return usedBusinessObjects;
            }
        }

        public static List<IAvilysDbUpdate> GetDbUpdate()
        {
            List<IAvilysDbUpdate> dbChgs = new List<IAvilysDbUpdate>();
            dbChgs.Add(BuildDbUpdate1());
            return dbChgs;
        }

        public static IAvilysDbUpdate BuildDbUpdate1()
        {
            AvilysDbUpdate aMyDbUpdate = new AvilysDbUpdate();

            RequiredDbTable ArcusPlayerGroupDbTable = new RequiredDbTable( "arcusplayergroups" );			
			ArcusPlayerGroupDbTable.RequiredDbFieldList.Add(new RequiredDbField( "ID",AvilysDbType.Int,true,true ));
			ArcusPlayerGroupDbTable.RequiredDbFieldList.Add(new RequiredDbField( "CONTESTID",AvilysDbType.Int,false,true ));
			// DIVISION, CATEGORY and SEX pass false as the last flag, where ID and CONTESTID pass
			// true.
			ArcusPlayerGroupDbTable.RequiredDbFieldList.Add(new RequiredDbField( "DIVISION",AvilysDbType.Int,false,false ));
			ArcusPlayerGroupDbTable.RequiredDbFieldList.Add(new RequiredDbField( "CATEGORY",AvilysDbType.Int,false,false ));
			ArcusPlayerGroupDbTable.RequiredDbFieldList.Add(new RequiredDbField( "SEX",AvilysDbType.Int,false,false ));
			// NAME and CLUB are 50-character text columns, and each takes a string default as the
			// last argument, unlike the integer columns above.
			ArcusPlayerGroupDbTable.RequiredDbFieldList.Add(new RequiredDbField( "NAME",AvilysDbType.NVarChar,50,false,false,"" ));
			ArcusPlayerGroupDbTable.RequiredDbFieldList.Add(new RequiredDbField( "CLUB",AvilysDbType.NVarChar,50,false,false,"" ));


			aMyDbUpdate.RequiredDbTableList.Add( ArcusPlayerGroupDbTable );

			// The stored select uses SELECT * filtered by CONTESTID, so it returns every column of
			// all groups in one contest; with @ContestId = 7, for example, it returns each group
			// whose CONTESTID is 7. The insert omits ID, while update and delete match on @Id. As
			// in the other scripts, each GUID row is deleted before it is inserted again.
			aMyDbUpdate.MiscDbUpdateScriptMsSql
				= aMyDbUpdate.MiscDbUpdateScriptMySql
				= @"DELETE FROM avilysdbcommands WHERE ID ='680FC991-C495-4B22-97FC-47DB7AD170CD'; INSERT INTO avilysdbcommands (ID,COMMANDTEXT) VALUES ('680FC991-C495-4B22-97FC-47DB7AD170CD','SELECT * FROM arcusplayergroups WHERE CONTESTID = @ContestId; '); DELETE FROM avilysdbcommands WHERE ID ='E20DD8C5-D1C3-47F5-8DCC-D7FA00A926CA'; INSERT INTO avilysdbcommands (ID,COMMANDTEXT) VALUES ('E20DD8C5-D1C3-47F5-8DCC-D7FA00A926CA','INSERT INTO arcusplayergroups (CONTESTID,DIVISION,CATEGORY,SEX,NAME,CLUB) VALUES (@ContestId,@Division,@Category,@Sex,@Name,@Club); '); DELETE FROM avilysdbcommands WHERE ID ='4E335426-4916-46C5-8836-827850BD05D1'; INSERT INTO avilysdbcommands (ID,COMMANDTEXT) VALUES ('4E335426-4916-46C5-8836-827850BD05D1','UPDATE arcusplayergroups SET CONTESTID = @ContestId ,DIVISION = @Division,CATEGORY = @Category, SEX = @Sex , NAME = @Name , CLUB = @Club WHERE ID = @Id; '); DELETE FROM avilysdbcommands WHERE ID ='6C7C631C-A3F9-4F4D-84C7-7766515C91EF'; INSERT INTO avilysdbcommands (ID,COMMANDTEXT) VALUES ('6C7C631C-A3F9-4F4D-84C7-7766515C91EF','DELETE FROM arcusplayergroups WHERE ID = @Id; '); ";
			
			
            // Revision 1, like the two updates above.
            aMyDbUpdate.ExecuteAtRevisionNo = 1;

            return aMyDbUpdate;
        }


        public ArcusPlayerGroup(IAvilysDataMgr Mgr) : base (Mgr) 
		{ 
			// Clear runs before the four commands are wired, as in the other two constructors.
			Clear(); 
			// Each GUID equals one row the script stores in avilysdbcommands. The select is a
			// query by GUID, and the three writes are non-queries by GUID.
			selectSql.CommandText = "680FC991-C495-4B22-97FC-47DB7AD170CD";
			insertSql.CommandText = "E20DD8C5-D1C3-47F5-8DCC-D7FA00A926CA";
			updateSql.CommandText = "4E335426-4916-46C5-8836-827850BD05D1";
			deleteSql.CommandText = "6C7C631C-A3F9-4F4D-84C7-7766515C91EF";
			selectSql.CommandType = DataCommandType.QueryByGuid;
			insertSql.CommandType = DataCommandType.NonQueryByGuid;
			updateSql.CommandType = DataCommandType.NonQueryByGuid;
			deleteSql.CommandType = DataCommandType.NonQueryByGuid;
		}
    

    


    }
    #endregion Class Definition
}
