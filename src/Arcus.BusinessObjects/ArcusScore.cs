/*
 * Stores an archer's score per round in a contest, in the arcusscores table. The constructor binds
 * select, insert, update and delete to stored commands named by GUID. BuildDbUpdate1 creates the
 * table and writes the matching texts into avilysdbcommands, deleting each ID before inserting it
 * so the script can run again. GetDbUpdate returns that single update, set for revision 1.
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
  /// on the arcusscores table in the underlaying database
  /// </summary>
  [Guid("184F7314-1EFF-4A67-834D-48402DCCED8E"),
  UsingDbTable("arcusscores")]
  public class ArcusScore : DataEntityEx
  {
    [DatabaseField(AvilysDbType.Int, true)]
    public int Id;
    [DatabaseField(AvilysDbType.Int)]
    public int ContestId;
    [DatabaseField(AvilysDbType.Int)]
    public int ArcherId;
    [DatabaseField(AvilysDbType.Int)]
    public int Round;
    [DatabaseField(AvilysDbType.Int)]
    public int Score;
    [DatabaseField(AvilysDbType.Int)]
    public int X;
    /// <summary>
    /// Constructor
    /// </summary>
    public ArcusScore(IAvilysDataMgr Mgr) : base(Mgr)
    {
      Clear();
      // The select's @SearchText and @NrRound parameters are not fields of this class, so their
      // values must be supplied by the code that runs the select.
      selectSql.CommandText = "4DB0768C-789F-4F48-85A8-D0D103B8D9CB";
      insertSql.CommandText = "79A3C5BF-8CD5-4F77-B1F5-D9078B4A635A";
      // The stored update rewrites all five non-ID columns from this object's fields, so every
      // field must hold its intended value before saving, not only the one that changed.
      updateSql.CommandText = "C543EAD5-03B6-4217-9A29-19C4B6906DFD";
      deleteSql.CommandText = "20E99909-597C-4216-A642-0534F426DF52";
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
        // dependency of scores.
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

      // This update adds no index or foreign key. Nothing here stops two rows for the same
      // contest, archer and round, or an ARCHERID with no matching archer.
      tbl = new RequiredDbTable("arcusscores");
      tbl.RequiredDbFieldList.Add(new RequiredDbField("ID", AvilysDbType.Int, true, true));
      tbl.RequiredDbFieldList.Add(new RequiredDbField("CONTESTID", AvilysDbType.Int, false, true));
      tbl.RequiredDbFieldList.Add(new RequiredDbField("ARCHERID", AvilysDbType.Int, false, true));
      tbl.RequiredDbFieldList.Add(new RequiredDbField("ROUND", AvilysDbType.Int, false, false));
      tbl.RequiredDbFieldList.Add(new RequiredDbField("SCORE", AvilysDbType.Int, false, false));
      tbl.RequiredDbFieldList.Add(new RequiredDbField("X", AvilysDbType.Int, false, false));
      Current.RequiredDbTableList.Add(tbl);

      // In the stored select, ARCHERID is compared with @SearchText and rounds are capped with <=.
      // For example, contest 5, archer 12 and @NrRound 3 return archer 12's rows in contest 5 for
      // rounds 1, 2 and 3, plus any lower round numbers, in no set order.
      Current.MiscDbUpdateScriptMsSql = Current.MiscDbUpdateScriptMySql = 
      "DELETE FROM avilysdbcommands WHERE ID ='100FC50E-AB9A-40F6-8311-94D1432306BD'; " +
      "INSERT INTO avilysdbcommands (ID,COMMANDTEXT) VALUES ('100FC50E-AB9A-40F6-8311-94D1432306BD','SELECT * FROM arcusarchers WHERE CONTESTID = @ContestId AND LOCATIONID = @LocationId AND ID = @SearchText AND STATUS = 2; '); " +
      "DELETE FROM avilysdbcommands WHERE ID ='4DB0768C-789F-4F48-85A8-D0D103B8D9CB'; " +
      "INSERT INTO avilysdbcommands (ID,COMMANDTEXT) VALUES ('4DB0768C-789F-4F48-85A8-D0D103B8D9CB','SELECT * FROM arcusscores WHERE CONTESTID = @ContestId AND ARCHERID = @SearchText AND ROUND <= @NrRound; '); " +
      "DELETE FROM avilysdbcommands WHERE ID ='79A3C5BF-8CD5-4F77-B1F5-D9078B4A635A'; " +
      "INSERT INTO avilysdbcommands (ID,COMMANDTEXT) VALUES ('79A3C5BF-8CD5-4F77-B1F5-D9078B4A635A','INSERT INTO arcusscores (CONTESTID,ARCHERID,ROUND,SCORE,X) VALUES (@ContestId,@ArcherId,@Round,@Score,@X); '); " +
      "DELETE FROM avilysdbcommands WHERE ID ='C543EAD5-03B6-4217-9A29-19C4B6906DFD'; " +
      "INSERT INTO avilysdbcommands (ID,COMMANDTEXT) VALUES ('C543EAD5-03B6-4217-9A29-19C4B6906DFD','UPDATE arcusscores SET CONTESTID = @ContestId , ARCHERID = @ArcherId , ROUND = @Round , SCORE = @Score , X = @X WHERE ID = @Id; '); " +
      "DELETE FROM avilysdbcommands WHERE ID ='20E99909-597C-4216-A642-0534F426DF52'; " +
      "INSERT INTO avilysdbcommands (ID,COMMANDTEXT) VALUES ('20E99909-597C-4216-A642-0534F426DF52','DELETE FROM arcusscores WHERE ID = @Id; '); " +
      "";
      Current.ExecuteAtRevisionNo = 1;      
      return Current;
    }
  }
}
