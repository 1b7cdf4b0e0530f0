// Stand-in for LdCDSLSLDll.ValidateConnection of the CDSL DP back-office program, which is not part of
// this repository. OptionHistory records a menu access in the option history of the CDSL DP database
// (TBLOPTIONHIS, the table and columns TelteZa writes itself for the NSDL reports) on the connection the
// caller gives, and answers "99" when the row is written, else "01~<error>".
using System;
using System.Data;
using Oracle.ManagedDataAccess.Client;

namespace LdCDSLSLDll
{
    public class ValidateConnection
    {
        /// <summary>Connection to the CDSL DP database (opened here when closed).</summary>
        public OracleConnection OraConnection { get; set; }

        public string OptionHistory(int tnFirmNumber, string tcOperator, string tcLevelName, string tcMenuName,
            int tnAspUniqueId, int tnAccessedFrom, string tcLoginComputer)
        {
            if (OraConnection == null) return "01~No database connection";
            bool llOpened = false;
            try
            {
                if (OraConnection.State != ConnectionState.Open)
                {
                    OraConnection.Open();
                    llOpened = true;
                }
                using (OracleCommand loCmd = new OracleCommand(
                    "insert into TBLOPTIONHIS (nfirmnumber, coperator, clevelname, cmenuname, naspuniqueid, naccessedfrom, clogincomputer, ddatetime) " +
                    "values (:nfirmnumber, :coperator, :clevelname, :cmenuname, :naspuniqueid, :naccessedfrom, :clogincomputer, sysdate)", OraConnection))
                {
                    loCmd.BindByName = true;
                    loCmd.Parameters.Add(new OracleParameter("nfirmnumber", tnFirmNumber));
                    loCmd.Parameters.Add(new OracleParameter("coperator", tcOperator ?? ""));
                    loCmd.Parameters.Add(new OracleParameter("clevelname", tcLevelName ?? ""));
                    loCmd.Parameters.Add(new OracleParameter("cmenuname", tcMenuName ?? ""));
                    loCmd.Parameters.Add(new OracleParameter("naspuniqueid", tnAspUniqueId));
                    loCmd.Parameters.Add(new OracleParameter("naccessedfrom", tnAccessedFrom));
                    loCmd.Parameters.Add(new OracleParameter("clogincomputer", tcLoginComputer ?? ""));
                    loCmd.ExecuteNonQuery();
                }
                return "99";
            }
            catch (Exception ex)
            {
                return "01~" + ex.Message;
            }
            finally
            {
                if (llOpened) OraConnection.Close();
            }
        }
    }
}
