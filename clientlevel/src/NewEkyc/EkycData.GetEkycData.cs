/*
 * Builds one or more e-KYC SELECT statements from resource text fragments, runs them on the
 * caller's open Oracle connection and returns the results as a DataSet. A country lookup first
 * picks one fragment of the first query. Seven queries are then assembled, with filters taken from
 * the form code, user, client status, login and nominee arguments. With tnoption 0 all seven run
 * in order, one table each; otherwise only the chosen query runs, plus an extra named table for
 * options 1, 2 and 7. The adapter and connection live on the shared clientlevel.Cliole object, and
 * a blank tcCallingfrom means the connection is closed and disposed before returning.
 */
#region Using Directives
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using Oracle.ManagedDataAccess.Client;
using Resources;

#endregion Using Directives

namespace NewEkyc
{
    public partial class EkycData : BLL.BllDisposable
    {


        /// <summary>
        /// Returns null when the connection is not open or any query fails, with the reason left in
        /// gcErrormessage; otherwise the DataSet holds its tables in query order. Only
        /// tnAngleselection 2 builds queries, so any other value returns an empty DataSet after the
        /// country lookup.
        /// </summary>
        public DataSet getEkycData(clientlevel.Cliole loLdcommon, int tnAngleselection, int tnoption, string tcUserid, string tcClientstatus, string tcFormcode, int tnNomineeno = 0, string tcLoginType = "", string tcLogincode = "", string tcCallingfrom = "")
        {
            string lcQuerystr = string.Empty;
            DataSet loDsdata = new DataSet();
            DataTable loDt = new DataTable();

            // No query is attempted on a closed connection, and gcConn is left untouched in this
            // case because the return comes before the try block.
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                return null;
            }

