/*
 * Builds a printable KYC change form with DevExpress reporting, showing only the sections whose
 * update flag parameter is 1. Section data do not come from a bound data source: each section
 * arrives as one "~"-delimited string parameter. Each group header's BeforePrint handler splits
 * that string and copies fields into labels by fixed position. The caller assigns parameter values
 * first. Building the document then raises DataSourceDemanded, which sets group visibility. The
 * bands then print and their handlers fill the labels. A missing or too-short string leaves that
 * section's labels with whatever text they already had.
 */
using System;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.IO;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Parameters;
using System.Data.SqlClient;
using System.Drawing.Printing;


namespace ZendaDor.Reports
{
    public partial class ReKYC1 : SolvoRa.Report.ReportBase
    {
        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private PageHeaderBand PageHeader;
        private Parameter tcCompanyName;
        private GroupHeaderBand GroupBASICKYC;
        public XRLabel ctxtPANNumber;
        private XRControlStyle xrControlStyle1;
        private PageFooterBand PageFooter;
        public XRLabel xrLabel1;
        public XRLabel xrLabel2;
        public XRLabel tcClientcode1;
        public XRLabel xrLabel11;
        public XRLabel txtFatherSpouseName;
        public XRLabel xrLabel30;
        public XRLabel txtClientName;
        public XRLabel txtMoherName;
        public XRLabel xrLabel31;
        public XRLabel txtGender;
        public XRLabel xrLabel34;
        public XRLabel xrLabel35;
        public XRLabel txtResidentialStatus;
        public XRLabel xrLabel36;
        public XRLabel xrLabel38;
        public XRLabel txtClientNationality;
        public XRLabel txtMaritialStatus;
        public XRLabel txtOccupation;
        public XRLabel xrLabel46;
        public XRLabel txtAnnualIncome;
        public XRLabel xrLabel48;
        private Parameter tcClientcode;
        private Parameter tcMobile;
        private Parameter tcEmailaddress;
        private GroupHeaderBand GroupBANKDetails;
        public XRLabel xrLabel4;
        public XRLabel txtAccountNo;
        public XRLabel txtBankName;
        public XRLabel xrLabel76;
        public XRLabel xrLabel75;
        public XRLabel txtIFSCCode;
        public XRLabel xrLabel81;
        public XRLabel txtAccountType;
        public XRLabel xrLabel79;
        public XRLabel xrLabel83;
        public XRLabel txtMCRCode;
        public XRLabel xrLabel86;
        public XRLabel txtChequeName;
        public XRLabel txtBranchAddress;
        public XRLabel xrLabel87;
        private GroupHeaderBand GroupDEMATDetails;
        public XRLabel xrLabel89;
        public XRLabel xrLabel94;
        public XRLabel txtDPID;
        public XRLabel txtNameAsPerDemat;
        public XRLabel xrLabel8;
        public XRLabel txtDPCode;
        public XRLabel xrLabel91;
        public XRLabel xrLabel92;
        public XRLabel xrLabel93;
        private GroupHeaderBand GroupFATCADetails;
        public XRLabel xrLabel5;
        public XRLabel xrLabel101;
        public XRLabel xrLabel100;
        public XRLabel xrLabel99;
        public XRLabel txtFatcaNetWorth;
        public XRLabel xrLabel97;
        public XRLabel tdFatcaNetWorthDate;
        public XRLabel tcFatcaCityOfBirth;
        public XRLabel xrLabel106;
        public XRLabel tcFatcaCountryOfBirth;
        public XRLabel xrLabel104;
        public XRLabel xrLabel103;
        public XRLabel tcFatcaReidence;
        private GroupHeaderBand GroupFOOTER;
        public XRLabel xrLabel20;
        public XRLabel xrLabel21;
        public XRLabel xrLabel22;
        public XRLabel xrLabel42;
        public XRLabel ctxtPlaceInstalled;
        public XRLabel xrLabel43;
        public XRLabel dtxtInstalledDate;
        public XRLabel xrLabel23;
        public XRLabel xrLabel25;
        public XRLabel xrLabel24;
        public XRLabel xrLabel26;
        public XRLabel xrLabel27;
        public XRLabel xrLabel29;
        public XRLabel xrLabel28;
        private Parameter tcPannumber;
        /// <summary>
        /// These string parameters each carry one section's fields joined by "~". The handlers read
        /// fields by position and never by name, so the field order and count are the agreement
        /// with whatever code assigns them.
        /// </summary>
        private Parameter tcKYCstring;
        private Parameter tcFatcastring;
        private Parameter tcCorrAddressstring;
        private Parameter tcPfrAddressstring;
        private Parameter tcBankDetails;
        private Parameter tcDematDetails;
        private GroupHeaderBand GroupAddress;
        public XRLabel xrLabel3;
        public XRLabel xrLabel37;
        public XRLabel txtCorpAdd1;
        public XRLabel txtPerAdd1;
        public XRLabel txtPerAdd2;
        public XRLabel txtCorpAdd2;
        public XRLabel txtPerAdd3;
        public XRLabel txtCorpAdd3;
        public XRLabel xrLabel54;
        public XRLabel xrLabel55;
        public XRLabel xrLabel56;
        public XRLabel xrLabel57;
        public XRLabel txtCorpCity;
        public XRLabel txtCorpPinCode;
        public XRLabel txtCorpState;
        public XRLabel txtCorpCountry;
        public XRLabel xrLabel65;
        public XRLabel xrLabel64;
        public XRLabel xrLabel63;
        public XRLabel xrLabel62;
        public XRLabel txtPerCountry;
        public XRLabel txtPerState;
        public XRLabel txtPerPinCode;
        public XRLabel txtPerCity;
        private GroupHeaderBand GroupMobileEmail;
        public XRLabel xrLabel71;
        public XRLabel xrLabel72;
        public XRLabel xrLabel73;
        public XRLabel xrLabel74;
        public XRLabel xrLabel70;
        /// <summary>
        /// Update flags, one per section or sub-section. DematConf_DataSourceDemanded converts each
        /// to a short and shows the matching group only when the value is exactly 1; 0, 2 or any
        /// other number leaves it hidden.
        /// </summary>
        private Parameter tnUpdateKYC;
        private Parameter tnUpdateperaddress;
        private Parameter tnUpdateCorraddress;
        private Parameter tnUpadateFatca;
        private Parameter tnUpdateMobile;
        private Parameter tnUpdatEmail;
        private Parameter tnUpdateBank;
        private Parameter tnUpdateDemat;
        public XRLabel txtPerExpiryDate;
        public XRLabel xrLabel33;
        public XRLabel txtCorExpiryDate;
        public XRLabel xrLabel40;
        public XRLabel txtPerIssueDate;
        public XRLabel xrLabel17;
        public XRLabel txtCorIssueDate;
        public XRLabel xrLabel19;
        public XRLabel txtPerRefID;
        public XRLabel xrLabel13;
        public XRLabel txtCorRefID;
        public XRLabel xrLabel15;
        public XRLabel txtPerProff;
        public XRLabel xrLabel7;
        public XRLabel txtCorProff;
        public XRLabel xrLabel10;

