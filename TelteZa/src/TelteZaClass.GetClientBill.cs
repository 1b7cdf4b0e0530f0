/*
 * Answers client report requests: bill lines for one exchange, book type and settlement, receipt,
 * payment and journal voucher details, payment details and in-person verification status. The
 * request methods mostly log the request through OptionHistory, open the shared oConn through
 * Initconnection, fetch tables through the Clientlogin library or SQL strings, and return the rows
 * as JSON. Every result string starts with a two-character status, "99" for success and "01" for
 * failure, followed by "~"-separated parts. oConn reports its own status the same way in
 * gcErrormessage, and the methods pass it to Kill and oConnDisconnnect before returning.
 * getClientBill hands voucher numbers to getVoucherDetails, which runs narrations through
 * getcbjodetails.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Reflection;
using System.Web;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Net.Mail;
using Newtonsoft.Json;
using clientlevel;
using clientlevel.Thinclientlevel;
using CCMMobile;

using FTApiCall;

using Razorpay.Api;
using System.Globalization;

namespace TelteZa
{
    public partial class TelteZaClass
    {
        /// <summary>
        /// Returns a status string and, for PDF or XLS menus, fills FinalDS instead of returning
        /// JSON. Voucher numbers starting with RE, PY or JV go to getVoucherDetails. Bill numbers
        /// need all of exchange, book type, a positive settlement and a transaction date, or the
        /// request falls through to "01~Record not available for Zooming".
        /// </summary>
        public string getClientBill(string lcFirmNumber, string lcUserName, string lcPassword, string lcDataString, string lcFinancialYear, string lcBranchId, string lcClientCode, string VoucherNumber,
                                    string Exchange, string Booktype, int Settlement, string TransactionDate, int tnProductcode, string lcMenuName, out DataSet FinalDS, out DataTable dtVoucher)
        {
            Clientlogin oClientlogin = new Clientlogin();
            string lsErrormessage = "";
            DataTable dtDetails = new DataTable();
            string lcBillresult = string.Empty;
            // Both out parameters are set before any work, so every return path, including the
            // catch, leaves the caller non-null objects.
            FinalDS = new DataSet();
            dtVoucher = new DataTable();

            try
            {
                // The "~1", "~2" and "~3" suffixes on these log lines mark how far a request got
                // before it stopped.
                WriteMessageLog(lcMenuName + "~1");
                // The prefix test runs before the bill test, so a voucher number starting with RE,
                // PY or JV takes the voucher path even when exchange, book type and settlement are
                // also given.
                if (!string.IsNullOrWhiteSpace(VoucherNumber) && (VoucherNumber.Substring(0, 2) == "RE" || VoucherNumber.Substring(0, 2) == "PY" || VoucherNumber.Substring(0, 2) == "JV"))
                {
                    lcBillresult = OptionHistory(lcFirmNumber, lcClientCode, "Main Report", "Voucher  - " + VoucherNumber, "0", "5", "Mobile", lcDataString, lcFinancialYear, lcBranchId);

                    // dtVoucher is passed straight through, so the caller gets whatever
                    // getVoucherDetails puts in it.
                    return getVoucherDetails(lcFirmNumber, lcUserName, lcPassword, lcDataString, lcFinancialYear, lcBranchId, VoucherNumber, out dtVoucher, lcMenuName);
                }
                else if (!string.IsNullOrWhiteSpace(VoucherNumber) && !string.IsNullOrWhiteSpace(Exchange) &&
                        !string.IsNullOrWhiteSpace(Booktype) && Settlement > 0 && !string.IsNullOrWhiteSpace(TransactionDate))
                {
                    // Stripping "~PDF" and "~xls" makes PDF, spreadsheet and on-screen requests
                    // for the same bill share one history label.
                    lcBillresult = OptionHistory(lcFirmNumber, lcClientCode, "Main Report", lcMenuName.Replace("~PDF", "").Replace("~xls", "") + " for Voucher- " + VoucherNumber, "0", "5", "Mobile", lcDataString, lcFinancialYear, lcBranchId);

                    int tcFirmcode = 0;
                    string tcExchanges = Exchange;
                    int tnOrder = 0;
                    string tcBooktype = Booktype;
                    int tnSettlementfrom = Settlement;
                    // From and to settlement are the same value, so getBilldata is limited to one
                    // settlement.
                    int tnSettlementto = Settlement;
                    int tnSummary = 0;
                    int tnDatalevel = 1;
                    int llTrialdate = 0;
                    string tcCode = lcClientCode;
                    string tcAcno = "";
                    string tcIpAddress = "";
                    string tcUsername = "";
                    string tcUserPassword = "";
                    bool lbMobileapp = false;
                    // Each of the four filter clauses restricts a different table alias (Dbill,
                    // Fodbill, Cbill, Focbill) to the same exchange, book type and settlement.
                    // Exchange and book type go through EscapeSqlValue; Settlement is an int and
                    // is added as a number.
                    string lcFromBillClient = " And ( (Dbill.Exchcode='" + EscapeSqlValue(Exchange) + "'  And Dbill.Egroup='" + EscapeSqlValue(Booktype) + "' and Dbill.Vallan=" + Settlement + ")  )";
                    string lcFromVoucherClient = " And ( (Fodbill.Exchcode='" + EscapeSqlValue(Exchange) + "'  And Fodbill.Egroup='" + EscapeSqlValue(Booktype) + "' and Fodbill.Vallan=" + Settlement + ")  )";
                    string lcFromBillDate = " And ( (Cbill.Exchcode='" + EscapeSqlValue(Exchange) + "'  And Cbill.Egroup='" + EscapeSqlValue(Booktype) + "' and Cbill.Vallan=" + Settlement + ")  )";
                    string lcFromVoucherDate = " And ( (Focbill.Exchcode='" + EscapeSqlValue(Exchange) + "'  And Focbill.Egroup='" + EscapeSqlValue(Booktype) + "' and Focbill.Vallan=" + Settlement + ")  )";
                    int tnOwncodeDateOrder = 0;
                    // The date must be exactly dd/MM/yyyy or ParseExact throws, and the catch
                    // returns "01~" with its message. From and to are the same day.
                    DateTime tcfromDate = DateTime.ParseExact(TransactionDate, "dd/MM/yyyy", CultureInfo.CreateSpecificCulture("en-GB"));
                    DateTime tctodate = DateTime.ParseExact(TransactionDate, "dd/MM/yyyy", CultureInfo.CreateSpecificCulture("en-GB"));
                    WriteMessageLog(lcMenuName + '~' + TransactionDate + "~2");
                    int count = 0;
                    bool ExchsegDone = false;
                    string Fromdate = string.Empty;
                    string Todate = string.Empty;
                    string Fromdatebill = string.Empty;
                    string Todatebill = string.Empty;
                    string ToDt = string.Empty;
                    string FromDt = string.Empty;
                    bool UNBILLED = false;
                    lsErrormessage = Initconnection(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString);

                    DataTable dtgetBilldata = oClientlogin.getBilldata(tcFirmcode, tcExchanges, tnOrder, tcBooktype, tnSettlementfrom, tnSettlementto, tnSummary,
                                                                        tnDatalevel, llTrialdate, tcCode, this.oConn, tcAcno, lbMobileapp, lcFromBillClient,
                                                                        lcFromVoucherClient, lcFromBillDate, lcFromVoucherDate, tnOwncodeDateOrder, tcfromDate, tctodate);
                    WriteMessageLog(lcMenuName + '~' + this.oConn.gcErrormessage + "~3");
                    // Any gcErrormessage not starting with "99" is taken as the failure text and
                    // returned to the caller as it stands.
                    if (this.oConn.gcErrormessage.Substring(0, 2) != "99")
                    {
                        lsErrormessage = this.oConn.gcErrormessage;
                        Kill(oConn);
                        oClientlogin = null;
                        oConnDisconnnect();
                        return lsErrormessage;
                    }
                    // This case-insensitive test looks for "PDF" or "XLS" anywhere in the menu
                    // name, not only after "~".
                    if (lcMenuName.ToUpper().Contains("PDF") || lcMenuName.ToUpper().Contains("XLS"))
                    {
                        string lcCondition = " and Billsum.Exchcode = '" + EscapeSqlValue(tcExchanges) + "' and Billsum.Egroup = '" + EscapeSqlValue(tcBooktype) + "' and Billsum.Vallan = " + tnSettlementfrom + "";
                        string tcSource = " ";
                        // Each Clientlogin or LD_DataTable call in this branch comes after an
                        // Initconnection call and is followed by a check of gcErrormessage.
                        Initconnection(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString);
                        DataTable oDataTable1 = oClientlogin.getClientprintinformation(oConn, "and Ldfibs.Oowncode = '" + EscapeSqlValue(lcClientCode) + "'", 1, 0, 0);
                        if (this.oConn.gcErrormessage.Substring(0, 2) != "99")
                            return this.oConn.gcErrormessage;

                        if (oDataTable1 != null && oDataTable1.Rows.Count > 0)
                        {
                            // The client columns are renamed to the names the bill tables use
                            // (OOWNCODE, FIBSACCT, BRCODE and so on). The renaming runs only when
                            // at least one row came back.
                            oDataTable1.Columns["CCLIENTCODE"].ColumnName = "OOWNCODE";
                            oDataTable1.Columns["CCLIENTNAME"].ColumnName = "FIBSACCT";
                            oDataTable1.Columns["CBRANCHCODE"].ColumnName = "BRCODE";
                            oDataTable1.Columns["CFAMILYCODE"].ColumnName = "FAMILY";
                            oDataTable1.Columns["CITY"].ColumnName = "CCITY";
                            oDataTable1.Columns["CITY1"].ColumnName = "CCORRCITY";
                        }

                        // Gives one row per exchange with its SEBI registration number, limited to
                        // this firm and financial year. The table is named "Exch" below.
                        DataTable dtExch = LD_DataTable(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString, "select tblexchangeparameters.cexchangecode as EXCHANGE,tblexchangeparameters.CSEBIREGISTRATIONNUMBER as SEBINO  from tblexchangeparameters where cfirmnumber='" + EscapeSqlValue(lcFirmNumber) + "' and cfayear='" + EscapeSqlValue(lcFinancialYear) + "'");
                        if (this.oConn.gcErrormessage.Substring(0, 2) != "99")
                        {
                            lsErrormessage = this.oConn.gcErrormessage;
                            oClientlogin = null;
                            Kill(oConn);
                            oConnDisconnnect();
                            return lsErrormessage;
                        }
                        WriteMessageLog(lcMenuName + '~' + this.oConn.gcErrormessage + "~2");
                        Initconnection(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString);
                        //To get the summary information
                        DataTable oDataTable2 = new DataTable();
                        oDataTable2 = oClientlogin.getbillsummaryinformation(4, lcClientCode, oConn);
                        if (this.oConn.gcErrormessage.Substring(0, 2) != "99")
                        {
                            lsErrormessage = this.oConn.gcErrormessage;
                            Kill(oConn);
                            oConnDisconnnect();
                            oClientlogin = null;
                            return lsErrormessage;
                        }
                        // billsum is a one-row header made from the request itself. The settlement
                        // is stored as a decimal, the bill date is the parsed transaction date and
                        // the ledger balance is fixed at 0.
                        DataTable oDataTable3 = new DataTable();
                        oDataTable3.Columns.Add("OOWNCODE");
                        oDataTable3.Columns.Add("CEXCHCODE");
                        oDataTable3.Columns.Add("CBOOKTYPECODE");
                        oDataTable3.Columns.Add("NSETTLEMENT", Type.GetType("System.Decimal"));
                        oDataTable3.Columns.Add("BILLNUMBER");
                        oDataTable3.Columns.Add("BILLDATE", typeof(DateTime));
                        oDataTable3.Columns.Add("NLEDBALANCE", Type.GetType("System.Decimal"));

                        DataRow dr = oDataTable3.NewRow();
                        dr["OOWNCODE"] = lcClientCode;
                        dr["CEXCHCODE"] = Exchange;
                        dr["CBOOKTYPECODE"] = Booktype;
                        dr["NSETTLEMENT"] = Settlement;
                        dr["BILLNUMBER"] = VoucherNumber;
                        dr["BILLDATE"] = tcfromDate;
                        dr["NLEDBALANCE"] = 0;
                        oDataTable3.Rows.Add(dr);

                        dtExch.TableName = "Exch";
                        oDataTable2.TableName = "billsumInfo";
                        oDataTable3.TableName = "billsum";

                        // The tables go into FinalDS in a fixed order: client print info, bill
                        // lines, Exch, billsumInfo, billsum. Each one is added as a Copy(), so
                        // FinalDS holds its own tables.
                        FinalDS.Tables.Add(oDataTable1.Copy());
                        FinalDS.Tables.Add(dtgetBilldata.Copy());
                        FinalDS.Tables.Add(dtExch.Copy());
                        FinalDS.Tables.Add(oDataTable2.Copy());
                        FinalDS.Tables.Add(oDataTable3.Copy());

                        oClientlogin = null;
                        Kill(oConn);
                        oConnDisconnnect();

                        // Success here carries no payload in the string. The data is only in
                        // FinalDS.
                        return "99~" ;
                    }
                    // These five columns are added before Clone() on the next line, so
                    // dtgetBilldata1 gets the same schema, including them.
                    dtgetBilldata.Columns.Add("DrCrQty", typeof(Double));
                    dtgetBilldata.Columns.Add("DrCrRate", typeof(Double));
                    dtgetBilldata.Columns.Add("DrCrAmount", typeof(Double));
                    dtgetBilldata.Columns.Add("DrCrMarker", typeof(String));
                    dtgetBilldata.Columns.Add("RowId", typeof(Int32));
                    DataTable dtgetBilldata1 = dtgetBilldata.Clone();
                    Int32 liCnt = 0;
                    // Each bill row gets signed DrCr values: credit figures negated, debit figures
                    // positive. A row with both sides becomes two rows. For example, a first row
                    // with credit and debit amounts keeps RowId 0 and the credit side, its copy
                    // gets RowId 1 and the debit side, liCnt ends at 2, and the next row gets
                    // RowId 2.
                    foreach (DataRow dr in dtgetBilldata.Rows)
                    {
                        dr["RowId"] = liCnt;
                        // A side counts as present when either its amount or its quantity is above
                        // zero.
                        if ((Convert.ToDouble(dr["NCRAMOUNT"]) > 0 || Convert.ToDouble(dr["NCRQUANTITY"]) > 0)
                            && (Convert.ToDouble(dr["NDRAMOUNT"]) > 0 || Convert.ToDouble(dr["NDRQUANTITY"]) > 0)) //for equal rate Buy\Sell blank column show
                        {
                            // drNex is a separate copy of dr in dtgetBilldata1's schema. The debit
                            // values written below go on that copy, so dr keeps its credit values.
                            DataRow drNex = dtgetBilldata1.NewRow();
                            // ItemArray copies every value, including RowId and the DrCr columns,
                            // from the original row. The DrCr columns and RowId are then set again
                            // on the copy.
                            drNex.ItemArray = dr.ItemArray;
                            dr["DrCrQty"] = Convert.ToDouble(dr["NCRQUANTITY"]) * (-1);
                            dr["DrCrRate"] = Convert.ToDouble(dr["NCRRATE"]) * (-1);
                            dr["DrCrAmount"] = Convert.ToDouble(dr["NCRAMOUNT"]) * (-1);
                            dr["DrCrMarker"] = Convert.ToString(dr["CCRMARKER"]);

                            drNex["DrCrQty"] = Convert.ToDouble(dr["NDRQUANTITY"]);
                            drNex["DrCrRate"] = Convert.ToDouble(dr["NDRRATE"]);
                            drNex["DrCrAmount"] = Convert.ToDouble(dr["NDRAMOUNT"]);
                            drNex["DrCrMarker"] = Convert.ToString(dr["CDRMARKER"]);
                            // liCnt += 1 both gives the copy the next RowId and moves the counter
                            // forward. With the liCnt++ at the end of the loop, this skips one
                            // number for each split row.
                            drNex["RowId"] = liCnt += 1;
                            // The row is added to dtgetBilldata1, which has the same schema
                            // because it was cloned after the new columns were added.
                            dtgetBilldata1.Rows.Add(drNex);
                        }
                        else if (Convert.ToDouble(dr["NCRAMOUNT"]) > 0)
                        {
                            dr["DrCrQty"] = Convert.ToDouble(dr["NCRQUANTITY"]) * (-1);
                            dr["DrCrRate"] = Convert.ToDouble(dr["NCRRATE"]) * (-1);
                            dr["DrCrAmount"] = Convert.ToDouble(dr["NCRAMOUNT"]) * (-1);
                            dr["DrCrMarker"] = Convert.ToString(dr["CCRMARKER"]);
                        }
                        else
                        {
                            dr["DrCrQty"] = Convert.ToDouble(dr["NDRQUANTITY"]);
                            dr["DrCrRate"] = Convert.ToDouble(dr["NDRRATE"]);
                            dr["DrCrAmount"] = Convert.ToDouble(dr["NDRAMOUNT"]);
                            dr["DrCrMarker"] = Convert.ToString(dr["CDRMARKER"]);
                        }
                        liCnt++;
                    }
                    // The debit copies are merged into the main table. At this point they sit
                    // after all the original rows.
                    dtgetBilldata.Merge(dtgetBilldata1);

                    dtgetBilldata.AcceptChanges();
                    // Sorting by RowId puts each debit copy straight after its credit row.
                    // ToTable() makes a new table in that order, which replaces dtgetBilldata.
                    dtgetBilldata.DefaultView.Sort = "RowId";
                    dtgetBilldata = dtgetBilldata.DefaultView.ToTable();

                    // Writes the sorted lines to Clientbill.xml in the download folder.
                    // DataTableToXml also renames the table to "Ldtbl".
                    DataTableToXml(dtgetBilldata, "Clientbill");
                    Kill(oConn);
                    oConnDisconnnect();
                    oClientlogin = null;
                    // Success returns "99~ ~ ~" followed by the lines as JSON, so the JSON is the
                    // fourth "~" part.
                    return "99~ ~ ~" + DataTableToJSONWithJSONNet(dtgetBilldata);
                }
                oClientlogin = null;
                oConnDisconnnect();
                Kill(oConn);
                // Reached when the voucher number is empty, or when it is not a voucher and any
                // bill field is missing or the settlement is zero or negative.
                return "01~Record not available for Zooming";
            }
            catch (Exception ex)
            {
                oClientlogin = null;
                oConnDisconnnect();
                Kill(oConn);
                WriteMessageLog("Method : " + MethodBase.GetCurrentMethod().Name + "  " + ex.Message + " = " + ex.StackTrace);
                // Any exception, such as a bad date format, comes back as "01~" plus its message,
                // after the connection objects are passed to Kill and oConnDisconnnect.
                return "01~" + ex.Message;
            }
        }

        /// <summary>
        /// Returns "99~&lt;header JSON&gt;~&lt;lines JSON&gt;~" for a voucher. The header comes
        /// from Cashrpmain or Journal, and the lines from Cashrepa or Journdc. The dtVoucher out
        /// parameter is set to a new empty table.
        /// </summary>
        public string getVoucherDetails(string lcFirmNumber, string lcUserName, string lcPassword, string lcDataString, string lcFinancialYear, string lcBranchId, string VoucherNumber, out DataTable dtVoucher, string lcMenuName)
        {
            DataTable dtVou = new DataTable();
            string lcErrormessage = string.Empty, lsErrormessage = string.Empty;
            dtVoucher = new DataTable();
            string lsSqlCommand;
            try
            {
                // PDF and XLS menus get an empty string, with no status prefix, and no queries
                // run.
                if (lcMenuName.ToUpper().Contains("~PDF") || lcMenuName.ToUpper().Contains("XLS"))
                {
                    return "";
                }

                // The first four characters of the financial year must be digits. They are parsed
                // as an integer and used as nFinancialyear in every query below.
                int lnFinancialYear = int.Parse(lcFinancialYear.Substring(0, 4), CultureInfo.InvariantCulture);

                // The receipt and payment header joins Cashrpmain with product and entry-purpose
                // tables. Booktype and Settlement come back as single spaces because cash entries
                // have none.
                lsSqlCommand = "select Cashrpmain.Cbnumber,to_char(Cashrpmain.Cbdate,'dd/mm/yyyy') as VoucherDate,Cashrpmain.Branchcode,Cashrpmain.Exchange,' ' as Booktype,' ' as Settlement,tblproduct.cproductdescription, Cashrpmain.Cboowncode as CashBank,Cashrpmain.Cheque as Cheque,Cashrpmain.Cacceptedmode as PayMode,tblfinentrypurpose.cpurpose as cpurpose, Cashrpmain.Ncashbanktype as Ncashbanktype from Cashrpmain Cashrpmain,tblproduct tblproduct,tblfinentrypurpose tblfinentrypurpose where Cashrpmain.Firmnumber='" + EscapeSqlValue(lcFirmNumber) + "' and Cashrpmain.cbnumber='" + EscapeSqlValue(VoucherNumber) + "' and tblproduct.cfirmnumber = Cashrpmain.Firmnumber and tblproduct.nproductcode=Cashrpmain.Nproductcode and tblfinentrypurpose.ncode = Cashrpmain.Npurpose and Cashrpmain.nFinancialyear=" + lnFinancialYear.ToString(CultureInfo.InvariantCulture) + " ";
                if (VoucherNumber.Substring(0, 2) == "JV")
                {
                    // The journal header uses the same column aliases as the cash header, so the
                    // header JSON has the same fields for every voucher type.
                    lsSqlCommand = "select Journal.Jvnumber as Cbnumber,to_char(Journal.Jvdate,'dd/mm/yyyy') as VoucherDate,Journal.Branchcode,Journal.Exchange,Journal.Booktype as Booktype,Journal.Vallan as Settlement,tblproduct.cproductdescription,Journal.Nincomeflag as CashBank,' ' as Cheque,' ' as PayMode,Journal.Chsnsaccode as cpurpose,Journal.Njournaltype  as Ncashbanktype from Journal Journal,tblproduct tblproduct Where Journal.Firmnumber='" + EscapeSqlValue(lcFirmNumber) + "' and Journal.Jvnumber='" + EscapeSqlValue(VoucherNumber) + "' and tblproduct.cfirmnumber = Journal.Firmnumber and tblproduct.nproductcode=Journal.Nproductcode and Journal.nFinancialyear=" + lnFinancialYear.ToString(CultureInfo.InvariantCulture) + " ";
                }

                dtVou = oConn.Ld_Datatable(lsSqlCommand);

                // A voucher with no header row is reported as "01~Voucher details does not exist"
                // before the line query runs.
                if (dtVou == null || dtVou.Rows.Count == 0) return "01~Voucher details does not exist";
                // This unboxing cast needs the column to arrive as a 16-bit integer. Any other
                // type throws, and the catch reports it as "01~".
                short lNcashbanktype = (short)dtVou.Rows[0]["Ncashbanktype"];
                // The header JSON is held here until the lines are read, then becomes the second
                // part of the result.
                lcErrormessage = DataTableToJSONWithJSONNet(dtVou);

                // Only the first letter is tested here, so "RE" and "PY" vouchers read Cashrepa
                // lines, and every other voucher reads Journdc lines.
                if (VoucherNumber.Substring(0, 1) == "R" || VoucherNumber.Substring(0, 1) == "P")
                {
                    lsSqlCommand = " Select Cashrepa.Cboowncode as AccountCode,Ldfibs.Fibsacct as AccountName,";
                    // Decode turns a zero debit or credit into the text '0'. Other values are
                    // returned as they are.
                    lsSqlCommand += "      Cashrepa.Cbpos as DRCR,Decode(Cashrepa.Cbdebit,0,'0',Cashrepa.Cbdebit) as DrAmount,Decode(Cashrepa.Cbcredit,0,'0',Cashrepa.Cbcredit) as CrAmount,";
                    lsSqlCommand += "      Cashrepa.cBankCode as cBankCode,Cashrepa.Cheque as Cheque,Cashrepa.Bankaccountnumber as Account, ";
                    lsSqlCommand += "      Cashrepa.Cbdesc1 as Narration,Cashrepa.Cbdesc2 as Narration2,Cashrepa.Cbdesc3 as Narration3,Cashrepa.Cbdesc4 as Narration4,Cashrepa.jorder as Temp, ";
                    lsSqlCommand += "      ldfibs.code as code,bank.fibsacct as BankName,Cashrepa.cmakerchequer as cmakerchequer,Cashrepa.centrypassed as centrypassed,Cashrepa.Cbnumber as CBnumber,Cashrepa.Cbdate as CBDate,Cashrepa.cutrnumber as cutrnumber ";
                    lsSqlCommand += "  from Cashrepa Cashrepa,ldfibs ldfibs,Bank Bank ";
                    lsSqlCommand = lsSqlCommand + " where Ldfibs.firmnumber='" + EscapeSqlValue(lcFirmNumber) + "' and Cashrepa.firmnumber=Ldfibs.firmnumber ";
                    // Recpay is matched against the voucher's first letter, R or P, so only lines
                    // of the same direction are read.
                    lsSqlCommand += "   and Cashrepa.Cbnumber='" + EscapeSqlValue(VoucherNumber) + "' and Cashrepa.Recpay='" + VoucherNumber.Substring(0, 1) + "' and Cashrepa.Cboowncode=ldfibs.oowncode ";
                    lsSqlCommand += "   and Cashrepa.nfinancialyear=" + lnFinancialYear.ToString(CultureInfo.InvariantCulture) + " ";
                    // The Oracle (+) markers make Bank an outer join, so lines with no bank code
                    // are still returned, with an empty BankName.
                    lsSqlCommand += "   and Cashrepa.cBankCode=Bank.oowncode(+) and Cashrepa.firmnumber=Bank.firmnumber(+)  ";
                    lsSqlCommand += " order by Cashrepa.jorder";
                }
                else
                {
                    lsSqlCommand = " select Journdc.Jvoowncode as AccountCode,Ldfibs.fibsacct as AccountName,";
                    lsSqlCommand += " Journdc.Jvpos as DRCR,Decode(Journdc.Jvdebit,0,'0',Journdc.Jvdebit) as DrAmount,Decode(Journdc.Jvcredit,0,'0',Journdc.Jvcredit) as CrAmount,";
                    lsSqlCommand += " ' ' as cBankCode,' ' as Cheque,' ' as Account, Journal.nEntrytype as nEntrytype, ";
                    lsSqlCommand += " Journdc.JVDESC1 as Narration,Journdc.JVDESC2 as Narration2,Journdc.JVDESC3 as Narration3,Journdc.JVDESC4 as Narration4,Journdc.Jorder  as Temp,ldfibs.code as code,' ' as BankName,Journal.Njournaltype as Njournaltype,Journal.Branchcode as Branchcode,Journdc.Jvnumber as CBnumber,Journdc.Jvdate as CBDate,journdc.cinvoicenumber as cinvoicenumber,journdc.dinvoicedate as dinvoicedate from Journdc Journdc,Journal Journal,";
                    lsSqlCommand = lsSqlCommand + " ldfibs ldfibs where Ldfibs.firmnumber='" + EscapeSqlValue(lcFirmNumber) + "' and Journdc.firmnumber=Ldfibs.firmnumber ";
                    lsSqlCommand += " and Journal.Firmnumber = journdc.firmnumber and journdc.jvnumber=Journal.Jvnumber ";
                    lsSqlCommand += "   and Journdc.nfinancialyear=" + lnFinancialYear.ToString(CultureInfo.InvariantCulture) + " ";
                    lsSqlCommand += "   and Journal.nfinancialyear=" + lnFinancialYear.ToString(CultureInfo.InvariantCulture) + " ";
                    lsSqlCommand += " and Journdc.jvnumber in ('" + EscapeSqlValue(VoucherNumber) + "') and Journdc.Jvoowncode=ldfibs.oowncode ";
                    // Lines come back in Jorder order within the voucher.
                    lsSqlCommand += " order by Journdc.jvnumber,journdc.jorder";
                }

                dtVou = oConn.Ld_Datatable(lsSqlCommand);
                foreach (DataRow dr in dtVou.Rows)
                {
                    // Narrations are passed through getcbjodetails only when the header's
                    // Ncashbanktype is 1. AcceptChanges marks the rewritten rows as unchanged.
                    if (lNcashbanktype == 1)
                    {
                        dr["Narration"] = getcbjodetails(dr["Narration"].ToString(), 0);
                        dr["Narration2"] = getcbjodetails(dr["Narration2"].ToString(), 0);
                        dr["Narration3"] = getcbjodetails(dr["Narration3"].ToString(), 0);
                        dr["Narration4"] = getcbjodetails(dr["Narration4"].ToString(), 0);
                        dr.AcceptChanges();
                    }
                }

                lcErrormessage = "99~" + lcErrormessage + "~" + DataTableToJSONWithJSONNet(dtVou) + "~";

                return lcErrormessage;
            }
            catch (Exception ex)
            {
                WriteMessageLog("Method : " + MethodBase.GetCurrentMethod().Name + "  " + ex.Message + " = " + ex.StackTrace);
                return "01~" + ex.Message;
            }
        }

        /// <summary>
        /// Returns "99~" plus payment rows as JSON, the connection's "01" error text, or "01~" plus
        /// an exception message. If OptionHistory does not return "99", the method returns an empty
        /// string without querying.
        /// </summary>
        public string getPaymentdetails(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, string tcClientcode, string tcUserAction)
        {
            Clientlogin oClientlogin = new Clientlogin();
            string lsErrormessage = "";
            string tcResult = "";
            string lcBillresult = string.Empty;
            DataTable dtbl = new DataTable();
            lsErrormessage = OptionHistory(lcFirmNumber, tcClientcode, "Query Data", "Payment Details", "0", "5", "", lcDataString, lcFinancialYear, lcBranchId);
            if (lsErrormessage.Substring(0, 2) == "99")
            {
                try
                {
                    dtbl = oClientlogin.Paymentdetails(tcClientcode, tcUserAction, this.oConn);
                    // tcResult is still empty at this point, so the choice depends only on whether
                    // the connection status starts with "01". Any other status, including one
                    // other than 99, is treated as success.
                    if (String.IsNullOrEmpty(tcResult) && this.oConn.gcErrormessage.Substring(0, 2) == "01")
                    {
                        WriteMessageLog(this.oConn.gcErrormessage);
                        tcResult = this.oConn.gcErrormessage;
                    }
                    else
                    {
                        tcResult = "99~" + DataTableToJSONWithJSONNet(dtbl);
                    }
                }
                catch (Exception ex)
                {
                    tcResult = "01~" + ex.Message.ToString();
                    WriteMessageLog(ex.Message.ToString());
                }
            }
            // Kill runs on both the success path and the skipped path.
            Kill(oConn);
            oClientlogin = null;
            return tcResult;
        }

        /// <summary>
        /// Writes the table and its schema to &lt;download path&gt;&lt;FileName&gt;.xml. When
        /// NullChk is true, a null or empty table writes nothing. When it is false, the write
        /// always happens. Either way the caller's table is renamed to "Ldtbl" before writing.
        /// </summary>
        public void DataTableToXml(DataTable dataTable, string FileName, bool NullChk = true)
        {
            if (NullChk && dataTable != null && dataTable.Rows.Count > 0)
            {
                dataTable.TableName = "Ldtbl";

                dataTable.WriteXml(
                    string.Format("{0}{1}.xml"
                    , getDownloadPath()
                    , FileName)
                    , XmlWriteMode.WriteSchema);
            }
            else if (!NullChk)
            {
                dataTable.TableName = "Ldtbl";

                dataTable.WriteXml(
                    string.Format("{0}{1}.xml"
                    , getDownloadPath()
                    , FileName)
                    , XmlWriteMode.WriteSchema);
            }
        }

        public string getDownloadPath()
        {

            // The download folder is a "Download" subfolder of the application base directory. The
            // trailing backslash lets callers append a file name directly.
            return string.Format("{0}Download\\", AppDomain.CurrentDomain.BaseDirectory);
        }
        /// <summary>
        /// Transforms a ledger narration one character at a time. An empty or null input returns
        /// "". The first character picks a starting offset, and is not copied to the output.
        /// </summary>
        public string getcbjodetails(string tcLedgerdescription, int tnDatasessionid)
        {
            string tcLedgerDesc = null;
            string sFirst = null;
            string secFirst = null;
            int i = 0;
            int endval = 0;
            int startval = 0;
            string tcText = null;
            int tcChar = 0;
            string tcRepChar = null;
            if (string.IsNullOrEmpty(tcLedgerdescription))
            {
                return "";
            }
            sFirst = "GVM#K5H$D34BU8NCQSJYZL72AXWIOT9RE6F01P_(:*<,-}=!^+.>{/|\\~@)";
            secFirst = "_$#(:*<,-}=!^+.>{/|\\D~@)HS9F87G03QAZ1B2C4EIJ5KLM6NOPXRTUVWY";
            // InStr gives a 1-based position, or 0 when the first character is not in the table.
            i = Microsoft.VisualBasic.Strings.InStr(sFirst, tcLedgerdescription.Substring(0, 1), Microsoft.VisualBasic.CompareMethod.Binary);
            // Doubling the table lets the 59-character slice starting at any found position run
            // past the end without running out of characters. When the first character is not
            // found, the doubled table is used from its start.
            sFirst = sFirst + sFirst;
            if (i > 0)
            {
                sFirst = sFirst.Substring(i - 1, 59);
            }
            tcLedgerDesc = "";
            endval = Microsoft.VisualBasic.Strings.Len(tcLedgerdescription) - 1;
            // Each later character is uppercased and looked up in the second table. If found, it
            // is replaced by the character at the same position in the rotated first table. If not
            // found, the uppercased character is kept.
            for (startval = 1; startval <= endval; startval += 1)
            {
                tcText = Microsoft.VisualBasic.Strings.UCase(tcLedgerdescription.Substring(startval, 1));
                tcChar = Microsoft.VisualBasic.Strings.InStr(secFirst, tcText, Microsoft.VisualBasic.CompareMethod.Binary);
                if (tcChar != 0)
                {
                    tcRepChar = sFirst.Substring(tcChar - 1, 1);
                }
                else
                {
                    tcRepChar = tcText;
                }
                tcLedgerDesc = tcLedgerDesc + tcRepChar;
            }
            // ProperCase is applied last, so the result has each word capitalised, whatever the
            // case of the substituted characters.
            tcLedgerDesc = Microsoft.VisualBasic.Strings.StrConv(tcLedgerDesc, Microsoft.VisualBasic.VbStrConv.ProperCase, 0);
            return tcLedgerDesc;
        }

        /// <summary>
        /// Returns "99~" plus the client's in-person verification rows as JSON, or the failing
        /// status text from OptionHistory or Initconnection, or "01~" plus an exception message.
        /// </summary>
        public string IPVStatus(string tcClientcode, string lcFirmnumber, string lcFinancialYear, string lcBranchId, string lcDataString)
        {

            string tcResult = string.Empty;
            string _LsqlCommand = string.Empty;
            DataTable Ldatatable = new DataTable();
            string lcError = string.Empty;


            try
            {
                string lsErrormessage = OptionHistory(lcFirmnumber, tcClientcode, "Daytoday", "Inperson Verification Status", "0", "5", "", lcDataString, lcFinancialYear, lcBranchId);

                if (lsErrormessage.Substring(0, 2) != "99")
                    return lsErrormessage;

                _LsqlCommand = "select tblipvdetails.cclientcode,tblipvdetails.cmobile,tblipvdetails.ddateofreceipt,tblipvdetails.ccheckername,tblipvdetails.ccheckerremarks,tblipvdetails.dcheckerdate,tblipvdetails.cstatus ";
                _LsqlCommand += "  from tblipvdetails tblipvdetails ";
                _LsqlCommand += " where tblipvdetails.cfirmnumber='" + EscapeSqlValue(lcFirmnumber) + "'";
                // The trimmed client code is right-padded with spaces to 10 characters in SQL, so
                // it matches a stored code padded to that width.
                _LsqlCommand += "    and tblipvdetails.cclientcode=rpad('" + EscapeSqlValue(tcClientcode.Trim()) + "',10,' ') ";

                // The connection is opened only after the history log succeeds, and the query runs
                // only if Initconnection returns "99".
                lsErrormessage = Initconnection(lcFirmnumber, lcFinancialYear, lcBranchId, lcDataString);

                if (lsErrormessage.Substring(0, 2) != "99")
                    return lsErrormessage;

                DataTable dtIPV = oConn.Ld_Datatable(_LsqlCommand);
                tcResult = "99~" + DataTableToJSONWithJSONNet(dtIPV);
                Kill(oConn);
                oConnDisconnnect();

            }
            catch (Exception ex)
            {
                oConnDisconnnect();
                Kill(oConn);
                WriteMessageLog("Method : " + MethodBase.GetCurrentMethod().Name + "  " + ex.Message + " = " + ex.StackTrace);
                return "01~" + ex.Message;
            }
            return tcResult;
        }
    }



}
