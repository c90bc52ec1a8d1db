using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using Jalvorio.AvilysWebService;
using Jalvorio.Oblenex.Common;
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Common.Types;
using Jalvorio.Oblenex.Data;
using Jalvorio.Oblenex.Licensing;
using Jalvorio.Oblenex.Security;
using Jalvorio.Security;
using Xunit;

namespace Avilys.Tests
{
    /// <summary>
    /// Data through the web service: a web-service profile makes AvilysDataManager send every command
    /// to the AvilysService stand-in (started here as a process on a free port), which runs it on MariaDB.
    /// </summary>
    public class WebServiceTests : IDisposable
    {
        private readonly TestDatabase db = new TestDatabase();
        private readonly string log = Path.GetTempFileName();
        private readonly string address;
        private readonly Process service;

        public WebServiceTests()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            address = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/AvilysService";
            listener.Stop();

            string exe = Path.Combine(TestPaths.AppFolder, "..", "stubs", "AvilysService", "AvilysService.exe");
            // The exe and log paths are quoted in case they contain spaces.
            var info = new ProcessStartInfo("mono", "\"" + exe + "\" " + address + " \"" + log + "\"");
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            service = Process.Start(info);
            string started = service.StandardOutput.ReadLine();
            if (started == null || !started.Contains(address))
                throw new InvalidOperationException("the AvilysService stand-in did not start: " + started);

            KeyInfo key = new KeyInfo();
            key.DatabaseInfo.DbProvider = DatabaseProvider.MySql;
            key.DatabaseInfo.DatabaseConnectionType = DatabaseConnectionType.UseWebService;
            key.DatabaseInfo.WebServiceAddress = address;
            key.DatabaseInfo.Server = "127.0.0.1";
            key.DatabaseInfo.DatabaseName = db.Name;
            key.DatabaseInfo.DbUsername = "avilys";
            key.DatabaseInfo.DbPassword = "avilys";
            key.DatabaseInfo.DisplayName = db.Name;
            key.DatabaseInfo.Unicode = true;
            key.Save(Path.Combine(db.AppFolder, db.Name + ".erpx"));
        }

        public void Dispose()
        {
            // WaitForExit runs whether or not Kill was needed. The process is gone before the
            // database and the log are removed.
            if (!service.HasExited)
                service.Kill();
            service.WaitForExit();
            db.Dispose();
            File.Delete(log);
        }

        [Fact]
        public void ProgramDataGoesThroughTheServiceToMariaDb()
        {
            var manager = new AvilysManager(null, null, db.AppFolder, "", Path.Combine(db.AppFolder, "Languages"),
                () => false, () => false, msg => { });
            manager.SelectDatabase(0);

            var partner = new Partner(manager.AvilysDataManager);
            partner.Name = "Contoso Web";
            partner.IsActive = true;
            partner.Save();
            Assert.True(partner.Id > 0);

            using (var direct = new AvilysDataManager(DatabaseConnectionType.Direct, db.ConnectionString, ""))
            {
                DataSet ds = direct.Execute("SELECT NAME FROM avilyspartners WHERE ID = " + partner.Id, DataCommandType.Query);
                Assert.True(direct.Result, direct.ErrMsg);
                Assert.Equal("Contoso Web", ds.Tables[0].Rows[0][0]);
            }
            string ran = File.ReadAllText(log);
            Assert.Contains("CREATE TABLE", ran);
            Assert.Contains("Success NonQueryByGuid [", ran);
        }

        [Fact]
        public void HeaderOlderThanTheAllowedMinutesIsRefused()
        {
            var client = new AvilysServiceSoapClient(new BasicHttpBinding(), new EndpointAddress(address));
            // Uses one age just inside the DeltaTime limit and one just outside it. The minutes go
            // into the table name, so the two runs check separate tables.
            foreach (int minutes in new[] { OblenexWSCommHelper.DeltaTime - 1, OblenexWSCommHelper.DeltaTime + 1 })
            {
                var aes = new AES(null);
                aes.CreateInit();
                var header = new AvilysWSHeader();
                // Field1 holds the encrypted UTC stamp in utcFormat, followed by the connection
                // string. The service judges the header's age from this stamp.
                header.Field1 = aes.Encrypt(DateTime.UtcNow.AddMinutes(-minutes).ToString(OblenexWSCommHelper.utcFormat) + db.ConnectionString, true);
                header.Field2 = OblenexWSCommHelper.WSLogonUserName;
                header.Field3 = OblenexWSCommHelper.WSLogonPassword;
                var initParams = new Jalvorio.AvilysWebService.AvilysDataInitParams();
                initParams.CommandType = DataCommandType.NonQuery;
                initParams.InitData = OblenexWSCommHelper.Encrypt("CREATE TABLE aged" + minutes + " (ID INT)");
                initParams.ClientTimeZoneId = TimeZoneInfo.Local.Id;
                initParams.UseTransactions = true;

                client.Execute(ref header, ref initParams);

                DateTime stamp = DateTime.UtcNow;
                bool accepted = minutes < OblenexWSCommHelper.DeltaTime;
                Assert.Equal(accepted ? "Success" : "InvalidRequest", OblenexWSCommHelper.Decrypt(header.Field4, ref stamp));
                using (var direct = new AvilysDataManager(DatabaseConnectionType.Direct, db.ConnectionString, ""))
                {
                    DataSet ds = direct.Execute("SELECT COUNT(*) FROM information_schema.TABLES WHERE TABLE_SCHEMA = '" + db.Name + "' AND TABLE_NAME = 'aged" + minutes + "'", DataCommandType.Query);
                    // Convert.ToInt64 accepts whatever numeric type COUNT(*) is read back as.
                    Assert.Equal(accepted ? 1L : 0L, Convert.ToInt64(ds.Tables[0].Rows[0][0]));
                }
            }
            client.Close();
        }

        [Fact]
        public void CommandErrorComesBackAsResultFalseWithItsText()
        {
            using (var dm = new AvilysDataManager(DatabaseConnectionType.UseWebService, db.ConnectionString, address))
            {
                dm.Execute("SELECT * FROM no_such_table", DataCommandType.Query);
                Assert.False(dm.Result);
                // The error has to come from the command itself, not a connection failure. That
                // shows the request reached the service.
                Assert.NotEqual(AvilysDataResultCode.WebServiceConnectError, dm.ResultCode);
                Assert.Contains("no_such_table", dm.ErrMsg);
            }
        }
    }
}
