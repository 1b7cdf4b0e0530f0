/*
 * Loads one client's opening portfolio rates from an XML file into the Portfolioopeningrate table,
 * and reads back each scrip's holdings together with those opening rates. Updateportfolioopen
 * checks the shared Cliole connection, the process bitness, the file and the stock category. It
 * then turns the XML rows into parallel arrays and runs one array-bound Oracle command inside a
 * transaction. getScripdetails runs one query with a bound parameter on the same kind of
 * connection, and on every exit it disposes and clears loLdcommon.gcConn, so a new connection is
 * needed afterwards. Both methods report results and failures through the return value and
 * loLdcommon.gcErrormessage.
 */
using System;
using System.Web;
using System.IO;
using System.Net.Mail;
using System.Data;
using System.Data.SqlClient;
using System.Web.Security;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using clientlevel.AppUtility;
using Oracle.ManagedDataAccess.Client;
using System.Data.Common;
using System.Security.Principal;
using System.Linq;
using System.Diagnostics;
using System.Text;
using System.Reflection;


namespace clientlevel.Thinclientlevel
{
    public partial class Clientlogin : BLL.BllDisposable
    {


        /// <summary>
        /// Returns "SUCCESS" after the commit, or null with the reason in gcErrormessage or passed
        /// to ExceptionError. The connection must already be open, because the method never opens
        /// it. A tcUseraction of "Y" selects the statement that clears prices. Any other value,
        /// null included, selects the statement that binds the values read from the XML.
        /// </summary>
        public string Updateportfolioopen(string tcXmlFile, string tcClientcode, string tcBranchcode, string tcStockcategory, Cliole loLdcommon, string tcUseraction)
        {

            OracleCommand loOraclecmd = loLdcommon.gcConn.CreateCommand();
            OracleTransaction loTransaction = null;

            List<string> lstScripcodes;
            List<DateTime> lstScripdates;
            List<double> lstScripWPrice;
            List<double> lstScripMarketprice;
            List<long> lstIndexnumber;
            OracleParameter code, trandate, price, prvclose, loParamIndex;

            try
            {
                // A closed connection is reported and nothing is closed. Each later guard closes
                // an open connection before it returns null.
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = ConnectionClosedMessage;

                    return null;
                }


                // Only a 32-bit process on a 64-bit OS is rejected. A 32-bit OS, or a 64-bit
                // process, passes this check.
                if (System.Environment.Is64BitOperatingSystem && !System.Environment.Is64BitProcess)
                {
                    loLdcommon.gcErrormessage = Not64BitProcessMessage;

                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }

                    return null;
                }

                // A missing file returns null with the path in the message, and no transaction has
                // been started at this point.
                if(File.Exists(tcXmlFile) == false )
                {
                    loLdcommon.gcErrormessage = "File does not exists,File :" + tcXmlFile + ".";

                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }

                    return null;
                }

                // Only "2" or "7" pass, ignoring surrounding whitespace, so null, blank and "3"
                // all fail. The value is later written unquoted into the SQL text, which is why it
                // is limited to these numeric codes.
                if (string.IsNullOrWhiteSpace(tcStockcategory)  ||
                    (tcStockcategory.Trim().Equals("2") == false &&
                    (tcStockcategory.Trim().Equals("7") == false )))
                {
                    loLdcommon.gcErrormessage = "Invalid Stock Category:" + tcStockcategory;

                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }

