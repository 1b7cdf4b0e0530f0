// Stand-in for ODP.NET's OracleException (see OracleConnection.cs for why the Oracle client is stood
// in). MariaDB errors are raised with the Oracle error number of the same fault where there is a
// plain one (for example access denied -> 1017), else with MariaDB's own number; the message is
// "ORA-nnnnn: " and the database's message.
using System;
using System.Data.Common;
using MySqlConnector;

namespace Oracle.ManagedDataAccess.Client
{
    public sealed class OracleException : DbException
    {
        private readonly int mnNumber;

        internal OracleException(int tnNumber, string tcMessage, Exception toInner)
            : base("ORA-" + tnNumber.ToString("00000") + ": " + tcMessage, toInner)
        {
            mnNumber = tnNumber;
        }

        public int Number => mnNumber;

        public override int ErrorCode => mnNumber;

        internal static OracleException FromMariaDb(MySqlException toError, bool tlOpening)
        {
            int lnCode = toError.Number;
            switch (lnCode)
            {
                case 1044: // access denied to the database
                case 1045: // access denied for the user
                case 1698:
                    return new OracleException(1017, "invalid username/password; logon denied", toError);
                case 1049: // unknown database: at logon the user's schema, later a prefixed table
                    return tlOpening
                        ? new OracleException(1017, "invalid username/password; logon denied", toError)
                        : new OracleException(942, toError.Message, toError);
                case 1042: // unable to connect to any of the hosts
                    return new OracleException(12541, "TNS:no listener (" + toError.Message + ")", toError);
                case 1146: return new OracleException(942, toError.Message, toError);   // table or view does not exist
                case 1062: return new OracleException(1, toError.Message, toError);     // unique constraint violated
                case 1054:                                                              // invalid identifier
                case 1305: return new OracleException(904, toError.Message, toError);
                case 1048: return new OracleException(1400, toError.Message, toError);  // cannot insert NULL
                case 1406: return new OracleException(12899, toError.Message, toError); // value too large for column
                case 1452: return new OracleException(2291, toError.Message, toError);  // parent key not found
                case 1451: return new OracleException(2292, toError.Message, toError);  // child record found
                case 1213: return new OracleException(60, toError.Message, toError);    // deadlock
                case 1242: return new OracleException(1427, toError.Message, toError);  // single-row subquery returns more than one row
                case 1329: return new OracleException(1403, toError.Message, toError);  // no data found
                case 1064: return new OracleException(900, toError.Message, toError);   // invalid SQL statement
                default: return new OracleException(lnCode, toError.Message, toError);
            }
        }
    }
}
