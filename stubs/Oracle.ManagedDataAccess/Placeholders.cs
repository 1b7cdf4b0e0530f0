// Stand-in for ODP.NET (see OracleConnection.cs): the code has `using Oracle.ManagedDataAccess;`
// and `using Oracle.ManagedDataAccess.Types;` but names no type of them. These empty types only make
// the two namespaces exist.
namespace Oracle.ManagedDataAccess
{
    public static class StandIn
    {
    }
}

namespace Oracle.ManagedDataAccess.Types
{
    public static class StandIn
    {
    }
}
