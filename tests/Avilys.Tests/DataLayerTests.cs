using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using Jalvorio.Oblenex.Common;
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Common.Types;
using Jalvorio.Oblenex.Data;
using Jalvorio.Oblenex.Module;
using Xunit;

namespace Avilys.Tests
{
    /// <summary>The data layer against the local MariaDB: schema creation, headless access, stored commands.</summary>
    public class DataLayerTests : IDisposable
    {
        private readonly TestDatabase db = new TestDatabase();

        public void Dispose()
        {
            db.Dispose();
        }

        private AvilysManager SelectDatabase()
        {
            var manager = new AvilysManager(null, null, db.AppFolder, "", Path.Combine(db.AppFolder, "Languages"),
                () => false, () => false, msg => { });
            manager.SelectDatabase(0);
            return manager;
        }

        private static object Scalar(IAvilysDataMgr dm, string sql)
        {
            DataSet ds = dm.Execute(sql, DataCommandType.Query);
            Assert.True(dm.Result, dm.ErrMsg);
            return ds.Tables[0].Rows[0][0];
        }

        private string SchemaSnapshot(IAvilysDataMgr dm)
        {
            DataSet ds = dm.Execute("SELECT TABLE_NAME, COLUMN_NAME, COLUMN_TYPE FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = '" + db.Name + "' ORDER BY TABLE_NAME, COLUMN_NAME", DataCommandType.Query);
            var lines = new List<string>();
            foreach (DataRow row in ds.Tables[0].Rows)
                lines.Add(row[0] + "." + row[1] + " " + row[2]);
            return string.Join("\n", lines) + "\ncommands=" + Scalar(dm, "SELECT COUNT(*) FROM avilysdbcommands")
                + "\nrevisions=" + Scalar(dm, "SELECT GROUP_CONCAT(MODULEID, ':', MODULEDBVERSION) FROM avilysmodules");
        }

        [Fact]
        public void EmptyDatabaseGetsTheCoreSchemaOnceAndOnlyOnce()
        {
            AvilysManager manager = SelectDatabase();
            IAvilysDataMgr dm = manager.AvilysDataManager;
            foreach (string table in new[] { "avilyspartners", "avilysusers", "avilysusergroups", "avilysdbcommands", "avilysmodules",
                "avilysbusinessobjects", "avilyssettings", "avilysactionlogs", "avilysmessagequeue", "avilysmessagearchive", "avilysreportsettings" })
            {
                Assert.Equal(1L, Convert.ToInt64(Scalar(dm, "SELECT COUNT(*) FROM information_schema.TABLES WHERE TABLE_SCHEMA = '" + db.Name + "' AND TABLE_NAME = '" + table + "'")));
            }
            Assert.Equal(200L, Convert.ToInt64(Scalar(dm, "SELECT MODULEDBVERSION FROM avilysmodules WHERE MODULEID = 'A452F678-A325-442A-B936-A6A618B26FE2'")));
            string before = SchemaSnapshot(dm);

            AvilysManager second = SelectDatabase();
            Assert.Equal(before, SchemaSnapshot(second.AvilysDataManager));
        }

        [Fact]
        public void DataAccessProviderBringsItsOwnTablesAndRunsCommands()
        {
            var update = new AvilysDbUpdate();
            update.ExecuteAtRevisionNo = 1;
            var table = new RequiredDbTable("toolreadings");
            table.RequiredDbFieldList.Add(new RequiredDbField("ID", AvilysDbType.Int, true, true));
            table.RequiredDbFieldList.Add(new RequiredDbField("READING", AvilysDbType.NVarChar, 50, false, false));
            update.RequiredDbTableList.Add(table);

            var provider = new AvilysDataAccessProvider(db.AppFolder, Guid.NewGuid(), new List<IAvilysDbUpdate> { update }, null,
                Assembly.GetExecutingAssembly().GetName(), Path.Combine(db.AppFolder, "Languages"));
            Assert.Equal(new[] { db.Name }, provider.DatabaseInfoList.ToArray());
            provider.UseDatabase(0);

            IAvilysDataMgr dm = provider.DataManager;
            dm.Execute("INSERT INTO toolreadings (READING) VALUES (@READING)", DataCommandType.NonQuery,
                new List<AvilysDbParam> { new AvilysDbParam("READING", AvilysDbType.NVarChar, "42 kPa") });
            Assert.True(dm.Result, dm.ErrMsg);
            Assert.Equal("42 kPa", Scalar(dm, "SELECT READING FROM toolreadings"));
        }

