/*
 * Builds the schema updates for revisions 177, 182, 190, 191 and 200 as IAvilysDbUpdate objects,
 * each holding required tables, fields and keys plus a free-form SQL script per database engine.
 * Each builder creates a fresh AvilysDbUpdate, fills its lists and scripts, sets
 * ExecuteAtRevisionNo to its own revision number and returns it, so the builders share no state
 * and can be called in any order. Most scripts keep stored SQL commands in avilysdbcommands
 * current by deleting a row by its fixed ID and inserting it again with new text, so the stored
 * commands follow the columns declared in the same update.
 */
using System;
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Common.Types;
using Jalvorio.Oblenex.Module;

namespace Jalvorio.Oblenex.Common
{
    internal static partial class AvilysVersionDbUpdate
    {
        /// <summary>
        /// Adds UTC_DAYLYFRAMENOTBEFORE and UTC_DAYLYFRAMENOTAFTER to both avilysmessagequeue and
        /// avilysmessagearchive, and rewrites the stored insert and update commands of both tables
        /// to carry the two matching parameters.
        /// </summary>
        public static IAvilysDbUpdate BuildDbUpdate177()
        {
            IAvilysDbUpdate dbu = new AvilysDbUpdate();

            IRequiredDbTable rdt = new RequiredDbTable("avilysmessagequeue");
            rdt.RequiredDbFieldList.Add(new RequiredDbField("UTC_DAYLYFRAMENOTBEFORE", AvilysDbType.DateTime, false, false));
            rdt.RequiredDbFieldList.Add(new RequiredDbField("UTC_DAYLYFRAMENOTAFTER", AvilysDbType.DateTime, false, false));
            dbu.RequiredDbTableList.Add(rdt);

            rdt = new RequiredDbTable("avilysmessagearchive");
            rdt.RequiredDbFieldList.Add(new RequiredDbField("ID", AvilysDbType.BigInt, true, true));
            rdt.RequiredDbFieldList.Add(new RequiredDbField("UTC_DAYLYFRAMENOTBEFORE", AvilysDbType.DateTime, false, false));
            rdt.RequiredDbFieldList.Add(new RequiredDbField("UTC_DAYLYFRAMENOTAFTER", AvilysDbType.DateTime, false, false));
            dbu.RequiredDbTableList.Add(rdt);

            // Each command is deleted by its fixed ID before it is inserted, so running the script
            // again replaces the text instead of adding a second row with that ID. The command
            // texts contain no single quotes, which lets them sit inside the outer SQL string
            // literals without escaping. The inserts and updates now name both new columns,
            // matching the fields required above.
            dbu.MiscDbUpdateScriptMsSql = @" DELETE FROM avilysdbcommands WHERE ID='8AEBDE38-AC20-4945-8382-B32832EE12A6';  INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('8AEBDE38-AC20-4945-8382-B32832EE12A6', 'INSERT INTO avilysmessagequeue (PARTNERID, DELIVERYMETHOD, RECIPIENTS, CCRECIPIENTS, BCCRECIPIENTS, MESSAGESUBJECT, MESSAGEBODY, UTC_ENTERED, UTC_NOTBEFORE, UTC_NOTAFTER, PRIORITY, DELIVERYSTATUS, FAILUREMESSAGE, UTC_DAYLYFRAMENOTBEFORE, UTC_DAYLYFRAMENOTAFTER) VALUES (@PartnerId, @DeliveryMethod, @Recipients, @CcRecipients, @BccRecipients, @MessageSubject, @MessageBody, @UTC_Entered, @UTC_NotBefore, @UTC_NotAfter, @Priority, @DeliveryStatus, @FailureMessage, @UTC_DaylyFrameNotBefore, @UTC_DaylyFrameNotAfter)'); DELETE FROM avilysdbcommands WHERE ID='760D8938-7CEA-4E99-9CA6-600136B951DB';  INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('760D8938-7CEA-4E99-9CA6-600136B951DB', 'UPDATE avilysmessagequeue SET DELIVERYMETHOD = @DeliveryMethod, RECIPIENTS = @Recipients, CCRECIPIENTS = @CcRecipients, BCCRECIPIENTS = @BccRecipients, MESSAGESUBJECT = @MessageSubject, MESSAGEBODY = @MessageBody, UTC_NOTBEFORE = @UTC_NotBefore, UTC_NOTAFTER = @UTC_NotAfter, PRIORITY = @Priority, DELIVERYSTATUS = @DeliveryStatus, FAILUREMESSAGE = @FailureMessage, UTC_LASTATTEMPT = @UTC_LastAttempt, UTC_DAYLYFRAMENOTBEFORE = @UTC_DaylyFrameNotBefore, UTC_DAYLYFRAMENOTAFTER = @UTC_DaylyFrameNotAfter WHERE ID = @Id'); DELETE FROM avilysdbcommands WHERE ID='18C6E925-6E24-4EDF-B877-FAD15A8CB8BF';  INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('18C6E925-6E24-4EDF-B877-FAD15A8CB8BF', 'INSERT INTO avilysmessagearchive (PARTNERID, DELIVERYMETHOD, RECIPIENTS, CCRECIPIENTS, BCCRECIPIENTS, MESSAGESUBJECT, MESSAGEBODY, UTC_ENTERED, UTC_NOTBEFORE, UTC_NOTAFTER, PRIORITY, DELIVERYSTATUS, FAILUREMESSAGE, UTC_DAYLYFRAMENOTBEFORE, UTC_DAYLYFRAMENOTAFTER) VALUES (@PartnerId, @DeliveryMethod, @Recipients, @CcRecipients, @BccRecipients, @MessageSubject, @MessageBody, @UTC_Entered, @UTC_NotBefore, @UTC_NotAfter, @Priority, @DeliveryStatus, @FailureMessage, @UTC_DaylyFrameNotBefore, @UTC_DaylyFrameNotAfter)'); DELETE FROM avilysdbcommands WHERE ID='F5B8D84D-3044-48F3-BCE3-83D7D73E368B';  INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('F5B8D84D-3044-48F3-BCE3-83D7D73E368B', 'UPDATE avilysmessagearchive SET DELIVERYMETHOD = @DeliveryMethod, RECIPIENTS = @Recipients, CCRECIPIENTS = @CcRecipients, BCCRECIPIENTS = @BccRecipients, MESSAGESUBJECT = @MessageSubject, MESSAGEBODY = @MessageBody, UTC_NOTBEFORE = @UTC_NotBefore, UTC_NOTAFTER = @UTC_NotAfter, PRIORITY = @Priority, DELIVERYSTATUS = @DeliveryStatus, FAILUREMESSAGE = @FailureMessage, UTC_LASTATTEMPT = @UTC_LastAttempt, UTC_DAYLYFRAMENOTBEFORE = @UTC_DaylyFrameNotBefore, UTC_DAYLYFRAMENOTAFTER = @UTC_DaylyFrameNotAfter WHERE ID = @Id');";
            // The same text serves MySQL, since it uses only plain DELETE and INSERT statements
            // with string literals.
            dbu.MiscDbUpdateScriptMySql = dbu.MiscDbUpdateScriptMsSql;


            dbu.ExecuteAtRevisionNo = 177;

            return dbu;
        }

