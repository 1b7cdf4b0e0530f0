/*
 * Declares the WCF service contract that the ZendaDor host exposes. Every operation takes plain
 * primitive parameters and returns a single string, so callers get no typed result and must read
 * whatever format the implementation writes into it. The contract declares no session, callback or
 * shared state. Each call therefore carries its own context: in most operations that is the firm
 * number, financial year, branch id and data string, and in a few it is explicit user name and
 * password values instead. The eKYC operations near the end are tied together only by the
 * tcFormcode string each one takes, and nothing here enforces the order in which they are called.
 */
using DevExpress.XtraReports.UI;
using Newtonsoft.Json;
using System;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Web;



namespace ZendaDor
{
    /// <summary>
    /// ServiceContract is given no Name or Namespace, so WCF takes the contract name from the
    /// interface and uses its default namespace. Renaming IZendaDor or any method below therefore
    /// changes the action that existing clients send. Every method must keep OperationContract to
    /// be reachable, and no two methods may share a name, because WCF names each operation after
    /// its method.
    /// </summary>
    [ServiceContract]
    [WCFFaultBehavior]
    public interface IZendaDor
    {
        /// <summary>
        /// Takes no arguments, so the only way the result can vary between callers is on the
        /// service side; nothing in the request selects firm, branch or year.
        /// </summary>
        [OperationContract]
        string GetInitSettings();

        /// <summary>
        /// lcFirmnumber, lcFinancialYear, lcBranchId and lcDataString recur throughout the contract
        /// in changing positions and casings (lcFirmNumber, lcFirmnumber). A proxy caller passing
        /// them positionally must follow each signature's own order rather than assuming one
        /// layout.
        /// </summary>
        [OperationContract]
        string Initconnection(
            string lcFirmnumber,
            string lcFinancialYear,
            string lcBranchId,
            string lcDataString);

        /// <summary>
        /// Takes the firm number only as text and has no software name or DP id, unlike
        /// CheckAccess. isFingerPrint is a plain bool, so the caller must always send true or false
        /// and can never leave it unset.
        /// </summary>
        [OperationContract]
        string SingleLoginAccess(
            string lcFirmNumber,
            string lcUserId,
            string lcPassword,
            string lcConnectTo,
            string p_sql,
            Boolean isFingerPrint);

        /// <summary>
        /// lnFirmNumber is Int16, so it can only carry -32768 to 32767, while lcFirmNumber carries
        /// a firm number again as text. A firm value of 40000 fits lcFirmNumber but overflows
        /// lnFirmNumber on the client before the call is ever sent. lnDpid is a long.
        /// </summary>
        [OperationContract]
        string CheckAccess(
            string lcSoftware,
            string lcUserId,
            string lcPassword,
            string lcConnectTo,
            Int16 lnFirmNumber,
            long lnDpid,
            string lcFirmNumber,
            string p_SQL,
            Boolean isFingerPrint
            );

        /// <summary>
        /// Has exactly the same nine string parameters, in the same order, as UnlockAccount. A
        /// client that calls the wrong one gets no compile-time error, and only the operation name
        /// tells the two requests apart.
        /// </summary>
        [OperationContract]
        string ForgetPassword(
            string lcFirmNumber,
            string lcClientCode,
            string lcEmailId,
            string lcPanId,
            string lcDateOfBirth,
            string lcUserMobile,
            string lcSendPwdVia,
            string lcSoftware,
            string lcConnectTo);


        /// <summary>
        /// Current and new password travel together in one request. The contract has no
        /// confirmation field, so a single call carries everything the service receives for the
        /// change.
        /// </summary>
        [OperationContract]
        string ChangePassword(
            string lcFirmNumber,
            string lcClientCode,
            string lcCurPassword,
            string lcNewPassword,
            string lcSoftware,
            string lcConnectTo);



        /// <summary>
        /// Same parameter list as ForgetPassword, including lcSendPwdVia. Keep the two signatures
        /// in step only if clients expect them to match; they are otherwise independent operations.
        /// </summary>
        [OperationContract]
        string UnlockAccount(
            string lcFirmNumber,
            string lcClientCode,
            string lcEmailId,
            string lcPanId,
            string lcDateOfBirth,
            string lcUserMobile,
            string lcSendPwdVia,
            string lcSoftware,
            string lcConnectTo);

        /// <summary>
        /// Every parameter is a string, including nAspuniqueid and NACCESSEDFROM. Clients send
        /// these values as text whatever they hold, and the service sees them as text.
        /// </summary>
        [OperationContract]
        string OptionHistory(
            string lcFirmnumber,
            string cOperator,
            string cMenuLevelname,
            string cMenuname,
            string nAspuniqueid,
            string NACCESSEDFROM,
            string cLogincomputer,
            string lcDataString,
            string lcFinancialYear,
            string lcBranchId
            );



        /// <summary>
        /// Shares its full thirteen-string signature with getFinancialStmt. tnEntireProduct is a
        /// string here, so a flag-like value arrives as text rather than as the int used by similar
        /// parameters elsewhere.
        /// </summary>
        [OperationContract]
        string getFinancialstatement(
            string tdStartdate,
            string tdEnddate,
            string tcClientcode,
            string lcFirmnumber,
            string lcFinancialYear,
            string lcBranchId,
            string lcDataString,
            string lcMenuName,
            string lcExchangeCode,
            string lcIncludeMargin,
            string lcSegment,
            string tnEntireProduct,
            string tcProductfilter);


        /// <summary>
        /// The whole request is the single string p_SQL. The answer comes back as one string, just
        /// as in LD_DataTable.
        /// </summary>
        [OperationContract]
        string LD_LoginCheck(string p_SQL);

        /// <summary>
        /// Same shape as LD_LoginCheck: one p_SQL string in and one string out. Only the operation
        /// name separates the two on the wire.
        /// </summary>
        [OperationContract]
        string LD_DataTable(string p_SQL);

        /// <summary>
        /// Takes only the four shared context values and no client or date filter, so its result
        /// can be selected by nothing else the caller sends.
        /// </summary>
        [OperationContract]
        string getProductdetails(
            string lcFirmNumber,
            string lcFinancialYear,
            string lcBranchId,
            string lcDataString
            );

        /// <summary>
        /// Shares its twenty-four parameters, types and order with getNotionalProfitLoss.
        /// lbIgnorebroughtfowrward keeps that spelling, and because parameter names are part of the
        /// message, correcting it would break existing clients. Here the selector is int
        /// lnAngleselection, whereas GlobalNetOutstandingPosition uses string lcMethodType in that
        /// place.
        /// </summary>
        [OperationContract]
        string Netoutstandingposition(
            int lnEntireExch,
            string lcExchangecode,
            int lnEntireBookType,
            string lcBookTypeCode,
            int lnStartSettlement,
            int lnEndSettlement,
            string ldStartdate,
            string ldEnddate,
            int lnIgnoreFirmnumber,
            int lnAngleselection,
            int lnDatasessionid,
            string lcBackend,
            string lcDbfalias,
            string lcClientcode,
            string lcSubString,
            int lnIgnoreExchange,
            string lcHavingfilter,
            string lcTransactionType,
            Boolean lbIgnorebroughtfowrward,
            string lcFirmnumber,
            string lcFinancialYear,
            string lcBranchId,
            string lcDataString,
            string lcMenuName
            );

