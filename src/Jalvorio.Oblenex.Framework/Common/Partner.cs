/*
 * Maps one partner row to public fields and sends its reads and writes as stored commands,
 * identified by GUID, that the data manager looks up and runs. Save lets the base class write the
 * row, reloads it to pick up database-computed values, and if the partner code is still 0 runs a
 * separate stored command to assign one, with retries. GetDbUpdate supplies the SQL scripts that
 * put the stored command texts into avilysdbcommands, in MS SQL and MySQL variants. Partners are
 * grouped by PARTNERID, and LFT/RGT hold nested intervals, so a partner's subtree is every row
 * whose LFT falls within its own LFT..RGT range.
 */
using System;
using System.Collections.Generic;
using Jalvorio.Oblenex.Common.Types;
using System.Runtime.InteropServices;
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Module;

namespace Jalvorio.Oblenex.Common
{
    /// <summary>
    /// This class represents a record in table avilyspartners. To manage
    /// the database, use the business methods.
    /// </summary>
    [Guid("63A23D70-DDE3-327B-BAD3-F7B9B6EF255D")]
    [UsingDbTable("avilyspartners")]
    public class Partner : DataEntityEx
    {
        static public int MinimumPartnerCode = 1;

        // This is a definition of the columns in table avilyspartners. Although
        // they are public, they should be treated as read-only. The 
        // reason for the columns to be public is to simplify scripting.
        [DatabaseField("ID", AvilysDbType.Int, true, false, false)]
        public Int32 Id;
        /// <summary>
        /// The revision-50 insert command always stores 0 here, so new partners start as top-level
        /// rows.
        /// </summary>
        [DatabaseField("PARENTID", AvilysDbType.Int, false, true, true)]
        public Int32 ParentId;
        [DatabaseField("CODE", AvilysDbType.Int, false, true, true)]
        public Int32 Code;
        [DatabaseField("NAME", AvilysDbType.NVarChar, false, true, true)]
        public String Name;
        [DatabaseField("PERSONLASTNAME", AvilysDbType.NVarChar, false, true, true)]
        public String PersonLastName;
        [DatabaseField("ISBUSINESS", AvilysDbType.Boolean, false, true, true)]
        public Boolean IsBusiness;
        [DatabaseField("PHONE", AvilysDbType.NVarChar, false, true, true)]
        public String Phone;
        [DatabaseField("FAX", AvilysDbType.NVarChar, false, true, true)]
        public String Fax;
        [DatabaseField("EMAIL", AvilysDbType.NVarChar, false, true, true)]
        public String Email;
        [DatabaseField("ADDRESS", AvilysDbType.NVarChar, false, true, true)]
        public String Address;
        [DatabaseField("CITY", AvilysDbType.NVarChar, false, true, true)]
        public String City;
        [DatabaseField("ZIP", AvilysDbType.NVarChar, false, true, true)]
        public String Zip;
        [DatabaseField("COUNTRYANDSTATE", AvilysDbType.NVarChar, false, true, true)]
        public String CountryAndState;
        [DatabaseField("COUNTRYANDSTATEID", AvilysDbType.Int, false, true, true)]
        public Int32 CountryAndStateId;
        [DatabaseField("ISACTIVE", AvilysDbType.Boolean, false, true, true)]
        public Boolean IsActive;
        /// <summary>
        /// LFT and RGT are interval bounds: a row is in another row's subtree when its LFT lies
        /// between that row's LFT and RGT. The insert command puts a new row after all others in
        /// its group, so with MAX(RGT) = 8 it gets LFT 9 and RGT 10.
        /// </summary>
        [DatabaseField("LFT", AvilysDbType.Int, false, true, true)]
        public Int32 Lft;
        [DatabaseField("RGT", AvilysDbType.Int, false, true, true)]
        public Int32 Rgt;
        /// <summary>
        /// The scope that every stored command here filters on: codes, interval bounds, searches
        /// and duplicate checks are all computed per PARTNERID value.
        /// </summary>
        [DatabaseField("PARTNERID", AvilysDbType.Int, true, true, true)]
        public Int32 PartnerId;
        /// <summary>
        /// Set by the database at insert time (GETUTCDATE() or UTC_TIMESTAMP), so its value is only
        /// correct on this instance after Save reloads the row.
        /// </summary>
        [DatabaseField("UTC_REGISTERED", AvilysDbType.DateTime, false, false, false)]
        public DateTime UTC_Registered;
        [DatabaseField("LOGO", AvilysDbType.Binary, false, true, true)]
        public Byte[] Logo;
        [DatabaseField("WEBSITE", AvilysDbType.NVarChar, false, true, true)]
        public String WebSite;
        [DatabaseField("CATEGORY", AvilysDbType.Int, false, true, true)]
        public Int32 Category;
        [DatabaseField("OBS", AvilysDbType.Clob, false, true, true)]
        public String Obs;
        [DatabaseField("ISMAILINGADDRESS", AvilysDbType.Boolean, false, true, true)]
        public Boolean IsMailingAddress;