        public static IAvilysDbUpdate BuildDbUpdate182()
        {
            IAvilysDbUpdate dbu = new AvilysDbUpdate();
            // Requires avilysactionlogs.PARTNERID to reference avilyspartners.ID under the name
            // fk_avilysactionlogs_avilyspartners_1, with Cascade for both foreign key events.
            dbu.RequiredDbForeignKeyList.Add(new RequiredDbForeignKey(
                                                "avilysactionlogs",
                                                "PARTNERID",
                                                "avilyspartners",
                                                "ID",
                                                "fk_avilysactionlogs_avilyspartners_1",
                                                ForeignKeyEvent.Cascade,
                                                ForeignKeyEvent.Cascade));

            // The script drops a constraint under the same name the required key uses; on SQL
            // Server a single DROP CONSTRAINT removes it.
            dbu.MiscDbUpdateScriptMsSql = "ALTER TABLE avilysactionlogs DROP CONSTRAINT fk_avilysactionlogs_avilyspartners_1;";

            // MySQL removes the foreign key and its index of the same name as two steps, and the
            // foreign key must go first because MySQL refuses to drop an index that a foreign key
            // still needs.
            dbu.MiscDbUpdateScriptMySql = "ALTER TABLE `avilysactionlogs` DROP FOREIGN KEY `fk_avilysactionlogs_avilyspartners_1`; ALTER TABLE `avilysactionlogs` DROP INDEX `fk_avilysactionlogs_avilyspartners_1`;";

            dbu.ExecuteAtRevisionNo = 182;

            return dbu;
        }

