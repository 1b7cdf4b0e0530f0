/*
 * Runs Oracle work through the connection held by a Cliole object: one method runs a lookup query
 * and then two non-query statements in one transaction, and the other fills a DataTable from a
 * query. Both methods build SQL text by joining fragments from StringLookup.GetString with caller
 * values, and pass string values through SqlText first. The Cliole instance carries the shared
 * state: the connection, the data adapter, the firm and branch codes, and gcErrormessage, which
 * each method sets to report its outcome. Each method disposes the connection and nulls gcConn in
 * its finally block, so callers need to supply a new open connection before every call.
 */
using System;
using System.Data;
using System.Reflection;
using System.Text.RegularExpressions;
using BLL;
using EncodedStrings;
using Oracle.ManagedDataAccess.Client;

namespace clientlevel.Thinclientlevel
{
    /// <summary>
    /// Holds no fields of its own; all state lives on the Cliole argument passed to each method.
    /// </summary>
    public class Clientlogin : BllDisposable
    {
        /// <summary>
        /// Doubles every single quote so a value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil. A null input returns null, which concatenates as an empty string.
        /// </summary>
        private static string SqlText(string tcValue)
        {
            return tcValue?.Replace("'", "''");
        }

        /// <summary>
        /// Returns the lookup string 6065 when both statements commit, or null when a check fails
        /// or an exception occurs; in both null cases the reason is left in
        /// loLdcommon.gcErrormessage.
        /// </summary>
        public string UpdatePoatoMarginPledgestatus(Cliole loLdcommon, string tcPledgeeDpcode, string tcPledgeeDpid, string tcIsincode, string tcPrfnumber, string tcPsnnumber,
          int tnOrderStatus, Boolean tlNsdlcdsl,
            double tnQuantity, string tcUcccode, DateTime tdExecutiondate, string tcPledgordpid, string tcPledgordpcode, int tnPledgestatus)
        {
            // Declared outside the try so the catch block can roll it back; it stays null until
            // the lookup query has found a row.
            OracleTransaction oletran = null;
            OracleCommand oleCommand = loLdcommon.gcConn.CreateCommand();

            string lcQuery = string.Empty;
            try
            {
                // A 32-bit process on a 64-bit OS is refused before any database work. The early
                // return still passes through finally, which disposes the connection.
                if (Environment.Is64BitOperatingSystem)
                {
                    if (!Environment.Is64BitProcess)
                    {
                        loLdcommon.gcErrormessage = StringLookup.GetString(228);
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        return null;
                    }
                }
                // The connection must already be open on entry; this method never opens it.
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = StringLookup.GetString(24);
                    return null;
                }


                // Builds the first query from fixed fragments plus the firm number and the UCC
                // code. Its first row supplies the link value used by both later statements.
                lcQuery = string.Empty;
                lcQuery += StringLookup.GetString(2012403);
                lcQuery += StringLookup.GetString(2012480);
                lcQuery += StringLookup.GetString(2012553);
                lcQuery = lcQuery + StringLookup.GetString(1762454) + SqlText(loLdcommon.gcFirmnumber) + StringLookup.GetString(893);
                lcQuery += StringLookup.GetString(2012596);
                lcQuery = lcQuery + StringLookup.GetString(2012681) + SqlText(tcUcccode) + StringLookup.GetString(893);
                // The adapter is stored on loLdcommon rather than in a local, so the finally block
                // can dispose it on every path.
                loLdcommon.moDataadapter = new OracleDataAdapter(lcQuery, loLdcommon.gcConn);
                DataTable loUccData = new DataTable();
                int lnResult = loLdcommon.moDataadapter.Fill(loUccData);
                // With no matching row, the method reports an error that includes the raw
                // tcUcccode and returns before any transaction starts, so nothing has been
                // written.
                if (loUccData.Rows.Count == 0)
                {
                    loLdcommon.gcErrormessage = StringLookup.GetString(2012744) + tcUcccode + StringLookup.GetString(2012769);
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    loUccData?.Dispose();
                    loUccData = null;
                    return null;
                }
                // Only the first row is read, even if the query returns several.
                string lcLinkstring = Convert.ToString(loUccData.Rows[0][StringLookup.GetString(2012844)]);

                // The alternate statements are chosen only for the exact pair order status 0 and
                // pledge status 6; for example, 0 and 5 or 1 and 6 take the else branches.
                Boolean llDisStatus = false;
                if (tnOrderStatus == 0 && tnPledgestatus == 6)
                {
                    llDisStatus = true;
                }
                // Both statements below run after this point and are committed together, so a
                // failure in the second also undoes the first through the rollback in catch.
                oletran = loLdcommon.gcConn.BeginTransaction();
                if (llDisStatus)
                {

                    // Same filter as the else branch, but the quantity is inserted three times
                    // here instead of once.
                    lcQuery = string.Empty;
                    lcQuery = StringLookup.GetString(2012861);
                    lcQuery = lcQuery + StringLookup.GetString(2012970) + tnQuantity.ToString() + StringLookup.GetString(35437);
                    lcQuery = lcQuery + StringLookup.GetString(2013053) + tnQuantity.ToString() + StringLookup.GetString(35437);
                    lcQuery = lcQuery + StringLookup.GetString(2013144) + tnQuantity.ToString() + StringLookup.GetString(6143);
                    lcQuery = lcQuery + StringLookup.GetString(2010819) + SqlText(loLdcommon.gcFirmnumber) + StringLookup.GetString(893);
                    lcQuery = lcQuery + StringLookup.GetString(2013195) + tdExecutiondate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(433164);
                    lcQuery = lcQuery + StringLookup.GetString(2013266) + SqlText(lcLinkstring) + StringLookup.GetString(893);
                    lcQuery = lcQuery + StringLookup.GetString(2013323) + SqlText(tcIsincode) + StringLookup.GetString(893);
                    lcQuery = lcQuery + StringLookup.GetString(2013380) + SqlText(tcPledgordpcode) + StringLookup.GetString(893);
                    lcQuery = lcQuery + StringLookup.GetString(2013431) + SqlText(tcPledgordpid) + StringLookup.GetString(893);
                }
                else
                {
                    // Default statement: the quantity appears once, and the filter fields are the
                    // firm, the execution date, the link value, the ISIN and the pledgor DP code
                    // and ID.
                    lcQuery = string.Empty;
                    lcQuery = StringLookup.GetString(2012861);
                    lcQuery = lcQuery + StringLookup.GetString(2012970) + tnQuantity.ToString() + StringLookup.GetString(6143);
                    lcQuery = lcQuery + StringLookup.GetString(2010819) + SqlText(loLdcommon.gcFirmnumber) + StringLookup.GetString(893);
                    lcQuery = lcQuery + StringLookup.GetString(2013195) + tdExecutiondate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(433164);
                    lcQuery = lcQuery + StringLookup.GetString(2013266) + SqlText(lcLinkstring) + StringLookup.GetString(893);
                    lcQuery = lcQuery + StringLookup.GetString(2013323) + SqlText(tcIsincode) + StringLookup.GetString(893);
                    lcQuery = lcQuery + StringLookup.GetString(2013380) + SqlText(tcPledgordpcode) + StringLookup.GetString(893);
                    lcQuery = lcQuery + StringLookup.GetString(2013431) + SqlText(tcPledgordpid) + StringLookup.GetString(893);
                }
                // The command text holds all values inline, so the parameter collection is cleared
                // and no array binding is used.
                oleCommand.CommandType = CommandType.Text;
                oleCommand.CommandText = lcQuery;
                oleCommand.BindByName = true;
                oleCommand.ArrayBindCount = 0;
                oleCommand.Parameters.Clear();
                int lnAffectedRows = oleCommand.ExecuteNonQuery();
                // The second statement's prefix differs by the same flag; the alternate form also
                // includes the quantity and the PSN number twice, while both forms share the
                // trailing firm, date, PRF, link and ISIN filters.
                if (llDisStatus)
                {
                    lcQuery = StringLookup.GetString(2013478) + tnQuantity.ToString() + StringLookup.GetString(35437);
                    lcQuery += StringLookup.GetString(2013561);
                    lcQuery = lcQuery + StringLookup.GetString(2013618) + SqlText(tcPsnnumber) + StringLookup.GetString(7743);
                    lcQuery = lcQuery + StringLookup.GetString(2013671) + SqlText(tcPsnnumber) + StringLookup.GetString(7743);
                    lcQuery += StringLookup.GetString(2013732);
                    lcQuery += StringLookup.GetString(2013783);
                    lcQuery = lcQuery + StringLookup.GetString(2013858) + SqlText(loLdcommon.gcFirmnumber) + StringLookup.GetString(893);
                    lcQuery = lcQuery + StringLookup.GetString(2013931) + tdExecutiondate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(433164);
                    lcQuery = lcQuery + StringLookup.GetString(2014016) + SqlText(tcPrfnumber) + StringLookup.GetString(893);
                    lcQuery = lcQuery + StringLookup.GetString(2014087) + SqlText(lcLinkstring) + StringLookup.GetString(893);
                    lcQuery = lcQuery + StringLookup.GetString(2014160) + SqlText(tcIsincode) + StringLookup.GetString(893);
                }
                else
                {
                    // Starts with a different pair of fragments and then appends the same shared
                    // tail as the branch above.
                    lcQuery = StringLookup.GetString(2014229);
                    lcQuery += StringLookup.GetString(2014318);
                    lcQuery += StringLookup.GetString(2013732);
                    lcQuery += StringLookup.GetString(2013783);
                    lcQuery = lcQuery + StringLookup.GetString(2013858) + SqlText(loLdcommon.gcFirmnumber) + StringLookup.GetString(893);
                    lcQuery = lcQuery + StringLookup.GetString(2013931) + tdExecutiondate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(433164);
                    lcQuery = lcQuery + StringLookup.GetString(2014016) + SqlText(tcPrfnumber) + StringLookup.GetString(893);
                    lcQuery = lcQuery + StringLookup.GetString(2014087) + SqlText(lcLinkstring) + StringLookup.GetString(893);
                    lcQuery = lcQuery + StringLookup.GetString(2014160) + SqlText(tcIsincode) + StringLookup.GetString(893);
                }



                oleCommand.CommandType = CommandType.Text;
                oleCommand.CommandText = lcQuery;
                oleCommand.BindByName = true;
                oleCommand.ArrayBindCount = 0;
                oleCommand.Parameters.Clear();
                int lnAffectedrows = oleCommand.ExecuteNonQuery();
                // Commit runs only after both ExecuteNonQuery calls have returned; their
                // affected-row counts are not checked.
                oletran.Commit();
                oleCommand?.Parameters.Clear();
                oleCommand?.Dispose();
                oleCommand = null;
                oletran?.Dispose();
                oletran = null;
                loUccData?.Dispose();
                loUccData = null;
                // The finally block below still disposes the adapter and the connection after this
                // return.
                return StringLookup.GetString(6065);
            }
            catch (Exception e)
            {
                //log error
                int line = 0;
                // Pulls a line number out of the stack trace: if the lookup pattern matches at a
                // position past the start, the text six characters after the first marker is
                // parsed as an integer. Otherwise line stays 0.
                if (Regex.IsMatch(e.StackTrace, StringLookup.GetString(6075)))
                {
                    if (Regex.Match(e.StackTrace, StringLookup.GetString(6075)).Index > 0)
                    {
                        line = Convert.ToInt32(e.StackTrace.Substring(e.StackTrace.IndexOf(StringLookup.GetString(6086), 0) + 6));
                    }
                }
                // The message combines the exception text, the method name from reflection and the
                // parsed line number, so callers can read it after a null return.
                loLdcommon.gcErrormessage = StringLookup.GetString(42274) + e.Message + Environment.NewLine + StringLookup.GetString(42321) + MethodInfo.GetCurrentMethod().Name + StringLookup.GetString(42340) + line.ToString();
                // oletran is non-null only if the exception came after BeginTransaction, so
                // earlier failures skip the rollback.
                if (oletran != null)
                {
                    oletran.Rollback();
                }
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                // Logs the stack trace and the composed message with the firm number; this runs
                // after the connection is closed.
                loLdcommon.WriteToErrorLog(StringLookup.GetString(2014375), e.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, StringLookup.GetString(6143));

            }
            finally
            {
                // Runs on every exit path, including the early returns, leaving loLdcommon with no
                // adapter and no connection.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
            // Reached only after the catch block, so a null return with a populated gcErrormessage
            // means failure.
            return null;
        }

