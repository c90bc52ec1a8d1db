/*
 * Maps one contest row of the arcuscontest table onto public fields and supplies the schema and
 * stored SQL that this table needs. GetDbUpdate wraps the single revision built by BuildDbUpdate1.
 * That revision declares the columns, a foreign key to arcuscontesttype, and a script that stores
 * the select, insert, update and delete statements in avilysdbcommands under fixed GUIDs. The
 * constructor points its four commands at those same GUIDs, so the script must have been applied
 * before an instance can read or write rows. UsedBusinessObjectList names the related business
 * types that belong with this one.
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

    [System.Runtime.InteropServices.Guid( "939D1046-7077-4EFF-BD91-31A609CA8FE1" )]
    [UsingDbTable("arcuscontest")]
    public class ArcusContest : DataEntityEx
    {
		[DatabaseField(AvilysDbType.Int, true )]
		public Int32 Id;
		[DatabaseField(AvilysDbType.Int)]
		public Int32 PartnerId;
		[DatabaseField(AvilysDbType.NVarChar)]
		public String Name;
		[DatabaseField(AvilysDbType.Boolean)]
		public Boolean IsActive;
		[DatabaseField(AvilysDbType.Boolean)]
		public Boolean Online;
		[DatabaseField(AvilysDbType.NVarChar)]
		public String Organiser;
		[DatabaseField(AvilysDbType.NVarChar)]
		public String LinkContest;
		[DatabaseField(AvilysDbType.NVarChar)]
		public String LinkRules;
		[DatabaseField(AvilysDbType.NVarChar)]
		public String Responsible;
		[DatabaseField(AvilysDbType.NVarChar)]
		public String Email;
		[DatabaseField(AvilysDbType.NVarChar)]
		public String Phone;
		/// <summary>
		/// The stored select orders by CONTESTSTART descending, so the latest-starting contest
		/// comes first in the result.
		/// </summary>
		[DatabaseField(AvilysDbType.DateTime)]
		public DateTime ContestStart;
		[DatabaseField(AvilysDbType.DateTime)]
		public DateTime ContestEnd;
		[DatabaseField(AvilysDbType.DateTime)]
		public DateTime RegStart;
		[DatabaseField(AvilysDbType.DateTime)]
		public DateTime RegEnd;
		/// <summary>
		/// Refers to arcuscontesttype.ID through the foreign key fk_typeid_id that BuildDbUpdate1
		/// declares.
		/// </summary>
		[DatabaseField(AvilysDbType.Int)]
		public Int32 TypeID;
		[DatabaseField(AvilysDbType.Int)]
		public Int32 NrRounds;
		[DatabaseField(AvilysDbType.NVarChar)]
		public String IntCat;
		[DatabaseField(AvilysDbType.NVarChar)]
		public String Bank;
		[DatabaseField(AvilysDbType.NVarChar)]
		public String Mode;
		[DatabaseField(AvilysDbType.Int)]
		public Int32 Final;
		[DatabaseField(AvilysDbType.Int)]
		public Int32 FinalLimit;
		[DatabaseField(AvilysDbType.Int)]
		public Int32 PlayerLimit;
		[DatabaseField(AvilysDbType.NVarChar)]
		public String Country;
		/// <summary>
		/// Icon is one of the eight columns the stored select returns, along with ID, NAME,
		/// CONTESTSTART, INTCAT, MODE, ISACTIVE and PARTNERID. Fields such as Organiser, Email or
		/// RegEnd are not in that result set.
		/// </summary>
		[DatabaseField(AvilysDbType.Binary)]
		public byte[] Icon;
		[DatabaseField(AvilysDbType.NVarChar)]
		public String Report;
		[DatabaseField(AvilysDbType.Bit)]
		public Boolean ShowPayedOnly;
		[DatabaseField(AvilysDbType.Bit)]
		public Boolean PinToTop;

        /// <summary>
        /// Lists nine related business types, built anew on each get. ArcusContestDivision lists
        /// ArcusContest in turn, so the two refer to each other.
        /// </summary>
        [RequiredBusinessObjectList()]
        public static List<Type> UsedBusinessObjectList
        {
            get
            {
                List<Type> usedBusinessObjects = new List<Type>();
				usedBusinessObjects.Add(typeof(ArcusContestDivision));
				usedBusinessObjects.Add(typeof(ArcusLocation));
				usedBusinessObjects.Add(typeof(ArcusContestType));
				usedBusinessObjects.Add(typeof(RegisteredArchers));
				usedBusinessObjects.Add(typeof(ArcusScore));
				usedBusinessObjects.Add(typeof(ArcusCategory));
				usedBusinessObjects.Add(typeof(ArcusPlayerGroup));
				usedBusinessObjects.Add(typeof(ArcusBracketing));
				usedBusinessObjects.Add(typeof(ArcusShoopUp));
                return usedBusinessObjects;
            }
        }

        /// <summary>
        /// Returns a fresh list with one entry, the revision built by BuildDbUpdate1.
        /// </summary>
        public static List<IAvilysDbUpdate> GetDbUpdate()
        {
            List<IAvilysDbUpdate> dbChgs = new List<IAvilysDbUpdate>();
            dbChgs.Add(BuildDbUpdate1());
            return dbChgs;
        }

        public static IAvilysDbUpdate BuildDbUpdate1()
        {
            AvilysDbUpdate aMyDbUpdate = new AvilysDbUpdate();

            // For text columns the third argument is the width, for example 50 for NAME, 10 for
            // INTCAT, 150 for BANK and 500 for MODE.
            RequiredDbTable ArcusContestDbTable = new RequiredDbTable( "arcuscontest" );			
			ArcusContestDbTable.RequiredDbFieldList.Add(new RequiredDbField( "ID",AvilysDbType.Int,true,true ));
			ArcusContestDbTable.RequiredDbFieldList.Add(new RequiredDbField( "PARTNERID",AvilysDbType.Int,false,true ));
			ArcusContestDbTable.RequiredDbFieldList.Add(new RequiredDbField( "NAME",AvilysDbType.NVarChar,50,false,true ));
			ArcusContestDbTable.RequiredDbFieldList.Add(new RequiredDbField( "ISACTIVE",AvilysDbType.Boolean));
			ArcusContestDbTable.RequiredDbFieldList.Add(new RequiredDbField( "ONLINE",AvilysDbType.Boolean));
			ArcusContestDbTable.RequiredDbFieldList.Add(new RequiredDbField( "ORGANISER",AvilysDbType.NVarChar,100,false,true ));
			ArcusContestDbTable.RequiredDbFieldList.Add(new RequiredDbField( "LINKCONTEST",AvilysDbType.NVarChar,100,false,false ));
			ArcusContestDbTable.RequiredDbFieldList.Add(new RequiredDbField( "LINKRULES",AvilysDbType.NVarChar,100,false,false ));
			ArcusContestDbTable.RequiredDbFieldList.Add(new RequiredDbField( "RESPONSIBLE",AvilysDbType.NVarChar,50,false,false ));
			ArcusContestDbTable.RequiredDbFieldList.Add(new RequiredDbField( "PHONE",AvilysDbType.NVarChar,50,false,false ));
			ArcusContestDbTable.RequiredDbFieldList.Add(new RequiredDbField( "EMAIL",AvilysDbType.NVarChar,50,false,false ));
			ArcusContestDbTable.RequiredDbFieldList.Add(new RequiredDbField( "CONTESTSTART",AvilysDbType.DateTime,false,true ));
			ArcusContestDbTable.RequiredDbFieldList.Add(new RequiredDbField( "CONTESTEND",AvilysDbType.DateTime,false,true ));
			ArcusContestDbTable.RequiredDbFieldList.Add(new RequiredDbField( "REGSTART",AvilysDbType.DateTime,false,true ));
			ArcusContestDbTable.RequiredDbFieldList.Add(new RequiredDbField( "REGEND",AvilysDbType.DateTime,false,true ));
			ArcusContestDbTable.RequiredDbFieldList.Add(new RequiredDbField( "TYPEID",AvilysDbType.Int,false,true ));
			ArcusContestDbTable.RequiredDbFieldList.Add(new RequiredDbField( "NRROUNDS",AvilysDbType.Int,false,true ));
			ArcusContestDbTable.RequiredDbFieldList.Add(new RequiredDbField( "INTCAT",AvilysDbType.NVarChar,10,false,true ));
			ArcusContestDbTable.RequiredDbFieldList.Add(new RequiredDbField( "BANK",AvilysDbType.NVarChar,150,false,true ));
			ArcusContestDbTable.RequiredDbFieldList.Add(new RequiredDbField( "MODE",AvilysDbType.NVarChar,500,false,false ));
			// The last argument is a default given as a string: 0 for FINAL and FINALLIMIT, 1000
			// for PLAYERLIMIT, Romania for COUNTRY and default for REPORT.
			ArcusContestDbTable.RequiredDbFieldList.Add(new RequiredDbField( "FINAL",AvilysDbType.Int,false,false,"0" ));
			ArcusContestDbTable.RequiredDbFieldList.Add(new RequiredDbField( "FINALLIMIT",AvilysDbType.Int,false,false,"0" ));
			ArcusContestDbTable.RequiredDbFieldList.Add(new RequiredDbField( "PLAYERLIMIT",AvilysDbType.Int,false,false,"1000" ));
			ArcusContestDbTable.RequiredDbFieldList.Add(new RequiredDbField( "COUNTRY",AvilysDbType.NVarChar,100,false,false,"Romania" ));
			ArcusContestDbTable.RequiredDbFieldList.Add(new RequiredDbField( "ICON",AvilysDbType.Binary,false,true ));
			ArcusContestDbTable.RequiredDbFieldList.Add(new RequiredDbField( "REPORT",AvilysDbType.NVarChar,100,false,false,"default" ));
			// Both Boolean defaults here are one-character strings built from (char)0, not the
			// text "0".
			ArcusContestDbTable.RequiredDbFieldList.Add(new RequiredDbField( "SHOWPAYEDONLY",AvilysDbType.Boolean,false,false,""+(char)0+"" ));
			ArcusContestDbTable.RequiredDbFieldList.Add(new RequiredDbField( "PINTOTOP",AvilysDbType.Boolean,false,false,""+(char)0+"" ));


			aMyDbUpdate.RequiredDbTableList.Add( ArcusContestDbTable );

			// A chained assignment gives the MS SQL and MySQL properties the same script text. For
			// each of the four statements, the script deletes the avilysdbcommands row with that
			// GUID and then inserts it again. Running the script again therefore leaves one row
			// per GUID holding the latest command text.
			aMyDbUpdate.MiscDbUpdateScriptMsSql
				= aMyDbUpdate.MiscDbUpdateScriptMySql
				= @"DELETE FROM avilysdbcommands WHERE ID ='F7620FDF-EB7A-4E45-A6AC-F4FB1B02DDE5'; INSERT INTO avilysdbcommands (ID,COMMANDTEXT) VALUES ('F7620FDF-EB7A-4E45-A6AC-F4FB1B02DDE5','SELECT ID,NAME,CONTESTSTART,INTCAT,MODE,ICON,ISACTIVE,PARTNERID FROM arcuscontest WHERE NAME LIKE @SearchText AND (@IsActive = 0 OR ((ISACTIVE = 1 AND @IsActive = 1) OR (ISACTIVE = 0 AND @IsActive = 2))) ORDER BY CONTESTSTART DESC; '); DELETE FROM avilysdbcommands WHERE ID ='1ABA0ABD-A0BA-4890-808F-5818E6FF4E01'; INSERT INTO avilysdbcommands (ID,COMMANDTEXT) VALUES ('1ABA0ABD-A0BA-4890-808F-5818E6FF4E01','INSERT INTO arcuscontest (PARTNERID,NAME,ISACTIVE,ONLINE,ORGANISER,LINKCONTEST,LINKRULES,RESPONSIBLE,PHONE,EMAIL,CONTESTSTART,CONTESTEND,REGSTART,REGEND,TYPEID,NRROUNDS,INTCAT,BANK,MODE,FINAL,FINALLIMIT,PLAYERLIMIT,COUNTRY,ICON,REPORT,SHOWPAYEDONLY,PINTOTOP) VALUES (@PartnerId,@Name,@IsActive,@Online,@Organiser,@LinkContest,@LinkRules,@Responsible,@Phone,@Email,@ContestStart,@ContestEnd,@RegStart,@RegEnd,@TypeID,@NrRounds,@IntCat,@Bank,@Mode,@Final,@FinalLimit,@PlayerLimit,@Country,@Icon,@Report,@ShowPayedOnly,@PinToTop); '); DELETE FROM avilysdbcommands WHERE ID ='6B21A3D5-35C2-444A-872A-55E574F41A82'; INSERT INTO avilysdbcommands (ID,COMMANDTEXT) VALUES ('6B21A3D5-35C2-444A-872A-55E574F41A82','UPDATE arcuscontest SET PARTNERID = @PartnerId ,NAME = @Name, ISACTIVE = @IsActive , ONLINE = @Online , ORGANISER = @Organiser , LINKCONTEST = @LinkContest , LINKRULES = @LinkRules , RESPONSIBLE = @Responsible , PHONE = @Phone , EMAIL = @Email , CONTESTSTART = @ContestStart , CONTESTEND = @ContestEnd , REGSTART = @RegStart , REGEND = @RegEnd , TYPEID = @TypeID , NRROUNDS = @NrRounds , INTCAT = @IntCat , BANK = @Bank , MODE = @Mode, FINAL = @Final, FINALLIMIT = @FinalLimit, PLAYERLIMIT = @PlayerLimit, COUNTRY=@Country, ICON = @Icon, REPORT = @Report , SHOWPAYEDONLY = @ShowPayedOnly, PINTOTOP = @PinToTop WHERE ID = @Id; '); DELETE FROM avilysdbcommands WHERE ID ='6B5480FE-4C6A-412A-9C61-7F66FE3AA7A8'; INSERT INTO avilysdbcommands (ID,COMMANDTEXT) VALUES ('6B5480FE-4C6A-412A-9C61-7F66FE3AA7A8','DELETE FROM arcuscontest WHERE ID = @Id; '); ";
			
				// Both events of this foreign key are passed as NoAction.
				aMyDbUpdate.RequiredDbForeignKeyList.Add(new RequiredDbForeignKey(ArcusContestDbTable.DbTableName, "TYPEID", "arcuscontesttype", "ID", "fk_typeid_id", ForeignKeyEvent.NoAction, ForeignKeyEvent.NoAction));
		

            // Tags this update with revision number 1, the same number the other business objects
            // below use.
            aMyDbUpdate.ExecuteAtRevisionNo = 1;

            return aMyDbUpdate;
        }


        /// <summary>
        /// Clear runs first, before any command text or command type is set.
        /// </summary>
        public ArcusContest(IAvilysDataMgr Mgr) : base (Mgr) 
		{ 
			Clear(); 
			// In the stored select, @IsActive acts as a three-way switch: 0 returns every contest,
			// 1 only rows with ISACTIVE = 1, and 2 only rows with ISACTIVE = 0. NAME LIKE
			// @SearchText takes its wildcards from the parameter value, so a search text of %
			// matches every name.
			selectSql.CommandText = "F7620FDF-EB7A-4E45-A6AC-F4FB1B02DDE5";
			// The stored insert lists every column except ID. The update sets all of them WHERE ID
			// = @Id, and the delete uses only @Id.
			insertSql.CommandText = "1ABA0ABD-A0BA-4890-808F-5818E6FF4E01";
			updateSql.CommandText = "6B21A3D5-35C2-444A-872A-55E574F41A82";
			deleteSql.CommandText = "6B5480FE-4C6A-412A-9C61-7F66FE3AA7A8";
			// The CommandText values are GUIDs, not SQL; they equal the IDs the script stores in
			// avilysdbcommands. Only the select is a query, and the three writes are non-queries.
			selectSql.CommandType = DataCommandType.QueryByGuid;
			insertSql.CommandType = DataCommandType.NonQueryByGuid;
			updateSql.CommandType = DataCommandType.NonQueryByGuid;
			deleteSql.CommandType = DataCommandType.NonQueryByGuid;
		}
    

    


    }
    #endregion Class Definition
}
