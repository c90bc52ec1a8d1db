/*
 * Builds database updates, one static factory per revision from 120 to 173, each returning an
 * AvilysDbUpdate filled in the same way. A factory may list required tables with their columns,
 * primary keys and indexes. It then sets two SQL scripts, one for MySQL and one for SQL Server,
 * and tags the result with its revision number. Most script text maintains rows of
 * avilysdbcommands: each stored command is deleted by its ID and then inserted again, so rerunning
 * a script leaves one row per ID instead of adding duplicates. Several stored commands keep
 * partner rows as a nested set through LFT and RGT bounds, scoped by PARTNERID.
 */
#region Using

using System;
using Jalvorio.Oblenex.Module;
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Common.Types;
using Jalvorio.Oblenex.Common;

#endregion

namespace Jalvorio.Oblenex.Common
{
    internal static partial class AvilysVersionDbUpdate
    {
        #region Version 120

        /// <summary>
        /// Describes the avilysreportsettings table with its key and index. Stores six commands
        /// shared by both dialects, plus one command per dialect that makes a single settings row
        /// the default.
        /// </summary>
        public static IAvilysDbUpdate BuildDbUpdate120()
        {
            IAvilysDbUpdate aU;
            IRequiredDbTable aRT;

            // A fresh update whose table, key and index lists start out empty in this method and
            // are filled below.
            aU = new AvilysDbUpdate();

            // avilysreportsettings

            aRT = new RequiredDbTable("avilysreportsettings");

            // ID must remain the first field added. The primary key below reads
            // RequiredDbFieldList[0], so adding another field ahead of ID would move the key onto
            // that field.
            aRT.RequiredDbFieldList.Add(new RequiredDbField("ID", AvilysDbType.BigInt, true, true));
            aRT.RequiredDbFieldList.Add(new RequiredDbField("PARTNERID", AvilysDbType.BigInt, false, true));
            // The numeric 64.0 argument is passed only for the NVarChar columns of this table; the
            // BigInt, Clob, Boolean and DateTime columns omit it.
            aRT.RequiredDbFieldList.Add(new RequiredDbField("REPORTTYPENAME", AvilysDbType.NVarChar, 64.0, false, true));
            aRT.RequiredDbFieldList.Add(new RequiredDbField("NAME", AvilysDbType.NVarChar, 64.0));
            aRT.RequiredDbFieldList.Add(new RequiredDbField("DESCRIPTION", AvilysDbType.Clob));
            aRT.RequiredDbFieldList.Add(new RequiredDbField("REPORTOBJECT", AvilysDbType.Clob));
            aRT.RequiredDbFieldList.Add(new RequiredDbField("OPTION1", AvilysDbType.NVarChar, 64.0));
            aRT.RequiredDbFieldList.Add(new RequiredDbField("OPTION2", AvilysDbType.NVarChar, 64.0));
            aRT.RequiredDbFieldList.Add(new RequiredDbField("OPTION3", AvilysDbType.NVarChar, 64.0));
            aRT.RequiredDbFieldList.Add(new RequiredDbField("OPTION4", AvilysDbType.NVarChar, 64.0));
            aRT.RequiredDbFieldList.Add(new RequiredDbField("OPTION5", AvilysDbType.NVarChar, 64.0));
            aRT.RequiredDbFieldList.Add(new RequiredDbField("ISDEFAULT", AvilysDbType.Boolean, false, true));
            aRT.RequiredDbFieldList.Add(new RequiredDbField("UTC_UPDATED", AvilysDbType.DateTime));
            aU.RequiredDbTableList.Add(aRT);

            // The key takes its table name and column from aRT, so it must be built after aRT's
            // field list is complete.
            aU.RequiredDbPrimaryKeyList.Add(new RequiredDbPrimaryKey(aRT.DbTableName, aRT.RequiredDbFieldList[0].DbFieldName, "pk_avilysreportsettings"));
            // Every stored command below that does not look up by ID filters on PARTNERID, which
            // is the column this index names.
            aU.RequiredDbIndexList.Add(new RequiredDbIndex(aRT.DbTableName, "PARTNERID", false, "ix_avilysreportsettings_partnerid"));

            // Six delete-then-insert pairs: read the default row for a report type, list rows of a
            // type ordered by NAME, fetch by ID, insert, update and delete. INSERT and UPDATE
            // stamp UTC_UPDATED with the server's CURRENT_TIMESTAMP rather than a parameter. This
            // text is written once and reused for SQL Server below.
            aU.MiscDbUpdateScriptMySql =
                        " DELETE FROM avilysdbcommands WHERE ID='894EC3F4-68AC-416E-A94D-13481FD519E0'; "
                + " INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('894EC3F4-68AC-416E-A94D-13481FD519E0', 'SELECT * FROM avilysreportsettings WHERE REPORTTYPENAME=@ReportTypeName AND ISDEFAULT AND PARTNERID = @PartnerId;');"

                + " DELETE FROM avilysdbcommands WHERE ID='B193BB80-0AAF-450F-BA6A-AC050149030D'; "
                + " INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('B193BB80-0AAF-450F-BA6A-AC050149030D', 'SELECT * FROM avilysreportsettings WHERE REPORTTYPENAME=@ReportTypeName AND PARTNERID = @PartnerId order by NAME;');"

                + " DELETE FROM avilysdbcommands WHERE ID='4CD272DC-1132-428E-BF87-8887E76EE3B9'; "
                + " INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('4CD272DC-1132-428E-BF87-8887E76EE3B9', 'SELECT * FROM avilysreportsettings WHERE ID = @Id;');"

                + " DELETE FROM avilysdbcommands WHERE ID='102BC612-C78A-4F2F-A9BE-45F4BA9BC894'; "
                + " INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('102BC612-C78A-4F2F-A9BE-45F4BA9BC894', 'INSERT INTO avilysreportsettings (PARTNERID, REPORTTYPENAME, REPORTOBJECT, NAME, DESCRIPTION, OPTION1, OPTION2, OPTION3, OPTION4, OPTION5, ISDEFAULT, UTC_UPDATED) VALUES (@PartnerId, @ReportTypeName, @ReportObject, @Name, @Description, @Option1, @Option2, @Option3, @Option4, @Option5, @IsDefault, CURRENT_TIMESTAMP);');"

                + " DELETE FROM avilysdbcommands WHERE ID='DF8267C9-699A-4292-8449-6C1B0F6250E5'; "
                + " INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('DF8267C9-699A-4292-8449-6C1B0F6250E5', 'UPDATE avilysreportsettings set PARTNERID = @PartnerId, REPORTTYPENAME = @ReportTypeName, REPORTOBJECT = @ReportObject, NAME = @Name, DESCRIPTION = @Description, OPTION1 = @Option1, OPTION2 = @Option2, OPTION3 = @Option3, OPTION4 = @Option4, OPTION5 = @Option5, ISDEFAULT = @IsDefault, UTC_UPDATED = CURRENT_TIMESTAMP WHERE ID = @Id;');"

                + " DELETE FROM avilysdbcommands WHERE ID='B64A6208-B8A6-4134-B918-D6803646C3C0'; "
                + " INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('B64A6208-B8A6-4134-B918-D6803646C3C0', 'DELETE FROM avilysreportsettings WHERE ID = @Id;');"
                ;

            // The copy must happen before either dialect appends its own command. If it ran after
            // the MySQL append further down, the SQL Server script would also carry the MySQL
            // variant of command 7FFC5356.
            aU.MiscDbUpdateScriptMsSql = aU.MiscDbUpdateScriptMySql;

            // T-SQL variant of the set-default command. It reads the partner and report type of
            // row @Id into local variables, clears ISDEFAULT on every other row with that partner
            // and type, then sets it on @Id. For example, if rows 5, 6 and 7 share a partner and
            // type and 6 is the default, calling with @Id = 7 sets 5 and 6 to 0 and 7 to 1. The
            // line breaks and leading spaces become part of the stored text.
            aU.MiscDbUpdateScriptMsSql +=
                        " DELETE FROM avilysdbcommands WHERE ID='7FFC5356-4544-4BD0-8DC6-D923370876F5'; "
                + " INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('7FFC5356-4544-4BD0-8DC6-D923370876F5', '\r\n"
                + "                declare @myPartnerId int; declare @myReportTypeName varchar(64);\r\n"
                + "                SELECT @myPartnerId = PARTNERID, @myReportTypeName = REPORTTYPENAME FROM avilysreportsettings WHERE ID = @Id; \r\n"
                + "                UPDATE avilysreportsettings SET ISDEFAULT = 0 WHERE PARTNERID = @myPartnerId AND REPORTTYPENAME = @myReportTypeName AND ID <> @Id;\r\n"
                + "                UPDATE avilysreportsettings SET ISDEFAULT = 1, UTC_UPDATED = CURRENT_TIMESTAMP WHERE ID = @Id;\r\n"
                + "                ');"
                ;

            // MySQL variant of the same command. It uses SELECT ... INTO session user variables
            // because MySQL permits DECLARE only inside stored programs, and it writes the flag
            // with the literals false and true. Because it shares ID 7FFC5356, each dialect's
            // script stores its own text under that ID.
            aU.MiscDbUpdateScriptMySql +=
                        " DELETE FROM avilysdbcommands WHERE ID='7FFC5356-4544-4BD0-8DC6-D923370876F5'; "
                + " INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('7FFC5356-4544-4BD0-8DC6-D923370876F5', '\r\n"
                + "                SELECT PARTNERID, REPORTTYPENAME INTO @myPartnerId, @myReportTypeName FROM avilysreportsettings WHERE ID = @Id; \r\n"
                + "                UPDATE avilysreportsettings SET ISDEFAULT = false WHERE PARTNERID = @myPartnerId AND REPORTTYPENAME = @myReportTypeName AND ID <> @Id;\r\n"
                + "                UPDATE avilysreportsettings SET ISDEFAULT = true, UTC_UPDATED = CURRENT_TIMESTAMP WHERE ID = @Id;\r\n"
                + "                ');"
                ;

            // Ties this update to revision 120, the number in the method name.
            aU.ExecuteAtRevisionNo = 120;

            return aU;
        }
        #endregion

