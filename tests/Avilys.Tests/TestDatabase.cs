using System;
using System.IO;
using Jalvorio.Oblenex.Common.Types;
using Jalvorio.Oblenex.Data;
using Jalvorio.Oblenex.Licensing;

namespace Avilys.Tests
{
    /// <summary>
    /// A database of its own on the local MariaDB (127.0.0.1, user avilys) and an application folder
    /// holding one connection profile (*.erpx) that points at it, so that tests can run side by side.
    /// </summary>
    public sealed class TestDatabase : IDisposable
    {
        public readonly string Name = "avilys_t" + Guid.NewGuid().ToString("N").Substring(0, 12);
        public readonly string AppFolder = Path.Combine(Path.GetTempPath(), "avilys-app-" + Guid.NewGuid().ToString("N"));

        public TestDatabase()
        {
            Execute("CREATE DATABASE `" + Name + "`");
            Directory.CreateDirectory(Path.Combine(AppFolder, "Modules"));
            KeyInfo key = new KeyInfo();
            key.DatabaseInfo.DbProvider = DatabaseProvider.MySql;
            key.DatabaseInfo.DatabaseConnectionType = DatabaseConnectionType.Direct;
            key.DatabaseInfo.Server = "127.0.0.1";
            key.DatabaseInfo.DatabaseName = Name;
            key.DatabaseInfo.DbUsername = "avilys";
            key.DatabaseInfo.DbPassword = "avilys";
            key.DatabaseInfo.DisplayName = Name;
            key.DatabaseInfo.Unicode = true;
            key.Save(Path.Combine(AppFolder, Name + ".erpx"));
        }

        public string ConnectionString
        {
            get { return AvilysDataManager.BuildConnectionString("MySQL", "127.0.0.1", Name, "avilys", "avilys", true, false); }
        }

        /// <summary>Runs SQL on the server (outside the test database when it is dropped).</summary>
        private static void Execute(string sql)
        {
            using (var dm = new AvilysDataManager(DatabaseConnectionType.Direct, AvilysDataManager.BuildConnectionString("MySQL", "127.0.0.1", "avilys", "avilys", "avilys", true, false), ""))
            {
                dm.Execute(sql, DataCommandType.NonQuery);
                if (!dm.Result)
                    throw new InvalidOperationException(dm.ErrMsg);
            }
        }

        public void Dispose()
        {
            try { Execute("DROP DATABASE IF EXISTS `" + Name + "`"); } catch { }
            try { Directory.Delete(AppFolder, true); } catch { }
        }
    }
}
