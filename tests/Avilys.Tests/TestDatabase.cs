using System;
using System.IO;
using Jalvorio.Oblenex.Common;
using Jalvorio.Oblenex.Common.Interfaces;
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

        /// <summary>
        /// Starts the manager over this database as the program does (modules from the built application's
        /// Modules folder), registers the company with its administrator ADMIN / secret (Ada Admin), logs him
        /// in and loads the modules.
        /// </summary>
        public AvilysManager StartAsAdministrator(string company)
        {
            var manager = new AvilysManager(typeof(IAvilysModule), null, AppFolder, Path.Combine(TestPaths.AppFolder, "Modules"),
                Path.Combine(AppFolder, "Languages"), () => true, () => true, msg => { });
            manager.SelectDatabase(0);
            Partner partner = new Partner(manager.AvilysDataManager);
            partner.Name = company;
            partner.IsBusiness = true;
            User admin = new User(manager.AvilysDataManager);
            admin.UserName_Value = "ADMIN";
            admin.FirstName_Value = "Ada";
            admin.LastName_Value = "Admin";
            admin.Email_Value = "admin@example.com";
            admin.PasswordString = "secret";
            manager.RegisterPartner(partner, admin);
            if (!manager.User.Login("ADMIN", "secret"))
                throw new InvalidOperationException("The administrator could not log in.");
            manager.ModuleHost.LoadModules(manager.User);
            return manager;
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
