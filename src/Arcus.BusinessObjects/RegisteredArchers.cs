/*
 * Maps one archer registration row in the arcusarchers table onto public fields and wires its
 * select, insert, update and delete commands to stored command IDs rather than inline SQL. The
 * constructor sets each command's text to an ID and marks it as a by-ID command. BuildDbUpdate1
 * supplies both halves of that link: the table's required columns, and a script that writes the
 * SQL text for each ID into avilysdbcommands. GetDbUpdate hands that single update to the caller,
 * and UsedBusinessObjectList reports no other business objects this one depends on.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using Jalvorio.Oblenex;
using Jalvorio.Oblenex.Common.Types;
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Module;

namespace Arcus.BusinessObjects
{
    /// <summary>
    /// The Guid and table attributes tie this type to the arcusarchers table; each attributed field
    /// below lines up with a column in BuildDbUpdate1 and with a parameter of the same name in the
    /// stored SQL.
    /// </summary>
    [Guid("644B4C65-CB38-492C-AA68-3462B0344467")]
    [UsingDbTable("arcusarchers")]
    public class RegisteredArchers : DataEntityEx
    {
        [DatabaseField(AvilysDbType.Int,true)]
        public int Id;

        [DatabaseField(AvilysDbType.Int)]
        public int PartnerId;

        [DatabaseField(AvilysDbType.Int)]
        public int DivisionId;

        [DatabaseField(AvilysDbType.Int)]
        public int ContestId;

        [DatabaseField(AvilysDbType.Int)]
        public int Category;

        [DatabaseField(AvilysDbType.Int)]
        public int LocationId;
        
        [DatabaseField(AvilysDbType.NVarChar)]
        public string Name;

        [DatabaseField(AvilysDbType.NVarChar)]
        public string City;

        [DatabaseField(AvilysDbType.NVarChar)]
        public string County;

        [DatabaseField(AvilysDbType.NVarChar)]
        public string Mail;

        [DatabaseField(AvilysDbType.NVarChar)]
        public string Phone;
        
        [DatabaseField(AvilysDbType.NVarChar)]
        public string Club;
        
        [DatabaseField(AvilysDbType.Int)]
        public int Sex;

        [DatabaseField(AvilysDbType.Int)]
        public int Status;

        [DatabaseField(AvilysDbType.NVarChar)]
        public string Country;

        /// <summary>
        /// Setting four command texts to IDs only works once the update script has inserted rows
        /// with those same IDs; changing an ID here means changing it in the script as well.
        /// </summary>
        public RegisteredArchers(IAvilysDataMgr Mgr)
            : base(Mgr)
        {
            // Clear runs before the commands are configured.
            Clear();

            selectSql.CommandText = "0C0DAD14-31AC-419A-BBCA-69ABFCF85180";
            insertSql.CommandText = "51D8290A-B02B-4938-B3F5-EE0FF297BFA1";
            updateSql.CommandText = "A586F0DF-BE27-4355-83BB-86DC4942415B";
            deleteSql.CommandText = "0860B0AA-D492-4FB2-8171-C7CFE8CFDC40";

            // Select is set up as a query and the other three as non-queries, matching the SELECT
            // text stored under the first ID and the INSERT, UPDATE and DELETE text stored under
            // the rest.
            selectSql.CommandType = DataCommandType.QueryByGuid;
            insertSql.CommandType = DataCommandType.NonQueryByGuid;
            updateSql.CommandType = DataCommandType.NonQueryByGuid;
            deleteSql.CommandType = DataCommandType.NonQueryByGuid;
        }

        /// <summary>
        /// A new empty list is built on every read, so callers never share or modify the same
        /// instance.
        /// </summary>
        [RequiredBusinessObjectList]
        public static List<Type> UsedBusinessObjectList
        {
            get
            {
                List<Type> Result = new List<Type>();

                return Result;
            }
        }

        /// <summary>
        /// Returns a one-item list; adding a later schema revision means adding another Build call
        /// here.
        /// </summary>
        public static List<IAvilysDbUpdate> GetDbUpdate()
        {
            List<IAvilysDbUpdate> Result = new List<IAvilysDbUpdate>();

            Result.Add(BuildDbUpdate1());

            return Result;
        }

        public static IAvilysDbUpdate BuildDbUpdate1()
        {
            AvilysDbUpdate Result = new AvilysDbUpdate();

            //Required Arcus tables
            RequiredDbTable Required_arcusarchers = new RequiredDbTable("arcusarchers");

            // The column names are upper-case versions of the field names, and the SQL parameters
            // use the field names with @ in front, so a new field needs a change in all three
            // places.
            Required_arcusarchers.RequiredDbFieldList.Add(new RequiredDbField("ID",AvilysDbType.Int,true,true));
            Required_arcusarchers.RequiredDbFieldList.Add(new RequiredDbField("PARTNERID",AvilysDbType.Int,false,true));
            Required_arcusarchers.RequiredDbFieldList.Add(new RequiredDbField("DIVISIONID", AvilysDbType.Int, false, true) );
            Required_arcusarchers.RequiredDbFieldList.Add(new RequiredDbField("LOCATIONID", AvilysDbType.Int, false, true) );
            Required_arcusarchers.RequiredDbFieldList.Add(new RequiredDbField("CONTESTID", AvilysDbType.Int, false, true));
            Required_arcusarchers.RequiredDbFieldList.Add(new RequiredDbField("CATEGORY", AvilysDbType.Int, false, true));
            Required_arcusarchers.RequiredDbFieldList.Add(new RequiredDbField("NAME", AvilysDbType.NVarChar, 50, false, true) );
            Required_arcusarchers.RequiredDbFieldList.Add( new RequiredDbField("COUNTY", AvilysDbType.NVarChar, 50, false, true));
            Required_arcusarchers.RequiredDbFieldList.Add( new RequiredDbField("CITY", AvilysDbType.NVarChar, 50, false, true));
            Required_arcusarchers.RequiredDbFieldList.Add(new RequiredDbField("CLUB", AvilysDbType.NVarChar, 50, false, false));
            Required_arcusarchers.RequiredDbFieldList.Add(new RequiredDbField("PHONE", AvilysDbType.NVarChar, 50, false, true));
            Required_arcusarchers.RequiredDbFieldList.Add(new RequiredDbField("MAIL", AvilysDbType.NVarChar, 50, false, true));
            Required_arcusarchers.RequiredDbFieldList.Add(new RequiredDbField("SEX", AvilysDbType.Int));
            Required_arcusarchers.RequiredDbFieldList.Add(new RequiredDbField("STATUS", AvilysDbType.Int));
            // COUNTRY is the only column given a final string argument, and it is declared with
            // length 100 while the other text columns use 50.
            Required_arcusarchers.RequiredDbFieldList.Add(new RequiredDbField("COUNTRY", AvilysDbType.NVarChar,100,false,false,"Romania"));

            // Without this add, the script below would store SQL for a table that the update never
            // declares.
            Result.RequiredDbTableList.Add(Required_arcusarchers);

            // The same script text goes to both MS SQL and MySQL. Each command deletes its row
            // before inserting it, so running the script again replaces the stored SQL instead of
            // adding a second row with the same ID. The stored select matches @SearchText against
            // name, ID or club and limits rows to one contest, and the insert leaves ID out of its
            // column list.
            Result.MiscDbUpdateScriptMsSql = Result.MiscDbUpdateScriptMySql = 

                //Arcus archers scripts
                "DELETE FROM avilysdbcommands WHERE ID ='0C0DAD14-31AC-419A-BBCA-69ABFCF85180'; " +
                "INSERT INTO avilysdbcommands (ID,COMMANDTEXT) VALUES ('0C0DAD14-31AC-419A-BBCA-69ABFCF85180'," +
                "'SELECT A.*, B.NAME FROM `arcusarchers` A LEFT JOIN `arcusdivision` B ON B.ID = A.DIVISIONID WHERE (A.NAME LIKE @SearchText OR A.ID LIKE @SearchText OR A.CLUB LIKE @SearchText) AND CONTESTID = @Contest; '); " +

                "DELETE FROM avilysdbcommands WHERE ID ='51D8290A-B02B-4938-B3F5-EE0FF297BFA1'; " +
                "INSERT INTO avilysdbcommands (ID,COMMANDTEXT) VALUES ('51D8290A-B02B-4938-B3F5-EE0FF297BFA1'," +
                "'INSERT INTO arcusarchers (PARTNERID,DIVISIONID,LOCATIONID,CONTESTID,CATEGORY,NAME,COUNTY,CITY,CLUB,PHONE,MAIL,SEX,STATUS,COUNTRY) " + 
                "VALUES (@PartnerId,@DivisionId,@LocationId,@ContestId,@Category,@Name,@County,@City,@Club,@Phone,@Mail,@Sex,@Status,@Country); '); " +

                "DELETE FROM avilysdbcommands WHERE ID ='A586F0DF-BE27-4355-83BB-86DC4942415B'; " +
                "INSERT INTO avilysdbcommands (ID,COMMANDTEXT) VALUES ('A586F0DF-BE27-4355-83BB-86DC4942415B'," +
                "'UPDATE arcusarchers SET PARTNERID = @PartnerId " + 
                ", DIVISIONID = @DivisionId " + 
                ", LOCATIONID = @LocationId " +
                ", CONTESTID = @ContestId" +
                ", CATEGORY = @Category" +
                ", NAME = @Name " +
                ", COUNTY = @County " +
                ", CITY = @City " + 
                ", CLUB = @Club " +
                ", PHONE = @Phone " +
                ", MAIL = @Mail " + 
                ", SEX = @Sex " + 
                ", STATUS = @Status" +
                ", COUNTRY = @Country " +
                "WHERE ID = @Id; '); " +

                "DELETE FROM avilysdbcommands WHERE ID ='0860B0AA-D492-4FB2-8171-C7CFE8CFDC40'; " +
                "INSERT INTO avilysdbcommands (ID,COMMANDTEXT) VALUES ('0860B0AA-D492-4FB2-8171-C7CFE8CFDC40'," +
                "'DELETE FROM arcusarchers WHERE ID = @Id; '); ";

            // The update is tied to revision number 1.
            Result.ExecuteAtRevisionNo = 1;

            return Result;

        }
    }
}
