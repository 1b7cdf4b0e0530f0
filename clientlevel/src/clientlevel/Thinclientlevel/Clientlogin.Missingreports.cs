/*
 * Eight public report methods on Clientlogin share one outcome: each passes its Cliole argument
 * and its own name to ReportQueryMissing and returns null without reading any other argument or
 * querying the database. ReportQueryMissing writes an "Error : " message naming the method into
 * gcErrormessage and closes gcConn only when it exists and is open. It leaves gcConn undisposed
 * and keeps the reference, so the same Cliole can still be used afterwards.
 */
using System;
using System.Data;

namespace clientlevel.Thinclientlevel
{
    /// <summary>
    /// Reports that the callers (Initialmargin here, and the TelteZa layer) call but that no file
    /// of this code base holds. Their siblings build each query from hidden strings, and the
    /// hidden strings for these reports are not in the repository, so no query can be built for
    /// them. Each one keeps the common contract: it returns null and leaves a failure message in
    /// loLdcommon.gcErrormessage, which the callers test before using the result, and it closes
    /// the connection as the siblings do on failure.
    /// </summary>
    public partial class Clientlogin : BLL.BllDisposable
    {
        // Net outstanding position over all exchanges. Initialmargin passes five more arguments
        // than the TelteZa callers do; those stay optional.
        public DataTable globalnetoutstandingposition(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode,
            int tnStartsettlement, int tnEndsettlement, DateTime tdStartdate, DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection,
            int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, string tchavingfilter,
            string tcTransactiontype, bool tlIgnorebroughtforward, string tcClientcode, int tnOptionclient, int tnMarkethistory,
            DateTime tdMarketdate, string tcFirmfilter, Cliole loLdcommon, string tcProductfilter, string tcScripfilter,
            string tcSortorder = "", int tnAscdesc = 0, int tnPageno = 0, string tcCommodityfilter = "", bool tlCommodity = false)
        {
            // Only loLdcommon is read here, and the helper dereferences it without a check, so
            // passing a null Cliole throws NullReferenceException. The five optional trailing
            // parameters take their defaults for the shorter call form but are never read either
            // way.
            ReportQueryMissing(loLdcommon, nameof(globalnetoutstandingposition));
            return null;
        }

        /// <summary>
        /// Same first 26 parameters as globalnetoutstandingposition but with no optional tail, so a
        /// caller that passes sort, page or commodity arguments cannot bind to this overload-free
        /// method.
        /// </summary>
        public DataTable globalnetoutstandingposition_incl(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode,
            int tnStartsettlement, int tnEndsettlement, DateTime tdStartdate, DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection,
            int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, string tchavingfilter,
            string tcTransactiontype, bool tlIgnorebroughtforward, string tcClientcode, int tnOptionclient, int tnMarkethistory,
            DateTime tdMarketdate, string tcFirmfilter, Cliole loLdcommon, string tcProductfilter, string tcScripfilter)
        {
            // The returned null is the only result, so a caller must check gcErrormessage or the
            // null before indexing rows.
            ReportQueryMissing(loLdcommon, nameof(globalnetoutstandingposition_incl));
            return null;
        }

        /// <summary>
        /// Parameter list is identical to globalnetoutstandingposition_incl; the only difference in
        /// behaviour is the method name written into the message.
        /// </summary>
        public DataTable Realglobalnetoutstandingposition(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode,
            int tnStartsettlement, int tnEndsettlement, DateTime tdStartdate, DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection,
            int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, string tchavingfilter,
            string tcTransactiontype, bool tlIgnorebroughtforward, string tcClientcode, int tnOptionclient, int tnMarkethistory,
            DateTime tdMarketdate, string tcFirmfilter, Cliole loLdcommon, string tcProductfilter, string tcScripfilter)
        {
            // nameof keeps the message text in step with the method name if it is renamed.
            ReportQueryMissing(loLdcommon, nameof(Realglobalnetoutstandingposition));
            return null;
        }

