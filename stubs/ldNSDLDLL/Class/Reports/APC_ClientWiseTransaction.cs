// Stand-in for ldNSDLDLL.Class.Reports.APC_ClientWiseTransaction of the NSDL DP back-office library (not
// in this repository): the selected clients' NSDL transactions between two dates, from the NSDL DP
// database. The status goes to the last (ref) argument: "99" or "01~<error>".
using System;
using System.Data;
using Oracle.ManagedDataAccess.Client;

namespace ldNSDLDLL.Class.Reports
{
    public class APC_ClientWiseTransaction
    {
        /// <summary>
        /// DataSet with table 0 "clientdetail" (the selected clients: CCLIENTBOID, CCLIENTNAME, CBRANCHCODE,
        /// CFAMILYCODE) and table 1 "clienttransaction": the client columns, CISINCODE, CISINSHORTNAME,
        /// DTRANSACTIONDATE, CTRANSACTIONNO, CTRANSACTIONTYPE, CNARRATION, NCRQTY, NDRQTY. With
        /// tlOmitTransaction only the client list is read. The group, client-name range, ledger-balance,
        /// unbilled and remaining option arguments are not used by this stand-in.
        /// </summary>
        public DataSet ClientWiseTransaction(string tcUserName, string tcPassword, string tcDataString, DateTime tdFromDate, DateTime tdToDate,
            bool tlEntireClient, string tcBranchCode, string tcFromFamilyCode, string tcToFamilyCode, string tcGroupCode, string tcUDSClientId,
            string tcFromClientName, string tcToClientName, string tcFromClientCode, string tcToClientCode, int tnFirmNumber, int tnSortOrder,
            string tcFinYear, string tcFiredFrom, bool tlIsLedgerBalance, bool tlUnBilledClient, bool tlOmitTransaction, bool tlOption1,
            bool tlOption2, string tcReportName, string tcReportOption, bool tlOption3, DateTime tdOption1, DateTime tdOption2, ref string tcMessage)
        {
            DataSet ldsResult = new DataSet("dsClientTransaction");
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
                            "select " + NsdlData.ClientColumns + ", t.cisincode as CISINCODE, i.cisinshortname as CISINSHORTNAME, " +
                            "t.dtransactiondate as DTRANSACTIONDATE, t.ctransactionno as CTRANSACTIONNO, t.ctransactiontype as CTRANSACTIONTYPE, " +
                            "t.cnarration as CNARRATION, nvl(t.ncrqty, 0) as NCRQTY, nvl(t.ndrqty, 0) as NDRQTY " +
                            "from tblclmast c " +
                            "join tbltransaction t on t.nfirmnumber = c.nfirmnumber and t.cclientboid = c.cclientboid " +
                            "and t.dtransactiondate >= :dfromdate and t.dtransactiondate <= :dtodate " +
                            "left join tblisin i on i.cisincode = t.cisincode " +
                            "where " + lcWhere + (tlOmitTransaction ? "and 1 = 0 " : "") +
                            "order by " + NsdlData.ClientOrder(tnSortOrder) + ", i.cisinshortname, t.cisincode, t.dtransactiondate, t.ctransactionno";
                        loCmd.Parameters.Add(new OracleParameter("dfromdate", tdFromDate.Date));
                        loCmd.Parameters.Add(new OracleParameter("dtodate", tdToDate.Date));
                        ldsResult.Tables.Add(NsdlData.Fill(loCmd, "clienttransaction"));
                    }
                }
                tcMessage = "99";
            }
            catch (Exception ex)
            {
                tcMessage = "01~" + ex.Message;
            }
            return ldsResult;
        }
    }
}
