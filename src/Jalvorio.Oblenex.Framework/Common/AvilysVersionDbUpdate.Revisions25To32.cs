/*
 * Builds the database update objects for revisions 25, 27, 28 and 32. Each object carries a MySQL
 * script, an MS SQL script, optional required-table definitions and its revision in
 * ExecuteAtRevisionNo. Most script text deletes and reinserts rows of avilysdbcommands by ID, and
 * their COMMANDTEXT holds parameterised SQL that is stored as data rather than run here. Text
 * shared by both dialects is written once and copied, then each copy gets its own dialect-specific
 * tail. Several IDs are written by more than one revision, so if both run in ascending order, the
 * later text is the one that remains.
 */
using System;
using Jalvorio.Oblenex.Module;
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Common.Types;
namespace Jalvorio.Oblenex.Common
{
    static partial class AvilysVersionDbUpdate
    {
        /// <summary>
        /// Registers service and message-queue commands and drops UTC_EXPIRES from
        /// avilysmessagequeue. Each DELETE comes before its INSERT, so the table ends with one row
        /// for that ID carrying the new text whether or not the ID was already there, and the
        /// script can be re-run. For example, if D8EB426D is given now for both times, it returns
        /// messages with the given status where UTC_NOTBEFORE &lt;= now &lt;= UTC_NOTAFTER, lowest
        /// PRIORITY value first.
        /// </summary>
        public static IAvilysDbUpdate BuildDbUpdate25()
        {
            IAvilysDbUpdate u = new AvilysDbUpdate();
            #region Queries
            u.MiscDbUpdateScriptMySql = 
@"DELETE FROM avilysdbcommands WHERE ID = '04C07C73-1798-49A8-89B8-073AD8EE7488';INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('04C07C73-1798-49A8-89B8-073AD8EE7488', ' SELECT * FROM avilysservices '); DELETE FROM avilysdbcommands WHERE ID = 'FE143EDB-895F-4E18-B9C3-EA74363B45D5';INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('FE143EDB-895F-4E18-B9C3-EA74363B45D5', ' INSERT INTO avilysservices (NAME, VERSION, GUID, UTC_LASTRUN) VALUES (@Name, @Version, @Guid, CURRENT_TIMESTAMP) '); DELETE FROM avilysdbcommands WHERE ID = '3F646F99-D64B-4A06-A43C-6764061B4FFF';INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('3F646F99-D64B-4A06-A43C-6764061B4FFF', ' UPDATE avilysservices SET NAME=@Name, VERSION=@Version, GUID=@Guid, UTC_LASTRUN=CURRENT_TIMESTAMP WHERE ID=@Id '); DELETE FROM avilysdbcommands WHERE ID = 'D78739E6-EF3B-4B45-835D-F4E8E36DC56B';INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('D78739E6-EF3B-4B45-835D-F4E8E36DC56B', ' DELETE FROM avilysservices WHERE ID=@Id '); DELETE FROM avilysdbcommands WHERE ID = 'FAF9DE11-CF8E-42D6-8801-EB2B3391AAD1';INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('FAF9DE11-CF8E-42D6-8801-EB2B3391AAD1', ' UPDATE avilysservices SET VERSION=@Version, UTC_LASTRUN=CURRENT_TIMESTAMP WHERE GUID=@Guid ');  DELETE FROM avilysdbcommands WHERE ID='BE86FC9A-51AA-4847-B024-2CA1AD1E41E8';  INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('BE86FC9A-51AA-4847-B024-2CA1AD1E41E8', 'SELECT * FROM avilysmessagequeue WHERE PARTNERID = @PartnerId AND UTC_NOTAFTER < @UTC_Notafter'); DELETE FROM avilysdbcommands WHERE ID='D8EB426D-234F-4377-B548-0E1E55B0D319';  INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('D8EB426D-234F-4377-B548-0E1E55B0D319', 'SELECT * FROM avilysmessagequeue WHERE DELIVERYSTATUS = @DeliveryStatus AND UTC_NOTBEFORE <= @UTC_NotBefore AND UTC_NOTAFTER >= @UTC_NotAfter ORDER BY PRIORITY;'); DELETE FROM avilysdbcommands WHERE ID='8AEBDE38-AC20-4945-8382-B32832EE12A6';  INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('8AEBDE38-AC20-4945-8382-B32832EE12A6', 'INSERT INTO avilysmessagequeue (PARTNERID, DELIVERYMETHOD, RECIPIENTS, CCRECIPIENTS, BCCRECIPIENTS, MESSAGESUBJECT, MESSAGEBODY, UTC_ENTERED, UTC_NOTBEFORE, UTC_NOTAFTER, PRIORITY, DELIVERYSTATUS, FAILUREMESSAGE) VALUES (@PartnerId, @DeliveryMethod, @Recipients, @CcRecipients, @BccRecipients, @MessageSubject, @MessageBody, @UTC_Entered, @UTC_NotBefore, @UTC_NotAfter, @Priority, @DeliveryStatus, @FailureMessage)'); DELETE FROM avilysdbcommands WHERE ID='18C6E925-6E24-4EDF-B877-FAD15A8CB8BF';  INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('18C6E925-6E24-4EDF-B877-FAD15A8CB8BF', 'INSERT INTO avilysmessagearchive (PARTNERID, DELIVERYMETHOD, RECIPIENTS, CCRECIPIENTS, BCCRECIPIENTS, MESSAGESUBJECT, MESSAGEBODY, UTC_ENTERED, UTC_NOTBEFORE, UTC_NOTAFTER, PRIORITY, DELIVERYSTATUS, FAILUREMESSAGE) VALUES (@PartnerId, @DeliveryMethod, @Recipients, @CcRecipients, @BccRecipients, @MessageSubject, @MessageBody, @UTC_Entered, @UTC_NotBefore, @UTC_NotAfter, @Priority, @DeliveryStatus, @FailureMessage)');";
            // The copy is taken before the ALTER lines below. Strings are immutable, so each later
            // += changes only its own script, and the two scripts differ only in the drop clause.
            u.MiscDbUpdateScriptMsSql = u.MiscDbUpdateScriptMySql;
            u.MiscDbUpdateScriptMySql += " ALTER TABLE avilysmessagequeue DROP UTC_EXPIRES;";
            // MS SQL needs the COLUMN keyword in ALTER TABLE ... DROP, while MySQL accepts the
            // shorter form used above.
            u.MiscDbUpdateScriptMsSql += " ALTER TABLE avilysmessagequeue DROP COLUMN UTC_EXPIRES;";
            #endregion
            u.ExecuteAtRevisionNo = 25;
            return u;
        }
        /// <summary>
        /// Re-registers the archive insert 18C6E925 with the same text revision 25 wrote. It also
        /// adds 66728602, which selects every queued message whose UTC_NotAfter is earlier than the
        /// parameter, unlike BE86FC9A, which also filters by partner. One script serves both
        /// dialects because neither text uses a dialect-specific function.
        /// </summary>
        public static IAvilysDbUpdate BuildDbUpdate27()
        {
            IAvilysDbUpdate u = new AvilysDbUpdate();
            #region Queries
            u.MiscDbUpdateScriptMySql = @" DELETE FROM avilysdbcommands WHERE ID='18C6E925-6E24-4EDF-B877-FAD15A8CB8BF';  INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('18C6E925-6E24-4EDF-B877-FAD15A8CB8BF', 'INSERT INTO avilysmessagearchive (PARTNERID, DELIVERYMETHOD, RECIPIENTS, CCRECIPIENTS, BCCRECIPIENTS, MESSAGESUBJECT, MESSAGEBODY, UTC_ENTERED, UTC_NOTBEFORE, UTC_NOTAFTER, PRIORITY, DELIVERYSTATUS, FAILUREMESSAGE) VALUES (@PartnerId, @DeliveryMethod, @Recipients, @CcRecipients, @BccRecipients, @MessageSubject, @MessageBody, @UTC_Entered, @UTC_NotBefore, @UTC_NotAfter, @Priority, @DeliveryStatus, @FailureMessage)'); DELETE FROM avilysdbcommands WHERE ID='66728602-DA05-4188-ACD9-8174DDA98F23';  INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('66728602-DA05-4188-ACD9-8174DDA98F23', 'SELECT * FROM avilysmessagequeue WHERE UTC_NotAfter<@UTC_NotAfter');";
            u.MiscDbUpdateScriptMsSql = u.MiscDbUpdateScriptMySql;
            #endregion
            u.ExecuteAtRevisionNo = 27;
            return u;
        }
        /// <summary>
        /// Adds partner fields and re-registers the partner commands that read and write them. The
        /// shared part is built once and copied to MySQL, then each script gets its own insert
        /// commands: MS SQL uses DECLARE, GETUTCDATE() and SCOPE_IDENTITY(), and MySQL uses SELECT
        /// ... INTO, UTC_TIMESTAMP and LAST_INSERT_ID().
        /// </summary>
        public static IAvilysDbUpdate BuildDbUpdate28()
        {
            IAvilysDbUpdate u = new AvilysDbUpdate();
            #region Table Requirements
            IRequiredDbTable reqTbl;
            // These three fields are the WEBSITE, CATEGORY and OBS columns that the update and
            // insert commands registered below set.
            reqTbl = new RequiredDbTable("avilyspartners");
            reqTbl.RequiredDbFieldList.Add(new RequiredDbField("WEBSITE", AvilysDbType.VarChar, 64, false, false));
            reqTbl.RequiredDbFieldList.Add(new RequiredDbField("CATEGORY", AvilysDbType.Int, false, false));
            reqTbl.RequiredDbFieldList.Add(new RequiredDbField("OBS", AvilysDbType.Clob, false, false));
            u.RequiredDbTableList.Add(reqTbl);
            #endregion
            #region Script
            // Replaces 04C07C73, which revision 25 stored as an unfiltered select on
            // avilysservices, with a lookup by GUID.
            u.MiscDbUpdateScriptMsSql = "DELETE FROM avilysdbcommands WHERE ID='61903440-CEDA-4662-87ED-EF1947AD3104'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('61903440-CEDA-4662-87ED-EF1947AD3104', 'UPDATE avilyspartners SET ISBUSINESS = @IsBusiness, NAME = @Name, PERSONLASTNAME = @PersonLastName, PHONE = @Phone, FAX = @Fax, EMAIL = @Email, ADDRESS = @Address, CITY = @City, STATE = @State, ZIP = @Zip, COUNTRY = @Country, ISACTIVE = @IsActive, LOGO=@Logo, MODIF_BY = @MODIF_BY, UTC_MODIF_AT = @UTC_MODIF_AT, WEBSITE = @WebSite, CATEGORY = @Category, OBS = @Obs, ISMAILINGADDRESS = @IsMailingAddress WHERE ID = @Id;');  DELETE FROM avilysdbcommands WHERE ID='04C07C73-1798-49A8-89B8-073AD8EE7488';  INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('04C07C73-1798-49A8-89B8-073AD8EE7488', 'SELECT * FROM avilysservices WHERE GUID=@Guid');";
            // This copy must come before the appends below, or the MySQL script would inherit the
            // T-SQL variants.
            u.MiscDbUpdateScriptMySql = u.MiscDbUpdateScriptMsSql;
            // 52840D6B adds a partner after the highest RGT under @PartnerId. For example, with
            // MAX(RGT) of 10, the new row gets LFT 11, RGT 12 and PARENTID 0. If no row has that
            // PartnerId, MAX yields NULL and so do both bounds.
            u.MiscDbUpdateScriptMsSql += "DELETE FROM avilysdbcommands WHERE ID='52840D6B-CA28-4c87-8610-2E990B5B0F35';  INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('52840D6B-CA28-4c87-8610-2E990B5B0F35', 'declare @myRight int; SELECT @myRight = MAX(RGT) FROM avilyspartners WHERE PARTNERID=@PartnerId; INSERT INTO avilyspartners (PARENTID, ISBUSINESS, NAME, PERSONLASTNAME, PHONE, FAX, EMAIL, ADDRESS, CITY, STATE, ZIP, COUNTRY, ISACTIVE, LFT, RGT, PARTNERID, LOGO, UTC_REGISTERED, CREATE_BY, UTC_CREATE_AT, WEBSITE, CATEGORY, OBS, ISMAILINGADDRESS) VALUES (0, @IsBusiness, @Name, @PersonLastName, @Phone, @Fax, @Email, @Address, @City, @State, @Zip, @Country, @IsActive, @myRight+1, @myRight+2, @PartnerId, @Logo, GETUTCDATE(), @CREATE_BY, @UTC_CREATE_AT, @WebSite, @Category, @Obs, @IsMailingAddress);'); ";
            // C0BC5B2F inserts a partner with PARTNERID 0 and ISACTIVE 1, sets its PARTNERID to
            // its own new ID, then inserts an admin user tied to that ID. SCOPE_IDENTITY() still
            // returns the partner's ID after the UPDATE, because an UPDATE produces no identity
            // value.
            u.MiscDbUpdateScriptMsSql += @"DELETE FROM avilysdbcommands WHERE ID='C0BC5B2F-B1E8-4A3B-B4AA-C4FF9555265D'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('C0BC5B2F-B1E8-4A3B-B4AA-C4FF9555265D', 'INSERT INTO avilyspartners (PARENTID, ISBUSINESS, NAME, PERSONLASTNAME, PHONE, FAX, EMAIL, ADDRESS, CITY, STATE, ZIP, COUNTRY, ISACTIVE, LFT, RGT, PARTNERID, UTC_REGISTERED, WEBSITE, CATEGORY, OBS, ISMAILINGADDRESS) VALUES (@ParentId, @IsBusiness, @Name, @PersonLastName, @Phone, @Fax, @Email, @Address, @City, @State, @Zip, @Country, 1, @Lft, @Rgt, 0, GETUTCDATE(), @WEBSITE, @CATEGORY, @OBS, @ISMAILINGADDRESS); UPDATE avilyspartners SET PARTNERID = SCOPE_IDENTITY() WHERE ID = SCOPE_IDENTITY(); INSERT INTO avilysusers (USERNAME, PWD, ISACTIVE, TITLE,  FIRSTNAME, LASTNAME, EMAIL, ISADMIN, UTC_REGISTERED, PARTNERID, LOCATIONPARTNERID) VALUES (@UserName, @Pwd, 1, @Title,  @FirstName, @LastName, @AdminEmail, 1, GETUTCDATE(), SCOPE_IDENTITY(), SCOPE_IDENTITY());'); ";
            // This is the MySQL form of 52840D6B: SELECT ... INTO fills the user variable @myRight
            // in place of the T-SQL DECLARE, with the same +1 and +2 arithmetic.
            u.MiscDbUpdateScriptMySql += "DELETE FROM avilysdbcommands WHERE ID='52840D6B-CA28-4c87-8610-2E990B5B0F35';  INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('52840D6B-CA28-4c87-8610-2E990B5B0F35', 'SELECT MAX(RGT) INTO @myRight FROM avilyspartners WHERE PARTNERID=@PartnerId; INSERT INTO avilyspartners (PARENTID, ISBUSINESS, NAME, PERSONLASTNAME, PHONE, FAX, EMAIL, ADDRESS, CITY, STATE, ZIP, COUNTRY, ISACTIVE, LFT, RGT, PARTNERID, LOGO, UTC_REGISTERED, CREATE_BY, UTC_CREATE_AT, WEBSITE, CATEGORY, OBS, ISMAILINGADDRESS) VALUES (0, @IsBusiness, @Name, @PersonLastName, @Phone, @Fax, @Email, @Address, @City, @State, @Zip, @Country, @IsActive, @myRight+1, @myRight+2, @PartnerId, @Logo, UTC_TIMESTAMP, @CREATE_BY, @UTC_CREATE_AT, @WebSite, @Category, @Obs, @IsMailingAddress);');";
            // The UPDATE does not change LAST_INSERT_ID(), so the user insert reads the partner's
            // new ID for both PARTNERID and LOCATIONPARTNERID.
            u.MiscDbUpdateScriptMySql += @"DELETE FROM avilysdbcommands WHERE ID='C0BC5B2F-B1E8-4A3B-B4AA-C4FF9555265D'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('C0BC5B2F-B1E8-4A3B-B4AA-C4FF9555265D', 'INSERT INTO avilyspartners (PARENTID, ISBUSINESS, NAME, PERSONLASTNAME, PHONE, FAX, EMAIL, ADDRESS, CITY, STATE, ZIP, COUNTRY, ISACTIVE, LFT, RGT, PARTNERID, UTC_REGISTERED, WEBSITE, CATEGORY, OBS, ISMAILINGADDRESS) VALUES (@ParentId, @IsBusiness, @Name, @PersonLastName, @Phone, @Fax, @Email, @Address, @City, @State, @Zip, @Country, 1, @Lft, @Rgt, 0, UTC_TIMESTAMP, @WEBSITE, @CATEGORY, @OBS, @ISMAILINGADDRESS); UPDATE avilyspartners SET PARTNERID = LAST_INSERT_ID() WHERE ID = LAST_INSERT_ID(); INSERT INTO avilysusers (USERNAME, PWD, ISACTIVE, TITLE,  FIRSTNAME, LASTNAME, EMAIL, ISADMIN, UTC_REGISTERED, PARTNERID, LOCATIONPARTNERID) VALUES (@UserName, @Pwd, 1, @Title,  @FirstName, @LastName, @AdminEmail, 1, UTC_TIMESTAMP, LAST_INSERT_ID(), LAST_INSERT_ID());'); ";
            #endregion
            u.ExecuteAtRevisionNo = 28;
            return u;
        }
        public static IAvilysDbUpdate BuildDbUpdate32()
        {
            IAvilysDbUpdate u = new AvilysDbUpdate();
            #region Table Requirements
            IRequiredDbTable reqTbl;
            // Both fields match parameters bound by each user command in the script below.
            reqTbl = new RequiredDbTable("avilysusers");
            reqTbl.RequiredDbFieldList.Add(new RequiredDbField("UTC_TEMPPASSEXPIRES", AvilysDbType.DateTime));
            reqTbl.RequiredDbFieldList.Add(new RequiredDbField("OLDPASS", AvilysDbType.VarChar, 128, false, false, string.Empty));
            u.RequiredDbTableList.Add(reqTbl);
            #endregion
            #region Script
            // 526F39D3 rewrites every listed user column by @Id. 862B45C0 inserts a user under a
            // caller-given @PartnerId, unlike C0BC5B2F, which takes the ID of the partner it has
            // just created.
            u.MiscDbUpdateScriptMsSql = @"DELETE FROM avilysdbcommands WHERE ID='526F39D3-5F46-4E56-9AD5-68B972E0DDCC'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('526F39D3-5F46-4E56-9AD5-68B972E0DDCC', 'UPDATE avilysusers SET USERNAME = @UserName, PWD = @Pwd, ISACTIVE = @IsActive, TITLE = @Title,  FIRSTNAME = @FirstName, LASTNAME = @LastName, EMAIL = @Email, ISADMIN = @IsAdmin, LOCATIONPARTNERID = @LocationPartnerId, UTC_TEMPPASSEXPIRES = @UTC_Temppassexpires, OLDPASS = @Oldpass WHERE ID = @Id');DELETE FROM avilysdbcommands WHERE ID='862B45C0-67C8-47B5-B356-66DD7B8573B0'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('862B45C0-67C8-47B5-B356-66DD7B8573B0', 'INSERT INTO avilysusers (USERNAME, PWD, ISACTIVE, TITLE,  FIRSTNAME, LASTNAME, EMAIL, ISADMIN, UTC_REGISTERED, PARTNERID, LOCATIONPARTNERID, UTC_TEMPPASSEXPIRES, OLDPASS) VALUES (@UserName, @Pwd, @IsActive, @Title,  @FirstName, @LastName, @Email, @IsAdmin, GETUTCDATE(), @PartnerId, @LocationPartnerId, @UTC_Temppassexpires, @Oldpass)');";
            // Shared user commands are copied, with UTC_TIMESTAMP in place of GETUTCDATE(), before
            // the dialect-specific partner command is appended to each script.
            u.MiscDbUpdateScriptMySql = u.MiscDbUpdateScriptMsSql.Replace("GETUTCDATE()", "UTC_TIMESTAMP");
            // Compared with revision 28's C0BC5B2F, this text no longer sets WEBSITE, CATEGORY or
            // OBS, fixes ISMAILINGADDRESS at 0 instead of binding it, and gives the admin user the
            // two new password columns.
            u.MiscDbUpdateScriptMySql += @"DELETE FROM avilysdbcommands WHERE ID='C0BC5B2F-B1E8-4A3B-B4AA-C4FF9555265D'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('C0BC5B2F-B1E8-4A3B-B4AA-C4FF9555265D', 'INSERT INTO avilyspartners (PARENTID, ISBUSINESS, NAME, PERSONLASTNAME, PHONE, FAX, EMAIL, ADDRESS, CITY, STATE, ZIP, COUNTRY, ISACTIVE, LFT, RGT, PARTNERID, ISMAILINGADDRESS, UTC_REGISTERED) VALUES (@ParentId, @IsBusiness, @Name, @PersonLastName, @Phone, @Fax, @Email, @Address, @City, @State, @Zip, @Country, 1, @Lft, @Rgt, 0, 0, UTC_TIMESTAMP); UPDATE avilyspartners SET PARTNERID = LAST_INSERT_ID() WHERE ID = LAST_INSERT_ID(); INSERT INTO avilysusers (USERNAME, PWD, ISACTIVE, TITLE,  FIRSTNAME, LASTNAME, EMAIL, ISADMIN, UTC_REGISTERED, PARTNERID, LOCATIONPARTNERID, UTC_TEMPPASSEXPIRES, OLDPASS) VALUES (@UserName, @Pwd, 1, @Title,  @FirstName, @LastName, @AdminEmail, 1, UTC_TIMESTAMP, LAST_INSERT_ID(), LAST_INSERT_ID(), @UTC_Temppassexpires, @Oldpass);'); ";
            // This is appended separately rather than produced by the Replace above, because it
            // uses SCOPE_IDENTITY(), which that Replace does not turn into LAST_INSERT_ID().
            u.MiscDbUpdateScriptMsSql += @"DELETE FROM avilysdbcommands WHERE ID='C0BC5B2F-B1E8-4A3B-B4AA-C4FF9555265D'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('C0BC5B2F-B1E8-4A3B-B4AA-C4FF9555265D', 'INSERT INTO avilyspartners (PARENTID, ISBUSINESS, NAME, PERSONLASTNAME, PHONE, FAX, EMAIL, ADDRESS, CITY, STATE, ZIP, COUNTRY, ISACTIVE, LFT, RGT, PARTNERID, ISMAILINGADDRESS, UTC_REGISTERED) VALUES (@ParentId, @IsBusiness, @Name, @PersonLastName, @Phone, @Fax, @Email, @Address, @City, @State, @Zip, @Country, 1, @Lft, @Rgt, 0, 0, GETUTCDATE() ); UPDATE avilyspartners SET PARTNERID = SCOPE_IDENTITY() WHERE ID = SCOPE_IDENTITY(); INSERT INTO avilysusers (USERNAME, PWD, ISACTIVE, TITLE,  FIRSTNAME, LASTNAME, EMAIL, ISADMIN, UTC_REGISTERED, PARTNERID, LOCATIONPARTNERID, UTC_TEMPPASSEXPIRES, OLDPASS) VALUES (@UserName, @Pwd, 1, @Title,  @FirstName, @LastName, @AdminEmail, 1, GETUTCDATE(), SCOPE_IDENTITY(), SCOPE_IDENTITY(), @UTC_Temppassexpires, @Oldpass);'); ";
            #endregion
            u.ExecuteAtRevisionNo = 32;
            return u;
        }
    }
}