        /// <summary>
        /// Unlike most operations, it receives user id, password and a connection string directly
        /// in the call rather than the shared firm, year and branch context. Includespan and
        /// UseFoQuery are non-nullable bools, so both are always present in the request.
        /// </summary>
        [OperationContract]
        string MoClientSnapShot(
                string p_UserId,
                string p_UserPass,
                string p_ConnectionString,
                string p_DataString,
                string p_TransactionDate,
                string ClientCode,
                string p_BranchCode,
                string ComputerName,
                Boolean Includespan,
                Boolean UseFoQuery,
                String p_Called,
                String p_Type,
                String p_sql
            );

        /// <summary>
        /// Has the same seven strings in the same order as getUltimateDelvStatus. ldPoaDate is
        /// text, so the date format is whatever the client and service agree on; the contract does
        /// not fix it.
        /// </summary>
        [OperationContract]
        string NetFinalDelivery(
                string lcClientcode,
                string ldPoaDate,
                string lcFirmnumber,
                string lcFinancialYear,
                string lcBranchId,
                string lcDataString,
                string lcMenuName
                );


        /// <summary>
        /// The filters are lcClientCode and tcScripfilter, both strings, followed by the usual
        /// context values and lcMenuName.
        /// </summary>
        [OperationContract]
        string Shortagedeliveries(
            string lcClientCode,
            string tcScripfilter,
            string lcFirmNumber,
            string lcFinancialYear,
            string lcBranchId,
            string lcDataString,
            string lcMenuName
            );

        /// <summary>
        /// Identical to getGlobalOutstanding, since Boolean and bool are the same type. Compared
        /// with Netoutstandingposition, it replaces int lnAngleselection with string lcMethodType
        /// and adds lcChargeSelection, lcJasonOutput and lcProductFilter, which gives twenty-seven
        /// parameters in all.
        /// </summary>
        [OperationContract]
        string GlobalNetOutstandingPosition(
        int    lnEntireExch,
        string lcExchangecode,
        int    lnEntireBookType,
        string lcBookTypeCode,
        int    lnStartSettlement,
        int    lnEndSettlement,
        string ldStartdate,
        string ldEnddate,
        int    lnIgnoreFirmnumber,
        string lcMethodType,
        int    lnDatasessionid,
        string lcBackend,
        string lcDbfalias,
        string lcClientcode,
        string lcSubString,
        int    lnIgnoreExchange,
        string lcHavingfilter,
        string lcTransactionType,
        Boolean lbIgnorebroughtfowrward,
        string lcChargeSelection,
        string lcFirmnumber,
        string lcFinancialYear,
        string lcBranchId,
        string lcDataString,
        string lcMenuName,
        string lcJasonOutput,
        string lcProductFilter
            );

        /// <summary>
        /// The login, start and end dates all arrive as strings. Nothing in the contract rejects a
        /// malformed date before the service receives it.
        /// </summary>
        [OperationContract]
        string getClientBankDetails(string lcFirmNumber,
                                string lcFinancialYear,
                                string lcBranchId,
                                string lcClientcode,
                                string lcLoginDate,
                                string lcStartdate,
                                string lcEnddate,
                                string lcDataString
                                    );

        /// <summary>
        /// Amount is the only double in the contract, while getOrderId takes its amount as Int64.
        /// The same sum can therefore arrive with a fractional part here but never there; for
        /// example, 150.75 is representable only in this call.
        /// </summary>
        [OperationContract]
        string SetReceiptEntry(
            string ClientCode,
            string Exchange,
            string BankTranId,
            string Bankcode,
            string AccountNo,
            string AccountType,
            double Amount,
            string lcFirmnumber,
            string lcFinancialYear,
            string lcBranchId,
            string lcDataString,
            string AtomBankTranId,
            string AtomMerchId);


        /// <summary>
        /// The date range lcStartDate and lcEndDate is passed as text alongside the client code and
        /// the usual context values.
        /// </summary>
        [OperationContract]
        string getDigitalContractsLookup(
        string lcFirmNumber,
        string lcClientCode,
        string lcStartDate,
        string lcEndDate,
        string lcMenuName,
        string lcFinancialYear,
        string lcBranchId,
        string lcDataString
        );

        /// <summary>
        /// Same nine strings, in the same order, as viewDigitalContracts. lcSelctedList carries the
        /// whole selection as one string, so any list structure inside it is shared knowledge
        /// between client and service.
        /// </summary>
        [OperationContract]
        string sendDigitalContracts(
        string lcFirmNumber,
        string lcClientCode,
        string lcContractDate,
        string lcTerminalCode,
        string lcBranchId,
        string lcFinancialYear,
        string lcDataString,
        string lcSelctedList,
        string lcMenuName
        );

        /// <summary>
        /// Mirrors sendDigitalContracts parameter for parameter. Only the operation name decides
        /// which of the two actions a request triggers.
        /// </summary>
        [OperationContract]
        string viewDigitalContracts(
        string lcFirmNumber,
        string lcClientCode,
        string lcContractDate,
        string lcTerminalCode,
        string lcBranchId,
        string lcFinancialYear,
        string lcDataString,
        string lcSelctedList,
        string lcMenuName
        );


        /// <summary>
        /// Takes explicit login name and password, plus firm number as int, instead of the shared
        /// context string group.
        /// </summary>
        [OperationContract]
        string GetHoldingDate(string p_LoginName, string p_Password, int p_nfirmnumber, string p_cClientCode);

        /// <summary>
        /// lbGeneratePdf and p_bShowValue are bools, so both switches are always sent.
        /// p_cHoldingdate is text and takes its value independently of GetHoldingDate; the contract
        /// does not link the two calls.
        /// </summary>
        [OperationContract]
        string GetClientHoldingReport(string p_LoginName, string p_Password, int p_nfirmnumber, string p_cHoldingdate, bool p_bShowValue, string p_cClientCode, string p_cFinancialyear, bool lbGeneratePdf, string lcMenuName);

        /// <summary>
        /// Same nine parameters, types and order as GetCDSLFinancialStatement. A wrong operation
        /// name compiles and sends cleanly.
        /// </summary>
        [OperationContract]
        string GetClientTransactionReport(string p_LoginName, string p_Password, int p_nfirmnumber, string p_cTransactionDateFrom, string p_cTransactionDateTo, string p_cClientCode, string p_cFinancialyear, bool lbGeneratePdf, string lcMenuName);

        /// <summary>
        /// Mirrors GetClientTransactionReport exactly, including the from/to transaction dates as
        /// strings and the lbGeneratePdf switch.
        /// </summary>
        [OperationContract]
        string GetCDSLFinancialStatement(string p_LoginName, string p_Password, int p_nfirmnumber, string p_cTransactionDateFrom, string p_cTransactionDateTo, string p_cClientCode, string p_cFinancialyear, bool lbGeneratePdf, string lcMenuName);

        /// <summary>
        /// Has twenty-three parameters. p_SortOrder is long here but int in ClientWiseTransaction
        /// and ClientWiseLedger, so a shared client helper cannot pass one variable to all three
        /// without a cast.
        /// </summary>
        [OperationContract]
        string ClientWiseHolding(string p_UserName, string p_Password, string p_DataString, string p_HoldingDate, string p_ClosingDate, bool p_IsClosingDate, bool p_EntireClient, string p_BranchCode, string p_FromFamilyCode, string p_ToFamilyCode, string p_GroupCode, string p_UDSClientId, string p_FromClientName, string p_ToClientName, string p_FromClientCode, string p_ToClientCode, int p_FirmNumber, long p_SortOrder, string p_FinYear, string p_FiredFrom, bool p_Ledgerbal, bool p_NoHolding, string p_ReportOption);

