// Stand-in for the Enterprise Library Oracle database (not served for this build): a Database whose
// connections and commands are those of Oracle.ManagedDataAccess.Client, so a command it makes can be
// cast to OracleCommand.
using System.Data.Common;
using Oracle.ManagedDataAccess.Client;

namespace Microsoft.Practices.EnterpriseLibrary.Data.Oracle
{
    public class OracleDatabase : Database
    {
        public OracleDatabase(string connectionString)
            : base(connectionString)
        {
        }

        public override DbConnection CreateConnection()
        {
            return new OracleConnection(ConnectionString);
        }

        protected override DbCommand CreateCommand()
        {
            return new OracleCommand();
        }
    }
}
