/*
 * Two query methods that return Oracle result sets as DataTables, with all state carried on the
 * shared Cliole context passed in: its open connection, its data adapter, its firm and branch
 * values, and the gcErrormessage text. Each method first requires an already open connection and
 * rejects a 32-bit process on a 64-bit OS. It then builds a SELECT from StringLookup fragments
 * mixed with caller values and fills a new DataTable through an OracleDataAdapter stored on the
 * context. On any failure it writes a message into gcErrormessage, logs it and returns null.
 * Afterwards the adapter and connection are disposed and set to null, so every call needs a fresh
 * open connection, except that getClientspanmargin keeps both when its direct caller is a method
 * named EXPORT_PROCESS.
 */
using BLL;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Data;
using System.Web;
using System.Reflection;
using System.Collections;
using Oracle.ManagedDataAccess.Client;
using EncodedStrings;

namespace clientlevel.Thinclientlevel
{
    /// <summary>
    /// Keeps no fields of its own; every method reads and changes only the Cliole context it is
    /// given, so two calls sharing one context also share its connection and adapter.
    /// </summary>
    public class Clientlogin : BllDisposable
    {
        /// <summary>
        /// To load only grid from span margin file.
        /// </summary>
        #region Clientspanmargin()

        public DataTable getClientspanmargin(
                                                    DateTime tdTransactiondate,
                                                    int tnAngleselection,
                                                    string tcClientfilter,
                                                    DateTime tdPreviousdate,
                                                    Cliole loLdcommon)
        {
            // Builds one query that sets tdTransactiondate against tdPreviousdate for the
            // context's firm and branch, narrowed by tcClientfilter when one is given; a null
            // return always means failure, with the reason left in gcErrormessage.
            try
            {
                #region 32 bit bit OS or 64 bit OS BUT RUNNING IN 32 BIT MODE.

                // The connection must arrive open, since the method never opens it; this early
                // return still passes through the finally block, which disposes and nulls the
                // connection unless the caller is EXPORT_PROCESS.
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = StringLookup.GetString(24);
                    return null;
                }


                // Only the 64-bit OS with 32-bit process case is refused; a 32-bit OS or a 64-bit
                // process passes on to the query.
                if (Environment.Is64BitOperatingSystem)
                {
                    if (Environment.Is64BitProcess == false)
                    {
                        loLdcommon.gcErrormessage = StringLookup.GetString(228);

                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        return null;
                    }
                }

                #endregion 32 bit bit OS or 64 bit OS BUT RUNNING IN 32 BIT MODE.

                // A null branch code becomes empty and each single quote is doubled, so O'HARE
                // becomes O''HARE before the closing quote is appended; the result is spliced into
                // the query further down.
                var lcCommandText = StringLookup.GetString(1210750) + (loLdcommon.gcBranchcode ?? string.Empty).Replace("'", "''") + "'";

                DataTable loDthost = new DataTable();

                // Both stay empty when no client filter is given, so nothing extra is added to the
                // query where they are joined in.
                string lcAngle01 = string.Empty;
                string lcAngle02 = string.Empty;


                if (!string.IsNullOrEmpty(tcClientfilter))
                {
                    // The filter text is placed between two lookup fragments after every
                    // occurrence of one lookup string in it is replaced by another.
                    lcAngle01 = StringLookup.GetString(1374217) + tcClientfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(1374270)) + StringLookup.GetString(26490);
                }

                string lcAngleselection = "";

