// Stand-in for LDRakshakDll.Apex.LDRakshak.Dll.RkDataConnect of the LDRakshak program, which is not
// part of this repository. TelteZa reaches it by reflection (DALHelper.GetRakshakMethodDataSet) to
// run a query on the Rakshak database: RKDll_LD_DataTable runs the given SQL with the given login
// through the Oracle stand-in and reports "99" or "01~<error>" in its last argument.
using System;
using System.Data;
using Oracle.ManagedDataAccess.Client;

namespace LDRakshakDll.Apex.LDRakshak.Dll
{
    public class RkDataConnect
    {
        public DataTable RKDll_LD_DataTable(string tcQuery, string tcUserName, string tcPassword, string tcDataString, ref string tcMessage)
        {
            DataTable ldtResult = new DataTable();
            try
            {
                using (OracleConnection loConn = new OracleConnection("Data Source=" + tcDataString + ";User Id=" + tcUserName + ";Password=" + tcPassword))
                {
                    loConn.Open();
                    using (OracleCommand loCmd = new OracleCommand(tcQuery, loConn))
                    using (OracleDataAdapter loAdapter = new OracleDataAdapter(loCmd))
                    {
                        loAdapter.Fill(ldtResult);
                    }
                }
                tcMessage = "99";
            }
            catch (Exception ex)
            {
                tcMessage = "01~" + ex.Message;
                return null;
            }
            return ldtResult;
        }
    }
}
