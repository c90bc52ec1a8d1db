/*
 * Builds the schema and script update objects for database revisions 35 and 42, as part of a
 * static partial class with one builder per revision. Each builder creates a new AvilysDbUpdate
 * and adds the tables the revision requires. For revision 42 it also adds columns and a foreign
 * key. It then fills separate MS SQL and MySQL script strings, sets the revision number and
 * returns the object. Most of the script text does not change business data directly: it stores
 * parameterised SQL command texts as rows in avilysdbcommands, each under a fixed ID, for other
 * code to load and run. The revision 35 commands maintain avilyspartners as a nested-set tree
 * whose LFT and RGT bounds are scoped by PARTNERID.
 */
using System;
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Module;
using Jalvorio.Oblenex.Common.Types;

namespace Jalvorio.Oblenex.Common
{
    static partial class AvilysVersionDbUpdate
    {
        // -- Build required table lists, scripts and anything else that will enable this module to validate and update its database components...

        // -- Required DB components...
        public static IAvilysDbUpdate BuildDbUpdate35()
        {
			// Revision 35 only requires that avilyspartners exist, with no column list. Its real
			// content is the stored partner and new-user commands below.
			IAvilysDbUpdate dbUpdate = new AvilysDbUpdate();

			// -- Required Tables...
            IRequiredDbTable tbavilyspartners = new RequiredDbTable("avilyspartners");

            tbavilyspartners.CreateScriptMsSql = "";
            tbavilyspartners.CreateScriptMySql = "";

			dbUpdate.RequiredDbTableList.Add(tbavilyspartners);

            // -- Various SQLs...
			dbUpdate.MiscDbUpdateScriptMsSql = "DELETE FROM avilysdbcommands WHERE ID = '440D0880-1B5D-49ca-B642-189EC7F3CBC2'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('440D0880-1B5D-49ca-B642-189EC7F3CBC2', 'declare @myRight int; declare @ParentId int; SELECT @myRight = RGT, @ParentID = PARENTID FROM avilyspartners WHERE ID=@CurrentId; UPDATE avilyspartners SET rgt = rgt + 2 WHERE PARTNERID = @PartnerId AND rgt > @myRight; UPDATE avilyspartners SET lft = lft + 2 WHERE PARTNERID = @PartnerId AND lft > @myRight; INSERT INTO avilyspartners (PARENTID, ISBUSINESS, NAME, PERSONLASTNAME, PHONE, FAX, EMAIL, ADDRESS, CITY, STATE, ZIP, COUNTRY, ISACTIVE, LFT, RGT, PARTNERID, UTC_REGISTERED, CREATE_BY, UTC_CREATE_AT, WEBSITE, CATEGORY, OBS, ISMAILINGADDRESS) VALUES (@ParentId, @IsBusiness, @Name, @PersonLastName, @Phone, @Fax, @Email, @Address, @City, @State, @Zip, @Country, @IsActive, @myRight + 1, @myRight + 2, @PartnerId, CURRENT_TIMESTAMP, @CREATE_BY, @UTC_CREATE_AT, @WEBSITE, @CATEGORY, @OBS, @ISMAILINGADDRESS);');";
			// Two commands are appended here. The first inserts a sibling before @CurrentId: it
			// reads that row's LFT into @myRight, shifts RGT values above it and LFT values at or
			// above it, and inserts at the old LFT and LFT+1. With current 2..3 under root 1..6,
			// the current node becomes 4..5, the root becomes 1..8 and the new node takes 2..3.
			// The second inserts a last child of @CurrentId by shifting every bound at or above
			// that row's RGT, so current 2..3 becomes 2..5 and the child takes 3..4.
			dbUpdate.MiscDbUpdateScriptMsSql += "DELETE FROM avilysdbcommands WHERE ID = '5305EB5D-BAA4-4fcc-A3E4-FD4B5C9BC68B'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('5305EB5D-BAA4-4fcc-A3E4-FD4B5C9BC68B', 'declare @myRight int; declare @ParentId int; SELECT @myRight = LFT, @ParentID = PARENTID FROM avilyspartners WHERE ID=@CurrentId; UPDATE avilyspartners SET rgt = rgt + 2 WHERE PARTNERID = @PartnerId AND rgt > @myRight; UPDATE avilyspartners SET lft = lft + 2 WHERE PARTNERID = @PartnerId AND lft >= @myRight; INSERT INTO avilyspartners (PARENTID, ISBUSINESS, NAME, PERSONLASTNAME, PHONE, FAX, EMAIL, ADDRESS, CITY, STATE, ZIP, COUNTRY, ISACTIVE, LFT, RGT, PARTNERID, UTC_REGISTERED, CREATE_BY, UTC_CREATE_AT, WEBSITE, CATEGORY, OBS, ISMAILINGADDRESS) VALUES (@ParentId, @IsBusiness, @Name, @PersonLastName, @Phone, @Fax, @Email, @Address, @City, @State, @Zip, @Country, @IsActive, @myRight, @myRight+1, @PartnerId, CURRENT_TIMESTAMP, @CREATE_BY, @UTC_CREATE_AT, @WEBSITE, @CATEGORY, @OBS, @ISMAILINGADDRESS);');DELETE FROM avilysdbcommands WHERE ID = '45F5F3F8-9E20-4142-B9DC-DB1ACC8EC96F'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('45F5F3F8-9E20-4142-B9DC-DB1ACC8EC96F', 'declare @myRight int; SELECT @myRight = RGT FROM avilyspartners WHERE ID=@CurrentId; UPDATE avilyspartners SET rgt = rgt + 2 WHERE PARTNERID = @PartnerId AND rgt >= @myRight; UPDATE avilyspartners SET lft = lft + 2 WHERE PARTNERID = @PartnerId AND lft >= @myRight; INSERT INTO avilyspartners (PARENTID, ISBUSINESS, NAME, PERSONLASTNAME, PHONE, FAX, EMAIL, ADDRESS, CITY, STATE, ZIP, COUNTRY, ISACTIVE, LFT, RGT, PARTNERID, UTC_REGISTERED, CREATE_BY, UTC_CREATE_AT, WEBSITE, CATEGORY, OBS, ISMAILINGADDRESS) VALUES (@ParentId, @IsBusiness, @Name, @PersonLastName, @Phone, @Fax, @Email, @Address, @City, @State, @Zip, @Country, @IsActive, @myRight, @myRight+1, @PartnerId, CURRENT_TIMESTAMP, @CREATE_BY, @UTC_CREATE_AT, @WEBSITE, @CATEGORY, @OBS, @ISMAILINGADDRESS);');";

			// The MySQL text stores the same three commands under the same IDs. It reads values
			// with SELECT ... INTO session variables instead of declared locals, and its inserted
			// bounds and shift conditions match the MS SQL versions.
			dbUpdate.MiscDbUpdateScriptMySql = "DELETE FROM avilysdbcommands WHERE ID = '440D0880-1B5D-49ca-B642-189EC7F3CBC2'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('440D0880-1B5D-49ca-B642-189EC7F3CBC2', 'SELECT RGT, PARENTID into @myRight, @ParentID FROM avilyspartners WHERE ID=@CurrentId; UPDATE avilyspartners SET rgt = rgt + 2 WHERE PARTNERID = @PartnerId AND rgt > @myRight; UPDATE avilyspartners SET lft = lft + 2 WHERE PARTNERID = @PartnerId AND lft > @myRight; INSERT INTO avilyspartners (PARENTID, ISBUSINESS, NAME, PERSONLASTNAME, PHONE, FAX, EMAIL, ADDRESS, CITY, STATE, ZIP, COUNTRY, ISACTIVE, LFT, RGT, PARTNERID, UTC_REGISTERED, CREATE_BY, UTC_CREATE_AT, WEBSITE, CATEGORY, OBS, ISMAILINGADDRESS) VALUES (@ParentId, @IsBusiness, @Name, @PersonLastName, @Phone, @Fax, @Email, @Address, @City, @State, @Zip, @Country, @IsActive, @myRight+1, @myRight+2, @PartnerId, CURRENT_TIMESTAMP, @CREATE_BY, @UTC_CREATE_AT, @WEBSITE, @CATEGORY, @OBS, @ISMAILINGADDRESS);');DELETE FROM avilysdbcommands WHERE ID = '5305EB5D-BAA4-4fcc-A3E4-FD4B5C9BC68B'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('5305EB5D-BAA4-4fcc-A3E4-FD4B5C9BC68B', 'SELECT LFT, PARENTID into @myRight, @ParentID FROM avilyspartners WHERE ID=@CurrentId; UPDATE avilyspartners SET rgt = rgt + 2 WHERE PARTNERID = @PartnerId AND rgt > @myRight; UPDATE avilyspartners SET lft = lft + 2 WHERE PARTNERID = @PartnerId AND lft >= @myRight; INSERT INTO avilyspartners (PARENTID, ISBUSINESS, NAME, PERSONLASTNAME, PHONE, FAX, EMAIL, ADDRESS, CITY, STATE, ZIP, COUNTRY, ISACTIVE, LFT, RGT, PARTNERID, UTC_REGISTERED, CREATE_BY, UTC_CREATE_AT, WEBSITE, CATEGORY, OBS, ISMAILINGADDRESS) VALUES (@ParentId, @IsBusiness, @Name, @PersonLastName, @Phone, @Fax, @Email, @Address, @City, @State, @Zip, @Country, @IsActive, @myRight,   @myRight+1, @PartnerId, CURRENT_TIMESTAMP, @CREATE_BY, @UTC_CREATE_AT, @WEBSITE, @CATEGORY, @OBS, @ISMAILINGADDRESS);');DELETE FROM avilysdbcommands WHERE ID = '45F5F3F8-9E20-4142-B9DC-DB1ACC8EC96F'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('45F5F3F8-9E20-4142-B9DC-DB1ACC8EC96F', 'SELECT RGT, LFT      into @myRight, @anyukad  FROM avilyspartners WHERE ID=@CurrentId; UPDATE avilyspartners SET rgt = rgt + 2 WHERE PARTNERID = @PartnerId AND rgt >= @myRight; UPDATE avilyspartners SET lft = lft + 2 WHERE PARTNERID = @PartnerId AND lft >= @myRight; INSERT INTO avilyspartners (PARENTID, ISBUSINESS, NAME, PERSONLASTNAME, PHONE, FAX, EMAIL, ADDRESS, CITY, STATE, ZIP, COUNTRY, ISACTIVE, LFT, RGT, PARTNERID, UTC_REGISTERED, CREATE_BY, UTC_CREATE_AT, WEBSITE, CATEGORY, OBS, ISMAILINGADDRESS) VALUES (@ParentId, @IsBusiness, @Name, @PersonLastName, @Phone, @Fax, @Email, @Address, @City, @State, @Zip, @Country, @IsActive, @myRight,   @myRight+1, @PartnerId, CURRENT_TIMESTAMP, @CREATE_BY, @UTC_CREATE_AT, @WEBSITE, @CATEGORY, @OBS, @ISMAILINGADDRESS);');";

            // -- Patching in special commands for new user
            dbUpdate.MiscDbUpdateScriptMySql += "DELETE FROM avilysdbcommands WHERE ID='C0BC5B2F-B1E8-4A3B-B4AA-C4FF9555265D'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('C0BC5B2F-B1E8-4A3B-B4AA-C4FF9555265D', 'INSERT INTO avilyspartners (PARENTID, ISBUSINESS, NAME, PERSONLASTNAME, PHONE, FAX, EMAIL, ADDRESS, CITY, STATE, ZIP, COUNTRY, ISACTIVE, LFT, RGT, PARTNERID, ISMAILINGADDRESS, UTC_REGISTERED) VALUES (@ParentId, @IsBusiness, @Name, @PersonLastName, @Phone, @Fax, @Email, @Address, @City, @State, @Zip, @Country, 1, @Lft, @Rgt, 0, 0, UTC_TIMESTAMP); UPDATE avilyspartners SET PARTNERID = LAST_INSERT_ID() WHERE ID = LAST_INSERT_ID(); INSERT INTO avilysusers (USERNAME, PWD, ISACTIVE, TITLE,  FIRSTNAME, LASTNAME, EMAIL, ISADMIN, UTC_REGISTERED, PARTNERID, LOCATIONPARTNERID, UTC_TEMPPASSEXPIRES, OLDPASS) VALUES (@UserName, @Pwd, 1, @Title,  @FirstName, @LastName, @AdminEmail, 1, UTC_TIMESTAMP, LAST_INSERT_ID(), LAST_INSERT_ID(), @UTC_Temppassexpires, @Oldpass);'); ";
            // This command creates a new account's root partner and its admin user in one step.
            // The partner row is inserted as active with PARTNERID 0 and caller-supplied LFT and
            // RGT, then updated so its PARTNERID equals its own new identity. The user is then
            // inserted as an active admin, with PARTNERID and LOCATIONPARTNERID both set to that
            // identity. The MySQL version above does the same with LAST_INSERT_ID and
            // UTC_TIMESTAMP; a plain UPDATE leaves LAST_INSERT_ID unchanged, so the user insert
            // still sees the partner's ID.
            dbUpdate.MiscDbUpdateScriptMsSql += "DELETE FROM avilysdbcommands WHERE ID='C0BC5B2F-B1E8-4A3B-B4AA-C4FF9555265D'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('C0BC5B2F-B1E8-4A3B-B4AA-C4FF9555265D', 'INSERT INTO avilyspartners (PARENTID, ISBUSINESS, NAME, PERSONLASTNAME, PHONE, FAX, EMAIL, ADDRESS, CITY, STATE, ZIP, COUNTRY, ISACTIVE, LFT, RGT, PARTNERID, ISMAILINGADDRESS, UTC_REGISTERED) VALUES (@ParentId, @IsBusiness, @Name, @PersonLastName, @Phone, @Fax, @Email, @Address, @City, @State, @Zip, @Country, 1, @Lft, @Rgt, 0, 0, GETUTCDATE() ); UPDATE avilyspartners SET PARTNERID = SCOPE_IDENTITY() WHERE ID = SCOPE_IDENTITY(); INSERT INTO avilysusers (USERNAME, PWD, ISACTIVE, TITLE,  FIRSTNAME, LASTNAME, EMAIL, ISADMIN, UTC_REGISTERED, PARTNERID, LOCATIONPARTNERID, UTC_TEMPPASSEXPIRES, OLDPASS) VALUES (@UserName, @Pwd, 1, @Title,  @FirstName, @LastName, @AdminEmail, 1, GETUTCDATE(), SCOPE_IDENTITY(), SCOPE_IDENTITY(), @UTC_Temppassexpires, @Oldpass);'); ";
            // This command appends a top-level node (PARENTID 0) after every existing row of
            // @PartnerId, without shifting anything. It takes the largest RGT for that partner and
            // inserts at MAX+1 and MAX+2, so a tree whose largest RGT is 10 gets the new node at
            // 11..12. If no row has that PARTNERID, MAX returns NULL and so do both bounds.
            dbUpdate.MiscDbUpdateScriptMsSql += "DELETE FROM avilysdbcommands WHERE ID='52840D6B-CA28-4c87-8610-2E990B5B0F35';  INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('52840D6B-CA28-4c87-8610-2E990B5B0F35', 'declare @myRight int; SELECT @myRight = MAX(RGT) FROM avilyspartners WHERE PARTNERID=@PartnerId; INSERT INTO avilyspartners (PARENTID, ISBUSINESS, NAME, PERSONLASTNAME, PHONE, FAX, EMAIL, ADDRESS, CITY, STATE, ZIP, COUNTRY, ISACTIVE, LFT, RGT, PARTNERID, LOGO, UTC_REGISTERED, CREATE_BY, UTC_CREATE_AT, WEBSITE, CATEGORY, OBS, ISMAILINGADDRESS) VALUES (0, @IsBusiness, @Name, @PersonLastName, @Phone, @Fax, @Email, @Address, @City, @State, @Zip, @Country, @IsActive, @myRight+1, @myRight+2, @PartnerId, @Logo, GETUTCDATE(), @CREATE_BY, @UTC_CREATE_AT, @WebSite, @Category, @Obs, @IsMailingAddress);'); ";
            // The MySQL version reads the maximum with SELECT MAX(RGT) INTO a session variable and
            // uses UTC_TIMESTAMP where the MS SQL text uses GETUTCDATE().
            dbUpdate.MiscDbUpdateScriptMySql += "DELETE FROM avilysdbcommands WHERE ID='52840D6B-CA28-4c87-8610-2E990B5B0F35';  INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('52840D6B-CA28-4c87-8610-2E990B5B0F35', 'SELECT MAX(RGT) INTO @myRight FROM avilyspartners WHERE PARTNERID=@PartnerId; INSERT INTO avilyspartners (PARENTID, ISBUSINESS, NAME, PERSONLASTNAME, PHONE, FAX, EMAIL, ADDRESS, CITY, STATE, ZIP, COUNTRY, ISACTIVE, LFT, RGT, PARTNERID, LOGO, UTC_REGISTERED, CREATE_BY, UTC_CREATE_AT, WEBSITE, CATEGORY, OBS, ISMAILINGADDRESS) VALUES (0, @IsBusiness, @Name, @PersonLastName, @Phone, @Fax, @Email, @Address, @City, @State, @Zip, @Country, @IsActive, @myRight+1, @myRight+2, @PartnerId, @Logo, UTC_TIMESTAMP, @CREATE_BY, @UTC_CREATE_AT, @WebSite, @Category, @Obs, @IsMailingAddress);');";

			// -- Script version...
			dbUpdate.ExecuteAtRevisionNo = 35;

			// The returned object carries revision 35 together with its single required table and
			// both script strings.
			return dbUpdate;
        }

