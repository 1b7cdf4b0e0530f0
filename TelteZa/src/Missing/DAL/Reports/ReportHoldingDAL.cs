using System;
using System.Data;
using Model.Authentication;
using Model.Reports;
using Newtonsoft.Json;
using Oracle.ManagedDataAccess.Client;

namespace TelteZa.DAL.Reports
{
    /// <summary>
    /// CDSL DP client holding: each client's balance per ISIN on the holding date (tblholding), with
    /// the closing rate on the market date (tblclosingrate) and its value when SHOWVALUATION is set.
    /// </summary>
    public class ReportHoldingDAL : ReportBaseDAL
    {
        public ReportHoldingDAL(UserSC loUser) : base(loUser)
        {
        }

        /// <summary>
        /// DataSet with TblReportNote (notes of report "Holding") and, as table 1, TblClientHolding:
        /// the client columns, CISINCODE, CISINSHORTNAME, NBALQTY, NFREEQTY, NPLEDGEQTY, NLOCKINQTY,
        /// NRATE, NAMT (quantity x rate), and nBal (the client's ledger balance when IsLedgerBalance).
        /// Clients without holding are left out unless IsNoholding is set.
        /// </summary>
        public DataSet GetClientHoldingReport(HoldingSC loHoldingSC)
        {
            DataSet ldsHolding = new DataSet("dsHolding");
            ldsHolding.Tables.Add(ReportNotes(loHoldingSC.NFIRMNUMBER, "Holding"));
            ldsHolding.Tables.Add(ClientHolding(loHoldingSC));
            return ldsHolding;
        }

        /// <summary>The holding rows (TblClientHolding) as JSON.</summary>
        public string MobileHolding(HoldingSC loHoldingSC)
        {
            return JsonConvert.SerializeObject(ClientHolding(loHoldingSC));
        }

        private DataTable ClientHolding(HoldingSC loHoldingSC)
        {
            OracleCommand loCmd = NewCommand();
            string lcWhere = ClientFilter(loCmd, loHoldingSC.NFIRMNUMBER, loHoldingSC.CFROMCLIENTID, loHoldingSC.CTOCLIENTID, loHoldingSC.CBRANCHCODE,
                loHoldingSC.CFROMFAMILYCODE, loHoldingSC.CTOFAMILYCODE, loHoldingSC.UDSClients);
            string lcRate = "nvl((select r.nrate from tblclosingrate r where r.cisincode = h.cisincode " +
                            "and r.dratedate = (select max(r2.dratedate) from tblclosingrate r2 where r2.cisincode = h.cisincode and r2.dratedate <= :dmarketdate)), 0)";
            string lcLedger = "nvl((select sum(nvl(l.nledgercreditamt, 0) - nvl(l.nledgerdebitamt, 0)) from tblledger l " +
                              "where l.nfirmnumber = c.nfirmnumber and l.cclientboid = c.cclientboid and l.dledgerdate <= :dholdingdate), 0)";
            string lcOrder = ClientOrder(loHoldingSC.ALPHA, loHoldingSC.CODE);
            loCmd.CommandText =
                "select " + ClientColumns + ", h.cisincode as CISINCODE, i.cisinshortname as CISINSHORTNAME, " +
                "nvl(h.nbalqty, 0) as NBALQTY, nvl(h.nfreeqty, 0) as NFREEQTY, nvl(h.npledgeqty, 0) as NPLEDGEQTY, nvl(h.nlockinqty, 0) as NLOCKINQTY, " +
                (loHoldingSC.SHOWVALUATION ? lcRate + " as NRATE, nvl(h.nbalqty, 0) * " + lcRate + " as NAMT, " : "0 as NRATE, 0 as NAMT, ") +
                (loHoldingSC.IsLedgerBalance ? lcLedger : "0") + " as nBal " +
                ClientTables +
                (loHoldingSC.IsNoholding ? "left join" : "join") + " tblholding h on h.nfirmnumber = c.nfirmnumber and h.cclientboid = c.cclientboid and h.dholdingdate = :dholdingdate " +
                "left join tblisin i on i.cisincode = h.cisincode " +
                "where " + lcWhere +
                "order by " + (lcOrder.Length > 0 ? lcOrder + ", " : "") + "i.cisinshortname, h.cisincode";
            loCmd.Parameters.Add(new OracleParameter("dholdingdate", loHoldingSC.DFROMDATE.Date));
            if (loHoldingSC.SHOWVALUATION)
                loCmd.Parameters.Add(new OracleParameter("dmarketdate", loHoldingSC.DMARKETDATE.Date));
            return Fill(loCmd, "TblClientHolding");
        }
    }
}