        [DatabaseField("VATNR", AvilysDbType.NVarChar, false, true, true)]
        public String VatNr;
        [DatabaseField("REGISTRATIONNR", AvilysDbType.NVarChar, false, true, true)]
        public String RegistrationNr;
        [DatabaseField("DEFAULTBANK", AvilysDbType.NVarChar, false, true, true)]
        public String DefaultBank;
        [DatabaseField("DEFAULTACCOUNT", AvilysDbType.NVarChar, false, true, true)]
        public String DefaultAccount;
        [DatabaseField("REGISTEREDCAPITAL", AvilysDbType.NVarChar, false, true, true)]
        public String RegisteredCapital;

        /// <summary>
        /// GUID of the stored command that SetPartnerCodeToDefaultValue runs; its text is not
        /// defined in this class's update scripts.
        /// </summary>
        private string sqlUpdateCodeGUI = "27F9A912-4BB7-47FC-AB4B-92455A522E98";

        /// <summary>
        /// This class is used to read, update and delete records in table avilyspartners.
        /// </summary>
        public Partner(IAvilysDataMgr dataManager) : base(dataManager)
        {
            // Init all default properties
            Clear();

            // Set sql commands
            selectSql.CommandText = "FC675BB4-28D5-45D4-8158-76A7E9899D64";
            // The ByGuid command types make the data manager run the stored avilysdbcommands text
            // under this ID, not the GUID itself as SQL; the insert GUID below is the one whose
            // text BuildDbUpdate50 writes.
            selectSql.CommandType = DataCommandType.QueryByGuid;
            insertSql.CommandText = "52840D6B-CA28-4c87-8610-2E990B5B0F35";
            insertSql.CommandType = DataCommandType.NonQueryByGuid;
            updateSql.CommandText = "61903440-CEDA-4662-87ED-EF1947AD3104";
            updateSql.CommandType = DataCommandType.NonQueryByGuid;
            deleteSql.CommandText = "042DEF71-95EE-4dd8-8307-6F610CD8DA8E";
            deleteSql.CommandType = DataCommandType.NonQueryByGuid;
        } 

        /// <summary>
        /// Clears the data to its default values.
        /// </summary>
        public override void Clear()
        {
            // Code is not listed here, so it keeps whatever value it already had.
            Id = 0;
            ParentId = 0;
            Name = String.Empty;
            PersonLastName = String.Empty;
            IsBusiness = false; 
            Phone = String.Empty;
            Fax = String.Empty;
            Email = String.Empty;
            Address = String.Empty;
            City = String.Empty;
            Zip = String.Empty;
            CountryAndState = String.Empty;
            CountryAndStateId = 0;
            IsActive = false;
            Lft = 0;
            Rgt = 0;
            // An empty array, not null, so code that reads Logo before a load does not need a null
            // check.
            Logo = new Byte[0] { };
            WebSite = String.Empty;
            Category = 0;
            Obs = String.Empty;
            // The only field here whose default is true; a fresh partner counts as a mailing
            // address unless it is changed.
            IsMailingAddress = true;
            VatNr = "";
            RegistrationNr = "";
            RegisteredCapital = "";
            DefaultBank = "";
            DefaultAccount = "";
        }

