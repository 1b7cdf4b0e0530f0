// Stand-in for LDRakshakDll.Apex.LDRakshak.Dll.ClsClientSnapShot of the LDRakshak program, which is
// not part of this repository. TelteZa loads it by reflection (getRakshakAssembly) and reads the
// status from the public field ClientSnapShotErrorMessage. The client snapshot itself (margins,
// balances, holdings with haircuts) is worked out by the Rakshak risk program, whose rules are not
// here; this stand-in checks the login and then answers that the snapshot is not available.
using System;
using System.Data;
using Oracle.ManagedDataAccess.Client;

namespace LDRakshakDll.Apex.LDRakshak.Dll
{
    public class ClsClientSnapShot
    {
        public string ClientSnapShotErrorMessage = "";

        public DataSet ClientSnapShot(string tcUserId, string tcPassword, string tcDataString, DateTime tdTransactionDate,
            string tcClientCode, string tcToClientCode, string tcCalledFrom, string tcBranchCode, string tcComputerName,
            bool tlIncludeSpan, bool tlUseFoQuery, int tnOption, bool tlFlag)
        {
            try
            {
                using (OracleConnection loConn = new OracleConnection("Data Source=" + tcDataString + ";User Id=" + tcUserId + ";Password=" + tcPassword))
                {
                    loConn.Open();
                }
            }
            catch (Exception ex)
            {
                ClientSnapShotErrorMessage = "01~Could not connect to Rakshak database : " + ex.Message;
                return null;
            }
            ClientSnapShotErrorMessage = "01~Client snap shot is not available: the Rakshak program is not installed";
            return null;
        }
    }
}