        public static IAvilysDbUpdate BuildDbUpdate190()
        {
            IAvilysDbUpdate dbu = new AvilysDbUpdate();
            IRequiredDbTable rdt = new RequiredDbTable("avilysusers");
            // Adds UTC_EXPIRE to avilysusers; the user insert and update commands below gain the
            // matching @UTC_Expire parameter.
            rdt.RequiredDbFieldList.Add(new RequiredDbField("UTC_EXPIRE", AvilysDbType.DateTime));
            dbu.RequiredDbTableList.Add(rdt);

            // The delete command is a batch: it copies the user's row into avilysuserhistory,
            // stamping UTC_UNREGISTERED with UTC_TIMESTAMP, then removes the user's privileges,
            // the group privileges and last the user row. The copy must run before the final
            // DELETE, because every subquery reads the avilysusers row by @Id. The lookup command
            // upper-cases the USERNAME column but passes @UserName unchanged.
            dbu.MiscDbUpdateScriptMsSql = " DELETE FROM avilysdbcommands WHERE ID='693D9D88-58D7-48A9-A8A8-76E1A8DFF210';  INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('693D9D88-58D7-48A9-A8A8-76E1A8DFF210', 'SELECT * FROM avilysusers WHERE UPPER(USERNAME) = @UserName'); DELETE FROM avilysdbcommands WHERE ID='862B45C0-67C8-47B5-B356-66DD7B8573B0';  INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('862B45C0-67C8-47B5-B356-66DD7B8573B0', 'INSERT INTO avilysusers (USERNAME, PWD, ISACTIVE, TITLE,  FIRSTNAME, LASTNAME, EMAIL, ISADMIN, UTC_REGISTERED, PARTNERID, LOCATIONPARTNERID, UTC_TEMPPASSEXPIRES, OLDPASS, UTC_EXPIRE) VALUES (@UserName, @Pwd, @IsActive, @Title,  @FirstName, @LastName, @Email, @IsAdmin, CURRENT_TIMESTAMP, @PartnerId, @LocationPartnerId, @UTC_Temppassexpires, @Oldpass, @UTC_Expire)'); DELETE FROM avilysdbcommands WHERE ID='526F39D3-5F46-4E56-9AD5-68B972E0DDCC';  INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('526F39D3-5F46-4E56-9AD5-68B972E0DDCC', 'UPDATE avilysusers SET USERNAME = @UserName, PWD = @Pwd, ISACTIVE = @IsActive, TITLE = @Title,  FIRSTNAME = @FirstName, LASTNAME = @LastName, EMAIL = @Email, ISADMIN = @IsAdmin, LOCATIONPARTNERID = @LocationPartnerId, UTC_TEMPPASSEXPIRES = @UTC_Temppassexpires, OLDPASS = @Oldpass, UTC_EXPIRE = @UTC_Expire WHERE ID = @Id'); DELETE FROM avilysdbcommands WHERE ID='D104C439-4AD6-4C0C-8AE8-84940BACD0EA';  INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('D104C439-4AD6-4C0C-8AE8-84940BACD0EA', 'INSERT INTO avilysuserhistory (ID, USERNAME, PWD, ISACTIVE, TITLE, FIRSTNAME, LASTNAME, EMAIL, ISADMIN, UTC_REGISTERED, UTC_UNREGISTERED, PARTNERID, LOCATIONPARTNERID) VALUES (@Id, (SELECT USERNAME FROM avilysusers WHERE ID = @Id), (SELECT PWD FROM avilysusers WHERE ID = @Id), (SELECT ISACTIVE FROM avilysusers WHERE ID = @Id), (SELECT TITLE FROM avilysusers WHERE ID = @Id), (SELECT FIRSTNAME FROM avilysusers WHERE ID = @Id), (SELECT LASTNAME FROM avilysusers WHERE ID = @Id), (SELECT EMAIL FROM avilysusers WHERE ID = @Id), (SELECT ISADMIN FROM avilysusers WHERE ID = @Id), (SELECT UTC_REGISTERED FROM avilysusers WHERE ID = @Id), UTC_TIMESTAMP, (SELECT PARTNERID FROM avilysusers WHERE ID = @Id), (SELECT LOCATIONPARTNERID FROM avilysusers WHERE ID = @Id)); DELETE FROM avilysuserprivileges WHERE USERID = @Id; DELETE FROM avilysusergroupprivileges WHERE USERID = @Id; DELETE FROM avilysusers WHERE ID = @Id;');";
            // MySQL takes its copy before the replace below, so it keeps UTC_TIMESTAMP; swapping
            // these two lines would hand MySQL the SQL Server function.
            dbu.MiscDbUpdateScriptMySql = dbu.MiscDbUpdateScriptMsSql;
            // The text holds one UTC_TIMESTAMP, in the history insert: '..., UTC_TIMESTAMP,
            // (SELECT PARTNERID ...' becomes '..., GETUTCDATE(), (SELECT PARTNERID ...' in the SQL
            // Server script only. CURRENT_TIMESTAMP in the user insert does not contain that
            // substring and stays as it is.
            dbu.MiscDbUpdateScriptMsSql = dbu.MiscDbUpdateScriptMsSql.Replace("UTC_TIMESTAMP", "GETUTCDATE()");
            dbu.ExecuteAtRevisionNo = 190;

            return dbu;
        }