        /// <summary>
        /// Same parameters as the other three outstanding-position methods; it returns null after
        /// recording its own name.
        /// </summary>
        public DataTable Realglobalnetoutstandingposition_incl(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode,
            int tnStartsettlement, int tnEndsettlement, DateTime tdStartdate, DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection,
            int tnDatasessionid, string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, string tchavingfilter,
            string tcTransactiontype, bool tlIgnorebroughtforward, string tcClientcode, int tnOptionclient, int tnMarkethistory,
            DateTime tdMarketdate, string tcFirmfilter, Cliole loLdcommon, string tcProductfilter, string tcScripfilter)
        {
            // The name recorded is the exact method name, case included, so a caller comparing
            // messages sees "Realglobalnetoutstandingposition_incl".
            ReportQueryMissing(loLdcommon, nameof(Realglobalnetoutstandingposition_incl));
            return null;
        }

        // Profit and loss per transaction. The parameter names are the ones a TelteZa caller
        // passes as named arguments.
        public DataTable geteachtranprofitloss(int lcAnglecheck, string lcAngleQueryString, int lcAssetcheck, string lcAssetQueryString,
            int lcAllAssets, int lcAssetcount, DateTime tcDateFrom, DateTime tcDateTo, int lcCertified, int lcCalculationTypeFlag,
            int lcOpenStockcheck, string lcFlatDataSourceType, string tcClientCode, string lcBenEffInputDate, string lcBenEffDate,
            Cliole oConn, string lcFirmnumber, int lcCharge, DateTime ldCurrentDate, bool isTransactionMemo)
        {
            // Here the Cliole parameter is named oConn, not loLdcommon; it is still the object
            // whose gcErrormessage and gcConn the helper changes.
            ReportQueryMissing(oConn, nameof(geteachtranprofitloss));
            return null;
        }

        public DataTable Realgeteachtranprofitloss(int lcAnglecheck, string lcAngleQueryString, int lcAssetcheck, string lcAssetQueryString,
            int lcAllAssets, int lcAssetcount, DateTime tcDateFrom, DateTime tcDateTo, int lcCertified, int lcCalculationTypeFlag,
            int lcOpenStockcheck, string lcFlatDataSourceType, string tcClientCode, string lcBenEffInputDate, string lcBenEffDate,
            Cliole oConn, string lcFirmnumber, int lcCharge, DateTime ldCurrentDate, bool isTransactionMemo)
        {
            // Same signature as geteachtranprofitloss; isTransactionMemo and the date arguments
            // are ignored.
            ReportQueryMissing(oConn, nameof(Realgeteachtranprofitloss));
            return null;
        }

        /// <summary>
        /// Returns a DataSet rather than a DataTable, but the failure contract is the same: null
        /// plus the message.
        /// </summary>
        public DataSet getglobalportfolio(DateTime tdStartdate, DateTime tdEnddate, DateTime tdMarketdate, DateTime tdStockstartdate,
            int tnAngleselection, string tcClientcode, Cliole loLdcommon)
        {
            // No tables are created, so there is nothing for the caller to dispose on this path.
            ReportQueryMissing(loLdcommon, nameof(getglobalportfolio));
            return null;
        }

        /// <summary>
        /// The twenty arguments, including the date-range and mobile flags, are accepted only so
        /// existing calls compile; none affects the result.
        /// </summary>
        public DataTable getBilldata(int tnFirmcode, string tcExchanges, int tnOrder, string tcBooktype, int tnSettlementfrom, int tnSettlementto,
            int tnSummary, int tnDatalevel, int tnTrialdate, string tcCode, Cliole loLdcommon, string tcAcno, bool tlMobile,
            string tcFromBillClient, string tcFromVoucherClient, string tcFromBillDate, string tcFromVoucherDate, int tnOwncodeDateOrder,
            DateTime tdFromdate, DateTime tdTodate)
        {
            ReportQueryMissing(loLdcommon, nameof(getBilldata));
            return null;
        }

        /// <summary>
        /// Shared failure step for every method above. The message is written before the connection
        /// is touched, so it is already set even if Close throws.
        /// </summary>
        private static void ReportQueryMissing(Cliole loLdcommon, string tcMethod)
        {
            // Example: called from getBilldata, the message begins "Error : getBilldata cannot
            // run:" followed by the fixed explanation.
            loLdcommon.gcErrormessage = "Error : " + tcMethod + " cannot run: its query text is not in this code base.";
            // The null check covers a Cliole with no connection; the state check avoids closing
            // one that is already closed or broken.
            if (loLdcommon.gcConn != null && loLdcommon.gcConn.State == ConnectionState.Open)
            {
                loLdcommon.gcConn.Close();
            }
        }
    }
}