                // The fragments must stay in this exact order because together they form one SQL
                // statement; each date is written with the same format string (key 90250), so both
                // dates appear in an identical layout.
                lcAngleselection += StringLookup.GetString(1374321);
                lcAngleselection += StringLookup.GetString(1007876);
                lcAngleselection += StringLookup.GetString(1374408);
                lcAngleselection += StringLookup.GetString(1374495);
                lcAngleselection += StringLookup.GetString(1374592);
                lcAngleselection += StringLookup.GetString(1374677);
                lcAngleselection += StringLookup.GetString(1374760);
                lcAngleselection += StringLookup.GetString(1374843);
                // Transaction and previous dates are each inserted seven times, the transaction
                // date here and at 85, 94, 100, 106, 112 and 119, the previous date at 88, 91, 97,
                // 103, 109, 115 and 120.
                lcAngleselection += StringLookup.GetString(1374922) + tdTransactiondate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(1374969);
                lcAngleselection += StringLookup.GetString(1375004);
                lcAngleselection += StringLookup.GetString(1374843);
                lcAngleselection += StringLookup.GetString(1374922) + tdTransactiondate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(1374969);
                lcAngleselection += StringLookup.GetString(1375111);
                lcAngleselection += StringLookup.GetString(1374843);
                lcAngleselection += StringLookup.GetString(1374922) + tdPreviousdate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(1374969);
                lcAngleselection += StringLookup.GetString(1375214);
                lcAngleselection += StringLookup.GetString(1374843);
                lcAngleselection += StringLookup.GetString(1374922) + tdPreviousdate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(1374969);
                lcAngleselection += StringLookup.GetString(1375329);
                lcAngleselection += StringLookup.GetString(1374843);
                lcAngleselection += StringLookup.GetString(1374922) + tdTransactiondate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(1374969);
                lcAngleselection += StringLookup.GetString(1375440);
                lcAngleselection += StringLookup.GetString(1374843);
                lcAngleselection += StringLookup.GetString(1374922) + tdPreviousdate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(1374969);
                lcAngleselection += StringLookup.GetString(1375592);
                lcAngleselection += StringLookup.GetString(1374843);
                lcAngleselection += StringLookup.GetString(1375752) + tdTransactiondate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(1374969);
                lcAngleselection += StringLookup.GetString(1375803);
                lcAngleselection += StringLookup.GetString(1375866);
                lcAngleselection += StringLookup.GetString(1375752) + tdPreviousdate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(1374969);
                lcAngleselection += StringLookup.GetString(1375945);
                lcAngleselection += StringLookup.GetString(1374843);
                lcAngleselection += StringLookup.GetString(1375752) + tdTransactiondate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(1374969);
                lcAngleselection += StringLookup.GetString(1376068);
                lcAngleselection += StringLookup.GetString(1375866);
                lcAngleselection += StringLookup.GetString(1375752) + tdPreviousdate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(1376129);
                lcAngleselection += StringLookup.GetString(1376162);
                lcAngleselection += StringLookup.GetString(1374843);
                lcAngleselection += StringLookup.GetString(181491) + tdTransactiondate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(1374969);
                lcAngleselection += StringLookup.GetString(1376281);
                lcAngleselection += StringLookup.GetString(1376386);
                lcAngleselection += StringLookup.GetString(181491) + tdPreviousdate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(1374969);
                lcAngleselection += StringLookup.GetString(1376457);
                lcAngleselection += StringLookup.GetString(1376617);
                // Caller values enter the statement only from here onward: the firm number, then
                // both dates, then the branch clause built above, then the client filter.
                lcAngleselection += StringLookup.GetString(1376732) + loLdcommon.gcFirmnumber + StringLookup.GetString(588057);
                lcAngleselection += StringLookup.GetString(1376803) + tdTransactiondate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(835881);
                lcAngleselection += StringLookup.GetString(1376888) + tdPreviousdate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(855746);
                lcAngleselection += StringLookup.GetString(1376973);
                lcAngleselection += StringLookup.GetString(1377090) + lcCommandText + StringLookup.GetString(6143);
                lcAngleselection += StringLookup.GetString(1377199);
                lcAngleselection += StringLookup.GetString(1377314) + lcAngle01 + StringLookup.GetString(6143) + lcAngle02;
                lcAngleselection += StringLookup.GetString(407960);
                lcAngleselection += StringLookup.GetString(1377421);
                lcAngleselection += StringLookup.GetString(1377476);
                lcAngleselection += StringLookup.GetString(408032);
                lcAngleselection += StringLookup.GetString(1377531);
                lcAngleselection += StringLookup.GetString(1377586);
                lcAngleselection += StringLookup.GetString(157049);
                lcAngleselection += StringLookup.GetString(933015);
                lcAngleselection += StringLookup.GetString(1377635);

                // The adapter is kept on the context rather than in a local so the finally block
                // can dispose it, or leave it for the EXPORT_PROCESS caller.
                loLdcommon.moDataadapter = new OracleDataAdapter(lcAngleselection, loLdcommon.gcConn);

                loLdcommon.moDataadapter.Fill(loDthost);

                // On success gcErrormessage carries a status rather than an error, for example
                // "Filling Data 42" when 42 rows came back.
                loLdcommon.gcErrormessage = "Filling Data " + loDthost.Rows.Count.ToString();

                // Frame 1 is the direct caller; its name is upper-cased and trimmed, so a caller
                // named Export_Process also matches and the connection is left open for it.
                var lcMethodName = new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().Name.ToString().ToUpper().Trim();

                if (lcMethodName != "EXPORT_PROCESS")
                {
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                }
                lcAngleselection = null;
                return loDthost;
            }