        /// <summary>
        /// Starts with the same nineteen parameters as ClientWiseLedger and adds p_IsLedgerBalance,
        /// p_UnBilledClient, p_OmitTransaction and p_ReportOption at the end.
        /// </summary>
        [OperationContract]
        string ClientWiseTransaction(string p_UserName, string p_Password, string p_DataString, string p_FromTransactionDate, string p_ToTransactionDate, bool p_EntireClient, string p_BranchCode, string p_FromFamilyCode, string p_ToFamilyCode, string p_GroupCode, string p_UDSClientId, string p_FromClientName, string p_ToClientName, string p_FromClientCode, string p_ToClientCode, int p_FirmNumber, int p_SortOrder, string p_FinYear, string p_FiredFrom, bool p_IsLedgerBalance, bool p_UnBilledClient, bool p_OmitTransaction, string p_ReportOption);

        /// <summary>
        /// Its parameter list is the first nineteen of ClientWiseTransaction, in the same order,
        /// ending at p_FiredFrom.
        /// </summary>
        [OperationContract]
        string ClientWiseLedger(string p_UserName, string p_Password, string p_DataString, string p_FromTransactionDate, string p_ToTransactionDate, bool p_EntireClient, string p_BranchCode, string p_FromFamilyCode, string p_ToFamilyCode, string p_GroupCode, string p_UDSClientId, string p_FromClientName, string p_ToClientName, string p_FromClientCode, string p_ToClientCode, int p_FirmNumber, int p_SortOrder, string p_FinYear, string p_FiredFrom);

        /// <summary>
        /// The whole payment record travels in the single string lcRecordString, so its internal
        /// layout is fixed only by agreement between caller and service.
        /// </summary>
        [OperationContract]
        string setPayementDetails(
            string lcFirmNumber,
            string lcFinancialYear,
            string lcBranchId,
            string lcDataString,
            string lcRecordString,
            string lcMenuName
            );

        /// <summary>
        /// Takes client code, menu name and the context values, and nothing else to narrow the
        /// list.
        /// </summary>
        [OperationContract]
        string getCompanyListable(
            string lcFirmNumber,
            string lcClientCode,
            string lcMenuName,
            string lcDataString,
            string lcFinancialYear,
            string lcBranchId
           );

        /// <summary>
        /// Takes lcScripCode to select an instrument. setOfferForBuyMktInst has no scrip parameter
        /// and sends its data in lcData instead.
        /// </summary>
        [OperationContract]
        string getOfferForBuyMktInst(
           string lcFirmNumber,
           string lcClientCode,
           string lcScripCode,
           string lcPoaDate,
           string lcMenuName,
           string lcDataString,
           string lcFinancialYear,
           string lcBranchId
           );

        /// <summary>
        /// The payload travels in lcData, the last parameter; everything before it identifies firm,
        /// client, date and context.
        /// </summary>
        [OperationContract]
        string setOfferForBuyMktInst(
            string lcFirmNumber,
            string lcClientCode,
            string lcPoaDate,
            string lcMenuName,
            string lcDataString,
            string lcFinancialYear,
            string lcBranchId,
            string lcData
           );


        /// <summary>
        /// Dates are strings, lnAngleselection and lnShowPendingTrades are ints.
        /// getShortLongDetails instead takes login, start and end dates and has no angle selection.
        /// </summary>
        [OperationContract]
        string getShortTermLongTerm(
        string lcFirmNumber,
        string ldStartdate,
        string ldEnddate,
        string lcIncludeCharges,
        int lnAngleselection,
        string lcClientcode,
        string lcBranchId,
        string lcFinancialYear,
        string lcDataString,
        string lcMenuName,
        int lnShowPendingTrades);

        /// <summary>
        /// sendForm10DB takes the same values plus lcFileName, which is inserted before lcMenuName.
        /// Reusing this argument order for the send call would therefore shift lcMenuName by one
        /// position.
        /// </summary>
        [OperationContract]
        string getForm10DBDetails(
            string lcFirmNumber,
            string lcFinancialYear,
            string lcBranchId,
            string lcClientcode,
            string lcLoginDate,
            string lcStartdate,
            string lcEnddate,
            string lcExchangeOperation,
            string lcDataString,
            string lcMenuName
            );

        /// <summary>
        /// Matches getForm10DBDetails up to lcDataString. lcFileName sits in the second-to-last
        /// position and lcMenuName stays last.
        /// </summary>
        [OperationContract]
        string sendForm10DB(
            string lcFirmNumber,
            string lcFinancialYear,
            string lcBranchId,
            string lcClientcode,
            string lcLoginDate,
            string lcStartDate,
            string lcEndDate,
            string lcExchangeOperation,
            string lcDataString,
            string lcFileName,
            string lcMenuName
           );

        /// <summary>
        /// Same six parameters as getSpanMarginBreakUp. Neither carries firm number, financial year
        /// or lcDataString; the raw string p_sql is the last input.
        /// </summary>
        [OperationContract]
        string getClientSpanMargin(string lcFromDate,
                               Int32 lnAngleselection,
                               string lcClientCode,
                               string lcMenuName,
                               string lcBranchId,
                               string p_sql
                                );

        /// <summary>
        /// Has the same ten parameters, in the same order, as getPortPercentage.
        /// ldFinancialStartDate is a third date string, alongside start and end.
        /// </summary>
        [OperationContract]
        string getglobalportfolio(
            string lcFirmNumber,
            string ldStartdate,
            string ldEnddate,
            string ldFinancialStartDate,
            int lnAngleselection,
            string lcClientcode,
            string lcBranchId,
            string lcFinancialYear,
            string lcDataString,
            string lcMenuName);

        /// <summary>
        /// Has the same shape as getNBFCFuncding: firm, one date, client, branch, year and data
        /// string. Only the second parameter's name and the operation name differ.
        /// </summary>
        [OperationContract]
        string getAgeingAcrossYear(string lcFirmNumber,
                               string lcTransactionDate,
                               string lcClientcode,
                               string lcBranchId,
                               string lcFinancialYear,
                               string lcDataString
             );

        /// <summary>
        /// The single date is named lcTodaysDate, but it is still a caller-supplied string, so the
        /// service receives whatever date the client chooses to send.
        /// </summary>
        [OperationContract]
        string getNBFCFuncding(string lcFirmNumber,
                               string lcTodaysDate,
                               string lcClientcode,
                               string lcBranchId,
                               string lcFinancialYear,
                               string lcDataString
                                );

        /// <summary>
        /// Identical to getCashDervTrades. lnAngleSelection is Int32 and lcOrderType is text.
        /// </summary>
        [OperationContract]
        string displaytrades(string lcFirmNumber,
                               Int32 lnAngleSelection,
                               string lcTransactionDate,
                               string lcClientcode,
                               string lcOrderType,
                               string lcBranchId,
                               string lcFinancialYear,
                               string lcDataString,
                               string lcMenuName
                                );