        MemoryStream _logo = null;
        string loCompanyDetails = "";
        private IContainer components = null;

        public ReKYC1()
        {
            InitializeComponent();
            
            // With the parameter prompt switched off, nothing asks the user for values, so every
            // parameter read below must be set in code before the document is generated.
            base.RequestParameters = false;
            // Visibility is decided here rather than in BeforePrint, because bands must be hidden
            // or shown before the document is laid out.
            base.DataSourceDemanded += new EventHandler<EventArgs>(DematConf_DataSourceDemanded);
        }

        /// <summary>
        /// Exporting generates the document, which runs the visibility handler and the band
        /// handlers, so all parameters must already hold their values when this is called.
        /// </summary>
        public void ExportPdf(string FileName)
        {
            base.ExportToPdf(FileName);
        }

        #region methods
        /// <summary>
        /// Sets which group header bands appear, from the eight update flags. It runs each time the
        /// report asks for its data source, so the same instance can be regenerated with different
        /// flags.
        /// </summary>
        private void DematConf_DataSourceDemanded(object sender, EventArgs e)
        {
            // Every section is hidden first so that a group shown by an earlier run does not stay
            // visible when its flag is now 0. The footer group is the one section that is shown
            // every time.
            GroupBASICKYC.Visible = false;
            GroupAddress.Visible = false;
            GroupMobileEmail.Visible = false;
            GroupBANKDetails.Visible = false;
            GroupDEMATDetails.Visible = false;
            GroupFATCADetails.Visible = false;
            GroupFOOTER.Visible = true;

            // Convert.ToInt16 turns a null value into 0, which hides the section. A non-numeric
            // string throws FormatException, and a number outside the short range throws
            // OverflowException, which stops generation.
            short tnKYCUpdate = Convert.ToInt16(tnUpdateKYC.Value);
            short tnPerAddUpdate = Convert.ToInt16(tnUpdateperaddress.Value);
            short tnCorAddUpdate = Convert.ToInt16(tnUpdateCorraddress.Value);
            short tnFatcaUpdate = Convert.ToInt16(tnUpadateFatca.Value);
            short tnMobileUpdate = Convert.ToInt16(tnUpdateMobile.Value);
            short tnEmailUpdate = Convert.ToInt16(tnUpdatEmail.Value);
            short tnBankUpdate = Convert.ToInt16(tnUpdateBank.Value);
            short tnDematUpdate = Convert.ToInt16(tnUpdateDemat.Value);

            if (tnKYCUpdate == 1) GroupBASICKYC.Visible = true;
            // One group holds both the permanent and the correspondence address, so either flag
            // alone shows the whole group, with both address blocks in it.
            if (tnPerAddUpdate == 1) GroupAddress.Visible = true;
            if (tnCorAddUpdate == 1) GroupAddress.Visible = true;
            if (tnFatcaUpdate == 1) GroupFATCADetails.Visible = true;
            // Mobile and email share one group, so either flag being 1 shows it.
            if (tnMobileUpdate == 1) GroupMobileEmail.Visible = true;
            if (tnEmailUpdate == 1) GroupMobileEmail.Visible = true;
            if (tnBankUpdate == 1) GroupBANKDetails.Visible = true;
            if (tnDematUpdate == 1) GroupDEMATDetails.Visible = true;
        }
        private void xrLabel16_BeforePrint(object sender, PrintEventArgs e)
        {

        }
        private void xrLabel32_BeforePrint(object sender, PrintEventArgs e)
        {
        }
        #endregion 

