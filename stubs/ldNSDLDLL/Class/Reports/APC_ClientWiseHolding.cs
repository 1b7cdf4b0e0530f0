// Stand-in for ldNSDLDLL.Class.Reports.APC_ClientWiseHolding of the NSDL DP back-office library (not in
// this repository): each selected client's balance per ISIN on the holding date, from the NSDL DP
// database. The status goes to ClientWiseHolding_ErrorMessage: "99" or "01~<error>".
using System;
using System.Data;
using Oracle.ManagedDataAccess.Client;

namespace ldNSDLDLL.Class.Reports
{
    public class APC_ClientWiseHolding
    {
        public string ClientWiseHolding_ErrorMessage = "";

        /// <summary>
        /// DataSet with table "clientholding": CCLIENTBOID, CCLIENTNAME, CBRANCHCODE, CFAMILYCODE, CISINCODE,
        /// CISINSHORTNAME, NBALQTY, NFREEQTY, NPLEDGEQTY, NRATE (closing rate on the holding date, or on the
        /// previous day when tlIsClosingDate is not set), NAMT and, when tlLedgerBal, NLEDGERBAL. Clients
        /// without holding are listed when tlNoHolding. The group, client-name range, report option and the
        /// last four arguments are not used by this stand-in.
        /// </summary>
        public DataSet ClientWiseHolding(string tcUserName, string tcPassword, string tcDataString, DateTime tdHoldingDate, DateTime tdPreHoldingDate,
            bool tlIsClosingDate, bool tlEntireClient, string tcBranchCode, string tcFromFamilyCode, string tcToFamilyCode, string tcGroupCode,
            string tcUDSClientId, string tcFromClientName, string tcToClientName, string tcFromClientCode, string tcToClientCode, int tnFirmNumber,
            long tnSortOrder, string tcFinYear, string tcFiredFrom, bool tlLedgerBal, bool tlNoHolding, string tcReportOption,
            bool tlOption1, bool tlOption2, DateTime tdOption1, DateTime tdOption2)
        {
            DataSet ldsResult = new DataSet("dsClientHolding");
            try
            {
                using (OracleConnection loConn = NsdlData.Connect(tcUserName, tcPassword, tcDataString))
                using (OracleCommand loCmd = new OracleCommand("", loConn))
                {
                    loCmd.BindByName = true;
                    string lcWhere = NsdlData.ClientFilter(loCmd, tnFirmNumber, tlEntireClient, tcBranchCode, tcFromFamilyCode, tcToFamilyCode,
                        tcUDSClientId, tcFromClientCode, tcToClientCode);
                    string lcRate = "nvl((select r.nrate from tblclosingrate r where r.cisincode = h.cisincode " +
                                    "and r.dratedate = (select max(r2.dratedate) from tblclosingrate r2 where r2.cisincode = h.cisincode and r2.dratedate <= :dratedate)), 0)";
                    loCmd.CommandText =
                        "select " + NsdlData.ClientColumns + ", h.cisincode as CISINCODE, i.cisinshortname as CISINSHORTNAME, " +
                        "nvl(h.nbalqty, 0) as NBALQTY, nvl(h.nfreeqty, 0) as NFREEQTY, nvl(h.npledgeqty, 0) as NPLEDGEQTY, " +
                        lcRate + " as NRATE, nvl(h.nbalqty, 0) * " + lcRate + " as NAMT" +
                        (tlLedgerBal ? ", nvl((select sum(nvl(l.ncreditamt, 0) - nvl(l.ndebitamt, 0)) from tblledger l where l.nfirmnumber = c.nfirmnumber " +
                                       "and l.cclientboid = c.cclientboid and l.dledgerdate <= :dholdingdate), 0) as NLEDGERBAL " : " ") +
                        "from tblclmast c " +
                        (tlNoHolding ? "left join" : "join") + " tblholding h on h.nfirmnumber = c.nfirmnumber and h.cclientboid = c.cclientboid and h.dholdingdate = :dholdingdate " +
                        "left join tblisin i on i.cisincode = h.cisincode " +
                        "where " + lcWhere +
                        "order by " + NsdlData.ClientOrder(tnSortOrder) + ", i.cisinshortname, h.cisincode";
                    loCmd.Parameters.Add(new OracleParameter("dholdingdate", tdHoldingDate.Date));
                    loCmd.Parameters.Add(new OracleParameter("dratedate", (tlIsClosingDate ? tdHoldingDate : tdPreHoldingDate).Date));
                    ldsResult.Tables.Add(NsdlData.Fill(loCmd, "clientholding"));
                }
                ClientWiseHolding_ErrorMessage = "99";
            }
            catch (Exception ex)
            {
                ClientWiseHolding_ErrorMessage = "01~" + ex.Message;
            }
            return ldsResult;
        }
    }
}