            DataTable loBrnch = new DataTable();
            // Default country value, kept when the lookup returns no rows. The lookup runs before
            // the try block, so a failure here reaches the caller as an exception instead of being
            // logged and turned into null.
            String lcCountry = StringDecoder.ReadResourceString(6720);
            lcQuerystr = StringDecoder.ReadResourceString(65967);
            loLdcommon.moDataadapter = new OracleDataAdapter(lcQuerystr, loLdcommon.gcConn);
            loLdcommon.moDataadapter.Fill(loBrnch);
            if (loBrnch.Rows.Count > 0)
            {
                lcCountry = Convert.ToString(loBrnch.Rows[0][StringDecoder.ReadResourceString(66088)]);
            }
            try
            {
                if (tnAngleselection == 2)
                {
                    string lcQuery = string.Empty;
                    string lcQuery2 = string.Empty;
                    string lcQuery3 = string.Empty;
                    string lcQuery4 = string.Empty;
                    string lcQuery5 = string.Empty;
                    string lcQuery6 = string.Empty;
                    string lcQuery7 = string.Empty;

                    lcQuery = "";
                    lcQuery += ConcatResourceTexts(66111, 66184, 66366);

                    // The form code filter is added here inside the first query's text, and the
                    // loop below appends it again at the end of every query, including this one.
                    if (!string.IsNullOrEmpty(tcFormcode))
                    {
                        lcQuery = lcQuery + StringDecoder.ReadResourceString(66429) + EscapeQuote(tcFormcode) + StringDecoder.ReadResourceString(413);
                    }
                    // Ids are appended in the order listed, and repeated ids such as 74571 to
                    // 74655 add the same text twice, so the order of this list is part of the SQL.
                    lcQuery += ConcatResourceTexts(66486, 66537, 67135, 67673, 68047, 68417, 68783, 69157, 69517, 69949,
                        70369, 70817, 71265, 71731, 72145, 72507, 72807, 73181, 73381, 73579,
                        73821, 74043, 74179, 74290, 74403, 74571, 74614, 74655, 74698, 74771,
                        74571, 74614, 74655, 74957, 75040, 75334, 75568, 75818, 76084, 76334,
                        76588, 76838, 77248, 77900, 78450, 78968, 79374, 79528, 79688, 79793,
                        79935, 80046, 80354, 80546);

                    // The country value chooses which of two fragments goes into the first query;
                    // any value other than resource 6717 takes the second one.
                    if (lcCountry == StringDecoder.ReadResourceString(6717))
                    {
                        lcQuery += StringDecoder.ReadResourceString(80583);
                    }
                    else
                    {
                        lcQuery += StringDecoder.ReadResourceString(80741);
                    }
                    lcQuery += ConcatResourceTexts(80907, 81059, 81213, 81322, 81484, 81658, 81838, 82014, 82192, 82346,
                        82504, 82692, 82862, 83014, 83210, 83410, 83620, 83818, 84028);

                    // Login filters apply to the first query only. Both are added when tcLoginType
                    // is not blank, even if tcLogincode is empty, and each value has its quotes
                    // doubled by EscapeQuote.
                    if (!string.IsNullOrWhiteSpace(tcLoginType))
                    {
                        lcQuery = lcQuery + StringDecoder.ReadResourceString(84139) + EscapeQuote(tcLoginType) + StringDecoder.ReadResourceString(568);
                        lcQuery = lcQuery + StringDecoder.ReadResourceString(84214) + EscapeQuote(tcLogincode) + StringDecoder.ReadResourceString(568);
                    }

                    lcQuery2 = "";
                    lcQuery2 += ConcatResourceTexts(84289, 84629, 85097, 85347, 85609, 85644, 85763, 85882, 85915, 85950,
                        85985, 86052, 86161);

                    lcQuery3 = "";
                    lcQuery3 += ConcatResourceTexts(86309, 86543, 86793, 87045, 87325, 87469, 87615);

                    lcQuery4 = "";
                    lcQuery4 += ConcatResourceTexts(87765, 88015, 88142, 88320, 88464, 88604);

                    lcQuery5 = "";
                    lcQuery5 += ConcatResourceTexts(88742, 89056, 89362, 89652, 89763);

                    lcQuery6 = "";
                    lcQuery6 += ConcatResourceTexts(89913, 90311, 90430);

                    lcQuery7 = "";
                    lcQuery7 += ConcatResourceTexts(90588, 91200, 91796, 92380, 92912, 93410, 93946, 94328, 94616, 94727);

                    // A nominee number from 1 to 10 narrows the seventh query; 0 (the default) or
                    // any value outside that range leaves it unfiltered. The number is appended as
                    // plain digits, e.g. 3 adds "3" after fragment 94879.
                    if (tnNomineeno >= 1 && tnNomineeno <= 10)
                    {
                        lcQuery7 = lcQuery7 + StringDecoder.ReadResourceString(94879) + tnNomineeno.ToString();
                    }

                    // With tnoption 0 the loop runs IndexVar from 1 to 7 and adds one table per
                    // query, so table n holds query n. A non-zero tnoption overwrites IndexVar on
                    // the first pass, runs that one query and leaves through the break below; e.g.
                    // tnoption 4 runs only lcQuery4.
                    for (int IndexVar = 1; IndexVar <= 7; IndexVar++)
                    {
                        if (tnoption != 0)
                        {
                            IndexVar = tnoption;
                        }

                        switch (IndexVar)
                        {
                            case 1:
                                lcQuerystr = lcQuery;
                                break;
                            case 2:
                                lcQuerystr = lcQuery2;
                                break;
                            case 3:
                                lcQuerystr = lcQuery3;
                                break;
                            case 4:
                                lcQuerystr = lcQuery4;
                                break;
                            case 5:
                                lcQuerystr = lcQuery5;
                                break;
                            case 6:
                                lcQuerystr = lcQuery6;
                                break;
                            case 7:
                                lcQuerystr = lcQuery7;
                                break;
                        }
                        if (!string.IsNullOrEmpty(tcFormcode))
                        {
                            lcQuerystr = lcQuerystr + StringDecoder.ReadResourceString(94960) + EscapeQuote(tcFormcode) + StringDecoder.ReadResourceString(413);
                        }

                        if (!string.IsNullOrEmpty(tcUserid))
                        {
                            lcQuerystr = lcQuerystr + StringDecoder.ReadResourceString(95035) + EscapeQuote(tcUserid) + StringDecoder.ReadResourceString(413);
                        }

                        if (!string.IsNullOrEmpty(tcClientstatus))
                        {
                            // The client status is quote-escaped, then one resource text in it is
                            // replaced by another before fragment 64529 closes it, so the status
                            // value is rewritten rather than inserted as given.
                            lcQuerystr = lcQuerystr + StringDecoder.ReadResourceString(95118) + EscapeQuote(tcClientstatus).Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(64522)) + StringDecoder.ReadResourceString(64529);
                        }

                        if (tnoption != 0)
                        {
                            loLdcommon.moDataadapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(lcQuerystr, loLdcommon.gcConn);
                            // In single-option mode the query fills the unnamed table created at
                            // the top of the method, which becomes the first table of the result.
                            loLdcommon.moDataadapter.Fill(loDt);
                            loDsdata.Tables.Add(loDt);

                            // Options 7, 1 and 2 each add a second table, named by resource 95209.
                            // Its query shares its first six fragments across the three options
                            // and differs only in the last one (95702, 95854 or 95967), and it
                            // gets the same form code, user and client status filters as the main
                            // query. Options 3 to 6 return one table.
                            if (tnoption == 7)
                            {
                                loDt = new DataTable(StringDecoder.ReadResourceString(95209));

                                lcQuerystr = ConcatResourceTexts(87765, 95232, 95370, 88320, 88464, 95560, 95702);

                                if (!string.IsNullOrEmpty(tcFormcode))
                                {
                                    lcQuerystr = lcQuerystr + StringDecoder.ReadResourceString(94960) + EscapeQuote(tcFormcode) + StringDecoder.ReadResourceString(413);
                                }

                                if (!string.IsNullOrEmpty(tcUserid))
                                {
                                    lcQuerystr = lcQuerystr + StringDecoder.ReadResourceString(95035) + EscapeQuote(tcUserid) + StringDecoder.ReadResourceString(413);
                                }

                                if (!string.IsNullOrEmpty(tcClientstatus))
                                {
                                    lcQuerystr = lcQuerystr + StringDecoder.ReadResourceString(95118) + EscapeQuote(tcClientstatus).Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(64522)) + StringDecoder.ReadResourceString(64529);
                                }

                                loLdcommon.moDataadapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(lcQuerystr, loLdcommon.gcConn);
                                loLdcommon.moDataadapter.Fill(loDt);
                                loDsdata.Tables.Add(loDt);
                            }
                            else if (tnoption == 1)
                            {
                                loDt = new DataTable(StringDecoder.ReadResourceString(95209));

                                lcQuerystr = ConcatResourceTexts(87765, 95232, 95370, 88320, 88464, 95560, 95854);

                                if (!string.IsNullOrEmpty(tcFormcode))
                                {
                                    lcQuerystr = lcQuerystr + StringDecoder.ReadResourceString(94960) + EscapeQuote(tcFormcode) + StringDecoder.ReadResourceString(413);
                                }

                                if (!string.IsNullOrEmpty(tcUserid))
                                {
                                    lcQuerystr = lcQuerystr + StringDecoder.ReadResourceString(95035) + EscapeQuote(tcUserid) + StringDecoder.ReadResourceString(413);
                                }

                                if (!string.IsNullOrEmpty(tcClientstatus))
                                {
                                    lcQuerystr = lcQuerystr + StringDecoder.ReadResourceString(95118) + EscapeQuote(tcClientstatus).Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(64522)) + StringDecoder.ReadResourceString(64529);
                                }

                                loLdcommon.moDataadapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(lcQuerystr, loLdcommon.gcConn);
                                int lnResult = loLdcommon.moDataadapter.Fill(loDt);
                                loDsdata.Tables.Add(loDt);
                            }
                            else if (tnoption == 2)
                            {
                                loDt = new DataTable(StringDecoder.ReadResourceString(95209));

                                lcQuerystr = ConcatResourceTexts(87765, 95232, 95370, 88320, 88464, 95560, 95967);

                                if (!string.IsNullOrEmpty(tcFormcode))
                                {
                                    lcQuerystr = lcQuerystr + StringDecoder.ReadResourceString(94960) + EscapeQuote(tcFormcode) + StringDecoder.ReadResourceString(413);
                                }

                                if (!string.IsNullOrEmpty(tcUserid))
                                {
                                    lcQuerystr = lcQuerystr + StringDecoder.ReadResourceString(95035) + EscapeQuote(tcUserid) + StringDecoder.ReadResourceString(413);
                                }

                                if (!string.IsNullOrEmpty(tcClientstatus))
                                {
                                    lcQuerystr = lcQuerystr + StringDecoder.ReadResourceString(95118) + EscapeQuote(tcClientstatus).Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(64522)) + StringDecoder.ReadResourceString(64529);
                                }

                                loLdcommon.moDataadapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(lcQuerystr, loLdcommon.gcConn);
                                loLdcommon.moDataadapter.Fill(loDt);
                                loDsdata.Tables.Add(loDt);
                            }

