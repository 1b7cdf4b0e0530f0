/*
 * Builds the ledger statement data set for a range of clients in one query and one pass over its
 * rows. The query is a union. Its first half sums every ledger entry before the from date into a
 * single opening row per client. Its second half lists the entries inside the date range. The loop
 * then walks the sorted rows to add a text date and a running balance. Client filter, columns,
 * tables and notes come from the ReportBaseDAL helpers. ClientFilter receives the same command, so
 * any parameters it adds travel with the date parameters bound afterwards.
 */
using System;
using System.Data;
using System.Globalization;
using Model.Authentication;
using Model.Reports;
using Oracle.ManagedDataAccess.Client;

namespace TelteZa.DAL.Reports
{
    /// <summary>
    /// CDSL DP client financial statement: the client's DP ledger (tblledger) between two dates,
    /// opening with the balance brought forward, with a running balance.
    /// </summary>
    public class ReportFinancialStDAL : ReportBaseDAL
    {
        public ReportFinancialStDAL(UserSC loUser) : base(loUser)
        {
        }

        /// <summary>
        /// DataSet with TblReportNote (notes of report "Ledger") and, as table 1, TblLedger: the client
        /// columns (with CCLIENTCITYPIN), CDLEDGERDATE (dd/MM/yyyy), CLEDGERVOUCHERNUMBER, CLEDGERNARRATION,
        /// CBANKCHEQUENO, CMODE, NLEDGERDEBITAMT, NLEDGERCREDITAMT and CBALANCE, the running balance
        /// with Cr (credit) or Dr. Each client starts with an "Opening Balance" row for the entries
        /// before the from date.
        /// </summary>
        public DataSet GetClientFinancialStReport(FinancialSC loFinancialSC)
        {
            DataSet ldsLedger = new DataSet("dsFinStmt");
            ldsLedger.Tables.Add(ReportNotes(loFinancialSC.NFIRMNUMBER, "Ledger"));

            OracleCommand loCmd = NewCommand();
            string lcWhere = ClientFilter(loCmd, loFinancialSC.NFIRMNUMBER, loFinancialSC.CFROMCLIENTID, loFinancialSC.CTOCLIENTID,
                loFinancialSC.CBRANCHCODE, loFinancialSC.CFROMFAMILYCODE, loFinancialSC.CTOFAMILYCODE, loFinancialSC.UDSClients);
            string lcOrder = ClientOrder(loFinancialSC.ALPHA, loFinancialSC.CODE);
            // Both halves of the union start with this prefix, so they return the same client
            // columns in the same order, as union all requires.
            string lcClient = "select " + ClientColumns + ", c.ccity || ' ' || c.cclientpincode as CCLIENTCITYPIN, ";
            // The opening row has NROWORDER 0 and the from date as its date, so the sort puts it
            // ahead of that client's real entries, which have NROWORDER 1. Its nbal is credits
            // minus debits before the from date. A negative nbal becomes a debit and a positive
            // one a credit, e.g. nbal -250 gives debit 250 and credit 0. The inner join to ob
            // means a client with no entries before the from date gets no opening row.
            loCmd.CommandText =
                lcClient + "0 as NROWORDER, cast(:dfromdate as date) as DLEDGERDATE, ' ' as CLEDGERVOUCHERNUMBER, 'Opening Balance' as CLEDGERNARRATION, " +
                "' ' as CBANKCHEQUENO, ' ' as CMODE, " +
                "case when ob.nbal < 0 then -ob.nbal else 0 end as NLEDGERDEBITAMT, case when ob.nbal > 0 then ob.nbal else 0 end as NLEDGERCREDITAMT " +
                ClientTables +
                "join (select l.nfirmnumber, l.cclientboid, sum(nvl(l.nledgercreditamt, 0) - nvl(l.nledgerdebitamt, 0)) as nbal from tblledger l " +
                "where l.dledgerdate < :dfromdate group by l.nfirmnumber, l.cclientboid) ob on ob.nfirmnumber = c.nfirmnumber and ob.cclientboid = c.cclientboid " +
                "where " + lcWhere +
                "union all " +
                lcClient + "1 as NROWORDER, l.dledgerdate as DLEDGERDATE, l.cledgervouchernumber as CLEDGERVOUCHERNUMBER, l.cledgernarration as CLEDGERNARRATION, " +
                "l.cbankchequeno as CBANKCHEQUENO, l.cmode as CMODE, nvl(l.nledgerdebitamt, 0) as NLEDGERDEBITAMT, nvl(l.nledgercreditamt, 0) as NLEDGERCREDITAMT " +
                ClientTables +
                "join tblledger l on l.nfirmnumber = c.nfirmnumber and l.cclientboid = c.cclientboid " +
                "and l.dledgerdate >= :dfromdate and l.dledgerdate <= :dtodate " +
                "where " + lcWhere +
                "order by " + (loFinancialSC.ALPHA ? "CCLIENTNAME, " : "") + "CCLIENTBOID, NROWORDER, DLEDGERDATE, CLEDGERVOUCHERNUMBER";
            // Only the date part is bound for each end of the range; dfromdate serves both as the
            // opening cut-off and as the range start.
            loCmd.Parameters.Add(new OracleParameter("dfromdate", loFinancialSC.DFROMDATE.Date));
            loCmd.Parameters.Add(new OracleParameter("dtodate", loFinancialSC.DTODATE.Date));
            DataTable ldtLedger = Fill(loCmd, "TblLedger");

            // Both text columns are added after the fill and set row by row in the loop below.
            ldtLedger.Columns.Add("CDLEDGERDATE", typeof(string));
            ldtLedger.Columns.Add("CBALANCE", typeof(string));
            // The rows arrive sorted by client, so a change of CCLIENTBOID marks the start of the
            // next client's block and resets the balance to zero.
            string lcClientBoid = null;
            decimal lnBalance = 0;
            foreach (DataRow loRow in ldtLedger.Rows)
            {
                string lcBoid = Convert.ToString(loRow["CCLIENTBOID"]);
                if (lcBoid != lcClientBoid)
                {
                    lcClientBoid = lcBoid;
                    lnBalance = 0;
                }
                // The balance is credit minus debit accumulated in row order. For example, an
                // opening credit of 100 followed by a debit of 250 gives -150, shown as "150.00
                // Dr". A zero balance prints as "0.00 Cr".
                lnBalance += Convert.ToDecimal(loRow["NLEDGERCREDITAMT"]) - Convert.ToDecimal(loRow["NLEDGERDEBITAMT"]);
                loRow["CBALANCE"] = Math.Abs(lnBalance).ToString("0.00", CultureInfo.InvariantCulture) + (lnBalance < 0 ? " Dr" : " Cr");
                // CDLEDGERDATE is set only when DLEDGERDATE is not null; otherwise it stays
                // DBNull.
                if (loRow["DLEDGERDATE"] != DBNull.Value)
                    loRow["CDLEDGERDATE"] = Convert.ToDateTime(loRow["DLEDGERDATE"]).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
            }
            ldsLedger.Tables.Add(ldtLedger);
            return ldsLedger;
        }
    }
}