        /// <summary>
        /// Returns the filled table on success; returns null after a failed check or an exception,
        /// with the reason in gcErrormessage.
        /// </summary>
        public DataTable getRealfamilydetails(int tnAngleselection, int tnDatasessionid, Cliole loLdcommon, string tcClientcode)
        {
            string lcQuery = string.Empty;
            try
            {
                // Unlike the method above, this checks the connection state before the 64-bit
                // process check.
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = StringLookup.GetString(24);
                    return null;
                }
                if (Environment.Is64BitOperatingSystem)
                {
                    if (!Environment.Is64BitProcess)
                    {
                        loLdcommon.gcErrormessage = StringLookup.GetString(228);
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        return null;
                    }
                }
                // The branch-code filter is built once and then appended, between two copies of
                // the lookup fragment 6143, in either query shape.
                string lcLinkcodes = "";

                lcLinkcodes = StringLookup.GetString(1210750) + SqlText(loLdcommon.gcBranchcode) + StringLookup.GetString(893);
                // Only the value 1 selects the short query; any other value, including 0 or a
                // negative number, builds the long multi-fragment query.
                if (tnAngleselection == 1)
                {
                    lcQuery += StringLookup.GetString(2014434);
                    lcQuery += StringLookup.GetString(2012553);
                    lcQuery = lcQuery + StringLookup.GetString(2014533) + SqlText(loLdcommon.gcFirmnumber) + StringLookup.GetString(893);
                    lcQuery = lcQuery + StringLookup.GetString(2014584) + SqlText(tcClientcode) + StringLookup.GetString(893);
                    lcQuery = lcQuery + StringLookup.GetString(6143) + lcLinkcodes + StringLookup.GetString(6143);
                }
                else
                {
                    // The long form filters on the firm number and client code, then appends a
                    // fixed run of fragments, then adds a second firm-number filter at the end.
                    lcQuery += StringLookup.GetString(1762223);
                    lcQuery += StringLookup.GetString(1762278);
                    lcQuery += StringLookup.GetString(1762389);
                    lcQuery = lcQuery + StringLookup.GetString(1762454) + SqlText(loLdcommon.gcFirmnumber) + StringLookup.GetString(893);
                    lcQuery = lcQuery + StringLookup.GetString(1762519) + SqlText(tcClientcode) + StringLookup.GetString(893);
                    lcQuery = lcQuery + StringLookup.GetString(6143) + lcLinkcodes + StringLookup.GetString(6143);
                    lcQuery += StringLookup.GetString(1762580);
                    lcQuery += StringLookup.GetString(1762595);
                    lcQuery += StringLookup.GetString(1762674);
                    lcQuery += StringLookup.GetString(849711);
                    lcQuery += StringLookup.GetString(1981225);
                    lcQuery += StringLookup.GetString(2014631);
                    lcQuery += StringLookup.GetString(1762848);
                    lcQuery += StringLookup.GetString(1762889);
                    lcQuery += StringLookup.GetString(1762996);
                    lcQuery += StringLookup.GetString(2014761);
                    lcQuery += StringLookup.GetString(2014852);
                    lcQuery += StringLookup.GetString(2014965);
                    lcQuery = lcQuery + StringLookup.GetString(1763136) + SqlText(loLdcommon.gcFirmnumber) + StringLookup.GetString(893);
                }
                loLdcommon.moDataadapter = new OracleDataAdapter(lcQuery, loLdcommon.gcConn);
                DataTable loDatatable = new DataTable();
                // Fill also opens and closes the connection itself if it is closed, but the state
                // check above makes sure it is already open.
                int lnAffectedrows = loLdcommon.moDataadapter.Fill(loDatatable);
                // On success gcErrormessage is also set, to the lookup prefix followed by the row
                // count; for example, 3 rows give that prefix and then "3".
                loLdcommon.gcErrormessage = StringLookup.GetString(6065) + Convert.ToString(loDatatable.Rows.Count);
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                lcQuery = null;
                return loDatatable;
            }
            catch (Exception e)
            {
                int line = 0;
                if (Regex.IsMatch(e.StackTrace, StringLookup.GetString(6075)))
                {
                    if (Regex.Match(e.StackTrace, StringLookup.GetString(6075)).Index > 0)
                    {
                        line = Convert.ToInt32(e.StackTrace.Substring(e.StackTrace.IndexOf(StringLookup.GetString(6086), 0) + 6));
                    }
                }
                // Same line-number extraction and message format as in the pledge method, but this
                // method has no transaction to roll back.
                loLdcommon.gcErrormessage = StringLookup.GetString(42274) + e.Message + Environment.NewLine + StringLookup.GetString(42321) + MethodInfo.GetCurrentMethod().Name + StringLookup.GetString(42340) + line.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                loLdcommon.WriteToErrorLog(StringLookup.GetString(2015097), e.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, StringLookup.GetString(6143));

            }
            finally
            {
                // Disposing here also covers the success path, so the returned DataTable stays
                // usable but loLdcommon.gcConn is null afterwards.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
            // Reached only when the catch block has run; the caller sees null and reads the
            // failure details from gcErrormessage.
            return null;
        }
    }
}