                    return null;
                }

                // ReadXml infers the table from the file. Every row must carry Scripcode,
                // Createdon, PreviousClosePrice, AverageRate and Indexno, or the column indexer
                // throws. A Createdon that is not a date throws FormatException. Either error
                // lands in the catch and the method returns null.
                var dtable = new DataTable();
                XmlReadMode XmlMode = dtable.ReadXml(tcXmlFile);

                lstScripcodes = new List<string>();
                lstScripdates = new List<DateTime>();
                lstScripWPrice = new List<double>();
                lstScripMarketprice = new List<double>();
                lstIndexnumber = new List<long>();

                // Fills five parallel lists with one element per XML row, so index i in every list
                // describes the same row. Array binding relies on the lists having equal lengths.
                // PreviousClosePrice feeds the weighted-price list and AverageRate feeds the
                // market-price list.
                for (int i = 0; i <= dtable.Rows.Count - 1; i++)
                {
                    lstScripcodes.Add(Convert.ToString(dtable.Rows[i]["Scripcode"]));
                    lstScripdates.Add(Convert.ToDateTime(dtable.Rows[i]["Createdon"]));
                    lstScripWPrice.Add(Convert.ToDouble(dtable.Rows[i]["PreviousClosePrice"]));
                    lstScripMarketprice.Add(Convert.ToDouble(dtable.Rows[i]["AverageRate"]));
                    lstIndexnumber.Add(Convert.ToInt64(dtable.Rows[i]["Indexno"]));
                }


                // The "Y" path sets both prices to NULL for every row of this client in the firm.
                // Unlike the other path, it applies no stock-category or branch condition.
                if (tcUseraction == "Y")
                {
                    loOraclecmd.CommandText = "Update Portfolioopeningrate SET WEightedPrice = NULL,MarketPrice = NULL WHERE FirmNo = " + loLdcommon.gcFirmnumber + " ";

                    // Apostrophes in the client code are doubled so the value stays a single SQL
                    // literal; for example, AB'C becomes 'AB''C'.
                    loOraclecmd.CommandText += " AND Clientcode = '" + tcClientcode?.Replace("'", "''") + "' ";

                }
                else
                {


                    // Other actions build the text around an inline view. The view takes the
                    // client's existing rows for this stock category and source branch and adds,
                    // with union all, one row of bound values selected from dual. Rows whose
                    // Modified is null sort first, and the rest follow in Modified order.
                    loOraclecmd.CommandText = " Update ( ";
                    loOraclecmd.CommandText += " Select * FroM (Select FirmNo,Clientcode,Scripcode,Createdon,WEightedPrice,MarketPrice,Stockcategory,Sourcebranchcode,Modified from Portfolioopeningrate where ";

                    loOraclecmd.CommandText += " FirmNo = " + loLdcommon.gcFirmnumber + " And Clientcode = '" + tcClientcode?.Replace("'", "''") + "' ";

                    loOraclecmd.CommandText += " and  Stockcategory =  " + tcStockcategory + " and  Sourcebranchcode = '" + tcBranchcode?.Replace("'", "''") + "'  ";

                    loOraclecmd.CommandText += " union all ";
                    loOraclecmd.CommandText += " select  :FirmNo as FirmNo,:Clientcode as Clientcode,:Scripcode as Scripcode,:Createdon as Createdon,:WEightedPrice as WEightedPrice,:MarketPrice as MarketPrice,:Stockcategory as Stockcategory,:Sourcebranchcode,null Modified from dual ";
                    loOraclecmd.CommandText += " ) ";
                    loOraclecmd.CommandText += " ORDER BY case when Modified is null then 0 else 1 end,  Modified) ";
                }

                loOraclecmd.CommandType = CommandType.Text;
                


                // The transaction begins only after validation and XML parsing, so the early
                // returns never leave a transaction open. The command has to be enlisted in the
                // transaction before it runs.
                loTransaction = loLdcommon.gcConn.BeginTransaction();
                loOraclecmd.Transaction = loTransaction;



                // BindByName matches parameters to the :names in the text instead of by position,
                // so the order of the Parameters.Add calls does not matter.
                loOraclecmd.BindByName = true;


                // With ArrayBindCount set to the row count, ExecuteNonQuery runs the statement
                // once for each array element and takes element i from every bound array. An XML
                // file with no rows gives a count of zero.
                loOraclecmd.ArrayBindCount = lstIndexnumber.Count();

                loOraclecmd.Parameters.Clear();

                // Types used: Scripcode is bound as Char, Createdon as Date and WEightedPrice as
                // Double, while MarketPrice and Indexno are both bound as Long.
                code = new OracleParameter("Scripcode", OracleDbType.Char, ParameterDirection.Input);
                trandate = new OracleParameter("Createdon", OracleDbType.Date, ParameterDirection.Input);
                price = new OracleParameter("WEightedPrice", OracleDbType.Double, ParameterDirection.Input);
                prvclose = new OracleParameter("MarketPrice", OracleDbType.Long, ParameterDirection.Input);
                loParamIndex = new OracleParameter("Indexno", OracleDbType.Long, ParameterDirection.Input);


                // The "Y" path binds only the index array. The other path binds all five arrays,
                // and each has the length given to ArrayBindCount.
                if (tcUseraction == "Y")
                {
                    loOraclecmd.Parameters.Add(loParamIndex).Value = lstIndexnumber.ToArray();
                }
                else
                {
                    loOraclecmd.Parameters.Add(loParamIndex).Value = lstIndexnumber.ToArray();
                    loOraclecmd.Parameters.Add(trandate).Value = lstScripdates.ToArray();
                    loOraclecmd.Parameters.Add(code).Value = lstScripcodes.ToArray();
                    loOraclecmd.Parameters.Add(price).Value = lstScripWPrice.ToArray();
                    loOraclecmd.Parameters.Add(prvclose).Value = lstScripMarketprice.ToArray();
                }

                loOraclecmd.ExecuteNonQuery();

                // Commit runs only after ExecuteNonQuery returns. An exception before this point
                // goes to the catch, which rolls back.
                loTransaction.Commit();

                // On the success path this releases the transaction, the command, the parameters,
                // the loaded table and the lists before "SUCCESS" is returned.
                loTransaction?.Dispose();
                loOraclecmd?.Parameters?.Clear();
                loOraclecmd?.Dispose();
                code?.Dispose();
                trandate?.Dispose();
                price?.Dispose();
                prvclose?.Dispose();
                loParamIndex?.Dispose();

                dtable?.Rows?.Clear();
                dtable?.Dispose();

                lstScripcodes?.Clear();
                lstScripdates?.Clear();
                lstScripWPrice?.Clear();
                lstScripMarketprice?.Clear();
                lstIndexnumber?.Clear();


                return "SUCCESS";
            }
            catch (Exception ex)
            {
                // Rollback runs only when a transaction was begun and still holds its connection,
                // so failures during validation or XML parsing skip it.
                if (loTransaction != null)
                {
                    if (loTransaction.Connection != null)
                    {
                        if (loTransaction != null)
                        {
                            loTransaction.Rollback();
                        }
                    }
                }

                loLdcommon.ExceptionError(ex, "Exception", System.Reflection.MethodBase.GetCurrentMethod().Name);

                return null;
            }
        }


        /// <summary>
        /// Returns one row per scrip that the client holds in ACBSCRIP and that also appears in
        /// Scripmovements_vw, with quantity, rate and any opening prices; it returns null on
        /// failure. On success gcErrormessage is "SUCCESS" followed by the row count, for example
        /// "SUCCESS12" for 12 rows.
        /// </summary>
        public DataTable getScripdetails(Cliole loLdcommon, string tcClientcode)
        {
            string lcSql = string.Empty;
            try
            {
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = ConnectionClosedMessage;

                    return null;
                }


                if (Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess)
                {
                    loLdcommon.gcErrormessage = Not64BitProcessMessage;

                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }

                    return null;
                }

                lcSql = " select A.Scripcode,";

                lcSql += " Strate,";

                lcSql += " A.Quantity,";

                lcSql += " WEightedPrice,";

                lcSql += " MarketPrice, ";

                lcSql += " MN.Modified ";

                // Subquery A sums Sign*(Purchaseqty+Saleqty) for each scrip. For example, a row
                // with Sign 1 and Purchaseqty 100 plus a row with Sign -1 and Saleqty 40 net to
                // 60. The rate is the prdctrate_stt rate when one exists, and otherwise the
                // closing rate from prdctclose_vw, through nvl.
                lcSql += "  From portfolioopeningrate PA ,(Select AA.Scripcode,nvl(stt.prdctrate,p.PClosingRate) strate, ";

                lcSql += " Sum(AA.Sign *(AA.Purchaseqty + AA.Saleqty)) Quantity ";

                lcSql += " FROM ACBSCRIP AA,prdctclose_vw p ,prdctrate_stt stt  ";

                lcSql += " WHERE AA.Scripcode ";

                lcSql += " =p.prdctcode and AA.Scripcode =stt.prdctcode(+) and AA.Sourcebranchcode = p.Branchcode(+) ";

                lcSql += " And AA.FirmNo = " + loLdcommon.gcFirmnumber + " And AA.Clientcode = :Clientcode ";

                lcSql += "   GROUP BY AA.Scripcode, nvl(stt.prdctrate,p.PClosingRate) ) A,";

                // MN supplies the latest Modified time for each of the client's scrips in
                // Scripmovements_vw.
                lcSql +=

                    " (Select Scripcode,sum(Quantity) fltrdqty,Max(Modified) Modified from Scripmovements_vw Where FirmNo = " + loLdcommon.gcFirmnumber + " and Clientcode = :Clientcode ";

                lcSql += " group by Scripcode) MN  ";

                // The (+) markers make portfolioopeningrate an outer join, so a scrip with no
                // opening-rate row still appears with null WEightedPrice and MarketPrice. The join
                // to MN is inner, so scrips with no movements are dropped.
                lcSql += " Where A.SCRIPCODE = PA.SCRIPCODE (+) ";

                lcSql += "  And PA.FirmNo (+) = " + loLdcommon.gcFirmnumber + " And PA.Clientcode (+) = :Clientcode And A.Scripcode = MN.Scripcode";
                    
                // :Clientcode appears three times in the text, and with BindByName the single
                // named parameter fills all three.
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, loLdcommon.gcConn);
                loLdcommon.moDataadapter.SelectCommand.BindByName = true;
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add("Clientcode", tcClientcode);
                DataTable dTable = new DataTable();
                loLdcommon.moDataadapter.Fill(dTable);
                loLdcommon.gcErrormessage = "SUCCESS" + dTable.Rows.Count.ToString();
                lcSql = null;

                return dTable;
            }
            catch (Exception ex)
            {
                // The line number comes from the first "line N" in the stack trace. It stays 0
                // when the trace has no line information or the match is at position 0.
                int lnLinenumber = 0;

                if (Regex.IsMatch(ex.StackTrace, "line"))
                {
                    if (Regex.Match(ex.StackTrace, "line").Index > 0)
                    {
                        int.TryParse(Regex.Match(ex.StackTrace, @"line (\d+)").Groups[1].Value, out lnLinenumber);
                    }
                }


                loLdcommon.gcErrormessage = ResourceApp.GetString("ErrException") + ex.Message + Environment.NewLine + ResourceApp.GetString("ErrLine") + System.Reflection.MethodBase.GetCurrentMethod().Name + ResourceApp.GetString("ErrLine1") + lnLinenumber.ToString();

                // The connection is closed here and then disposed in finally.
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "Exception");

                return null;
            }
            finally
            {
                // Runs on success and on failure. The adapter and the caller's connection are
                // disposed and set to null, so loLdcommon needs a new gcConn before the next
                // query.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn?.Dispose();
                loLdcommon.gcConn = null;
            }
        }
        /// <summary>
        /// Replaces each '#' with 'a' and each '@' with 's', and removes apostrophes; for example,
        /// "x#y@'z" becomes "xaysz". A null argument throws NullReferenceException.
        /// </summary>
        public static string GetChar(string cString)
        {
            return Convert.ToString(cString.ToString().Replace('#', 'a').Replace('@', 's').Replace("'",""));

        }



    }


}