        #region Version 128

        /// <summary>
        /// Describes avilyssettings through a single VALUE column of type Clob. It adds no key,
        /// index or script, so both script properties stay as the constructor left them.
        /// </summary>
        public static IAvilysDbUpdate BuildDbUpdate128()
        {
            AvilysDbUpdate aU;
            IRequiredDbTable aRT;

            aU = new AvilysDbUpdate();

            // avilyssettings

            aRT = new RequiredDbTable("avilyssettings");

            aRT.RequiredDbFieldList.Add(new RequiredDbField("VALUE", AvilysDbType.Clob));

            aU.RequiredDbTableList.Add(aRT);

            aU.ExecuteAtRevisionNo = 128;

            return aU;
        }
        #endregion

        #region Version 137

        /// <summary>
        /// Replaces the stored command 52840D6B in both dialects and adds no table description.
        /// </summary>
        public static IAvilysDbUpdate BuildDbUpdate137()
        {
            AvilysDbUpdate aU;
            
            aU = new AvilysDbUpdate();

            // The property is appended to on a fresh object. C# string concatenation treats a null
            // operand as empty, so the script becomes just this text. The command reads the
            // largest RGT among the partner's rows and inserts a new row with PARENTID 0 just past
            // it. For example, with a maximum RGT of 10 the new row gets LFT 11 and RGT 12, and no
            // existing bounds are shifted. With no matching rows, MAX yields NULL and so do both
            // computed bounds.
            aU.MiscDbUpdateScriptMsSql +=
                 "DELETE FROM avilysdbcommands WHERE ID='52840D6B-CA28-4c87-8610-2E990B5B0F35'; "
                + " INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('52840D6B-CA28-4c87-8610-2E990B5B0F35', "
                + "'declare @myRight int; "
                + "SELECT @myRight = MAX(RGT) FROM avilyspartners WHERE PARTNERID=@PartnerId; "
                + "INSERT INTO avilyspartners (PARENTID, ISBUSINESS, NAME, PERSONLASTNAME, PHONE, FAX, EMAIL, ADDRESS, CITY, ZIP, COUNTRYANDSTATE, COUNTRYANDSTATEID, ISACTIVE, LFT, RGT, PARTNERID, LOGO, UTC_REGISTERED, CREATE_BY, UTC_CREATE_AT, WEBSITE, CATEGORY, OBS, ISMAILINGADDRESS, VATNR, REGISTRATIONNR, REGISTEREDCAPITAL, DEFAULTBANK, DEFAULTACCOUNT) "
                + "VALUES (0, @IsBusiness, @Name, @PersonLastName, @Phone, @Fax, @Email, @Address, @City, @Zip, @CountryAndState, @CountryAndStateId, @IsActive, @myRight+1, @myRight+2, @PartnerId, @Logo, GETUTCDATE(), @CREATE_BY, @UTC_CREATE_AT, @WebSite, @Category, @Obs, @IsMailingAddress, @VatNr, @RegistrationNr, @RegisteredCapital, @DefaultBank, @DefaultAccount);'); "
                ;

            // Same insert for MySQL. It uses SELECT MAX(RGT) INTO a session variable instead of a
            // declared local, and UTC_TIMESTAMP instead of GETUTCDATE() for UTC_REGISTERED.
            aU.MiscDbUpdateScriptMySql +=
                "DELETE FROM avilysdbcommands WHERE ID='52840D6B-CA28-4c87-8610-2E990B5B0F35'; "
                + " INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('52840D6B-CA28-4c87-8610-2E990B5B0F35', "
                + "'SELECT MAX(RGT) INTO @myRight FROM avilyspartners WHERE PARTNERID=@PartnerId; "
                + "INSERT INTO avilyspartners (PARENTID, ISBUSINESS, NAME, PERSONLASTNAME, PHONE, FAX, EMAIL, ADDRESS, CITY, ZIP, COUNTRYANDSTATE, COUNTRYANDSTATEID, ISACTIVE, LFT, RGT, PARTNERID, LOGO, UTC_REGISTERED, CREATE_BY, UTC_CREATE_AT, WEBSITE, CATEGORY, OBS, ISMAILINGADDRESS, VATNR, REGISTRATIONNR, REGISTEREDCAPITAL, DEFAULTBANK, DEFAULTACCOUNT) "
                + "VALUES (0, @IsBusiness, @Name, @PersonLastName, @Phone, @Fax, @Email, @Address, @City, @Zip, @CountryAndState, @CountryAndStateId, @IsActive, @myRight+1, @myRight+2, @PartnerId, @Logo, UTC_TIMESTAMP, @CREATE_BY, @UTC_CREATE_AT, @WebSite, @Category, @Obs, @IsMailingAddress, @VatNr, @RegistrationNr, @RegisteredCapital, @DefaultBank, @DefaultAccount);');"
                ;


            // Ties this update to revision 137.
            aU.ExecuteAtRevisionNo = 137;

            return aU;
        }
        #endregion