        [Fact]
        public void CommandResultsAreReportedAsCallersReadThem()
        {
            IAvilysDataMgr dm = SelectDatabase().AvilysDataManager;

            dm.Execute("SELECT * FROM no_such_table", DataCommandType.Query);
            Assert.False(dm.Result);
            Assert.Contains("no_such_table", dm.ErrMsg);

            DataSet missing = dm.Execute("00000000-0000-0000-0000-000000000000", DataCommandType.QueryByGuid);
            Assert.False(dm.Result);
            Assert.False(string.IsNullOrEmpty(dm.ErrMsg));

            dm.Execute("INSERT INTO avilyspartners (NAME, ISBUSINESS, ISACTIVE, PARTNERID, ISMAILINGADDRESS) VALUES ('Contoso', 1, 1, 0, 0)", DataCommandType.NonQuery, null, 0, true);
            Assert.True(dm.Result, dm.ErrMsg);
            long newId = Convert.ToInt64(dm.NewId);
            Assert.Equal(Convert.ToInt64(Scalar(dm, "SELECT MAX(ID) FROM avilyspartners")), newId);

            dm.Execute("CREATE TABLE counters (SMALL SMALLINT, TINY TINYINT); INSERT INTO counters VALUES (300, 7)", DataCommandType.NonQuery);
            Assert.True(dm.Result, dm.ErrMsg);
            DataTableReader reader = dm.Execute("SELECT SMALL, TINY FROM counters", DataCommandType.Query).CreateDataReader();
            Assert.True(reader.Read());
            Assert.Equal(300, ((AvilysDataManager)dm).GetSmallInt(reader, "SMALL"));
            Assert.Equal((short)7, ((AvilysDataManager)dm).GetTinyInt(reader, "TINY"));

            // A command started from a window event while another one runs keeps each its own result.
            bool nestedFailed = false;
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    timer.Stop();
                    dm.Execute("SELECT SLEEP(1); SELECT * FROM no_such_table", DataCommandType.Query);
                    nestedFailed = !dm.Result;
                };
                timer.Start();
                dm.Execute("SELECT SLEEP(0.3)", DataCommandType.Query);
            }
            Assert.True(nestedFailed);
            Assert.True(dm.Result, dm.ErrMsg);
        }

        [Fact]
        public void TheCreatorAndCreationTimeAreStoredInUtcForAClientInAnotherZone()
        {
            IAvilysDataMgr dm = SelectDatabase().AvilysDataManager;
            var code = AvilysDataResultCode.None;
            string error = "";
            // Off the window thread, as the data manager runs its handlers.
            System.Threading.Tasks.Task.Run(() =>
            {
                using (var handler = new AvilysDbHandler(db.ConnectionString, 7, "Asia/Tokyo"))
                {
                    object newId = null;
                    int rows = 0;
                    handler.Execute(DataCommandType.NonQuery, "INSERT INTO avilyspartners (NAME, ISBUSINESS, ISACTIVE, PARTNERID, ISMAILINGADDRESS, CREATE_BY, UTC_CREATE_AT) VALUES ('Tokyo Trading', 1, 1, 0, 0, @CREATE_BY, @UTC_CREATE_AT)",
                        new List<AvilysDbParam>(), ref code, ref error, false, ref newId, ref rows, 0);
                }
            }).Wait();
            Assert.True(code == AvilysDataResultCode.Success, error);
            Assert.Equal("7 0", Convert.ToString(Scalar(dm, "SELECT CONCAT(CREATE_BY, ' ', ABS(TIMESTAMPDIFF(HOUR, UTC_CREATE_AT, UTC_TIMESTAMP()))) FROM avilyspartners WHERE NAME = 'Tokyo Trading'")));
        }
    }
}