        /// <summary>
        /// Loads data from database into this instance.
        /// </summary>
        public virtual void Load(Int32 id)
        {
            // Set needed parameters
            dataParamList.Clear();
            // The name "Id" must match the parameter the stored select command expects.
            dataParamList.Add(new AvilysDbParam("Id", AvilysDbType.Int, id));

            try
            {
                base.Load(dataParamList);
            }
            catch (Exception ex)
            {
                // Any failure from the base load comes out as a plain Exception that carries only
                // the original message.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// The order matters: the reload brings in the database-computed CODE, LFT, RGT and
        /// UTC_REGISTERED, so the Code check below sees the stored value, not the value in memory
        /// before the save.
        /// </summary>
        public override void Save()
        {
            base.Save();
            // Skipped when Id is 0, and then Code is tested as it stood before the save.
            if(this.Id > 0) this.Load(this.Id);
            if (this.Code == 0)
            {
                this.SetPartnerCodeToDefaultValue();
            }
        }

        /// <summary>
        /// Returns true as soon as the command runs without throwing, and false after 11 failed
        /// attempts: retryCount goes 0 through 10 on the recursive calls, and the 11th failure
        /// raises it to 11, which is over the limit. The exception is never passed to the caller.
        /// This method does not reload, so the new code is not copied into this.Code.
        /// </summary>
        public bool SetPartnerCodeToDefaultValue(int retryCount = 0)
        {
            List<AvilysDbParam> parameters = new List<AvilysDbParam>();
            // The parameter names PartnerId, MinimumCode and Id must match what the stored command
            // text expects.
            AvilysDbParam p1 = new AvilysDbParam("PartnerId", AvilysDbType.Int, this.PartnerId);
            parameters.Add(p1);
            AvilysDbParam p2 = new AvilysDbParam("MinimumCode", AvilysDbType.Int, Partner.MinimumPartnerCode);
            parameters.Add(p2);
            AvilysDbParam p3 = new AvilysDbParam("Id", AvilysDbType.Int, this.Id);
            parameters.Add(p3);
            try
            {
                // The final argument is passed to the data manager unchanged.
                this.dataManager.Execute(this.sqlUpdateCodeGUI, DataCommandType.NonQueryByGuid, parameters, 0);
                return true;
            }
            catch
            {
                retryCount++;
                if (retryCount > 10)
                {
                    return false;
                }
                return this.SetPartnerCodeToDefaultValue(retryCount);
            }
        }

        /// <summary>
        /// Returns a new empty list on every call, so this partner declares no other
        /// business-object types.
        /// </summary>
        [RequiredBusinessObjectList]
        public static List<Type> UsedBusinessObjectList
        {
            get
            {
                List<Type> list = new List<Type>();
                return list;
            }
        }

        /// <summary>
        /// The updates are listed in order, revision 1 before revision 50, and the later one
        /// rewrites the duplicate-check command that the earlier one created.
        /// </summary>
        public static List<IAvilysDbUpdate> GetDbUpdate()
        {
            return new List<IAvilysDbUpdate>()
            {
                BuildDbUpdate1(),
                BuildDbUpdate50()
            };
        }

        private static IAvilysDbUpdate BuildDbUpdate1()
        {
            IAvilysDbUpdate dbUpdate = new AvilysDbUpdate();

            // The chained assignment gives both dialects the same starting text; the
            // dialect-specific lines below are appended to it. Each DELETE-then-INSERT on a fixed
            // ID means rerunning the script replaces the command row rather than adding a second
            // one. The duplicate check matches other rows of the same PARTNERID, leaving out
            // @EditingId, that have the same name or the same non-empty VAT number; the quadrupled
            // quotes become '' inside the stored text.
            dbUpdate.MiscDbUpdateScriptMsSql = dbUpdate.MiscDbUpdateScriptMySql = "DELETE FROM avilysdbcommands WHERE ID = '7B9F9385-523B-4918-A4F4-642565D182F3'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('7B9F9385-523B-4918-A4F4-642565D182F3', 'select ID, NAME, VATNR from avilyspartners p  where p.PARTNERID = @PartnerId and p.ID<>@EditingId and (p.NAME = @Name or (p.VATNR = @VatNr and @VatNr <> ''''))');";

            // MySQL reads the reference partner's bounds into session variables with SELECT INTO.
            // Command 2CB3... returns only rows inside that partner's LFT..RGT subtree, while
            // DEE8... returns the whole PARTNERID group and only marks subtree rows with
            // ISMYCOMPANY = 1. In both, @IsActive 0 means all rows, 1 active only and 2 inactive
            // only, and HASCHILDREN is 1 when any row names this one as PARENTID.
            dbUpdate.MiscDbUpdateScriptMySql += "DELETE from avilysdbcommands where ID = '2CB3C16D-3A7C-41FD-96B0-1498D13CE3C3'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('2CB3C16D-3A7C-41FD-96B0-1498D13CE3C3', 'SELECT LFT, RGT into @myLeft, @myRight FROM avilyspartners WHERE ID = @PartnerID; SELECT p.*, CASE (p.LFT>=@myLeft and p.LFT<=@myRight) WHEN true THEN 1 else 0 END as ISMYCOMPANY, CASE (exists (select ID FROM avilyspartners where PARENTID = p.ID)) when true THEN 1 else 0 END as HASCHILDREN FROM avilyspartners p where PARTNERID = @PartnerId AND (LFT >= @myLeft) and (LFT <= @myRight) and (@IsActive = 0 OR ((ISACTIVE = 1 AND @IsActive = 1) OR (ISACTIVE = 0 AND @IsActive = 2))) AND (NAME like @SearchText or PERSONLASTNAME like @SearchText or CITY like @SearchText or VATNR like @SearchText or REGISTRATIONNR like @SearchText or CODE like @SearchText) ORDER BY LFT'); DELETE from avilysdbcommands where ID = 'DEE8FD52-04D0-4d15-B926-85650B99D85C'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('DEE8FD52-04D0-4d15-B926-85650B99D85C', 'select LFT, RGT into @myLeft, @myRight from avilyspartners where ID = @PartnerId; SELECT p.*, CASE (p.LFT>=@myLeft and p.LFT<=@myRight) WHEN true THEN 1 else 0 END as ISMYCOMPANY, CASE (exists (select ID FROM avilyspartners where PARENTID = p.ID)) when true THEN 1 else 0 END as HASCHILDREN FROM avilyspartners p where PARTNERID = @PartnerId AND (@IsActive = 0 OR ((ISACTIVE = 1 AND @IsActive = 1) OR (ISACTIVE = 0 AND @IsActive = 2))) AND (NAME like @SearchText or PERSONLASTNAME like @SearchText or CITY like @SearchText or VATNR like @SearchText or REGISTRATIONNR like @SearchText or CODE like @SearchText) ORDER BY LFT');";

            // The same two commands for MS SQL, using declared local variables and BETWEEN, which
            // includes both ends just as the >= and <= pair in the MySQL text does.
            dbUpdate.MiscDbUpdateScriptMsSql += "DELETE from avilysdbcommands where ID = '2CB3C16D-3A7C-41FD-96B0-1498D13CE3C3'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('2CB3C16D-3A7C-41FD-96B0-1498D13CE3C3', 'declare @myLeft int; declare @myRight int; SELECT @myLeft = LFT,  @myRight = RGT FROM avilyspartners WHERE ID = @PartnerID; SELECT p.*, ISMYCOMPANY = (CASE when p.LFT between @myLeft and @myRight THEN 1 else 0 END), HASCHILDREN = CASE WHEN exists (select ID FROM avilyspartners where PARENTID = p.ID) THEN 1 else 0 END FROM avilyspartners p where PARTNERID = @PartnerId AND LFT between @myLeft and @myRight AND (@IsActive = 0 OR ((ISACTIVE = 1 AND @IsActive = 1) OR (ISACTIVE = 0 AND @IsActive = 2))) AND (NAME like @SearchText or PERSONLASTNAME like @SearchText or CITY like @SearchText or VATNR like @SearchText or REGISTRATIONNR like @SearchText or CODE like @SearchText) ORDER BY LFT'); DELETE from avilysdbcommands where ID = 'DEE8FD52-04D0-4d15-B926-85650B99D85C'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('DEE8FD52-04D0-4d15-B926-85650B99D85C', 'declare @myLeft int; declare @myRight int; select @myLeft = LFT, @myRight = RGT from avilyspartners where ID = @PartnerId; SELECT p.*, ISMYCOMPANY = (CASE when p.LFT between @myLeft and @myRight THEN 1 else 0 END), HASCHILDREN = CASE WHEN exists (select ID FROM avilyspartners where PARENTID = p.ID) THEN 1 else 0 END FROM avilyspartners p where PARTNERID = @PartnerId AND (@IsActive = 0 OR ((ISACTIVE = 1 AND @IsActive = 1) OR (ISACTIVE = 0 AND @IsActive = 2))) AND (NAME like @SearchText or PERSONLASTNAME like @SearchText or CITY like @SearchText or VATNR like @SearchText or REGISTRATIONNR like @SearchText or CODE like @SearchText) ORDER BY LFT');";

            // Attaches this script to revision 1.
            dbUpdate.ExecuteAtRevisionNo = 1;

            return dbUpdate;
        }
        private static IAvilysDbUpdate BuildDbUpdate50()
        {
            IAvilysDbUpdate dbUpdate = new AvilysDbUpdate();

            // Replaces the revision-1 duplicate check so that it returns every column of each
            // matching row, not just ID, NAME and VATNR.
            dbUpdate.MiscDbUpdateScriptMsSql = dbUpdate.MiscDbUpdateScriptMySql = "DELETE FROM avilysdbcommands WHERE ID = '7B9F9385-523B-4918-A4F4-642565D182F3'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('7B9F9385-523B-4918-A4F4-642565D182F3', 'select * from avilyspartners p  where p.PARTNERID = @PartnerId and p.ID<>@EditingId and (p.NAME = @Name or (p.VATNR = @VatNr and @VatNr <> ''''))');";

            // Stores the text of the insert command used by insertSql. It computes the next code
            // and the current MAX(RGT) for the PARTNERID, then inserts the row with PARENTID 0 and
            // the interval bounds MAX(RGT)+1 and MAX(RGT)+2. The \r\n pairs are only line breaks
            // inside the stored text.
            dbUpdate.MiscDbUpdateScriptMsSql += "DELETE FROM avilysdbcommands WHERE ID='52840D6B-CA28-4c87-8610-2E990B5B0F35';  INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('52840D6B-CA28-4c87-8610-2E990B5B0F35', '\r\ndeclare @myRight int; \r\ndeclare @MaxCode int; \r\n\r\nSELECT @MaxCode = isnull(MAX(CODE)+1,1) FROM avilyspartners WHERE PARTNERID = @PartnerID; \r\nSELECT @MaxCode = (CASE @Code WHEN 0 THEN @MaxCode ELSE @Code END);\r\n\r\nSELECT @myRight = MAX(RGT) FROM avilyspartners WHERE PARTNERID=@PartnerId; \r\nINSERT INTO avilyspartners (PARENTID, ISBUSINESS, NAME, PERSONLASTNAME, PHONE, FAX, EMAIL, ADDRESS, CITY, ZIP, COUNTRYANDSTATE, COUNTRYANDSTATEID, ISACTIVE, LFT, RGT, PARTNERID, LOGO, UTC_REGISTERED, CREATE_BY, UTC_CREATE_AT, WEBSITE, CATEGORY, OBS, ISMAILINGADDRESS, VATNR, REGISTRATIONNR, REGISTEREDCAPITAL, DEFAULTBANK, DEFAULTACCOUNT, CODE) \r\nVALUES (0, @IsBusiness, @Name, @PersonLastName, @Phone, @Fax, @Email, @Address, @City, @Zip, @CountryAndState, @CountryAndStateId, @IsActive, @myRight+1, @myRight+2, @PartnerId, @Logo, GETUTCDATE(), @CREATE_BY, @UTC_CREATE_AT, @WebSite, @Category, @Obs, @IsMailingAddress, @VatNr, @RegistrationNr, @RegisteredCapital, @DefaultBank, @DefaultAccount, @MaxCode);\r\n            \r\n            '); ";

            // The MySQL version of the same insert: it computes MAX(RGT) before the code, uses
            // ifnull and SELECT INTO, and takes the timestamp from UTC_TIMESTAMP. Its results
            // match the MS SQL version.
            dbUpdate.MiscDbUpdateScriptMySql += "DELETE FROM avilysdbcommands WHERE ID='52840D6B-CA28-4c87-8610-2E990B5B0F35';  INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('52840D6B-CA28-4c87-8610-2E990B5B0F35', 'SELECT MAX(RGT) INTO @myRight FROM avilyspartners WHERE PARTNERID=@PartnerId; \r\n\r\nSELECT ifnull(MAX(CODE)+1,1) into @MaxCode FROM avilyspartners WHERE PARTNERID = @PartnerID; \r\nSELECT CASE @Code <> 0 WHEN true THEN @Code ELSE @MaxCode END into @MaxCode;\r\n\r\nINSERT INTO avilyspartners(PARENTID, ISBUSINESS, NAME, PERSONLASTNAME, PHONE, FAX, EMAIL, ADDRESS, CITY, ZIP, COUNTRYANDSTATE, COUNTRYANDSTATEID, ISACTIVE, LFT, RGT, PARTNERID, LOGO, UTC_REGISTERED, CREATE_BY, UTC_CREATE_AT, WEBSITE, CATEGORY, OBS, ISMAILINGADDRESS, VATNR, REGISTRATIONNR, REGISTEREDCAPITAL, DEFAULTBANK, DEFAULTACCOUNT, CODE) \r\nVALUES(0, @IsBusiness, @Name, @PersonLastName, @Phone, @Fax, @Email, @Address, @City, @Zip, @CountryAndState, @CountryAndStateId, @IsActive, @myRight+1, @myRight+2, @PartnerId, @Logo, UTC_TIMESTAMP, @CREATE_BY, @UTC_CREATE_AT, @WebSite, @Category, @Obs, @IsMailingAddress, @VatNr, @RegistrationNr, @RegisteredCapital, @DefaultBank, @DefaultAccount, @MaxCode);\r\n');";

            // Attaches this script to revision 50.
            dbUpdate.ExecuteAtRevisionNo = 50;

            return dbUpdate;
        }
    }
}
