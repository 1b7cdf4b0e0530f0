/*
 * Checks a purchase-related XML file row by row and writes the qualifying rows to Oracle in one
 * array-bound command inside a transaction. Connection state, firm number, error text and logging
 * all live on the shared Cliole object passed in. Rows are read from a DataTable and sorted into
 * six parallel lists, which become array values for named bind parameters. Each failure sets
 * gcErrormessage and returns false. The finally block disposes the connection on every path, so
 * each call needs a freshly opened connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text.RegularExpressions;
using System.Reflection;
using Oracle.ManagedDataAccess.Client;
using EncodedStrings;


namespace clientlevel.Thinclientlevel
{
    public class Clientlogin : BLL.BllDisposable
    {       

        /// <summary>
        /// Returns true when the file was processed, even if no row qualified and nothing was
        /// written. Returns false, with loLdcommon.gcErrormessage set, on a failed check or an
        /// exception. After any return, loLdcommon.gcConn and moDataadapter are disposed and set to
        /// null.
        /// </summary>
        public bool setOfferforbuyupdate(string tcPoaxmlfile, Cliole loLdcommon, DateTime tdPoadate)
        {
            bool llReturn;
            OracleCommand loOracommand = loLdcommon.gcConn.CreateCommand();
            System.Data.DataTable loTable;
            bool llfound = false;
            OracleTransaction loOratran;
            List<string> larrBarcode;
            List<string> larrPoaqty;
            List<string> larrFirmpoalineid;
            List<string> larrPoacode;
            List<string> larrInvtid;
            List<double> larrPriceint;

            try
            {
                // The connection must already be open. This early return still passes through
                // finally, which disposes the connection.
                if (loLdcommon.gcConn.State != System.Data.ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = StringLookup.GetString(24);
                    return false;
                }

                // A 32-bit process on a 64-bit system is rejected before any file or database work
                // starts.
                if (Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess)
                {
                    loLdcommon.gcErrormessage = StringLookup.GetString(228);
                    if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                        loLdcommon.gcConn.Close();
                    return false;
                }

                if (!File.Exists(tcPoaxmlfile))
                {
                    // The message puts the trimmed path between two looked-up fragments.
                    loLdcommon.gcErrormessage = StringLookup.GetString(1637336) + tcPoaxmlfile.Trim() + StringLookup.GetString(1637361);
                    if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                        loLdcommon.gcConn.Close();
                    return false;
                }

                loTable = new System.Data.DataTable();
                // ReadXml builds the columns from the file. If a column named by a lookup below is
                // missing, the row indexer throws, and the catch block handles it.
                System.Data.XmlReadMode lnReadmode = loTable.ReadXml(tcPoaxmlfile);

                loOracommand.CommandType = System.Data.CommandType.Text;
                // The transaction starts before the checks, so a bad row can roll it back before
                // the method returns.
                loOratran = loLdcommon.gcConn.BeginTransaction();
                loOracommand.Transaction = loOratran;

                larrBarcode = new List<string>();
                larrPoaqty = new List<string>();
                larrFirmpoalineid = new List<string>();
                larrPoacode = new List<string>();
                larrInvtid = new List<string>();
                larrPriceint = new List<double>();

                // Only rows whose marker column equals the looked-up value are checked and
                // collected. The loop stops at the first row that fails, and rows collected before
                // it are dropped. A DBNull in a converted numeric column throws into the catch
                // block.
                for (int i = 0; i <= loTable.Rows.Count - 1; i++)
                {
                    if (Convert.ToString(loTable.Rows[i][StringLookup.GetString(1637392)]) == StringLookup.GetString(70499))
                    {
                        // The checked quantity must not be negative.
                        if (Convert.ToDouble(loTable.Rows[i][StringLookup.GetString(1637407)]) < 0)
                        {
                            loLdcommon.gcErrormessage = StringLookup.GetString(1637428);
                            loOratran.Rollback();
                            if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                                loLdcommon.gcConn.Close();
                            loTable?.Dispose();
                            return false;
                        }

                        // It also must not exceed the absolute value of the other column. For
                        // example, a quantity of 3 against -5 passes because |-5| = 5, while 6
                        // against -5 fails.
                        if (Convert.ToDouble(loTable.Rows[i][StringLookup.GetString(1637407)]) > Math.Abs(Convert.ToDouble(loTable.Rows[i][StringLookup.GetString(1637509)])))
                        {
                            loLdcommon.gcErrormessage = StringLookup.GetString(1637536);
                            loOratran.Rollback();
                            if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                                loLdcommon.gcConn.Close();
                            loTable?.Dispose();
                            return false;
                        }
                        // A zero quantity passes the checks but is not written. llfound records
                        // that at least one row was kept.
                        if (Convert.ToDouble(loTable.Rows[i][StringLookup.GetString(1637407)]) != 0)
                        {
                            llfound = true;
                            // All six lists get one entry per kept row, in the same order, so
                            // index k in every list belongs to the same row. Array binding depends
                            // on this alignment.
                            larrBarcode.Add(Convert.ToString(loTable.Rows[i][StringLookup.GetString(173241)]));
                            larrPoaqty.Add(Convert.ToString(loTable.Rows[i][StringLookup.GetString(583782)]));
                            larrInvtid.Add(Convert.ToString(loTable.Rows[i][StringLookup.GetString(1548479)]));
                            larrPoacode.Add(Convert.ToString(loTable.Rows[i][StringLookup.GetString(1637657)]));
                            larrFirmpoalineid.Add(Convert.ToString(loTable.Rows[i][StringLookup.GetString(1637668)]));
                            // This list holds the same value that was checked above, as a double.
                            larrPriceint.Add(Convert.ToDouble(loTable.Rows[i][StringLookup.GetString(1637407)]));
                        }
                    }
                }

                // When no row qualified, no command runs and the transaction is never committed.
                if (llfound)
                {
                    // The statement is built from looked-up fragments. The firm number and the
                    // date, formatted with a looked-up pattern, are spliced in as text. Per-row
                    // values arrive only through the bind parameters.
                    loOracommand.CommandText = StringLookup.GetString(1637683);
                    loOracommand.CommandText = loOracommand.CommandText + StringLookup.GetString(1637756) + loLdcommon.gcFirmnumber + StringLookup.GetString(1637797);
                    loOracommand.CommandText = loOracommand.CommandText + StringLookup.GetString(1637951);
                    loOracommand.CommandText = loOracommand.CommandText + StringLookup.GetString(1638143) + tdPoadate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(1566831);
                    loOracommand.CommandText = loOracommand.CommandText + StringLookup.GetString(1638200);
                    loOracommand.CommandText = loOracommand.CommandText + StringLookup.GetString(1638321);
                    loOracommand.CommandText = loOracommand.CommandText + StringLookup.GetString(1638442);
                    loOracommand.CommandText = loOracommand.CommandText + StringLookup.GetString(1638563);
                    loOracommand.CommandText = loOracommand.CommandText + StringLookup.GetString(1638680);
                    loOracommand.CommandText = loOracommand.CommandText + StringLookup.GetString(1638793);
                    loOracommand.CommandText = loOracommand.CommandText + StringLookup.GetString(1638902);
                    loOracommand.CommandText = loOracommand.CommandText + StringLookup.GetString(1639019);
                    loOracommand.CommandText = loOracommand.CommandText + StringLookup.GetString(1639149);
                    loOracommand.CommandText = loOracommand.CommandText + StringLookup.GetString(1639188);
                    loOracommand.CommandText = loOracommand.CommandText + StringLookup.GetString(1639277);
                    loOracommand.CommandText = loOracommand.CommandText + StringLookup.GetString(1639324);
                    loOracommand.CommandText = loOracommand.CommandText + StringLookup.GetString(1639345);
                    loOracommand.CommandText = loOracommand.CommandText + StringLookup.GetString(1639549) + loLdcommon.gcFirmnumber + StringLookup.GetString(1639574);
                    loOracommand.CommandText = loOracommand.CommandText + StringLookup.GetString(1639695);

                    loOracommand.CommandType = System.Data.CommandType.Text;
                    // BindByName matches parameters to the statement by name, so the order of the
                    // Add calls below does not matter.
                    loOracommand.BindByName = true;

                    // With ArrayBindCount set to the row count, ExecuteNonQuery runs the statement
                    // once per collected row in a single call. Every parameter's Value must be an
                    // array of exactly that length.
                    loOracommand.ArrayBindCount = Convert.ToInt32(larrBarcode.Count());

                    // Five parameters are fixed-size Char, the first 12 wide and the rest 10. The
                    // last one is a Double carrying the checked quantities.
                    var loInvtid = new OracleParameter(StringLookup.GetString(1639839), OracleDbType.Char, 12);
                    var loBarcode = new OracleParameter(StringLookup.GetString(1463527), OracleDbType.Char, 10);
                    var loPoaqty = new OracleParameter(StringLookup.GetString(1639862), OracleDbType.Char, 10);
                    var loPoacode = new OracleParameter(StringLookup.GetString(1639887), OracleDbType.Char, 10);
                    var loFirmpoalineid = new OracleParameter(StringLookup.GetString(1639902), OracleDbType.Char, 10);
                    var loA00qntyr = new OracleParameter(StringLookup.GetString(1639921), OracleDbType.Double);

                    loBarcode.Value = larrBarcode.ToArray();
                    loPoaqty.Value = larrPoaqty.ToArray();
                    loInvtid.Value = larrInvtid.ToArray();
                    loPoacode.Value = larrPoacode.ToArray();
                    loFirmpoalineid.Value = larrFirmpoalineid.ToArray();
                    loA00qntyr.Value = larrPriceint.ToArray();

                    // Clearing first ensures only these six parameters are attached to the
                    // command.
                    loOracommand.Parameters.Clear();
                    var oraparam1 = loOracommand.Parameters.Add(loBarcode);
                    loOracommand.Parameters.Add(loPoaqty);
                    loOracommand.Parameters.Add(loInvtid);
                    var oraparam2 = loOracommand.Parameters.Add(loPoacode);
                    var oraparam3 = loOracommand.Parameters.Add(loFirmpoalineid);
                    var oraparam4 = loOracommand.Parameters.Add(loA00qntyr);

                    int lnExec = loOracommand.ExecuteNonQuery();
                    // The commit happens only after every array row has executed. An error on any
                    // row throws into the catch block before this line.
                    loOratran.Commit();

                    // The command and transaction are disposed here, after a successful commit.
                    // The connection itself is left for the finally block.
                    loOracommand.Parameters.Clear();
                    loOracommand?.Dispose();
                    loOracommand = null;
                    loOratran?.Dispose();
                    loOratran = null;

                    loBarcode.Dispose();
                    loPoaqty.Dispose();
                    loInvtid.Dispose();
                    loPoacode.Dispose();
                    loFirmpoalineid.Dispose();
                    loA00qntyr.Dispose();

                    loBarcode = null;
                    loPoaqty = null;
                    loInvtid = null;
                    loPoacode = null;
                    loFirmpoalineid = null;
                    loA00qntyr = null;
                }

                // The table and lists are released on the success path whether or not anything was
                // written.
                loTable?.Dispose();
                loTable = null;
                larrBarcode.Clear();
                larrPoaqty.Clear();
                larrFirmpoalineid.Clear();
                larrPoacode.Clear();
                larrInvtid.Clear();
                larrPriceint.Clear();
                larrBarcode = null;
                larrPoaqty = null;
                larrFirmpoalineid = null;
                larrPoacode = null;
                larrInvtid = null;
                larrPriceint = null;

                llReturn = true;
            }
            catch (Exception ex)
            {
                // Tries to pull a line number out of the stack trace. lnPos stays 0 unless the
                // looked-up pattern matches at an index above 0. In that case the text starting 6
                // characters past the other marker is converted to an int.
                int lnPos = 0;
                if (Regex.IsMatch(ex.StackTrace, StringLookup.GetString(6075)))
                {
                    if (Regex.Match(ex.StackTrace, StringLookup.GetString(6075)).Index > 0)
                        lnPos = Convert.ToInt32(ex.StackTrace.Substring(ex.StackTrace.IndexOf(StringLookup.GetString(6086), 0) + 6));
                }
                // The message combines a looked-up prefix, the exception text, this method's name
                // obtained through reflection, and lnPos.
                loLdcommon.gcErrormessage = StringLookup.GetString(42274) + ex.Message + Environment.NewLine + StringLookup.GetString(42321) + MethodInfo.GetCurrentMethod().Name + StringLookup.GetString(42340) + lnPos.ToString();
                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                    loLdcommon.gcConn.Close();
                // The error is written to the log together with the stack trace and firm number.
                // The method then returns false.
                loLdcommon.WriteToErrorLog(StringLookup.GetString(1639946), ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, StringLookup.GetString(6143));
                return false;
            }
            finally
            {
                // This block runs after every return in the method, including the early ones.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
            return llReturn;
        }



    }
}
