/*
 * Maps a contest type onto the arcuscontesttype table, with a name, an icon image stored as bytes,
 * an active flag and a Boolean Type. As with the other entities, the constructor points the four
 * commands at GUID keys. BuildDbUpdate1 defines the table, adds a unique index on NAME and writes
 * the SQL for those keys into avilysdbcommands, using the same script for both dialects.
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
    [Guid("b839b8cf-e23c-4bff-b179-cb55342b740c")]
    [UsingDbTable("arcuscontesttype")]
	public class ArcusContestType : DataEntityEx
	{
		[DatabaseField(AvilysDbType.Int,true)]
		public int Id;
		
		[DatabaseField(AvilysDbType.NVarChar)]
		public string Name;
		
		/// <summary>
		/// Icon is read and written as a raw byte array through a Blob column, and its content is
		/// not inspected here.
		/// </summary>
		[DatabaseField(AvilysDbType.Blob)]
		public Byte[] Icon;
		
		[DatabaseField(AvilysDbType.Boolean)]
		public Boolean IsActive;
		
		[DatabaseField(AvilysDbType.Boolean)]
		public Boolean Type;

		public ArcusContestType(IAvilysDataMgr Mgr):base(Mgr)
		{
			Clear();
			// Changing a key here also requires changing the same ID in BuildDbUpdate1's script,
			// since that script is what stores the command text.
			selectSql.CommandText = "9F81B442-F60D-4E1E-B97A-1ADA08109A7C";
			insertSql.CommandText = "776678FB-70C7-4117-AAE8-F60A71F44290";
			updateSql.CommandText = "3ED7FA46-32FF-4226-8490-DAD2060FFBC7";
			deleteSql.CommandText = "58DE4973-32B1-4472-9B2E-FB4C8017900A";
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
				var ret = new List<Type>();return ret;
			}
		}
		
		public static List<IAvilysDbUpdate> GetDbUpdate()
		{
		    return new List<IAvilysDbUpdate>
		               {
		                   ArcusContestType.BuildDbUpdate1()
                           /* CodeBuilder.AddDbUpdateCodeForTable -- *DO NOT DELETE THIS COMMENT* -- */
		               };
		}
		
		public static IAvilysDbUpdate BuildDbUpdate1()
		{
		    var ret = new AvilysDbUpdate();
			var tbl = new RequiredDbTable("arcuscontesttype");
			tbl.RequiredDbFieldList.Add(new RequiredDbField("ID",AvilysDbType.Int,true,true));
            tbl.RequiredDbFieldList.Add(new RequiredDbField("NAME", AvilysDbType.NVarChar, 50, false, true));
			tbl.RequiredDbFieldList.Add(new RequiredDbField("ICON",AvilysDbType.Blob,false,true));
			tbl.RequiredDbFieldList.Add(new RequiredDbField("ISACTIVE",AvilysDbType.Boolean,false,false));
			tbl.RequiredDbFieldList.Add(new RequiredDbField("TYPE",AvilysDbType.Boolean,false,false));

			// Because NAME is unique, inserting a second contest type with an existing name, or
			// renaming one to it, fails at the database.
			ret.RequiredDbIndexList.Add(new RequiredDbIndex(tbl.DbTableName, "NAME", true, "idx_name_unique")); 

			ret.RequiredDbTableList.Add(tbl);
			// Select matches NAME LIKE @SearchText, so "%" returns every contest type, and an
			// exact name returns at most one row because of the unique index. Insert omits ID and
			// writes the other four columns, ICON included. Update rewrites all four for the row
			// whose ID equals @Id.
			ret.MiscDbUpdateScriptMsSql = ret.MiscDbUpdateScriptMySql = "DELETE FROM avilysdbcommands WHERE ID ='9F81B442-F60D-4E1E-B97A-1ADA08109A7C'; INSERT INTO avilysdbcommands (ID,COMMANDTEXT) VALUES ('9F81B442-F60D-4E1E-B97A-1ADA08109A7C','SELECT * FROM arcuscontesttype WHERE NAME LIKE @SearchText; '); DELETE FROM avilysdbcommands WHERE ID ='776678FB-70C7-4117-AAE8-F60A71F44290'; INSERT INTO avilysdbcommands (ID,COMMANDTEXT) VALUES ('776678FB-70C7-4117-AAE8-F60A71F44290','INSERT INTO arcuscontesttype (NAME,ICON,ISACTIVE,TYPE) VALUES (@Name,@Icon,@IsActive,@Type); '); DELETE FROM avilysdbcommands WHERE ID ='3ED7FA46-32FF-4226-8490-DAD2060FFBC7'; INSERT INTO avilysdbcommands (ID,COMMANDTEXT) VALUES ('3ED7FA46-32FF-4226-8490-DAD2060FFBC7','UPDATE arcuscontesttype SET NAME = @Name, ICON = @Icon , ISACTIVE = @IsActive , TYPE = @Type WHERE ID = @Id; '); DELETE FROM avilysdbcommands WHERE ID ='58DE4973-32B1-4472-9B2E-FB4C8017900A'; INSERT INTO avilysdbcommands (ID,COMMANDTEXT) VALUES ('58DE4973-32B1-4472-9B2E-FB4C8017900A','DELETE FROM arcuscontesttype WHERE ID = @Id; '); ";
			ret.ExecuteAtRevisionNo = 1;
			return ret; 		
		}
	}
}
