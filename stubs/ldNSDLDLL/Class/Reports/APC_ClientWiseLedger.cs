// Stand-in for ldNSDLDLL.Class.Reports.APC_ClientWiseLedger of the NSDL DP back-office library (not in
// this repository): the selected clients' DP ledger between two dates, from the NSDL DP database. The
// status goes to ClientWiseLedger_ErrorMessage: "99" or "01~<error>".
using System;
using System.Data;
using System.Globalization;
using Oracle.ManagedDataAccess.Client;

namespace ldNSDLDLL.Class.Reports
{
    public class APC_ClientWiseLedger
    {
        public string ClientWiseLedger_ErrorMessage = "";

        /// <summary>
        /// DataSet with table 0 "clientdetail" (the selected clients) and table 1 "clientledger": the client
        /// columns, DLEDGERDATE, CVOUCHERNO, CNARRATION, NDEBITAMT, NCREDITAMT and NBALANCE (running balance,
        /// credit positive), opening with an "Opening Balance" row per client. The group, client-name range
        /// and the last four arguments are not used by this stand-in.
        /// </summary>
        public DataSet ClientWiseLedger(string tcUserName, string tcPassword, string tcDataString, DateTime tdFromDate, DateTime tdToDate,
            bool tlEntireClient, string tcBranchCode, string tcFromFamilyCode, string tcToFamilyCode, string tcGroupCode, string tcUDSClientId,
            string tcFromClientName, string tcToClientName, string tcFromClientCode, string tcToClientCode, int tnFirmNumber, long tnSortOrder,
            string tcFinYear, string tcFiredFrom, bool tlOption1, string tcOption, bool tlOption2, bool tlOption3)
        {
            DataSet ldsResult = new DataSet("dsClientLedger");
            try
            {
                using (OracleConnection loConn = NsdlData.Connect(tcUserName, tcPassword, tcDataString))
                {
                    using (OracleCommand loCmd = new OracleCommand("", loConn))
                    {
                        loCmd.BindByName = true;
                        string lcWhere = NsdlData.ClientFilter(loCmd, tnFirmNumber, tlEntireClient, tcBranchCode, tcFromFamilyCode, tcToFamilyCode,
                            tcUDSClientId, tcFromClientCode, tcToClientCode);
                        loCmd.CommandText = "select " + NsdlData.ClientColumns + "from tblclmast c where " + lcWhere + "order by " + NsdlData.ClientOrder(tnSortOrder);
                        ldsResult.Tables.Add(NsdlData.Fill(loCmd, "clientdetail"));
                    }
                    using (OracleCommand loCmd = new OracleCommand("", loConn))
                    {
                        loCmd.BindByName = true;
                        string lcWhere = NsdlData.ClientFilter(loCmd, tnFirmNumber, tlEntireClient, tcBranchCode, tcFromFamilyCode, tcToFamilyCode,
                            tcUDSClientId, tcFromClientCode, tcToClientCode);
                        loCmd.CommandText =
                            "select " + NsdlData.ClientColumns + ", 0 as NROWORDER, cast(:dfromdate as date) as DLEDGERDATE, ' ' as CVOUCHERNO, 'Opening Balance' as CNARRATION, " +
                            "case when ob.nbal < 0 then -ob.nbal else 0 end as NDEBITAMT, case when ob.nbal > 0 then ob.nbal else 0 end as NCREDITAMT " +
                            "from tblclmast c join (select l.nfirmnumber, l.cclientboid, sum(nvl(l.ncreditamt, 0) - nvl(l.ndebitamt, 0)) as nbal from tblledger l " +
                            "where l.dledgerdate < :dfromdate group by l.nfirmnumber, l.cclientboid) ob on ob.nfirmnumber = c.nfirmnumber and ob.cclientboid = c.cclientboid " +
                            "where " + lcWhere +
                            "union all " +
                            "select " + NsdlData.ClientColumns + ", 1 as NROWORDER, l.dledgerdate as DLEDGERDATE, l.cvoucherno as CVOUCHERNO, l.cnarration as CNARRATION, " +
                            "nvl(l.ndebitamt, 0) as NDEBITAMT, nvl(l.ncreditamt, 0) as NCREDITAMT " +
                            "from tblclmast c join tblledger l on l.nfirmnumber = c.nfirmnumber and l.cclientboid = c.cclientboid " +
                            "and l.dledgerdate >= :dfromdate and l.dledgerdate <= :dtodate " +
                            "where " + lcWhere +
                            "order by " + (tnSortOrder == 1 ? "CCLIENTNAME, " : "") + "CCLIENTBOID, NROWORDER, DLEDGERDATE, CVOUCHERNO";
                        loCmd.Parameters.Add(new OracleParameter("dfromdate", tdFromDate.Date));
                        loCmd.Parameters.Add(new OracleParameter("dtodate", tdToDate.Date));
                        DataTable ldtLedger = NsdlData.Fill(loCmd, "clientledger");
                        ldtLedger.Columns.Add("NBALANCE", typeof(decimal));
                        string lcBoid = null;
                        decimal lnBalance = 0;
                        foreach (DataRow loRow in ldtLedger.Rows)
                        {
                            if (Convert.ToString(loRow["CCLIENTBOID"]) != lcBoid)
                            {
                                lcBoid = Convert.ToString(loRow["CCLIENTBOID"]);
                                lnBalance = 0;
                            }
                            lnBalance += Convert.ToDecimal(loRow["NCREDITAMT"], CultureInfo.InvariantCulture) - Convert.ToDecimal(loRow["NDEBITAMT"], CultureInfo.InvariantCulture);
                            loRow["NBALANCE"] = lnBalance;
                        }
                        ldsResult.Tables.Add(ldtLedger);
                    }
                }
                ClientWiseLedger_ErrorMessage = "99";
            }
            catch (Exception ex)
            {
                ClientWiseLedger_ErrorMessage = "01~" + ex.Message;
            }
            return ldsResult;
        }
    }
}