                            // Leaves the loop after the single requested option, so IndexVar is
                            // never advanced past it.
                            break;
                        }
                        else
                        {
                            loLdcommon.moDataadapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(lcQuerystr, loLdcommon.gcConn);
                            // A fresh table on each pass keeps each query's rows in its own
                            // DataSet table instead of merging them into the previous one.
                            loDt = new DataTable();
                            int lnResult = loLdcommon.moDataadapter.Fill(loDt);
                            loDsdata.Tables.Add(loDt);
                        }
                    }
                }

                // On success the connection is closed only for a blank tcCallingfrom; a non-blank
                // value leaves it open for the caller.
                if (string.IsNullOrWhiteSpace(tcCallingfrom))
                {
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                }

                return loDsdata;
            }
            catch (Exception loError)
            {
                Int32 lnLinenumber = 0;
                // Recovers a line number from the stack trace. When the resource 6008 pattern
                // matches past position 0, the text starting six characters after resource 6019 is
                // parsed as an integer; otherwise the number stays 0.
                if (System.Text.RegularExpressions.Regex.IsMatch(loError.StackTrace, StringDecoder.ReadResourceString(6008)))
                {
                    if (System.Text.RegularExpressions.Regex.Match(loError.StackTrace, StringDecoder.ReadResourceString(6008)).Index > 0)
                    {
                        lnLinenumber = Convert.ToInt32(loError.StackTrace.Substring(loError.StackTrace.IndexOf(StringDecoder.ReadResourceString(6019), 0) + 6));
                    }
                }
                // Combines the exception text, this method's name and the line number. The result
                // is kept for the caller and also logged, together with the last query text
                // assigned.
                loLdcommon.gcErrormessage = StringDecoder.ReadResourceString(65886) + loError.Message + System.Environment.NewLine + StringDecoder.ReadResourceString(65933) + System.Reflection.MethodBase.GetCurrentMethod().Name + StringDecoder.ReadResourceString(65952) + lnLinenumber.ToString();
                // On failure the connection is closed whatever tcCallingfrom says; only the
                // disposal in finally still depends on it.
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, loError.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcQuerystr);
                return null;
            }
            finally
            {
                // The adapter always exists here because the country lookup created one before the
                // try block. It is disposed and cleared on every exit.
                loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;
                if (string.IsNullOrWhiteSpace(tcCallingfrom))
                {//field to check connection must be open in common skeleton
                    // After this the caller must open a new connection before its next call; a
                    // non-blank tcCallingfrom skips this and keeps gcConn assigned.
                    loLdcommon.gcConn.Dispose();
                    loLdcommon.gcConn = null;
                }
            }
        }

        /// <summary>
        /// Joins the texts for the given ids in order, with no separator. No ids yields an empty
        /// string, and a repeated id adds its text again.
        /// </summary>
        private static string ConcatResourceTexts(params int[] taTextids)
        {
            StringBuilder loText = new StringBuilder();
            foreach (int lnTextid in taTextids)
            {
                loText.Append(StringDecoder.ReadResourceString(lnTextid));
            }
            return loText.ToString();
        }

        /// <summary>
        /// Doubles each single quote so the value stays one SQL string literal, e.g. a'b becomes
        /// a''b. Null comes back as null, which the concatenations then treat as empty.
        /// </summary>
        private static string EscapeQuote(string tcValue)
        {
            return tcValue == null ? null : tcValue.Replace("'", "''");
        }
    }
}