        #region Version 157

        public static IAvilysDbUpdate BuildDbUpdate157()
        {
            AvilysDbUpdate aU;
            IRequiredDbTable aRT;

            aU = new AvilysDbUpdate();

            aRT = new RequiredDbTable("avilyspartnerdetails");

            // STAMPIMAGE is the only column listed for avilyspartnerdetails here, with a numeric
            // argument of 256.0.
            aRT.RequiredDbFieldList.Add(new RequiredDbField("STAMPIMAGE", AvilysDbType.Binary, 256.0));

            aU.RequiredDbTableList.Add(aRT);

            // Three delete-then-insert pairs that are valid in both dialects. The detail row is
            // inserted per PARTNERID, updated by its own ID and read back by PARTNERID.
            aU.MiscDbUpdateScriptMsSql =
                 "DELETE FROM avilysdbcommands WHERE ID='446EE0C6-66EA-4CEE-B6E2-8D84A9CDC8E4'; "
                + "INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('446EE0C6-66EA-4CEE-B6E2-8D84A9CDC8E4', "
                + "'INSERT INTO avilyspartnerdetails (PARTNERID, STAMPIMAGE) VALUES (@PartnerId, @StampImage)');"
                + "DELETE FROM avilysdbcommands WHERE ID='AE4D4E3A-E4CC-46AA-9990-6F7722527A67'; "
                + "INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('AE4D4E3A-E4CC-46AA-9990-6F7722527A67', "
                + "'UPDATE avilyspartnerdetails SET STAMPIMAGE = @StampImage WHERE ID = @Id');"
                + "DELETE FROM avilysdbcommands WHERE ID='DDF05681-12C7-48A8-BAF8-D8D33D858AF4'; "
                + "INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('DDF05681-12C7-48A8-BAF8-D8D33D858AF4', "
                + "'SELECT * FROM avilyspartnerdetails WHERE PARTNERID = @PartnerId');"
                ;

            // Copied before the dialect-specific appends below, so the MySQL script gets only the
            // three shared commands plus its own variants, never the T-SQL ones.
            aU.MiscDbUpdateScriptMySql = aU.MiscDbUpdateScriptMsSql;

            // Inserts relative to @CurrentId, in three ways. 45F5F3F8 reads its RGT, shifts every
            // bound of the partner at or above it by 2, and inserts the new row at RGT, RGT+1 as
            // its last child. For example, current 2..5 becomes 2..7 and the new row is 5..6.
            // 440D0880 shifts only bounds strictly above RGT and inserts at RGT+1, RGT+2 under the
            // same parent, as the next sibling: current 2..5 stays and the new row is 6..7.
            // 5305EB5D reads LFT into @myRight and inserts the previous sibling: current 2..5
            // becomes 4..7 and the new row is 2..3.
            aU.MiscDbUpdateScriptMsSql +=
                "DELETE FROM avilysdbcommands WHERE ID = '45F5F3F8-9E20-4142-B9DC-DB1ACC8EC96F'; "
                + "INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('45F5F3F8-9E20-4142-B9DC-DB1ACC8EC96F', "
                + "'declare @myRight int; SELECT @myRight = RGT FROM avilyspartners WHERE ID=@CurrentId; UPDATE avilyspartners SET rgt = rgt + 2 WHERE PARTNERID = @PartnerId AND rgt >= @myRight; UPDATE avilyspartners SET lft = lft + 2 WHERE PARTNERID = @PartnerId AND lft >= @myRight; INSERT INTO avilyspartners (PARENTID, ISBUSINESS, NAME, CODE, PERSONLASTNAME, PHONE, FAX, EMAIL, ADDRESS, CITY, ZIP, COUNTRYANDSTATE, COUNTRYANDSTATEID, ISACTIVE, LFT, RGT, PARTNERID, UTC_REGISTERED, CREATE_BY, UTC_CREATE_AT, WEBSITE, CATEGORY, OBS, ISMAILINGADDRESS, VATNR, REGISTRATIONNR, REGISTEREDCAPITAL, DEFAULTBANK, DEFAULTACCOUNT, LOGO) VALUES (@ParentId, @IsBusiness, @Name, @Code, @PersonLastName, @Phone, @Fax, @Email, @Address, @City, @Zip, @CountryAndState, @CountryAndStateId, @IsActive, @myRight, @myRight+1, @PartnerId, CURRENT_TIMESTAMP, @CREATE_BY, @UTC_CREATE_AT, @WEBSITE, @CATEGORY, @OBS, @ISMAILINGADDRESS, @VatNr, @RegistrationNr, @RegisteredCapital, @DefaultBank, @DefaultAccount, @Logo)');"

                + "DELETE FROM avilysdbcommands WHERE ID = '440D0880-1B5D-49ca-B642-189EC7F3CBC2'; "
                + "INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('440D0880-1B5D-49ca-B642-189EC7F3CBC2', "
                + "'declare @myRight int; declare @ParentId int; SELECT @myRight = RGT, @ParentID = PARENTID FROM avilyspartners WHERE ID=@CurrentId; UPDATE avilyspartners SET rgt = rgt + 2 WHERE PARTNERID = @PartnerId AND rgt > @myRight; UPDATE avilyspartners SET lft = lft + 2 WHERE PARTNERID = @PartnerId AND lft > @myRight; INSERT INTO avilyspartners (PARENTID, ISBUSINESS, NAME, CODE, PERSONLASTNAME, PHONE, FAX, EMAIL, ADDRESS, CITY, ZIP, COUNTRYANDSTATE, COUNTRYANDSTATEID, ISACTIVE, LFT, RGT, PARTNERID, UTC_REGISTERED, CREATE_BY, UTC_CREATE_AT, WEBSITE, CATEGORY, OBS, ISMAILINGADDRESS, VATNR, REGISTRATIONNR, REGISTEREDCAPITAL, DEFAULTBANK, DEFAULTACCOUNT, LOGO) VALUES (@ParentId, @IsBusiness, @Name, @Code, @PersonLastName, @Phone, @Fax, @Email, @Address, @City, @Zip, @CountryAndState, @CountryAndStateId, @IsActive, @myRight + 1, @myRight + 2, @PartnerId, CURRENT_TIMESTAMP, @CREATE_BY, @UTC_CREATE_AT, @WEBSITE, @CATEGORY, @OBS, @ISMAILINGADDRESS, @VatNr, @RegistrationNr, @RegisteredCapital, @DefaultBank, @DefaultAccount, @Logo);');"

                + "DELETE FROM avilysdbcommands WHERE ID = '5305EB5D-BAA4-4fcc-A3E4-FD4B5C9BC68B'; "
                + "INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('5305EB5D-BAA4-4fcc-A3E4-FD4B5C9BC68B', "
                + "'declare @myRight int; declare @ParentId int; SELECT @myRight = LFT, @ParentID = PARENTID FROM avilyspartners WHERE ID=@CurrentId; UPDATE avilyspartners SET rgt = rgt + 2 WHERE PARTNERID = @PartnerId AND rgt > @myRight; UPDATE avilyspartners SET lft = lft + 2 WHERE PARTNERID = @PartnerId AND lft >= @myRight; INSERT INTO avilyspartners (PARENTID, ISBUSINESS, NAME, CODE, PERSONLASTNAME, PHONE, FAX, EMAIL, ADDRESS, CITY, ZIP, COUNTRYANDSTATE, COUNTRYANDSTATEID, ISACTIVE, LFT, RGT, PARTNERID, UTC_REGISTERED, CREATE_BY, UTC_CREATE_AT, WEBSITE, CATEGORY, OBS, ISMAILINGADDRESS, VATNR, REGISTRATIONNR, REGISTEREDCAPITAL, DEFAULTBANK, DEFAULTACCOUNT, LOGO) VALUES (@ParentId, @IsBusiness, @Name, @Code, @PersonLastName, @Phone, @Fax, @Email, @Address, @City, @Zip, @CountryAndState, @CountryAndStateId, @IsActive, @myRight, @myRight+1, @PartnerId, CURRENT_TIMESTAMP, @CREATE_BY, @UTC_CREATE_AT, @WEBSITE, @CATEGORY, @OBS, @ISMAILINGADDRESS, @VatNr, @RegistrationNr, @RegisteredCapital, @DefaultBank, @DefaultAccount, @Logo)');"
                ;

            // The same three commands for MySQL, filling session variables with SELECT ... INTO in
            // place of DECLARE. The shift conditions and the computed LFT and RGT values match the
            // T-SQL forms, so the worked examples above apply to both.
            aU.MiscDbUpdateScriptMySql +=
                "DELETE FROM avilysdbcommands WHERE ID = '45F5F3F8-9E20-4142-B9DC-DB1ACC8EC96F'; "
                + "INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('45F5F3F8-9E20-4142-B9DC-DB1ACC8EC96F', "
                + "'SELECT RGT, LFT into @myRight, @myLeft FROM avilyspartners WHERE ID=@CurrentId; UPDATE avilyspartners SET rgt = rgt + 2 WHERE PARTNERID = @PartnerId AND rgt >= @myRight; UPDATE avilyspartners SET lft = lft + 2 WHERE PARTNERID = @PartnerId AND lft >= @myRight; INSERT INTO avilyspartners (PARENTID, ISBUSINESS, NAME, CODE, PERSONLASTNAME, PHONE, FAX, EMAIL, ADDRESS, CITY, ZIP, COUNTRYANDSTATE, COUNTRYANDSTATEID, ISACTIVE, LFT, RGT, PARTNERID, UTC_REGISTERED, CREATE_BY, UTC_CREATE_AT, WEBSITE, CATEGORY, OBS, ISMAILINGADDRESS, VATNR, REGISTRATIONNR, REGISTEREDCAPITAL, DEFAULTBANK, DEFAULTACCOUNT, LOGO) VALUES (@ParentId, @IsBusiness, @Name, @Code, @PersonLastName, @Phone, @Fax, @Email, @Address, @City, @Zip, @CountryAndState, @CountryAndStateId, @IsActive, @myRight, @myRight+1, @PartnerId, CURRENT_TIMESTAMP, @CREATE_BY, @UTC_CREATE_AT, @WEBSITE, @CATEGORY, @OBS, @ISMAILINGADDRESS, @VatNr, @RegistrationNr, @RegisteredCapital, @DefaultBank, @DefaultAccount, @Logo)');"

                + "DELETE FROM avilysdbcommands WHERE ID = '440D0880-1B5D-49ca-B642-189EC7F3CBC2'; "
                + "INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('440D0880-1B5D-49ca-B642-189EC7F3CBC2', "
                + "'SELECT RGT, PARENTID into @myRight, @ParentID FROM avilyspartners WHERE ID=@CurrentId; UPDATE avilyspartners SET rgt = rgt + 2 WHERE PARTNERID = @PartnerId AND rgt > @myRight; UPDATE avilyspartners SET lft = lft + 2 WHERE PARTNERID = @PartnerId AND lft > @myRight; INSERT INTO avilyspartners (PARENTID, ISBUSINESS, NAME, CODE, PERSONLASTNAME, PHONE, FAX, EMAIL, ADDRESS, CITY, ZIP, COUNTRYANDSTATE, COUNTRYANDSTATEID, ISACTIVE, LFT, RGT, PARTNERID, UTC_REGISTERED, CREATE_BY, UTC_CREATE_AT, WEBSITE, CATEGORY, OBS, ISMAILINGADDRESS, VATNR, REGISTRATIONNR, REGISTEREDCAPITAL, DEFAULTBANK, DEFAULTACCOUNT, LOGO) VALUES (@ParentId, @IsBusiness, @Name, @Code, @PersonLastName, @Phone, @Fax, @Email, @Address, @City, @Zip, @CountryAndState, @CountryAndStateId, @IsActive, @myRight + 1, @myRight + 2, @PartnerId, CURRENT_TIMESTAMP, @CREATE_BY, @UTC_CREATE_AT, @WEBSITE, @CATEGORY, @OBS, @ISMAILINGADDRESS, @VatNr, @RegistrationNr, @RegisteredCapital, @DefaultBank, @DefaultAccount, @Logo);');"

                + "DELETE FROM avilysdbcommands WHERE ID = '5305EB5D-BAA4-4fcc-A3E4-FD4B5C9BC68B'; "
                + "INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('5305EB5D-BAA4-4fcc-A3E4-FD4B5C9BC68B', "
                + "'SELECT LFT, PARENTID into @myRight, @ParentID FROM avilyspartners WHERE ID=@CurrentId; UPDATE avilyspartners SET rgt = rgt + 2 WHERE PARTNERID = @PartnerId AND rgt > @myRight; UPDATE avilyspartners SET lft = lft + 2 WHERE PARTNERID = @PartnerId AND lft >= @myRight; INSERT INTO avilyspartners (PARENTID, ISBUSINESS, NAME, CODE, PERSONLASTNAME, PHONE, FAX, EMAIL, ADDRESS, CITY, ZIP, COUNTRYANDSTATE, COUNTRYANDSTATEID, ISACTIVE, LFT, RGT, PARTNERID, UTC_REGISTERED, CREATE_BY, UTC_CREATE_AT, WEBSITE, CATEGORY, OBS, ISMAILINGADDRESS, VATNR, REGISTRATIONNR, REGISTEREDCAPITAL, DEFAULTBANK, DEFAULTACCOUNT, LOGO) VALUES (@ParentId, @IsBusiness, @Name, @Code, @PersonLastName, @Phone, @Fax, @Email, @Address, @City, @Zip, @CountryAndState, @CountryAndStateId, @IsActive, @myRight, @myRight+1, @PartnerId, CURRENT_TIMESTAMP, @CREATE_BY, @UTC_CREATE_AT, @WEBSITE, @CATEGORY, @OBS, @ISMAILINGADDRESS, @VatNr, @RegistrationNr, @RegisteredCapital, @DefaultBank, @DefaultAccount, @Logo)');"
                ;

            // Ties this update to revision 157.
            aU.ExecuteAtRevisionNo = 157;

            return aU;
        }
        #endregion

