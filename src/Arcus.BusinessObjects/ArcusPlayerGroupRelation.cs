/*
 * Records which group a player is in for a contest, as rows of the playergrouprelation table. The
 * constructor points insert and delete at stored commands named by GUID. BuildDbUpdate1 creates
 * the table, its keys and index, and stores the command texts in avilysdbcommands under those same
 * GUIDs, so the two sets of strings must stay identical. GetDbUpdate hands the framework that
 * single update.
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
  /// on the playergrouprelation table in the underlaying database
  /// </summary>
  [Guid("10549215-EE3A-4FE6-910D-82EB36835684"),
  UsingDbTable("playergrouprelation")]
  public class ArcusPlayerGroupRelation : DataEntityEx
  {
    [DatabaseField(AvilysDbType.Int, true)]
    public int Id;
    [DatabaseField(AvilysDbType.Int)]
    public int ContestID;
    [DatabaseField(AvilysDbType.Int)]
    public int PlayerID;
    [DatabaseField(AvilysDbType.Int)]
    public int GroupID;
    /// <summary>
    /// Constructor
    /// </summary>
    public ArcusPlayerGroupRelation(IAvilysDataMgr Mgr) : base(Mgr)
    {
      Clear();
      // Only insert and delete get stored commands; no select or update text is assigned for this
      // entity here.
      insertSql.CommandText = "C082E6FB-7A41-4ABD-8396-BE9B804E5713";
      deleteSql.CommandText = "18B5E24A-DC1D-423F-9B9D-438C281DC049";
      insertSql.CommandType = DataCommandType.NonQueryByGuid;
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
        // A new list is built on every read, so a caller changing the returned list does not
        // affect later reads.
        var usedBusinessObjects = new List<Type>();
        usedBusinessObjects.Add(typeof(ArcusPlayerGroup));
        usedBusinessObjects.Add(typeof(ArcusContest));
        return usedBusinessObjects;
      }
    }
    /// <summary>
    /// Building our database
    /// </summary>
    public static List<IAvilysDbUpdate> GetDbUpdate()
    {
      // Holds just the one update built below, which is tied to revision 1.
      List<IAvilysDbUpdate> DbUpdate = new List<IAvilysDbUpdate>();
      DbUpdate.Add(BuildDbUpdate1());
      return DbUpdate;
    }

    public static IAvilysDbUpdate BuildDbUpdate1()
    {
      IAvilysDbUpdate Current = new AvilysDbUpdate();
      IRequiredDbTable tbl;

      tbl = new RequiredDbTable("playergrouprelation");
      tbl.RequiredDbFieldList.Add(new RequiredDbField("ID", AvilysDbType.Int, true, true));
      tbl.RequiredDbFieldList.Add(new RequiredDbField("PLAYERID", AvilysDbType.Int, false, true));
      tbl.RequiredDbFieldList.Add(new RequiredDbField("CONTESTID", AvilysDbType.Int, false, true));
      tbl.RequiredDbFieldList.Add(new RequiredDbField("GROUPID", AvilysDbType.Int, false, true));

      // Deleting a group cascades to its relation rows (no action on update), while the player key
      // below also cascades on update.
      Current.RequiredDbForeignKeyList.Add(new RequiredDbForeignKey(tbl.DbTableName, "GROUPID", "arcusplayergroups", "ID", "fk_groupid", ForeignKeyEvent.NoAction, ForeignKeyEvent.Cascade));
      // With both foreign keys in place, an insert fails when its GROUPID is not an ID in
      // arcusplayergroups or its PLAYERID is not an ID in arcusarchers.
      Current.RequiredDbForeignKeyList.Add(new RequiredDbForeignKey(tbl.DbTableName, "PLAYERID", "arcusarchers", "ID", "fk_playerid", ForeignKeyEvent.Cascade, ForeignKeyEvent.Cascade));
      // The unique index rejects a second row with the same player, group and contest, so
      // inserting an existing combination fails in the database instead of adding a duplicate.
      Current.RequiredDbIndexList.Add(new RequiredDbIndex(tbl.DbTableName, "PLAYERID, GROUPID, CONTESTID", true, "idx_player_group_unique"));
      Current.RequiredDbTableList.Add(tbl);

      // Each command is deleted by its ID and then inserted again, so rerunning the script
      // replaces the text instead of colliding with an existing row. MS SQL and MySQL get the same
      // string. The insert leaves out ID, so that column's value is not taken from the Id field.
      Current.MiscDbUpdateScriptMsSql = Current.MiscDbUpdateScriptMySql =
      "DELETE FROM avilysdbcommands WHERE ID ='C082E6FB-7A41-4ABD-8396-BE9B804E5713'; " +
      "INSERT INTO avilysdbcommands (ID,COMMANDTEXT) VALUES ('C082E6FB-7A41-4ABD-8396-BE9B804E5713','INSERT INTO playergrouprelation (GROUPID,PLAYERID,CONTESTID) VALUES (@GroupID,@PlayerID,@ContestID); '); " +
      "DELETE FROM avilysdbcommands WHERE ID ='18B5E24A-DC1D-423F-9B9D-438C281DC049'; " +
      "INSERT INTO avilysdbcommands (ID,COMMANDTEXT) VALUES ('18B5E24A-DC1D-423F-9B9D-438C281DC049','DELETE FROM playergrouprelation WHERE ID = @Id; '); " +
      "";
      Current.ExecuteAtRevisionNo = 1;      
      return Current;
    }
  }
}
