/*
 * Holds one database connection setup as a plain mutable record. It covers server, provider,
 * database name, connection type, web service address, login choice, credentials, display name and
 * a Unicode flag. There is no validation or logic beyond storing values.
 */
using Jalvorio.Oblenex.Common.Types;

namespace Jalvorio.Oblenex.Licensing {
    public sealed class DbInfo{
        private string server;
        private DatabaseProvider dbProvider;
        private string databaseName;
        private DatabaseConnectionType dbConnectionType;
        private string webServiceAddress;
        private bool useJalvorioLogin;
        private string dbUsername;
        private string dbPassword;
        private string displayName;
        private bool unicode;

        /// <summary>
        /// Starts every string as empty rather than null, so readers need no null checks unless a
        /// setter later assigns null. The defaults are the MsSql provider, a Direct connection and
        /// both flags off.
        /// </summary>
        public DbInfo() {
            this.server = "";
            this.dbProvider = DatabaseProvider.MsSql;
            this.databaseName = "";
            this.dbConnectionType = DatabaseConnectionType.Direct;
            this.webServiceAddress = "";
            this.useJalvorioLogin = false;
            this.dbUsername = "";
            this.dbPassword = "";
            this.displayName = "";
            this.unicode = false;
        }

        public string Server {
            get { return this.server; }
            set { this.server = value; }
        }

        public DatabaseProvider DbProvider {
            get { return this.dbProvider; }
            set { this.dbProvider = value; }
        }

        public string DatabaseName {
            get { return this.databaseName; }
            set { this.databaseName = value; }
        }

        /// <summary>
        /// The property shares its name with its enum type, which C# allows.
        /// </summary>
        public DatabaseConnectionType DatabaseConnectionType {
            get { return dbConnectionType; }
            set { this.dbConnectionType = value; }
        }

        public string WebServiceAddress {
            get { return this.webServiceAddress; }
            set { this.webServiceAddress = value; }
        }

        public bool UseJalvorioLogin {
            get { return this.useJalvorioLogin; }
            set { this.useJalvorioLogin = value; }
        }

        public string DbUsername {
            get { return this.dbUsername; }
            set { this.dbUsername = value; }
        }

        public string DbPassword {
            get { return this.dbPassword; }
            set { this.dbPassword = value; }
        }

        public string DisplayName {
            get { return this.displayName; }
            set { this.displayName = value; }
        }

        public bool Unicode {
            get { return this.unicode; }
            set { this.unicode = value; }
        }
    }
}
