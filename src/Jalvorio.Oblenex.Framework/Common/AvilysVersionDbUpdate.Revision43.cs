/*
 * Builds the database update tagged as revision 43 for partners. It lists columns that the
 * avilyspartnerdetails and avilyspartners tables must have, then composes two script strings, one
 * in T-SQL and one in MySQL syntax, that replace rows of avilysdbcommands, a table of SQL command
 * texts keyed by GUID. Shared statements are written once into the T-SQL script and copied to the
 * MySQL one. The tree-insert and code-numbering commands are then appended to each script in its
 * own dialect. The method only fills and returns the update object and runs no SQL itself.
 */
using Jalvorio.Oblenex.Module;
using Jalvorio.Oblenex.Common.Types;

namespace Jalvorio.Oblenex.Common
{
    static partial class AvilysVersionDbUpdate
    {
        #region Update 43
        /// <summary>
        /// Fills a fresh update object step by step. The order of the script assignments matters
        /// because the MySQL script is copied from the T-SQL one partway through.
        /// </summary>
        public static Jalvorio.Oblenex.Common.Interfaces.IAvilysDbUpdate BuildDbUpdate43()
        {
            Jalvorio.Oblenex.Common.Interfaces.IAvilysDbUpdate MyUpdate = new AvilysDbUpdate();

            // Three VarChar columns with lengths 32, 24 and 32 are listed for the details table,
            // and the stored command texts below read and write them by these names.
            Jalvorio.Oblenex.Common.Interfaces.IRequiredDbTable partnerDetailsTable = new RequiredDbTable("avilyspartnerdetails");
            partnerDetailsTable.RequiredDbFieldList.Add(new RequiredDbField("DEFAULTBANK", AvilysDbType.VarChar, 32));
            partnerDetailsTable.RequiredDbFieldList.Add(new RequiredDbField("DEFAULTACCOUNT", AvilysDbType.VarChar, 24));
            partnerDetailsTable.RequiredDbFieldList.Add(new RequiredDbField("REGISTEREDCAPITAL", AvilysDbType.VarChar, 32));
            MyUpdate.RequiredDbTableList.Add(partnerDetailsTable);

            // CODE is listed as Int, which the numbering command relies on when it takes MAX(CODE)
            // and adds one.
            Jalvorio.Oblenex.Common.Interfaces.IRequiredDbTable partnerTable = new RequiredDbTable("avilyspartners");
            partnerTable.RequiredDbFieldList.Add(new RequiredDbField("CODE", AvilysDbType.Int));
            MyUpdate.RequiredDbTableList.Add(partnerTable);

            // Each command is deleted by its GUID before it is inserted again, so running the
            // script a second time replaces the text instead of adding a second row with that ID.
            // These six commands read, add, change and remove partner details, read details by
            // partner, and change a partner row.
            MyUpdate.MiscDbUpdateScriptMsSql = "DELETE FROM avilysdbcommands WHERE ID='D2D4BC40-A71E-4E70-939A-2DF71CC5516E'; "
                + "INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('D2D4BC40-A71E-4E70-939A-2DF71CC5516E', 'SELECT * FROM avilyspartnerdetails WHERE ID = @Id');"
                + "DELETE FROM avilysdbcommands WHERE ID='446EE0C6-66EA-4CEE-B6E2-8D84A9CDC8E4'; "
                + "INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('446EE0C6-66EA-4CEE-B6E2-8D84A9CDC8E4', 'INSERT INTO avilyspartnerdetails (PARTNERID, CUI, J, DEFAULTBANK, DEFAULTACCOUNT, COUNTRYANDSTATE, COUNTRYANDSTATEID, REGISTEREDCAPITAL) VALUES (@PartnerId, @Cui, @J, @DEFAULTBANK, @DEFAULTACCOUNT, @COUNTRYANDSTATE, @COUNTRYANDSTATEID, @REGISTEREDCAPITAL)');"
                + "DELETE FROM avilysdbcommands WHERE ID='AE4D4E3A-E4CC-46AA-9990-6F7722527A67'; "
                + "INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('AE4D4E3A-E4CC-46AA-9990-6F7722527A67', 'UPDATE avilyspartnerdetails SET CUI = @Cui, J = @J, DEFAULTBANK = @DefaultBank, DEFAULTACCOUNT = @DefaultAccount, COUNTRYANDSTATE = @CountryAndState, COUNTRYANDSTATEID = @CountryAndStateId, REGISTEREDCAPITAL = @RegisteredCapital WHERE ID = @Id');"
                + "DELETE FROM avilysdbcommands WHERE ID='2C4AE193-8941-4131-9BCC-69C582DEE0E2'; "
                + "INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('2C4AE193-8941-4131-9BCC-69C582DEE0E2', 'DELETE FROM avilyspartnerdetails WHERE ID = @Id');"
                + "DELETE FROM avilysdbcommands WHERE ID='DDF05681-12C7-48A8-BAF8-D8D33D858AF4'; "
                + "INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('DDF05681-12C7-48A8-BAF8-D8D33D858AF4', 'SELECT * FROM avilyspartnerdetails WHERE PARTNERID = @PartnerId');"
                + "DELETE FROM avilysdbcommands WHERE ID = '61903440-CEDA-4662-87ED-EF1947AD3104'; "
                + "INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('61903440-CEDA-4662-87ED-EF1947AD3104', " +
                "'UPDATE avilyspartners SET ISBUSINESS = @IsBusiness, NAME = @Name, " +
                "CODE = @Code, PERSONLASTNAME = @PersonLastName, PHONE = @Phone, FAX = @Fax, EMAIL = @Email, ADDRESS = @Address, " +
                "CITY = @City, ZIP = @Zip, COUNTRYANDSTATE = @CountryAndState, COUNTRYANDSTATEID = @CountryAndStateId, ISACTIVE = @IsActive, LOGO=@Logo, " +
                "MODIF_BY = @MODIF_BY, UTC_MODIF_AT = @UTC_MODIF_AT, WEBSITE = @WebSite, CATEGORY = @Category, OBS = @Obs, ISMAILINGADDRESS = @IsMailingAddress WHERE ID = @Id;'); ";

            // Copies the script as it stands, so the shared commands go into both dialects.
            // Anything added to the T-SQL script after this line is not copied, and moving this
            // line below the appends would give MySQL the T-SQL variants.
            MyUpdate.MiscDbUpdateScriptMySql = MyUpdate.MiscDbUpdateScriptMsSql;

            // Stores a command that inserts a sibling right after the row @CurrentId in a
            // nested-set tree kept in LFT and RGT within one PARTNERID. It reads that row's RGT
            // and PARENTID, raises every bound above RGT by 2, and gives the new row RGT + 1 and
            // RGT + 2. Example: current row 2..3 under parent 1..6; the parent becomes 1..8 and
            // the new row takes 4..5.
            MyUpdate.MiscDbUpdateScriptMsSql += "DELETE FROM avilysdbcommands WHERE ID = '440D0880-1B5D-49ca-B642-189EC7F3CBC2'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('440D0880-1B5D-49ca-B642-189EC7F3CBC2', 'declare @myRight int; declare @ParentId int; SELECT @myRight = RGT, @ParentID = PARENTID FROM avilyspartners WHERE ID=@CurrentId; UPDATE avilyspartners SET rgt = rgt + 2 WHERE PARTNERID = @PartnerId AND rgt > @myRight; UPDATE avilyspartners SET lft = lft + 2 WHERE PARTNERID = @PartnerId AND lft > @myRight; INSERT INTO avilyspartners (PARENTID, ISBUSINESS, NAME, CODE, PERSONLASTNAME, PHONE, FAX, EMAIL, ADDRESS, CITY, STATE, ZIP, COUNTRY, ISACTIVE, LFT, RGT, PARTNERID, UTC_REGISTERED, CREATE_BY, UTC_CREATE_AT, WEBSITE, CATEGORY, OBS, ISMAILINGADDRESS) VALUES (@ParentId, @IsBusiness, @Name, @Code, @PersonLastName, @Phone, @Fax, @Email, @Address, @City, @State, @Zip, @Country, @IsActive, @myRight + 1, @myRight + 2, @PartnerId, CURRENT_TIMESTAMP, @CREATE_BY, @UTC_CREATE_AT, @WEBSITE, @CATEGORY, @OBS, @ISMAILINGADDRESS);');";
            // Inserts a sibling before @CurrentId. That row's LFT is read into @myRight, bounds
            // from that LFT upward shift by 2, and the new row takes LFT and LFT + 1. Example:
            // current row 2..3 becomes 4..5, its parent 1..6 becomes 1..8, and the new row takes
            // 2..3.
            MyUpdate.MiscDbUpdateScriptMsSql += "DELETE FROM avilysdbcommands WHERE ID = '5305EB5D-BAA4-4fcc-A3E4-FD4B5C9BC68B'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('5305EB5D-BAA4-4fcc-A3E4-FD4B5C9BC68B', 'declare @myRight int; declare @ParentId int; SELECT @myRight = LFT, @ParentID = PARENTID FROM avilyspartners WHERE ID=@CurrentId; UPDATE avilyspartners SET rgt = rgt + 2 WHERE PARTNERID = @PartnerId AND rgt > @myRight; UPDATE avilyspartners SET lft = lft + 2 WHERE PARTNERID = @PartnerId AND lft >= @myRight; INSERT INTO avilyspartners (PARENTID, ISBUSINESS, NAME, CODE, PERSONLASTNAME, PHONE, FAX, EMAIL, ADDRESS, CITY, STATE, ZIP, COUNTRY, ISACTIVE, LFT, RGT, PARTNERID, UTC_REGISTERED, CREATE_BY, UTC_CREATE_AT, WEBSITE, CATEGORY, OBS, ISMAILINGADDRESS) VALUES (@ParentId, @IsBusiness, @Name, @Code, @PersonLastName, @Phone, @Fax, @Email, @Address, @City, @State, @Zip, @Country, @IsActive, @myRight, @myRight+1, @PartnerId, CURRENT_TIMESTAMP, @CREATE_BY, @UTC_CREATE_AT, @WEBSITE, @CATEGORY, @OBS, @ISMAILINGADDRESS)');";
            // Inserts a last child of @CurrentId. It uses that row's RGT and shifts bounds from
            // RGT upward, so the current row's own RGT grows by 2, and the new row takes the old
            // RGT and RGT + 1. The parent comes from the @ParentId parameter rather than being
            // read from the row. Example: current row 1..2 becomes 1..4 and the child gets 2..3.
            MyUpdate.MiscDbUpdateScriptMsSql += "DELETE FROM avilysdbcommands WHERE ID = '45F5F3F8-9E20-4142-B9DC-DB1ACC8EC96F'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('45F5F3F8-9E20-4142-B9DC-DB1ACC8EC96F', 'declare @myRight int; SELECT @myRight = RGT FROM avilyspartners WHERE ID=@CurrentId; UPDATE avilyspartners SET rgt = rgt + 2 WHERE PARTNERID = @PartnerId AND rgt >= @myRight; UPDATE avilyspartners SET lft = lft + 2 WHERE PARTNERID = @PartnerId AND lft >= @myRight; INSERT INTO avilyspartners (PARENTID, ISBUSINESS, NAME, CODE, PERSONLASTNAME, PHONE, FAX, EMAIL, ADDRESS, CITY, STATE, ZIP, COUNTRY, ISACTIVE, LFT, RGT, PARTNERID, UTC_REGISTERED, CREATE_BY, UTC_CREATE_AT, WEBSITE, CATEGORY, OBS, ISMAILINGADDRESS) VALUES (@ParentId, @IsBusiness, @Name, @Code, @PersonLastName, @Phone, @Fax, @Email, @Address, @City, @State, @Zip, @Country, @IsActive, @myRight, @myRight+1, @PartnerId, CURRENT_TIMESTAMP, @CREATE_BY, @UTC_CREATE_AT, @WEBSITE, @CATEGORY, @OBS, @ISMAILINGADDRESS)');";
            // Assigns the next CODE within one PARTNERID. The code is never below @MinimumCode +
            // 1. Example: max 7 with minimum 100 gives 101, and max 150 gives 151. If no row has a
            // CODE, MAX returns NULL. ISNULL then uses @MinimumCode, so the first CODE is
            // @MinimumCode + 1.
            MyUpdate.MiscDbUpdateScriptMsSql += "DELETE FROM avilysdbcommands WHERE ID = '27F9A912-4BB7-47FC-AB4B-92455A522E98'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('27F9A912-4BB7-47FC-AB4B-92455A522E98', 'BEGIN TRAN;declare @MaxCode int; SELECT @MaxCode = ISNULL(MAX(CODE), @MinimumCode) FROM avilyspartners WHERE PARTNERID=@PartnerId; SELECT @MaxCode = CASE WHEN @MaxCode < @MinimumCode THEN @MinimumCode ELSE @MaxCode END; UPDATE avilyspartners SET CODE = @MaxCode+1 WHERE ID = @Id; COMMIT TRAN;');";

            // MySQL form of the insert-after-sibling command. SELECT ... INTO session variables
            // takes the place of the T-SQL DECLARE and assignment, and the GUID matches so each
            // dialect stores its own text under one ID.
            MyUpdate.MiscDbUpdateScriptMySql += "DELETE FROM avilysdbcommands WHERE ID = '440D0880-1B5D-49ca-B642-189EC7F3CBC2'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('440D0880-1B5D-49ca-B642-189EC7F3CBC2', 'SELECT RGT, PARENTID into @myRight, @ParentID FROM avilyspartners WHERE ID=@CurrentId; UPDATE avilyspartners SET rgt = rgt + 2 WHERE PARTNERID = @PartnerId AND rgt > @myRight; UPDATE avilyspartners SET lft = lft + 2 WHERE PARTNERID = @PartnerId AND lft > @myRight; INSERT INTO avilyspartners (PARENTID, ISBUSINESS, NAME, CODE, PERSONLASTNAME, PHONE, FAX, EMAIL, ADDRESS, CITY, STATE, ZIP, COUNTRY, ISACTIVE, LFT, RGT, PARTNERID, UTC_REGISTERED, CREATE_BY, UTC_CREATE_AT, WEBSITE, CATEGORY, OBS, ISMAILINGADDRESS) VALUES (@ParentId, @IsBusiness, @Name, @Code, @PersonLastName, @Phone, @Fax, @Email, @Address, @City, @State, @Zip, @Country, @IsActive, @myRight + 1, @myRight + 2, @PartnerId, CURRENT_TIMESTAMP, @CREATE_BY, @UTC_CREATE_AT, @WEBSITE, @CATEGORY, @OBS, @ISMAILINGADDRESS);');";
            // MySQL form of the insert-before-sibling command, again reading LFT into @myRight.
            MyUpdate.MiscDbUpdateScriptMySql += "DELETE FROM avilysdbcommands WHERE ID = '5305EB5D-BAA4-4fcc-A3E4-FD4B5C9BC68B'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('5305EB5D-BAA4-4fcc-A3E4-FD4B5C9BC68B', 'SELECT LFT, PARENTID into @myRight, @ParentID FROM avilyspartners WHERE ID=@CurrentId; UPDATE avilyspartners SET rgt = rgt + 2 WHERE PARTNERID = @PartnerId AND rgt > @myRight; UPDATE avilyspartners SET lft = lft + 2 WHERE PARTNERID = @PartnerId AND lft >= @myRight; INSERT INTO avilyspartners (PARENTID, ISBUSINESS, NAME, CODE, PERSONLASTNAME, PHONE, FAX, EMAIL, ADDRESS, CITY, STATE, ZIP, COUNTRY, ISACTIVE, LFT, RGT, PARTNERID, UTC_REGISTERED, CREATE_BY, UTC_CREATE_AT, WEBSITE, CATEGORY, OBS, ISMAILINGADDRESS) VALUES (@ParentId, @IsBusiness, @Name, @Code, @PersonLastName, @Phone, @Fax, @Email, @Address, @City, @State, @Zip, @Country, @IsActive, @myRight, @myRight+1, @PartnerId, CURRENT_TIMESTAMP, @CREATE_BY, @UTC_CREATE_AT, @WEBSITE, @CATEGORY, @OBS, @ISMAILINGADDRESS)');";
            // MySQL form of the insert-as-last-child command. Only RGT is selected, so @ParentId
            // still comes from the caller.
            MyUpdate.MiscDbUpdateScriptMySql += "DELETE FROM avilysdbcommands WHERE ID = '45F5F3F8-9E20-4142-B9DC-DB1ACC8EC96F'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('45F5F3F8-9E20-4142-B9DC-DB1ACC8EC96F', 'SELECT RGT into @myRight FROM avilyspartners WHERE ID=@CurrentId; UPDATE avilyspartners SET rgt = rgt + 2 WHERE PARTNERID = @PartnerId AND rgt >= @myRight; UPDATE avilyspartners SET lft = lft + 2 WHERE PARTNERID = @PartnerId AND lft >= @myRight; INSERT INTO avilyspartners (PARENTID, ISBUSINESS, NAME, CODE, PERSONLASTNAME, PHONE, FAX, EMAIL, ADDRESS, CITY, STATE, ZIP, COUNTRY, ISACTIVE, LFT, RGT, PARTNERID, UTC_REGISTERED, CREATE_BY, UTC_CREATE_AT, WEBSITE, CATEGORY, OBS, ISMAILINGADDRESS) VALUES (@ParentId, @IsBusiness, @Name, @Code, @PersonLastName, @Phone, @Fax, @Email, @Address, @City, @State, @Zip, @Country, @IsActive, @myRight, @myRight+1, @PartnerId, CURRENT_TIMESTAMP, @CREATE_BY, @UTC_CREATE_AT, @WEBSITE, @CATEGORY, @OBS, @ISMAILINGADDRESS)');";
            // Same numbering rule as the T-SQL command. A NULL maximum is replaced by
            // @MinimumCode through IFNULL.
            MyUpdate.MiscDbUpdateScriptMySql += "DELETE FROM avilysdbcommands WHERE ID = '27F9A912-4BB7-47FC-AB4B-92455A522E98'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('27F9A912-4BB7-47FC-AB4B-92455A522E98', 'SELECT IFNULL(MAX(CODE), @MinimumCode) into @MaxCode FROM avilyspartners WHERE PARTNERID = @PartnerID; SELECT CASE @MaxCode < @MinimumCode WHEN true THEN @MinimumCode ELSE @MaxCode END into @MaxCode; UPDATE avilyspartners SET CODE = @MaxCode+1 WHERE ID = @Id; COMMIT;');";

            // Marks the update with revision number 43 before handing back the filled object.
            MyUpdate.ExecuteAtRevisionNo = 43;

            return MyUpdate;
        }
        #endregion
    }
}
