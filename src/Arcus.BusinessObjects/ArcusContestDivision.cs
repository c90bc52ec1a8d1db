/*
 * Links contests to divisions through rows of the contestdivisionrelation table, one row per pair
 * of contest and division. BuildDbUpdate1 declares the three-column table, foreign keys to
 * arcuscontest and arcusdivision, an index over the pair, and a script storing only insert and
 * delete statements by GUID. The constructor wires just those two commands, so an instance can add
 * or remove a link but has no select or update command set.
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

    [System.Runtime.InteropServices.Guid( "3B17BDFB-E926-40B2-A0D6-5956416026B7" )]
    [UsingDbTable("contestdivisionrelation")]
    public class ArcusContestDivision : DataEntityEx
    {
		[DatabaseField(AvilysDbType.Int, true )]
		public Int32 Id;
		[DatabaseField(AvilysDbType.Int)]
		public Int32 ContestId;
		[DatabaseField(AvilysDbType.Int)]
		public Int32 DivisionID;

        /// <summary>
        /// ArcusContest lists this type among its related objects, and this list names ArcusContest
        /// back.
        /// </summary>
        [RequiredBusinessObjectList()]
        public static List<Type> UsedBusinessObjectList
        {
            get
            {
                List<Type> usedBusinessObjects = new List<Type>();
				usedBusinessObjects.Add(typeof(ArcusContest));
				usedBusinessObjects.Add(typeof(ArcusDivision));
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

            RequiredDbTable ArcusContestDivisionDbTable = new RequiredDbTable( "contestdivisionrelation" );			
			ArcusContestDivisionDbTable.RequiredDbFieldList.Add(new RequiredDbField( "ID",AvilysDbType.Int,true,true ));
			ArcusContestDivisionDbTable.RequiredDbFieldList.Add(new RequiredDbField( "CONTESTID",AvilysDbType.Int,false,true ));
			ArcusContestDivisionDbTable.RequiredDbFieldList.Add(new RequiredDbField( "DIVISIONID",AvilysDbType.Int,false,true ));

			// The DIVISIONID key passes NoAction and then Cascade. The CONTESTID key on the next
			// line passes Cascade for both events, so the two references differ in their first
			// event.
			aMyDbUpdate.RequiredDbForeignKeyList.Add(new RequiredDbForeignKey(ArcusContestDivisionDbTable.DbTableName, "DIVISIONID", "arcusdivision", "ID", "fk_divisionid", ForeignKeyEvent.NoAction, ForeignKeyEvent.Cascade));
		aMyDbUpdate.RequiredDbForeignKeyList.Add(new RequiredDbForeignKey(ArcusContestDivisionDbTable.DbTableName, "CONTESTID", "arcuscontest", "ID", "fk_contestid", ForeignKeyEvent.Cascade, ForeignKeyEvent.Cascade));
		

			// Index over the column pair, given as one comma-separated string, with the flag true
			// and the name idx_div_con_unique.
			aMyDbUpdate.RequiredDbIndexList.Add(new RequiredDbIndex(ArcusContestDivisionDbTable.DbTableName, "CONTESTID, DIVISIONID", true, "idx_div_con_unique"));

			aMyDbUpdate.RequiredDbTableList.Add( ArcusContestDivisionDbTable );

			// Follows the same delete-then-insert pattern per GUID as the contest script. The
			// insert fills CONTESTID and DIVISIONID and leaves ID out. The delete removes a link
			// by its own ID, not by the contest and division pair.
			aMyDbUpdate.MiscDbUpdateScriptMsSql
				= aMyDbUpdate.MiscDbUpdateScriptMySql
				= @"DELETE FROM avilysdbcommands WHERE ID ='8EDAC711-F025-40C4-8F0A-0B3F28CDC9CF'; INSERT INTO avilysdbcommands (ID,COMMANDTEXT) VALUES ('8EDAC711-F025-40C4-8F0A-0B3F28CDC9CF','INSERT INTO contestdivisionrelation (CONTESTID,DIVISIONID) VALUES (@ContestId,@DivisionId); '); DELETE FROM avilysdbcommands WHERE ID ='6606E093-77D0-409A-8BBA-6FB4D2A8B401'; INSERT INTO avilysdbcommands (ID,COMMANDTEXT) VALUES ('6606E093-77D0-409A-8BBA-6FB4D2A8B401','DELETE FROM contestdivisionrelation WHERE ID = @Id; '); ";
			
			
            aMyDbUpdate.ExecuteAtRevisionNo = 1;

            return aMyDbUpdate;
        }


        public ArcusContestDivision(IAvilysDataMgr Mgr) : base (Mgr) 
		{ 
			// Only insertSql and deleteSql get a GUID and a command type here; selectSql and
			// updateSql are left as Clear and the base class leave them.
			Clear(); 
			
			insertSql.CommandText = "8EDAC711-F025-40C4-8F0A-0B3F28CDC9CF";
			deleteSql.CommandText = "6606E093-77D0-409A-8BBA-6FB4D2A8B401";
			
			insertSql.CommandType = DataCommandType.NonQueryByGuid;
			deleteSql.CommandType = DataCommandType.NonQueryByGuid;
		}
    

    


    }
    #endregion Class Definition
}
