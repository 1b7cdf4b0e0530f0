/*
 * Answers offer-for-buy/sell requests with a '~'-delimited string whose first field is "99" on
 * success; anything else is an error text. Each public method first calls OptionHistory and goes
 * on only when its result starts with "99"; otherwise that result is returned unchanged. Read
 * requests return JSON built from DataTables, and the company list also carries a delivery cut-off
 * date worked out from the holiday and setup tables. The save request turns one '~'-delimited
 * record into an XML file for setOfferforbuyupdate. The shared oConn connection is used throughout
 * and passed to Kill before the normal returns.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using Model;
using System.Globalization;
using System.Collections;
using System.Net.Mail;
using System.Net.Security;
using System.Reflection;

namespace TelteZa
{
    public partial class TelteZaClass
    {
        #region Miscellaneous

        /// <summary>
        /// On success the result has three '~' fields: "99", the JSON of the company table, and the
        /// cut-off date from getDelEndTime. When getCompanyListtable gives null,
        /// oConn.gcErrormessage is returned instead.
        /// </summary>
        public string getCompanyListable(string lcFirmNumber, string lcClientCode, string lcMenuName, string lcDataString, string lcFinancialYear, string lcBranchId)
        {
            clientlevel.Thinclientlevel.Clientlogin lo = new clientlevel.Thinclientlevel.Clientlogin();
            string lcParameters = lcFirmNumber + "," + lcClientCode + "," + lcMenuName + "," + lcDataString + "," + lcFinancialYear + "," + lcBranchId;
            string strErrorDescription = "";

            DataTable dtorderresult = null;
            string strDelEndTime;

            try
            {

                strErrorDescription = OptionHistory(lcFirmNumber, lcClientCode, "Query Data", "Get Offer For Buy/Sell", "0", "5", "", lcDataString, lcFinancialYear, lcBranchId);

                // A result shorter than two characters makes Substring throw, and the catch below
                // turns that into an "01~Method : ..." result.
                if (strErrorDescription.Substring(0, 2) == "99")
                {
                    dtorderresult = lo.getCompanyListtable(1,0, "","", oConn);

                    if (dtorderresult != null)
                    {
                        // The date is read before the Kill(oConn) at the end of this method,
                        // because getDelEndTime queries the same oConn.
                        strDelEndTime = getDelEndTime(lcFirmNumber, lcFinancialYear);
                        strErrorDescription = "99~" + DataTableToJSONWithJSONNet(dtorderresult) + "~" + strDelEndTime;

                    }
                    else
                    {
                        strErrorDescription = oConn.gcErrormessage;
                    }
                    
                }

                

                
            }
            catch (Exception ex)
            {
                // Unlike the success path, the catch disconnects, logs, kills the connection and
                // returns straight away. Its message holds the method name from reflection plus
                // the exception message and stack trace.
                oConnDisconnnect();

                strErrorDescription = "01~Method : " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                                      System.Environment.NewLine +
                                      "Error Message : " + ex.Message.ToString() +
                                      System.Environment.NewLine +
                                      "Stack Trace : " + ex.StackTrace.ToString();

                WriteMessageLog(strErrorDescription);
                Kill(oConn);
                lo = null;
                return strErrorDescription;
            }
            
            lo = null;
            Kill(oConn);
            return strErrorDescription;


        }

        /// <summary>
        /// Returns the cut-off date as dd/MM/yyyy text, or an empty string when no date can be
        /// read. A holiday row for the firm dated today leads straight to the next trade date.
        /// Otherwise the setup end time is compared with the database clock. A missing or blank end
        /// time falls back to the next trade date counted from yesterday.
        /// </summary>
        private string getDelEndTime(string lcFirmNumber, string lcFinancialYear)
        {
            DataTable dtorderresult1 = null;

            // trunc(sysdate) is the database's current date without its time part, so only a
            // holiday row for today matches.
            string sbstr = "Select * From tblHolidaymaster tblHolidaymaster Where cfirmnumber='" + EscapeSqlLiteral(lcFirmNumber) + "' and tblHolidaymaster.dHoliday=trunc(sysdate)";

            dtorderresult1 = oConn.Ld_Datatable(sbstr);

            if (dtorderresult1 != null && dtorderresult1.Rows.Count>0)
            {

                dtorderresult1 = new DataTable();

                // fn_nexttradedate gets today's date in ddMonyyyy form with arguments 1 and 0, and
                // its result is formatted as dd/MM/yyyy.
                sbstr = "select to_char(LDBO.fn_nexttradedate(to_char(sysdate, 'ddMonyyyy'), 1, 0),'dd/MM/yyyy') from dual";
                dtorderresult1 = oConn.Ld_Datatable(sbstr);

                if(dtorderresult1 != null && dtorderresult1.Rows.Count > 0 )
                Kill(oConn);
                return Convert.ToString(dtorderresult1.Rows[0][0]);
            }
            else
            {

               

                // The union gives two rows sorted by the constant second column. Row 0 holds the
                // firm's cDelrequestendtime for the financial year. Row 1 holds the database clock
                // as HH24:MI:SS in column 0 and the next trade date in column 2.
                sbstr = string.Format("select cDelrequestendtime,1,' ' from tblsetupparameters where cfirmnumber='{0}' and cFayear='{1}' union all " +
                                      "Select to_char(Sysdate,'HH24:MI:SS') as cDate,2,to_char(LDBO.fn_nexttradedate(to_char(sysdate,'ddMonyyyy'),1,0),'dd/MM/yyyy')  From Dual order by 2", EscapeSqlLiteral(lcFirmNumber), EscapeSqlLiteral(lcFinancialYear));

                dtorderresult1 = new DataTable();
                dtorderresult1 = oConn.Ld_Datatable(sbstr);

                if (dtorderresult1 != null && dtorderresult1.Rows.Count > 1 && !string.IsNullOrWhiteSpace(Convert.ToString(dtorderresult1.Rows[0][0])))
                {
                    // The next trade date is returned only when the end time has passed;
                    // otherwise the cut-off is today.
                    if (Convert.ToDateTime(dtorderresult1.Rows[1][0]) > Convert.ToDateTime(dtorderresult1.Rows[0][0]))
                    {
                        Kill(oConn);
                        // Example: an end time of 15:30:00 and a clock of 16:05:12 both parse as
                        // times of today; the clock is later, so row 1 column 2 is returned. At
                        // 14:00:00 the method returns today's date instead.
                        return Convert.ToString(dtorderresult1.Rows[1][2]);
                    }
                    // InvariantCulture is used so that the separators in the returned text are
                    // '/'.
                    return DateTime.Today.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);

                }
                else
                {
                    // This fallback counts the next trade date from yesterday (sysdate-1) rather
                    // than from today.
                    sbstr = "select to_char(LDBO.fn_nexttradedate(to_char(sysdate-1, 'ddMonyyyy'), 1, 0),'dd/MM/yyyy') from dual";
                    dtorderresult1 = oConn.Ld_Datatable(sbstr);


                    if (dtorderresult1 != null && dtorderresult1.Rows.Count > 0)
                    {
                        if (Convert.ToString(dtorderresult1.Rows[0][0]) != DateTime.Today.ToString("dd/MM/yyyy"))
                            Kill(oConn);
                        return Convert.ToString(dtorderresult1.Rows[0][0]);
                        
                    }
                    else
                    {
                        oConnDisconnnect();
                        Kill(oConn);
                        // When the fallback query gives no row, an empty string is returned, so
                        // getCompanyListable ends its result with an empty third field.
                        return "";
                        
                    }
                }
                
            }


        }




        #endregion

        #region OfferForBuy/Sell
        /// <summary>
        /// Returns "99~" plus the JSON of the rows Offerforbuymarketinstruction gives for the POA
        /// date, scrip and client. If it returns null, oConn.gcErrormessage is logged and returned.
        /// </summary>
        public string getOfferForBuyMktInst(string lcFirmNumber, string lcClientCode, string lcScripCode, string lcPoaDate, string lcMenuName, string lcDataString, string lcFinancialYear, string lcBranchId)
        {
            clientlevel.Thinclientlevel.Clientlogin lo = new clientlevel.Thinclientlevel.Clientlogin();
            string lcParameters = lcFirmNumber + "," + lcClientCode + "," + lcPoaDate + "," + lcMenuName + "," + lcDataString + "," + lcFinancialYear + "," + lcBranchId;
            string strErrorDescription = "";

            // The date is parsed before the try, so a POA date not in dd/MM/yyyy form throws to
            // the caller instead of producing an "01~" result.
            DateTime ldPoadate = DateTime.ParseExact(lcPoaDate, "dd/MM/yyyy", new CultureInfo("en-US").DateTimeFormat);

            DataTable dtorderresult = null;

            try
            {

                strErrorDescription = OptionHistory(lcFirmNumber, lcClientCode, "Query Data", "Offer For Buy/Sell Save", "0", "5", "", lcDataString, lcFinancialYear, lcBranchId);

                if (strErrorDescription.Substring(0, 2) == "99")
                {
                    dtorderresult = lo.Offerforbuymarketinstruction(ldPoadate, lcScripCode, oConn, lcClientCode);

                    if (dtorderresult != null)
                    {
                        strErrorDescription = "99~" + DataTableToJSONWithJSONNet(dtorderresult);

                    }
                    else
                    {
                        strErrorDescription = oConn.gcErrormessage;
                        WriteMessageLog(strErrorDescription);
                    }
                }


            }
            catch (Exception ex)
            {
                // The catch does not return. After logging, execution reaches the disconnect and
                // Kill below, and the "01~" text is returned from there.
                oConnDisconnnect();

                strErrorDescription = "01~Method : " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                                      System.Environment.NewLine +
                                      "Error Message : " + ex.Message.ToString() +
                                      System.Environment.NewLine +
                                      "Stack Trace : " + ex.StackTrace.ToString();

                WriteMessageLog(strErrorDescription);

                lo = null;
                Kill(oConn);
            }
            oConnDisconnnect();
            Kill(oConn);
            lo = null;
            return strErrorDescription;


        }

        /// <summary>
        /// lcData holds the values '~'-separated in the order of lcColumn; values 7 to 9 must parse
        /// as numbers. Each call writes its own OfferForBuy file, which is removed after the update.
        /// </summary>
        public string setOfferForBuyMktInst(string lcFirmNumber, string lcClientCode, string lcPoaDate, string lcMenuName, string lcDataString, string lcFinancialYear, string lcBranchId, string lcData)
        {
            clientlevel.Thinclientlevel.Clientlogin lo = new clientlevel.Thinclientlevel.Clientlogin();
            string lcParameters = lcFirmNumber + "," + lcClientCode + "," + lcPoaDate + "," + lcMenuName + "," + lcDataString + "," + lcFinancialYear + "," + lcBranchId + "," + lcData;
            string strErrorDescription = "";

            
            DateTime ldPoadate = DateTime.ParseExact(lcPoaDate, "dd/MM/yyyy", new CultureInfo("en-US").DateTimeFormat);

            DataTable dtorderresult = null;
            DataSet Ldscript = null;
            bool storeofferforbuy = false;
            // The path is the application base directory plus a GUID in "N" format, i.e.
            // OfferForBuy_ followed by 32 hex digits and .xml.
            string filewritepath = AppDomain.CurrentDomain.BaseDirectory + @"OfferForBuy_" + Guid.NewGuid().ToString("N") + ".xml";
            // The position of each name decides where the matching lcData value lands: index 7 is
            // nStkavailable, 8 is nRequestedQty and 9 is nStkpickup.
            string lcColumn = "cClientcode~cScripcode~cDpcode~cDpid~cIsincode~cScripname~cBranchcode~nStkavailable~nRequestedQty~nStkpickup~cStatus";

            string[] lcColumnlist = lcColumn.Split('~');
            // The split runs before the try, so a null lcData throws to the caller.
            string[] lcvalueList = lcData.Split('~');

            try
            {

                strErrorDescription = OptionHistory(lcFirmNumber, lcClientCode, "Query Data", "Save Offer For Buy/Sell", "0", "5", "", lcDataString, lcFinancialYear, lcBranchId);

                if (strErrorDescription.Substring(0, 2) == "99")
                {
                    dtorderresult = new DataTable();
                    dtorderresult.Rows.Add();

                    dtorderresult = new DataTable();

                    // Indices 7 to 9 get double columns; every other index gets the default string
                    // column.
                    for (int i = 0; i < lcColumnlist.Count(); i++)
                    {
                        switch (i)
                        {
                            case 7:
                            case 8:
                            case 9:
                                dtorderresult.Columns.Add(lcColumnlist[i].Trim(), typeof(double));
                                break;

                            default:
                                dtorderresult.Columns.Add(lcColumnlist[i].Trim());
                                break;

                        }

                    }
                    dtorderresult.Rows.Add();
                    // Values fill the single row by position, so "250" at index 8 is stored in
                    // nRequestedQty as 250.0. Fewer than eleven values leave the remaining columns
                    // DBNull. A twelfth value makes Rows[0][11] throw, which the catch reports.
                    for (int i = 0; i < lcvalueList.Count(); i++)
                    {

                        dtorderresult.Rows[0][i] = lcvalueList[i].Trim();

                    }

                    // XmlWriteMode.WriteSchema puts an inline schema into the file, with this
                    // table name and the column types.
                    dtorderresult.TableName = "tblCstdTrdRq";

                    dtorderresult.WriteXml(filewritepath, XmlWriteMode.WriteSchema);


                    // setOfferforbuyupdate is given the file path, not the table. The file is
                    // deleted as soon as the call returns, whichever result it gives.
                    storeofferforbuy = lo.setOfferforbuyupdate(filewritepath, oConn, ldPoadate);
                    System.IO.File.Delete(filewritepath);




                    if (storeofferforbuy )
                    {
                        strErrorDescription = "99~Record Saved Successfully";
                        
                    }
                    else
                    {
                        // A false result returns oConn.gcErrormessage and also logs it.
                        strErrorDescription = oConn.gcErrormessage;
                        WriteMessageLog(strErrorDescription);
                    }
                }


            }
            catch (Exception ex)
            {
                // The catch only builds and logs the message. The disconnect and Kill below run
                // after both success and failure.
                strErrorDescription = "01~Method : " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                                      System.Environment.NewLine +
                                      "Error Message : " + ex.Message.ToString() +
                                      System.Environment.NewLine +
                                      "Stack Trace : " + ex.StackTrace.ToString();

                WriteMessageLog(strErrorDescription);
            }

            oConnDisconnnect();
            Kill(oConn);
            lo = null;
            return strErrorDescription;


        }




        #endregion

       
    }
}
