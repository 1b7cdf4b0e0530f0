// Stand-in for LDRakshakDll.Apex.LDRakshak.Dll.ClsClientSnapShot of the LDRakshak program, which is
// not part of this repository. TelteZa loads it by reflection (getRakshakAssembly) and reads the
// status from the public field ClientSnapShotErrorMessage. The Rakshak risk program works out the
// snapshot (margins, balances, holdings with haircuts) by rules that are not here; this stand-in reads
// the client's rows for the transaction date from the Rakshak database, as they are, into the tables
// the caller reads: 0 margins, 3 holdings, 4 balances, 5 stock totals and flags. Tables 1 and 2, which
// the caller only passes on, stay empty (their content is not known). No row at all is refused.
using System;
using System.Data;
using System.Globalization;
using Oracle.ManagedDataAccess.Client;

namespace LDRakshakDll.Apex.LDRakshak.Dll
{
    public class ClsClientSnapShot
    {
        public string ClientSnapShotErrorMessage = "";

        private static readonly string[] gaQueries =
        {
            "select mtmmargin, spanmargin, mvmmargin from tblrksnapmargin",
            null,
            null,
            "select cisincode as \"ISIN Code\", nhaircut as \"Hair Cut\", nlogicalstock as \"Logical Stock\", nlogicalvaluation as \"Logical Valuation\", " +
            "npoastock as \"Poa Stock\", ncollateralvaluation as \"Collateral Valuation\", ntotalstock as \"Total Stock\", nopeningvalue as \"Opening Value\", " +
            "nbserate as \"Bse Rate\", nnserate as \"Nse Rate\", dbsemoddate as \"Bse ModDate\", dnsemoddate as \"Nse ModDate\", " +
            "npoavaluation as \"Poa Valuation\", nmarketvalue as \"Market Value\" from tblrksnapholding",
            "select nclearbalance, nfinancialbalance from tblrksnapbalance",
            "select nuseclearbalance, nignorehaircut, ncollateral, ncolbstocks, npoastocks, npoabstocks, nbenstocks, nbenbstocks, " +
            "ntodaystocks, nadhocdrcr, nlogicalmtm from tblrksnapstock"
        };

        public DataSet ClientSnapShot(string tcUserId, string tcPassword, string tcDataString, DateTime tdTransactionDate,
            string tcClientCode, string tcToClientCode, string tcCalledFrom, string tcBranchCode, string tcComputerName,
            bool tlIncludeSpan, bool tlUseFoQuery, int tnOption, bool tlFlag)
        {
            DataSet ldsResult = new DataSet("ClientSnapShot");
            int lnRows = 0;
            try
            {
                using (OracleConnection loConn = new OracleConnection("Data Source=" + tcDataString + ";User Id=" + tcUserId + ";Password=" + tcPassword))
                {
                    loConn.Open();
                    foreach (string lcQuery in gaQueries)
                    {
                        DataTable ldtTable = ldsResult.Tables.Add();
                        if (lcQuery == null) continue;
                        using (OracleCommand loCmd = new OracleCommand(lcQuery + " where cclientcode = :cclientcode and dtransactiondate = :dtransactiondate", loConn))
                        using (OracleDataAdapter loAdapter = new OracleDataAdapter(loCmd))
                        {
                            loCmd.Parameters.Add(new OracleParameter("cclientcode", tcClientCode));
                            loCmd.Parameters.Add(new OracleParameter("dtransactiondate", tdTransactionDate.Date));
                            lnRows += loAdapter.Fill(ldtTable);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ClientSnapShotErrorMessage = "01~" + ex.Message;
                return null;
            }
            if (lnRows == 0)
            {
                ClientSnapShotErrorMessage = "01~No snap shot data for client " + tcClientCode + " on " + tdTransactionDate.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
                return null;
            }
            ClientSnapShotErrorMessage = "99";
            return ldsResult;
        }
    }
}
