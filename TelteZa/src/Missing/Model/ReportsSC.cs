/*
 * Holds the plain selection objects handed to the holding, transaction and financial report
 * readers, and the enum telling how a report result is returned. They carry no logic of their own;
 * every filter, date and flag is read by the data-access classes. ReportTranStDAL reads the ISIN
 * range fields. ReportFinancialStDAL reads the date pair and the client range.
 */
using System;

namespace Model.Reports
{
    /// <summary>
    /// How a CDSL DP report hands back its result. Json, Dataset and Report are set by TelteZa
    /// (GetClientHoldingReportnew, GetClientHoldingReport/GetClientTransactionReport,
    /// GetCDSLFinancialStatement); Mail_to_Client, PDF_Password and View are read by the BelmeRa
    /// mobile reports of the service.
    /// </summary>
    public enum ReportOutputType
    {
        Json,
        Dataset,
        Report,
        Mail_to_Client,
        PDF_Password,
        View
    }

    /// <summary>
    /// Selection for the CDSL client holding report (TelteZa.DAL.Reports.ReportHoldingDAL and
    /// BelmeRa.DAL.RptMobileClientHolding).
    /// </summary>
    public class HoldingSC
    {
        public int NFIRMNUMBER { get; set; }
        public bool IsClientList { get; set; }
        public bool ExcludeDigital { get; set; }
        public bool ExcludeEasy { get; set; }
        public bool ExcludePoa { get; set; }
        public bool IncludeDigital { get; set; }
        public bool IncludeEasy { get; set; }
        public bool IncludePoa { get; set; }
        public bool IsLedgerBalance { get; set; }
        public bool IsNoholding { get; set; }
        public bool IsPermanentAddress { get; set; }
        public bool ShowPledgeHolding { get; set; }
        public bool SHOWVALUATION { get; set; }
        public string CBRANCHCODE { get; set; }
        public string CFROMCLIENTID { get; set; }
        public string CTOCLIENTID { get; set; }
        public string CFROMCLIENTNAME { get; set; }
        public string CTOCLIENTNAME { get; set; }
        public string UDSClients { get; set; }
        public DateTime DMARKETDATE { get; set; }
        public string CEXCHANGE { get; set; }
        public string CFROMFAMILYCODE { get; set; }
        public string CTOFAMILYCODE { get; set; }
        public string FinancialYear { get; set; }
        public string FiredFrom { get; set; }
        public DateTime DFROMDATE { get; set; }
        public string LocalOutputFolder { get; set; }
        public ReportOutputType REPORTOUTPUTTYPE { get; set; }
        public bool ALPHA { get; set; }
        public bool CODE { get; set; }
        public bool NONE { get; set; }
        public string cHoldnm { get; set; }
        public bool ISNEWRATE { get; set; }
        public bool IsNewClosingRate { get; set; }
        public string cDigitalSchedularFileName { get; set; }
    }

    /// <summary>
    /// Selection for the CDSL client transaction statement (TelteZa.DAL.Reports.ReportTranStDAL
    /// and BelmeRa.DAL.MobileReport.RptMobileClientTransactionSt).
    /// </summary>
    public class TransactionSC
    {
        /// <summary>
        /// Passed both to ReportNotes and to ClientFilter, so notes and clients come from the same
        /// firm.
        /// </summary>
        public int NFIRMNUMBER { get; set; }
        public bool IsClientList { get; set; }
        public bool ExcludeDigital { get; set; }
        public bool ExcludeEasy { get; set; }
        public bool IncludeDigital { get; set; }
        public bool IncludeEasy { get; set; }
        public bool IsLedgerBalance { get; set; }
        public bool IsPermanentAddress { get; set; }
        public string CBRANCHCODE { get; set; }
        /// <summary>
        /// The client range, together with CBRANCHCODE, the family codes and UDSClients, goes
        /// unchanged to ClientFilter, which turns them into the client condition of the query.
        /// </summary>
        public string CFROMCLIENTID { get; set; }
        public string CTOCLIENTID { get; set; }
        public string CFROMCLIENTNAME { get; set; }
        public string CTOCLIENTNAME { get; set; }
        public string UDSClients { get; set; }
        public string CFROMFAMILYCODE { get; set; }
        public string CTOFAMILYCODE { get; set; }
        public string FinancialYear { get; set; }
        /// <summary>
        /// When AllHolding or EntireIsin is true, ReportTranStDAL ignores FromIsin and ToIsin and
        /// reads every ISIN.
        /// </summary>
        public bool AllHolding { get; set; }
        public bool EntireIsin { get; set; }
        /// <summary>
        /// Either bound may be blank, which leaves that side of the range open; non-blank values
        /// are trimmed before use.
        /// </summary>
        public string FromIsin { get; set; }
        public string ToIsin { get; set; }
        /// <summary>
        /// Only the date part is used, and both ends are inclusive against the stored transaction
        /// date; DFROMDATE also sets the cut-off for the opening quantity.
        /// </summary>
        public DateTime DFROMDATE { get; set; }
        public DateTime DTODATE { get; set; }
        public ReportOutputType REPORTOUTPUTTYPE { get; set; }
        /// <summary>
        /// ALPHA and CODE are passed to ClientOrder to choose the client sort that comes before the
        /// ISIN order.
        /// </summary>
        public bool ALPHA { get; set; }
        public bool CODE { get; set; }
        public bool NONE { get; set; }
        /// <summary>
        /// Picks whose report notes are read; blank or whitespace means "Transaction".
        /// </summary>
        public string CFORMNAME { get; set; }
    }

    /// <summary>
    /// Selection for the CDSL client financial statement (TelteZa.DAL.Reports.ReportFinancialStDAL
    /// and BelmeRa.DAL.MobileReport.RptMobileClientFinancialSt).
    /// </summary>
    public class FinancialSC
    {
        /// <summary>
        /// Used for the report notes of "Ledger" and for the client filter.
        /// </summary>
        public int NFIRMNUMBER { get; set; }
        public bool ExcludeDigital { get; set; }
        public bool IncludeDigital { get; set; }
        public string CBRANCHCODE { get; set; }
        public string CFROMCLIENTID { get; set; }
        public string CTOCLIENTID { get; set; }
        public string CFROMCLIENTNAME { get; set; }
        public string CTOCLIENTNAME { get; set; }
        public string UDSClients { get; set; }
        public string CFROMFAMILYCODE { get; set; }
        public string CTOFAMILYCODE { get; set; }
        public string FinancialYear { get; set; }
        /// <summary>
        /// DFROMDATE splits the ledger: entries before it are summed into the opening row, and
        /// entries from it through DTODATE are listed one by one.
        /// </summary>
        public DateTime DFROMDATE { get; set; }
        public DateTime DTODATE { get; set; }
        public ReportOutputType REPORTOUTPUTTYPE { get; set; }
        public string CSpecialNote { get; set; }
        /// <summary>
        /// When ALPHA is true, the ledger rows are sorted by CCLIENTNAME before CCLIENTBOID. The
        /// running balance still resets only when CCLIENTBOID changes, so two clients with the same
        /// name keep separate balances.
        /// </summary>
        public bool ALPHA { get; set; }
        public bool CODE { get; set; }
        public bool NONE { get; set; }
    }
}
