/*
 * Builds a description of a first database revision: tables with their columns, primary keys,
 * indexes and foreign keys, plus one SQL Server script and one MySQL script. Everything is added
 * to a single update object that is created at the top and returned at the end; nothing here runs
 * against a database. The scripts fill the avilysdbcommands table with parameterized command texts
 * stored under fixed ID strings, so other code can fetch a command by ID instead of holding SQL
 * itself. Most command texts are shared by both dialects: the MySQL script is copied from the SQL
 * Server one, then each gets its own dialect-specific commands and seed rows.
 */
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Common.Types;
using Jalvorio.Oblenex.Module;

namespace Jalvorio.Oblenex.Common
{
    internal static partial class AvilysVersionDbUpdate
    {
        /// <summary>
        /// Returns the complete revision description without touching a database. The caller gets
        /// back the lists of required tables, keys, indexes and foreign keys, the two dialect
        /// scripts and the revision number.
        /// </summary>
        public static IAvilysDbUpdate BuildDbUpdate1()
        {
            // The one container that every later step adds to. The table objects built below are
            // only reachable through it once they are added to its lists.
            IAvilysDbUpdate thisUpdate = new AvilysDbUpdate();

            #region tables

            #region avilysdbcommands
            // Command store: each row holds one SQL text under a string ID. The scripts at the end
            // of this method fill it. Their ID strings are 36 characters long, so they fit the
            // 38-character ID column.
            var t = new RequiredDbTable("avilysdbcommands");
            t.RequiredDbFieldList.Add(new RequiredDbField("ID", AvilysDbType.NVarChar, 38, false, true));
            t.RequiredDbFieldList.Add(new RequiredDbField("COMMANDTEXT", AvilysDbType.Clob, false, true));
            thisUpdate.RequiredDbTableList.Add(t);
            // With a primary key on ID, inserting the same command ID twice would fail. The
            // scripts below therefore delete each ID before inserting it, so running them again
            // replaces each text in place.
            thisUpdate.RequiredDbPrimaryKeyList.Add(new RequiredDbPrimaryKey("avilysdbcommands", "ID", "pk_avilysdbcommands"));
            #endregion
            #region avilysmodules
            var t1 = new RequiredDbTable("avilysmodules");
            t1.RequiredDbFieldList.Add(new RequiredDbField("MODULEID", AvilysDbType.NVarChar, 38, false, true));
            // Holds one stored version number per module ID. The scripts add an insert command for
            // it, an update command matched on MODULEID and a select command that reads
            // MODULEDBVERSION by MODULEID.
            t1.RequiredDbFieldList.Add(new RequiredDbField("MODULEDBVERSION", AvilysDbType.BigInt, false, true));
            thisUpdate.RequiredDbTableList.Add(t1);
            // The key column is taken by position, so it relies on MODULEID being the first field
            // added to t1. Reordering the two Add calls above would move the key to
            // MODULEDBVERSION.
            thisUpdate.RequiredDbPrimaryKeyList.Add(new RequiredDbPrimaryKey(t1.DbTableName, t1.RequiredDbFieldList[0].DbFieldName, "pk_avilysmodules"));
            #endregion
            #region avilyspartners
            var t2 = new RequiredDbTable("avilyspartners");
            // Later foreign keys read this table's first field by index
            // (t2.RequiredDbFieldList[0]) as the referenced column. ID must therefore stay the
            // first field added to t2.
            t2.RequiredDbFieldList.Add(new RequiredDbField("ID", AvilysDbType.BigInt, true, true));
            // Not referenced by any constraint here. The root-partner insert command fills it from
            // @ParentId, and the append command writes 0 into it.
            t2.RequiredDbFieldList.Add(new RequiredDbField("PARENTID", AvilysDbType.BigInt));
            t2.RequiredDbFieldList.Add(new RequiredDbField("NAME", AvilysDbType.NVarChar, 160, false, false));
            t2.RequiredDbFieldList.Add(new RequiredDbField("PERSONLASTNAME", AvilysDbType.NVarChar, 160, false, false, string.Empty));
            t2.RequiredDbFieldList.Add(new RequiredDbField("ISBUSINESS", AvilysDbType.Boolean, false, true));
            t2.RequiredDbFieldList.Add(new RequiredDbField("PHONE", AvilysDbType.NVarChar, 16));
            t2.RequiredDbFieldList.Add(new RequiredDbField("FAX", AvilysDbType.NVarChar, 16));
            t2.RequiredDbFieldList.Add(new RequiredDbField("EMAIL", AvilysDbType.NVarChar, 128));
            t2.RequiredDbFieldList.Add(new RequiredDbField("ADDRESS", AvilysDbType.NVarChar, 160));
            t2.RequiredDbFieldList.Add(new RequiredDbField("CITY", AvilysDbType.NVarChar, 64));
            t2.RequiredDbFieldList.Add(new RequiredDbField("STATE", AvilysDbType.NVarChar, 64));
            t2.RequiredDbFieldList.Add(new RequiredDbField("ZIP", AvilysDbType.NVarChar, 16));
            t2.RequiredDbFieldList.Add(new RequiredDbField("COUNTRY", AvilysDbType.NVarChar, 64));
            t2.RequiredDbFieldList.Add(new RequiredDbField("ISACTIVE", AvilysDbType.Boolean, false, true));
            // LFT and RGT hold nested-set bounds. A node's subtree is every row whose LFT lies
            // between the node's own LFT and RGT. The tree commands in the SQL Server and MySQL
            // parts that delete, list or append nodes also filter by PARTNERID, so each partner's
            // tree is numbered on its own.
            t2.RequiredDbFieldList.Add(new RequiredDbField("LFT", AvilysDbType.BigInt));
            t2.RequiredDbFieldList.Add(new RequiredDbField("RGT", AvilysDbType.BigInt));
            // Top-level partners are the rows where PARTNERID equals ID. The active-partner count
            // and list commands test exactly that, and the root-partner insert sets PARTNERID to
            // the row's own new ID after inserting it.
            t2.RequiredDbFieldList.Add(new RequiredDbField("PARTNERID", AvilysDbType.BigInt, false, true));
            t2.RequiredDbFieldList.Add(new RequiredDbField("UTC_REGISTERED", AvilysDbType.DateTime));
            t2.RequiredDbFieldList.Add(new RequiredDbField("LOGO", AvilysDbType.Binary, false, false));
            t2.RequiredDbFieldList.Add(new RequiredDbField("CREATE_BY", AvilysDbType.BigInt, false, false));
            t2.RequiredDbFieldList.Add(new RequiredDbField("MODIF_BY", AvilysDbType.BigInt, false, false));
            t2.RequiredDbFieldList.Add(new RequiredDbField("UTC_CREATE_AT", AvilysDbType.DateTime, false, false));
            t2.RequiredDbFieldList.Add(new RequiredDbField("UTC_MODIF_AT", AvilysDbType.DateTime, false, false));
            t2.RequiredDbFieldList.Add(new RequiredDbField("ISMAILINGADDRESS", AvilysDbType.Boolean, false, true));
            thisUpdate.RequiredDbTableList.Add(t2);
            // Non-unique index, so several partners may share a NAME. The duplicate check command
            // counts rows matching @Name and @City with LIKE while excluding the row's own @Id.
            thisUpdate.RequiredDbIndexList.Add(new RequiredDbIndex(t2.DbTableName, "NAME", false, "ix_avilyspartners_name"));
            #endregion
            #region avilyspartnerdetails
            // Extra per-partner data keyed by its own generated ID. Its insert command takes
            // @PartnerId, and its update and delete commands address rows by ID.
            var t3 = new RequiredDbTable("avilyspartnerdetails");
            t3.RequiredDbFieldList.Add(new RequiredDbField("ID", AvilysDbType.BigInt, true, true));
            t3.RequiredDbFieldList.Add(new RequiredDbField("PARTNERID", AvilysDbType.BigInt, false, true));
            t3.RequiredDbFieldList.Add(new RequiredDbField("CUI", AvilysDbType.NVarChar, 16));
            t3.RequiredDbFieldList.Add(new RequiredDbField("J", AvilysDbType.NVarChar, 16));
            thisUpdate.RequiredDbTableList.Add(t3);
            // Each details row must point at an existing partner ID. Because the delete action is
            // NoAction, a partner with details rows cannot be deleted until those rows are gone.
            thisUpdate.RequiredDbForeignKeyList.Add(new RequiredDbForeignKey(t3.DbTableName, "PARTNERID", t2.DbTableName, t2.RequiredDbFieldList[0].DbFieldName,
                "fk_avilyspartnerdetails_avilyspartners_1", ForeignKeyEvent.NoAction, ForeignKeyEvent.NoAction));
            #endregion
            #region avilyssettings
            // Settings are addressed by name together with partner, user and module, and all four
            // columns are required. The same NAME can hold separate values: for example, NAME "x"
            // can have one value for user 5 of partner 1000 and another for user 6, both under the
            // same module ID.
            var t4 = new RequiredDbTable("avilyssettings");
            t4.RequiredDbFieldList.Add(new RequiredDbField("NAME", AvilysDbType.NVarChar, 64, false, true));
            t4.RequiredDbFieldList.Add(new RequiredDbField("USERID", AvilysDbType.BigInt, false, true));
            t4.RequiredDbFieldList.Add(new RequiredDbField("VALUE", AvilysDbType.NVarChar, 256));
            t4.RequiredDbFieldList.Add(new RequiredDbField("MODULEID", AvilysDbType.NVarChar, 38, false, true));
            t4.RequiredDbFieldList.Add(new RequiredDbField("PARTNERID", AvilysDbType.BigInt, false, true));
            thisUpdate.RequiredDbTableList.Add(t4);
            // The key columns are passed as one comma-separated string. This gives a composite key
            // over four columns rather than four separate keys.
            thisUpdate.RequiredDbPrimaryKeyList.Add(new RequiredDbPrimaryKey(t4.DbTableName, "NAME, PARTNERID, USERID, MODULEID", "pk_avilyssettings"));
            #endregion
            #region avilysusergroups
            // User groups belong to a partner; see the foreign key to avilyspartners in the
            // relations section. Rows are created, renamed and deleted through the insert, update
            // and delete commands keyed by ID.
            var t5 = new RequiredDbTable("avilysusergroups");
            t5.RequiredDbFieldList.Add(new RequiredDbField("ID", AvilysDbType.BigInt, true, true));
            t5.RequiredDbFieldList.Add(new RequiredDbField("NAME", AvilysDbType.NVarChar, 64));
            t5.RequiredDbFieldList.Add(new RequiredDbField("PARTNERID", AvilysDbType.BigInt, false, true));
            thisUpdate.RequiredDbTableList.Add(t5);
            #endregion
            #region avilysgroupprivileges
            // One privilege level per group and module. A user's effective group level for a
            // module is the highest level among all groups the user belongs to; see the MAX
            // command in the scripts.
            var t6 = new RequiredDbTable("avilysgroupprivileges");
            t6.RequiredDbFieldList.Add(new RequiredDbField("ID", AvilysDbType.BigInt, true, true));
            t6.RequiredDbFieldList.Add(new RequiredDbField("USERGROUPID", AvilysDbType.BigInt, false, true));
            t6.RequiredDbFieldList.Add(new RequiredDbField("MODULEID", AvilysDbType.NVarChar, 38, false, true));
            t6.RequiredDbFieldList.Add(new RequiredDbField("PRIVILEGELEVEL", AvilysDbType.BigInt, false, true));
            thisUpdate.RequiredDbTableList.Add(t6);
            // Group privileges must reference an existing group. With NoAction on delete, deleting
            // a group that still has privilege rows fails at the database.
            thisUpdate.RequiredDbForeignKeyList.Add(new RequiredDbForeignKey(t6.DbTableName, "USERGROUPID", t5.DbTableName, t5.RequiredDbFieldList[0].DbFieldName,
                "fk_avilysgroupprivileges_avilysusergroups_1", ForeignKeyEvent.NoAction, ForeignKeyEvent.NoAction));
            #endregion
            #region avilysusers
            // Users are tied to two partners. PARTNERID is the owning partner; LOCATIONPARTNERID
            // is the node in that partner's tree that the location query searches under.
            var t7 = new RequiredDbTable("avilysusers");
            t7.RequiredDbFieldList.Add(new RequiredDbField("ID", AvilysDbType.BigInt, true, true));
            t7.RequiredDbFieldList.Add(new RequiredDbField("USERNAME", AvilysDbType.NVarChar, 32, false, true));
            t7.RequiredDbFieldList.Add(new RequiredDbField("PWD", AvilysDbType.NVarChar, 128));
            t7.RequiredDbFieldList.Add(new RequiredDbField("ISACTIVE", AvilysDbType.Boolean, false, true));
            t7.RequiredDbFieldList.Add(new RequiredDbField("TITLE", AvilysDbType.NVarChar, 32));
            t7.RequiredDbFieldList.Add(new RequiredDbField("FIRSTNAME", AvilysDbType.NVarChar, 64));
            t7.RequiredDbFieldList.Add(new RequiredDbField("LASTNAME", AvilysDbType.NVarChar, 64, false, true));
            t7.RequiredDbFieldList.Add(new RequiredDbField("EMAIL", AvilysDbType.NVarChar, 128, false, true));
            t7.RequiredDbFieldList.Add(new RequiredDbField("ISADMIN", AvilysDbType.Boolean, false, true));
            t7.RequiredDbFieldList.Add(new RequiredDbField("UTC_REGISTERED", AvilysDbType.DateTime));
            t7.RequiredDbFieldList.Add(new RequiredDbField("PARTNERID", AvilysDbType.BigInt, false, true));
            t7.RequiredDbFieldList.Add(new RequiredDbField("LOCATIONPARTNERID", AvilysDbType.BigInt, false, true));
            thisUpdate.RequiredDbTableList.Add(t7);
            // Unique index: no two users may share the same USERNAME value. The login lookup
            // compares UPPER(USERNAME) with the parameter, so the caller must pass an upper-cased
            // name for a match.
            thisUpdate.RequiredDbIndexList.Add(new RequiredDbIndex(t7.DbTableName, "USERNAME", true, "ix_avilysusers_username"));
            #endregion
            #region avilysuserhistory
            // Archive of removed users, mirroring the avilysusers columns plus UTC_UNREGISTERED.
            // Rows are written by the SQL Server and MySQL removal commands just before the live
            // row is deleted.
            var t8 = new RequiredDbTable("avilysuserhistory");
            // Unlike the other ID columns, this one passes false as the first flag. The removal
            // command writes the user's existing ID into it (VALUES (@Id, ...)) instead of letting
            // the table generate one.
            t8.RequiredDbFieldList.Add(new RequiredDbField("ID", AvilysDbType.BigInt, false, true));
            t8.RequiredDbFieldList.Add(new RequiredDbField("USERNAME", AvilysDbType.NVarChar, 32, false, true));
            t8.RequiredDbFieldList.Add(new RequiredDbField("PWD", AvilysDbType.NVarChar, 128));
            t8.RequiredDbFieldList.Add(new RequiredDbField("ISACTIVE", AvilysDbType.Boolean, false, true));
            t8.RequiredDbFieldList.Add(new RequiredDbField("TITLE", AvilysDbType.NVarChar, 32));
            t8.RequiredDbFieldList.Add(new RequiredDbField("FIRSTNAME", AvilysDbType.NVarChar, 64));
            t8.RequiredDbFieldList.Add(new RequiredDbField("LASTNAME", AvilysDbType.NVarChar, 64, false, true));
            t8.RequiredDbFieldList.Add(new RequiredDbField("EMAIL", AvilysDbType.NVarChar, 128, false, true));
            t8.RequiredDbFieldList.Add(new RequiredDbField("ISADMIN", AvilysDbType.Boolean, false, true));
            t8.RequiredDbFieldList.Add(new RequiredDbField("UTC_REGISTERED", AvilysDbType.DateTime));
            // Required here, though the live users table has no such column. The removal command
            // fills it with the current UTC time: GETUTCDATE() on SQL Server, UTC_TIMESTAMP on
            // MySQL.
            t8.RequiredDbFieldList.Add(new RequiredDbField("UTC_UNREGISTERED", AvilysDbType.DateTime, false, true));
            t8.RequiredDbFieldList.Add(new RequiredDbField("PARTNERID", AvilysDbType.BigInt, false, true));
            t8.RequiredDbFieldList.Add(new RequiredDbField("LOCATIONPARTNERID", AvilysDbType.BigInt, false, true));
            thisUpdate.RequiredDbTableList.Add(t8);
            thisUpdate.RequiredDbPrimaryKeyList.Add(new RequiredDbPrimaryKey(t8.DbTableName, t8.RequiredDbFieldList[0].DbFieldName, "pk_avilysuserhistory"));
            #endregion
            #region avilysusergroupprivileges
            // Membership table linking users to groups, one row per pair. The scripts check a pair
            // with COUNT(*), add it with an insert and remove it with a delete keyed on both
            // USERID and USERGROUPID.
            var t12 = new RequiredDbTable("avilysusergroupprivileges");
            t12.RequiredDbFieldList.Add(new RequiredDbField("ID", AvilysDbType.BigInt, true, true));
            t12.RequiredDbFieldList.Add(new RequiredDbField("USERID", AvilysDbType.BigInt, false, true));
            t12.RequiredDbFieldList.Add(new RequiredDbField("USERGROUPID", AvilysDbType.BigInt, false, true));
            thisUpdate.RequiredDbTableList.Add(t12);
            thisUpdate.RequiredDbIndexList.Add(new RequiredDbIndex(t12.DbTableName, "USERID", false, "ix_avilysusergroupprivileges_userid"));
            thisUpdate.RequiredDbIndexList.Add(new RequiredDbIndex(t12.DbTableName, "USERGROUPID", false, "ix_avilysusergroupprivileges_usergroupid"));
            // Membership rows must point at an existing user. This is why the user removal command
            // deletes these rows before deleting the user row; otherwise the NoAction delete rule
            // would block it.
            thisUpdate.RequiredDbForeignKeyList.Add(new RequiredDbForeignKey(t12.DbTableName, "USERID", t7.DbTableName, t7.RequiredDbFieldList[0].DbFieldName,
                "fk_avilysusergroupprivileges_avilysusers_1", ForeignKeyEvent.NoAction, ForeignKeyEvent.NoAction));
            thisUpdate.RequiredDbForeignKeyList.Add(new RequiredDbForeignKey(t12.DbTableName, "USERGROUPID", t5.DbTableName, t5.RequiredDbFieldList[0].DbFieldName,
                "fk_avilysusergroupprivileges_avilysusergroups_1", ForeignKeyEvent.NoAction, ForeignKeyEvent.NoAction));
            #endregion
            #region avilysuserprivileges
            // Direct per-user privileges, kept apart from group privileges. The update command
            // matches on USERID and MODULEID together, so at most one level per user and module is
            // expected when updating.
            var t9 = new RequiredDbTable("avilysuserprivileges");
            t9.RequiredDbFieldList.Add(new RequiredDbField("ID", AvilysDbType.BigInt, true, true));
            t9.RequiredDbFieldList.Add(new RequiredDbField("USERID", AvilysDbType.BigInt, false, true));
            t9.RequiredDbFieldList.Add(new RequiredDbField("MODULEID", AvilysDbType.NVarChar, 38, false, true));
            t9.RequiredDbFieldList.Add(new RequiredDbField("PRIVILEGELEVEL", AvilysDbType.BigInt, false, true));
            thisUpdate.RequiredDbTableList.Add(t9);
            thisUpdate.RequiredDbIndexList.Add(new RequiredDbIndex(t9.DbTableName, "USERID", false, "ix_avilysuserprivileges_userid"));
            thisUpdate.RequiredDbIndexList.Add(new RequiredDbIndex(t9.DbTableName, "MODULEID", false, "ix_avilysuserprivileges_moduleid"));
            // Same ordering need as for memberships: the removal command clears this table for the
            // user before deleting the user row.
            thisUpdate.RequiredDbForeignKeyList.Add(new RequiredDbForeignKey(t9.DbTableName, "USERID", t7.DbTableName, t7.RequiredDbFieldList[0].DbFieldName,
                "fk_avilysuserprivileges_avilysusers_1", ForeignKeyEvent.NoAction, ForeignKeyEvent.NoAction));
            #endregion
            #region avilysmessagequeue
            // Outgoing message queue. The fetch command picks rows with a given DELIVERYSTATUS
            // whose window contains the given times, sorted by PRIORITY ascending. For example,
            // with both time parameters set to the same moment T, a row is returned only if
            // UTC_NOTBEFORE <= T and UTC_NOTAFTER >= T.
            var t10 = new RequiredDbTable("avilysmessagequeue");
            t10.RequiredDbFieldList.Add(new RequiredDbField("ID", AvilysDbType.BigInt, true, true)); 
            t10.RequiredDbFieldList.Add(new RequiredDbField("PARTNERID", AvilysDbType.BigInt, false, true));
            t10.RequiredDbFieldList.Add(new RequiredDbField("DELIVERYMETHOD", AvilysDbType.BigInt, false, true));
            t10.RequiredDbFieldList.Add(new RequiredDbField("RECIPIENTS", AvilysDbType.Clob, false, true));
            t10.RequiredDbFieldList.Add(new RequiredDbField("CCRECIPIENTS", AvilysDbType.Clob));
            t10.RequiredDbFieldList.Add(new RequiredDbField("BCCRECIPIENTS", AvilysDbType.Clob));
            t10.RequiredDbFieldList.Add(new RequiredDbField("MESSAGESUBJECT", AvilysDbType.Clob));
            t10.RequiredDbFieldList.Add(new RequiredDbField("MESSAGEBODY", AvilysDbType.Clob));
            t10.RequiredDbFieldList.Add(new RequiredDbField("UTC_ENTERED", AvilysDbType.DateTime, false, true));
            t10.RequiredDbFieldList.Add(new RequiredDbField("UTC_NOTBEFORE", AvilysDbType.DateTime, false, true));
            t10.RequiredDbFieldList.Add(new RequiredDbField("UTC_NOTAFTER", AvilysDbType.DateTime, false, true));
            // Used only by the expiry query, which returns a partner's queued rows whose
            // UTC_EXPIRES is earlier than the given value. The queue insert command does not list
            // this column, so rows created through it rely on whatever the column definition
            // allows.
            t10.RequiredDbFieldList.Add(new RequiredDbField("UTC_EXPIRES", AvilysDbType.DateTime, false, true));
            t10.RequiredDbFieldList.Add(new RequiredDbField("PRIORITY", AvilysDbType.BigInt, false, true));
            t10.RequiredDbFieldList.Add(new RequiredDbField("DELIVERYSTATUS", AvilysDbType.BigInt, false, true));
            t10.RequiredDbFieldList.Add(new RequiredDbField("FAILUREMESSAGE", AvilysDbType.Clob));
            t10.RequiredDbFieldList.Add(new RequiredDbField("UTC_LASTATTEMPT", AvilysDbType.DateTime));
            thisUpdate.RequiredDbTableList.Add(t10);
            thisUpdate.RequiredDbPrimaryKeyList.Add(new RequiredDbPrimaryKey(t10.DbTableName, t10.RequiredDbFieldList[0].DbFieldName, "pk_avilysmessagequeue"));
            thisUpdate.RequiredDbIndexList.Add(new RequiredDbIndex(t10.DbTableName, "DELIVERYMETHOD", false, "ix_avilysmessagequeue_deliverymethod"));
            // A two-column index that follows the same column order as the window test in the
            // fetch command.
            thisUpdate.RequiredDbIndexList.Add(new RequiredDbIndex(t10.DbTableName, "UTC_NOTBEFORE, UTC_NOTAFTER", false, "ix_avilysmessagequeue_timespan"));
            thisUpdate.RequiredDbIndexList.Add(new RequiredDbIndex(t10.DbTableName, "DELIVERYSTATUS", false, "ix_avilysmessagequeue_deliverystatus"));
            thisUpdate.RequiredDbIndexList.Add(new RequiredDbIndex(t10.DbTableName, "PARTNERID", false, "ix_avilysmessagequeue_partnerid"));
            #endregion
            #region avilysmessagearchive
            // Archive with the same columns as the queue except UTC_EXPIRES. Its cleanup command
            // deletes by UTC_NOTAFTER <= @UTC_NotAfter instead; for example, passing time T
            // removes every archived row whose window ended at or before T.
            var t11 = new RequiredDbTable("avilysmessagearchive");
            t11.RequiredDbFieldList.Add(new RequiredDbField("ID", AvilysDbType.BigInt, true, true)); 
            t11.RequiredDbFieldList.Add(new RequiredDbField("PARTNERID", AvilysDbType.BigInt, false, true));
            t11.RequiredDbFieldList.Add(new RequiredDbField("DELIVERYMETHOD", AvilysDbType.BigInt, false, true));
            t11.RequiredDbFieldList.Add(new RequiredDbField("RECIPIENTS", AvilysDbType.Clob, false, true));
            t11.RequiredDbFieldList.Add(new RequiredDbField("CCRECIPIENTS", AvilysDbType.Clob));
            t11.RequiredDbFieldList.Add(new RequiredDbField("BCCRECIPIENTS", AvilysDbType.Clob));
            t11.RequiredDbFieldList.Add(new RequiredDbField("MESSAGESUBJECT", AvilysDbType.Clob));
            t11.RequiredDbFieldList.Add(new RequiredDbField("MESSAGEBODY", AvilysDbType.Clob));
            t11.RequiredDbFieldList.Add(new RequiredDbField("UTC_ENTERED", AvilysDbType.DateTime, false, true));
            t11.RequiredDbFieldList.Add(new RequiredDbField("UTC_NOTBEFORE", AvilysDbType.DateTime, false, true));
            t11.RequiredDbFieldList.Add(new RequiredDbField("UTC_NOTAFTER", AvilysDbType.DateTime, false, true));
            t11.RequiredDbFieldList.Add(new RequiredDbField("PRIORITY", AvilysDbType.BigInt, false, true));
            t11.RequiredDbFieldList.Add(new RequiredDbField("DELIVERYSTATUS", AvilysDbType.BigInt, false, true));
            t11.RequiredDbFieldList.Add(new RequiredDbField("FAILUREMESSAGE", AvilysDbType.Clob));
            t11.RequiredDbFieldList.Add(new RequiredDbField("UTC_LASTATTEMPT", AvilysDbType.DateTime));
            thisUpdate.RequiredDbTableList.Add(t11);
            thisUpdate.RequiredDbPrimaryKeyList.Add(new RequiredDbPrimaryKey(t11.DbTableName, t11.RequiredDbFieldList[0].DbFieldName, "pk_avilysmessagearchive"));
            thisUpdate.RequiredDbIndexList.Add(new RequiredDbIndex(t11.DbTableName, "DELIVERYMETHOD", false, "ix_avilysmessagearchive_deliverymethod"));
            thisUpdate.RequiredDbIndexList.Add(new RequiredDbIndex(t11.DbTableName, "UTC_NOTBEFORE, UTC_NOTAFTER", false, "ix_avilysmessagearchive_timespan"));
            thisUpdate.RequiredDbIndexList.Add(new RequiredDbIndex(t11.DbTableName, "DELIVERYSTATUS", false, "ix_avilysmessagearchive_deliverystatus"));
            thisUpdate.RequiredDbIndexList.Add(new RequiredDbIndex(t11.DbTableName, "PARTNERID", false, "ix_avilysmessagearavilys_partnerid"));
            #endregion
            #region Avilys Services
            // Registry of services. The commands that touch it select all rows, insert, update or
            // delete by ID, and update VERSION and UTC_LASTRUN matched by GUID.
            var t13 = new RequiredDbTable("avilysservices");
            t13.RequiredDbFieldList.Add(new RequiredDbField("ID", AvilysDbType.BigInt, true, true));
            t13.RequiredDbFieldList.Add(new RequiredDbField("NAME", AvilysDbType.NVarChar, 64, false, true));
            t13.RequiredDbFieldList.Add(new RequiredDbField("VERSION", AvilysDbType.NVarChar, 64, false, true));
            t13.RequiredDbFieldList.Add(new RequiredDbField("GUID", AvilysDbType.NVarChar, 64, false, true));
            t13.RequiredDbFieldList.Add(new RequiredDbField("UTC_LASTRUN", AvilysDbType.DateTime, 0, false, true));
            thisUpdate.RequiredDbTableList.Add(t13);
            // Declared through the index list as a unique index on ID, not through the primary key
            // list used for the other tables.
            thisUpdate.RequiredDbIndexList.Add(new RequiredDbIndex("avilysservices","ID",true,"pk_avilysservices"));
            thisUpdate.RequiredDbTableList.Add(t13);
            #endregion
            #region table relations
            // Relations to partners are grouped here, after t2 exists. Each points a PARTNERID
            // column at the partners' first field. With NoAction on delete, a partner row cannot
            // be removed while any user, history row or group still references it.
            thisUpdate.RequiredDbForeignKeyList.Add(new RequiredDbForeignKey(t8.DbTableName, "PARTNERID", t2.DbTableName, t2.RequiredDbFieldList[0].DbFieldName,
                "fk_avilysuserhistory_avilyspartners_1", ForeignKeyEvent.NoAction, ForeignKeyEvent.NoAction));
            thisUpdate.RequiredDbForeignKeyList.Add(new RequiredDbForeignKey(t7.DbTableName, "PARTNERID", t2.DbTableName, t2.RequiredDbFieldList[0].DbFieldName,
                "fk_avilysusers_avilyspartners_1", ForeignKeyEvent.NoAction, ForeignKeyEvent.NoAction));
            thisUpdate.RequiredDbForeignKeyList.Add(new RequiredDbForeignKey(t5.DbTableName, "PARTNERID", t2.DbTableName, t2.RequiredDbFieldList[0].DbFieldName,
                "fk_avilysusergroups_avilyspartners_1", ForeignKeyEvent.NoAction, ForeignKeyEvent.NoAction));
            #endregion

            #region Other MSSQL Scripts
            // Shared command texts, written as delete-then-insert pairs, one pair per command ID.
            // Each text sits inside a single-quoted SQL literal, so a text may contain a single
            // quote only if it is doubled. The @Name-style markers stay in the stored text and are
            // bound only when a caller runs the fetched command.
            thisUpdate.MiscDbUpdateScriptMsSql =
                "DELETE FROM avilysdbcommands WHERE ID = 'BB3BB9F8-4F76-4802-AFFC-1EEE31E6DED4'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('BB3BB9F8-4F76-4802-AFFC-1EEE31E6DED4', 'INSERT INTO avilysuserprivileges (USERID, MODULEID, PRIVILEGELEVEL) VALUES (@UserId, @ModuleId, @PrivilegeLevel)');" +
                "DELETE FROM avilysdbcommands WHERE ID = '5AE6A41B-5F69-446B-8F4A-58021AC5E77D'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('5AE6A41B-5F69-446B-8F4A-58021AC5E77D', 'INSERT INTO avilysusergroups (NAME, PARTNERID) VALUES (@Name, @PartnerId)');" +
                "DELETE FROM avilysdbcommands WHERE ID = 'C164BC4A-2C5F-4C00-9D72-2B83B39222B4'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('C164BC4A-2C5F-4C00-9D72-2B83B39222B4', 'INSERT INTO avilysusergroupprivileges (USERID, USERGROUPID) VALUES (@UserId, @UserGroupId)');" +
                "DELETE FROM avilysdbcommands WHERE ID = 'EBD89E13-03A2-4EF6-8C7B-B60A57F7BBB4'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('EBD89E13-03A2-4EF6-8C7B-B60A57F7BBB4', 'INSERT INTO avilysmodules (MODULEID, MODULEDBVERSION) VALUES (@ModuleId, @ModuleDbVersion)');" +
                "DELETE FROM avilysdbcommands WHERE ID = '446EE0C6-66EA-4CEE-B6E2-8D84A9CDC8E4'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('446EE0C6-66EA-4CEE-B6E2-8D84A9CDC8E4', 'INSERT INTO avilyspartnerdetails (PARTNERID, CUI, J) VALUES (@PartnerId, @Cui, @J)');" +
                "DELETE FROM avilysdbcommands WHERE ID = '8AEBDE38-AC20-4945-8382-B32832EE12A6'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('8AEBDE38-AC20-4945-8382-B32832EE12A6', 'INSERT INTO avilysmessagequeue (PARTNERID, DELIVERYMETHOD, RECIPIENTS, CCRECIPIENTS, BCCRECIPIENTS, MESSAGESUBJECT, MESSAGEBODY, UTC_ENTERED, UTC_NOTBEFORE, UTC_NOTAFTER, PRIORITY, DELIVERYSTATUS, FAILUREMESSAGE) VALUES (@PartnerId, @DeliveryMethod, @Recipients, @CcRecipients, @BccRecipients, @MessageSubject, @MessageBody, @UTC_Entered, @UTC_NotBefore, @UTC_NotAfter, @Priority, @DeliveryStatus, @FailureMessage)');" +
                "DELETE FROM avilysdbcommands WHERE ID = '18C6E925-6E24-4EDF-B877-FAD15A8CB8BF'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('18C6E925-6E24-4EDF-B877-FAD15A8CB8BF', 'INSERT INTO avilysmessagearchive (PARTNERID, DELIVERYMETHOD, RECIPIENTS, CCRECIPIENTS, BCCRECIPIENTS, MESSAGESUBJECT, MESSAGEBODY, UTC_ENTERED, UTC_NOTBEFORE, UTC_NOTAFTER, PRIORITY, DELIVERYSTATUS, FAILUREMESSAGE) VALUES (@PartnerId, @DeliveryMethod, @Recipients, @CcRecipients, @BccRecipients, @MessageSubject, @MessageBody, @UTC_Entered, @UTC_NotBefore, @UTC_NotAfter, @Priority, @DeliveryStatus, @FailureMessage)');" +
                "DELETE FROM avilysdbcommands WHERE ID = '25ECCC12-7DCB-4CC9-9440-A369D2BCD11A'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('25ECCC12-7DCB-4CC9-9440-A369D2BCD11A', 'UPDATE avilysusergroups SET NAME = @Name WHERE ID = @Id');" +
                "DELETE FROM avilysdbcommands WHERE ID = 'BA7E288D-7DCC-44FC-A1DA-83DD7A5778C3'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('BA7E288D-7DCC-44FC-A1DA-83DD7A5778C3', 'UPDATE avilysuserprivileges SET PRIVILEGELEVEL = @PrivilegeLevel WHERE USERID = @UserId AND MODULEID = @ModuleId');" +
                "DELETE FROM avilysdbcommands WHERE ID = '526F39D3-5F46-4E56-9AD5-68B972E0DDCC'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('526F39D3-5F46-4E56-9AD5-68B972E0DDCC', 'UPDATE avilysusers SET USERNAME = @UserName, PWD = @Pwd, ISACTIVE = @IsActive, TITLE = @Title,  FIRSTNAME = @FirstName, LASTNAME = @LastName, EMAIL = @Email, ISADMIN = @IsAdmin, LOCATIONPARTNERID = @LocationPartnerId  WHERE ID = @Id');" +
                "DELETE FROM avilysdbcommands WHERE ID = '57C8E8F2-A66B-4CEF-AD52-CED11FF4A6A2'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('57C8E8F2-A66B-4CEF-AD52-CED11FF4A6A2', 'UPDATE avilysmodules SET MODULEDBVERSION = @ModuleDbVersion WHERE MODULEID = @ModuleId');" +
                "DELETE FROM avilysdbcommands WHERE ID = 'AE4D4E3A-E4CC-46AA-9990-6F7722527A67'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('AE4D4E3A-E4CC-46AA-9990-6F7722527A67', 'UPDATE avilyspartnerdetails SET CUI = @Cui, J = @J WHERE ID = @Id');" +
                "DELETE FROM avilysdbcommands WHERE ID = '760D8938-7CEA-4E99-9CA6-600136B951DB'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('760D8938-7CEA-4E99-9CA6-600136B951DB', 'UPDATE avilysmessagequeue SET DELIVERYMETHOD = @DeliveryMethod, RECIPIENTS = @Recipients, CCRECIPIENTS = @CcRecipients, BCCRECIPIENTS = @BccRecipients, MESSAGESUBJECT = @MessageSubject, MESSAGEBODY = @MessageBody, UTC_NOTBEFORE = @UTC_NotBefore, UTC_NOTAFTER = @UTC_NotAfter, PRIORITY = @Priority, DELIVERYSTATUS = @DeliveryStatus, FAILUREMESSAGE = @FailureMessage, UTC_LASTATTEMPT = @UTC_LastAttempt WHERE ID = @Id');" +
                "DELETE FROM avilysdbcommands WHERE ID = 'F5B8D84D-3044-48F3-BCE3-83D7D73E368B'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('F5B8D84D-3044-48F3-BCE3-83D7D73E368B', 'UPDATE avilysmessagearchive SET DELIVERYMETHOD = @DeliveryMethod, RECIPIENTS = @Recipients, CCRECIPIENTS = @CcRecipients, BCCRECIPIENTS = @BccRecipients, MESSAGESUBJECT = @MessageSubject, MESSAGEBODY = @MessageBody, UTC_NOTBEFORE = @UTC_NotBefore, UTC_NOTAFTER = @UTC_NotAfter, PRIORITY = @Priority, DELIVERYSTATUS = @DeliveryStatus, FAILUREMESSAGE = @FailureMessage, UTC_LASTATTEMPT = @UTC_LastAttempt WHERE ID = @Id');" +
                "DELETE FROM avilysdbcommands WHERE ID = '08EE52C1-C55C-44F5-8380-9BC6A325ED2F'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('08EE52C1-C55C-44F5-8380-9BC6A325ED2F', 'SELECT * FROM avilysusergroupprivileges WHERE USERID = @UserId');" +
                "DELETE FROM avilysdbcommands WHERE ID = '276086FC-50AD-4BF7-80F4-BEE1645558BC'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('276086FC-50AD-4BF7-80F4-BEE1645558BC', 'SELECT * FROM avilysgroupprivileges WHERE USERGROUPID = @UserGroupId');" +
                "DELETE FROM avilysdbcommands WHERE ID = '336FDA17-106D-4100-8219-EB6981A2D000'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('336FDA17-106D-4100-8219-EB6981A2D000', 'SELECT MODULEDBVERSION FROM avilysmodules WHERE MODULEID = @ModuleId');" +
                "DELETE FROM avilysdbcommands WHERE ID = '358E9D9E-8FB1-410B-A7AF-7044ABB032DE'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('358E9D9E-8FB1-410B-A7AF-7044ABB032DE', 'SELECT * FROM avilysuserprivileges WHERE USERID = @UserId');" +
                "DELETE FROM avilysdbcommands WHERE ID = '693D9D88-58D7-48A9-A8A8-76E1A8DFF210'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('693D9D88-58D7-48A9-A8A8-76E1A8DFF210', 'SELECT * FROM avilysusers WHERE UPPER(USERNAME) = @UserName');" +
                "DELETE FROM avilysdbcommands WHERE ID = '8A310679-A09D-4F4D-AC80-78CAA193C0ED'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('8A310679-A09D-4F4D-AC80-78CAA193C0ED', 'SELECT * FROM avilysusergroups WHERE ID = @Id');" +
                "DELETE FROM avilysdbcommands WHERE ID = '8CABA27A-19B1-4C25-9F87-360141CCECF7'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('8CABA27A-19B1-4C25-9F87-360141CCECF7', 'SELECT MAX(PRIVILEGELEVEL) PRIVILEGELEVEL, MODULEID FROM avilysgroupprivileges WHERE USERGROUPID IN (SELECT USERGROUPID FROM avilysusergroupprivileges WHERE USERID = @UserId) GROUP BY MODULEID');" +
                "DELETE FROM avilysdbcommands WHERE ID = '95B9E27F-DAAE-434E-ADDD-F52886904589'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('95B9E27F-DAAE-434E-ADDD-F52886904589', 'SELECT * FROM avilysusergroups WHERE PARTNERID = @PartnerId');" +
                "DELETE FROM avilysdbcommands WHERE ID = 'B7463E85-E252-418D-A0BC-083784CF76BC'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('B7463E85-E252-418D-A0BC-083784CF76BC', 'SELECT COUNT(*) RECCOUNT FROM avilysusergroupprivileges WHERE USERID = @UserId AND USERGROUPID = @UserGroupId');" +
                "DELETE FROM avilysdbcommands WHERE ID = 'E11F7338-54C4-4B61-B594-4A520E827C98'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('E11F7338-54C4-4B61-B594-4A520E827C98', 'SELECT COUNT(ID) FROM avilysusers WHERE ISADMIN = 1 AND ISACTIVE = 1 AND PARTNERID = @PartnerId');" +
                "DELETE FROM avilysdbcommands WHERE ID = 'E5A45A6E-448E-4DED-BC76-9B06DD2A0D1B'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('E5A45A6E-448E-4DED-BC76-9B06DD2A0D1B', 'SELECT * FROM avilysusers WHERE PARTNERID = @PartnerId');" +
                "DELETE FROM avilysdbcommands WHERE ID = '3A6C8EAB-0C3D-4760-BA92-0DB5510AB681'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('3A6C8EAB-0C3D-4760-BA92-0DB5510AB681', 'SELECT * FROM avilysusers WHERE LOCATIONPARTNERID IN (SELECT ID FROM avilyspartners WHERE LFT BETWEEN (SELECT LFT FROM avilyspartners WHERE ID = @LocationPartnerId) AND (SELECT RGT FROM avilyspartners WHERE ID = @LocationPartnerId))');" +
                "DELETE FROM avilysdbcommands WHERE ID = 'FC675BB4-28D5-45D4-8158-76A7E9899D64'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('FC675BB4-28D5-45D4-8158-76A7E9899D64', 'SELECT * FROM avilyspartners WHERE ID = @Id');" +
                "DELETE FROM avilysdbcommands WHERE ID = 'E7CFDD56-76E8-4722-BE64-A7CCEFE98188'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('E7CFDD56-76E8-4722-BE64-A7CCEFE98188', 'SELECT COUNT(ID) FROM avilyspartners WHERE PARTNERID = ID AND ISACTIVE = 1');" +
                "DELETE FROM avilysdbcommands WHERE ID = '582C3C8E-9251-47AB-81D6-819FEE66990E'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('582C3C8E-9251-47AB-81D6-819FEE66990E', 'SELECT COUNT(ID) FROM avilyspartners WHERE NAME LIKE @Name AND CITY LIKE @City AND ID <> @Id');" +
                "DELETE FROM avilysdbcommands WHERE ID = 'D2D4BC40-A71E-4E70-939A-2DF71CC5516E'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('D2D4BC40-A71E-4E70-939A-2DF71CC5516E', 'SELECT * FROM avilyspartnerdetails WHERE ID = @Id');" +
                "DELETE FROM avilysdbcommands WHERE ID = '38EFA042-E08D-4E47-9694-D260B3FB9AA2'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('38EFA042-E08D-4E47-9694-D260B3FB9AA2', 'SELECT * FROM avilysmessagequeue WHERE ID = @Id');" +
                "DELETE FROM avilysdbcommands WHERE ID = '17AD9FC4-3585-4AE7-8E2A-FF4CCA0F1674'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('17AD9FC4-3585-4AE7-8E2A-FF4CCA0F1674', 'SELECT * FROM avilysmessagearchive WHERE ID = @Id');" +
                "DELETE FROM avilysdbcommands WHERE ID = 'BE86FC9A-51AA-4847-B024-2CA1AD1E41E8'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('BE86FC9A-51AA-4847-B024-2CA1AD1E41E8', 'SELECT * FROM avilysmessagequeue WHERE PARTNERID = @PartnerId AND UTC_EXPIRES < @UTC_Expires');" +
                "DELETE FROM avilysdbcommands WHERE ID = 'D8EB426D-234F-4377-B548-0E1E55B0D319'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('D8EB426D-234F-4377-B548-0E1E55B0D319', 'SELECT * FROM avilysmessagequeue WHERE DELIVERYSTATUS = @DeliveryStatus AND UTC_NOTBEFORE <= @UTC_NotBefore AND UTC_NOTAFTER >= @UTC_NotAfter ORDER BY PRIORITY;');" +
                "DELETE FROM avilysdbcommands WHERE ID = '7055F929-498E-459A-9392-338FDD527BC9'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('7055F929-498E-459A-9392-338FDD527BC9', 'SELECT * FROM avilyspartners WHERE PARTNERID = ID AND ISACTIVE = 1');" +
                "DELETE FROM avilysdbcommands WHERE ID = '7467FFAA-40D2-4ACC-99D5-DDDE2297D139'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('7467FFAA-40D2-4ACC-99D5-DDDE2297D139', 'DELETE FROM avilysusergroups WHERE ID = @Id');" +
                "DELETE FROM avilysdbcommands WHERE ID = '1EBF789E-78D1-411E-A109-FCA01899E958'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('1EBF789E-78D1-411E-A109-FCA01899E958', 'DELETE FROM avilysusergroupprivileges WHERE USERID = @UserId AND USERGROUPID = @UserGroupId');" +
                "DELETE FROM avilysdbcommands WHERE ID = '2C4AE193-8941-4131-9BCC-69C582DEE0E2'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('2C4AE193-8941-4131-9BCC-69C582DEE0E2', 'DELETE FROM avilyspartnerdetails WHERE ID = @Id');" +
                "DELETE FROM avilysdbcommands WHERE ID = 'B5E0A69D-CA92-495F-BB6A-7EC5B1B7D1D8'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('B5E0A69D-CA92-495F-BB6A-7EC5B1B7D1D8', 'DELETE FROM avilysmessagequeue WHERE ID = @Id');" +
                "DELETE FROM avilysdbcommands WHERE ID = 'F13EB5BC-36B9-475F-8118-8F590E930A23'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('F13EB5BC-36B9-475F-8118-8F590E930A23', 'DELETE FROM avilysmessagearchive WHERE ID = @Id');" +
                "DELETE FROM avilysdbcommands WHERE ID = '3B055985-0270-482E-800F-CB4054EDE5F3'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('3B055985-0270-482E-800F-CB4054EDE5F3', 'DELETE FROM avilysmessagearchive WHERE UTC_NOTAFTER <= @UTC_NotAfter');" +
                "DELETE FROM avilysdbcommands WHERE ID = 'ECB5CF60-72FC-4291-AE40-3E20D63B49EC'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('ECB5CF60-72FC-4291-AE40-3E20D63B49EC', 'SELECT * FROM avilyspartners WHERE PARTNERID = @PartnerId AND LFT BETWEEN (SELECT LFT FROM avilyspartners WHERE ID = @MyID) AND (SELECT RGT FROM avilyspartners WHERE ID = @MyID) ORDER BY LFT'); " +
                "DELETE FROM avilysdbcommands WHERE ID = '61903440-CEDA-4662-87ED-EF1947AD3104'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('61903440-CEDA-4662-87ED-EF1947AD3104', 'UPDATE avilyspartners SET ISBUSINESS = @IsBusiness, NAME = @Name, PERSONLASTNAME = @PersonLastName, PHONE = @Phone, FAX = @Fax, EMAIL = @Email, ADDRESS = @Address, CITY = @City, STATE = @State, ZIP = @Zip, COUNTRY = @Country, ISACTIVE = @IsActive, LOGO=@Logo, MODIF_BY = @MODIF_BY, UTC_MODIF_AT = @UTC_MODIF_AT WHERE ID = @Id;'); " +
                "DELETE FROM avilysdbcommands WHERE ID = '04C07C73-1798-49A8-89B8-073AD8EE7488';INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('04C07C73-1798-49A8-89B8-073AD8EE7488', ' SELECT * FROM avilysservices "+
                @"'); " +
                "DELETE FROM avilysdbcommands WHERE ID = 'FE143EDB-895F-4E18-B9C3-EA74363B45D5';INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('FE143EDB-895F-4E18-B9C3-EA74363B45D5', ' INSERT INTO avilysservices (NAME, VERSION, GUID, UTC_LASTRUN) VALUES (@Name, @Version, @Guid, @UTC_Lastrun) "+
                @"'); " +
                "DELETE FROM avilysdbcommands WHERE ID = '3F646F99-D64B-4A06-A43C-6764061B4FFF';INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('3F646F99-D64B-4A06-A43C-6764061B4FFF', ' UPDATE avilysservices SET NAME=@Name, VERSION=@Version, GUID=@Guid, UTC_LASTRUN=@UTC_Lastrun WHERE ID=@Id "+
                @"'); " +
                "DELETE FROM avilysdbcommands WHERE ID = 'D78739E6-EF3B-4B45-835D-F4E8E36DC56B';INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('D78739E6-EF3B-4B45-835D-F4E8E36DC56B', ' DELETE FROM avilysservices WHERE ID=@Id"+
                @" '); " +
                "DELETE FROM avilysdbcommands WHERE ID = 'FAF9DE11-CF8E-42D6-8801-EB2B3391AAD1';INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('FAF9DE11-CF8E-42D6-8801-EB2B3391AAD1', ' UPDATE avilysservices SET VERSION=@Version, UTC_LASTRUN=@UTC_Lastrun WHERE GUID=@Guid"+
                @" '); " +


                "";
            #endregion
            #region Other MySQL Scripts
            // Copies the dialect-neutral part before any SQL Server-only text is appended. Moving
            // this line below the next statement would give MySQL the SQL Server commands too. The
            // same five command IDs are then appended separately to each script, each in its
            // dialect's own form.
            thisUpdate.MiscDbUpdateScriptMySql = thisUpdate.MiscDbUpdateScriptMsSql;

            // Subtree delete for SQL Server using local variables. Example: a node with lft 2 and
            // rgt 7 has width 6. Rows with lft 2 to 7 in the same PARTNERID are deleted. Then
            // every rgt above 7 and every lft above 7 drops by 6, so a sibling at 8–9 becomes 2–3
            // and a parent at 1–10 becomes 1–4. The ID, PARTNERID and the bounds must all refer to
            // the same tree.
            thisUpdate.MiscDbUpdateScriptMsSql +=
                "DELETE FROM avilysdbcommands WHERE ID = '042DEF71-95EE-4dd8-8307-6F610CD8DA8E'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('042DEF71-95EE-4dd8-8307-6F610CD8DA8E', 'declare @myLeft int; declare @myRight int; declare @myWidth int; SELECT @myLeft = lft, @myRight = rgt, @myWidth = rgt - lft + 1 FROM avilyspartners WHERE ID = @Id; DELETE FROM avilyspartners WHERE PARTNERID = @PartnerId AND lft BETWEEN @myLeft AND @myRight; UPDATE avilyspartners SET rgt = rgt - @myWidth WHERE PARTNERID = @PartnerId AND rgt > @myRight; UPDATE avilyspartners SET lft = lft - @myWidth WHERE PARTNERID = @PartnerId AND lft > @myRight;'); "+
                "DELETE FROM avilysdbcommands WHERE ID='862B45C0-67C8-47B5-B356-66DD7B8573B0'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('862B45C0-67C8-47B5-B356-66DD7B8573B0', 'INSERT INTO avilysusers (USERNAME, PWD, ISACTIVE, TITLE,  FIRSTNAME, LASTNAME, EMAIL, ISADMIN, UTC_REGISTERED, PARTNERID, LOCATIONPARTNERID) VALUES (@UserName, @Pwd, @IsActive, @Title,  @FirstName, @LastName, @Email, @IsAdmin, GETUTCDATE(), @PartnerId, @LocationPartnerId)');"+
                "DELETE FROM avilysdbcommands WHERE ID='D104C439-4AD6-4C0C-8AE8-84940BACD0EA'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('D104C439-4AD6-4C0C-8AE8-84940BACD0EA', 'INSERT INTO avilysuserhistory (ID, USERNAME, PWD, ISACTIVE, TITLE, FIRSTNAME, LASTNAME, EMAIL, ISADMIN, UTC_REGISTERED, UTC_UNREGISTERED, PARTNERID, LOCATIONPARTNERID) VALUES (@Id, (SELECT USERNAME FROM avilysusers WHERE ID = @Id), (SELECT PWD FROM avilysusers WHERE ID = @Id), (SELECT ISACTIVE FROM avilysusers WHERE ID = @Id), (SELECT TITLE FROM avilysusers WHERE ID = @Id), (SELECT FIRSTNAME FROM avilysusers WHERE ID = @Id), (SELECT LASTNAME FROM avilysusers WHERE ID = @Id), (SELECT EMAIL FROM avilysusers WHERE ID = @Id), (SELECT ISADMIN FROM avilysusers WHERE ID = @Id), (SELECT UTC_REGISTERED FROM avilysusers WHERE ID = @Id), GETUTCDATE(), (SELECT PARTNERID FROM avilysusers WHERE ID = @Id), (SELECT LOCATIONPARTNERID FROM avilysusers WHERE ID = @Id)); DELETE FROM avilysuserprivileges WHERE USERID = @Id; DELETE FROM avilysusergroupprivileges WHERE USERID = @Id; DELETE FROM avilysusers WHERE ID = @Id;');"+
                "DELETE FROM avilysdbcommands WHERE ID='C0BC5B2F-B1E8-4A3B-B4AA-C4FF9555265D'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('C0BC5B2F-B1E8-4A3B-B4AA-C4FF9555265D', 'INSERT INTO avilyspartners (PARENTID, ISBUSINESS, NAME, PERSONLASTNAME, PHONE, FAX, EMAIL, ADDRESS, CITY, STATE, ZIP, COUNTRY, ISACTIVE, LFT, RGT, PARTNERID, UTC_REGISTERED) VALUES (@ParentId, @IsBusiness, @Name, @PersonLastName, @Phone, @Fax, @Email, @Address, @City, @State, @Zip, @Country, 1, @Lft, @Rgt, 0, GETUTCDATE()); UPDATE avilyspartners SET PARTNERID = SCOPE_IDENTITY() WHERE ID = SCOPE_IDENTITY(); INSERT INTO avilysusers (USERNAME, PWD, ISACTIVE, TITLE,  FIRSTNAME, LASTNAME, EMAIL, ISADMIN, UTC_REGISTERED, PARTNERID, LOCATIONPARTNERID) VALUES (@UserName, @Pwd, 1, @Title,  @FirstName, @LastName, @AdminEmail, 1, GETUTCDATE(), SCOPE_IDENTITY(), SCOPE_IDENTITY());'); "+
                "DELETE FROM avilysdbcommands WHERE ID='52840D6B-CA28-4c87-8610-2E990B5B0F35';  INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('52840D6B-CA28-4c87-8610-2E990B5B0F35', 'declare @myRight int; SELECT @myRight = MAX(RGT) FROM avilyspartners WHERE PARTNERID=@PartnerId; INSERT INTO avilyspartners (PARENTID, ISBUSINESS, NAME, PERSONLASTNAME, PHONE, FAX, EMAIL, ADDRESS, CITY, STATE, ZIP, COUNTRY, ISACTIVE, LFT, RGT, PARTNERID, LOGO, UTC_REGISTERED, CREATE_BY, UTC_CREATE_AT) VALUES (0, @IsBusiness, @Name, @PersonLastName, @Phone, @Fax, @Email, @Address, @City, @State, @Zip, @Country, @IsActive, @myRight+1, @myRight+2, @PartnerId, @Logo, GETUTCDATE()), @CREATE_AT, @UTC_CREATE_BY;'); ";

            // Same five command IDs in MySQL form. SELECT ... INTO session variables replaces
            // declare, UTC_TIMESTAMP replaces GETUTCDATE(), and LAST_INSERT_ID() replaces
            // SCOPE_IDENTITY(). In the root-partner command, the partner's PARTNERID and the new
            // admin user's PARTNERID and LOCATIONPARTNERID all come from that identity function,
            // read after the partner insert.
            thisUpdate.MiscDbUpdateScriptMySql +=
                "DELETE FROM avilysdbcommands WHERE ID = '042DEF71-95EE-4dd8-8307-6F610CD8DA8E'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('042DEF71-95EE-4dd8-8307-6F610CD8DA8E', 'SELECT lft, rgt, rgt - lft + 1 into @myLeft, @myRight, @myWidth FROM avilyspartners WHERE ID = @Id; DELETE FROM avilyspartners WHERE PARTNERID = @PartnerId AND lft BETWEEN @myLeft AND @myRight; UPDATE avilyspartners SET rgt = rgt - @myWidth WHERE PARTNERID = @PartnerId AND rgt > @myRight; UPDATE avilyspartners SET lft = lft - @myWidth WHERE PARTNERID = @PartnerId AND lft > @myRight;');"+
                "DELETE FROM avilysdbcommands WHERE ID='862B45C0-67C8-47B5-B356-66DD7B8573B0'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('862B45C0-67C8-47B5-B356-66DD7B8573B0', 'INSERT INTO avilysusers (USERNAME, PWD, ISACTIVE, TITLE,  FIRSTNAME, LASTNAME, EMAIL, ISADMIN, UTC_REGISTERED, PARTNERID, LOCATIONPARTNERID) VALUES (@UserName, @Pwd, @IsActive, @Title,  @FirstName, @LastName, @Email, @IsAdmin, UTC_TIMESTAMP, @PartnerId, @LocationPartnerId)');"+
                "DELETE FROM avilysdbcommands WHERE ID='D104C439-4AD6-4C0C-8AE8-84940BACD0EA'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('D104C439-4AD6-4C0C-8AE8-84940BACD0EA', 'INSERT INTO avilysuserhistory (ID, USERNAME, PWD, ISACTIVE, TITLE, FIRSTNAME, LASTNAME, EMAIL, ISADMIN, UTC_REGISTERED, UTC_UNREGISTERED, PARTNERID, LOCATIONPARTNERID) VALUES (@Id, (SELECT USERNAME FROM avilysusers WHERE ID = @Id), (SELECT PWD FROM avilysusers WHERE ID = @Id), (SELECT ISACTIVE FROM avilysusers WHERE ID = @Id), (SELECT TITLE FROM avilysusers WHERE ID = @Id), (SELECT FIRSTNAME FROM avilysusers WHERE ID = @Id), (SELECT LASTNAME FROM avilysusers WHERE ID = @Id), (SELECT EMAIL FROM avilysusers WHERE ID = @Id), (SELECT ISADMIN FROM avilysusers WHERE ID = @Id), (SELECT UTC_REGISTERED FROM avilysusers WHERE ID = @Id), UTC_TIMESTAMP, (SELECT PARTNERID FROM avilysusers WHERE ID = @Id), (SELECT LOCATIONPARTNERID FROM avilysusers WHERE ID = @Id)); DELETE FROM avilysuserprivileges WHERE USERID = @Id; DELETE FROM avilysusergroupprivileges WHERE USERID = @Id; DELETE FROM avilysusers WHERE ID = @Id;');"+
                "DELETE FROM avilysdbcommands WHERE ID='C0BC5B2F-B1E8-4A3B-B4AA-C4FF9555265D'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('C0BC5B2F-B1E8-4A3B-B4AA-C4FF9555265D', 'INSERT INTO avilyspartners (PARENTID, ISBUSINESS, NAME, PERSONLASTNAME, PHONE, FAX, EMAIL, ADDRESS, CITY, STATE, ZIP, COUNTRY, ISACTIVE, LFT, RGT, PARTNERID, UTC_REGISTERED) VALUES (@ParentId, @IsBusiness, @Name, @PersonLastName, @Phone, @Fax, @Email, @Address, @City, @State, @Zip, @Country, 1, @Lft, @Rgt, 0, UTC_TIMESTAMP); UPDATE avilyspartners SET PARTNERID = LAST_INSERT_ID() WHERE ID = LAST_INSERT_ID(); INSERT INTO avilysusers (USERNAME, PWD, ISACTIVE, TITLE,  FIRSTNAME, LASTNAME, EMAIL, ISADMIN, UTC_REGISTERED, PARTNERID, LOCATIONPARTNERID) VALUES (@UserName, @Pwd, 1, @Title,  @FirstName, @LastName, @AdminEmail, 1, UTC_TIMESTAMP, LAST_INSERT_ID(), LAST_INSERT_ID());'); "+
                "DELETE FROM avilysdbcommands WHERE ID='52840D6B-CA28-4c87-8610-2E990B5B0F35';  INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('52840D6B-CA28-4c87-8610-2E990B5B0F35', 'SELECT MAX(RGT) INTO @myRight FROM avilyspartners WHERE PARTNERID=@PartnerId; INSERT INTO avilyspartners (PARENTID, ISBUSINESS, NAME, PERSONLASTNAME, PHONE, FAX, EMAIL, ADDRESS, CITY, STATE, ZIP, COUNTRY, ISACTIVE, LFT, RGT, PARTNERID, LOGO, UTC_REGISTERED, CREATE_AT, UTC_CREATE_BY) VALUES (0, @IsBusiness, @Name, @PersonLastName, @Phone, @Fax, @Email, @Address, @City, @State, @Zip, @Country, @IsActive, @myRight+1, @myRight+2, @PartnerId, @Logo, UTC_TIMESTAMP), @CREATE_AT, @UTC_CREATE_BY;');";
            #endregion

            // seed the first partner and its user
            thisUpdate.MiscDbUpdateScriptMsSql += "DELETE FROM avilyspartners where ID=1000; SET IDENTITY_INSERT avilyspartners ON; INSERT INTO avilyspartners (ID, ISBUSINESS, ISACTIVE, PARTNERID, ISMAILINGADDRESS) VALUES (1000, 'false', 'false', 1000, 'false'); SET IDENTITY_INSERT avilyspartners OFF;"
                + "DELETE FROM avilysusers where ID=1000; SET IDENTITY_INSERT avilysusers ON; INSERT INTO avilysusers (ID, USERNAME, ISACTIVE, LASTNAME, EMAIL, ISADMIN, PARTNERID, LOCATIONPARTNERID) VALUES (1000, 'USERNAME', 'false', 'LASTNAME', 'EMAIL', 'false', 1000, 1000); SET IDENTITY_INSERT avilysusers OFF;";
                
            // MySQL seeding uses INSERT IGNORE, so if ID 1000 already exists the row is kept as it
            // is rather than replaced. The SQL Server version above instead deletes and re-inserts
            // with IDENTITY_INSERT switched on. In both, partner 1000 points at itself through
            // PARTNERID, so the top-level partner queries count it. It is inserted before user
            // 1000, whose PARTNERID foreign key needs the partner row to exist.
            thisUpdate.MiscDbUpdateScriptMySql += "INSERT IGNORE INTO avilyspartners (ID, ISBUSINESS, ISACTIVE, PARTNERID, ISMAILINGADDRESS) VALUES (1000, false, false, 1000, false);"
                + "INSERT IGNORE INTO avilysusers (ID, USERNAME, ISACTIVE, LASTNAME, EMAIL, ISADMIN, PARTNERID, LOCATIONPARTNERID) VALUES (1000, 'USERNAME', false, 'LASTNAME', 'EMAIL', false, 1000, 1000);";


            // Tags the whole collected description with revision number 1 before it is returned.
            thisUpdate.ExecuteAtRevisionNo = 1;
 
            #endregion

            // Returns the populated update object. Its lists and script strings are all that this
            // method produces.
            return thisUpdate;
        }
    }
}
