namespace Model.Reports
{
    /// <summary>
    /// One row of the client holding report when it is fed a list (per-client PDF and digital
    /// output of BelmeRa.DAL.RptMobileClientHolding): the client and mailing columns that report
    /// reads from each row.
    /// </summary>
    public class ReportHoldingSC
    {
        public int INDEX { get; set; }
        public string CCLIENTBOID { get; set; }
        public string CCLIENTNAME { get; set; }
        public string CBRANCHCODE { get; set; }
        public int NFIRMNUMBER { get; set; }
        public string CFINANCIALYEAR { get; set; }
        public string CITPANNUMBERORIGINAL { get; set; }
        public string CEMAILADDRESSCC { get; set; }
        public string CEMAILADDRESSBCC { get; set; }
        public string CEMAILADDRESSORIGINAL { get; set; }
    }

    /// <summary>
    /// One row of the client transaction statement when it is fed a list
    /// (BelmeRa.DAL.MobileReport.RptMobileClientTransactionSt): the holding row columns plus the
    /// file name shown in the digital index.
    /// </summary>
    public class ReportTranSC : ReportHoldingSC
    {
        public string CFILENAME { get; set; }
    }

    /// <summary>
    /// One row of the client financial statement when it is fed a list
    /// (BelmeRa.DAL.MobileReport.RptMobileClientFinancialSt).
    /// </summary>
    public class ReportFinancialSC
    {
        public int INDEX { get; set; }
        public string CCLIENTBOID { get; set; }
        public string CCLIENTNAME { get; set; }
        public string CBRANCHCODE { get; set; }
        public int NFIRMNUMBER { get; set; }
        public string CFINANCIALYEAR { get; set; }
        public string CITPANNUMBER { get; set; }
        public string CFILENAME { get; set; }
        public string CEMAILADDRESS { get; set; }
        public string CEMAILADDRESSCC { get; set; }
        public string CEMAILADDRESSBCC { get; set; }
    }
}
