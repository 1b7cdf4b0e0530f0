/*
 * Reads one firm's rows from three sources, table tr, table mr, and iejrl joined to ie, and
 * returns their UNION as one DataTable of thirteen columns. The firm number, branch code, client
 * code and optional scrip name are bound as named Oracle parameters, while the caller's settlement
 * filter, the transaction-type filter and the date range are written into the statement text.
 * Guard checks on the connection, process bitness and settlement filter come first, and the
 * finally block disposes the adapter and connection on the shared Cliole object after every exit.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Data.SqlClient;
using Oracle.ManagedDataAccess.Client;
using BLL;
using Microsoft.VisualBasic;
using System.Web.Configuration;
using System.Timers;

namespace clientlevel.Thinclientlevel
{
    public partial class Clientlogin : BllDisposable
    {
        public DataTable getDematregister(int tnAngleselection, string tcSettlementfilter, string tcTransactiontype, Cliole loLdcommon, DateTime tdStartdate, DateTime tdEnddate, string tcScripfilter, string tcClientcode, Boolean tlIgnoredate)
        {
            String lcSqlstatment = String.Empty;
            String lcDate = "";
            int lnJrlcontrfilter;
            int lnBodyform;

            try
            {
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = ConnectionClosedMessage;
                    return null;
                }
                if (Environment.Is64BitOperatingSystem == true && Environment.Is64BitProcess == false)
                {
                    loLdcommon.gcErrormessage = Not64BitProcessMessage;
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }

                // tcSettlementfilter is inserted as SQL text into the tr and mr parts right after
                // the company condition, so it must begin with its own AND; empty or null input
                // stops here with null.
                if (string.IsNullOrEmpty(tcSettlementfilter))
                {
                    loLdcommon.gcErrormessage = "fote12847: Settlement filter cannot be empty, please contact back office";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }

                lcDate = "";


                // The lower date bound uses the :branchcode parameter, bound below from
                // gcBranchcode and read with the DD/MM/RRRR mask; this text is added to the tr and
                // mr parts whether or not tlIgnoredate is set.
                lcDate = " and tr.transactiondate >= to_date(:branchcode, 'DD/MM/RRRR') ";


                // Each known type sets a code and its negation, both matched later against
                // tr.jrlcont; for example EXSELL yields in (3, -3). A type with no case leaves 0
                // and 0, and so does EXOBOPENINGBAL.
                lnJrlcontrfilter = 0;
                lnBodyform = 0;
                switch (tcTransactiontype)
                {
                    case "EXBUY":
                        lnJrlcontrfilter = 2;
                        lnBodyform = -2;
                        break;
                    case "EXSELL":
                        lnJrlcontrfilter = 3;
                        lnBodyform = -3;
                        break;
                    case "EXTRANSFER":
                        lnJrlcontrfilter = 4;
                        lnBodyform = -4;
                        break;
                    case "EXBENTSHIFT":
                        lnJrlcontrfilter = 5;
                        lnBodyform = -5;
                        break;
                    case "DEMATTRANSFER":
                        lnJrlcontrfilter = 1;
                        lnBodyform = -1;
                        break;
                    case "DEMATCONSOLIDATION":
                        lnJrlcontrfilter = 9;
                        lnBodyform = -9;
                        break;
                    case "EXSHIFT":
                        lnJrlcontrfilter = 7;
                        lnBodyform = -7;
                        break;
                    case "EXOPENINGBAL":
                        lnJrlcontrfilter = 10;
                        lnBodyform = -10;
                        break;
                    case "EXDBITBALENTSHIFT":
                        lnJrlcontrfilter = 11;
                        lnBodyform = -11;
                        break;
                    case "EXOBOPENINGBAL":
                        lnJrlcontrfilter = 0;
                        lnBodyform = 0;
                        break;
                    case "EXBUYSTT":
                        lnJrlcontrfilter = 13;
                        lnBodyform = -13;
                        break;
                    case "EXSELLSTT":
                        lnJrlcontrfilter = 14;
                        lnBodyform = -14;
                        break;
                    case "EXTRANSFERSTT":
                        lnJrlcontrfilter = 15;
                        lnBodyform = -15;
                        break;
                };



                String lcBranchfilter = "";

                // EXOBOPENINGBAL gets no jrlcont condition at all, while an unknown type still
                // gets in (0, 0).
                if (tcTransactiontype != "EXOBOPENINGBAL")
                {
                    lcBranchfilter = " and (tr.jrlcont in (" + lnJrlcontrfilter.ToString() + ", " + lnBodyform.ToString() + "))";
                }


                // The condition uses :scripname, which is bound only under the same non-empty
                // test, so the placeholder and its parameter stay in step.
                if (!string.IsNullOrEmpty(tcScripfilter))
                {
                    lcBranchfilter = lcBranchfilter + " and exists (select 1 from isin where isin.companycode = :firmnumber and isin.isin = tr.isin and isin.scrip = :scripname)";
                }

                // Always added; a null tcClientcode binds DBNull, and since = NULL is never true
                // in SQL, the tr and mr parts then return no rows.
                lcBranchfilter = lcBranchfilter + " and tr.party = :clientcode";

                lcSqlstatment = string.Empty;
                lcSqlstatment = "SELECT ";
                lcSqlstatment = lcSqlstatment + "	tr.ddocnumber packname, ";
                lcSqlstatment = lcSqlstatment + "	tr.ddocnumber certnumber, ";
                lcSqlstatment = lcSqlstatment + "	null certname, ";
                lcSqlstatment = lcSqlstatment + "	trunc(tr.transactiondate) regisdate, ";
                lcSqlstatment = lcSqlstatment + "	'NEPSE' applicantbranch, ";
                lcSqlstatment = lcSqlstatment + "	'' issuername, ";
                lcSqlstatment = lcSqlstatment + "	null okqty, ";
                lcSqlstatment = lcSqlstatment + "	0 totalchargeableqty, ";
                // Scrip name comes from a correlated lookup in isin by company and isin code; no
                // match gives NULL, and more than one match makes Oracle raise an error that lands
                // in the catch block.
                lcSqlstatment = lcSqlstatment + "	(select scrip from isin where isin.companycode = :firmnumber and isin.isin = tr.isin) scripname, ";
                lcSqlstatment = lcSqlstatment + "	tr.amount amount, ";
                lcSqlstatment = lcSqlstatment + "	'' bcf, ";
                lcSqlstatment = lcSqlstatment + "	trunc(tr.transactiondate) docdate, ";
                lcSqlstatment = lcSqlstatment + "        to_char(tr.ddocnumber) ddocnumber ";
                lcSqlstatment = lcSqlstatment + "FROM ";
                lcSqlstatment = lcSqlstatment + "	tr ";

                lcSqlstatment = lcSqlstatment + "	WHERE ";
                lcSqlstatment = lcSqlstatment + "	( tr.companycode = :firmnumber ) ";

                lcSqlstatment = lcSqlstatment + tcSettlementfilter; //fetch settlementfilter
                lcSqlstatment = lcSqlstatment + lcBranchfilter + lcDate;
                // Dates are inlined as yyyy-MM-dd literals and compared with
                // trunc(transactiondate), so both end days are included in full.
                if (!tlIgnoredate)
                {
                    lcSqlstatment = lcSqlstatment + "AND ( trunc( tr.transactiondate ) BETWEEN to_date( '" + tdStartdate.ToString("yyyy-MM-dd") + "', 'yyyy-mm-dd' ) AND to_date( '" + tdEnddate.ToString("yyyy-MM-dd") + "', 'yyyy-mm-dd' ) )";
                }

                // UNION, not UNION ALL, so rows that are identical within or across the three
                // parts appear once.
                lcSqlstatment = lcSqlstatment + " union ";
                lcSqlstatment = lcSqlstatment + "SELECT ";
                lcSqlstatment = lcSqlstatment + "	mr.ddocnumber packname, ";
                lcSqlstatment = lcSqlstatment + "	mr.ddocnumber certnumber, ";
                lcSqlstatment = lcSqlstatment + "	null certname, ";
                lcSqlstatment = lcSqlstatment + "	trunc(mr.transactiondate) regisdate, ";
                lcSqlstatment = lcSqlstatment + "	'NEPSE' applicantbranch, ";
                lcSqlstatment = lcSqlstatment + "	'' issuername, ";
                lcSqlstatment = lcSqlstatment + "	null okqty, ";
                lcSqlstatment = lcSqlstatment + "	case ";
                // An mr row counts as chargeable when delputin is 50 or more; a null delputin is
                // read as 1 and so gives 0. For example 60 gives 1 and 49 gives 0.
                lcSqlstatment = lcSqlstatment + "       when nvl(mr.delputin, 1) >= 50 then 1 else 0 end totalchargeableqty, ";
                lcSqlstatment = lcSqlstatment + "	(select scrip from isin where isin.companycode = :firmnumber and isin.isin = mr.isin) scripname, ";
                lcSqlstatment = lcSqlstatment + "	mr.payamt amount, ";
                lcSqlstatment = lcSqlstatment + "	'' bcf, ";
                lcSqlstatment = lcSqlstatment + "	trunc(mr.transactiondate) docdate, ";
                lcSqlstatment = lcSqlstatment + "        to_char(mr.ddocnumber) ddocnumber ";

                lcSqlstatment = lcSqlstatment + "FROM ";
                lcSqlstatment = lcSqlstatment + "	mr ";

                lcSqlstatment = lcSqlstatment + "WHERE ";
                lcSqlstatment = lcSqlstatment + "	( mr.companycode = :firmnumber ) "; //fetch settlementfilter
                lcSqlstatment = lcSqlstatment + tcSettlementfilter + lcDate;

                if (!tlIgnoredate)
                {
                    lcSqlstatment = lcSqlstatment + "AND ( trunc( mr.transactiondate ) BETWEEN to_date( '" + tdStartdate.ToString("yyyy-MM-dd") + "', 'yyyy-mm-dd' ) AND to_date( '" + tdEnddate.ToString("yyyy-MM-dd") + "', 'yyyy-mm-dd' ) )";
                }

                // The mr part adds the same transaction, scrip and client text as the tr part, but
                // after its date range rather than before lcDate.
                lcSqlstatment = lcSqlstatment + lcBranchfilter;

                lcSqlstatment = lcSqlstatment + " union ";
                lcSqlstatment = lcSqlstatment + "SELECT ";
                lcSqlstatment = lcSqlstatment + "ie.ddocnumber packname, ";
                lcSqlstatment = lcSqlstatment + "ie.ddocnumber certnumber, ";
                lcSqlstatment = lcSqlstatment + "null certname, ";
                lcSqlstatment = lcSqlstatment + "trunc( ie.docdate ) registdate, ";
                lcSqlstatment = lcSqlstatment + "'NEPSE' applicantbranch, ";
                lcSqlstatment = lcSqlstatment + "null okqty, ";
                lcSqlstatment = lcSqlstatment + "'' issuername, ";
                lcSqlstatment = lcSqlstatment + "0 totalchargeableqty, ";
                lcSqlstatment = lcSqlstatment + "(select scrip from isin where isin.companycode = :firmnumber and isin.isin = ie.isin) scripname, ";
                lcSqlstatment = lcSqlstatment + "0 amount, ";
                lcSqlstatment = lcSqlstatment + "'' bcf, ";
                lcSqlstatment = lcSqlstatment + "trunc( ie.docdate ) docdate, ";
                lcSqlstatment = lcSqlstatment + "cast(iejrl.suffixdocnumber as varchar2(50)) ddocnumber ";
                // The iejrl part joins ie on four key columns and is filtered only by company,
                // with no settlement, date, type or client condition.
                lcSqlstatment = lcSqlstatment + "FROM iejrl ";
                lcSqlstatment = lcSqlstatment + "INNER JOIN ie ON ";
                lcSqlstatment = lcSqlstatment + "(iejrl.companycode = ie.companycode) and ";
                lcSqlstatment = lcSqlstatment + "(iejrl.autobranch = ie.autobranch) and ";
                lcSqlstatment = lcSqlstatment + "(iejrl.doccode = ie.doccode) and ";
                lcSqlstatment = lcSqlstatment + "(iejrl.suffix = ie.suffix) ";
                lcSqlstatment = lcSqlstatment + "WHERE ";
                lcSqlstatment = lcSqlstatment + "( iejrl.companycode = :firmnumber ) ";

                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlstatment, loLdcommon.gcConn);
                // BindByName lets :firmnumber, which occurs several times in the text, bind from a
                // single parameter; by position each occurrence would need its own entry.
                loLdcommon.moDataadapter.SelectCommand.BindByName = true;
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add("firmnumber", (object)loLdcommon.gcFirmnumber ?? DBNull.Value);
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add("branchcode", (object)loLdcommon.gcBranchcode ?? DBNull.Value);
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add("clientcode", (object)tcClientcode ?? DBNull.Value);
                if (!string.IsNullOrEmpty(tcScripfilter))
                {
                    // Each ampersand is doubled before binding, so A&B is sent as A&&B.
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add("scripname", tcScripfilter.Replace("&", "&&"));
                }
                System.Data.DataTable loDatatable = new DataTable();
                // Fill leaves an already open connection open, which is why it is closed
                // explicitly afterwards.
                loLdcommon.moDataadapter.Fill(loDatatable);

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                lcSqlstatment = null;
                loLdcommon.gcErrormessage = "Dataset Loaded! No of Rows:" + loDatatable.Rows.Count;
                return loDatatable;
            }
            catch (Exception ex)
            {
                loLdcommon.ExceptionError(ex, "ERP01", "getDematregister");
                return null;
            }
            finally
            {
                // Runs after every return, the guard returns included; gcConn is disposed and set
                // to null each time, so the next call needs a new connection on loLdcommon.
                if (loLdcommon.moDataadapter != null)
                {
                    loLdcommon.moDataadapter.Dispose();
                }
                loLdcommon.moDataadapter = null;

                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;

            }
        }
    }
}
