using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Oracle;
using Oracle.ManagedDataAccess.Client;

namespace clientlevel
{
    /// <summary>
    /// Runs SQL text against the Oracle database a UserObject names. Every call opens its own
    /// connection and closes it before returning, so callers that never close anything leave
    /// nothing open. GetDataReader hands back the rows already read (a DataTableReader), so a
    /// caller may run the next query while an earlier reader is still unread.
    /// A failing query raises its exception; ConnectToDatabase alone reports failure as false.
    /// </summary>
    public class ConnectDatabase
    {
        private readonly UserObject moUser;

        public ConnectDatabase(UserObject loUser)
        {
            moUser = loUser;
        }

        private static string ConnectionString(UserObject loUser)
        {
            return "Data Source=" + loUser.ConnectTo + ";User Id=" + loUser.UserName + ";Password=" + loUser.Password;
        }

        private OracleConnection OpenConnection()
        {
            OracleConnection loConn = new OracleConnection(ConnectionString(moUser));
            loConn.Open();
            return loConn;
        }

        /// <summary>True when a connection with this login opens.</summary>
        public bool ConnectToDatabase()
        {
            try
            {
                using (OracleConnection loConn = OpenConnection())
                {
                    return loConn.State == ConnectionState.Open;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Rows of a query.</summary>
        public DataTable GetData(string lcSql)
        {
            DataTable ldtResult = new DataTable();
            using (OracleConnection loConn = OpenConnection())
            using (OracleCommand loCmd = new OracleCommand(lcSql, loConn))
            using (OracleDataAdapter loAdapter = new OracleDataAdapter(loCmd))
            {
                loAdapter.Fill(ldtResult);
            }
            return ldtResult;
        }

        /// <summary>Rows of a query as a reader over the rows already fetched.</summary>
        public DbDataReader GetDataReader(string lcSql)
        {
            return GetData(lcSql).CreateDataReader();
        }

        /// <summary>Runs an insert, update or delete.</summary>
        public void ExecuteQuery(string lcSql)
        {
            using (OracleConnection loConn = OpenConnection())
            using (OracleCommand loCmd = new OracleCommand(lcSql, loConn))
            {
                loCmd.ExecuteNonQuery();
            }
        }

        /// <summary>The Enterprise Library database object for the login, for stored procedures.</summary>
        public Database GetDatabase(UserObject loUser)
        {
            return new OracleDatabase(ConnectionString(loUser));
        }
    }
}
