/*
 * Builds the transaction statement data set: report notes first, then one query listing each
 * client's transactions inside the date range. The query joins the ISIN master for a short name.
 * Each row also carries the quantity balance of that client and ISIN before the from date. The
 * client filter from ReportBaseDAL is extended here with an optional ISIN range before the SQL
 * text is assembled. All bind parameters go onto the single command that Fill runs.
 */
using System;
using System.Data;
using Model.Authentication;
using Model.Reports;
using Oracle.ManagedDataAccess.Client;

namespace TelteZa.DAL.Reports
{
    /// <summary>
    /// CDSL DP client transaction statement: the client's CDSL transactions between two dates
    /// (tbltransaction), per ISIN with its opening balance.
    /// </summary>
    public class ReportTranStDAL : ReportBaseDAL
    {
        public ReportTranStDAL(UserSC loUser) : base(loUser)
        {
        }

        /// <summary>
        /// DataSet with TblReportNote (notes of report CFORMNAME, else "Transaction") and, as table 1,
        /// TblAllTran: the client columns (with CCLIENTSTATECOUNTRYPIN), CISINCODE, CISINSHORTNAME,
        /// CISINSHORTNAMECODE, CISINGRBAL (the ISIN's balance before the from date), DTRANSACTIONDATE,
        /// NCDSLTRANSACTIONNO, CTRANSACTIONTYPE, CCDSLDESCRIPTION, CCOUNTERSETTLEMENTID, NCRQTY, NDRQTY
        /// and CFREEORDER. Without AllHolding/EntireIsin only ISINs FromIsin..ToIsin are read.
        /// </summary>
        public DataSet GetClientTranStReport(TransactionSC loTransactionSC)
        {
            DataSet ldsTransaction = new DataSet("dsTransaction");
            // A blank or whitespace CFORMNAME falls back to the notes of "Transaction".
            ldsTransaction.Tables.Add(ReportNotes(loTransactionSC.NFIRMNUMBER,
                string.IsNullOrWhiteSpace(loTransactionSC.CFORMNAME) ? "Transaction" : loTransactionSC.CFORMNAME));

            OracleCommand loCmd = NewCommand();
            string lcWhere = ClientFilter(loCmd, loTransactionSC.NFIRMNUMBER, loTransactionSC.CFROMCLIENTID, loTransactionSC.CTOCLIENTID,
                loTransactionSC.CBRANCHCODE, loTransactionSC.CFROMFAMILYCODE, loTransactionSC.CTOFAMILYCODE, loTransactionSC.UDSClients);
            // The ISIN range applies only when neither AllHolding nor EntireIsin is set. Each
            // bound is independent, so giving only FromIsin reads that ISIN and every code after
            // it in string order. Each appended condition starts with "and" and ends with a space,
            // so it joins straight onto the client filter text.
            if (!(loTransactionSC.AllHolding || loTransactionSC.EntireIsin))
            {
                if (!string.IsNullOrWhiteSpace(loTransactionSC.FromIsin))
                {
                    lcWhere += "and t.cisincode >= :cfromisin ";
                    // Both bounds are trimmed before binding, so padded input compares on its bare
                    // code.
                    loCmd.Parameters.Add(new OracleParameter("cfromisin", loTransactionSC.FromIsin.Trim()));
                }
                if (!string.IsNullOrWhiteSpace(loTransactionSC.ToIsin))
                {
                    lcWhere += "and t.cisincode <= :ctoisin ";
                    loCmd.Parameters.Add(new OracleParameter("ctoisin", loTransactionSC.ToIsin.Trim()));
                }
            }
            string lcOrder = ClientOrder(loTransactionSC.ALPHA, loTransactionSC.CODE);
            // CISINGRBAL is a correlated subquery run per row. Every row of the same client and
            // ISIN therefore carries the same opening quantity: credits minus debits before the
            // from date, or 0 when there are none. The left join keeps transactions whose ISIN is
            // absent from tblisin, with a null short name. When ClientOrder returns an empty
            // string, no client sort comes first. Each ISIN's movements then still form one block
            // ordered by date and transaction number.
            loCmd.CommandText =
                "select " + ClientColumns + ", c.cstate || ' ' || c.ccountry || ' ' || c.cclientpincode as CCLIENTSTATECOUNTRYPIN, " +
                "t.cisincode as CISINCODE, i.cisinshortname as CISINSHORTNAME, i.cisinshortname || ' - ' || t.cisincode as CISINSHORTNAMECODE, " +
                "nvl((select sum(nvl(o.ncrqty, 0) - nvl(o.ndrqty, 0)) from tbltransaction o where o.nfirmnumber = t.nfirmnumber " +
                "and o.cclientboid = t.cclientboid and o.cisincode = t.cisincode and o.dtransactiondate < :dfromdate), 0) as CISINGRBAL, " +
                "t.dtransactiondate as DTRANSACTIONDATE, t.ncdsltransactionno as NCDSLTRANSACTIONNO, t.ctransactiontype as CTRANSACTIONTYPE, " +
                "t.ccdsldescription as CCDSLDESCRIPTION, t.ccountersettlementid as CCOUNTERSETTLEMENTID, nvl(t.ncrqty, 0) as NCRQTY, " +
                "nvl(t.ndrqty, 0) as NDRQTY, t.cfreeorder as CFREEORDER " +
                ClientTables +
                "join tbltransaction t on t.nfirmnumber = c.nfirmnumber and t.cclientboid = c.cclientboid " +
                "and t.dtransactiondate >= :dfromdate and t.dtransactiondate <= :dtodate " +
                "left join tblisin i on i.cisincode = t.cisincode " +
                "where " + lcWhere +
                "order by " + (lcOrder.Length > 0 ? lcOrder + ", " : "") + "i.cisinshortname, t.cisincode, t.dtransactiondate, t.ncdsltransactionno";
            // Only the date part is bound for both ends; dfromdate is used both by the opening
            // subquery and by the range start.
            loCmd.Parameters.Add(new OracleParameter("dfromdate", loTransactionSC.DFROMDATE.Date));
            loCmd.Parameters.Add(new OracleParameter("dtodate", loTransactionSC.DTODATE.Date));
            ldsTransaction.Tables.Add(Fill(loCmd, "TblAllTran"));
            return ldsTransaction;
        }
    }
}