        /// <summary>
        /// Dates arrive as three strings and lnShowPendingTrades as an int. lcIncludeCharges is
        /// text, whereas getShortTermLongTerm passes it in a different position.
        /// </summary>
        [OperationContract]
        string getShortLongDetails(string lcFirmNumber,
        string lcFinancialYear,
        string lcBranchId,
        string lcClientcode,
        string lcLoginDate,
        string lcStartdate,
        string lcEnddate,
        string lcIncludeCharges,
        string lcDataString,
        string lcMenuName,
        int lnShowPendingTrades);

        /// <summary>
        /// Same twenty-seven parameters, in the same order, as GlobalNetOutstandingPosition. Any
        /// change to one signature that clients expect to mirror the other has to be made in both.
        /// </summary>
        [OperationContract]
        string getGlobalOutstanding(int lnEntireExch,
                                   string lcExchangecode,
                                   int lnEntireBookType,
                                   string lcBookTypeCode,
                                   int lnStartSettlement,
                                   int lnEndSettlement,
                                   string ldStartdate,
                                   string ldEnddate,
                                   int lnIgnoreFirmnumber,
                                   string lcMethodType,
                                   int lnDatasessionid,
                                   string lcBackend,
                                   string lcDbfalias,
                                   string lcClientcode,
                                   string lcSubString,
                                   int lnIgnoreExchange,
                                   string lcHavingfilter,
                                   string lcTransactionType,
                                   bool lbIgnorebroughtfowrward,
                                   string lcChargeSelection,
                                   string lcFirmnumber,
                                   string lcFinancialYear,
                                   string lcBranchId,
                                   string lcDataString,
                                   string lcMenuName,
                                   string lcJasonOutput,
                                   string lcProductFilter);

        /// <summary>
        /// Same parameter list as getFinancialstatement. The two operations differ in name only, so
        /// their actions on the wire differ too.
        /// </summary>
        [OperationContract]
        string getFinancialStmt(
            string tdStartdate,
            string tdEnddate,
            string tcClientcode,
            string lcFirmnumber,
            string lcFinancialYear,
            string lcBranchId,
            string lcDataString,
            string lcMenuName,
            string lcExchangeCode,
            string lcIncludeMargin,
            string lcSegment,
            string tnEntireProduct,
            string tcProductfilter);

        /// <summary>
        /// Same seven strings as NetFinalDelivery, in the same order, beginning with lcClientcode
        /// and ldPoaDate.
        /// </summary>
        [OperationContract]
        string getUltimateDelvStatus(string lcClientcode,
                               string ldPoaDate,
                               string lcFirmnumber,
                               string lcFinancialYear,
                               string lcBranchId,
                               string lcDataString,
                               string lcMenuName);

        /// <summary>
        /// Matches Netoutstandingposition exactly, including int lnAngleselection and the spelling
        /// of lbIgnorebroughtfowrward.
        /// </summary>
        [OperationContract]
        string getNotionalProfitLoss
                                (
            int    lnEntireExch,
            string lcExchangecode,
            int    lnEntireBookType,
            string lcBookTypeCode,
            int    lnStartSettlement,
            int    lnEndSettlement,
            string ldStartdate,
            string ldEnddate,
            int    lnIgnoreFirmnumber,
            int    lnAngleselection,
            int    lnDatasessionid,
            string lcBackend,
            string lcDbfalias,
            string lcClientcode,
            string lcSubString,
            int    lnIgnoreExchange,
            string lcHavingfilter,
            string lcTransactionType,
            bool   lbIgnorebroughtfowrward,
            string lcFirmnumber,
            string lcFinancialYear,
            string lcBranchId,
            string lcDataString,
            string lcMenuName
        );

        /// <summary>
        /// Same signature as getglobalportfolio, with three date strings and an int
        /// lnAngleselection.
        /// </summary>
        [OperationContract]
        string getPortPercentage(string lcFirmNumber,
                               string ldStartdate,
                               string ldEnddate,
                               string ldFinancialStartDate,
                               int lnAngleselection,
                               string lcClientcode,
                               string lcBranchId,
                               string lcFinancialYear,
                               string lcDataString,
                               string lcMenuName);

        /// <summary>
        /// Same nine parameters as displaytrades. The two operation names are the only thing that
        /// separates the requests.
        /// </summary>
        [OperationContract]
        string getCashDervTrades(string lcFirmNumber,
                               Int32 lnAngleSelection,
                               string lcTransactionDate,
                               string lcClientcode,
                               string lcOrderType,
                               string lcBranchId,
                               string lcFinancialYear,
                               string lcDataString,
                               string lcMenuName
                                );

        /// <summary>
        /// Same signature as getClientSpanMargin, with no firm number or financial year.
        /// </summary>
        [OperationContract]
        string getSpanMarginBreakUp(string lcFromDate,
                               Int32 lnAngleselection,
                               string lcClientCode,
                               string lcMenuName,
                               string lcBranchId,
                               string p_sql
                                );

       /// <summary>
       /// Takes client code and the four context values, but no menu name.
       /// </summary>
       [OperationContract]
        string getClientMaster(
            string lcFirmNumber,
            string lcFinancialYear,
            string lcBranchId,
            string lcClientcode,
            string lcDataString
            );


       /// <summary>
       /// One of the few operations with none of the shared context values. It is selected only by
       /// client code and the two BO ids, all strings.
       /// </summary>
       [OperationContract]
       string getcKycDetails(
                               string lcClientcode,
                               string lcCdslBoId,
                               string lcNsdlBoId
                             );

        /// <summary>
        /// Same three identifiers as getcKycDetails, plus lcRecordString carrying the update as one
        /// string.
        /// </summary>
        [OperationContract]
        string updatecKycDetails(
                               string lcClientcode,
                               string lcCdslBoId,
                               string lcNsdlBoId,
                               string lcRecordString
                                );

        /// <summary>
        /// Dummy is a real operation parameter. Removing or renaming it changes the message that
        /// existing clients build.
        /// </summary>
        [OperationContract]
        string getPayClientBankDetails(
                              string tcClientcode,
                              string lcFirmnumber,
                              string lcFinancialYear,
                              string lcBranchId,
                              string lcDataString,
                              string Dummy);


        /// <summary>
        /// Every operation returns string, yet getChatDetails, SendChatMessage and ChatCloseStatus
        /// take their token number as long. A caller carrying a token between these calls has to
        /// convert it; for example, the text 10025 becomes 10025L.
        /// </summary>
        [OperationContract]
        string generateChatToken(string tcClientcode,
                               string lcFirmnumber,
                               string lcFinancialYear,
                               string lcBranchId,
                               string lcDataString
        );
        /// <summary>
        /// The blank line after the attribute does not detach it, so OperationContract still
        /// applies to getChatDetails. ReportType is free text.
        /// </summary>
        [OperationContract]

        string getChatDetails(string tcClientcode,
                               long nTokenNumber,
                               string ReportType,
                               string lcFirmnumber,
                               string lcFinancialYear,
                               string lcBranchId,
                               string lcDataString
        );

       /// <summary>
       /// ntokennumber is third here but second in getChatDetails and ChatCloseStatus. An
       /// attachment can arrive as AttachmentUrl or lcBase64, both strings, so both are always
       /// present in the request, possibly empty or null.
       /// </summary>
       [OperationContract]
        string SendChatMessage(string tcClientcode,
                               string lcFirmnumber,
                               long ntokennumber,
                               string cmobile,
                               string nimeinumber,
                               string csendermessage,
                               string AttachmentUrl,
                               string lcBase64,
                               string CalledBy,
                               string lcFinancialYear,
                               string lcBranchId,
                               string lcDataString
        );