        #region Version 161

        /// <summary>
        /// Stores command C0BC5B2F in both dialects. It creates a partner row that points to itself
        /// through PARTNERID, together with its first admin user.
        /// </summary>
        public static IAvilysDbUpdate BuildDbUpdate161()
        {
            AvilysDbUpdate aU;
  
            aU = new AvilysDbUpdate();

             // The order of statements matters. The partner row is inserted with PARTNERID 0, then
             // updated so that PARTNERID equals the ID MySQL just generated, read through
             // LAST_INSERT_ID(). The user row then takes the same value for PARTNERID and
             // LOCATIONPARTNERID. ISACTIVE 1, ISMAILINGADDRESS 0, CODE 1000 and ISADMIN 1 are
             // fixed, and LFT and RGT come from parameters instead of being computed.
             aU.MiscDbUpdateScriptMySql +=
                "DELETE FROM avilysdbcommands WHERE ID='C0BC5B2F-B1E8-4A3B-B4AA-C4FF9555265D'; "
                + "INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('C0BC5B2F-B1E8-4A3B-B4AA-C4FF9555265D', "
                + "'INSERT INTO avilyspartners (PARENTID, ISBUSINESS, NAME, PERSONLASTNAME, PHONE, FAX, EMAIL, ADDRESS, CITY, ZIP, COUNTRYANDSTATE, ISACTIVE, LFT, RGT, PARTNERID, ISMAILINGADDRESS, UTC_REGISTERED, CODE) VALUES (@ParentId, @IsBusiness, @Name, @PersonLastName, @Phone, @Fax, @Email, @Address, @City, @Zip, @CountryAndState, 1, @Lft, @Rgt, 0, 0, UTC_TIMESTAMP, 1000); UPDATE avilyspartners SET PARTNERID = LAST_INSERT_ID() WHERE ID = LAST_INSERT_ID(); INSERT INTO avilysusers (USERNAME, PWD, ISACTIVE, TITLE,  FIRSTNAME, LASTNAME, EMAIL, ISADMIN, UTC_REGISTERED, PARTNERID, LOCATIONPARTNERID, UTC_TEMPPASSEXPIRES, OLDPASS) VALUES (@UserName, @Pwd, 1, @Title,  @FirstName, @LastName, @AdminEmail, 1, UTC_TIMESTAMP, LAST_INSERT_ID(), LAST_INSERT_ID(), @UTC_Temppassexpires, @Oldpass);'); "
                ;

            // SQL Server form of the same command, using GETUTCDATE() for the timestamps and
            // SCOPE_IDENTITY() to fetch the new partner ID. The two scripts are built
            // independently, so the order of these two appends has no effect.
            aU.MiscDbUpdateScriptMsSql += 
                "DELETE FROM avilysdbcommands WHERE ID='C0BC5B2F-B1E8-4A3B-B4AA-C4FF9555265D'; "
                + "INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('C0BC5B2F-B1E8-4A3B-B4AA-C4FF9555265D', "
                + "'INSERT INTO avilyspartners (PARENTID, ISBUSINESS, NAME, PERSONLASTNAME, PHONE, FAX, EMAIL, ADDRESS, CITY, ZIP, COUNTRYANDSTATE, ISACTIVE, LFT, RGT, PARTNERID, ISMAILINGADDRESS, UTC_REGISTERED, CODE) VALUES (@ParentId, @IsBusiness, @Name, @PersonLastName, @Phone, @Fax, @Email, @Address, @City, @Zip, @CountryAndState, 1, @Lft, @Rgt, 0, 0, GETUTCDATE(), 1000 ); UPDATE avilyspartners SET PARTNERID = SCOPE_IDENTITY() WHERE ID = SCOPE_IDENTITY(); INSERT INTO avilysusers (USERNAME, PWD, ISACTIVE, TITLE,  FIRSTNAME, LASTNAME, EMAIL, ISADMIN, UTC_REGISTERED, PARTNERID, LOCATIONPARTNERID, UTC_TEMPPASSEXPIRES, OLDPASS) VALUES (@UserName, @Pwd, 1, @Title,  @FirstName, @LastName, @AdminEmail, 1, GETUTCDATE(), SCOPE_IDENTITY(), SCOPE_IDENTITY(), @UTC_Temppassexpires, @Oldpass);'); "
                ;
               
            // Ties this update to revision 161.
            aU.ExecuteAtRevisionNo = 161;

            return aU;
        }
        #endregion

