/*
 * Takes a margin request XML file, sorts its rows by ISIN and UNQLISTNO, and writes them to Oracle
 * in one transaction through up to three array-bound commands. Guard checks run first: a 64-bit
 * process, an open connection, a non-blank existing file and a non-empty table. Then a query built
 * from lookup strings, the firm number, the first due date and a settlement expression runs, and
 * the method stops if its flag column equals 1. Rows with positive M_QTY are gathered into
 * parallel lists: every such row goes to the main batch, and BOFLAG1 splits them into two more
 * batches. Failure sets loLdcommon.gcErrormessage and returns null, success returns an empty
 * string, and the finally block disposes and nulls loLdcommon.gcConn each time, so every call
 * needs a fresh open connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Oracle.ManagedDataAccess.Client;
using EncodedStrings;

namespace clientlevel.Thinclientlevel
{

    /// <summary>
    /// Keeps no state of its own; the method below works only through the Cliole object it is
    /// handed and its own locals.
    /// </summary>
    public class Clientlogin : BLL.BllDisposable
    {
        /// <summary>
        /// tcPledgeeDpid must hold at least two characters, because its first two choose the
        /// settlement expression. tcMarginreqfile is the XML path. tcMachineIP and tcEntryDoneAt
        /// are written into the main SQL as text literals. tlDirectapi chooses whether request ids
        /// come from the file or from a database number generator.
        /// </summary>
        public string UpdatePoatoMarginPledge(Cliole loLdcommon, string tcPledgeeDpcode, string tcPledgeeDpid, string tcMarginreqfile, string tcMachineIP, string tcEntryDoneAt, bool tlDirectapi)
        {
            // Stays null until the writes begin, so the catch block rolls back only failures that
            // happen after BeginTransaction.
            Oracle.ManagedDataAccess.Client.OracleTransaction loTran = null;
            // Created before the try block, so loLdcommon.gcConn must be non-null on entry; an
            // exception here is not caught by this method.
            Oracle.ManagedDataAccess.Client.OracleCommand loCommand = loLdcommon.gcConn.CreateCommand();
            System.Data.DataTable loTable;
            string loSQL;
            string lcSettlementdate;
            DateTime ldDue;
            System.Data.DataTable loTbleValue;
            System.Data.DataTable loTbleDematreq;
            string lcSerial;
            try
            {
                // A 32-bit process on a 64-bit OS is refused; on a 32-bit OS this check is
                // skipped.
                if (Environment.Is64BitOperatingSystem)
                {
                    if (Environment.Is64BitProcess == false)
                    {
                        loLdcommon.gcErrormessage = "Please enable 64-bit application in iis application pool";
                        if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open) loLdcommon.gcConn.Close();
                        return null;
                    }
                }

                // The caller must open the connection first; this method never opens it.
                if (loLdcommon.gcConn.State != System.Data.ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = "Connect to DB"; return null;
                }

                // Null, empty or whitespace paths are rejected before any file access, and the
                // blank value is echoed into the message.
                if (string.IsNullOrWhiteSpace(tcMarginreqfile))
                {
                    loLdcommon.gcErrormessage = StringLookup.GetString(2008644) + tcMarginreqfile + ".";
                    if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open) loLdcommon.gcConn.Close(); return null;
                }

                if (System.IO.File.Exists(tcMarginreqfile) == false)
                {
                    loLdcommon.gcErrormessage = StringLookup.GetString(2008644) + tcMarginreqfile + " Not existing.";
                    if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open) loLdcommon.gcConn.Close(); return null;
                }

                loTable = new System.Data.DataTable();
                // DataTable.ReadXml does not infer a schema, so the file must carry one that
                // defines the columns read below, such as ISIN, UNQLISTNO, DUE_DT, M_QTY, BOFLAG1,
                // DOURSREFNO and MARKERCODE.
                loTable.ReadXml(tcMarginreqfile);
                if (loTable.Rows.Count == 0)
                {
                    loLdcommon.gcErrormessage = "No Detail Found";
                    if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open) loLdcommon.gcConn.Close(); loTable?.Dispose(); loTable = null; return null;
                }
                // ToTable copies the rows in view order into a new table. Rows with the same ISIN
                // then sit next to each other, which the id grouping in the loop relies on.
                loTable.DefaultView.Sort = "ISIN,UNQLISTNO";
                loTable = loTable.DefaultView.ToTable();
                lcSettlementdate = "systimestamp";
                lcSerial = string.Empty;
                if (tcPledgeeDpid.Substring(0, 2) == "IN")
                {
                    lcSettlementdate = "systimestamp,1";
                }

                // Only the first sorted row's due date feeds the check query. The batches later
                // bind each row's own DUE_DT.
                ldDue = Convert.ToDateTime(loTable.Rows[0]["DUE_DT"]);


                loTbleValue = new System.Data.DataTable();
                // The query is built from lookup fragments, the firm number, the due date
                // formatted with a looked-up pattern, and the settlement expression. It is filled
                // through loLdcommon.moDataadapter, which is replaced later and disposed in
                // finally.
                lcSerial = StringLookup.GetString(1968338);
                lcSerial += StringLookup.GetString(1968510) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                lcSerial += StringLookup.GetString(1968583) + ldDue.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(41112);
                lcSerial += StringLookup.GetString(1968662) + lcSettlementdate + StringLookup.GetString(893);
                loLdcommon.moDataadapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(lcSerial, loLdcommon.gcConn);
                loLdcommon.moDataadapter.Fill(loTbleValue);
                // With no rows returned the method continues. With a first-row value of 1 it stops
                // before any transaction exists. A DBNull there makes Convert.ToInt16 throw into
                // the catch block.
                if (loTbleValue.Rows.Count != 0)
                {
                    if (Convert.ToInt16(loTbleValue.Rows[0][StringLookup.GetString(1968731)]) == 1)
                    {
                        if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open) loLdcommon.gcConn.Close();
                        loLdcommon.gcErrormessage = "Unable to generate serial numner"; loTbleValue?.Clear(); loTbleValue = null; loTable?.Dispose(); loTable = null;
                        return null;
                    }
                }

                loTbleDematreq = new System.Data.DataTable();

                // These hold the previous kept row's ISIN, DOURSREFNO and MARKERCODE. lndmatid
                // carries the last request id forward so rows in the same group share it.
                string lcIsin = string.Empty;
                string lcDoursrefno = string.Empty;
                string lcMarkercode = string.Empty;
                long lndmatid = 0;
                // Each batch keeps parallel lists in which index i describes the same row. Lists
                // of one batch must stay equal in length, because ArrayBindCount comes from one
                // list and every bound array must match it.
                List<string> arrlcIsin = new List<string>();
                List<string> arrlcBenaccno = new List<string>();
                List<string> arrlcOrignalbenaccno = new List<string>();
                List<DateTime> arrlcDtdate = new List<DateTime>();
                List<double> arrlcQty = new List<double>();
                List<int> arrlnauthorised = new List<int>();
                List<double> arrlnAmount = new List<double>();
                List<long> arrlndmatReqid = new List<long>();
                List<string> arrlcBenref = new List<string>();
                List<string> arrlcDoursref = new List<string>();
                List<string> arrlcDoursrefauth = new List<string>();
                List<string> arrlcIsinauth = new List<string>();
                List<string> arrlcBenaccnoauth = new List<string>();
                List<string> arrlcOrignalbenaccnoauth = new List<string>();
                List<DateTime> arrlcDtdateauth = new List<DateTime>();
                List<double> arrlcQtyauth = new List<double>();
                List<string> arrlcBenrefother = new List<string>();
                List<string> arrlcDoursrefother = new List<string>();
                List<string> arrlcDoursrefautho = new List<string>();
                List<string> arrlcIsinautho = new List<string>();
                List<string> arrlcBenaccnoautho = new List<string>();
                List<string> arrlcOrignalbenaccnoautho = new List<string>();
                List<DateTime> arrlcDtdateautho = new List<DateTime>();
                List<double> arrlcQtyautho = new List<double>();



                for (int lnCount = 0; lnCount <= loTable.Rows.Count - 1; lnCount++)
                {

                    // Rows with zero or negative M_QTY are skipped and do not update the tracked
                    // keys, so a skipped row between two rows of one group does not split that
                    // group.
                    if (Convert.ToDouble(loTable.Rows[lnCount]["M_QTY"]) > 0)
                    {
                        //Generate Dematrequestid  -Start
                        if (tlDirectapi == false)
                        {
                            // The first kept row always starts a group because lcIsin is still
                            // empty. If a row's ISIN is blank, the empty check is true again on
                            // the next row, so a new number is drawn.
                            if (string.IsNullOrWhiteSpace(lcIsin) || lcIsin != Convert.ToString(loTable.Rows[lnCount]["ISIN"]) || lcDoursrefno != Convert.ToString(loTable.Rows[lnCount]["DOURSREFNO"]) || lcMarkercode != Convert.ToString(loTable.Rows[lnCount]["MARKERCODE"]))
                            {
                                loTbleDematreq = new System.Data.DataTable();
                                loSQL = "select mainuser.f_auto_numgen('DEMATREQ','NONAME')lcVal from dual";
                                loLdcommon.moDataadapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(loSQL, loLdcommon.gcConn);
                                loLdcommon.moDataadapter.Fill(loTbleDematreq);
                                lndmatid = Convert.ToInt64(loTbleDematreq.Rows[0]["lcVal"]);

                            }
                        }
                        else
                        {
                            // In direct API mode each row keeps the id given in its MARGINREQID
                            // column, with no grouping.
                            lndmatid = Convert.ToInt64(loTable.Rows[lnCount]["MARGINREQID"]);
                        }

                        arrlcIsin.Add(Convert.ToString(loTable.Rows[lnCount]["ISIN"]));
                        arrlcBenaccno.Add(Convert.ToString(loTable.Rows[lnCount]["BENACCNO"]));
                        arrlcOrignalbenaccno.Add(Convert.ToString(loTable.Rows[lnCount]["ORIGNALBENEFICIARY"]));
                        arrlcDtdate.Add(Convert.ToDateTime(loTable.Rows[lnCount]["DUE_DT"]));
                        // The main batch reads quantity from a looked-up column name, while the
                        // two split batches read M_QTY.
                        arrlcQty.Add(Convert.ToDouble(loTable.Rows[lnCount][StringLookup.GetString(2008979)]));
                        arrlndmatReqid.Add(lndmatid);
                        // arrlcBenref holds DOURSREFNO and arrlcDoursref holds MARKERCODE, against
                        // what their names suggest. The bindings below pair them with the
                        // Doursrefno and Markercode parameters respectively.
                        arrlcBenref.Add(Convert.ToString(loTable.Rows[lnCount]["DOURSREFNO"]));
                        arrlcDoursref.Add(Convert.ToString(loTable.Rows[lnCount]["MARKERCODE"]));

                        // BOFLAG1 equal to 0 sends the row to the first split batch, and any other
                        // value sends it to the second. Each kept row goes to exactly one of the
                        // two, as well as to the main batch.
                        if (Convert.ToInt16(loTable.Rows[lnCount]["BOFLAG1"]) == 0)
                        {
                            arrlcIsinauth.Add(Convert.ToString(loTable.Rows[lnCount]["ISIN"]));
                            arrlcBenaccnoauth.Add(Convert.ToString(loTable.Rows[lnCount]["BENACCNO"]));
                            arrlcOrignalbenaccnoauth.Add(Convert.ToString(loTable.Rows[lnCount]["ORIGNALBENEFICIARY"]));
                            arrlcDoursrefauth.Add(Convert.ToString(loTable.Rows[lnCount]["MARKERCODE"]));
                            arrlcBenrefother.Add(Convert.ToString(loTable.Rows[lnCount]["DOURSREFNO"]));
                            arrlcDtdateauth.Add(Convert.ToDateTime(loTable.Rows[lnCount]["DUE_DT"]));
                            arrlcQtyauth.Add(Convert.ToDouble(loTable.Rows[lnCount]["M_QTY"]));
                        }
                        else
                        {
                            arrlcIsinautho.Add(Convert.ToString(loTable.Rows[lnCount]["ISIN"]));
                            arrlcBenaccnoautho.Add(Convert.ToString(loTable.Rows[lnCount]["BENACCNO"]));
                            arrlcOrignalbenaccnoautho.Add(Convert.ToString(loTable.Rows[lnCount]["ORIGNALBENEFICIARY"]));
                            arrlcDoursrefautho.Add(Convert.ToString(loTable.Rows[lnCount]["MARKERCODE"]));
                            arrlcDoursrefother.Add(Convert.ToString(loTable.Rows[lnCount]["DOURSREFNO"]));
                            arrlcDtdateautho.Add(Convert.ToDateTime(loTable.Rows[lnCount]["DUE_DT"]));
                            arrlcQtyautho.Add(Convert.ToDouble(loTable.Rows[lnCount]["M_QTY"]));
                        }

                        // These keys are updated only for kept rows, after the lists are filled,
                        // so the next row is compared against the last kept one.
                        lcIsin = Convert.ToString(loTable.Rows[lnCount]["ISIN"]);
                        lcDoursrefno = Convert.ToString(loTable.Rows[lnCount]["DOURSREFNO"]);
                        lcMarkercode = Convert.ToString(loTable.Rows[lnCount]["MARKERCODE"]);

                    }
                }

                // Ten parameter objects are created once with looked-up names and reused by all
                // three commands. Each batch reassigns their Value arrays and re-adds the ones it
                // needs after Parameters.Clear.
                OracleParameter tlParamBenaccno = new OracleParameter(StringLookup.GetString(1639862), OracleDbType.Char);
                OracleParameter tlParamisin = new OracleParameter(StringLookup.GetString(1463527), OracleDbType.Char);
                OracleParameter tlParamOrignalBenaccno = new OracleParameter(StringLookup.GetString(1639839), OracleDbType.Char);
                OracleParameter tlParamMarkercode = new OracleParameter(StringLookup.GetString(2009031), OracleDbType.Char);
                OracleParameter tlParamDoursrefno = new OracleParameter(StringLookup.GetString(2009056), OracleDbType.Char);
                OracleParameter tlParamqty = new OracleParameter(StringLookup.GetString(2009077), OracleDbType.Double);
                OracleParameter tlParamBalanceqty = new OracleParameter(StringLookup.GetString(2009108), OracleDbType.Double);
                OracleParameter tlParamdate = new OracleParameter(StringLookup.GetString(2009145), OracleDbType.Date);
                OracleParameter tlParamMargin = new OracleParameter(StringLookup.GetString(2009168), OracleDbType.NChar);
                OracleParameter tlParamDuedate = new OracleParameter(StringLookup.GetString(2009193), OracleDbType.Date);


                // The transaction starts only after the file is read and all ids are known. It
                // covers the three writes below, so a failure in any one rolls back all of them.
                loTran = loLdcommon.gcConn.BeginTransaction();
                loCommand.Transaction = loTran;
                DateTime ldEffectdate = new DateTime(2999, 12, 31);

                // Skipped entirely when no row had a positive M_QTY.
                if (arrlcIsin.Count() > 0)
                {
                    // Chooses SQL expression text, not a value. Direct API mode uses the
                    // DOURSREFNO column, and the other mode uses TO_CHAR(LNDMATREQ).
                    string tcSourceDoursrefno = tlDirectapi == true ? "DOURSREFNO" : "TO_CHAR(LNDMATREQ)";
                    loSQL = StringLookup.GetString(2009218);
                    loSQL += StringLookup.GetString(2009277);
                    loSQL += StringLookup.GetString(2009559);
                    loSQL += StringLookup.GetString(2009825);
                    loSQL += StringLookup.GetString(202935);
                    loSQL += StringLookup.GetString(356255) + loLdcommon.gcFirmnumber + StringLookup.GetString(2009952);
                    // Doubling each single quote keeps a value containing a quote inside one SQL
                    // string literal. Null arguments become empty text.
                    loSQL += StringLookup.GetString(2010206) + (tcPledgeeDpcode ?? string.Empty).Replace("'", "''") + StringLookup.GetString(5974) + (tcPledgeeDpid ?? string.Empty).Replace("'", "''") + StringLookup.GetString(7743);
                    loSQL += StringLookup.GetString(2010293);
                    loSQL += StringLookup.GetString(2010461) + ldEffectdate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(2010492);
                    loSQL += StringLookup.GetString(2010555) + tcSourceDoursrefno + StringLookup.GetString(5983) + (tcEntryDoneAt ?? string.Empty).Replace("'", "''") + StringLookup.GetString(2010570) + (tcMachineIP ?? string.Empty).Replace("'", "''") + StringLookup.GetString(179014);
                    loCommand.CommandType = System.Data.CommandType.Text;
                    loCommand.CommandText = loSQL;
                    // Binding by name matches parameters to placeholders by name, so the order of
                    // the Add calls below does not matter.
                    loCommand.BindByName = true;
                    // With array binding, each parameter's Value is an array and the statement
                    // runs once per element in one call. For example, with 3 kept rows every array
                    // has length 3 and the insert runs 3 times.
                    loCommand.ArrayBindCount = arrlcIsin.Count();
                    loCommand.Parameters.Clear();
                    tlParamBenaccno.Value = arrlcBenaccno.ToArray();
                    // Both date parameters take the same DUE_DT list.
                    tlParamdate.Value = arrlcDtdate.ToArray();
                    tlParamDuedate.Value = arrlcDtdate.ToArray();
                    tlParamisin.Value = arrlcIsin.ToArray();
                    tlParamOrignalBenaccno.Value = arrlcOrignalbenaccno.ToArray();
                    tlParamMarkercode.Value = arrlcDoursref.ToArray();
                    tlParamDoursrefno.Value = arrlcBenref.ToArray();
                    tlParamqty.Value = arrlcQty.ToArray();
                    tlParamMargin.Value = arrlndmatReqid.ToArray();
                    loCommand.Parameters.Add(tlParamDuedate);
                    OracleParameter tlParamValue1 = loCommand.Parameters.Add(tlParamisin);
                    OracleParameter tlParamValue2 = loCommand.Parameters.Add(tlParamBenaccno);
                    OracleParameter tlParamValue3 = loCommand.Parameters.Add(tlParamOrignalBenaccno);
                    OracleParameter tlParamValue4 = loCommand.Parameters.Add(tlParamMarkercode);
                    OracleParameter tlParamValue5 = loCommand.Parameters.Add(tlParamDoursrefno);
                    OracleParameter tlParamValue6 = loCommand.Parameters.Add(tlParamdate);
                    OracleParameter tlParamValue7 = loCommand.Parameters.Add(tlParamqty);
                    loCommand.Parameters.Add(tlParamMargin);
                    var lcReturn = loCommand.ExecuteNonQuery();
                }

                // Binds Balanceqty from M_QTY, plus date, ISIN and account fields, for the BOFLAG1
                // = 0 rows only. The quantity, margin-id and due-date parameters from the main
                // batch are left out after Clear.
                if (arrlcIsinauth.Count > 0)
                {
                    loSQL = StringLookup.GetString(2010593);
                    loSQL += StringLookup.GetString(2010819) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                    loSQL += StringLookup.GetString(2010882);
                    loSQL += StringLookup.GetString(2011003);
                    loSQL += StringLookup.GetString(2011086);
                    loSQL += StringLookup.GetString(2011167);
                    loSQL += StringLookup.GetString(2011246);
                    loSQL += StringLookup.GetString(2011321);
                    loCommand.CommandType = System.Data.CommandType.Text;
                    loCommand.CommandText = loSQL;
                    loCommand.BindByName = true;
                    // This count comes from the auth lists, which are all filled in the same
                    // branch and so have equal lengths.
                    loCommand.ArrayBindCount = arrlcIsinauth.Count();
                    loCommand.Parameters.Clear();
                    tlParamBenaccno.Value = arrlcBenaccnoauth.ToArray();
                    tlParamdate.Value = arrlcDtdateauth.ToArray();
                    tlParamisin.Value = arrlcIsinauth.ToArray();
                    tlParamMarkercode.Value = arrlcDoursrefauth.ToArray();
                    tlParamDoursrefno.Value = arrlcBenrefother.ToArray();
                    tlParamOrignalBenaccno.Value = arrlcOrignalbenaccnoauth.ToArray();
                    tlParamBalanceqty.Value = arrlcQtyauth.ToArray();
                    loCommand.Parameters.Add(tlParamBalanceqty);
                    loCommand.Parameters.Add(tlParamdate);
                    OracleParameter tlParamValue8 = loCommand.Parameters.Add(tlParamisin);
                    OracleParameter tlParamValue9 = loCommand.Parameters.Add(tlParamBenaccno);
                    OracleParameter tlParamValue10 = loCommand.Parameters.Add(tlParamOrignalBenaccno);
                    OracleParameter tlParamValue11 = loCommand.Parameters.Add(tlParamMarkercode);
                    OracleParameter tlParamValue12 = loCommand.Parameters.Add(tlParamDoursrefno);
                    loCommand.ExecuteNonQuery();
                }

                // Mirrors the previous batch for rows whose BOFLAG1 is not 0, using the matching
                // "autho" lists.
                if (arrlcIsinautho.Count > 0)
                {
                    loSQL = StringLookup.GetString(2011388);
                    loSQL += StringLookup.GetString(2011644) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                    loSQL += StringLookup.GetString(2011721);
                    loSQL += StringLookup.GetString(2011859);
                    loSQL += StringLookup.GetString(2011962);
                    loSQL += StringLookup.GetString(2012061);
                    loSQL += StringLookup.GetString(2012154);
                    loSQL += StringLookup.GetString(2012259);
                    loCommand.CommandType = System.Data.CommandType.Text;
                    loCommand.CommandText = loSQL;
                    loCommand.BindByName = true;
                    loCommand.ArrayBindCount = arrlcIsinautho.Count();
                    loCommand.Parameters.Clear();
                    tlParamBenaccno.Value = arrlcBenaccnoautho.ToArray();
                    tlParamdate.Value = arrlcDtdateautho.ToArray();
                    tlParamisin.Value = arrlcIsinautho.ToArray();
                    tlParamMarkercode.Value = arrlcDoursrefautho.ToArray();
                    tlParamDoursrefno.Value = arrlcDoursrefother.ToArray();
                    tlParamOrignalBenaccno.Value = arrlcOrignalbenaccnoautho.ToArray();
                    tlParamBalanceqty.Value = arrlcQtyautho.ToArray();
                    OracleParameter tlParamValue13 = loCommand.Parameters.Add(tlParamBalanceqty);
                    OracleParameter tlParamValue14 = loCommand.Parameters.Add(tlParamdate);
                    OracleParameter tlParamValue15 = loCommand.Parameters.Add(tlParamisin);
                    OracleParameter tlParamValue16 = loCommand.Parameters.Add(tlParamBenaccno);
                    OracleParameter tlParamValue17 = loCommand.Parameters.Add(tlParamOrignalBenaccno);
                    loCommand.Parameters.Add(tlParamMarkercode);
                    OracleParameter tlParamValue18 = loCommand.Parameters.Add(tlParamDoursrefno);
                    var lcReturn2 = loCommand.ExecuteNonQuery();
                }

                // Reached only when every executed batch succeeded. Nothing is written if all
                // three lists were empty, but the commit still runs.
                loTran.Commit();

                // These releases happen only on success; the finally block still disposes the
                // adapter and connection on every path.
                tlParamBenaccno?.Dispose();
                tlParamisin?.Dispose();
                tlParamOrignalBenaccno?.Dispose();
                tlParamMarkercode?.Dispose();
                tlParamDoursrefno?.Dispose();
                tlParamqty?.Dispose();
                tlParamBalanceqty?.Dispose();
                tlParamdate?.Dispose();
                tlParamMargin?.Dispose();
                tlParamDuedate?.Dispose();
                tlParamBenaccno = null;
                tlParamisin = null;
                tlParamOrignalBenaccno = null;
                tlParamMarkercode = null;
                tlParamDoursrefno = null;
                tlParamqty = null;
                tlParamBalanceqty = null;
                tlParamdate = null;
                tlParamMargin = null;
                tlParamDuedate = null;
                loTable?.Dispose(); loTable = null;
                loTbleValue?.Dispose(); loTbleValue = null;
                loTbleDematreq?.Dispose(); loTbleDematreq = null;
                lcSerial = null;
                // Once set to null here, a later exception cannot trigger a rollback of the
                // already committed work.
                loTran?.Dispose(); loTran = null;
                loCommand?.Parameters.Clear();
                loCommand?.Dispose(); loCommand = null;

                arrlcIsin?.Clear();
                arrlcBenaccno?.Clear();
                arrlcOrignalbenaccno?.Clear();
                arrlcDtdate?.Clear();
                arrlcQty?.Clear();
                arrlnauthorised?.Clear();
                arrlnAmount?.Clear();
                arrlndmatReqid?.Clear();
                arrlcDoursref?.Clear();
                arrlcBenref?.Clear();
                arrlcIsinauth?.Clear();
                arrlcBenaccnoauth?.Clear();
                arrlcOrignalbenaccnoauth?.Clear();
                arrlcDoursrefauth?.Clear();
                arrlcBenrefother?.Clear();
                arrlcDtdateauth?.Clear();
                arrlcQtyauth?.Clear();
                arrlcIsinautho?.Clear();
                arrlcBenaccnoautho?.Clear();
                arrlcOrignalbenaccnoautho?.Clear();
                arrlcDoursrefautho?.Clear();
                arrlcDoursrefother?.Clear();
                arrlcDtdateautho?.Clear();
                arrlcQtyautho?.Clear();
                arrlcIsin = null;
                arrlcBenaccno = null;
                arrlcOrignalbenaccno = null;
                arrlcDtdate = null;
                arrlcQty = null;
                arrlnauthorised = null;
                arrlnAmount = null;
                arrlndmatReqid = null;
                arrlcDoursref = null;
                arrlcBenref = null;
                arrlcIsinauth = null;
                arrlcBenaccnoauth = null;
                arrlcOrignalbenaccnoauth = null;
                arrlcDoursrefauth = null;
                arrlcBenrefother = null;
                arrlcDtdateauth = null;
                arrlcQtyauth = null;
                arrlcIsinautho = null;
                arrlcBenaccnoautho = null;
                arrlcOrignalbenaccnoautho = null;
                arrlcDoursrefautho = null;
                arrlcDoursrefother = null;
                arrlcDtdateautho = null;
                arrlcQtyautho = null;

                // An empty string means success, which lets callers tell it apart from the null
                // returned on every failure path.
                return "";
            }
            catch (Exception exn)
            {
                // Stays 0 unless the stack trace matches the ":line" pattern at a non-zero
                // position.
                var lnlineno = 0;
                if (Regex.IsMatch(exn.StackTrace, @":line(\d+)"))
                {
                    if (Regex.Match(exn.StackTrace, @":line(\d+)").Index > 0)
                    {
                        lnlineno = Convert.ToInt32(exn.StackTrace.Substring(exn.StackTrace.IndexOf(@":line", 0) + 6));
                    }
                }
                // GetCurrentMethod names this method, so the message reads "Error : <message>",
                // then a new line, then "Method: UpdatePoatoMarginPledge; Line No: <n>".
                loLdcommon.gcErrormessage = "Error : " + exn.Message + Environment.NewLine + "Method: " + MethodBase.GetCurrentMethod().Name + "; Line No: " + lnlineno.ToString();
                // Only work done after BeginTransaction is rolled back. Failures in the guards,
                // the check query or the id fetches have no transaction to undo.
                if (loTran != null)
                {
                    if (loTran != null)
                        loTran.Rollback();
                }

                // The connection is closed before the error is logged through loLdcommon with the
                // stack trace, the built message and the firm number.
                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open) loLdcommon.gcConn.Close();
                loLdcommon.WriteToErrorLog(StringLookup.GetString(2012356), exn.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, StringLookup.GetString(6143));
                return null;
            }
            finally
            {
                // Runs after every return, including the early guard exits. It leaves loLdcommon
                // without an adapter or connection, so the same Cliole needs a new connection
                // before another call.
                loLdcommon.moDataadapter?.Dispose(); loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose(); loLdcommon.gcConn = null;
            }
        }
    }
}
