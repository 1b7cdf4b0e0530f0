/*
 * Builds and runs an Oracle query for settlement or company rows, chosen by tnAngleselection, and
 * returns the filled DataTable, or null with the reason left in loLdcommon.gcErrormessage. The
 * method first refuses a 32-bit process on a 64-bit OS. It then builds lcConditionstring from the
 * exchange code, book type, settlement number and transaction date, and picks the SELECT text in a
 * switch on the absolute selection value. It fills the table through loLdcommon.moDataadapter over
 * the shared loLdcommon.gcConn, and turns an empty result into a message, partly through
 * getbooktypelookup. The early null returns close the connection if it is open, while a returned
 * table leaves the connection as Fill left it.
 */
using System;
using System.Data;
using Oracle.ManagedDataAccess.Client;

namespace clientlevel.Thinclientlevel
{
    public partial class Clientlogin : BLL.BllDisposable
    {
    /// <summary>
    /// Method getSettlementmaster
    /// </summary>
    public DataTable getSettlementmaster(int tnDatasessionid, int tnAngleselection, string tcExchangecode, string tcBooktypecode, int tnSettlement, DateTime tdTransactiondate, Cliole loLdcommon)
    {

        // On a 32-bit OS both checks are skipped; only a 32-bit process on a 64-bit OS stops here,
        // before any connection handling, with the class's Not64BitProcessMessage as the error.
        if (Environment.Is64BitOperatingSystem == true)
        {
            if (Environment.Is64BitProcess == false)
            {
                loLdcommon.gcErrormessage = Not64BitProcessMessage;
                return null;
            }
        }

        string loSelect = string.Empty;
        DataTable loDatatable;
        string lcConditionstring;
        DataTable loDataresult;

        try
        {
            loDatatable = new DataTable();
            lcConditionstring = string.Empty;

            // Doubles single quotes in every text value that is pasted into the SQL, so a quote
            // inside a value does not end the literal early; for example O'Neil becomes O''Neil.
            tcExchangecode = tcExchangecode?.Replace("'", "''");
            tcBooktypecode = tcBooktypecode?.Replace("'", "''");
            string lcFirmnumber = loLdcommon.gcFirmnumber?.Replace("'", "''");
            string lcFinancialyear = loLdcommon.gcFinancialyear?.Replace("'", "''");

            // Each fragment starts with " And " because it is appended straight after the
            // firm-number test in the WHERE clause. A given exchange code also adds the Angleid=3
            // test.
            if (tcExchangecode != string.Empty)
            {
                lcConditionstring = " And  Angleid=3 And exchange_code='" + tcExchangecode + "'";
            }
            if (tcBooktypecode != string.Empty)
            {
                lcConditionstring = lcConditionstring + " And BOOK_TYPE='" + tcBooktypecode + "'";
            }
            // Selection 10 needs both codes, because its query below uses lcConditionstring to
            // find one exact settlement; this check runs before the per-selection conditions are
            // built.
            if (tcExchangecode == string.Empty || tcBooktypecode == string.Empty)
            {
                if (tnAngleselection == 10 )
                {
                    loLdcommon.gcErrormessage = "Booktype/exchange is missing..Settlement Not Found....fmSett_check.";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    loLdcommon.gcConn.Close();
                    loDatatable?.Dispose();
                    return null;
                }
            }


            // Only these selections get extra date or settlement conditions and the later
            // missing-code check. For 1, 2, 3, 4 and 10, lcConditionstring holds just the exchange
            // and book type filters. The test uses the signed value, so a negative selection skips
            // this block even though the switch below takes its absolute value.
            if (tnAngleselection == 5 || tnAngleselection == 6 || tnAngleselection == 7 || tnAngleselection == 8 || tnAngleselection == 9 || tnAngleselection == 99 || tnAngleselection == 11 || tnAngleselection == 60 || tnAngleselection == 88 || tnAngleselection == 89 || tnAngleselection == 98 || tnAngleselection == 509 )
            {
            // Selection 5 filters on the exact settlement number, and only when both codes are
            // present; without them the check at the end of this block returns null.
            if (tnAngleselection == 5)
            {
                if (tcExchangecode != string.Empty)
                {
                    if (tcBooktypecode != string.Empty)
                    {
                        lcConditionstring = lcConditionstring + " and settlementno = " + tnSettlement.ToString() + " ";
                    }
                }
            }
            else
            {
                // For every other listed selection with both codes, trades up to and including the
                // transaction date are kept. Dates are passed as MM/dd/yyyy text, so 5 March 2024
                // becomes '03/05/2024'.
                if (tcExchangecode != string.Empty)
                {
                    if (tcBooktypecode != string.Empty)
                    {
                        lcConditionstring = lcConditionstring + " and Tradedate <= To_date ('" + tdTransactiondate.ToString("MM/dd/yyyy") + "','mm/dd/yyyy') ";
                    }
                }
                if (tnAngleselection == 9 || tnAngleselection == 99 || tnAngleselection == 11 || tnAngleselection == 88 || tnAngleselection == 89 || tnAngleselection == 98  || tnAngleselection == 509)
                {
                    // The lower and upper bounds here both use the transaction date at midnight,
                    // so together they keep only settlements whose settdate equals that value.
                    lcConditionstring = lcConditionstring + " and Settdate is not null and Settdate >= To_date ('" + tdTransactiondate.ToString("MM/dd/yyyy") + "','mm/dd/yyyy')";
                    lcConditionstring = lcConditionstring + " and Settdate <= To_date ('" + tdTransactiondate.ToString("MM/dd/yyyy") + "','mm/dd/yyyy') ";
                }
                else
                {
                    // Selection 7 keeps the settlement dated on the transaction date that has the
                    // smallest number among those of this exchange and book type settling on or
                    // after that date.
                    if (tnAngleselection == 7)
                    {
                        lcConditionstring += " and Settdate is not null ";
                        lcConditionstring = lcConditionstring + " and settdate = To_date ('" + tdTransactiondate.ToString("MM/dd/yyyy") + "','mm/dd/yyyy') ";
                        lcConditionstring += " and settlementno in (Select min(settlementno) from settlement where exchange_code ='" + tcExchangecode + "' and book_type = '" + tcBooktypecode + "' and settdate >= to_date('" + tdTransactiondate.ToString("MM/dd/yyyy") + "','MM/DD/YYYY' ) ) ";
                    }
                    else
                    {
                        // Selections 6, 8 and 60 take the largest settlement number settling on or
                        // before the date. Because settdate must also equal the date, a row is
                        // returned only if that largest settlement itself settles on the
                        // transaction date.
                        lcConditionstring += " and Settdate is not null ";
                        lcConditionstring = lcConditionstring + " and settdate = To_date ('" + tdTransactiondate.ToString("MM/dd/yyyy") + "','mm/dd/yyyy') ";
                        lcConditionstring += " and settlementno in (Select max(settlementno) from settlement where exchange_code ='" + tcExchangecode + "' and book_type = '" + tcBooktypecode + "' and settdate <= to_date('" + tdTransactiondate.ToString("MM/dd/yyyy") + "','MM/DD/YYYY' ) ) ";
                    }
                }
            }
            // After the conditions are built, a missing code ends the call for 5, 6 and 60; the
            // listed selections continue and run their query with whichever filters were added.
            if (tcExchangecode == string.Empty || tcBooktypecode == string.Empty)
            {
                if(tnAngleselection !=7 && tnAngleselection != 8 && tnAngleselection !=9 && tnAngleselection!=99 && tnAngleselection!=11 && tnAngleselection!=88 && tnAngleselection!=89 && tnAngleselection !=98 && tnAngleselection !=509)
                {
                    loLdcommon.gcErrormessage = "Booktype/exchange is missing..Settlement Not Found....fmSett_check.";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    loLdcommon.gcConn.Close();
                    loDatatable?.Dispose();
                    return null;
                }
            }
        }
        // Negative selections reach the same query as their positive value. A value with no case,
        // such as 0 or 12, leaves loSelect empty.
        switch (Math.Abs(tnAngleselection))
        {
            // Lists companies linked to the firm through FIRM_YEARS, with city and state names,
            // ordered by company code. Any exchange or book type condition built above is also
            // appended here.
            case 1: loSelect = "SELECT DISTINCT ";
                loSelect = loSelect + "COMPANY.COMPANY_NAME, COMPANY.COMPANY_CODE, COMPANY.COMPANY_ID, COMPANY.INCORDATE,";
                loSelect = loSelect + "COMPANY.ADDRESS1, COMPANY.ADDRESS2, COMPANY.ADDRESS3, COMPANY.TIN_NO, COMPANY.PAN_GIR_NO,";
                loSelect = loSelect + "city.cityname, city.pincode, state.description, COMPANY.REGION_CODE, COMPANY.CONTACTPERSON,";
                loSelect = loSelect + "COMPANY.PHONE1, COMPANY.PHONE2, COMPANY.FAX1, COMPANY.FAX2, COMPANY.EMAIL1, COMPANY.EMAIL2,";
                loSelect = loSelect + "COMPANY.PREPARED_BY_DATE ,COMPANY.APPROVED_BY_DATE " + " from FIRM_YEARS,COMPANY,city,state";
                loSelect = loSelect + " Where FIRM_YEARS.FIRM_NUMBER = '" + lcFirmnumber + "'" + lcConditionstring;
                loSelect = loSelect + " AND FIRM_YEARS.COMPANY_ID = COMPANY.COMPANY_ID AND City.Cityid = Company.Cityid AND Company.State_Id = State.State_Id";
                loSelect = loSelect + " ORDER BY COMPANY.COMPANY_CODE ";
                break;
                
            // These selections share one query: settlements joined to their exchange for the firm,
            // with whatever conditions the block above built, ordered by settlement number.
            case 2:
            case 3:
            case 4:
            case 5:
            case 6:
            case 7:
            case 8:
            case 9:
            case 11:
            case 60:
                loSelect = "SELECT DISTINCT EXCHANGE.PERMITNO, EXCHANGE.EXCHNAGE_NAME, Settlement.SETTLEMENTNO, ";
                loSelect = loSelect + "settlement.RECEIPT_RUN_DATE, settlement.settlement_STATUS, settlement.settdate,";
                loSelect = loSelect + "SETTLEMENT.TRADEDATE, EXCHANGE.EXCHANGE_CODE, SETTLEMENT.BOOK_TYPE, settlement.updated_on,";
                loSelect = loSelect + "settlement.updated_by, settlement.programe_used " + " from Exchange,Settlement";
                loSelect = loSelect + " Where Firm_number = '" + lcFirmnumber + "'" + lcConditionstring + " And Settlement.Exchange_Code = Exchange.Exchange_Code ";
                loSelect = loSelect + " ORDER BY SETTLEMENT.SETTLEMENTNO ";
                break;
            // Runs the same text as the shared case above.
            case 509:
                loSelect = "SELECT DISTINCT EXCHANGE.PERMITNO, EXCHANGE.EXCHNAGE_NAME, Settlement.SETTLEMENTNO, ";
                loSelect = loSelect + "settlement.RECEIPT_RUN_DATE, settlement.settlement_STATUS, settlement.settdate,";
                loSelect = loSelect + "SETTLEMENT.TRADEDATE, EXCHANGE.EXCHANGE_CODE, SETTLEMENT.BOOK_TYPE, settlement.updated_on,";
                loSelect = loSelect + "settlement.updated_by, settlement.programe_used " + " from Exchange,Settlement";
                loSelect = loSelect + " Where Firm_number = '" + lcFirmnumber + "'" + lcConditionstring + " And Settlement.Exchange_Code = Exchange.Exchange_Code ";
                loSelect = loSelect + " ORDER BY SETTLEMENT.SETTLEMENTNO ";
                break;
            // Same query as the shared case, also limited to the financial year held in
            // loLdcommon.gcFinancialyear.
            case 98:
                loSelect = "SELECT DISTINCT EXCHANGE.PERMITNO, EXCHANGE.EXCHNAGE_NAME, Settlement.SETTLEMENTNO, ";
                loSelect = loSelect + "settlement.RECEIPT_RUN_DATE, settlement.settlement_STATUS, settlement.settdate,";
                loSelect = loSelect + "SETTLEMENT.TRADEDATE, EXCHANGE.EXCHANGE_CODE, SETTLEMENT.BOOK_TYPE, settlement.updated_on,";
                loSelect = loSelect + "settlement.updated_by, settlement.programe_used " + " from Exchange,Settlement";
                loSelect = loSelect + " Where Firm_number = '" + lcFirmnumber + "'" + " And Finyear = '" + lcFinancialyear + "'" + lcConditionstring + " And Settlement.Exchange_Code = Exchange.Exchange_Code ";
                loSelect = loSelect + " ORDER BY SETTLEMENT.SETTLEMENTNO ";
                break;
            case 88:
            case 89:
                loSelect = "SELECT DISTINCT EXCHANGE.PERMITNO, EXCHANGE.EXCHNAGE_NAME, Settlement.SETTLEMENTNO, ";
                loSelect = loSelect + "settlement.RECEIPT_RUN_DATE, settlement.settlement_STATUS, settlement.settdate,";
                loSelect = loSelect + "SETTLEMENT.TRADEDATE, EXCHANGE.EXCHANGE_CODE, SETTLEMENT.BOOK_TYPE, settlement.updated_on,";
                loSelect = loSelect + "settlement.updated_by, settlement.programe_used " + " from Exchange,Settlement";
                loSelect = loSelect + " Where Firm_number = '" + lcFirmnumber + "'" + lcConditionstring + " And Settlement.Exchange_Code = Exchange.Exchange_Code ";
                // The financial year is a fixed literal chosen by the selection, not the session's
                // gcFinancialyear.
                if (tnAngleselection == 89)
                {
                    loSelect = loSelect + " and finyear ='072022'";
                }
                else
                {
                    loSelect = loSelect + " and finyear ='072021'";
                }
                loSelect = loSelect + " ORDER BY SETTLEMENT.SETTLEMENTNO ";
            break;
            // Adds the exact settlement number to the exchange and book type filters that the
            // earlier check made mandatory.
            case 10:
                    loSelect = "SELECT distinct";
                    loSelect = loSelect + " exchange.permitno, exchange.exchnage_name, settlement.settlementno, settlement.receipt_run_date, settlement.settlement_status, settlement.settdate, settlement.tradedate, exchange.exchange_code,";
                    loSelect = loSelect + " SETTLEMENT.BOOK_TYPE, settlement.updated_on, settlement.updated_by, settlement.programe_used ";
                    loSelect = loSelect + " from exchange, settlement ";
                    loSelect = loSelect + " Where Firm_number = '" + lcFirmnumber + "'" + lcConditionstring + " And Settlement.Exchange_Code = Exchange.Exchange_Code ";
                    loSelect = loSelect + " and settlementno = " + tnSettlement.ToString() + "";
                    loSelect = loSelect + " ORDER BY SETTLEMENT.SETTLEMENTNO ";
                break;
            // A union of two settlement queries. Each drops rows whose trade date, in the first,
            // or settlement date, in the second, matches a settlement for this exchange and book
            // type traded on the transaction date where booktype marks that date with holiday_type
            // 'H'.
            case 99:
                    loSelect = "SELECT DISTINCT exchange.permitno, exchange.exchnage_name, settlement.settlementno, settlement.receipt_run_date, settlement.settlement_status, settlement.settdate,settlement.tradedate,exchange.exchange_code,";
                    loSelect = loSelect + " SETTLEMENT.BOOK_TYPE,settlement.updated_on,settlement.updated_by,settlement.programe_used ";
                    loSelect = loSelect + " from exchange , settlement ";
                    // Only the first half of the union is limited to the session's financial year;
                    // the second half at the later WHERE has no year filter.
                    loSelect = loSelect + " Where Firm_number = '" + lcFirmnumber + "'" + " And Finyear = '" + lcFinancialyear + "'" + lcConditionstring + " And Settlement.Exchange_Code = Exchange.Exchange_Code ";
                    loSelect = loSelect + " and tradedate ";
                    loSelect = loSelect + " not in (Select tradedate  from settlement ,booktype ";
                    loSelect = loSelect + " where settlement.exchange_code = booktype.exchange_code and settlement.book_type = booktype.book_type ";
                    loSelect = loSelect + " and settlement.tradedate=booktype.trade_date and booktype.exchange_code = '" + tcExchangecode + "' and booktype.book_type = '" + tcBooktypecode + "' ";
                    loSelect = loSelect + " and (settlement.tradedate = to_date ('" + tdTransactiondate.ToString("MM/dd/yyyy") + "','mm/dd/yyyy') or  settlement.settdate <= to_date ('" + tdTransactiondate.ToString("MM/dd/yyyy") + "','mm/dd/yyyy') )  ";
                    loSelect = loSelect + " and (settlement.tradedate = to_date ('" + tdTransactiondate.ToString("MM/dd/yyyy") + "','mm/dd/yyyy')  and booktype.trade_date = to_date ('" + tdTransactiondate.ToString("MM/dd/yyyy") + "','mm/dd/yyyy') )  ";
                    loSelect = loSelect + " and settlement.tradedate = to_date ('" + tdTransactiondate.ToString("MM/dd/yyyy") + "','mm/dd/yyyy') ";
                    loSelect = loSelect + " and booktype.holiday_type='H') ";

                    // UNION also removes duplicate rows that appear in both halves, and the single
                    // ORDER BY at the end sorts the combined result.
                    loSelect = loSelect + " union ";

                    loSelect = loSelect + " SELECT DISTINCT exchange.permitno, exchange.exchnage_name, settlement.settlementno, settlement.receipt_run_date, settlement.settlement_status, settlement.settdate,settlement.tradedate,exchange.exchange_code,";
                    loSelect = loSelect + " SETTLEMENT.BOOK_TYPE,settlement.updated_on,settlement.updated_by,settlement.programe_used ";
                    loSelect = loSelect + " from exchange, settlement ";
                    loSelect = loSelect + " Where Firm_number = '" + lcFirmnumber + "'" + lcConditionstring + " And Settlement.Exchange_Code = Exchange.Exchange_Code ";
                    loSelect = loSelect + " and settlement.settdate ";
                    loSelect = loSelect + " not in (Select settdate  from settlement,booktype ";
                    loSelect = loSelect + " where settlement.exchange_code = booktype.exchange_code and settlement.book_type = booktype.book_type ";
                    loSelect = loSelect + " and settlement.settdate=booktype.trade_date and booktype.exchange_code = '" + tcExchangecode + "' and booktype.book_type = '" + tcBooktypecode + "' ";
                    loSelect = loSelect + " and (settlement.tradedate = to_date ('" + tdTransactiondate.ToString("MM/dd/yyyy") + "','mm/dd/yyyy') or  settlement.settdate <= to_date('" + tdTransactiondate.ToString("MM/dd/yyyy") + "','mm/dd/yyyy') )  ";
                    loSelect = loSelect + " and (settlement.tradedate = to_date ('" + tdTransactiondate.ToString("MM/dd/yyyy") + "','mm/dd/yyyy')  and booktype.trade_date = to_date ('" + tdTransactiondate.ToString("MM/dd/yyyy") + "','mm/dd/yyyy') )  ";
                    loSelect = loSelect + " and settlement.tradedate = to_date ('" + tdTransactiondate.ToString("MM/dd/yyyy") + "','mm/dd/yyyy') ";
                    loSelect = loSelect + " and booktype.holiday_type='H') ";
                    loSelect = loSelect + " ORDER BY SETTLEMENT.SETTLEMENTNO ";
                    break;
                }
                    // The adapter is stored on loLdcommon, so it replaces any adapter a previous
                    // call left there. Fill opens gcConn itself if it is closed and closes it
                    // again afterwards.
                    loLdcommon.moDataadapter = new OracleDataAdapter(loSelect, loLdcommon.gcConn);
                    loLdcommon.moDataadapter.Fill(loDatatable);
                    // An empty result for selection 60 is not an error; it falls through and
                    // returns the empty table with a Total Rows=0 message.
                    if (loDatatable.Rows.Count == 0)
                    {
                        if (tnAngleselection != 60)
                        {
                            // With both codes given, the message is built from the book type's
                            // holiday_type, read from the first row of the lookup.
                            if (tcExchangecode != string.Empty && tcBooktypecode != string.Empty)
                            {
                                    loDataresult = getbooktypelookup(1, tnDatasessionid, "holiday_type", " And  Book_type='" + tcBooktypecode + "'", "",
                                    "booktypemaster43123", 1, loLdcommon);
                                    // The lookup reports success through gcErrormessage beginning
                                    // with OK. A message shorter than two characters makes
                                    // Substring throw, which the catch handles.
                                    if (loLdcommon.gcErrormessage.Substring(0, 2) != "OK")
                                    {
                                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                                        loLdcommon.gcConn.Close();
                                         loDataresult?.Dispose();
                                         loDatatable?.Dispose();
                                        return null;
                                    }

                                    // Selection 6 reports the transaction date, while every other
                                    // selection reports the settlement number.
                                    if (Math.Abs(tnAngleselection) == 6)
                                    {
                                        loLdcommon.gcErrormessage = "Data Not Available For Exchange=" + tcExchangecode + "" + Convert.ToString(loDataresult.Rows[0]["holiday_type"]).Trim() + " And For Date..." + tdTransactiondate + "";
                                    }
                                    else
                                    {
                                        loLdcommon.gcErrormessage = "Data Not Available For Exchange=" + tcExchangecode + "" + Convert.ToString(loDataresult.Rows[0]["holiday_type"]).Trim() + " And For settlement..." + tnSettlement + "";
                                    }
                                    loDataresult?.Dispose();
                            }
                            else if (tnAngleselection == 9 || tnAngleselection == 88 || tnAngleselection == 89)
                            {
                                // Reached only when a code is missing, which the earlier checks
                                // allow for these and the other listed selections.
                                loLdcommon.gcErrormessage = "No Book Type For Fno/cash For this tdate..." + tdTransactiondate.ToString("MM/dd/yyyy");
                            }
                            else
                            {
                                loLdcommon.gcErrormessage = "Data Not Available.zz..";
                            }
                            // Every empty-result path except selection 60 closes the connection if
                            // it is open and returns null.
                            if (loLdcommon.gcConn.State == ConnectionState.Open)
                            loLdcommon.gcConn.Close();
                            return null;
                        }
                    }
                    loSelect = null;
                    // On success the message carries the row count instead of an error, for
                    // example Total Rows=3.
                    loLdcommon.gcErrormessage = "Total Rows=" + loDatatable.Rows.Count;
                return loDatatable; 
            }
            catch (Exception loErr)
            {
                // Any exception, including one from the SQL, the lookup or the Substring check, is
                // passed to loLdcommon.ExceptionError and the method returns null without touching
                // the connection here.
                loLdcommon.ExceptionError(loErr, ".....", "loLdcommon.L_fill_Dataset");
                return null;
            }
        }
    }
}