        #region Version 173

        /// <summary>
        /// Rewrites the SQL Server text of two report-settings commands first stored at revision
        /// 120, keeping their IDs, and leaves the MySQL script unset.
        /// </summary>
        public static IAvilysDbUpdate BuildDbUpdate173()
        {
            IAvilysDbUpdate aU;

            aU = new AvilysDbUpdate();

            // Assigned rather than appended, which is the same on a fresh object. Command 894EC3F4
            // now compares ISDEFAULT = 1 explicitly. Command 7FFC5356 is stored with the same
            // T-SQL set-default body as at revision 120, and its delete-then-insert replaces
            // whatever text that ID held.
            aU.MiscDbUpdateScriptMsSql =
                " DELETE FROM avilysdbcommands WHERE ID='894EC3F4-68AC-416E-A94D-13481FD519E0';  INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('894EC3F4-68AC-416E-A94D-13481FD519E0', 'SELECT * FROM avilysreportsettings WHERE REPORTTYPENAME = @ReportTypeName AND ISDEFAULT = 1 AND PARTNERID = @PartnerId;');"
                + " DELETE FROM avilysdbcommands WHERE ID='7FFC5356-4544-4BD0-8DC6-D923370876F5';  INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('7FFC5356-4544-4BD0-8DC6-D923370876F5', '"
                + "\r\n"
                + "                declare @myPartnerId int; declare @myReportTypeName varchar(64);\r\n"
                + "                SELECT @myPartnerId = PARTNERID, @myReportTypeName = REPORTTYPENAME FROM avilysreportsettings WHERE ID = @Id; \r\n"
                + "                UPDATE avilysreportsettings SET ISDEFAULT = 0 WHERE PARTNERID = @myPartnerId AND REPORTTYPENAME = @myReportTypeName AND ID <> @Id;\r\n"
                + "                UPDATE avilysreportsettings SET ISDEFAULT = 1, UTC_UPDATED = CURRENT_TIMESTAMP WHERE ID = @Id;\r\n                ');"
                ;

            // Ties this update to revision 173.
            aU.ExecuteAtRevisionNo = 173;

            return aU;
        }
        #endregion
    }
}