        /// <summary>
        /// Fills the FATCA labels from tcFatcastring. Field 0 is never read; fields 1 to 5 hold
        /// residence, country of birth, city of birth, net worth and net worth date.
        /// </summary>
        private void GroupFATCADetails_BeforePrint(object sender, PrintEventArgs e)
        {
            string FatcaValue = Convert.ToString(tcFatcastring.Value);

            // StringSplitOptions.None keeps empty fields, so positions stay fixed: "A~~B" gives
            // ["A", "", "B"], length 3. A null parameter becomes "" through Convert.ToString,
            // which splits to a single empty field.
            string[] tcFatcaDetails = FatcaValue.Split(new string[] { "~" }, StringSplitOptions.None);

            // With fewer than 6 fields none of the labels is touched, so they keep their earlier
            // text rather than showing partial data.
            if (tcFatcaDetails.Length>=6)
            {
                tcFatcaReidence.Text = tcFatcaDetails[1];
                tcFatcaCountryOfBirth.Text = tcFatcaDetails[2];
                tcFatcaCityOfBirth.Text = tcFatcaDetails[3];
                double lnNetWorth;
                // The three-section format prints positives with grouping and two decimals, and
                // negatives with a leading minus. In a culture with comma grouping, "1234567.5"
                // prints "1,234,567.50", "-250" prints "-250.00", "0" prints blank, and "n/a"
                // fails to parse and is shown unchanged.
                txtFatcaNetWorth.Text = double.TryParse(tcFatcaDetails[4], out lnNetWorth) ? String.Format("{0:#,0.00;-#,0.00;''}", lnNetWorth) : tcFatcaDetails[4];
                tdFatcaNetWorthDate.Text = tcFatcaDetails[5];
            }
          
        }

