/*
 * Builds Oracle SQL text from numbered lookup strings and runs it against the connection held by
 * the Cliole object, returning the results as a DataSet with one table per query. getEkycData
 * first reads one value that picks a fragment of the first query, then builds seven query texts
 * and fills either all of them or only the one chosen by tnoption, with some choices adding a
 * second table. AppendFilters, JoinStrings and EscapeQuotes are the shared helpers that join
 * fragments and double single quotes in caller values. The caller's connection must be open on
 * entry, and unless tcCallingfrom is given it is closed and disposed before return.
 */
using System;
using System.Data;
using System.Linq;
using Oracle.ManagedDataAccess.Client;
using clientlevel;
using EncodedStrings;
using System.Text.RegularExpressions;

namespace NewEkyc
{
    /// <summary>
    /// To Get the Client Data
    /// </summary>
    public class EkycData : BLL.BllDisposable
    {
        /// <summary>
        /// To Get Data Based on request
        /// </summary>
        /// <param name="loLdcommon">reference to current Cliole Object</param>
        /// <param name="tnAngleselection">selection of data to procure</param>
        /// <param name="tnoption">Question number</param>
        /// <param name="tcUserid">Current user id</param>
        /// <param name="tcClientstatus">Client status</param>
        /// <param name="tcFormcode">Form code</param>
        /// <param name="tnNomineeno">Nominee no.</param>
        /// <param name="tcLoginType">LoginUsertype</param>
        /// <param name="tcLogincode">Login Type Code</param>
        ///<param name="tcCallingfrom">DataAccess Management</param>
        public DataSet getEkycData(Cliole loLdcommon, int tnAngleselection, int tnoption, string tcUserid, string tcClientstatus, string tcFormcode, int tnNomineeno = 0, string tcLoginType = "",
            string tcLogincode = "", string tcCallingfrom = "")
        {
            string lcSelect = string.Empty;
            DataSet aodataset = new DataSet();
            // When one query is chosen, this first table receives its rows; when all seven run, a
            // new table replaces it on each pass.
            DataTable dt = new DataTable();

            #region Check for Database connection
            // This check runs before the try block, so on this path the caller gets null with only
            // gcErrormessage set, and the finally block does not run.
            if (loLdcommon.gcConn.State != System.Data.ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = StringLookup.GetString(24);
                return null;
            }
            #endregion

            DataTable licount = new DataTable();
            // The default from lookup 6790 stays in place when the count query returns no rows;
            // otherwise the first row's column value replaces it.
            string lcnomineecnt = StringLookup.GetString(6790);
            lcSelect = StringLookup.GetString(42355);
            // This query runs outside the try block, so an exception here goes to the caller
            // instead of the error log below.
            loLdcommon.moDataadapter = new OracleDataAdapter(lcSelect, loLdcommon.gcConn);
            loLdcommon.moDataadapter.Fill(licount);
            if (licount.Rows.Count > 0)
            {
                lcnomineecnt = Convert.ToString(licount.Rows[0][StringLookup.GetString(42476)]);
            }
            try
            {
                if (tnAngleselection == 2)
                {
                    string lcquery1 = string.Empty;
                    string lcquery2 = string.Empty;
                    string lcquery3 = string.Empty;
                    string lcquery4 = string.Empty;
                    string lcquery5 = string.Empty;
                    string lcquery6 = string.Empty;
                    string lcquery7 = string.Empty;

                    #region Query for question 1
                    lcquery1 = "";
                    lcquery1 += JoinStrings(42499, 42572, 42754);
                    if (!string.IsNullOrEmpty(tcFormcode))
                    {
                        // The form code has its quotes doubled before it is placed between the two
                        // literal fragments, so a value such as O'Neil becomes O''Neil.
                        lcquery1 = lcquery1 + StringLookup.GetString(42817) + EscapeQuotes(tcFormcode) + StringLookup.GetString(738);
                    }
                    lcquery1 += JoinStrings(42874, 42925, 43523, 44061, 44435, 44805, 45171, 45545, 45905, 46337,
                        46757, 47205, 47653, 48119, 48533, 48895, 49195, 49569, 49769, 49967,
                        50209, 50431, 50567, 50678, 50791, 50959, 51002, 51043, 51086, 51159,
                        50959, 51002, 51043, 51345, 51428, 51722, 52374, 52924, 53442, 53848,
                        54002, 54162, 54267, 54409, 54520, 54828, 55020);
                    // The value read at the start picks which of two fragments goes into the
                    // middle of the first query, so the whole text depends on that earlier query.
                    if (lcnomineecnt == StringLookup.GetString(6787))
                    {
                        lcquery1 += StringLookup.GetString(55057);
                    }
                    else
                    {
                        lcquery1 += StringLookup.GetString(55215);
                    }
                    lcquery1 += JoinStrings(55381, 55533, 55687, 55796, 55958, 56132, 56312, 56488, 56666, 56820,
                        56978, 57166, 57336, 57488, 57684, 57884, 58094, 58292, 58502);
                    if (!string.IsNullOrWhiteSpace(tcLoginType))
                    {
                        // Both login fragments are added only when tcLoginType has text;
                        // tcLogincode is then added even if it is empty.
                        lcquery1 = lcquery1 + StringLookup.GetString(58613) + EscapeQuotes(tcLoginType) + StringLookup.GetString(893);
                        lcquery1 = lcquery1 + StringLookup.GetString(58688) + EscapeQuotes(tcLogincode) + StringLookup.GetString(893);
                    }
                    #endregion
                    #region Query for question 2
                    lcquery2 = "";
                    lcquery2 += JoinStrings(58763, 59103, 59571, 59821, 60083, 60118, 60237, 60356, 60389, 60424,
                        60459, 60526, 60635);
                    #endregion
                    #region Query for question 3
                    lcquery3 = "";
                    lcquery3 += JoinStrings(60783, 61015, 61116);
                    #endregion
                    #region Query for question 4
                    lcquery4 = "";
                    lcquery4 += JoinStrings(61256, 61506, 61633, 61811, 61955, 62095);
                    #endregion
                    #region Query for question 5
                    lcquery5 = "";
                    lcquery5 += JoinStrings(62233, 62547, 62853, 63143, 63254);
                    #endregion
                    #region Query for question 6
                    lcquery6 = "";
                    lcquery6 += JoinStrings(63404, 63802, 63921);
                    #endregion
                    #region Query for question 7
                    lcquery7 += JoinStrings(64079, 64691, 65287, 66003, 66535, 67033, 67707, 68089, 68301, 68713,
                        68865, 69061);
                    // Only nominee numbers 1 to 3 add a condition, for example 2 appends lookup
                    // 69265 followed by "2"; the default 0 or any other number leaves the query as
                    // is.
                    if (tnNomineeno == 1 || tnNomineeno == 2 || tnNomineeno == 3)
                    {
                        lcquery7 = lcquery7 + StringLookup.GetString(69265) + tnNomineeno.ToString();
                    }
                    #endregion
                    // With tnoption 0, i runs from 1 to 7 and each query fills its own table,
                    // giving seven tables in order; with a non-zero tnoption, i is set to that
                    // value on the first pass and the break further down ends the loop after a
                    // single query.
                    for (int i = 1; i <= 7; i++)
                    {
                        if (tnoption != 0)
                            i = tnoption;

                        switch (i)
                        {
                            case 1:
                                lcSelect = lcquery1;
                                break;
                            case 2:
                                lcSelect = lcquery2;
                                break;
                            case 3:
                                lcSelect = lcquery3;
                                break;
                            case 4:
                                lcSelect = lcquery4;
                                break;
                            case 5:
                                lcSelect = lcquery5;
                                break;
                            case 6:
                                lcSelect = lcquery6;
                                break;
                            case 7:
                                lcSelect = lcquery7;
                                break;
                        }
                        // The same form code, user and status conditions are appended to every
                        // query, after its own fragments.
                        lcSelect = AppendFilters(lcSelect, tcFormcode, tcUserid, tcClientstatus);
                        if (tnoption != 0)
                        {
                            #region To Fill the object as requested
                            loLdcommon.moDataadapter = new OracleDataAdapter(lcSelect, loLdcommon.gcConn);
                            // Filling all the data with query
                            int RecordCount = loLdcommon.moDataadapter.Fill(dt);
                            aodataset.Tables.Add(dt);

                            // Only choices 7, 1 and 2 add a second table; each one ends the shared
                            // query text with a different last fragment, and any other choice
                            // returns a single table.
                            int lnLastpart = 0;
                            if (tnoption == 7)
                                lnLastpart = 70088;
                            else if (tnoption == 1)
                                lnLastpart = 70197;
                            else if (tnoption == 2)
                                lnLastpart = 70310;

                            if (lnLastpart != 0)
                            {
                                dt = new DataTable();
                                dt.TableName = StringLookup.GetString(69595);
                                // This text reuses three fragments of the question 4 query and
                                // then adds the fragment chosen above, so the second table gets
                                // the same filters as the first.
                                lcSelect = JoinStrings(61256, 69618, 69756, 61811, 61955, 69946, lnLastpart);
                                lcSelect = AppendFilters(lcSelect, tcFormcode, tcUserid, tcClientstatus);
                                loLdcommon.moDataadapter = new OracleDataAdapter(lcSelect, loLdcommon.gcConn);
                                RecordCount = loLdcommon.moDataadapter.Fill(dt);
                                aodataset.Tables.Add(dt);
                            }
                            break;
                            #endregion
                        }
                        else
                        {
                            // Each pass needs a new DataTable because a table already added to the
                            // DataSet cannot be added again.
                            loLdcommon.moDataadapter = new OracleDataAdapter(lcSelect, loLdcommon.gcConn);
                            dt = new DataTable();
                            loLdcommon.moDataadapter.Fill(dt);
                            aodataset.Tables.Add(dt);
                        }
                    }
                }
                // A non-empty tcCallingfrom leaves the connection open, and the finally block also
                // leaves gcConn in place, so the caller can reuse it.
                if (string.IsNullOrWhiteSpace(tcCallingfrom))
                {
                    if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                }
                return aodataset;
            }
            catch (Exception ex)
            {
                int lnline = 0;
                #region LineNumber
                // The line number stays 0 unless the looked-up pattern matches the stack trace at
                // a position after its start; the number is then parsed from the text that begins
                // six characters past the looked-up marker.
                if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, StringLookup.GetString(6075)))
                {
                    if (System.Text.RegularExpressions.Regex.Match(ex.StackTrace, StringLookup.GetString(6075)).Index > 0)
                    {
                        lnline = Convert.ToInt32(ex.StackTrace.Substring(ex.StackTrace.IndexOf(StringLookup.GetString(6086), 0) + 6));
                    }
                }
                #endregion LineNumber