            #region CATCH
            catch (Exception ex)
            {
                // A line number is read only when the stack trace ends in ":line N" at a position
                // above zero; the value then comes from the first ":line" in the trace, the
                // innermost frame, and stays 0 when the trace has no line information.
                var liLineNumber = 0;
                /* Find Line Number from Stack Trace. It's sure to have become if blocks are with braces. */
                if (Regex.IsMatch(ex.StackTrace, @":line (\d+)$"))
                {
                    if (Regex.Match(ex.StackTrace, @":line (\d+)$").Index > 0)
                    {
                        liLineNumber = Convert.ToInt32(
                                                            Regex.Match(ex.StackTrace, @":line (\d+)").Groups[1].Value
                                                    );
                    }
                }
                // With no line information this gives "Error: " plus the exception message, a
                // newline, "Method: getClientspanmargin" and "Line: 0", mixing Environment.NewLine
                // with a bare newline.
                loLdcommon.gcErrormessage = "Error: " + ex.Message + System.Environment.NewLine
                                                                            + "Method: " + MethodBase.GetCurrentMethod().Name
                                                                            + "\nLine: " + liLineNumber.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                // The composed message is logged with the stack trace and firm number before null
                // is returned, so the caller should read gcErrormessage when it gets null.
                loLdcommon.WriteToErrorLog(StringLookup.GetString(1377682), ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "Y");
                return null;
            }
            #endregion CATCH

            #region FINALLY

            finally
            {
                // The caller is looked up again because the finally block runs on every path,
                // early returns and errors included; for any caller except EXPORT_PROCESS the
                // adapter and connection are disposed and nulled, so the context cannot run
                // another query until it gets a new connection.
                var lcMethodName = new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().Name.ToString().ToUpper().Trim();
                if (lcMethodName != "EXPORT_PROCESS")
                {
                    if (loLdcommon.moDataadapter != null)
                    {
                        loLdcommon.moDataadapter.Dispose();
                    }
                    loLdcommon.moDataadapter = null;

                    loLdcommon.gcConn.Dispose();
                    loLdcommon.gcConn = null;
                }
            }

