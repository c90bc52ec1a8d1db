// Stand-in for the vendor's installer: it writes one connection profile (*.erpx) into the application
// folder through the product's own KeyInfo.Save. The profile is a Demo key with an empty Key and
// registration disabled; no key is made here.
//
// usage: ProfileWriter.exe <appFolder> [name=value ...]
//   names: file, display, server, database, user, password, connection (a DatabaseConnectionType name),
//          webservice, keymaker, update
using System;
using System.Collections.Generic;
using System.IO;
using Jalvorio.Oblenex.Common.Types;
using Jalvorio.Oblenex.Licensing;

namespace ProfileWriter
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: ProfileWriter.exe <appFolder> [name=value ...]");
                return 2;
            }
            var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                { "file", "avilys" }, { "display", "Avilys (local MariaDB)" }, { "server", "127.0.0.1" },
                { "database", "avilys" }, { "user", "avilys" }, { "password", "avilys" },
                { "connection", DatabaseConnectionType.Direct.ToString() },
                { "webservice", "" }, { "keymaker", "" }, { "update", "" }
            };
            for (int i = 1; i < args.Length; i++)
            {
                int eq = args[i].IndexOf('=');
                if (eq > 0)
                    values[args[i].Substring(0, eq)] = args[i].Substring(eq + 1);
            }

            KeyInfo key = new KeyInfo();
            key.KeyType = KeyType.Demo;
            key.Key = "";
            key.RegistrationEnabled = false;
            key.DatabaseInfo.DbProvider = DatabaseProvider.MySql;
            key.DatabaseInfo.DatabaseConnectionType = (DatabaseConnectionType)Enum.Parse(typeof(DatabaseConnectionType), values["connection"]);
            key.DatabaseInfo.Server = values["server"];
            key.DatabaseInfo.DatabaseName = values["database"];
            key.DatabaseInfo.DbUsername = values["user"];
            key.DatabaseInfo.DbPassword = values["password"];
            key.DatabaseInfo.DisplayName = values["display"];
            key.DatabaseInfo.Unicode = true;
            key.DatabaseInfo.WebServiceAddress = values["webservice"];
            key.KeyMakerUrl = values["keymaker"];
            key.UpdateUrl = values["update"];

            string path = Path.Combine(args[0], values["file"] + ".erpx");
            key.Save(path);
            Console.WriteLine(path);
            return 0;
        }
    }
}
