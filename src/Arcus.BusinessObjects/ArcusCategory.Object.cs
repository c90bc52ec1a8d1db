/*
 * Maps a named category onto the arcuscategory table, with an active flag and an IntCat code. It
 * follows the same pattern as the other entities: the constructor points select, insert, update
 * and delete at GUID keys. BuildDbUpdate1 both defines the table and stores the SQL behind those
 * keys in avilysdbcommands.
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
    [Guid("60576996-f165-4259-b296-1a9750b9832e")]
    [UsingDbTable("arcuscategory")]
	public class ArcusCategory : DataEntityEx
	{
		[DatabaseField(AvilysDbType.Int,true)]
		public int Id;
		
		[DatabaseField(AvilysDbType.NVarChar)]
		public string Name;
		
		[DatabaseField(AvilysDbType.Boolean)]
		public Boolean IsActive;
		
		[DatabaseField(AvilysDbType.NVarChar)]
		public string IntCat;

		public ArcusCategory(IAvilysDataMgr Mgr):base(Mgr)
		{
			Clear();
			// Each GUID must match an ID that the script in BuildDbUpdate1 inserts into
			// avilysdbcommands.
			selectSql.CommandText = "BA63141C-8344-4E3D-A11C-0CE2F6FAC277";
			insertSql.CommandText = "3752B2B2-E23B-44F3-83E0-19FB8B6E7A21";
			updateSql.CommandText = "A99F1B25-8A75-465E-9FE7-B7AC6EEA712E";
			deleteSql.CommandText = "99612CB4-D906-4FFE-9CC3-0AC3F041B533";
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
				var ret = new List<Type>();
				// ArcusContestCategoryRelation is listed because its table refers to this one
				// through a foreign key on CATEGORYID.
				ret.Add(typeof(ArcusContestCategoryRelation));;return ret;
			}
		}
		
		public static List<IAvilysDbUpdate> GetDbUpdate()
		{
		    return new List<IAvilysDbUpdate>
		               {
		                   ArcusCategory.BuildDbUpdate1()
                           /* CodeBuilder.AddDbUpdateCodeForTable -- *DO NOT DELETE THIS COMMENT* -- */
		               };
		}
		
		public static IAvilysDbUpdate BuildDbUpdate1()
		{
		    var ret = new AvilysDbUpdate();
			var tbl = new RequiredDbTable("arcuscategory");
			tbl.RequiredDbFieldList.Add(new RequiredDbField("ID",AvilysDbType.Int,true,true));
			tbl.RequiredDbFieldList.Add(new RequiredDbField("NAME",AvilysDbType.NVarChar,50,false,true));
			tbl.RequiredDbFieldList.Add(new RequiredDbField("ISACTIVE",AvilysDbType.Boolean,false,false));
            tbl.RequiredDbFieldList.Add(new RequiredDbField("INTCAT", AvilysDbType.NVarChar, 10, false, true)); 

			// The unique index covers NAME and INTCAT together. The same name may appear twice
			// with different IntCat values, but an insert or update that repeats an existing pair
			// is rejected by the database.
			ret.RequiredDbIndexList.Add(new RequiredDbIndex(tbl.DbTableName, "NAME , INTCAT", true, "idx_name_unique")); 

			ret.RequiredDbTableList.Add(tbl);
			// Select filters with NAME LIKE @SearchText, so the caller passes a pattern: "%"
			// returns every category, and "Re%" returns those whose name starts with Re. Update
			// and delete both match on ID = @Id, so Id must be the stored row's key.
			ret.MiscDbUpdateScriptMsSql = ret.MiscDbUpdateScriptMySql = "DELETE FROM avilysdbcommands WHERE ID ='BA63141C-8344-4E3D-A11C-0CE2F6FAC277'; INSERT INTO avilysdbcommands (ID,COMMANDTEXT) VALUES ('BA63141C-8344-4E3D-A11C-0CE2F6FAC277','SELECT * FROM arcuscategory WHERE NAME LIKE @SearchText; '); DELETE FROM avilysdbcommands WHERE ID ='3752B2B2-E23B-44F3-83E0-19FB8B6E7A21'; INSERT INTO avilysdbcommands (ID,COMMANDTEXT) VALUES ('3752B2B2-E23B-44F3-83E0-19FB8B6E7A21','INSERT INTO arcuscategory (NAME,ISACTIVE,INTCAT) VALUES (@Name,@IsActive,@IntCat); '); DELETE FROM avilysdbcommands WHERE ID ='A99F1B25-8A75-465E-9FE7-B7AC6EEA712E'; INSERT INTO avilysdbcommands (ID,COMMANDTEXT) VALUES ('A99F1B25-8A75-465E-9FE7-B7AC6EEA712E','UPDATE arcuscategory SET NAME = @Name, ISACTIVE = @IsActive , INTCAT = @IntCat WHERE ID = @Id; '); DELETE FROM avilysdbcommands WHERE ID ='99612CB4-D906-4FFE-9CC3-0AC3F041B533'; INSERT INTO avilysdbcommands (ID,COMMANDTEXT) VALUES ('99612CB4-D906-4FFE-9CC3-0AC3F041B533','DELETE FROM arcuscategory WHERE ID = @Id; '); ";
			ret.ExecuteAtRevisionNo = 1;
			return ret; 		
		}
	}
}
