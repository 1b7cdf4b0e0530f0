// Stand-in for ODP.NET's OracleDbType (see OracleConnection.cs for why the Oracle client is stood in):
// the members the code names, with ODP.NET's values.
namespace Oracle.ManagedDataAccess.Client
{
    public enum OracleDbType
    {
        Blob = 102,
        Char = 104,
        Date = 106,
        Double = 108,
        Long = 109,
        Int32 = 112,
        Int64 = 113,
        NChar = 117,
        RefCursor = 121,
        Varchar2 = 126,
    }
}