        /// <summary>
        /// Same two-string shape as ConvertBase64toFile. File content sent as Base64 grows by about
        /// four thirds, so a 3 MB file becomes roughly a 4 MB string, and that counts against
        /// whatever message size limit the binding sets.
        /// </summary>
        [OperationContract]
        string UploadData(
                               string lcBase64,
                               string lcFileName);


        /// <summary>
        /// Identical signature to UploadData, with lcBase64 and lcFileName. Only the operation name
        /// separates the two requests.
        /// </summary>
        [OperationContract]
        string ConvertBase64toFile(
                              string lcBase64,
                              string lcFileName);

        /// <summary>
        /// Takes the same five parameters as IPVOtp: client code plus the four context values.
        /// </summary>
        [OperationContract]
        string IPVStatus(
                            string tcClientcode,
                            string lcFirmnumber,
                            string lcFinancialYear,
                            string lcBranchId,
                            string lcDataString
                              );
        /// <summary>
        /// Mirrors IPVStatus exactly. The contract does not require one to be called before the
        /// other.
        /// </summary>
        [OperationContract]
        string IPVOtp(
                                string tcClientcode,
                                string lcFirmnumber,
                                string lcFinancialYear,
                                string lcBranchId,
                                string lcDataString
                                  );

        /// <summary>
        /// Extends the IPV five with cMobile and cQuestions, and two files. pVedioclip and
        /// pUploadeddoc each come paired with a file-name string, and cDocumenttype sits between
        /// the two pairs.
        /// </summary>
        [OperationContract]
        string IPVSave(
                            string tcClientcode,
                            string lcFirmnumber,
                            string lcFinancialYear,
                            string lcBranchId,
                            string lcDataString,
                            string cMobile,
                            string cQuestions,
                            string pVedioclip, string pVedioclipFileName, string cDocumenttype, string pUploadeddoc, string pUploadeddocFileName
                              );

        /// <summary>
        /// nTokenNumber is long and second in the list, matching getChatDetails rather than
        /// SendChatMessage.
        /// </summary>
        [OperationContract]
        string ChatCloseStatus(string lcClientcode,
                               long nTokenNumber,
                               string lcFirmnumber,
                               string lcFinancialYear,
                               string lcBranchId,
                               string lcDataString
                               );

        /// <summary>
        /// Settlement and tnProductcode are Int32, so both are always sent and can never be null.
        /// The call also carries explicit user name and password alongside the context values.
        /// </summary>
        [OperationContract]
        string getClientBill(
            string lcFirmNumber,
            string lcUserName,
            string lcPassword,
            string lcDataString,
            string lcFinancialYear,
            string lcBranchId,
            string lcClientCode,
            string VoucherNumber,
            string Exchange,
            string Booktype,
            Int32 Settlement,
            string TransactionDate,
            Int32 tnProductcode,
            string lcMenuName);

        /// <summary>
        /// Takes only client code and the four context values.
        /// </summary>
        [OperationContract]
        string getRazorPayDetails(
                    string tcClientcode,
                    string lcFirmnumber,
                    string lcFinancialYear,
                    string lcBranchId,
                    string lcDataString
                              );

        /// <summary>
        /// lnAmount is Int64 and carries no fractional part, unlike SetReceiptEntry's double
        /// Amount. Bank name, IFSC, account number and account name all travel as strings.
        /// </summary>
        [OperationContract]
        string getOrderId(string lcFirmNumber,
            string lcClientCode,
            string lcBranchId,
            string lcFinancialYear,
            string lcBankName,
            string lcIFSCCode,
            string lcAccountNo,
            string lcAccountName,
            Int64 lnAmount,
            string lcPaymentMethod,
            string lcMerchantId,
            string lcDataString);

        /// <summary>
        /// tcUserAction is a string, so the action it selects is whatever text the client sends.
        /// </summary>
        [OperationContract]
        string getPaymentdetails(
                                   string lcFirmNumber,
                                   string lcFinancialYear,
                                   string lcBranchId,
                                   string lcDataString,
                                   string tcClientcode,
                                   string tcUserAction);

        /// <summary>
        /// tnAngleselection, tnIncludemarginaccount, tnEntireexchange and tnEntireproduct are ints
        /// here. tcExchangecode and tcEnddate are text.
        /// </summary>
        [OperationContract]
        string getRealFamilyBalance(
                                 string lcFirmNumber,
                                 string lcFinancialYear,
                                 string lcBranchId,
                                 string lcDataString,
                                 string tcClientcode,
                                 string tcEnddate,
                                 int tnAngleselection,
                                 int tnIncludemarginaccount,
                                 int tnEntireexchange,
                                 string tcExchangecode,
                                 int tnEntireproduct);

        /// <summary>
        /// Takes no arguments, like GetInitSettings and getReferralinterestedin.
        /// </summary>
        [OperationContract]
        string getRealFamilymenu();

        /// <summary>
        /// tnAngleselection is int. The pledgee DP code and id, client filter and both dates are
        /// strings.
        /// </summary>
        [OperationContract]
        string getpoatomarginpledge(
                                     string lcFirmNumber,
                                     string lcFinancialYear,
                                     string lcBranchId,
                                     string lcDataString,
                                     string tdPoadate,
                                     string tcClientcode,
                                     string tcClientfilter,
                                     string tdMarketdate,
                                     string tcPledgeedpcode,
                                     string tcPledgeedpid,
                                     int tnAngleselection);

        /// <summary>
        /// Carries tcMachineIP and tcEntryDoneAt from the caller, so those values are only as given
        /// by the client. The order of tcPledgeeDpcode and tcPledgeeDpid matches
        /// getpoatomarginpledge.
        /// </summary>
        [OperationContract]
        string updatepoatomarginpledge(
                                     string lcFirmNumber,
                                     string lcFinancialYear,
                                     string lcBranchId,
                                     string lcDataString,
                                     string tcPledgeeDpcode,
                                     string tcPledgeeDpid,
                                     string tcMarginreqfile,
                                     string tcMachineIP,
                                     string tcEntryDoneAt,
                                     string tcClientcode);

        /// <summary>
        /// Same as UpdateEmail except for lcMobile. tlLdccmlink is a bool that is always sent.
        /// CheckDuplicateMobile takes the same leading values, and the contract does not require it
        /// to be called first.
        /// </summary>
        [OperationContract]
        string UpdateMobile(int tnAngleselection,
                            string lcFirmNumber,
                            string lcFinancialYear,
                            string lcBranchId,
                            string lcClientCode,
                            string lcDataString,
                            string lcMobile,
                            bool tlLdccmlink);

        /// <summary>
        /// Mirrors UpdateMobile with lcEmail in place of lcMobile and the same trailing
        /// tlLdccmlink.
        /// </summary>
        [OperationContract]
        string UpdateEmail(int tnAngleselection,
                            string lcFirmNumber,
                            string lcFinancialYear,
                            string lcBranchId,
                            string lcClientCode,
                            string lcDataString,
                            string lcEmail,
                            bool tlLdccmlink);

