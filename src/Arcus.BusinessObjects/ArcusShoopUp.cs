/*
 * Stores pairings of two archers within a contest in the arcusshootup table. Each row holds both
 * archer IDs, their scores and shoot-off values, the round, division, category, sex and a winner
 * flag. The constructor binds select, insert, update and delete to stored commands named by GUID.
 * BuildDbUpdate1 creates the table and writes those texts into avilysdbcommands under the same
 * GUIDs, replacing any existing entry. GetDbUpdate returns that one update for revision 1.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Jalvorio.Oblenex;
using Jalvorio.Oblenex.Common.Types;
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Module;

namespace Arcus.BusinessObjects
{
  /// <summary>
  /// All functionality that has to do with operations
  /// on the arcusshootup table in the underlaying database
  /// </summary>
  [Guid("659DBF8F-99F2-4787-8A58-B8BA94375CF7"),
  UsingDbTable("arcusshootup")]
  public class ArcusShoopUp : DataEntityEx
  {
    [DatabaseField(AvilysDbType.Int, true)]
    public int Id;
    [DatabaseField(AvilysDbType.Int)]
    public int ContestId;
    /// <summary>
    /// Each side of the pairing lives in its own numbered fields. Nothing links ArcherId1 to Score1
    /// and ShootOff1 except the shared suffix, so code that swaps the two archers must also swap
    /// their scores and shoot-off values.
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
    /// <summary>
    /// Constructor
    /// </summary>
    public ArcusShoopUp(IAvilysDataMgr Mgr) : base(Mgr)
    {
      Clear();
      // The stored select filters only on @ContestId. A caller gets every pairing in the contest
      // across all rounds, divisions and categories and must narrow them down itself.
      selectSql.CommandText = "128F6E0D-1304-4F5D-ACA0-4EF7B6DF1F52";
      insertSql.CommandText = "51C2BAF6-188F-4380-86E0-0335A046ACF6";
      updateSql.CommandText = "F4821951-7131-420C-AFCD-BC9F328A138E";
      deleteSql.CommandText = "39C824B3-1AD7-4D1F-81A2-DF9203D59F8C";
      // All four are stored commands looked up by ID.
      selectSql.CommandType = DataCommandType.QueryByGuid;
      insertSql.CommandType = DataCommandType.NonQueryByGuid;
      updateSql.CommandType = DataCommandType.NonQueryByGuid;
      deleteSql.CommandType = DataCommandType.NonQueryByGuid;
    }
    /// <summary>
    /// A list containing all the business objects that needs to be loaded by Avilys
    /// </summary>
    [RequiredBusinessObjectList]
    public static List<Type> UsedBusinessObjectList
    {
      get
      {
        // Returns a new empty list on each read, so no other business object is named as a
        // dependency of this one.
        var usedBusinessObjects = new List<Type>();
        return usedBusinessObjects;
      }
    }
    /// <summary>
    /// Building our database
    /// </summary>
    public static List<IAvilysDbUpdate> GetDbUpdate()
    {
      List<IAvilysDbUpdate> DbUpdate = new List<IAvilysDbUpdate>();
      DbUpdate.Add(BuildDbUpdate1());
      return DbUpdate;
    }

    public static IAvilysDbUpdate BuildDbUpdate1()
    {
      IAvilysDbUpdate Current = new AvilysDbUpdate();
      IRequiredDbTable tbl;

      tbl = new RequiredDbTable("arcusshootup");
      // No index or foreign key is added, so the database accepts archer IDs with no matching
      // archer and repeated pairings for the same round.
      tbl.RequiredDbFieldList.Add(new RequiredDbField("ID", AvilysDbType.Int, true, true));
      tbl.RequiredDbFieldList.Add(new RequiredDbField("CONTESTID", AvilysDbType.Int, false, true));
      tbl.RequiredDbFieldList.Add(new RequiredDbField("ARCHERID1", AvilysDbType.Int, false, true));
      tbl.RequiredDbFieldList.Add(new RequiredDbField("ARCHERID2", AvilysDbType.Int, false, true));
      tbl.RequiredDbFieldList.Add(new RequiredDbField("ROUND", AvilysDbType.Int, false, false));
      tbl.RequiredDbFieldList.Add(new RequiredDbField("SCORE1", AvilysDbType.Int, false, false));
      tbl.RequiredDbFieldList.Add(new RequiredDbField("SCORE2", AvilysDbType.Int, false, false));
      tbl.RequiredDbFieldList.Add(new RequiredDbField("DIVISION", AvilysDbType.Int, false, false));
      tbl.RequiredDbFieldList.Add(new RequiredDbField("CATEGORY", AvilysDbType.Int, false, false));
      tbl.RequiredDbFieldList.Add(new RequiredDbField("SEX", AvilysDbType.Int, false, false));
      // Only SHOOTOFF1, SHOOTOFF2 and WINNER pass a fifth argument; the two shoot-off columns give
      // "0".
      tbl.RequiredDbFieldList.Add(new RequiredDbField("SHOOTOFF1", AvilysDbType.Int, false, false, "0"));
      tbl.RequiredDbFieldList.Add(new RequiredDbField("SHOOTOFF2", AvilysDbType.Int, false, false, "0"));
      tbl.RequiredDbFieldList.Add(new RequiredDbField("WINNER", AvilysDbType.Boolean, false, false, "\0"));
      Current.RequiredDbTableList.Add(tbl);

      // Insert and update both list the twelve non-ID columns in the table's order. The update
      // rewrites all of them by ID, so an object must carry every value, not just the changed
      // ones, before it is saved. As in the other scripts, each command row is deleted before
      // being inserted so the script can be rerun.
      Current.MiscDbUpdateScriptMsSql = Current.MiscDbUpdateScriptMySql = 
      "DELETE FROM avilysdbcommands WHERE ID ='128F6E0D-1304-4F5D-ACA0-4EF7B6DF1F52'; " +
      "INSERT INTO avilysdbcommands (ID,COMMANDTEXT) VALUES ('128F6E0D-1304-4F5D-ACA0-4EF7B6DF1F52','SELECT * FROM arcusshootup WHERE CONTESTID = @ContestId; '); " +
      "DELETE FROM avilysdbcommands WHERE ID ='51C2BAF6-188F-4380-86E0-0335A046ACF6'; " +
      "INSERT INTO avilysdbcommands (ID,COMMANDTEXT) VALUES ('51C2BAF6-188F-4380-86E0-0335A046ACF6','INSERT INTO arcusshootup (CONTESTID,ARCHERID1,ARCHERID2,ROUND,SCORE1,SCORE2,DIVISION,CATEGORY,SEX,SHOOTOFF1,SHOOTOFF2,WINNER) VALUES (@ContestId,@ArcherId1,@ArcherId2,@Round,@Score1,@Score2,@Division,@Category,@Sex,@ShootOff1,@ShootOff2,@Winner); '); " +
      "DELETE FROM avilysdbcommands WHERE ID ='F4821951-7131-420C-AFCD-BC9F328A138E'; " +
      "INSERT INTO avilysdbcommands (ID,COMMANDTEXT) VALUES ('F4821951-7131-420C-AFCD-BC9F328A138E','UPDATE arcusshootup SET CONTESTID = @ContestId , ARCHERID1 = @ArcherId1, ARCHERID2 = @ArcherId2 , ROUND = @Round , SCORE1 = @Score1 , SCORE2 = @Score2 ,DIVISION = @Division,CATEGORY = @Category, SEX = @Sex , SHOOTOFF1 = @ShootOff1, SHOOTOFF2 = @ShootOff2, WINNER = @Winner WHERE ID = @Id; '); " +
      "DELETE FROM avilysdbcommands WHERE ID ='39C824B3-1AD7-4D1F-81A2-DF9203D59F8C'; " +
      "INSERT INTO avilysdbcommands (ID,COMMANDTEXT) VALUES ('39C824B3-1AD7-4D1F-81A2-DF9203D59F8C','DELETE FROM arcusshootup WHERE ID = @Id; '); " +
      "";
      Current.ExecuteAtRevisionNo = 1;      
      return Current;
    }
  }
}
