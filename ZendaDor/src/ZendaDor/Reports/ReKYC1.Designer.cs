namespace ZendaDor.Reports
{
    partial class ReKYC1
    {
        /// <summary>
        /// The report came without its designer part. This plainest one creates the bands,
        /// controls and styles its code uses (the layout is set in code) and registers the parameters
        /// that its code and its callers look up by name.
        /// </summary>
        private void InitializeComponent()
        {
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            this.tcCompanyName = new DevExpress.XtraReports.Parameters.Parameter();
            this.GroupBASICKYC = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.ctxtPANNumber = new DevExpress.XtraReports.UI.XRLabel();
            this.xrControlStyle1 = new DevExpress.XtraReports.UI.XRControlStyle();
            this.PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
            this.xrLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel2 = new DevExpress.XtraReports.UI.XRLabel();
            this.tcClientcode1 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel11 = new DevExpress.XtraReports.UI.XRLabel();
            this.txtFatherSpouseName = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel30 = new DevExpress.XtraReports.UI.XRLabel();
            this.txtClientName = new DevExpress.XtraReports.UI.XRLabel();
            this.txtMoherName = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel31 = new DevExpress.XtraReports.UI.XRLabel();
            this.txtGender = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel34 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel35 = new DevExpress.XtraReports.UI.XRLabel();
            this.txtResidentialStatus = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel36 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel38 = new DevExpress.XtraReports.UI.XRLabel();
            this.txtClientNationality = new DevExpress.XtraReports.UI.XRLabel();
            this.txtMaritialStatus = new DevExpress.XtraReports.UI.XRLabel();
            this.txtOccupation = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel46 = new DevExpress.XtraReports.UI.XRLabel();
            this.txtAnnualIncome = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel48 = new DevExpress.XtraReports.UI.XRLabel();
            this.tcClientcode = new DevExpress.XtraReports.Parameters.Parameter();
            this.tcMobile = new DevExpress.XtraReports.Parameters.Parameter();
            this.tcEmailaddress = new DevExpress.XtraReports.Parameters.Parameter();
            this.GroupBANKDetails = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.xrLabel4 = new DevExpress.XtraReports.UI.XRLabel();
            this.txtAccountNo = new DevExpress.XtraReports.UI.XRLabel();
            this.txtBankName = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel76 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel75 = new DevExpress.XtraReports.UI.XRLabel();
            this.txtIFSCCode = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel81 = new DevExpress.XtraReports.UI.XRLabel();
            this.txtAccountType = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel79 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel83 = new DevExpress.XtraReports.UI.XRLabel();
            this.txtMCRCode = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel86 = new DevExpress.XtraReports.UI.XRLabel();
            this.txtChequeName = new DevExpress.XtraReports.UI.XRLabel();
            this.txtBranchAddress = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel87 = new DevExpress.XtraReports.UI.XRLabel();
            this.GroupDEMATDetails = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.xrLabel89 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel94 = new DevExpress.XtraReports.UI.XRLabel();
            this.txtDPID = new DevExpress.XtraReports.UI.XRLabel();
            this.txtNameAsPerDemat = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel8 = new DevExpress.XtraReports.UI.XRLabel();
            this.txtDPCode = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel91 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel92 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel93 = new DevExpress.XtraReports.UI.XRLabel();
            this.GroupFATCADetails = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.xrLabel5 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel101 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel100 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel99 = new DevExpress.XtraReports.UI.XRLabel();
            this.txtFatcaNetWorth = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel97 = new DevExpress.XtraReports.UI.XRLabel();
            this.tdFatcaNetWorthDate = new DevExpress.XtraReports.UI.XRLabel();
            this.tcFatcaCityOfBirth = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel106 = new DevExpress.XtraReports.UI.XRLabel();
            this.tcFatcaCountryOfBirth = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel104 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel103 = new DevExpress.XtraReports.UI.XRLabel();
            this.tcFatcaReidence = new DevExpress.XtraReports.UI.XRLabel();
            this.GroupFOOTER = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.xrLabel20 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel21 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel22 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel42 = new DevExpress.XtraReports.UI.XRLabel();
            this.ctxtPlaceInstalled = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel43 = new DevExpress.XtraReports.UI.XRLabel();
            this.dtxtInstalledDate = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel23 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel25 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel24 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel26 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel27 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel29 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel28 = new DevExpress.XtraReports.UI.XRLabel();
            this.tcPannumber = new DevExpress.XtraReports.Parameters.Parameter();
            this.tcKYCstring = new DevExpress.XtraReports.Parameters.Parameter();
            this.tcFatcastring = new DevExpress.XtraReports.Parameters.Parameter();
            this.tcCorrAddressstring = new DevExpress.XtraReports.Parameters.Parameter();
            this.tcPfrAddressstring = new DevExpress.XtraReports.Parameters.Parameter();
            this.tcBankDetails = new DevExpress.XtraReports.Parameters.Parameter();
            this.tcDematDetails = new DevExpress.XtraReports.Parameters.Parameter();
            this.GroupAddress = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.xrLabel3 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel37 = new DevExpress.XtraReports.UI.XRLabel();
            this.txtCorpAdd1 = new DevExpress.XtraReports.UI.XRLabel();
            this.txtPerAdd1 = new DevExpress.XtraReports.UI.XRLabel();
            this.txtPerAdd2 = new DevExpress.XtraReports.UI.XRLabel();
            this.txtCorpAdd2 = new DevExpress.XtraReports.UI.XRLabel();
            this.txtPerAdd3 = new DevExpress.XtraReports.UI.XRLabel();
            this.txtCorpAdd3 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel54 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel55 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel56 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel57 = new DevExpress.XtraReports.UI.XRLabel();
            this.txtCorpCity = new DevExpress.XtraReports.UI.XRLabel();
            this.txtCorpPinCode = new DevExpress.XtraReports.UI.XRLabel();
            this.txtCorpState = new DevExpress.XtraReports.UI.XRLabel();
            this.txtCorpCountry = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel65 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel64 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel63 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel62 = new DevExpress.XtraReports.UI.XRLabel();
            this.txtPerCountry = new DevExpress.XtraReports.UI.XRLabel();
            this.txtPerState = new DevExpress.XtraReports.UI.XRLabel();
            this.txtPerPinCode = new DevExpress.XtraReports.UI.XRLabel();
            this.txtPerCity = new DevExpress.XtraReports.UI.XRLabel();
            this.GroupMobileEmail = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.xrLabel71 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel72 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel73 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel74 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel70 = new DevExpress.XtraReports.UI.XRLabel();
            this.tnUpdateKYC = new DevExpress.XtraReports.Parameters.Parameter();
            this.tnUpdateperaddress = new DevExpress.XtraReports.Parameters.Parameter();
            this.tnUpdateCorraddress = new DevExpress.XtraReports.Parameters.Parameter();
            this.tnUpadateFatca = new DevExpress.XtraReports.Parameters.Parameter();
            this.tnUpdateMobile = new DevExpress.XtraReports.Parameters.Parameter();
            this.tnUpdatEmail = new DevExpress.XtraReports.Parameters.Parameter();
            this.tnUpdateBank = new DevExpress.XtraReports.Parameters.Parameter();
            this.tnUpdateDemat = new DevExpress.XtraReports.Parameters.Parameter();
            this.txtPerExpiryDate = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel33 = new DevExpress.XtraReports.UI.XRLabel();
            this.txtCorExpiryDate = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel40 = new DevExpress.XtraReports.UI.XRLabel();
            this.txtPerIssueDate = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel17 = new DevExpress.XtraReports.UI.XRLabel();
            this.txtCorIssueDate = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel19 = new DevExpress.XtraReports.UI.XRLabel();
            this.txtPerRefID = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel13 = new DevExpress.XtraReports.UI.XRLabel();
            this.txtCorRefID = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel15 = new DevExpress.XtraReports.UI.XRLabel();
            this.txtPerProff = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel7 = new DevExpress.XtraReports.UI.XRLabel();
            this.txtCorProff = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel10 = new DevExpress.XtraReports.UI.XRLabel();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.tcCompanyName.Name = "tcCompanyName";
            this.tcClientcode.Name = "tcClientcode";
            this.tcMobile.Name = "tcMobile";
            this.tcEmailaddress.Name = "tcEmailaddress";
            this.tcPannumber.Name = "tcPannumber";
            this.tcKYCstring.Name = "tcKYCstring";
            this.tcFatcastring.Name = "tcFatcastring";
            this.tcCorrAddressstring.Name = "tcCorrAddressstring";
            this.tcPfrAddressstring.Name = "tcPfrAddressstring";
            this.tcBankDetails.Name = "tcBankDetails";
            this.tcDematDetails.Name = "tcDematDetails";
            this.tnUpdateKYC.Name = "tnUpdateKYC";
            this.tnUpdateKYC.Type = typeof(int);
            this.tnUpdateperaddress.Name = "tnUpdateperaddress";
            this.tnUpdateperaddress.Type = typeof(int);
            this.tnUpdateCorraddress.Name = "tnUpdateCorraddress";
            this.tnUpdateCorraddress.Type = typeof(int);
            this.tnUpadateFatca.Name = "tnUpadateFatca";
            this.tnUpadateFatca.Type = typeof(int);
            this.tnUpdateMobile.Name = "tnUpdateMobile";
            this.tnUpdateMobile.Type = typeof(int);
            this.tnUpdatEmail.Name = "tnUpdatEmail";
            this.tnUpdatEmail.Type = typeof(int);
            this.tnUpdateBank.Name = "tnUpdateBank";
            this.tnUpdateBank.Type = typeof(int);
            this.tnUpdateDemat.Name = "tnUpdateDemat";
            this.tnUpdateDemat.Type = typeof(int);
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.TopMargin,
            this.PageHeader,
            this.GroupBASICKYC,
            this.GroupBANKDetails,
            this.GroupDEMATDetails,
            this.GroupFATCADetails,
            this.GroupFOOTER,
            this.GroupAddress,
            this.GroupMobileEmail,
            this.Detail,
            this.PageFooter,
            this.BottomMargin});
            this.xrControlStyle1.Name = "xrControlStyle1";
            this.StyleSheet.AddRange(new DevExpress.XtraReports.UI.XRControlStyle[] {
            this.xrControlStyle1});
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.tcCompanyName,
            this.tcClientcode,
            this.tcMobile,
            this.tcEmailaddress,
            this.tcPannumber,
            this.tcKYCstring,
            this.tcFatcastring,
            this.tcCorrAddressstring,
            this.tcPfrAddressstring,
            this.tcBankDetails,
            this.tcDematDetails,
            this.tnUpdateKYC,
            this.tnUpdateperaddress,
            this.tnUpdateCorraddress,
            this.tnUpadateFatca,
            this.tnUpdateMobile,
            this.tnUpdatEmail,
            this.tnUpdateBank,
            this.tnUpdateDemat});
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