                // The message joins the exception text, the method name and the parsed line
                // number, and the caller can read it after getting null.
                loLdcommon.gcErrormessage = StringLookup.GetString(42274) + ex.Message + System.Environment.NewLine + StringLookup.GetString(42321) + System.Reflection.MethodBase.GetCurrentMethod().Name + StringLookup.GetString(42340) + lnline.ToString();
                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                // lcSelect holds the last query text that was built, so the log records the
                // statement that was running when the error occurred.
                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcSelect);
                return null;
            }
            finally
            {
                #region To Free Up Memory
                // The adapter is always disposed and cleared, whatever the return path inside the
                // try; the connection is disposed and set to null only when tcCallingfrom is
                // blank.
                loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;
                if (string.IsNullOrWhiteSpace(tcCallingfrom))
                {
                    loLdcommon.gcConn.Dispose();
                    loLdcommon.gcConn = null;
                }
                #endregion
            }
        }

        /// <summary>
        /// Adds the form code, user type and client status conditions to a query
        /// </summary>
        private static string AppendFilters(string lcSelect, string tcFormcode, string tcUserid, string tcClientstatus)
        {
            // Each condition is added only when its value is not null or empty, in the fixed order
            // form code, user, status, so any mix of blank values still gives a query with the
            // remaining conditions.
            if (!string.IsNullOrEmpty(tcFormcode))
            {
                lcSelect = lcSelect + StringLookup.GetString(69346) + EscapeQuotes(tcFormcode) + StringLookup.GetString(738);
            }
            if (!string.IsNullOrEmpty(tcUserid))
            {
                lcSelect = lcSelect + StringLookup.GetString(69421) + EscapeQuotes(tcUserid) + StringLookup.GetString(738);
            }
            if (!string.IsNullOrEmpty(tcClientstatus))
            {
                // After quote doubling, every occurrence of lookup 31565 in the status is replaced
                // with lookup 5983 before the closing fragment 6037 is added.
                lcSelect = lcSelect + StringLookup.GetString(69504) + EscapeQuotes(tcClientstatus).Replace(StringLookup.GetString(31565), StringLookup.GetString(5983)) + StringLookup.GetString(6037);
            }
            return lcSelect;
        }

        /// <summary>
        /// Joins the looked up strings in the given order
        /// </summary>
        private static string JoinStrings(params int[] tnIds)
        {
            // The fragments are joined in the order given, and an id that repeats is added again
            // each time; with no ids the result is an empty string.
            string lcResult = string.Empty;
            foreach (int lnId in tnIds)
            {
                lcResult += StringLookup.GetString(lnId);
            }
            return lcResult;
        }

        private static string EscapeQuotes(string lcValue)
        {
            // Null input gives null back, and concatenating that null adds nothing to the query
            // text.
            return lcValue == null ? null : lcValue.Replace("'", "''");
        }

        public string checkspecialchar(string lcValue, string lcPattern = "")
        {
            // Without a pattern, the character set comes from lookup 70397.
            string lcValidChars;
            if (string.IsNullOrEmpty(lcPattern))
                lcValidChars = StringLookup.GetString(70397);
            else
                lcValidChars = lcPattern;
            char[] lcValidCharsArray = lcValidChars.ToCharArray();
            string lcInvalidChars = string.Empty;
            // The result holds every character of the set that occurs anywhere in lcValue, in the
            // order of the set, and a character repeated in the set is repeated in the result:
            // value "a#b" with pattern "#$#" gives "##". A null lcValue throws.
            for (int ln = 0; ln < lcValidCharsArray.Length; ln++)
            {
                if (lcValue.Contains(lcValidCharsArray[ln]))
                {
                    lcInvalidChars += lcValidCharsArray[ln];
                }
            }
            return lcInvalidChars;
        }

        public bool IsValidEmail(string lcEmail)
        {
            try
            {
                // The MailAddress constructor throws on null, empty or badly formed input, such as
                // text with no at sign, and every such exception is turned into false here.
                System.Net.Mail.MailAddress lpmailaddress = new System.Net.Mail.MailAddress(lcEmail);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
