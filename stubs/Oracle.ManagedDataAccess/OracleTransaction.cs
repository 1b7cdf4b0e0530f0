// Stand-in for ODP.NET's OracleTransaction: a MariaDB transaction on the connection's MariaDB session
// (see OracleConnection.cs for why the Oracle client is stood in).
using System.Data;
using System.Data.Common;
using MySqlConnector;

namespace Oracle.ManagedDataAccess.Client
{
    public sealed class OracleTransaction : DbTransaction
    {
        private readonly OracleConnection moConnection;
        private readonly MySqlTransaction moInner;

        internal OracleTransaction(OracleConnection toConnection, MySqlTransaction toInner)
        {
            moConnection = toConnection;
            moInner = toInner;
        }

        public new OracleConnection Connection => moConnection;

        protected override DbConnection DbConnection => moConnection;

        public override IsolationLevel IsolationLevel => moInner.IsolationLevel;

        public override void Commit()
        {
            try
            {
                moInner.Commit();
            }
            catch (MySqlException ex)
            {
                throw OracleException.FromMariaDb(ex, false);
            }
        }

        public override void Rollback()
        {
            try
            {
                moInner.Rollback();
            }
            catch (MySqlException ex)
            {
                throw OracleException.FromMariaDb(ex, false);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                moInner.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