        /// <summary>
        /// Fills the basic KYC labels from tcKYCstring. Only fields 0, 4 to 8, 11 to 13, 15 and 16
        /// are read; the rest are carried but ignored.
        /// </summary>
        private void GroupBASICKYC_BeforePrint(object sender, PrintEventArgs e)
        {
            string KYCString = Convert.ToString(tcKYCstring.Value);

            string[] tcKYCDetails = KYCString.Split(new string[] { "~" }, StringSplitOptions.None);

            // Field 16 is the highest index read, so at least 17 fields are needed. A shorter
            // string leaves every basic KYC label unchanged.
            if (tcKYCDetails.Length>=17)
            {
                 txtClientName.Text = tcKYCDetails[0];
               

                // Only the codes "R", "N" and "P" are mapped, and the comparison is
                // case-sensitive. Any other code, an empty one included, leaves the residential
                // status label with its existing text.
                if (tcKYCDetails[4] == "R")
                {
                    txtResidentialStatus.Text = "Resident Individual";
                }
                else if (tcKYCDetails[4] == "N")
                {
                    txtResidentialStatus.Text = "Non-Resident Individual";
                }
                else if (tcKYCDetails[4] == "P")
                {
                    txtResidentialStatus.Text = "Foreign National";
                }

                // A blank or whitespace field prints empty, "M" prints "Male" and "F" prints
                // "Female". Every other non-blank value prints "T".
                txtGender.Text = string.IsNullOrWhiteSpace(tcKYCDetails[5]) ? "" : (tcKYCDetails[5] == "M") ? "Male" : (tcKYCDetails[5] == "F") ? "Female" : "T";


                txtMaritialStatus.Text = tcKYCDetails[6];

                // Only the exact code "01" prints "Indian", so "1" or " 01" prints "Others". A
                // blank field prints empty.
                txtClientNationality.Text = !string.IsNullOrWhiteSpace(tcKYCDetails[8]) ? (tcKYCDetails[8] == "01" ? "Indian" : "Others") : "";

                // The two parts are always joined with a space, so two empty fields still produce
                // a single space, and an empty first part leaves a leading space.
                txtMoherName.Text = tcKYCDetails[12] + " " + tcKYCDetails[13];

                // The parts are joined field 11 first and then field 7, so the order follows those
                // indices and not their position in the string.
                txtFatherSpouseName.Text = tcKYCDetails[11] + " " + tcKYCDetails[7];

                txtOccupation.Text = tcKYCDetails[15];

                // A three-section format: zero income prints blank, and an empty or non-numeric
                // field prints as given.
                double lnAnnualIncome;
                txtAnnualIncome.Text = double.TryParse(tcKYCDetails[16], out lnAnnualIncome) ? String.Format("{0:#,0.00;#,0.00;''}", lnAnnualIncome) : tcKYCDetails[16];
            }
        }

        /// <summary>
        /// Fills both address blocks in the shared address group. The correspondence string and the
        /// permanent string are parsed independently, so one block can be filled while the other
        /// keeps its old text.
        /// </summary>
        private void GroupAddress_BeforePrint(object sender, PrintEventArgs e)
        {
          
            string CorrAddress = Convert.ToString(tcCorrAddressstring.Value);

            string[] tcCorrAddressDetails = CorrAddress.Split(new string[] { "~" }, StringSplitOptions.None);

            // Field 10 is the last index read, so 11 fields are needed. For example,
            // "L1~L2~L3~City~400001~State~Country~02~REF~D1~D2" fills every correspondence label
            // and shows "Driving License".
            if (tcCorrAddressDetails.Length>=11)
            {
                txtCorpAdd1.Text = tcCorrAddressDetails[0];
                txtCorpAdd2.Text = tcCorrAddressDetails[1];
                txtCorpAdd3.Text = tcCorrAddressDetails[2];
                txtCorpCity.Text = tcCorrAddressDetails[3];
                txtCorpPinCode.Text = tcCorrAddressDetails[4];
                txtCorpState.Text = tcCorrAddressDetails[5];
                txtCorpCountry.Text = tcCorrAddressDetails[6];

                // Maps the proof code to its printed name with an exact string match. Codes 15 to
                // 30, unpadded forms such as "1", and blanks match no case, so the proof label
                // keeps its previous text.
                switch (tcCorrAddressDetails[7])
                {
                    case "01": txtCorProff.Text = "Passport"; break;
                    case "02": txtCorProff.Text = "Driving License"; break;
                    case "03": txtCorProff.Text = "Latest Bank Passbook"; break;
                    case "04": txtCorProff.Text = "Latest Bank Account Statement"; break;
                    case "05": txtCorProff.Text = "Latest Demat Account Statement"; break;
                    case "06": txtCorProff.Text = "Voter Identity Card"; break;
                    case "07": txtCorProff.Text = "Ration Card"; break;
                    case "08": txtCorProff.Text = "Regd Lease/Sale Agreement of Residence"; break;
                    case "09": txtCorProff.Text = "Telephone Bill"; break;
                    case "10": txtCorProff.Text = "Electricity Bill"; break;
                    case "11": txtCorProff.Text = "Gas Bill"; break;
                    case "12": txtCorProff.Text = "Registration Certificate issued under Shops and Establishments Act"; break;
                    case "13": txtCorProff.Text = "Flat Maintenance Bill"; break;
                    case "14": txtCorProff.Text = "Insurance copy"; break;
                    case "31": txtCorProff.Text = "Aadhar Card"; break;

                }

                txtCorRefID.Text = tcCorrAddressDetails[8];
                txtCorIssueDate.Text = tcCorrAddressDetails[9];
                txtCorExpiryDate.Text = tcCorrAddressDetails[10];
            }
            
            // Same field layout and the same 11-field minimum as the correspondence string, read
            // from its own parameter.
            string PerAddress = Convert.ToString(tcPfrAddressstring.Value);
            string[] tcPerAddressDetails = PerAddress.Split(new string[] { "~" }, StringSplitOptions.None);

             if (tcPerAddressDetails.Length>=11)
            {
                txtPerAdd1.Text = tcPerAddressDetails[0];
                txtPerAdd2.Text = tcPerAddressDetails[1];
                txtPerAdd3.Text = tcPerAddressDetails[2];
                txtPerCity.Text = tcPerAddressDetails[3];
                txtPerPinCode.Text = tcPerAddressDetails[4];
                txtPerState.Text = tcPerAddressDetails[5];
                txtPerCountry.Text = tcPerAddressDetails[6];


                // Uses the same code list as the correspondence switch; a change to one list has
                // to be repeated here for the two blocks to agree.
                switch (tcPerAddressDetails[7])
                {
                    case "01": txtPerProff.Text = "Passport"; break;
                    case "02": txtPerProff.Text = "Driving License"; break;
                    case "03": txtPerProff.Text = "Latest Bank Passbook"; break;
                    case "04": txtPerProff.Text = "Latest Bank Account Statement"; break;
                    case "05": txtPerProff.Text = "Latest Demat Account Statement"; break;
                    case "06": txtPerProff.Text = "Voter Identity Card"; break;
                    case "07": txtPerProff.Text = "Ration Card"; break;
                    case "08": txtPerProff.Text = "Regd Lease/Sale Agreement of Residence"; break;
                    case "09": txtPerProff.Text = "Telephone Bill"; break;
                    case "10": txtPerProff.Text = "Electricity Bill"; break;
                    case "11": txtPerProff.Text = "Gas Bill"; break;
                    case "12": txtPerProff.Text = "Registration Certificate issued under Shops and Establishments Act"; break;
                    case "13": txtPerProff.Text = "Flat Maintenance Bill"; break;
                    case "14": txtPerProff.Text = "Insurance copy"; break;
                    case "31": txtPerProff.Text = "Aadhar Card"; break;

                }

                txtPerRefID.Text = tcPerAddressDetails[8];
                txtPerIssueDate.Text = tcPerAddressDetails[9];
                txtPerExpiryDate.Text = tcPerAddressDetails[10];
            }
        }

