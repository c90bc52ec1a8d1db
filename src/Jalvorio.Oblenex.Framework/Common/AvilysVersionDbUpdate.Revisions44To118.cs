/*
 * Builds two database update descriptors, each tied to a revision number through
 * ExecuteAtRevisionNo. Revision 44 requires seven new columns on the partners table and a unique
 * index on it. It also rewrites stored, parameterized command texts in the avilysdbcommands table.
 * Revision 118 only rewrites command texts for the message archive and queue. Every stored command
 * is written as a DELETE by ID followed by an INSERT with the same ID, so running a script again
 * replaces that row instead of adding a second one. Each method builds one script text, copies it
 * to the other SQL dialect, then appends the statements that differ between SQL Server and MySQL.
 */
using System;
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Common.Types;
using Jalvorio.Oblenex.Module;

namespace Jalvorio.Oblenex.Common
{
    /// <summary>
    /// Stores db updates that are performed on Avilys database after the object/procedure upgrade system implementation.
    /// </summary>
    internal static partial class AvilysVersionDbUpdate
    {
        /// <summary>
        /// Returns a new update object that carries three things: the extra partners columns, a
        /// unique index over CODE and PARTNERID, and a SQL Server script and a MySQL script. Both
        /// scripts re-store the partner update, partner details, nested-set insert and root partner
        /// creation commands.
        /// </summary>
        public static IAvilysDbUpdate BuildDbUpdate44()
        {
            // A new instance is built on every call, so callers never share or change one
            // another's update lists or script strings.
            IAvilysDbUpdate dbUpdate = new AvilysDbUpdate();

            // avilyspartners
            IRequiredDbTable partnersTable = new RequiredDbTable("avilyspartners");
            // NVarChar fields pass a third numeric argument, and the Int field on the next line
            // leaves it out.
            partnersTable.RequiredDbFieldList.Add(new RequiredDbField("COUNTRYANDSTATE", AvilysDbType.NVarChar, 128.0));
            partnersTable.RequiredDbFieldList.Add(new RequiredDbField("COUNTRYANDSTATEID", AvilysDbType.Int));
            partnersTable.RequiredDbFieldList.Add(new RequiredDbField("VATNR", AvilysDbType.NVarChar, 16.0));
            partnersTable.RequiredDbFieldList.Add(new RequiredDbField("REGISTRATIONNR", AvilysDbType.NVarChar, 32.0));
            partnersTable.RequiredDbFieldList.Add(new RequiredDbField("REGISTEREDCAPITAL", AvilysDbType.NVarChar, 32.0));
            partnersTable.RequiredDbFieldList.Add(new RequiredDbField("DEFAULTBANK", AvilysDbType.NVarChar, 32.0));
            partnersTable.RequiredDbFieldList.Add(new RequiredDbField("DEFAULTACCOUNT", AvilysDbType.NVarChar, 24.0));
            // The table requirement is added before the index, and the index reads its table name
            // from partnersTable.DbTableName, so a rename here reaches both entries.
            dbUpdate.RequiredDbTableList.Add(partnersTable);
            // The column list is one comma-separated string, and the true flag marks the index as
            // unique. Two partners rows that share both CODE and PARTNERID would conflict with
            // this index.
            dbUpdate.RequiredDbIndexList.Add(new RequiredDbIndex(partnersTable.DbTableName, "CODE, PARTNERID", true, "idx_avilyspartners_code"));


            // Each DELETE/INSERT pair empties the slot for that command ID before writing it, so
            // the pair works whether or not the row already exists. The pairs run in order, so
            // when an ID appears more than once, the text from its last pair is the one left in
            // the table.
            dbUpdate.MiscDbUpdateScriptMsSql =
                "DELETE FROM avilysdbcommands WHERE ID = '61903440-CEDA-4662-87ED-EF1947AD3104'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('61903440-CEDA-4662-87ED-EF1947AD3104', 'UPDATE avilyspartners SET ISBUSINESS = @IsBusiness, NAME = @Name, CODE = @Code, PERSONLASTNAME = @PersonLastName, PHONE = @Phone, FAX = @Fax, EMAIL = @Email, ADDRESS = @Address, CITY = @City, ZIP = @Zip, COUNTRYANDSTATE = @CountryAndState, COUNTRYANDSTATEID = @CountryAndStateId, ISACTIVE = @IsActive, LOGO=@Logo, MODIF_BY = @MODIF_BY, UTC_MODIF_AT = @UTC_MODIF_AT, WEBSITE = @WebSite, CATEGORY = @Category, OBS = @Obs, ISMAILINGADDRESS = @IsMailingAddress, VATNR = @VatNr, REGISTRATIONNR = @RegistrationNr, REGISTEREDCAPITAL = @RegisteredCapital, DEFAULTBANK = @DEfaultBank, DEFAULTACCOUNT = @DefaultAccount WHERE ID = @Id;'); " +
                "DELETE FROM avilysdbcommands WHERE ID='446EE0C6-66EA-4CEE-B6E2-8D84A9CDC8E4'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('446EE0C6-66EA-4CEE-B6E2-8D84A9CDC8E4', 'INSERT INTO avilyspartnerdetails (PARTNERID) VALUES (@PartnerId)');" +
                "DELETE FROM avilysdbcommands WHERE ID='AE4D4E3A-E4CC-46AA-9990-6F7722527A67'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('AE4D4E3A-E4CC-46AA-9990-6F7722527A67', 'UPDATE avilyspartnerdetails SET VATNR = @VatNr WHERE ID = @Id');" +
                "DELETE FROM avilysdbcommands WHERE ID='DDF05681-12C7-48A8-BAF8-D8D33D858AF4'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('DDF05681-12C7-48A8-BAF8-D8D33D858AF4', 'SELECT * FROM avilyspartnerdetails WHERE PARTNERID = @PartnerId');" +
                "DELETE FROM avilysdbcommands WHERE ID='61903440-CEDA-4662-87ED-EF1947AD3104'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('61903440-CEDA-4662-87ED-EF1947AD3104', 'UPDATE avilyspartners SET ISBUSINESS = @IsBusiness, NAME = @Name, CODE = @Code, PERSONLASTNAME = @PersonLastName, PHONE = @Phone, FAX = @Fax, EMAIL = @Email, ADDRESS = @Address, CITY = @City, ZIP = @Zip, COUNTRYANDSTATE = @CountryAndState, COUNTRYANDSTATEID = @CountryAndStateId, ISACTIVE = @IsActive, LOGO=@Logo, MODIF_BY = @MODIF_BY, UTC_MODIF_AT = @UTC_MODIF_AT, WEBSITE = @WebSite, CATEGORY = @Category, OBS = @Obs, ISMAILINGADDRESS = @IsMailingAddress, VATNR = @VatNr, REGISTRATIONNR = @RegistrationNr, REGISTEREDCAPITAL = @RegisteredCapital, DEFAULTBANK = @DefaultBank, DEFAULTACCOUNT = @DefaultAccount WHERE ID = @Id;'); "
                ;
            // The copy is taken here, before the SQL Server-only text is appended on the next
            // statement. This way the MySQL script holds only the shared commands plus its own
            // later additions. Moving this line lower would put T-SQL declare statements into the
            // MySQL script.
            dbUpdate.MiscDbUpdateScriptMySql = dbUpdate.MiscDbUpdateScriptMsSql;

            // These three commands add a row to a nested-set tree kept in LFT/RGT, limited to rows
            // with the same PARTNERID. The first reads the current row's RGT, say 5, and shifts
            // every lft and rgt greater than 5 up by 2. It inserts the new row at 6..7 with the
            // current row's parent, which places it as the next sibling. The second reads the
            // current row's LFT, say 2, into @myRight. It shifts rgt > 2 and lft >= 2, so the
            // current row moves from 2..5 to 4..7, and the new row takes 2..3 as the previous
            // sibling. The third reads RGT, say 5, and shifts rgt >= 5 and lft >= 5, so the
            // current row grows to end at 7. The new row takes 5..6 as its last child, and its
            // PARENTID comes from the @ParentId parameter.
            dbUpdate.MiscDbUpdateScriptMsSql +=
                "DELETE FROM avilysdbcommands WHERE ID = '440D0880-1B5D-49ca-B642-189EC7F3CBC2'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('440D0880-1B5D-49ca-B642-189EC7F3CBC2', 'declare @myRight int; declare @ParentId int; SELECT @myRight = RGT, @ParentID = PARENTID FROM avilyspartners WHERE ID=@CurrentId; UPDATE avilyspartners SET rgt = rgt + 2 WHERE PARTNERID = @PartnerId AND rgt > @myRight; UPDATE avilyspartners SET lft = lft + 2 WHERE PARTNERID = @PartnerId AND lft > @myRight; INSERT INTO avilyspartners (PARENTID, ISBUSINESS, NAME, CODE, PERSONLASTNAME, PHONE, FAX, EMAIL, ADDRESS, CITY, ZIP, COUNTRYANDSTATE, COUNTRYANDSTATEID, ISACTIVE, LFT, RGT, PARTNERID, UTC_REGISTERED, CREATE_BY, UTC_CREATE_AT, WEBSITE, CATEGORY, OBS, ISMAILINGADDRESS, VATNR, REGISTRATIONNR, REGISTEREDCAPITAL, DEFAULTBANK, DEFAULTACCOUNT) VALUES (@ParentId, @IsBusiness, @Name, @Code, @PersonLastName, @Phone, @Fax, @Email, @Address, @City, @Zip, @CountryAndState, @CountryAndStateId, @IsActive, @myRight + 1, @myRight + 2, @PartnerId, CURRENT_TIMESTAMP, @CREATE_BY, @UTC_CREATE_AT, @WEBSITE, @CATEGORY, @OBS, @ISMAILINGADDRESS, @VatNr, @RegistrationNr, @RegisteredCapital, @DefaultBank, @DefaultAccount);');" +
                "DELETE FROM avilysdbcommands WHERE ID = '5305EB5D-BAA4-4fcc-A3E4-FD4B5C9BC68B'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('5305EB5D-BAA4-4fcc-A3E4-FD4B5C9BC68B', 'declare @myRight int; declare @ParentId int; SELECT @myRight = LFT, @ParentID = PARENTID FROM avilyspartners WHERE ID=@CurrentId; UPDATE avilyspartners SET rgt = rgt + 2 WHERE PARTNERID = @PartnerId AND rgt > @myRight; UPDATE avilyspartners SET lft = lft + 2 WHERE PARTNERID = @PartnerId AND lft >= @myRight; INSERT INTO avilyspartners (PARENTID, ISBUSINESS, NAME, CODE, PERSONLASTNAME, PHONE, FAX, EMAIL, ADDRESS, CITY, ZIP, COUNTRYANDSTATE, COUNTRYANDSTATEID, ISACTIVE, LFT, RGT, PARTNERID, UTC_REGISTERED, CREATE_BY, UTC_CREATE_AT, WEBSITE, CATEGORY, OBS, ISMAILINGADDRESS, VATNR, REGISTRATIONNR, REGISTEREDCAPITAL, DEFAULTBANK, DEFAULTACCOUNT) VALUES (@ParentId, @IsBusiness, @Name, @Code, @PersonLastName, @Phone, @Fax, @Email, @Address, @City, @Zip, @CountryAndState, @CountryAndStateId, @IsActive, @myRight, @myRight+1, @PartnerId, CURRENT_TIMESTAMP, @CREATE_BY, @UTC_CREATE_AT, @WEBSITE, @CATEGORY, @OBS, @ISMAILINGADDRESS, @VatNr, @RegistrationNr, @RegisteredCapital, @DefaultBank, @DefaultAccount)');" +
                "DELETE FROM avilysdbcommands WHERE ID = '45F5F3F8-9E20-4142-B9DC-DB1ACC8EC96F'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('45F5F3F8-9E20-4142-B9DC-DB1ACC8EC96F', 'declare @myRight int; SELECT @myRight = RGT FROM avilyspartners WHERE ID=@CurrentId; UPDATE avilyspartners SET rgt = rgt + 2 WHERE PARTNERID = @PartnerId AND rgt >= @myRight; UPDATE avilyspartners SET lft = lft + 2 WHERE PARTNERID = @PartnerId AND lft >= @myRight; INSERT INTO avilyspartners (PARENTID, ISBUSINESS, NAME, CODE, PERSONLASTNAME, PHONE, FAX, EMAIL, ADDRESS, CITY, ZIP, COUNTRYANDSTATE, COUNTRYANDSTATEID, ISACTIVE, LFT, RGT, PARTNERID, UTC_REGISTERED, CREATE_BY, UTC_CREATE_AT, WEBSITE, CATEGORY, OBS, ISMAILINGADDRESS, VATNR, REGISTRATIONNR, REGISTEREDCAPITAL, DEFAULTBANK, DEFAULTACCOUNT) VALUES (@ParentId, @IsBusiness, @Name, @Code, @PersonLastName, @Phone, @Fax, @Email, @Address, @City, @Zip, @CountryAndState, @CountryAndStateId, @IsActive, @myRight, @myRight+1, @PartnerId, CURRENT_TIMESTAMP, @CREATE_BY, @UTC_CREATE_AT, @WEBSITE, @CATEGORY, @OBS, @ISMAILINGADDRESS, @VatNr, @RegistrationNr, @RegisteredCapital, @DefaultBank, @DefaultAccount)');"
                ;

            // The MySQL forms fill user variables with SELECT ... INTO instead of T-SQL
            // declare/assignment. The shift conditions and LFT/RGT values match the SQL Server
            // forms, so the same traced numbers apply.
            dbUpdate.MiscDbUpdateScriptMySql +=
                "DELETE FROM avilysdbcommands WHERE ID = '440D0880-1B5D-49ca-B642-189EC7F3CBC2'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('440D0880-1B5D-49ca-B642-189EC7F3CBC2', 'SELECT RGT, PARENTID into @myRight, @ParentID FROM avilyspartners WHERE ID=@CurrentId; UPDATE avilyspartners SET rgt = rgt + 2 WHERE PARTNERID = @PartnerId AND rgt > @myRight; UPDATE avilyspartners SET lft = lft + 2 WHERE PARTNERID = @PartnerId AND lft > @myRight; INSERT INTO avilyspartners (PARENTID, ISBUSINESS, NAME, CODE, PERSONLASTNAME, PHONE, FAX, EMAIL, ADDRESS, CITY, ZIP, COUNTRYANDSTATE, COUNTRYANDSTATEID, ISACTIVE, LFT, RGT, PARTNERID, UTC_REGISTERED, CREATE_BY, UTC_CREATE_AT, WEBSITE, CATEGORY, OBS, ISMAILINGADDRESS, VATNR, REGISTRATIONNR, REGISTEREDCAPITAL, DEFAULTBANK, DEFAULTACCOUNT) VALUES (@ParentId, @IsBusiness, @Name, @Code, @PersonLastName, @Phone, @Fax, @Email, @Address, @City, @Zip, @CountryAndState, @CountryAndStateId, @IsActive, @myRight + 1, @myRight + 2, @PartnerId, CURRENT_TIMESTAMP, @CREATE_BY, @UTC_CREATE_AT, @WEBSITE, @CATEGORY, @OBS, @ISMAILINGADDRESS, @VatNr, @RegistrationNr, @RegisteredCapital, @DefaultBank, @DefaultAccount);');" +
                "DELETE FROM avilysdbcommands WHERE ID = '5305EB5D-BAA4-4fcc-A3E4-FD4B5C9BC68B'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('5305EB5D-BAA4-4fcc-A3E4-FD4B5C9BC68B', 'SELECT LFT, PARENTID into @myRight, @ParentID FROM avilyspartners WHERE ID=@CurrentId; UPDATE avilyspartners SET rgt = rgt + 2 WHERE PARTNERID = @PartnerId AND rgt > @myRight; UPDATE avilyspartners SET lft = lft + 2 WHERE PARTNERID = @PartnerId AND lft >= @myRight; INSERT INTO avilyspartners (PARENTID, ISBUSINESS, NAME, CODE, PERSONLASTNAME, PHONE, FAX, EMAIL, ADDRESS, CITY, ZIP, COUNTRYANDSTATE, COUNTRYANDSTATEID, ISACTIVE, LFT, RGT, PARTNERID, UTC_REGISTERED, CREATE_BY, UTC_CREATE_AT, WEBSITE, CATEGORY, OBS, ISMAILINGADDRESS, VATNR, REGISTRATIONNR, REGISTEREDCAPITAL, DEFAULTBANK, DEFAULTACCOUNT) VALUES (@ParentId, @IsBusiness, @Name, @Code, @PersonLastName, @Phone, @Fax, @Email, @Address, @City, @Zip, @CountryAndState, @CountryAndStateId, @IsActive, @myRight, @myRight+1, @PartnerId, CURRENT_TIMESTAMP, @CREATE_BY, @UTC_CREATE_AT, @WEBSITE, @CATEGORY, @OBS, @ISMAILINGADDRESS, @VatNr, @RegistrationNr, @RegisteredCapital, @DefaultBank, @DefaultAccount)');" +
                "DELETE FROM avilysdbcommands WHERE ID = '45F5F3F8-9E20-4142-B9DC-DB1ACC8EC96F'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('45F5F3F8-9E20-4142-B9DC-DB1ACC8EC96F', 'SELECT RGT, LFT into @myRight, @myLeft FROM avilyspartners WHERE ID=@CurrentId; UPDATE avilyspartners SET rgt = rgt + 2 WHERE PARTNERID = @PartnerId AND rgt >= @myRight; UPDATE avilyspartners SET lft = lft + 2 WHERE PARTNERID = @PartnerId AND lft >= @myRight; INSERT INTO avilyspartners (PARENTID, ISBUSINESS, NAME, CODE, PERSONLASTNAME, PHONE, FAX, EMAIL, ADDRESS, CITY, ZIP, COUNTRYANDSTATE, COUNTRYANDSTATEID, ISACTIVE, LFT, RGT, PARTNERID, UTC_REGISTERED, CREATE_BY, UTC_CREATE_AT, WEBSITE, CATEGORY, OBS, ISMAILINGADDRESS, VATNR, REGISTRATIONNR, REGISTEREDCAPITAL, DEFAULTBANK, DEFAULTACCOUNT) VALUES (@ParentId, @IsBusiness, @Name, @Code, @PersonLastName, @Phone, @Fax, @Email, @Address, @City, @Zip, @CountryAndState, @CountryAndStateId, @IsActive, @myRight, @myRight+1, @PartnerId, CURRENT_TIMESTAMP, @CREATE_BY, @UTC_CREATE_AT, @WEBSITE, @CATEGORY, @OBS, @ISMAILINGADDRESS, @VatNr, @RegistrationNr, @RegisteredCapital, @DefaultBank, @DefaultAccount)');"
                ;

            // This stored command creates a top-level partner row with PARTNERID 0, ISACTIVE 1 and
            // LFT/RGT taken from parameters. It then sets that row's PARTNERID to its own new ID
            // and inserts an active admin user linked to it. In MySQL, LAST_INSERT_ID() still
            // returns the partner row's ID after the UPDATE, because an UPDATE generates no new
            // auto-increment value. That ID is therefore used for both PARTNERID and
            // LOCATIONPARTNERID of the user.
            dbUpdate.MiscDbUpdateScriptMySql +=
                "DELETE FROM avilysdbcommands WHERE ID='C0BC5B2F-B1E8-4A3B-B4AA-C4FF9555265D'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('C0BC5B2F-B1E8-4A3B-B4AA-C4FF9555265D', 'INSERT INTO avilyspartners (PARENTID, ISBUSINESS, NAME, PERSONLASTNAME, PHONE, FAX, EMAIL, ADDRESS, CITY, ZIP, COUNTRYANDSTATE, ISACTIVE, LFT, RGT, PARTNERID, ISMAILINGADDRESS, UTC_REGISTERED) VALUES (@ParentId, @IsBusiness, @Name, @PersonLastName, @Phone, @Fax, @Email, @Address, @City, @Zip, @CountryAndState, 1, @Lft, @Rgt, 0, 0, UTC_TIMESTAMP); UPDATE avilyspartners SET PARTNERID = LAST_INSERT_ID() WHERE ID = LAST_INSERT_ID(); INSERT INTO avilysusers (USERNAME, PWD, ISACTIVE, TITLE,  FIRSTNAME, LASTNAME, EMAIL, ISADMIN, UTC_REGISTERED, PARTNERID, LOCATIONPARTNERID, UTC_TEMPPASSEXPIRES, OLDPASS) VALUES (@UserName, @Pwd, 1, @Title,  @FirstName, @LastName, @AdminEmail, 1, UTC_TIMESTAMP, LAST_INSERT_ID(), LAST_INSERT_ID(), @UTC_Temppassexpires, @Oldpass);'); ";
            // This is the SQL Server counterpart of the root partner and admin user command.
            // SCOPE_IDENTITY() returns the identity generated by the partners INSERT, and the
            // following UPDATE produces no new identity, so the user row gets the same partner ID
            // twice. GETUTCDATE() replaces UTC_TIMESTAMP.
            dbUpdate.MiscDbUpdateScriptMsSql +=
                "DELETE FROM avilysdbcommands WHERE ID='C0BC5B2F-B1E8-4A3B-B4AA-C4FF9555265D'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('C0BC5B2F-B1E8-4A3B-B4AA-C4FF9555265D', 'INSERT INTO avilyspartners (PARENTID, ISBUSINESS, NAME, PERSONLASTNAME, PHONE, FAX, EMAIL, ADDRESS, CITY, ZIP, COUNTRYANDSTATE, ISACTIVE, LFT, RGT, PARTNERID, ISMAILINGADDRESS, UTC_REGISTERED) VALUES (@ParentId, @IsBusiness, @Name, @PersonLastName, @Phone, @Fax, @Email, @Address, @City, @Zip, @CountryAndState, 1, @Lft, @Rgt, 0, 0, GETUTCDATE() ); UPDATE avilyspartners SET PARTNERID = SCOPE_IDENTITY() WHERE ID = SCOPE_IDENTITY(); INSERT INTO avilysusers (USERNAME, PWD, ISACTIVE, TITLE,  FIRSTNAME, LASTNAME, EMAIL, ISADMIN, UTC_REGISTERED, PARTNERID, LOCATIONPARTNERID, UTC_TEMPPASSEXPIRES, OLDPASS) VALUES (@UserName, @Pwd, 1, @Title,  @FirstName, @LastName, @AdminEmail, 1, GETUTCDATE(), SCOPE_IDENTITY(), SCOPE_IDENTITY(), @UTC_Temppassexpires, @Oldpass);'); ";
            // This command appends a new top-level row, with PARENTID 0, after every existing row
            // of the partner. No shift is needed because nothing lies to the right of MAX(RGT).
            // For example, MAX(RGT) = 10 gives LFT 11 and RGT 12. If the partner has no rows yet,
            // MAX returns NULL and both new values are NULL.
            dbUpdate.MiscDbUpdateScriptMsSql +=
                "DELETE FROM avilysdbcommands WHERE ID='52840D6B-CA28-4c87-8610-2E990B5B0F35';  INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('52840D6B-CA28-4c87-8610-2E990B5B0F35', 'declare @myRight int; SELECT @myRight = MAX(RGT) FROM avilyspartners WHERE PARTNERID=@PartnerId; INSERT INTO avilyspartners (PARENTID, ISBUSINESS, NAME, PERSONLASTNAME, PHONE, FAX, EMAIL, ADDRESS, CITY, ZIP, COUNTRYANDSTATE, COUNTRYANDSTATEID, ISACTIVE, LFT, RGT, PARTNERID, LOGO, UTC_REGISTERED, CREATE_BY, UTC_CREATE_AT, WEBSITE, CATEGORY, OBS, ISMAILINGADDRESS, VATNR, REGISTRATIONNR, REGISTEREDCAPITAL, DEFAULTBANK, DEFAULTACCOUNT) VALUES (0, @IsBusiness, @Name, @PersonLastName, @Phone, @Fax, @Email, @Address, @City, @Zip, @CountryAndState, @CountryAndStateId, @IsActive, @myRight+1, @myRight+2, @PartnerId, @Logo, GETUTCDATE(), @CREATE_BY, @UTC_CREATE_AT, @WebSite, @Category, @Obs, @IsMailingAddress, @VatNr, @RegistrationNr, @RegisteredCapital, @DefaultBank, @DefaultAccount);'); ";
                
            // This is the MySQL form of the top-level append. It reads MAX(RGT) with SELECT ...
            // INTO and stamps UTC_TIMESTAMP instead of GETUTCDATE(). The LFT/RGT arithmetic is the
            // same.
            dbUpdate.MiscDbUpdateScriptMySql +=
                "DELETE FROM avilysdbcommands WHERE ID='52840D6B-CA28-4c87-8610-2E990B5B0F35';  INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('52840D6B-CA28-4c87-8610-2E990B5B0F35', 'SELECT MAX(RGT) INTO @myRight FROM avilyspartners WHERE PARTNERID=@PartnerId; INSERT INTO avilyspartners (PARENTID, ISBUSINESS, NAME, PERSONLASTNAME, PHONE, FAX, EMAIL, ADDRESS, CITY, ZIP, COUNTRYANDSTATE, COUNTRYANDSTATEID, ISACTIVE, LFT, RGT, PARTNERID, LOGO, UTC_REGISTERED, CREATE_BY, UTC_CREATE_AT, WEBSITE, CATEGORY, OBS, ISMAILINGADDRESS, VATNR, REGISTRATIONNR, REGISTEREDCAPITAL, DEFAULTBANK, DEFAULTACCOUNT) VALUES (0, @IsBusiness, @Name, @PersonLastName, @Phone, @Fax, @Email, @Address, @City, @Zip, @CountryAndState, @CountryAndStateId, @IsActive, @myRight+1, @myRight+2, @PartnerId, @Logo, UTC_TIMESTAMP, @CREATE_BY, @UTC_CREATE_AT, @WebSite, @Category, @Obs, @IsMailingAddress, @VatNr, @RegistrationNr, @RegisteredCapital, @DefaultBank, @DefaultAccount);');";

            // Ties this update to revision 44. It is the only link between the object and the
            // point in the revision sequence where it belongs.
            dbUpdate.ExecuteAtRevisionNo = 44;
            return dbUpdate;
        }