        /// <summary>
        /// Builds the revision 42 update. It adds avilysactionlogs with seven columns and a foreign
        /// key to avilyspartners, adds avilysmodules with a MODULENAME column, and stores three
        /// commands: one inserts users, and two insert or update module rows.
        /// </summary>
        public static IAvilysDbUpdate BuildDbUpdate42()
        {
            IAvilysDbUpdate dbUpdate = new AvilysDbUpdate();

            // -- Required Tables...
            IRequiredDbTable tbavilysactionlogs = new RequiredDbTable("avilysactionlogs");

            // -- Required Columns for avilysactionlogs ...

            tbavilysactionlogs.RequiredDbFieldList.Add(new RequiredDbField("ID", AvilysDbType.BigInt, true, true));
            tbavilysactionlogs.RequiredDbFieldList.Add(new RequiredDbField("USERID", AvilysDbType.BigInt, false, true));
            // Columns given a length are NVarChar, such as MODULEGUID with 64 and USERACTION with
            // 16. DESCRIPTION uses Clob and is given no length.
            tbavilysactionlogs.RequiredDbFieldList.Add(new RequiredDbField("MODULEGUID", AvilysDbType.NVarChar, 64));
            tbavilysactionlogs.RequiredDbFieldList.Add(new RequiredDbField("UTC_DATEOF", AvilysDbType.DateTime, false, true));
            tbavilysactionlogs.RequiredDbFieldList.Add(new RequiredDbField("USERACTION", AvilysDbType.NVarChar, 16, false, true));
            tbavilysactionlogs.RequiredDbFieldList.Add(new RequiredDbField("DESCRIPTION", AvilysDbType.Clob));
            // PARTNERID is the column that the foreign key below links to avilyspartners.ID.
            tbavilysactionlogs.RequiredDbFieldList.Add(new RequiredDbField("PARTNERID", AvilysDbType.BigInt, false, true));

            tbavilysactionlogs.CreateScriptMsSql = "";
            tbavilysactionlogs.CreateScriptMySql = "";

            // The table is added before the foreign key is built. The key takes its source table
            // name from tbavilysactionlogs.DbTableName, so the two cannot drift apart, and Cascade
            // is given for both of its events.
            dbUpdate.RequiredDbTableList.Add(tbavilysactionlogs);

            // -- Required Foreign Keys for avilysactionlogs...

            dbUpdate.RequiredDbForeignKeyList.Add(new RequiredDbForeignKey(tbavilysactionlogs.DbTableName, "PARTNERID", "avilyspartners", "ID", "fk_avilysactionlogs_avilyspartners_1", ForeignKeyEvent.Cascade, ForeignKeyEvent.Cascade));

            // -- Required Tables...
            IRequiredDbTable tbavilysmodules = new RequiredDbTable("avilysmodules");

            // -- Required Columns for avilysmodules...

            tbavilysmodules.RequiredDbFieldList.Add(new RequiredDbField("MODULENAME", AvilysDbType.NVarChar, 256, false));

            // The module commands below also write MODULEID and MODULEDBVERSION, but only
            // MODULENAME, with length 256, appears among this revision's listed columns.
            dbUpdate.RequiredDbTableList.Add(tbavilysmodules);

            // Three commands are stored with the same DELETE-then-INSERT pattern. The first
            // inserts an avilysusers row whose flags, partner and location come from parameters
            // and whose UTC_REGISTERED is CURRENT_TIMESTAMP. The second updates a module's version
            // and name by MODULEID, and the third inserts a new module row. The script is assigned
            // with = rather than +=, so it starts a new string on this object.
            dbUpdate.MiscDbUpdateScriptMsSql = "DELETE FROM avilysdbcommands WHERE ID='862B45C0-67C8-47B5-B356-66DD7B8573B0'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('862B45C0-67C8-47B5-B356-66DD7B8573B0', 'INSERT INTO avilysusers (USERNAME, PWD, ISACTIVE, TITLE,  FIRSTNAME, LASTNAME, EMAIL, ISADMIN, UTC_REGISTERED, PARTNERID, LOCATIONPARTNERID, UTC_TEMPPASSEXPIRES, OLDPASS) VALUES (@UserName, @Pwd, @IsActive, @Title,  @FirstName, @LastName, @Email, @IsAdmin, CURRENT_TIMESTAMP, @PartnerId, @LocationPartnerId, @UTC_Temppassexpires, @Oldpass)');" +
                                          "DELETE FROM avilysdbcommands WHERE ID='57C8E8F2-A66B-4CEF-AD52-CED11FF4A6A2'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('57C8E8F2-A66B-4CEF-AD52-CED11FF4A6A2', 'UPDATE avilysmodules SET MODULEDBVERSION = @ModuleDbVersion, MODULENAME=@ModuleName WHERE MODULEID = @ModuleId');" +
                                          "DELETE FROM avilysdbcommands WHERE ID='EBD89E13-03A2-4EF6-8C7B-B60A57F7BBB4'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('EBD89E13-03A2-4EF6-8C7B-B60A57F7BBB4', 'INSERT INTO avilysmodules (MODULEID, MODULEDBVERSION, MODULENAME) VALUES (@ModuleId, @ModuleDbVersion, @ModuleName)');";

            // MySQL reuses the same string because none of these three commands declares variables
            // or calls a dialect-specific date function; CURRENT_TIMESTAMP is standard SQL.
            dbUpdate.MiscDbUpdateScriptMySql = dbUpdate.MiscDbUpdateScriptMsSql;

            // -- Script version...
            dbUpdate.ExecuteAtRevisionNo = 42;

            // The returned object carries revision 42 with its two tables, one foreign key and the
            // shared script text.
            return dbUpdate;
        }
    }
}