        /// <summary>
        /// Fills the bank labels from tcBankDetails. Field 0 is skipped and fields 1 to 7 are read,
        /// so at least 8 fields are needed or none of the labels change.
        /// </summary>
        private void GroupBANKDetails_BeforePrint(object sender, PrintEventArgs e)
        {
           
            string BankDetails = Convert.ToString(tcBankDetails.Value);

            string[] tcBankDetailsDetails = BankDetails.Split(new string[] { "~" }, StringSplitOptions.None);

            if (tcBankDetailsDetails.Length>=8)
            {
                txtBankName.Text = tcBankDetailsDetails[1];
                txtMCRCode.Text = tcBankDetailsDetails[2];
                txtIFSCCode.Text = tcBankDetailsDetails[3];
                txtBranchAddress.Text = tcBankDetailsDetails[4];
                txtAccountNo.Text = tcBankDetailsDetails[5];
                txtAccountType.Text = tcBankDetailsDetails[6];
                txtChequeName.Text = tcBankDetailsDetails[7];
            }

        }

        /// <summary>
        /// Fills the demat labels from the first three "~"-separated fields. A string with fewer
        /// than 3 fields, including a null parameter, leaves them unchanged.
        /// </summary>
        private void GroupDEMATDetails_BeforePrint(object sender, PrintEventArgs e)
        {
  
            string DematDetails = Convert.ToString(tcDematDetails.Value);

            string[] tcDematDetailsDetails = DematDetails.Split(new string[] { "~" }, StringSplitOptions.None);

            if (tcDematDetailsDetails.Length>=3)
            {
                txtDPCode.Text = tcDematDetailsDetails[0];
                txtDPID.Text = tcDematDetailsDetails[1];
                txtNameAsPerDemat.Text = tcDematDetailsDetails[2];
            }
        }

        /// <summary>
        /// Disposes the designer component container only on an explicit Dispose call, then lets
        /// the base report release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