        /// <summary>
        /// Matches UpdateMobile without the trailing bool, so the two share their first seven
        /// arguments.
        /// </summary>
        [OperationContract]
        string CheckDuplicateMobile(int tnAngleselection,
                            string lcFirmNumber,
                            string lcFinancialYear,
                            string lcBranchId,
                            string lcClientCode,
                            string lcDataString,
                            string lcMobile);

        /// <summary>
        /// Matches UpdateEmail without tlLdccmlink.
        /// </summary>
        [OperationContract]
        string CheckDuplicateEmail(int tnAngleselection,
                            string lcFirmNumber,
                            string lcFinancialYear,
                            string lcBranchId,
                            string lcClientCode,
                            string lcDataString,
                            string lcEmail);

        /// <summary>
        /// File content travels in the string tcFiledata together with tcFilename and tcidentifier.
        /// </summary>
        [OperationContract]
        string getdocumentid(
                            string lcFirmNumber,
                            string lcFinancialYear,
                            string lcBranchId,
                            string lcClientCode,
                            string lcDataString,
                            string tcFilename,
                            string tcidentifier,
                            string tcFiledata);

        /// <summary>
        /// Either tcNewMobile or tcNewEmailid, or both, may be sent. tcOption is a string choosing
        /// between them.
        /// </summary>
        [OperationContract]
        string EkycOtp(string tcClientcode,
                               string lcFirmnumber,
                               string lcFinancialYear,
                               string lcBranchId,
                               string lcDataString,
                               string tcNewMobile,
                               string tcNewEmailid,
                               string tcOption
                               );

        /// <summary>
        /// Starts with int tnAngleselection before the firm number, unlike most operations, which
        /// put it later.
        /// </summary>
        [OperationContract]
        string getrClientdetail(int tnAngleselection,
                            string lcFirmNumber,
                            string lcFinancialYear,
                            string lcBranchId,
                            string lcClientCode,
                            string lcDataString);

        /// <summary>
        /// Has thirty-four parameters, all strings, including tnAngleselection and the tnUpdate
        /// flags, which are ints in other operations. Callers therefore send text such as "1", not
        /// 1. Each document image is a separate tp string.
        /// </summary>
        [OperationContract]
        string updateKycdata(
                            string lcFirmNumber,
                            string lcFinancialYear,
                            string lcBranchId,
                            string lcDataString,
                            string tnAngleselection,
                            string tcClientcode,
                            string tcRequstType,
                            string tcMobile,
                            string tcEmailaddress,
                            string tcKYCstring,
                            string tcCorrAddressstring,
                            string tcPfrAddressstring,
                            string tcFatcastring,
                            string tpDocimageforAddress,
                            string tpDocimageforKYC,
                            string tpDocimageforFatca,
                            string tcBankdetails,
                            string tcBankdocument,
                            string tcDematdetails,
                            string tcDematdocument,
                            string tnUpdateKYC,
                            string tnUpdateperaddress,
                            string tnUpdateCorraddress,
                            string tnUpadateFatca,
                            string tnUpdateMobile,
                            string tnUpdatEmail,
                            string tnUpdateBank,
                            string tnUpdateDemat,
                            string tcuserid,
                            string tcDeviceinfo,
                            string tcIdentifier,
                            string tcAddressasperKRA,
                            string tnEkycDocreferenceno,
                            string tcEsignmethod);

        /// <summary>
        /// tnEkycDocumentno is an int here. The related reference in updateKycdata and
        /// UpdateEsignbdet is a string.
        /// </summary>
        [OperationContract]
        string getDownloadPDF(
                            string lcFirmNumber,
                            string lcFinancialYear,
                            string lcBranchId,
                            string tcClientcode,
                            string lcDataString,
                            int tnAngleselection,
                            string tcDocumentID,
                            int tnEkycDocumentno
                            );

        /// <summary>
        /// tcBankcode narrows the lookup and is the last parameter, after the four context values.
        /// </summary>
        [OperationContract]
        string getBankmasterdetails(string lcFirmNumber,
                                string lcFinancialYear,
                                string lcBranchId,
                                string lcDataString, string tcBankcode);

        /// <summary>
        /// Same shape as getBankmasterdetails, with tcIfsccode as the filter.
        /// </summary>
        [OperationContract]
        string getIFSCmaster(string lcFirmNumber,
                                string lcFinancialYear,
                                string lcBranchId,
                                string lcDataString, string tcIfsccode);

        /// <summary>
        /// Takes only the four context values, the same signature as getKraAddressProof,
        /// getNationality and getResidentialstatus.
        /// </summary>
        [OperationContract]
        string getDPMaster(string lcFirmNumber,
                               string lcFinancialYear,
                               string lcBranchId,
                               string lcDataString);

        /// <summary>
        /// Shares its four-string signature with getDPMaster, getNationality and
        /// getResidentialstatus.
        /// </summary>
        [OperationContract]
        string getKraAddressProof(string lcFirmNumber,
                               string lcFinancialYear,
                               string lcBranchId,
                               string lcDataString);

        /// <summary>
        /// Same four context strings, with no filter value.
        /// </summary>
        [OperationContract]
        string getNationality(string lcFirmNumber,
                               string lcFinancialYear,
                               string lcBranchId,
                               string lcDataString);

        /// <summary>
        /// Same four context strings as the master lookups above.
        /// </summary>
        [OperationContract]
        string getResidentialstatus(string lcFirmNumber,
                               string lcFinancialYear,
                               string lcBranchId,
                               string lcDataString);

        /// <summary>
        /// Needs both tcCountry and tcState. A caller building a cascade passes the country used
        /// for getStatemasterdetails plus the chosen state.
        /// </summary>
        [OperationContract]
        string getCitymasterdetails(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, string tcCountry ,string tcState);

        /// <summary>
        /// Takes no filter, so it sits at the top of the country, state and city lookups.
        /// </summary>
        [OperationContract]
        string getCountrymasterdetails(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString);

        /// <summary>
        /// Filtered by tcCountry alone. getCitymasterdetails additionally needs the state.
        /// </summary>
        [OperationContract]
        string getStatemasterdetails(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, string tcCountry);

        /// <summary>
        /// Takes account number and IFSC code as strings, after the client code and context values.
        /// </summary>
        [OperationContract]
        string getbankresponce(string lcFirmNumber,
                             string lcFinancialYear,
                             string lcBranchId,
                             string lcClientCode,
                             string lcDataString,
                             string tcBankacnumber,
                             string tcIfsccode);

        /// <summary>
        /// tcOccupation filters the lookup and comes after the context values.
        /// </summary>
        [OperationContract]
        string getKraOccupation(string lcFirmNumber,
                               string lcFinancialYear,
                               string lcBranchId,
                               string lcDataString,
                               string tcOccupation);

        /// <summary>
        /// Takes client code after the four context values.
        /// </summary>
        [OperationContract]
        string getPledgeedetails(string lcFirmNumber,
                               string lcFinancialYear,
                               string lcBranchId,
                               string lcDataString,
                               string tcClientcode);

        /// <summary>
        /// Same two-string shape as UploadData, but the second parameter is named tcFileName.
        /// Because parameter names are part of the message, the request element differs.
        /// </summary>
        [OperationContract]
        string UploadDocimageData(
                               string lcBase64,
                               string tcFileName);

