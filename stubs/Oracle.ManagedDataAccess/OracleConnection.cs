// Stand-in for ODP.NET's OracleConnection (the Oracle client for net48 is not served and no Oracle
// server can be had). It never dials the Data Source of its connection string: it opens a MariaDB
// connection (MySqlConnector) to the server named by the appSettings key StandInDbServer, else the
// environment variable STANDIN_DB_SERVER, else 127.0.0.1:3306 (form host:port). User Id, folded to
// lower case, is both the MariaDB account and its default database; Password is its password.
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using MySqlConnector;

namespace Oracle.ManagedDataAccess.Client
{
    public sealed class OracleConnection : DbConnection
    {
        private string mcConnectionString = string.Empty;
        private string mcDataSource = string.Empty;
        internal MySqlConnection moInner;

        // The Oracle user name of the open connection, upper case as Oracle gives it (USER).
        internal string gcOracleUser = string.Empty;

        public OracleConnection()
        {
        }

        public OracleConnection(string connectionString)
        {
            mcConnectionString = connectionString ?? string.Empty;
        }

        public override string ConnectionString
        {
            get { return mcConnectionString; }
            set { mcConnectionString = value ?? string.Empty; }
        }

        public override string Database => moInner?.Database ?? string.Empty;

        public override string DataSource => mcDataSource;

        public override string ServerVersion => moInner?.ServerVersion ?? string.Empty;

        public override ConnectionState State => moInner?.State ?? ConnectionState.Closed;

        public override void Open()
        {
            if (State == ConnectionState.Open)
            {
                throw new InvalidOperationException("Connection is already open");
            }
            var loParts = new DbConnectionStringBuilder { ConnectionString = mcConnectionString };
            string lcUser = Part(loParts, "User Id") ?? Part(loParts, "UserId") ?? Part(loParts, "Uid") ?? string.Empty;
            string lcPassword = Part(loParts, "Password") ?? Part(loParts, "Pwd") ?? string.Empty;
            mcDataSource = Part(loParts, "Data Source") ?? string.Empty;

            string lcServer = ConfigurationManager.AppSettings["StandInDbServer"];
            if (string.IsNullOrWhiteSpace(lcServer))
            {
                lcServer = Environment.GetEnvironmentVariable("STANDIN_DB_SERVER");
            }
            if (string.IsNullOrWhiteSpace(lcServer))
            {
                lcServer = "127.0.0.1:3306";
            }
            lcServer = lcServer.Trim();
            int lnColon = lcServer.LastIndexOf(':');
            uint lnPort = 3306;
            if (lnColon > 0 && uint.TryParse(lcServer.Substring(lnColon + 1), out uint lnGiven))
            {
                lnPort = lnGiven;
                lcServer = lcServer.Substring(0, lnColon);
            }

            string lcAccount = lcUser.Trim().ToLowerInvariant();
            var loBuilder = new MySqlConnectionStringBuilder
            {
                Server = lcServer,
                Port = lnPort,
                UserID = lcAccount,
                Password = lcPassword,
                Database = lcAccount,
                SslMode = MySqlSslMode.None,
                AllowUserVariables = true,
                AllowZeroDateTime = false,
                ConvertZeroDateTime = true,
                TreatTinyAsBoolean = false,
                GuidFormat = MySqlGuidFormat.None,
                IgnoreCommandTransaction = true,
                // The code never uses System.Transactions; under Mono a pool thread can carry a stray ambient
                // transaction, and enlisting in it makes BeginTransaction fail ("already enlisted").
                AutoEnlist = false,
                ConnectionTimeout = 15,
            };
            var loInner = new MySqlConnection(loBuilder.ConnectionString);
            try
            {
                loInner.Open();
            }
            catch (MySqlException ex)
            {
                loInner.Dispose();
                throw OracleException.FromMariaDb(ex, true);
            }
            moInner = loInner;
            gcOracleUser = lcUser.Trim().ToUpperInvariant();
        }

        private static string Part(DbConnectionStringBuilder toParts, string tcKey)
        {
            return toParts.TryGetValue(tcKey, out object loValue) ? Convert.ToString(loValue) : null;
        }

        public override void Close()
        {
            moInner?.Dispose();
            moInner = null;
        }

        public override void ChangeDatabase(string databaseName)
        {
            moInner.ChangeDatabase(databaseName);
        }

        public new OracleTransaction BeginTransaction()
        {
            return (OracleTransaction)BeginDbTransaction(IsolationLevel.ReadCommitted);
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            if (State != ConnectionState.Open)
            {
                throw new InvalidOperationException("Connection must be open for this operation");
            }
            if (isolationLevel == IsolationLevel.Unspecified)
            {
                isolationLevel = IsolationLevel.ReadCommitted;
            }
            try
            {
                return new OracleTransaction(this, moInner.BeginTransaction(isolationLevel));
            }
            catch (MySqlException ex)
            {
                throw OracleException.FromMariaDb(ex, false);
            }
        }

        public new OracleCommand CreateCommand()
        {
            return new OracleCommand { Connection = this };
        }

        protected override DbCommand CreateDbCommand()
        {
            return CreateCommand();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Close();
            }
            base.Dispose(disposing);
        }
    }
}