        /// <summary>
        /// Returns a new update with no table or index requirements. It re-stores the commands that
        /// update, read, delete and insert message archive rows, plus a message queue query, as one
        /// script used by both dialects.
        /// </summary>
        public static IAvilysDbUpdate BuildDbUpdate118()
        {
            IAvilysDbUpdate dbUpdate = new AvilysDbUpdate();
            #region Message Queue infrastructure

            // The ID 3B055985-0270-482E-800F-CB4054EDE5F3 is only deleted and never re-inserted,
            // so after this script no command text exists under that ID. The last command returns
            // the avilysmessagequeue rows whose UTC_NotAfter is earlier than the @UTC_NotAfter
            // parameter.
            dbUpdate.MiscDbUpdateScriptMySql = 
                " DELETE FROM avilysdbcommands WHERE ID='F5B8D84D-3044-48F3-BCE3-83D7D73E368B';  INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('F5B8D84D-3044-48F3-BCE3-83D7D73E368B', 'UPDATE avilysmessagearchive SET DELIVERYMETHOD = @DeliveryMethod, RECIPIENTS = @Recipients, CCRECIPIENTS = @CcRecipients, BCCRECIPIENTS = @BccRecipients, MESSAGESUBJECT = @MessageSubject, MESSAGEBODY = @MessageBody, UTC_NOTBEFORE = @UTC_NotBefore, UTC_NOTAFTER = @UTC_NotAfter, PRIORITY = @Priority, DELIVERYSTATUS = @DeliveryStatus, FAILUREMESSAGE = @FailureMessage, UTC_LASTATTEMPT = @UTC_LastAttempt WHERE ID = @Id'); " +
                "DELETE FROM avilysdbcommands WHERE ID='17AD9FC4-3585-4AE7-8E2A-FF4CCA0F1674';  INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('17AD9FC4-3585-4AE7-8E2A-FF4CCA0F1674', 'SELECT * FROM avilysmessagearchive WHERE ID = @Id'); " +
                "DELETE FROM avilysdbcommands WHERE ID='F13EB5BC-36B9-475F-8118-8F590E930A23';  INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('F13EB5BC-36B9-475F-8118-8F590E930A23', 'DELETE FROM avilysmessagearchive WHERE ID = @Id'); " +
                "DELETE FROM avilysdbcommands WHERE ID='3B055985-0270-482E-800F-CB4054EDE5F3';  " +
                "DELETE FROM avilysdbcommands WHERE ID='18C6E925-6E24-4EDF-B877-FAD15A8CB8BF';  INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('18C6E925-6E24-4EDF-B877-FAD15A8CB8BF', 'INSERT INTO avilysmessagearchive (PARTNERID, DELIVERYMETHOD, RECIPIENTS, CCRECIPIENTS, BCCRECIPIENTS, MESSAGESUBJECT, MESSAGEBODY, UTC_ENTERED, UTC_NOTBEFORE, UTC_NOTAFTER, PRIORITY, DELIVERYSTATUS, FAILUREMESSAGE) VALUES (@PartnerId, @DeliveryMethod, @Recipients, @CcRecipients, @BccRecipients, @MessageSubject, @MessageBody, @UTC_Entered, @UTC_NotBefore, @UTC_NotAfter, @Priority, @DeliveryStatus, @FailureMessage)'); " +
                "DELETE FROM avilysdbcommands WHERE ID='66728602-DA05-4188-ACD9-8174DDA98F23';  INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('66728602-DA05-4188-ACD9-8174DDA98F23', 'SELECT * FROM avilysmessagequeue WHERE UTC_NotAfter<@UTC_NotAfter');";

            // One text can serve both databases because every statement in it is a plain DELETE or
            // INSERT with literal values. It uses no declare, SELECT ... INTO, identity function
            // or dialect-specific date function.
            dbUpdate.MiscDbUpdateScriptMsSql = dbUpdate.MiscDbUpdateScriptMySql;
            #endregion

            // Ties this update to revision 118, the way the revision 44 update is tied to its
            // number.
            dbUpdate.ExecuteAtRevisionNo = 118;
            return dbUpdate;
        }

    }
}