            #endregion FINALLY
        }
        #endregion Clientspanmargin()

        /// <summary>
        /// Returns rows for one client code under the context's firm, narrowed by transaction type
        /// unless tcUserAction is empty or ALL; unlike getClientspanmargin it disposes the
        /// connection whatever the caller is.
        /// </summary>
        public DataTable Paymentdetails(string tcClientCode,string tcUserAction, Cliole loLdcommon)
        {
            String lcCommandText = string.Empty;
            try
            {
                #region ACCESS DB PROVIDER FACTORY 

                // The same checks as in getClientspanmargin apply: an open connection is required,
                // and a 32-bit process on a 64-bit OS is refused; either early return still runs
                // the finally block, which disposes the connection.
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = StringLookup.GetString(24);
                    return null;
                }

                if (Environment.Is64BitOperatingSystem)
                {
                    if (Environment.Is64BitProcess == false)
                    {
                        loLdcommon.gcErrormessage = StringLookup.GetString(228);

                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        return null;
                    }
                }

                #endregion ACCESS DB PROVIDER FACTORY 

                #region QUERY
                // This status is set before the query runs and has no row count, so after a
                // successful call gcErrormessage reads just "Filling Data ".
                loLdcommon.gcErrormessage = "Filling Data ";

                lcCommandText = string.Empty;

                // Every fragment here is fixed text; caller and context values enter only through
                // the firm number, the client code and the optional transaction type below.
                lcCommandText = StringLookup.GetString(1377721);
                lcCommandText += StringLookup.GetString(1377824);
                lcCommandText += StringLookup.GetString(1377925);
                lcCommandText += StringLookup.GetString(1378042);
                lcCommandText += StringLookup.GetString(1378143);
                lcCommandText += StringLookup.GetString(1378279);
                lcCommandText += StringLookup.GetString(1378358);
                lcCommandText += StringLookup.GetString(1378447);
                lcCommandText += StringLookup.GetString(1378514);
                lcCommandText += StringLookup.GetString(1378644);
                lcCommandText += StringLookup.GetString(1378749);
                lcCommandText += StringLookup.GetString(1378874);
                lcCommandText += StringLookup.GetString(1378963);
                lcCommandText += StringLookup.GetString(1379072);
                lcCommandText += StringLookup.GetString(1379197);
                lcCommandText += StringLookup.GetString(1379298);
                lcCommandText += StringLookup.GetString(1379411);
                lcCommandText += StringLookup.GetString(1379508);
                lcCommandText += StringLookup.GetString(331893);
                lcCommandText += StringLookup.GetString(1379613);
                lcCommandText += StringLookup.GetString(1379700);
                lcCommandText += StringLookup.GetString(1379757);
                lcCommandText += StringLookup.GetString(1379844);
                lcCommandText += StringLookup.GetString(1379899);
                lcCommandText += StringLookup.GetString(1379986);
                lcCommandText += StringLookup.GetString(1380053);
                lcCommandText += StringLookup.GetString(1380140);
                lcCommandText += StringLookup.GetString(1380221);
                lcCommandText += StringLookup.GetString(1380308);
                lcCommandText += StringLookup.GetString(1380373);
                lcCommandText += StringLookup.GetString(1380460);
                lcCommandText += StringLookup.GetString(1380529);
                lcCommandText += StringLookup.GetString(1380616);
                lcCommandText += StringLookup.GetString(294813);
                lcCommandText += StringLookup.GetString(1380681);
                lcCommandText += StringLookup.GetString(1380730);
                lcCommandText += StringLookup.GetString(1380773);
                lcCommandText += StringLookup.GetString(1380840);
                lcCommandText += StringLookup.GetString(1380929);
                lcCommandText += StringLookup.GetString(1381061);
                lcCommandText += StringLookup.GetString(1381197);
                lcCommandText += StringLookup.GetString(1381331);
                lcCommandText += StringLookup.GetString(1381392);
                lcCommandText += StringLookup.GetString(1381503);
                lcCommandText += StringLookup.GetString(1381618);
                lcCommandText += StringLookup.GetString(1381671);
                lcCommandText += StringLookup.GetString(1381798);
                lcCommandText += StringLookup.GetString(1381909) + loLdcommon.gcFirmnumber + StringLookup.GetString(738);
                // A null client code becomes empty and quotes are doubled, so AB'1 is written as
                // AB''1 followed by a closing quote.
                lcCommandText += StringLookup.GetString(1381980) + (tcClientCode ?? string.Empty).Replace("'", "''") + "'";
                // The ALL test ignores case and surrounding spaces, so " all " also skips the
                // filter; any other value is inserted untrimmed with quotes doubled, so " PAY" is
                // compared as ' PAY'.
                if (!string.IsNullOrEmpty(tcUserAction))
                {
                    if (tcUserAction.Trim().ToUpper()!= "ALL")
                    {
                        lcCommandText += " and Tab_CollateralCtclUpload.TRANS_TYPE = '" + tcUserAction.Replace("'", "''") + "'";
                    }
                }
                // These closing fragments must come after the optional type filter so the filter
                // lands inside the statement before them.
                lcCommandText += StringLookup.GetString(1382137);
                lcCommandText += StringLookup.GetString(1382224);
                #endregion
                loLdcommon.moDataadapter = new OracleDataAdapter(lcCommandText, loLdcommon.gcConn);

                DataTable loDthost = new DataTable();

                var liCount = loLdcommon.moDataadapter.Fill(loDthost);
                // The connection is closed right after the fill; the finally block then disposes
                // it, so this context's connection is finished after each call.
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                lcCommandText = null;
                return loDthost;
            }

            #region CATCH
            catch (Exception ex)
            {
                // The line number is taken from the stack trace exactly as in getClientspanmargin:
                // 0 unless the trace ends in ":line N", otherwise the first ":line" value found.
                var liLineNumber = 0;
                /* Find Line Number from Stack Trace. It's sure to have become if blocks are with braces. */
                if (Regex.IsMatch(ex.StackTrace, @":line (\d+)$"))
                {
                    if (Regex.Match(ex.StackTrace, @":line (\d+)$").Index > 0)
                    {
                        liLineNumber = Convert.ToInt32(
                                                            Regex.Match(ex.StackTrace, @":line (\d+)").Groups[1].Value
                                                    );
                    }
                }
                loLdcommon.gcErrormessage = "Error: " + ex.Message + System.Environment.NewLine
                                                                            + "Method: " + MethodBase.GetCurrentMethod().Name
                                                                            + "\nLine: " + liLineNumber.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                // The log call differs from getClientspanmargin's only in its lookup key, which is
                // what tells the two methods' entries apart.
                loLdcommon.WriteToErrorLog(StringLookup.GetString(1382247), ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "Y");
                return null;
            }
            #endregion CATCH

            #region FINALLY

            finally
            {
                // This runs on every path, including the early returns and the catch, so the
                // adapter and connection are always released and nulled here.
                if (loLdcommon.moDataadapter != null)
                {
                    loLdcommon.moDataadapter.Dispose();
                }
                loLdcommon.moDataadapter = null;

                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }

            #endregion FINALLY
        }
    }
}