        public static IAvilysDbUpdate BuildDbUpdate191()
        {
            IAvilysDbUpdate dbu = new AvilysDbUpdate();
            IRequiredDbTable rdt = new RequiredDbTable("avilysbusinessobjects");
            // BUSINESSOBJECTID is added first, as a 38 character NVarChar; the primary key below
            // selects it by its position in the list.
            rdt.RequiredDbFieldList.Add(new RequiredDbField("BUSINESSOBJECTID", AvilysDbType.NVarChar, 38, false, true));
            rdt.RequiredDbFieldList.Add(new RequiredDbField("BUSINESSOBJECTDBVERSION", AvilysDbType.BigInt, false, true));
            rdt.RequiredDbFieldList.Add(new RequiredDbField("BUSINESSOBJECTNAME", AvilysDbType.NVarChar, 256, false));
            dbu.RequiredDbTableList.Add(rdt);

            // RequiredDbFieldList[0] is BUSINESSOBJECTID only because of the order of the Add
            // calls above; adding a field before it would move the key to another column.
            dbu.RequiredDbPrimaryKeyList.Add(new RequiredDbPrimaryKey(rdt.DbTableName, rdt.RequiredDbFieldList[0].DbFieldName, "pk_avilysbusinessobjects"));

            // Stores three commands for avilysbusinessobjects, each keyed by BUSINESSOBJECTID: a
            // version lookup, an update of version and name, and an insert of all three columns.
            dbu.MiscDbUpdateScriptMsSql = "DELETE FROM avilysdbcommands WHERE ID = 'ECAC4DB2-C0BB-452C-B862-50D18E245AA2'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('ECAC4DB2-C0BB-452C-B862-50D18E245AA2', 'SELECT BUSINESSOBJECTDBVERSION FROM avilysbusinessobjects WHERE BUSINESSOBJECTID = @BusinessObjectId'); DELETE FROM avilysdbcommands WHERE ID = '0F56899B-3B52-42FA-BE81-6B849C1BA2E8'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('0F56899B-3B52-42FA-BE81-6B849C1BA2E8', 'UPDATE avilysbusinessobjects SET BUSINESSOBJECTDBVERSION = @BusinessObjectDbVersion, BUSINESSOBJECTNAME = @BusinessObjectName WHERE BUSINESSOBJECTID = @BusinessObjectId'); DELETE FROM avilysdbcommands WHERE ID = 'C4588015-D4E7-4A84-9AFA-6C3C6E55FE8D'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('C4588015-D4E7-4A84-9AFA-6C3C6E55FE8D', 'INSERT INTO avilysbusinessobjects (BUSINESSOBJECTID, BUSINESSOBJECTDBVERSION, BUSINESSOBJECTNAME) VALUES (@BusinessObjectId, @BusinessObjectDbVersion, @BusinessObjectName)');";
            dbu.MiscDbUpdateScriptMySql = dbu.MiscDbUpdateScriptMsSql;
            dbu.ExecuteAtRevisionNo = 191;

            return dbu;
        }

        public static IAvilysDbUpdate BuildDbUpdate200()
        {
            IAvilysDbUpdate dbu = new AvilysDbUpdate();

            IRequiredDbTable rdt = new RequiredDbTable("avilysmessagequeue");

            // The stored batch reads PARTNERID and REPORTTYPENAME of row @Id into local variables,
            // clears ISDEFAULT on every other row with that pair, then sets ISDEFAULT and
            // UTC_UPDATED on row @Id. For rows 4, 7 and 9 of partner 12 and one report type, @Id =
            // 7 leaves 4 and 9 at 0 and 7 at 1. If no row has ID @Id, both variables stay NULL, so
            // the first UPDATE matches nothing and the second finds no row.
            dbu.MiscDbUpdateScriptMsSql = @" DELETE FROM avilysdbcommands WHERE ID='7FFC5356-4544-4BD0-8DC6-D923370876F5';  INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('7FFC5356-4544-4BD0-8DC6-D923370876F5', '
                declare @myPartnerId int; declare @myReportTypeName varchar(64);
                SELECT @myPartnerId = PARTNERID, @myReportTypeName = REPORTTYPENAME FROM avilysreportsettings WHERE ID = @Id; 
                UPDATE avilysreportsettings SET ISDEFAULT = 0 WHERE PARTNERID = @myPartnerId AND REPORTTYPENAME = @myReportTypeName AND ID <> @Id;
                UPDATE avilysreportsettings SET ISDEFAULT = 1, UTC_UPDATED = CURRENT_TIMESTAMP WHERE ID = @Id;
                ');";

            dbu.ExecuteAtRevisionNo = 200;

            return dbu;
        }
    }
}
