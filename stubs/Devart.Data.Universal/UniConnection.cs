// Stand-in for Devart.Data.Universal (dotConnect Universal), written from its only caller,
// Jalvorio.Oblenex.Data.AvilysDbHandler. Not the vendor's library: "Provider=MySQL" hands on
// to MySqlConnector, "Provider=SQL Server" to System.Data.SqlClient.
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using MySqlConnector;

namespace Devart.Data.Universal
{
    public class UniConnection : IDisposable
    {
        private string connectionString = string.Empty;
        private DbConnection inner;
        private UniTransaction transaction;

        public UniConnection()
        {
        }

        /// <summary>
        /// The text as the handler built it (AvilysDbHandler.BuildConnectionString); it is
        /// translated for the provider when the connection opens.
        /// </summary>
        public string ConnectionString
        {
            get { return this.connectionString; }
            set { this.connectionString = value ?? string.Empty; }
        }

        public ConnectionState State
        {
            get { return this.inner == null ? ConnectionState.Closed : this.inner.State; }
        }

        internal DbConnection Inner
        {
            get { return this.inner; }
        }

        internal bool IsSqlServer
        {
            get { return this.inner is SqlConnection; }
        }

        /// <summary>
        /// The open transaction every command of this connection joins (null when none).
        /// </summary>
        internal DbTransaction CurrentTransaction
        {
            get { return this.transaction == null ? null : this.transaction.Inner; }
        }

        public void Open()
        {
            if (this.inner != null)
            {
                this.inner.Dispose();
                this.inner = null;
            }

            this.transaction = null;
            this.inner = CreateProviderConnection(this.connectionString);
            this.inner.Open();
        }

        public void Close()
        {
            this.transaction = null;

            if (this.inner != null)
            {
                this.inner.Close();
            }
        }

        public UniTransaction BeginTransaction()
        {
            return BeginTransaction(IsolationLevel.Unspecified);
        }

        public UniTransaction BeginTransaction(IsolationLevel il)
        {
            if (this.inner == null || this.inner.State != ConnectionState.Open)
            {
                throw new InvalidOperationException("Connection is not opened.");
            }

            this.transaction = new UniTransaction(this.inner.BeginTransaction(il));

            return this.transaction;
        }

        public void Commit()
        {
            UniTransaction current = TakeTransaction();
            current.Commit();
        }

        public void Rollback()
        {
            UniTransaction current = TakeTransaction();
            current.Rollback();
        }

        public void Dispose()
        {
            this.transaction = null;

            if (this.inner != null)
            {
                this.inner.Dispose();
                this.inner = null;
            }
        }

        private UniTransaction TakeTransaction()
        {
            if (this.transaction == null)
            {
                throw new InvalidOperationException("There is no active transaction.");
            }

            UniTransaction current = this.transaction;
            this.transaction = null;

            return current;
        }

        private static DbConnection CreateProviderConnection(string text)
        {
            DbConnectionStringBuilder uni = new DbConnectionStringBuilder();
            uni.ConnectionString = text;

            string provider = GetValue(uni, "Provider").ToUpperInvariant();
            string server = GetValue(uni, "Server");
            if (server.Length == 0) server = GetValue(uni, "Data Source");
            string port = GetValue(uni, "Port");
            string database = GetValue(uni, "Database");
            string user = GetValue(uni, "User Id");
            string password = GetValue(uni, "Password");

            if (provider.Contains("MYSQL"))
            {
                MySqlConnectionStringBuilder b = new MySqlConnectionStringBuilder();

                // No port key is written by the handler; "host:port" in Server carries one.
                int colon = server.LastIndexOf(':');
                if (port.Length == 0 && colon > 0 && server.IndexOf(':') == colon)
                {
                    port = server.Substring(colon + 1);
                    server = server.Substring(0, colon);
                }

                b.Server = server;
                b.Port = port.Length > 0 ? uint.Parse(port) : 3306;
                b.Database = database;
                b.UserID = user;
                b.Password = password;

                if (IsTrue(GetValue(uni, "Unicode")))
                {
                    b.CharacterSet = "utf8mb4";
                }

                b.SslMode = string.Equals(GetValue(uni, "Protocol"), "SSL", StringComparison.OrdinalIgnoreCase)
                    ? MySqlSslMode.Required
                    : MySqlSslMode.None;

                // Stored scripts use session variables (SELECT ... INTO @myLeft) next to parameters.
                b.AllowUserVariables = true;
                // Zero dates come back as DateTime.MinValue: the handler casts date cells to DateTime.
                b.ConvertZeroDateTime = true;
                // Id columns are read as strings, CHAR(36) included.
                b.GuidFormat = MySqlGuidFormat.None;

                return new MySqlConnection(b.ConnectionString);
            }

            if (provider.Contains("SQL SERVER"))
            {
                SqlConnectionStringBuilder b = new SqlConnectionStringBuilder();

                b.DataSource = port.Length > 0 ? server + "," + port : server;
                b.InitialCatalog = database;
                b.UserID = user;
                b.Password = password;
                b.Encrypt = IsTrue(GetValue(uni, "Encrypt"));

                return new SqlConnection(b.ConnectionString);
            }

            throw new NotSupportedException(string.Format("Provider '{0}' is not supported.", GetValue(uni, "Provider")));
        }

        private static string GetValue(DbConnectionStringBuilder b, string key)
        {
            object value;

            if (b.TryGetValue(key, out value) && value != null)
            {
                return value.ToString().Trim();
            }

            return string.Empty;
        }

        private static bool IsTrue(string value)
        {
            return string.Equals(value, "true", StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(value, "yes", StringComparison.OrdinalIgnoreCase);
        }
    }
}