        /// <summary>
        /// tnAngleselection is int, while tnEkycDocumentrefno is a string. The signed file's name
        /// and info are separate strings.
        /// </summary>
        [OperationContract]
        string UpdateEsignbdet(string lcFirmNumber,
                               string lcFinancialYear,
                               string lcBranchId,
                               string lcDataString,
                               int tnAngleselection,
                               string tcDocumentId,
                               string tcClientcode,
                               string tnEkycDocumentrefno,
                               string tcEsignmethod,
                               string tcEsignPdffilename,
                               string tcEsignfileinfo);

        /// <summary>
        /// Passes tcUserid, tcPassword and tcMemberid in the call alongside the client code and
        /// context values.
        /// </summary>
        [OperationContract]
        string getKradetails(
                              string lcFirmNumber,
                              string lcFinancialYear,
                              string lcBranchId,
                              string lcDataString,
                              string tcUserid,
                              string tcPassword,
                              string tcMemberid,
                              string tcClientcode);

        /// <summary>
        /// tnEntirerefno is a string, as are the date and tcReferencenumber.
        /// </summary>
        [OperationContract]
        string Stockrelease(
                              string lcFirmNumber,
                              string lcFinancialYear,
                              string lcBranchId,
                              string lcDataString,
                              string tcClientcode,
                              string tdTransactiondate,
                              string tnEntirerefno,
                              string tcReferencenumber);

        /// <summary>
        /// The request details travel in one string, tcRequestupdatesting, whose name is kept as is
        /// because it is part of the message.
        /// </summary>
        [OperationContract]
        string SaveDematdelrequest(
                            string lcFirmNumber,
                            string lcFinancialYear,
                            string lcBranchId,
                            string lcDataString,
                            string tcClientcode,
                            string tdTransactiondate,
                            string tcRequestupdatesting);

        /// <summary>
        /// int tnAngleselection comes last here, after tdEnddate.
        /// </summary>
        [OperationContract]
        string getdematdelrequeststatus(
                            string lcFirmNumber,
                            string lcFinancialYear,
                            string lcBranchId,
                            string lcDataString,
                            string tcClientcode,
                            string tdEnddate,
                            int    tnAngleselection);

        /// <summary>
        /// tnAngleselection is int and last.
        /// </summary>
        [OperationContract]
        string getRealfamilyclientlist(
                            string lcFirmNumber,
                            string lcFinancialYear,
                            string lcBranchId,
                            string lcDataString,
                            string tcClientcode,
                            int tnAngleselection);

        /// <summary>
        /// tnChooseyourrewards is an int, while the referral name, mobile and interest are strings.
        /// </summary>
        [OperationContract]
        string getUpdatereferraldetails(string lcFirmNumber,
                                           string lcFinancialYear,
                                           string lcBranchId,
                                           string lcDataString,
                                           string tcClientcode,
                                           string tcReferralname,
                                           string tcMobilenumber,
                                           string tcInterestedin,
                                           int tnChooseyourrewards);


        /// <summary>
        /// Takes the client code after the four context values, with no other filter.
        /// </summary>
        [OperationContract]
        string getreferraldetails(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, string tcClientcode);


        /// <summary>
        /// Takes no arguments.
        /// </summary>
        [OperationContract]
        string getReferralinterestedin();

        /// <summary>
        /// The first of the eKYC update operations keyed by tcFormcode. UpdateKYCCheckDetails,
        /// UpdateProfileDetails, UpdateBankIncomeDetails, UpdateSegmentDPDetails,
        /// UpdateDocumentDetails, DeleteDocuments, Updateotp, Confirmotp and Updateformstatus all
        /// take a form code. Only the caller ties these calls to one record, and tnOption is an
        /// int.
        /// </summary>
        [OperationContract]
        string UpdateLoginDetails(string lcFirmNumber,
                                 string lcFinancialYear,
                                 string lcBranchId,
                                 string lcDataString,
                                 Int32 tnAngleselection,
                                 int tnOption,
                                 string tcFormcode,
                                 string tcClientname,
                                 string tcMobile,
                                 string tcEmailaddress,
                                 string tcLocation);

        /// <summary>
        /// tcIsUSCitizen and tcIsKRAVerified are strings rather than bools, so the accepted values
        /// depend on agreement between caller and service. tcKraresponse carries a whole response
        /// as text.
        /// </summary>
        [OperationContract]
        string UpdateKYCCheckDetails(string lcFirmNumber,
                                        string lcFinancialYear,
                                        string lcBranchId,
                                        string lcDataString,
                                        Int32 tnAngleselection,
                                        string tcFormcode,
                                        string tcPannumber,
                                        string tcBirthdate,
                                        string tcIsUSCitizen,
                                        string tcIsKRAVerified,
                                        string tcKraresponse,
                                        string tcMobileFamily,
                                        string tcEmailFamily);

     /// <summary>
     /// Has forty-seven parameters. There is a correspondence address block and a permanent address
     /// block, each with three lines, country, state, city, pin, proof, reference id and
     /// issue/expiry dates. tcSameascorrespondence sits between them, and both blocks are sent
     /// regardless of its value.
     /// </summary>
     [OperationContract]
        string UpdateProfileDetails(  string lcFirmNumber,
                                        string lcFinancialYear,
                                        string lcBranchId,
                                        string lcDataString,
                                        Int32 tnAngleselection,
                                        string tcFormcode,
                                        string tcPrefix,
                                        string tcFirstname,
                                        string tcSecondname,
                                        string tcLastname,
                                        string tcNameasperpan,
                                        string tcFatherspouseflag,
                                        string tcFatherspouseprefix,
                                        string tcFatherspousename,
                                        string tcMothersname,
                                        string tcGender,
                                        string tcMaritalstatus,
                                        string tcOccupation,
                                        string tcOtheroccupation,
                                        string tcNationality,
                                        string tcOthernationality,
                                        string tcResdstatuscode,
                                        string tcResphoneno,
                                        string tcCorrsaddline1,
                                        string tcCorrsaddline2,
                                        string tcCorrsaddline3,
                                        string tcCorrsaddcountry,
                                        string tcCorrsaddstate,
                                        string tcCorrsaddcity,
                                        string tcCorrsaddpin,
                                        string tcCorraddressproof,
                                        string tcCorraddressrefid,
                                        string tdCorraddressproofissuedt,
                                        string tdCorraddressproofexpirydt,
                                        string tcSameascorrespondence,
                                        string tcPermaddline1,
                                        string tcPermaddline2,
                                        string tcPermaddline3,
                                        string tcPermaddcountry,
                                        string tcPermaddstate,
                                        string tcPermaddcity,
                                        string tcPermaddpin,
                                        string tcPfraddressproof,
                                        string tcPfraddressproofrefid,
                                        string tdPfraddressproofissuedt,
                                        string tdPfraddressproofexpirydt,
                                        string tcAddressasperkra);

