/*
 * Maps the link between a contest and a category onto the contestcategoryrelation table, together
 * with a price. The constructor sets only insert and delete command keys. BuildDbUpdate1 defines
 * the table, its foreign keys to arcuscontest and arcuscategory, and a unique index, and it stores
 * the SQL under those two keys.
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
    [Guid("6a6568ac-f715-4538-a894-66ac3902e59c")]
    [UsingDbTable("contestcategoryrelation")]
	public class ArcusContestCategoryRelation : DataEntityEx
	{
		[DatabaseField(AvilysDbType.Int,true)]
		public int Id;
		
		[DatabaseField(AvilysDbType.Int)]
		public int ContestId;
		
		[DatabaseField(AvilysDbType.Int)]
		public int CategoryID;
		
		[DatabaseField(AvilysDbType.Decimal)]
		public decimal Price;

		public ArcusContestCategoryRelation(IAvilysDataMgr Mgr):base(Mgr)
		{
			Clear();
			insertSql.CommandText = "D4D465AE-69EF-4B42-A175-B1BB9C2072D9";
			deleteSql.CommandText = "6A6568AC-F715-4538-A894-66AC3902E59C";
			insertSql.CommandType = DataCommandType.NonQueryByGuid;
			deleteSql.CommandType = DataCommandType.NonQueryByGuid;
		}
		
		[RequiredBusinessObjectList]
		public static List<Type> UsedBusinessObjectList
		{
			get
			{
				var ret = new List<Type>();
				// Both types are listed because this table's CONTESTID and CATEGORYID columns are
				// foreign keys into their tables.
				ret.Add(typeof(ArcusContest));
				ret.Add(typeof(ArcusCategory));;return ret;
			}
		}
		
		public static List<IAvilysDbUpdate> GetDbUpdate()
		{
		    return new List<IAvilysDbUpdate>
		               {
		                   ArcusContestCategoryRelation.BuildDbUpdate1()
                           /* CodeBuilder.AddDbUpdateCodeForTable -- *DO NOT DELETE THIS COMMENT* -- */
		               };
		}
		
		public static IAvilysDbUpdate BuildDbUpdate1()
		{
		    var ret = new AvilysDbUpdate();
			var tbl = new RequiredDbTable("contestcategoryrelation");
			tbl.RequiredDbFieldList.Add(new RequiredDbField("ID",AvilysDbType.Int,true,true));
			tbl.RequiredDbFieldList.Add(new RequiredDbField("CONTESTID",AvilysDbType.Int,false,true));
			tbl.RequiredDbFieldList.Add(new RequiredDbField("CATEGORYID",AvilysDbType.Int,false,true));
			tbl.RequiredDbFieldList.Add(new RequiredDbField("PRICE",AvilysDbType.NVarChar,20,false,false));
			
			// With NoAction on delete and update, the database refuses to remove or re-key a
			// contest or category while a relation row still points at it. The unique index on
			// CONTESTID and CATEGORYID lets each category be attached to a given contest only
			// once, and adding the same pair again fails.
			ret.RequiredDbForeignKeyList.Add(new RequiredDbForeignKey(tbl.DbTableName, "CATEGORYID", "arcuscategory", "ID", "fk_categoryid", ForeignKeyEvent.NoAction, ForeignKeyEvent.NoAction)); ret.RequiredDbForeignKeyList.Add(new RequiredDbForeignKey(tbl.DbTableName, "CONTESTID", "arcuscontest", "ID", "fk_cat_contestid", ForeignKeyEvent.NoAction, ForeignKeyEvent.NoAction)); ret.RequiredDbIndexList.Add(new RequiredDbIndex(tbl.DbTableName, "CONTESTID, CATEGORYID", true, "idx_cat_con_unique"));

			ret.RequiredDbTableList.Add(tbl);
			// The insert writes only CONTESTID and CATEGORYID, so it does not store the Price
			// field, and PRICE takes whatever the table gives a new row. Delete removes a single
			// link by its ID.
			ret.MiscDbUpdateScriptMsSql = ret.MiscDbUpdateScriptMySql = "DELETE FROM avilysdbcommands WHERE ID ='D4D465AE-69EF-4B42-A175-B1BB9C2072D9'; INSERT INTO avilysdbcommands (ID,COMMANDTEXT) VALUES ('D4D465AE-69EF-4B42-A175-B1BB9C2072D9','INSERT INTO contestcategoryrelation (CONTESTID,CATEGORYID) VALUES (@ContestId,@CategoryId); '); DELETE FROM avilysdbcommands WHERE ID ='6A6568AC-F715-4538-A894-66AC3902E59C'; INSERT INTO avilysdbcommands (ID,COMMANDTEXT) VALUES ('6A6568AC-F715-4538-A894-66AC3902E59C','DELETE FROM contestcategoryrelation WHERE ID = @Id; '); ";
			ret.ExecuteAtRevisionNo = 1;
			return ret; 		
		}
	}
}