       /// <summary>
       /// tnNetworth is an int, so the largest value it can carry is 2,147,483,647. tnUpdateBank is
       /// an int here but a string in updateKycdata. tcBankdetails comes last.
       /// </summary>
       [OperationContract]
      string UpdateBankIncomeDetails( string lcFirmNumber,
                                      string lcFinancialYear,
                                      string lcBranchId,
                                      string lcDataString,
                                      Int32 tnAngleselection,
                                      string tcFormcode,
                                      string tcGstnumber,
                                      string tcAuthorizationtype,
                                      string tdAuthorizationdate,
                                      string tcPepstatus,
                                      string tcEducation,
                                      string tcAnnualincome,
                                      int tnNetworth,
                                      string tdNetworthdate,
                                      string tcPermaddresstypeflag,
                                      string tcCorresaddresstypeflag,
                                      string tdDeclarationdate,
                                      string tcDeclarationplace,
                                      string tcDocipvcode,
                                      string tdDocipvdate,
                                      string tcNameofpersondoingipv,
                                      string tcIpvpersondesignation,
                                      string tcOrgpersonipv,
                                      string tcPriorexperienceflag,
                                      int tnYearsincommodities,
                                      int tnYearsinotherinvestment,
                                      string tcDocsubmissioncode,
                                      int tnUpdateBank,
                                      string tcBankdetails);

    /// <summary>
    /// The segment and DP choices are all string flags. tcDPdetails carries existing DP information
    /// as one string.
    /// </summary>
    [OperationContract]
       string UpdateSegmentDPDetails( string lcFirmNumber,
                                      string lcFinancialYear,
                                      string lcBranchId,
                                      string lcDataString,
                                      Int32 tnAngleselection,
                                      string tcFormcode,
                                      string tcIntroducercode,
                                      string tcEquityFlag,
                                      string tcCommodityFlag,
                                      string tcCurrencyFlag,
                                      string tcFutureoptionflag,
                                      string tcMutualfundflag,
                                      string tcExistingdpflag,
                                      string tcDPdetails,
                                      string tcNewdpopenflag,
                                      string tcSelectdp,
                                      string tcPoaflag,
                                      string tcBrokerageScheme);

    /// <summary>
    /// The document list travels in tcDocdetails, next to tcFilePath.
    /// </summary>
    [OperationContract]
      string UpdateDocumentDetails(   string lcFirmNumber,
                                      string lcFinancialYear,
                                      string lcBranchId,
                                      string lcDataString,
                                      Int32 tnAngleselection,
                                      string tcFormcode,
                                      string tcFilePath,
                                      string tcDocdetails);

    /// <summary>
    /// tnDcoumentid is an int and keeps that spelling as part of the message.
    /// </summary>
    [OperationContract]
    string DeleteDocuments( string lcFirmNumber,
                                    string lcFinancialYear,
                                    string lcBranchId,
                                    string lcDataString,
                                    Int32 tnAngleselection,
                                    string tcFormcode,
                                    int tnDcoumentid);

      /// <summary>
      /// Unlike the other eKYC updates, it has no tcFormcode and identifies its target only by
      /// tcUsername and the context values.
      /// </summary>
      [OperationContract]
      string UpdateAssignuser(  string lcFirmNumber,
                                      string lcFinancialYear,
                                      string lcBranchId,
                                      string lcDataString,
                                      Int32 tnAngleselection,
                                      string tcUsername);

     /// <summary>
     /// tcSendotp is an int despite its prefix, so the client must send a number.
     /// </summary>
     [OperationContract]
     string Updateotp( string lcFirmNumber,
                                      string lcFinancialYear,
                                      string lcBranchId,
                                      string lcDataString,
                                      Int32 tnAngleselection,
                                      string tcFormcode,
                                      int tcSendotp);

      /// <summary>
      /// tcConfirmotp is an int, so leading zeros are not carried: a value entered as 012345
      /// reaches the service as 12345.
      /// </summary>
      [OperationContract]
      string Confirmotp(  string lcFirmNumber,
                                      string lcFinancialYear,
                                      string lcBranchId,
                                      string lcDataString,
                                      Int32 tnAngleselection,
                                      string tcFormcode,
                                      int tcConfirmotp);

      /// <summary>
      /// Shares its first nine parameters with getEkycData. It adds a request date range and the
      /// tcpendingtoacopen and tcCurrentstage filters, all strings.
      /// </summary>
      [OperationContract]
      string getEkycloginDetails(  string lcFirmNumber,
                                     string lcFinancialYear,
                                     string lcBranchId,
                                     string lcDataString,
                                     Int32 tnAngleselection,
                                     int tnoption,
                                     string tcUserid,
                                     string tcClientstatus,
                                     string tcFormcode,
                                     string tdStartequestdate,
                                     string tdEndrequestdate,
                                     string tcpendingtoacopen,
                                     string tcCurrentstage);

      /// <summary>
      /// Same leading nine parameters as getEkycloginDetails, without the date range or stage
      /// filters.
      /// </summary>
      [OperationContract]
      string getEkycData(  string lcFirmNumber,
                                     string lcFinancialYear,
                                     string lcBranchId,
                                     string lcDataString,
                                     Int32 tnAngleselection,
                                     int tnoption,
                                     string tcUserid,
                                     string tcClientstatus,
                                     string tcFormcode);

     /// <summary>
     /// tcStatus is free text naming the new status for the form given by tcFormcode.
     /// </summary>
     [OperationContract]
    string Updateformstatus(string lcFirmNumber,
                     string lcFinancialYear,
                     string lcBranchId,
                     string lcDataString,
                     Int32 tnAngleselection,
                     string tcFormcode,
                     string tcStatus);

    /// <summary>
    /// Takes only the four context strings, like getBrokSchemeMaster.
    /// </summary>
    [OperationContract]
    string getAddresstype( string lcFirmNumber,
                       string lcFinancialYear,
                       string lcBranchId,
                       string lcDataString);
    /// <summary>
    /// Has the same five-string shape as getDocsubmission, getAnnualincome and getEducationcode,
    /// with the last string as the filter.
    /// </summary>
    [OperationContract]
    string getPoliticalconn( string lcFirmNumber,
                                   string lcFinancialYear,
                                   string lcBranchId,
                                   string lcDataString,
                                   string lcPoliticalconn);

    /// <summary>
    /// The filter is tcDocSubmissioncode. The same code travels as tcDocsubmissioncode in
    /// UpdateBankIncomeDetails.
    /// </summary>
    [OperationContract]
    string getDocsubmission( string lcFirmNumber,
                       string lcFinancialYear,
                       string lcBranchId,
                       string lcDataString,
                       string tcDocSubmissioncode);

    /// <summary>
    /// The filter is lcAicode, in the same five-string layout.
    /// </summary>
    [OperationContract]
    string getAnnualincome( string lcFirmNumber,
                       string lcFinancialYear,
                       string lcBranchId,
                       string lcDataString,
                       string lcAicode);

      /// <summary>
      /// The filter is lcEducationcode, in the same five-string layout.
      /// </summary>
      [OperationContract]
    string getEducationcode( string lcFirmNumber,
                       string lcFinancialYear,
                       string lcBranchId,
                       string lcDataString,
                       string lcEducationcode);


      /// <summary>
      /// Filtered by tcIntroducer. UpdateSegmentDPDetails sends the chosen value as
      /// tcIntroducercode.
      /// </summary>
      [OperationContract]
      string getIntroducerMaster( string lcFirmNumber,
                                     string lcFinancialYear,
                                     string lcBranchId,
                                     string lcDataString,
                                     string tcIntroducer);


      /// <summary>
      /// Takes the four context strings only and has no filter.
      /// </summary>
      [OperationContract]
      string getBrokSchemeMaster( string lcFirmNumber,
                                     string lcFinancialYear,
                                     string lcBranchId,
                                     string lcDataString);

            }

}
