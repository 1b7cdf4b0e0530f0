namespace BelmeRa.DAL.MobileReport
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.IO;
    using System.Linq;
    using Model;
    using Model.Authentication;
    using Model.Reports;
    using DevExpress.XtraPrinting;
    using DevExpress.XtraReports.UI;
    using DevExpress.XtraReports.Parameters;

    public class RptMobileClientFinancialSt : DevExpress.XtraReports.UI.XtraReport
    {
        private List<ReportFinancialSC> _FinancialStList;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.XRTable xrTable2;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow13;
        private DevExpress.XtraReports.UI.XRTableCell xrFinanceStDate1;
        private DevExpress.XtraReports.UI.XRTableCell xrFinanceStMode1;
        private DevExpress.XtraReports.UI.XRTableCell xrFinanceStVoucher1;
        private DevExpress.XtraReports.UI.XRTableCell xrFinanceStCheque1;
        private DevExpress.XtraReports.UI.XRTableCell xrFinanceStNarr1;
        private DevExpress.XtraReports.UI.XRTableCell xrFinanceStDrAmt1;
        private DevExpress.XtraReports.UI.XRTableCell xrFinanceStCrAmt1;
        private DevExpress.XtraReports.UI.XRTableCell xrFinalCrDr;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.XRLine xrLine2;
        private DevExpress.XtraReports.UI.XRPictureBox lblnLogo;
        private DevExpress.XtraReports.UI.XRLabel xrLabel7;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupFinanceStClientId;
        private DevExpress.XtraReports.UI.XRTable xrTable1;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow2;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell1;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell2;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell3;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell4;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell5;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell6;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell7;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell9;
        private DevExpress.XtraReports.UI.GroupFooterBand GroupFooter1;
        private DevExpress.XtraReports.UI.XRTable xrTable11;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow11;
        private DevExpress.XtraReports.UI.XRTableCell txtCarryForward;
        private DevExpress.XtraReports.UI.XRTableCell TxtDr;
        private DevExpress.XtraReports.UI.XRTableCell TxtCr;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell28;
        private DevExpress.XtraReports.UI.XRTable xrTable5;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow4;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell11;
        private DevExpress.XtraReports.UI.XRTableCell xrFinanceStSumDrAmt1;
        private DevExpress.XtraReports.UI.XRTableCell xrFinanceStSumCrAmt1;
        private DevExpress.XtraReports.UI.XRTableCell xrFinalBalance;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader1;
        private DevExpress.XtraReports.UI.XRTable xrTable13;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow18;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell30;
        private DevExpress.XtraReports.UI.XRTable xrTable10;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow17;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell12;
        private DevExpress.XtraReports.UI.XRTable xrTable7;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow1;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell8;
        private DevExpress.XtraReports.UI.XRLine xrLine1;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader2;
        private DevExpress.XtraReports.UI.XRTable xrTable4;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow5;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell42;
        private DevExpress.XtraReports.UI.XRTableCell xrFinanceStClientName1;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell33;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell36;
        private DevExpress.XtraReports.UI.XRTable xrTable12;
        private XRTableRow xrTableRow28;
        private XRTableCell xrTableCell25;
        private XRTableCell xrTableCell26;
        private XRTableCell xrTableCell34;
        private XRTableCell xrTableCell27;
        private GroupHeaderBand GroupHeader4;
        private XRTable xrTable3;
        private XRTableRow xrTableRow6;
        private XRTableCell xrTableCell14;
        private XRTableCell xrTableCell15;
        private XRTableCell xrTableCell54;
        private XRTableCell xrTableCell68;
        private XRTableRow xrTableRow9;
        private XRTableCell xrTableCell20;
        private XRTableCell xrTableCell21;
        private XRTableCell xrTableCell61;
        private XRTableCell xrTableCell69;
        private XRTableRow xrTableRow10;
        private XRTableCell xrTableCell22;
        private XRTableCell xrTableCell23;
        private XRTableCell xrTableCell63;
        private XRTableCell xrTableCell70;
        private XRTableRow xrTableRow8;
        private XRTableCell xrTableCell18;
        private XRTableCell xrTableCell37;
        private XRTableCell xrTableCell35;
        private XRTableCell xrTableCell19;
        private XRTableRow xrTableRow7;
        private XRTableCell xrTableCell24;
        private XRTableCell xrTableCell17;
        private XRTableCell xrTableCell16;
        private XRTableCell xrTableCell41;
        private XRTableRow xrTableRow12;
        private XRTableCell lblBranch;
        private XRTableCell xrBranch;
        private XRTableCell lblFamily;
        private XRTableCell xrFamily;
        private XRTable xrTable6;
        private XRTableRow xrTableRow16;
        private XRTableCell xrTableCell31;
        private XRTableRow xrTableRow15;
        private XRTableCell xrTableCell13;
        private XRTableRow xrTableRow14;
        private XRTableCell xrTableCell10;
        private GroupFooterBand GroupFooter2;
        private XRTable xrTable9;
        private XRTableRow xrTableRow20;
        private XRTableCell xrTableCell47;
        private XRTableCell xrTableCell49;
        private XRTableRow xrTableRow23;
        private XRTableCell xrTableCell56;
        private XRTableCell xrTableCell59;
        private XRTableCell xrTableCell58;
        private XRTableCell xrTableCell51;
        private XRTableRow xrTableRow21;
        private XRTableCell xrTableCell50;
        private XRTableCell xrTableCell52;
        private XRTableRow xrTableRow22;
        private XRTableCell xrTableCell53;
        private XRTableCell xrTableCell62;
        private XRTableCell xrTableCell55;
        private XRTableCell xrTableCell57;
        private XRTable xrTable8;
        private XRTableRow xrTableRow19;
        private XRTableCell xrTableCell46;
        private XRTableRow xrTableRow3;
        private XRTableCell xrTableCell29;
        private XRLabel xrlblFinanceStfoot;
        private PageFooterBand PageFooter;
        private XRLabel xrlblRunDateHd;
        private XRPageInfo xrPageInfodate;
        private XRLabel xrlblRunTimeHd;
        private XRPageInfo xrPageInfotime;
        private XRLabel xrlblpageHd;
        private XRPageInfo xrPageInfopageno;
        private XRControlStyle AlternetRow;
        private XRControlStyle DescriptionDetails;
        private XRControlStyle DescriptionHeader;
        private XRControlStyle EvenRow;
        private XRControlStyle FooterStyle;
        private XRControlStyle GRoupHeader;
        private XRControlStyle HeaderStyle;
        private Parameter pcCompanyAddr1;
        private Parameter pcCompanyAddr2;
        private Parameter pcCompanyAddr3;
        private Parameter pcStRegNo;
        private Parameter pcStRegDate;
        private Parameter p_cCompanyfoot;

        private Parameter pbPageBreak;
        private Parameter pcFromdate;
        private Parameter pcTodate;
        private Parameter pcSpecialnote;
        private Parameter pccompanypan;
        private Parameter pcCompanyName;
        private Parameter pcPreprinted;
        private Parameter pnPreprintedLine;
        private Parameter FileName;
        private Parameter pcCompanyCitystatepin;
        private Parameter pcCompanytelfaxmail;
        private Parameter pnSortorder;
        private Parameter PrintBranchName;
        private Parameter PrintFamilyName;
        private Parameter ReportPDFPassword;
        private Parameter pbRundate;
        private Parameter FilePath;
        private Parameter QueryParameters;
        private Parameter EmailParam;
        private Parameter pReportOutput;
        private UserSC CurrUserObj { get; set; }
        private Parameter pISCLIENTWISEPDF;

        MemoryStream mLogo = null;
        string mFilepath=string.Empty;
        XtraReport mXtraReport = null;

        private System.ComponentModel.IContainer components = null;

        public RptMobileClientFinancialSt()
        {
            InitializeComponent();
        }
        public RptMobileClientFinancialSt(MemoryStream vLogo, string lcfilepath = " ")
        {
            InitializeComponent();
            mLogo = vLogo;
            mFilepath = lcfilepath;
        }
    


        #region Methods

        public override void CreateDocument(bool buildPagesInBackground)
        {
            try
            {
                var eParam = Parameters["QueryParameters"].Value as FinancialSC;

                mXtraReport = this;

                lblnLogo.Image = null;

                if (Convert.ToString(Parameters["pcPreprinted"].Value) == "N")
                {
                    if (mLogo != null)
                        lblnLogo.Image = Image.FromStream(mLogo);
                }
                else
                {
                    pcCompanyAddr1.Value = string.Empty;
                    pcCompanyAddr2.Value = string.Empty;
                    pcCompanyAddr3.Value = string.Empty;
                    pcCompanyCitystatepin.Value = string.Empty;
                    pcStRegDate.Value = string.Empty;
                    pcStRegNo.Value = string.Empty;
                    pcCompanyName.Value = string.Empty;
                    pcStRegDate.Value = string.Empty;
                    pcStRegNo.Value = string.Empty;
                    pcCompanytelfaxmail.Value = string.Empty;

                    xrLine2.Visible = false;
                    lblnLogo.ImageUrl = null;

                    if (Convert.ToInt32(Parameters["pnPreprintedLine"].Value) > 0)
                        TopMargin.HeightF = Convert.ToInt32(Parameters["pnPreprintedLine"].Value);
                }

                //Rundate
                if (!Convert.ToBoolean(Parameters["pbRundate"].Value))
                {
                    xrlblRunDateHd.Text = string.Empty;
                    xrPageInfodate.Visible = false;
                    xrlblRunTimeHd.Text = string.Empty;
                    xrPageInfotime.Visible = false;
                }

                //Print BranchName
                if (Parameters["PrintBranchName"].Value.ToString() == "N")
                {
                    lblBranch.Visible = false;
                    xrBranch.Visible = false;
                }

                // Print Family Name
                if (Parameters["PrintFamilyName"].Value.ToString() == "N")
                {
                    lblFamily.Visible = false;
                    xrFamily.Visible = false;
                }

                Sort(Convert.ToInt32(Parameters["pnSortorder"].Value));

                this.txtCarryForward.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.txtCarryForward_BeforePrint);

                if (Parameters["pReportOutput"].Value.ToString() == "XLS")
                {
                    string FileName = string.Format("{0}\\{1}.xls", FilePath.Value, this.FileName.Value);
                    this.ExportToXls(FileName);
                }
                if (Parameters["pReportOutput"].Value.ToString() == "PDF")
                {
                    if (!Convert.ToBoolean(Parameters["pISCLIENTWISEPDF"].Value))
                    {
                        string FileName = string.Format("{0}\\{1}.pdf", FilePath.Value, this.FileName.Value);
                        this.ExportToPdf(FileName);
                    }
                    else
                    {
                        _FinancialStList = DataSource as List<ReportFinancialSC>;

                        string FilePath = Convert.ToString(Parameters["FilePath"].Value);
                        string FileName = Convert.ToString(this.FileName.Value);

                        List<ReportFinancialSC> lstSc = _FinancialStList.OrderBy(p => p.INDEX)
                                                                        .GroupBy(p => p.CCLIENTBOID)
                                                                        .Select(t => t.First())
                                                                        .ToList();


                        foreach (var item in lstSc)
                        {
                            var data = _FinancialStList.Where(p => p.CCLIENTBOID == item.CCLIENTBOID).ToList();
                            if (data != null && data.Count > 0)
                            {
                                DataSource = null;
                                DataMember = null;
                                DataSource = data;

                                string lcFileName = string.Format("{0}\\{1}F.pdf", FilePath, item.CCLIENTBOID);
                                this.ExportToPdf(lcFileName);
                                RptMobileClientFinancialSt.WriteFileForDigital(lcFileName, FileName, FilePath + "\\");
                                Pages.Clear();
                            }

                        }
                        DataSource = _FinancialStList;


                      }

                }

                else if (Parameters["pReportOutput"].Value.ToString() == "Digital")
                {
                        CreateDigitalFile();
                }

                else if (Parameters["pReportOutput"].Value.ToString() == "Email")
                {
                    base.CreateDocument(buildPagesInBackground);
                }



                if (Parameters["pReportOutput"].Value.ToString() == "Preview")
                {
                    base.CreateDocument(buildPagesInBackground);
                }
            }
           
            catch (CustomException ex)
            {
                throw new CustomException(ex);
            }
            catch (Exception ex)
            {
                throw new CustomException(ex);
            }
        }

        private void Sort(int vSortOrder)
        {
            switch (vSortOrder)
            {
                case 0:
                    GroupHeader1.GroupFields.Clear();
                    var groupField1 = new DevExpress.XtraReports.UI.GroupField("cclientname");
                    GroupHeader1.GroupFields.Add(groupField1);
                    DevExpress.XtraReports.UI.GroupField groupField2 = new DevExpress.XtraReports.UI.GroupField("cclientboid");
                    GroupHeader1.GroupFields.Add(groupField2);
                    break;
                case 1:
                    GroupHeader1.GroupFields.Clear();
                    var groupField3 = new DevExpress.XtraReports.UI.GroupField("cclientboid");
                    GroupHeader1.GroupFields.Add(groupField3);
                    break;
                default:
                    GroupHeader1.GroupFields.Clear();
                    var groupField7 = new DevExpress.XtraReports.UI.GroupField("cclientboid");
                    GroupHeader1.GroupFields.Add(groupField7);
                    break;

            }
        }
        private void CreateDigitalFile()
        {
            try
            {
                List<string> lstDigitalFiles = new List<string>();

                string FilePath = Convert.ToString(Parameters["FilePath"].Value);
                _FinancialStList = DataSource as List<ReportFinancialSC>;

                List<ReportFinancialSC> lstSc = _FinancialStList.OrderBy(p => p.INDEX)
                                                                .GroupBy(p => p.CCLIENTBOID)
                                                                .Select(t => t.First())
                                                                .ToList();

                string FileName = string.Format("DG{0:ddMMyy_hhmmssff}", DateTime.Now);
                lstDigitalFiles.Add(FileName + ".txt");


                foreach (var item in lstSc)
                {
                    var data = _FinancialStList.Where(p => p.CCLIENTBOID == item.CCLIENTBOID).ToList();
                    if (data != null && data.Count > 0)
                    {
                        DataSource = null;
                        DataMember = null;
                        DataSource = data;

                        var PdfPassword = string.Empty;
                        string FnFileName = string.Empty;
                        string DestinationFNFileName = string.Format("{0}\\{1}F.{2}", FilePath, item.CCLIENTBOID, "PDF".ToLowerInvariant());
                        DestinationFNFileName = DestinationFNFileName.Replace("\\\\", "\\");

                        lstDigitalFiles.Add(string.Format("{0}F.{1}", item.CCLIENTBOID, "PDF".ToLowerInvariant()));

                        var DestinationHFilePath = string.Format("{0}\\{1}H.{2}", mFilepath, item.CCLIENTBOID, "PDF".ToLowerInvariant());

                        DevExpress.XtraPrinting.PdfExportOptions _PdfExportOptions = ExportOptions.Pdf;
                        _PdfExportOptions.PasswordSecurityOptions.OpenPassword = string.Empty;

                        if (Convert.ToInt32(Parameters["ReportPDFPassword"].Value) != 0)
                        {
                            if (Convert.ToInt32(Parameters["ReportPDFPassword"].Value) == 1)
                                PdfPassword = item.CCLIENTBOID;
                            else if (Convert.ToInt32(Parameters["ReportPDFPassword"].Value) == 2)
                                _PdfExportOptions = null;
                            else if (Convert.ToInt32(Parameters["ReportPDFPassword"].Value) == 3)
                                PdfPassword = item.CITPANNUMBER;

                            if (!string.IsNullOrEmpty(PdfPassword))
                                _PdfExportOptions.PasswordSecurityOptions.OpenPassword = PdfPassword;
                        }


                        XtraReport report = this;
                        CreateDigitalSignature(report, DestinationFNFileName, "PDF", _PdfExportOptions, data);


                        //---Write content for Cover file digital
                        var fileContent = string.Empty;
                        fileContent = string.Format("\"{0}\"~\"{1}\"~\"{2}\"~", Convert.ToString(item.NFIRMNUMBER).Trim(), item.CFINANCIALYEAR, item.CCLIENTBOID);

                        fileContent = string.Format("{0}\"{1}\"~\"CL-FinStmt\"~\"{2}\"~\" \"~\" \"~ ~", fileContent, item.CCLIENTNAME.Trim(), DateTime.Now.ToString("dd/MM/yyyy"));
                        fileContent = string.Format("{0}\"{1}\"~\"{2}\"~\" \"~\"{3}\"~", fileContent, DestinationHFilePath, item.CFILENAME, item.CEMAILADDRESSCC.Trim());

                        fileContent = string.Format("{0}\"{1}\"~\"{2}\"~1~\"{3}\"~\"{4}\"", fileContent, item.CEMAILADDRESSBCC.Trim(), item.CEMAILADDRESS.Trim(), item.CITPANNUMBER, item.CBRANCHCODE);


                        WriteFileForDigital(fileContent, FileName, FilePath + "\\", null);


                    }

                }

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        public static void CreateDigitalSignature(XtraReport report, string FileName, string Reportoutput, DevExpress.XtraPrinting.PdfExportOptions vPdfExportOptions, object vDataSource)
        {
            report.DataSource = null;
            ((XtraReportBase)report).DataSource = vDataSource;

            switch (Reportoutput)
            {
                case "PDF":
                    if (vPdfExportOptions != null)
                        report.ExportToPdf(FileName, vPdfExportOptions);
                    else
                        report.ExportToPdf(FileName);
                    break;
                case "HTML":
                    DevExpress.XtraPrinting.HtmlExportOptions HtmlExportOptions = new DevExpress.XtraPrinting.HtmlExportOptions()
                    {
                        EmbedImagesInHTML = true
                    };

                    report.ExportToHtml(FileName, HtmlExportOptions);
                    break;


            }
            report.Pages.Clear();
        }

        public static bool WriteFileForDigital(string content, string filename, string FilePath, string baseDirectory = null)
        {
            string logFilePath = FilePath;
            bool result = false;
            try
            {
                logFilePath = getLogFileName(FilePath, filename);
                var writer = new StreamWriter(logFilePath, true);
                writer.WriteLine(content);
                writer.Flush();
                writer.Close();
                result = true;
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        public static string getLogFileName(string DirectoryPath, string filename)
        {
            try
            {
                string[] filetype = filename.Split('.');
                string FilePath = string.Empty;
                if (filetype.Length == 2 && filetype[1].Substring(0, 2).ToUpper() == "LD")
                    FilePath = string.Format("{0}{1}", DirectoryPath, filename);
                else
                    FilePath = string.Format("{0}{1}.txt", DirectoryPath, filename);
                if (!File.Exists(FilePath))
                {
                    FileStream fs = new FileStream(FilePath, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                    fs.Close();
                }

                return FilePath;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion




        #region Privates




        private void TxtCr_BeforePrint(object sender, PrintEventArgs e)
        {
            XRTableCell lbl = (XRTableCell)sender;
            if (lbl != null)
            {
                lbl.Text = txtCarryForward.Text = string.Empty;
                if (this.xrFinalCrDr.Text.Contains("Cr"))
                    TxtDr.Text = this.xrFinalCrDr.Text.Substring(0, this.xrFinalCrDr.Text.Length - 2);
                else if (this.xrFinalCrDr.Text.Contains("Dr"))
                    TxtCr.Text = this.xrFinalCrDr.Text.Substring(0, this.xrFinalCrDr.Text.Length - 2);
            }
        }

        private void txtCarryForward_BeforePrint(object sender, PrintEventArgs e)
        {

            XRTableCell lbl = (XRTableCell)sender;
            if (lbl != null)
            {
                if (!string.IsNullOrWhiteSpace(xrFinalCrDr.Text))
                    txtCarryForward.Text = string.Format("By Balance C/F ( {0}. Balance)", xrFinalCrDr.Text.Substring(xrFinalCrDr.Text.Length - 2, 2));
            }
        }

        private void xrFinanceStSumDrAmt1_SummaryCalculated(object sender, TextFormatEventArgs e)
        {
            try
            {
                XRTableCell lbl = (XRTableCell)sender;
                if (lbl != null)
                {
                    if (lbl.Name == "xrFinanceStSumDrAmt1")
                        e.Text = !string.IsNullOrWhiteSpace(TxtDr.Text) ? Convert.ToString((Convert.ToDouble(TxtDr.Text) + (string.IsNullOrWhiteSpace(e.Text) ? 0 : Convert.ToDouble(e.Text)))) : e.Text;
                    else if (lbl.Name == "xrFinanceStSumCrAmt1")
                        e.Text = !string.IsNullOrWhiteSpace(TxtCr.Text) ? Convert.ToString((Convert.ToDouble(TxtCr.Text) + (string.IsNullOrWhiteSpace(e.Text) ? 0 : Convert.ToDouble(e.Text)))) : e.Text;
                    e.Text = string.Format("{0:0.00}", (Convert.ToDouble(e.Text)));
                }
            }
            catch (Exception)
            {
                e.Text = string.Empty;
            }

        }

        private void xrFinanceStVoucher1_BeforePrint(object sender, PrintEventArgs e)
        {
            if (this.xrFinanceStVoucher1.Text == "-A")
                this.xrFinanceStVoucher1.Text = " ";
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        private void InitializeComponent()
        {
            XRSummary xrSummary1 = new XRSummary();
            XRSummary xrSummary2 = new XRSummary();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RptMobileClientFinancialSt));
            this.Detail = new DetailBand();
            this.xrTable2 = new XRTable();
            this.xrTableRow13 = new XRTableRow();
            this.xrFinanceStDate1 = new XRTableCell();
            this.xrFinanceStMode1 = new XRTableCell();
            this.xrFinanceStVoucher1 = new XRTableCell();
            this.xrFinanceStCheque1 = new XRTableCell();
            this.xrFinanceStNarr1 = new XRTableCell();
            this.xrFinanceStDrAmt1 = new XRTableCell();
            this.xrFinanceStCrAmt1 = new XRTableCell();
            this.xrFinalCrDr = new XRTableCell();
            this.TopMargin = new TopMarginBand();
            this.xrLine2 = new XRLine();
            this.lblnLogo = new XRPictureBox();
            this.xrLabel7 = new XRLabel();
            this.pcCompanyName = new Parameter();
            this.BottomMargin = new BottomMarginBand();
            this.GroupFinanceStClientId = new GroupHeaderBand();
            this.xrTable1 = new XRTable();
            this.xrTableRow2 = new XRTableRow();
            this.xrTableCell1 = new XRTableCell();
            this.xrTableCell2 = new XRTableCell();
            this.xrTableCell3 = new XRTableCell();
            this.xrTableCell4 = new XRTableCell();
            this.xrTableCell5 = new XRTableCell();
            this.xrTableCell6 = new XRTableCell();
            this.xrTableCell7 = new XRTableCell();
            this.xrTableCell9 = new XRTableCell();
            this.GroupFooter1 = new GroupFooterBand();
            this.xrTable11 = new XRTable();
            this.xrTableRow11 = new XRTableRow();
            this.txtCarryForward = new XRTableCell();
            this.TxtDr = new XRTableCell();
            this.TxtCr = new XRTableCell();
            this.xrTableCell28 = new XRTableCell();
            this.xrTable5 = new XRTable();
            this.xrTableRow4 = new XRTableRow();
            this.xrTableCell11 = new XRTableCell();
            this.xrFinanceStSumDrAmt1 = new XRTableCell();
            this.xrFinanceStSumCrAmt1 = new XRTableCell();
            this.xrFinalBalance = new XRTableCell();
            this.GroupHeader1 = new GroupHeaderBand();
            this.xrTable13 = new XRTable();
            this.xrTableRow18 = new XRTableRow();
            this.xrTableCell30 = new XRTableCell();
            this.xrTable10 = new XRTable();
            this.xrTableRow17 = new XRTableRow();
            this.xrTableCell12 = new XRTableCell();
            this.pcStRegNo = new Parameter();
            this.xrTable7 = new XRTable();
            this.xrTableRow1 = new XRTableRow();
            this.xrTableCell8 = new XRTableCell();
            this.xrLine1 = new XRLine();
            this.GroupHeader2 = new GroupHeaderBand();
            this.xrTable4 = new XRTable();
            this.xrTableRow5 = new XRTableRow();
            this.xrTableCell42 = new XRTableCell();
            this.xrFinanceStClientName1 = new XRTableCell();
            this.xrTableCell33 = new XRTableCell();
            this.xrTableCell36 = new XRTableCell();
            this.xrTable12 = new XRTable();
            this.xrTableRow28 = new XRTableRow();
            this.xrTableCell25 = new XRTableCell();
            this.xrTableCell26 = new XRTableCell();
            this.pcFromdate = new Parameter();
            this.xrTableCell34 = new XRTableCell();
            this.xrTableCell27 = new XRTableCell();
            this.pcTodate = new Parameter();
            this.GroupHeader4 = new GroupHeaderBand();
            this.xrTable3 = new XRTable();
            this.xrTableRow6 = new XRTableRow();
            this.xrTableCell14 = new XRTableCell();
            this.xrTableCell15 = new XRTableCell();
            this.xrTableCell54 = new XRTableCell();
            this.xrTableCell68 = new XRTableCell();
            this.xrTableRow9 = new XRTableRow();
            this.xrTableCell20 = new XRTableCell();
            this.xrTableCell21 = new XRTableCell();
            this.xrTableCell61 = new XRTableCell();
            this.xrTableCell69 = new XRTableCell();
            this.xrTableRow10 = new XRTableRow();
            this.xrTableCell22 = new XRTableCell();
            this.xrTableCell23 = new XRTableCell();
            this.xrTableCell63 = new XRTableCell();
            this.xrTableCell70 = new XRTableCell();
            this.xrTableRow8 = new XRTableRow();
            this.xrTableCell18 = new XRTableCell();
            this.xrTableCell37 = new XRTableCell();
            this.xrTableCell35 = new XRTableCell();
            this.xrTableCell19 = new XRTableCell();
            this.xrTableRow7 = new XRTableRow();
            this.xrTableCell24 = new XRTableCell();
            this.xrTableCell17 = new XRTableCell();
            this.xrTableCell16 = new XRTableCell();
            this.xrTableCell41 = new XRTableCell();
            this.xrTableRow12 = new XRTableRow();
            this.lblBranch = new XRTableCell();
            this.xrBranch = new XRTableCell();
            this.lblFamily = new XRTableCell();
            this.xrFamily = new XRTableCell();
            this.xrTable6 = new XRTable();
            this.xrTableRow16 = new XRTableRow();
            this.xrTableCell31 = new XRTableCell();
            this.xrTableRow15 = new XRTableRow();
            this.xrTableCell13 = new XRTableCell();
            this.xrTableRow14 = new XRTableRow();
            this.xrTableCell10 = new XRTableCell();
            this.GroupFooter2 = new GroupFooterBand();
            this.xrTable9 = new XRTable();
            this.xrTableRow20 = new XRTableRow();
            this.xrTableCell47 = new XRTableCell();
            this.xrTableCell49 = new XRTableCell();
            this.xrTableRow23 = new XRTableRow();
            this.xrTableCell56 = new XRTableCell();
            this.xrTableCell59 = new XRTableCell();
            this.xrTableCell58 = new XRTableCell();
            this.xrTableCell51 = new XRTableCell();
            this.p_cCompanyfoot = new Parameter();
            this.xrTableRow21 = new XRTableRow();
            this.xrTableCell50 = new XRTableCell();
            this.xrTableCell52 = new XRTableCell();
            this.xrTableRow22 = new XRTableRow();
            this.xrTableCell53 = new XRTableCell();
            this.xrTableCell62 = new XRTableCell();
            this.xrTableCell55 = new XRTableCell();
            this.xrTableCell57 = new XRTableCell();
            this.pccompanypan = new Parameter();
            this.xrTable8 = new XRTable();
            this.xrTableRow19 = new XRTableRow();
            this.xrTableCell46 = new XRTableCell();
            this.pcSpecialnote = new Parameter();
            this.xrTableRow3 = new XRTableRow();
            this.xrTableCell29 = new XRTableCell();
            this.xrlblFinanceStfoot = new XRLabel();
            this.PageFooter = new PageFooterBand();
            this.xrlblRunDateHd = new XRLabel();
            this.xrPageInfodate = new XRPageInfo();
            this.xrlblRunTimeHd = new XRLabel();
            this.xrPageInfotime = new XRPageInfo();
            this.xrlblpageHd = new XRLabel();
            this.xrPageInfopageno = new XRPageInfo();
            this.AlternetRow = new XRControlStyle();
            this.DescriptionDetails = new XRControlStyle();
            this.DescriptionHeader = new XRControlStyle();
            this.EvenRow = new XRControlStyle();
            this.FooterStyle = new XRControlStyle();
            this.GRoupHeader = new XRControlStyle();
            this.HeaderStyle = new XRControlStyle();
            this.pcCompanyAddr1 = new Parameter();
            this.pcCompanyAddr2 = new Parameter();
            this.pcCompanyAddr3 = new Parameter();
            this.pcStRegDate = new Parameter();
            this.pbPageBreak = new Parameter();
            this.pcPreprinted = new Parameter();
            this.pnPreprintedLine = new Parameter();
            this.FileName = new Parameter();
            this.pcCompanyCitystatepin = new Parameter();
            this.pcCompanytelfaxmail = new Parameter();
            this.pnSortorder = new Parameter();
            this.PrintBranchName = new Parameter();
            this.PrintFamilyName = new Parameter();
            this.ReportPDFPassword = new Parameter();
            this.pbRundate = new Parameter();
            this.FilePath = new Parameter();
            this.QueryParameters = new Parameter();
            this.EmailParam = new Parameter();
            this.pReportOutput = new Parameter();
            this.pISCLIENTWISEPDF = new Parameter();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new XRControl[] {
            this.xrTable2});
            this.Detail.EvenStyleName = "EvenRow";
            this.Detail.HeightF = 25F;
            this.Detail.KeepTogether = true;
            this.Detail.Name = "Detail";
            this.Detail.OddStyleName = "AlternetRow";
            this.Detail.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrTable2
            // 
            this.xrTable2.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTable2.Name = "xrTable2";
            this.xrTable2.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow13});
            this.xrTable2.SizeF = new SizeF(795F, 25F);
            // 
            // xrTableRow13
            // 
            this.xrTableRow13.Cells.AddRange(new XRTableCell[] {
            this.xrFinanceStDate1,
            this.xrFinanceStMode1,
            this.xrFinanceStVoucher1,
            this.xrFinanceStCheque1,
            this.xrFinanceStNarr1,
            this.xrFinanceStDrAmt1,
            this.xrFinanceStCrAmt1,
            this.xrFinalCrDr});
            this.xrTableRow13.Font = new Font("Bookman Old Style", 7.15F);
            this.xrTableRow13.Name = "xrTableRow13";
            this.xrTableRow13.StylePriority.UseFont = false;
            this.xrTableRow13.Weight = 2D;
            // 
            // xrFinanceStDate1
            // 
            this.xrFinanceStDate1.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "cdledgerdate")});
            this.xrFinanceStDate1.Name = "xrFinanceStDate1";
            this.xrFinanceStDate1.Text = "xrFinanceStDate1";
            this.xrFinanceStDate1.Weight = 0.792078025448173D;
            // 
            // xrFinanceStMode1
            // 
            this.xrFinanceStMode1.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "Cmode")});
            this.xrFinanceStMode1.Name = "xrFinanceStMode1";
            this.xrFinanceStMode1.Padding = new PaddingInfo(1, 0, 0, 0, 100F);
            this.xrFinanceStMode1.StylePriority.UsePadding = false;
            this.xrFinanceStMode1.Text = "xrFinanceStMode1";
            this.xrFinanceStMode1.Weight = 0.46077178453289047D;
            // 
            // xrFinanceStVoucher1
            // 
            this.xrFinanceStVoucher1.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "cledgervouchernumber")});
            this.xrFinanceStVoucher1.Font = new Font("Bookman Old Style", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrFinanceStVoucher1.Name = "xrFinanceStVoucher1";
            this.xrFinanceStVoucher1.StylePriority.UseFont = false;
            this.xrFinanceStVoucher1.Text = "xrFinanceStVoucher1";
            this.xrFinanceStVoucher1.Weight = 1.0670504291880616D;
            this.xrFinanceStVoucher1.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrFinanceStVoucher1_BeforePrint);
            // 
            // xrFinanceStCheque1
            // 
            this.xrFinanceStCheque1.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "CBANKCHEQUENO")});
            this.xrFinanceStCheque1.Name = "xrFinanceStCheque1";
            this.xrFinanceStCheque1.Text = "xrFinanceStCheque1";
            this.xrFinanceStCheque1.Weight = 1.0506268535820682D;
            // 
            // xrFinanceStNarr1
            // 
            this.xrFinanceStNarr1.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "cledgernarration")});
            this.xrFinanceStNarr1.Name = "xrFinanceStNarr1";
            this.xrFinanceStNarr1.Text = "xrFinanceStNarr1";
            this.xrFinanceStNarr1.Weight = 2.514936493762538D;
            // 
            // xrFinanceStDrAmt1
            // 
            this.xrFinanceStDrAmt1.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "nledgerdebitamt", "{0:0.00;-0.00; }")});
            this.xrFinanceStDrAmt1.Name = "xrFinanceStDrAmt1";
            this.xrFinanceStDrAmt1.StylePriority.UseTextAlignment = false;
            this.xrFinanceStDrAmt1.Text = "xrFinanceStDrAmt1";
            this.xrFinanceStDrAmt1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrFinanceStDrAmt1.Weight = 1.1320309630279692D;
            // 
            // xrFinanceStCrAmt1
            // 
            this.xrFinanceStCrAmt1.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "nledgercreditamt", "{0:0.00;-0.00; }")});
            this.xrFinanceStCrAmt1.Name = "xrFinanceStCrAmt1";
            this.xrFinanceStCrAmt1.StylePriority.UseTextAlignment = false;
            this.xrFinanceStCrAmt1.Text = "xrFinanceStCrAmt1";
            this.xrFinanceStCrAmt1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrFinanceStCrAmt1.Weight = 1.2347686305453665D;
            // 
            // xrFinalCrDr
            // 
            this.xrFinalCrDr.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "cBalance")});
            this.xrFinalCrDr.Name = "xrFinalCrDr";
            this.xrFinalCrDr.StylePriority.UseTextAlignment = false;
            this.xrFinalCrDr.Text = "xrFinalCrDr";
            this.xrFinalCrDr.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrFinalCrDr.Weight = 1.3875676718042225D;
            // 
            // TopMargin
            // 
            this.TopMargin.Controls.AddRange(new XRControl[] {
            this.xrLine2,
            this.lblnLogo,
            this.xrLabel7});
            this.TopMargin.HeightF = 70F;
            this.TopMargin.Name = "TopMargin";
            this.TopMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrLine2
            // 
            this.xrLine2.BorderColor = Color.FromArgb(169, 169, 169);
            this.xrLine2.ForeColor = Color.FromArgb(169, 169, 169);
            this.xrLine2.LocationFloat = new DevExpress.Utils.PointFloat(6.103516E-05F, 60F);
            this.xrLine2.Name = "xrLine2";
            this.xrLine2.SizeF = new SizeF(794.1634F, 10F);
            this.xrLine2.StylePriority.UseBackColor = false;
            this.xrLine2.StylePriority.UseBorderColor = false;
            this.xrLine2.StylePriority.UseForeColor = false;
            // 
            // lblnLogo
            // 
            this.lblnLogo.LocationFloat = new DevExpress.Utils.PointFloat(724.1634F, 0F);
            this.lblnLogo.Name = "lblnLogo";
            this.lblnLogo.SizeF = new SizeF(70F, 50F);
            this.lblnLogo.Sizing = DevExpress.XtraPrinting.ImageSizeMode.Squeeze;
            // 
            // xrLabel7
            // 
            this.xrLabel7.DataBindings.AddRange(new XRBinding[] {
            new XRBinding(this.pcCompanyName, "Text", "")});
            this.xrLabel7.Font = new Font("Times New Roman", 12F, FontStyle.Bold);
            this.xrLabel7.ForeColor = Color.FromArgb(85, 101, 138);
            this.xrLabel7.LocationFloat = new DevExpress.Utils.PointFloat(0F, 12.99999F);
            this.xrLabel7.Name = "xrLabel7";
            this.xrLabel7.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel7.SizeF = new SizeF(713.0901F, 19.99999F);
            this.xrLabel7.StylePriority.UseFont = false;
            this.xrLabel7.StylePriority.UseForeColor = false;
            this.xrLabel7.Text = "xrLabel7";
            // 
            // pcCompanyName
            // 
            this.pcCompanyName.Description = "Parameter1";
            this.pcCompanyName.Name = "pcCompanyName";
            this.pcCompanyName.Visible = false;
            // 
            // BottomMargin
            // 
            this.BottomMargin.HeightF = 2F;
            this.BottomMargin.Name = "BottomMargin";
            this.BottomMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // GroupFinanceStClientId
            // 
            this.GroupFinanceStClientId.Controls.AddRange(new XRControl[] {
            this.xrTable1});
            this.GroupFinanceStClientId.GroupFields.AddRange(new GroupField[] {
            new GroupField("cclientboid", XRColumnSortOrder.Ascending)});
            this.GroupFinanceStClientId.HeightF = 25F;
            this.GroupFinanceStClientId.KeepTogether = true;
            this.GroupFinanceStClientId.Name = "GroupFinanceStClientId";
            this.GroupFinanceStClientId.RepeatEveryPage = true;
            // 
            // xrTable1
            // 
            this.xrTable1.Font = new Font("Times New Roman", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTable1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTable1.Name = "xrTable1";
            this.xrTable1.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow2});
            this.xrTable1.SizeF = new SizeF(795F, 25F);
            this.xrTable1.StyleName = "HeaderStyle";
            this.xrTable1.StylePriority.UseFont = false;
            // 
            // xrTableRow2
            // 
            this.xrTableRow2.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell1,
            this.xrTableCell2,
            this.xrTableCell3,
            this.xrTableCell4,
            this.xrTableCell5,
            this.xrTableCell6,
            this.xrTableCell7,
            this.xrTableCell9});
            this.xrTableRow2.Font = new Font("Times New Roman", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableRow2.Name = "xrTableRow2";
            this.xrTableRow2.StylePriority.UseFont = false;
            this.xrTableRow2.StylePriority.UseTextAlignment = false;
            this.xrTableRow2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableRow2.Weight = 1.3044611951855D;
            // 
            // xrTableCell1
            // 
            this.xrTableCell1.Font = new Font("Times New Roman", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell1.Name = "xrTableCell1";
            this.xrTableCell1.Padding = new PaddingInfo(4, 0, 0, 0, 100F);
            this.xrTableCell1.StylePriority.UseFont = false;
            this.xrTableCell1.StylePriority.UsePadding = false;
            this.xrTableCell1.Text = " Date";
            this.xrTableCell1.Weight = 0.8765304682917002D;
            // 
            // xrTableCell2
            // 
            this.xrTableCell2.Font = new Font("Times New Roman", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell2.Name = "xrTableCell2";
            this.xrTableCell2.Padding = new PaddingInfo(4, 0, 0, 0, 100F);
            this.xrTableCell2.StylePriority.UseFont = false;
            this.xrTableCell2.StylePriority.UsePadding = false;
            this.xrTableCell2.Text = "Mode";
            this.xrTableCell2.Weight = 0.5098999141152165D;
            // 
            // xrTableCell3
            // 
            this.xrTableCell3.Font = new Font("Times New Roman", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell3.Name = "xrTableCell3";
            this.xrTableCell3.Padding = new PaddingInfo(4, 0, 0, 0, 100F);
            this.xrTableCell3.StylePriority.UseFont = false;
            this.xrTableCell3.StylePriority.UsePadding = false;
            this.xrTableCell3.Text = "Voucher";
            this.xrTableCell3.Weight = 1.180367513113885D;
            // 
            // xrTableCell4
            // 
            this.xrTableCell4.Font = new Font("Times New Roman", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell4.Name = "xrTableCell4";
            this.xrTableCell4.Padding = new PaddingInfo(4, 0, 0, 0, 100F);
            this.xrTableCell4.StylePriority.UseFont = false;
            this.xrTableCell4.StylePriority.UsePadding = false;
            this.xrTableCell4.Text = "Cheque";
            this.xrTableCell4.Weight = 1.1630996166889966D;
            // 
            // xrTableCell5
            // 
            this.xrTableCell5.Font = new Font("Times New Roman", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell5.Name = "xrTableCell5";
            this.xrTableCell5.Padding = new PaddingInfo(4, 0, 0, 0, 100F);
            this.xrTableCell5.StylePriority.UseFont = false;
            this.xrTableCell5.StylePriority.UsePadding = false;
            this.xrTableCell5.Text = "Description / Narration";
            this.xrTableCell5.Weight = 2.7830825511757076D;
            // 
            // xrTableCell6
            // 
            this.xrTableCell6.Font = new Font("Times New Roman", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell6.Name = "xrTableCell6";
            this.xrTableCell6.Padding = new PaddingInfo(0, 5, 0, 0, 100F);
            this.xrTableCell6.StylePriority.UseFont = false;
            this.xrTableCell6.StylePriority.UsePadding = false;
            this.xrTableCell6.StylePriority.UseTextAlignment = false;
            this.xrTableCell6.Text = "Dr. Amount";
            this.xrTableCell6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTableCell6.Weight = 1.252728505975128D;
            // 
            // xrTableCell7
            // 
            this.xrTableCell7.Font = new Font("Times New Roman", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell7.Name = "xrTableCell7";
            this.xrTableCell7.Padding = new PaddingInfo(0, 5, 0, 0, 100F);
            this.xrTableCell7.StylePriority.UseFont = false;
            this.xrTableCell7.StylePriority.UsePadding = false;
            this.xrTableCell7.StylePriority.UseTextAlignment = false;
            this.xrTableCell7.Text = "Cr. Amount";
            this.xrTableCell7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTableCell7.Weight = 1.366421454374799D;
            // 
            // xrTableCell9
            // 
            this.xrTableCell9.Font = new Font("Times New Roman", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell9.Name = "xrTableCell9";
            this.xrTableCell9.Padding = new PaddingInfo(0, 5, 0, 0, 100F);
            this.xrTableCell9.StylePriority.UseFont = false;
            this.xrTableCell9.StylePriority.UsePadding = false;
            this.xrTableCell9.StylePriority.UseTextAlignment = false;
            this.xrTableCell9.Text = "Final Cr-Dr";
            this.xrTableCell9.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTableCell9.Weight = 1.5355129135612309D;
            // 
            // GroupFooter1
            // 
            this.GroupFooter1.Controls.AddRange(new XRControl[] {
            this.xrTable11,
            this.xrTable5});
            this.GroupFooter1.HeightF = 42.70833F;
            this.GroupFooter1.KeepTogether = true;
            this.GroupFooter1.Name = "GroupFooter1";
            // 
            // xrTable11
            // 
            this.xrTable11.LocationFloat = new DevExpress.Utils.PointFloat(288.8123F, 0F);
            this.xrTable11.Name = "xrTable11";
            this.xrTable11.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow11});
            this.xrTable11.SizeF = new SizeF(506.1877F, 20F);
            // 
            // xrTableRow11
            // 
            this.xrTableRow11.Cells.AddRange(new XRTableCell[] {
            this.txtCarryForward,
            this.TxtDr,
            this.TxtCr,
            this.xrTableCell28});
            this.xrTableRow11.Font = new Font("Bookman Old Style", 8.25F);
            this.xrTableRow11.Name = "xrTableRow11";
            this.xrTableRow11.StylePriority.UseFont = false;
            this.xrTableRow11.Weight = 0.8D;
            // 
            // txtCarryForward
            // 
            this.txtCarryForward.CanShrink = true;
            this.txtCarryForward.Font = new Font("Times New Roman", 9.75F, FontStyle.Bold);
            this.txtCarryForward.Name = "txtCarryForward";
            this.txtCarryForward.StylePriority.UseFont = false;
            this.txtCarryForward.StylePriority.UseTextAlignment = false;
            this.txtCarryForward.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.txtCarryForward.Weight = 1.4292076917216914D;
            // 
            // TxtDr
            // 
            this.TxtDr.CanShrink = true;
            this.TxtDr.Font = new Font("Times New Roman", 9.75F, FontStyle.Bold);
            this.TxtDr.Name = "TxtDr";
            this.TxtDr.StylePriority.UseFont = false;
            this.TxtDr.StylePriority.UseTextAlignment = false;
            this.TxtDr.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.TxtDr.Weight = 0.6821571773813123D;
            this.TxtDr.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.TxtCr_BeforePrint);
            // 
            // TxtCr
            // 
            this.TxtCr.CanShrink = true;
            this.TxtCr.Font = new Font("Times New Roman", 9.75F, FontStyle.Bold);
            this.TxtCr.Name = "TxtCr";
            this.TxtCr.StylePriority.UseFont = false;
            this.TxtCr.StylePriority.UseTextAlignment = false;
            this.TxtCr.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.TxtCr.Weight = 0.7440642721978696D;
            this.TxtCr.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.TxtCr_BeforePrint);
            // 
            // xrTableCell28
            // 
            this.xrTableCell28.CanShrink = true;
            this.xrTableCell28.Name = "xrTableCell28";
            this.xrTableCell28.Weight = 0.83614126945534D;
            // 
            // xrTable5
            // 
            this.xrTable5.LocationFloat = new DevExpress.Utils.PointFloat(0F, 20.00001F);
            this.xrTable5.Name = "xrTable5";
            this.xrTable5.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow4});
            this.xrTable5.SizeF = new SizeF(795F, 20F);
            // 
            // xrTableRow4
            // 
            this.xrTableRow4.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell11,
            this.xrFinanceStSumDrAmt1,
            this.xrFinanceStSumCrAmt1,
            this.xrFinalBalance});
            this.xrTableRow4.Font = new Font("Bookman Old Style", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableRow4.Name = "xrTableRow4";
            this.xrTableRow4.StyleName = "FooterStyle";
            this.xrTableRow4.StylePriority.UseFont = false;
            this.xrTableRow4.Weight = 0.9601536280966831D;
            // 
            // xrTableCell11
            // 
            this.xrTableCell11.Multiline = true;
            this.xrTableCell11.Name = "xrTableCell11";
            this.xrTableCell11.Text = "\r\n";
            this.xrTableCell11.Weight = 3.8217012750661286D;
            // 
            // xrFinanceStSumDrAmt1
            // 
            this.xrFinanceStSumDrAmt1.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "nledgerdebitamt")});
            this.xrFinanceStSumDrAmt1.Name = "xrFinanceStSumDrAmt1";
            this.xrFinanceStSumDrAmt1.StylePriority.UseTextAlignment = false;
            xrSummary1.FormatString = "{0:0.00;-0.00; }";
            xrSummary1.Running = SummaryRunning.Group;
            this.xrFinanceStSumDrAmt1.Summary = xrSummary1;
            this.xrFinanceStSumDrAmt1.Text = "xrFinanceStSumDrAmt1";
            this.xrFinanceStSumDrAmt1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrFinanceStSumDrAmt1.Weight = 0.7373823602060506D;
            // 
            // xrFinanceStSumCrAmt1
            // 
            this.xrFinanceStSumCrAmt1.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "nledgercreditamt")});
            this.xrFinanceStSumCrAmt1.Name = "xrFinanceStSumCrAmt1";
            this.xrFinanceStSumCrAmt1.StylePriority.UseTextAlignment = false;
            xrSummary2.FormatString = "{0:0.00;-0.00; }";
            xrSummary2.Running = SummaryRunning.Group;
            this.xrFinanceStSumCrAmt1.Summary = xrSummary2;
            this.xrFinanceStSumCrAmt1.Text = "xrFinanceStSumCrAmt1";
            this.xrFinanceStSumCrAmt1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrFinanceStSumCrAmt1.Weight = 0.8043016194866135D;
            // 
            // xrFinalBalance
            // 
            this.xrFinalBalance.Name = "xrFinalBalance";
            this.xrFinalBalance.StylePriority.UseTextAlignment = false;
            this.xrFinalBalance.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrFinalBalance.Weight = 0.9038323709529603D;
            // 
            // GroupHeader1
            // 
            this.GroupHeader1.Controls.AddRange(new XRControl[] {
            this.xrTable13,
            this.xrTable10,
            this.xrTable7,
            this.xrLine1});
            this.GroupHeader1.GroupFields.AddRange(new GroupField[] {
            new GroupField("cclientboid", XRColumnSortOrder.Ascending)});
            this.GroupHeader1.HeightF = 74.25F;
            this.GroupHeader1.Level = 4;
            this.GroupHeader1.Name = "GroupHeader1";
            this.GroupHeader1.PageBreak = PageBreak.BeforeBand;
            // 
            // xrTable13
            // 
            this.xrTable13.LocationFloat = new DevExpress.Utils.PointFloat(1.063665F, 42.70833F);
            this.xrTable13.Name = "xrTable13";
            this.xrTable13.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow18});
            this.xrTable13.SizeF = new SizeF(793.0997F, 20F);
            // 
            // xrTableRow18
            // 
            this.xrTableRow18.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell30});
            this.xrTableRow18.Name = "xrTableRow18";
            this.xrTableRow18.Weight = 1D;
            // 
            // xrTableCell30
            // 
            this.xrTableCell30.Name = "xrTableCell30";
            this.xrTableCell30.StylePriority.UseTextAlignment = false;
            this.xrTableCell30.Text = "[Parameters.pcCompanytelfaxmail]";
            this.xrTableCell30.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell30.Weight = 1D;
            // 
            // xrTable10
            // 
            this.xrTable10.LocationFloat = new DevExpress.Utils.PointFloat(0F, 20F);
            this.xrTable10.Name = "xrTable10";
            this.xrTable10.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow17});
            this.xrTable10.SizeF = new SizeF(794.1635F, 22.70834F);
            // 
            // xrTableRow17
            // 
            this.xrTableRow17.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell12});
            this.xrTableRow17.Name = "xrTableRow17";
            this.xrTableRow17.Weight = 1D;
            // 
            // xrTableCell12
            // 
            this.xrTableCell12.DataBindings.AddRange(new XRBinding[] {
            new XRBinding(this.pcStRegNo, "Text", "")});
            this.xrTableCell12.Name = "xrTableCell12";
            this.xrTableCell12.StylePriority.UseTextAlignment = false;
            this.xrTableCell12.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell12.Weight = 1D;
            // 
            // pcStRegNo
            // 
            this.pcStRegNo.Description = "Parameter1";
            this.pcStRegNo.Name = "pcStRegNo";
            this.pcStRegNo.Visible = false;
            // 
            // xrTable7
            // 
            this.xrTable7.LocationFloat = new DevExpress.Utils.PointFloat(1.063665F, 0F);
            this.xrTable7.Name = "xrTable7";
            this.xrTable7.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow1});
            this.xrTable7.SizeF = new SizeF(793.0997F, 20F);
            // 
            // xrTableRow1
            // 
            this.xrTableRow1.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell8});
            this.xrTableRow1.Name = "xrTableRow1";
            this.xrTableRow1.Weight = 1D;
            // 
            // xrTableCell8
            // 
            this.xrTableCell8.Name = "xrTableCell8";
            this.xrTableCell8.StylePriority.UseTextAlignment = false;
            this.xrTableCell8.Text = "[Parameters.pcCompanyAddr1] [Parameters.pcCompanyAddr2] [Parameters.pcCompanyAddr3] [Parameters.pcCompanyCitystatepin]";
            this.xrTableCell8.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell8.Weight = 1D;
            // 
            // xrLine1
            // 
            this.xrLine1.BorderColor = Color.FromArgb(169, 169, 169);
            this.xrLine1.ForeColor = Color.FromArgb(169, 169, 169);
            this.xrLine1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 62.70831F);
            this.xrLine1.Name = "xrLine1";
            this.xrLine1.SizeF = new SizeF(794.1634F, 11.54169F);
            this.xrLine1.StylePriority.UseBackColor = false;
            this.xrLine1.StylePriority.UseBorderColor = false;
            this.xrLine1.StylePriority.UseForeColor = false;
            // 
            // GroupHeader2
            // 
            this.GroupHeader2.Controls.AddRange(new XRControl[] {
            this.xrTable4,
            this.xrTable12});
            this.GroupHeader2.GroupFields.AddRange(new GroupField[] {
            new GroupField("cclientboid", XRColumnSortOrder.Ascending)});
            this.GroupHeader2.HeightF = 45F;
            this.GroupHeader2.Level = 3;
            this.GroupHeader2.Name = "GroupHeader2";
            this.GroupHeader2.RepeatEveryPage = true;
            // 
            // xrTable4
            // 
            this.xrTable4.LocationFloat = new DevExpress.Utils.PointFloat(0F, 25F);
            this.xrTable4.Name = "xrTable4";
            this.xrTable4.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow5});
            this.xrTable4.SizeF = new SizeF(795F, 20F);
            // 
            // xrTableRow5
            // 
            this.xrTableRow5.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell42,
            this.xrFinanceStClientName1,
            this.xrTableCell33,
            this.xrTableCell36});
            this.xrTableRow5.Name = "xrTableRow5";
            this.xrTableRow5.Weight = 1.1999997711182078D;
            // 
            // xrTableCell42
            // 
            this.xrTableCell42.Font = new Font("Times New Roman", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell42.Name = "xrTableCell42";
            this.xrTableCell42.StyleName = "DescriptionHeader";
            this.xrTableCell42.StylePriority.UseFont = false;
            this.xrTableCell42.StylePriority.UseTextAlignment = false;
            this.xrTableCell42.Text = "Client Name";
            this.xrTableCell42.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell42.Weight = 0.8304256929845043D;
            // 
            // xrFinanceStClientName1
            // 
            this.xrFinanceStClientName1.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "CCLIENTNAME")});
            this.xrFinanceStClientName1.Font = new Font("Times New Roman", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrFinanceStClientName1.Name = "xrFinanceStClientName1";
            this.xrFinanceStClientName1.StyleName = "DescriptionDetails";
            this.xrFinanceStClientName1.StylePriority.UseFont = false;
            this.xrFinanceStClientName1.StylePriority.UseTextAlignment = false;
            this.xrFinanceStClientName1.Text = "xrFinanceStClientName1";
            this.xrFinanceStClientName1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrFinanceStClientName1.Weight = 2.951615793973711D;
            // 
            // xrTableCell33
            // 
            this.xrTableCell33.BackColor = Color.FromArgb(212, 212, 212);
            this.xrTableCell33.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.xrTableCell33.Font = new Font("Times New Roman", 9.75F, FontStyle.Bold);
            this.xrTableCell33.Name = "xrTableCell33";
            this.xrTableCell33.Padding = new PaddingInfo(8, 0, 0, 0, 100F);
            this.xrTableCell33.StylePriority.UseBackColor = false;
            this.xrTableCell33.StylePriority.UseBorders = false;
            this.xrTableCell33.StylePriority.UseFont = false;
            this.xrTableCell33.StylePriority.UsePadding = false;
            this.xrTableCell33.StylePriority.UseTextAlignment = false;
            this.xrTableCell33.Text = "Client BOID";
            this.xrTableCell33.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell33.Weight = 0.675669599264436D;
            // 
            // xrTableCell36
            // 
            this.xrTableCell36.BackColor = Color.FromArgb(238, 238, 238);
            this.xrTableCell36.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.xrTableCell36.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "CCLIENTBOID")});
            this.xrTableCell36.Name = "xrTableCell36";
            this.xrTableCell36.StylePriority.UseBorders = false;
            this.xrTableCell36.StylePriority.UseTextAlignment = false;
            this.xrTableCell36.Text = "xrTableCell36";
            this.xrTableCell36.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell36.Weight = 1.6168152592801284D;
            // 
            // xrTable12
            // 
            this.xrTable12.Font = new Font("Times New Roman", 11F);
            this.xrTable12.LocationFloat = new DevExpress.Utils.PointFloat(247.9167F, 0F);
            this.xrTable12.Name = "xrTable12";
            this.xrTable12.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow28});
            this.xrTable12.SizeF = new SizeF(309.7851F, 25F);
            this.xrTable12.StylePriority.UseFont = false;
            // 
            // xrTableRow28
            // 
            this.xrTableRow28.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell25,
            this.xrTableCell26,
            this.xrTableCell34,
            this.xrTableCell27});
            this.xrTableRow28.Name = "xrTableRow28";
            this.xrTableRow28.Weight = 1D;
            // 
            // xrTableCell25
            // 
            this.xrTableCell25.Font = new Font("Times New Roman", 11F, FontStyle.Bold);
            this.xrTableCell25.ForeColor = Color.FromArgb(85, 101, 138);
            this.xrTableCell25.Name = "xrTableCell25";
            this.xrTableCell25.StylePriority.UseFont = false;
            this.xrTableCell25.StylePriority.UseForeColor = false;
            this.xrTableCell25.StylePriority.UseTextAlignment = false;
            this.xrTableCell25.Text = "Financial Statement ";
            this.xrTableCell25.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell25.Weight = 1.3834686279296875D;
            // 
            // xrTableCell26
            // 
            this.xrTableCell26.DataBindings.AddRange(new XRBinding[] {
            new XRBinding(this.pcFromdate, "Text", "")});
            this.xrTableCell26.ForeColor = Color.FromArgb(85, 101, 138);
            this.xrTableCell26.Name = "xrTableCell26";
            this.xrTableCell26.StylePriority.UseForeColor = false;
            this.xrTableCell26.StylePriority.UseTextAlignment = false;
            this.xrTableCell26.Text = "xrTableCell26";
            this.xrTableCell26.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell26.Weight = 0.759999927646546D;
            // 
            // pcFromdate
            // 
            this.pcFromdate.Description = "Parameter1";
            this.pcFromdate.Name = "pcFromdate";
            this.pcFromdate.Visible = false;
            // 
            // xrTableCell34
            // 
            this.xrTableCell34.BackColor = Color.Transparent;
            this.xrTableCell34.ForeColor = Color.FromArgb(85, 101, 138);
            this.xrTableCell34.Name = "xrTableCell34";
            this.xrTableCell34.StylePriority.UseBackColor = false;
            this.xrTableCell34.StylePriority.UseForeColor = false;
            this.xrTableCell34.StylePriority.UseTextAlignment = false;
            this.xrTableCell34.Text = "-";
            this.xrTableCell34.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrTableCell34.Weight = 0.11999998990981872D;
            // 
            // xrTableCell27
            // 
            this.xrTableCell27.DataBindings.AddRange(new XRBinding[] {
            new XRBinding(this.pcTodate, "Text", "")});
            this.xrTableCell27.ForeColor = Color.FromArgb(85, 101, 138);
            this.xrTableCell27.Name = "xrTableCell27";
            this.xrTableCell27.StylePriority.UseForeColor = false;
            this.xrTableCell27.StylePriority.UseTextAlignment = false;
            this.xrTableCell27.Text = "xrTableCell27";
            this.xrTableCell27.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell27.Weight = 0.8343821014866042D;
            // 
            // pcTodate
            // 
            this.pcTodate.Description = "Parameter1";
            this.pcTodate.Name = "pcTodate";
            this.pcTodate.Visible = false;
            // 
            // GroupHeader4
            // 
            this.GroupHeader4.Controls.AddRange(new XRControl[] {
            this.xrTable3,
            this.xrTable6});
            this.GroupHeader4.GroupFields.AddRange(new GroupField[] {
            new GroupField("cclientboid", XRColumnSortOrder.Ascending)});
            this.GroupHeader4.HeightF = 212.295F;
            this.GroupHeader4.Level = 2;
            this.GroupHeader4.Name = "GroupHeader4";
            // 
            // xrTable3
            // 
            this.xrTable3.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTable3.Name = "xrTable3";
            this.xrTable3.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow6,
            this.xrTableRow9,
            this.xrTableRow10,
            this.xrTableRow8,
            this.xrTableRow7,
            this.xrTableRow12});
            this.xrTable3.SizeF = new SizeF(795F, 120F);
            // 
            // xrTableRow6
            // 
            this.xrTableRow6.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell14,
            this.xrTableCell15,
            this.xrTableCell54,
            this.xrTableCell68});
            this.xrTableRow6.Name = "xrTableRow6";
            this.xrTableRow6.Weight = 0.7272727265018355D;
            // 
            // xrTableCell14
            // 
            this.xrTableCell14.BackColor = Color.FromArgb(213, 213, 213);
            this.xrTableCell14.Font = new Font("Times New Roman", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell14.Name = "xrTableCell14";
            this.xrTableCell14.StyleName = "DescriptionHeader";
            this.xrTableCell14.StylePriority.UseBackColor = false;
            this.xrTableCell14.StylePriority.UseFont = false;
            this.xrTableCell14.StylePriority.UseTextAlignment = false;
            this.xrTableCell14.Text = "Address ";
            this.xrTableCell14.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell14.Weight = 0.45009236351581156D;
            // 
            // xrTableCell15
            // 
            this.xrTableCell15.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "cclientaddress1")});
            this.xrTableCell15.Font = new Font("Times New Roman", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell15.Name = "xrTableCell15";
            this.xrTableCell15.StyleName = "DescriptionDetails";
            this.xrTableCell15.StylePriority.UseFont = false;
            this.xrTableCell15.StylePriority.UseTextAlignment = false;
            this.xrTableCell15.Text = "xrTableCell15";
            this.xrTableCell15.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell15.Weight = 1.5997817305282303D;
            // 
            // xrTableCell54
            // 
            this.xrTableCell54.BackColor = Color.FromArgb(212, 212, 212);
            this.xrTableCell54.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.xrTableCell54.Font = new Font("Times New Roman", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell54.Name = "xrTableCell54";
            this.xrTableCell54.Padding = new PaddingInfo(8, 0, 0, 0, 100F);
            this.xrTableCell54.StylePriority.UseBackColor = false;
            this.xrTableCell54.StylePriority.UseBorders = false;
            this.xrTableCell54.StylePriority.UseFont = false;
            this.xrTableCell54.StylePriority.UsePadding = false;
            this.xrTableCell54.StylePriority.UseTextAlignment = false;
            this.xrTableCell54.Text = "Type";
            this.xrTableCell54.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell54.Weight = 0.36621410401555976D;
            // 
            // xrTableCell68
            // 
            this.xrTableCell68.BackColor = Color.FromArgb(238, 238, 238);
            this.xrTableCell68.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.xrTableCell68.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "ccustomerstatus")});
            this.xrTableCell68.Name = "xrTableCell68";
            this.xrTableCell68.StylePriority.UseBackColor = false;
            this.xrTableCell68.StylePriority.UseBorders = false;
            this.xrTableCell68.StylePriority.UseTextAlignment = false;
            this.xrTableCell68.Text = "xrTableCell68";
            this.xrTableCell68.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell68.Weight = 0.8763171141069166D;
            // 
            // xrTableRow9
            // 
            this.xrTableRow9.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell20,
            this.xrTableCell21,
            this.xrTableCell61,
            this.xrTableCell69});
            this.xrTableRow9.Name = "xrTableRow9";
            this.xrTableRow9.Weight = 0.7272727265018355D;
            // 
            // xrTableCell20
            // 
            this.xrTableCell20.BackColor = Color.FromArgb(213, 213, 213);
            this.xrTableCell20.Name = "xrTableCell20";
            this.xrTableCell20.StyleName = "DescriptionHeader";
            this.xrTableCell20.StylePriority.UseBackColor = false;
            this.xrTableCell20.Weight = 0.4500923586742072D;
            // 
            // xrTableCell21
            // 
            this.xrTableCell21.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "cclientaddress2")});
            this.xrTableCell21.Font = new Font("Times New Roman", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell21.Name = "xrTableCell21";
            this.xrTableCell21.StyleName = "DescriptionDetails";
            this.xrTableCell21.StylePriority.UseFont = false;
            this.xrTableCell21.StylePriority.UseTextAlignment = false;
            this.xrTableCell21.Text = "xrTableCell21";
            this.xrTableCell21.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell21.Weight = 1.5997817329490325D;
            // 
            // xrTableCell61
            // 
            this.xrTableCell61.BackColor = Color.FromArgb(212, 212, 212);
            this.xrTableCell61.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.xrTableCell61.Font = new Font("Times New Roman", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell61.Name = "xrTableCell61";
            this.xrTableCell61.Padding = new PaddingInfo(8, 0, 0, 0, 100F);
            this.xrTableCell61.StylePriority.UseBackColor = false;
            this.xrTableCell61.StylePriority.UseBorders = false;
            this.xrTableCell61.StylePriority.UseFont = false;
            this.xrTableCell61.StylePriority.UsePadding = false;
            this.xrTableCell61.StylePriority.UseTextAlignment = false;
            this.xrTableCell61.Text = "Sub Type";
            this.xrTableCell61.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell61.Weight = 0.3662141052259609D;
            // 
            // xrTableCell69
            // 
            this.xrTableCell69.BackColor = Color.FromArgb(238, 238, 238);
            this.xrTableCell69.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.xrTableCell69.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "cCustomerSubStatus")});
            this.xrTableCell69.Name = "xrTableCell69";
            this.xrTableCell69.StylePriority.UseBackColor = false;
            this.xrTableCell69.StylePriority.UseBorders = false;
            this.xrTableCell69.StylePriority.UseTextAlignment = false;
            this.xrTableCell69.Text = "xrTableCell69";
            this.xrTableCell69.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell69.Weight = 0.8763171153173177D;
            // 
            // xrTableRow10
            // 
            this.xrTableRow10.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell22,
            this.xrTableCell23,
            this.xrTableCell63,
            this.xrTableCell70});
            this.xrTableRow10.Name = "xrTableRow10";
            this.xrTableRow10.Weight = 0.7272727265018356D;
            // 
            // xrTableCell22
            // 
            this.xrTableCell22.BackColor = Color.FromArgb(213, 213, 213);
            this.xrTableCell22.Name = "xrTableCell22";
            this.xrTableCell22.StyleName = "DescriptionHeader";
            this.xrTableCell22.StylePriority.UseBackColor = false;
            this.xrTableCell22.Weight = 0.45009236402829417D;
            // 
            // xrTableCell23
            // 
            this.xrTableCell23.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "cclientaddress3")});
            this.xrTableCell23.Font = new Font("Times New Roman", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell23.Name = "xrTableCell23";
            this.xrTableCell23.StyleName = "DescriptionDetails";
            this.xrTableCell23.StylePriority.UseFont = false;
            this.xrTableCell23.StylePriority.UseTextAlignment = false;
            this.xrTableCell23.Text = "xrTableCell23";
            this.xrTableCell23.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell23.Weight = 1.5997816986756883D;
            // 
            // xrTableCell63
            // 
            this.xrTableCell63.BackColor = Color.FromArgb(212, 212, 212);
            this.xrTableCell63.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.xrTableCell63.Font = new Font("Times New Roman", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell63.Name = "xrTableCell63";
            this.xrTableCell63.Padding = new PaddingInfo(8, 0, 0, 0, 100F);
            this.xrTableCell63.StylePriority.UseBackColor = false;
            this.xrTableCell63.StylePriority.UseBorders = false;
            this.xrTableCell63.StylePriority.UseFont = false;
            this.xrTableCell63.StylePriority.UsePadding = false;
            this.xrTableCell63.StylePriority.UseTextAlignment = false;
            this.xrTableCell63.Text = "Client Status";
            this.xrTableCell63.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell63.Weight = 0.3662140875707406D;
            // 
            // xrTableCell70
            // 
            this.xrTableCell70.BackColor = Color.FromArgb(238, 238, 238);
            this.xrTableCell70.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.xrTableCell70.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "cdpstatusdescription")});
            this.xrTableCell70.Name = "xrTableCell70";
            this.xrTableCell70.StylePriority.UseBackColor = false;
            this.xrTableCell70.StylePriority.UseBorders = false;
            this.xrTableCell70.StylePriority.UseTextAlignment = false;
            this.xrTableCell70.Text = "xrTableCell70";
            this.xrTableCell70.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell70.Weight = 0.8763171618917952D;
            // 
            // xrTableRow8
            // 
            this.xrTableRow8.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell18,
            this.xrTableCell37,
            this.xrTableCell35,
            this.xrTableCell19});
            this.xrTableRow8.Name = "xrTableRow8";
            this.xrTableRow8.Weight = 0.7272727272727272D;
            // 
            // xrTableCell18
            // 
            this.xrTableCell18.BackColor = Color.FromArgb(213, 213, 213);
            this.xrTableCell18.Name = "xrTableCell18";
            this.xrTableCell18.StyleName = "DescriptionHeader";
            this.xrTableCell18.StylePriority.UseBackColor = false;
            this.xrTableCell18.Weight = 0.4500923591866898D;
            // 
            // xrTableCell37
            // 
            this.xrTableCell37.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "cclientcityPin")});
            this.xrTableCell37.Name = "xrTableCell37";
            this.xrTableCell37.StyleName = "DescriptionDetails";
            this.xrTableCell37.Text = "xrTableCell37";
            this.xrTableCell37.Weight = 1.5997813655477682D;
            // 
            // xrTableCell35
            // 
            this.xrTableCell35.Font = new Font("Times New Roman", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell35.Name = "xrTableCell35";
            this.xrTableCell35.StyleName = "DescriptionHeader";
            this.xrTableCell35.StylePriority.UseFont = false;
            this.xrTableCell35.StylePriority.UseTextAlignment = false;
            this.xrTableCell35.Text = "Category";
            this.xrTableCell35.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell35.Weight = 0.3662147696081284D;
            // 
            // xrTableCell19
            // 
            this.xrTableCell19.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "CCUSTOMERCATEGORY")});
            this.xrTableCell19.Font = new Font("Times New Roman", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell19.Name = "xrTableCell19";
            this.xrTableCell19.ProcessNullValues = ValueSuppressType.SuppressAndShrink;
            this.xrTableCell19.StyleName = "DescriptionDetails";
            this.xrTableCell19.StylePriority.UseFont = false;
            this.xrTableCell19.StylePriority.UseTextAlignment = false;
            this.xrTableCell19.Text = "xrTableCell19";
            this.xrTableCell19.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell19.Weight = 0.8763168178239319D;
            // 
            // xrTableRow7
            // 
            this.xrTableRow7.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell24,
            this.xrTableCell17,
            this.xrTableCell16,
            this.xrTableCell41});
            this.xrTableRow7.Name = "xrTableRow7";
            this.xrTableRow7.Weight = 0.7272727553995333D;
            // 
            // xrTableCell24
            // 
            this.xrTableCell24.BackColor = Color.FromArgb(213, 213, 213);
            this.xrTableCell24.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.xrTableCell24.Font = new Font("Times New Roman", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell24.Name = "xrTableCell24";
            this.xrTableCell24.Padding = new PaddingInfo(8, 0, 0, 0, 100F);
            this.xrTableCell24.StylePriority.UseBackColor = false;
            this.xrTableCell24.StylePriority.UseBorders = false;
            this.xrTableCell24.StylePriority.UseFont = false;
            this.xrTableCell24.StylePriority.UsePadding = false;
            this.xrTableCell24.StylePriority.UseTextAlignment = false;
            this.xrTableCell24.Text = "Second Holder";
            this.xrTableCell24.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell24.Weight = 0.45009230732261507D;
            // 
            // xrTableCell17
            // 
            this.xrTableCell17.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "CCLIENTSHNAME")});
            this.xrTableCell17.Font = new Font("Times New Roman", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell17.Name = "xrTableCell17";
            this.xrTableCell17.StyleName = "DescriptionDetails";
            this.xrTableCell17.StylePriority.UseFont = false;
            this.xrTableCell17.StylePriority.UseTextAlignment = false;
            this.xrTableCell17.Text = "xrTableCell17";
            this.xrTableCell17.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell17.Weight = 1.599781534339435D;
            // 
            // xrTableCell16
            // 
            this.xrTableCell16.BackColor = Color.FromArgb(212, 212, 212);
            this.xrTableCell16.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.xrTableCell16.Font = new Font("Times New Roman", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell16.Name = "xrTableCell16";
            this.xrTableCell16.Padding = new PaddingInfo(8, 0, 0, 0, 100F);
            this.xrTableCell16.StylePriority.UseBackColor = false;
            this.xrTableCell16.StylePriority.UseBorders = false;
            this.xrTableCell16.StylePriority.UseFont = false;
            this.xrTableCell16.StylePriority.UsePadding = false;
            this.xrTableCell16.StylePriority.UseTextAlignment = false;
            this.xrTableCell16.Text = "Third Holder";
            this.xrTableCell16.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell16.Weight = 0.3662141017471605D;
            // 
            // xrTableCell41
            // 
            this.xrTableCell41.BackColor = Color.FromArgb(238, 238, 238);
            this.xrTableCell41.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.xrTableCell41.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "CCLIENTTHNAME")});
            this.xrTableCell41.Name = "xrTableCell41";
            this.xrTableCell41.StylePriority.UseBackColor = false;
            this.xrTableCell41.StylePriority.UseBorders = false;
            this.xrTableCell41.StylePriority.UseTextAlignment = false;
            this.xrTableCell41.Text = "xrTableCell41";
            this.xrTableCell41.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell41.Weight = 0.8763173687573083D;
            // 
            // xrTableRow12
            // 
            this.xrTableRow12.Cells.AddRange(new XRTableCell[] {
            this.lblBranch,
            this.xrBranch,
            this.lblFamily,
            this.xrFamily});
            this.xrTableRow12.Name = "xrTableRow12";
            this.xrTableRow12.Weight = 0.7272727199599986D;
            // 
            // lblBranch
            // 
            this.lblBranch.BackColor = Color.FromArgb(213, 213, 213);
            this.lblBranch.Font = new Font("Times New Roman", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblBranch.Name = "lblBranch";
            this.lblBranch.StyleName = "DescriptionHeader";
            this.lblBranch.StylePriority.UseBackColor = false;
            this.lblBranch.StylePriority.UseFont = false;
            this.lblBranch.StylePriority.UseTextAlignment = false;
            this.lblBranch.Text = "Branch   ";
            this.lblBranch.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.lblBranch.Weight = 0.4500923664490964D;
            // 
            // xrBranch
            // 
            this.xrBranch.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "cbranchname")});
            this.xrBranch.Font = new Font("Times New Roman", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrBranch.Name = "xrBranch";
            this.xrBranch.StyleName = "DescriptionDetails";
            this.xrBranch.StylePriority.UseFont = false;
            this.xrBranch.StylePriority.UseTextAlignment = false;
            this.xrBranch.Text = "xrBranch";
            this.xrBranch.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrBranch.Weight = 1.5997816958807287D;
            // 
            // lblFamily
            // 
            this.lblFamily.Font = new Font("Times New Roman", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblFamily.Name = "lblFamily";
            this.lblFamily.StyleName = "DescriptionHeader";
            this.lblFamily.StylePriority.UseFont = false;
            this.lblFamily.StylePriority.UseTextAlignment = false;
            this.lblFamily.Text = "Family  ";
            this.lblFamily.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.lblFamily.Weight = 0.36621410015290234D;
            // 
            // xrFamily
            // 
            this.xrFamily.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "cfamilycode")});
            this.xrFamily.Font = new Font("Times New Roman", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrFamily.Name = "xrFamily";
            this.xrFamily.StyleName = "DescriptionDetails";
            this.xrFamily.StylePriority.UseFont = false;
            this.xrFamily.StylePriority.UseTextAlignment = false;
            this.xrFamily.Text = "xrFamily";
            this.xrFamily.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrFamily.Weight = 0.8763171496837907D;
            // 
            // xrTable6
            // 
            this.xrTable6.Font = new Font("Bookman Old Style", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTable6.LocationFloat = new DevExpress.Utils.PointFloat(0F, 131.0417F);
            this.xrTable6.Name = "xrTable6";
            this.xrTable6.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow16,
            this.xrTableRow15,
            this.xrTableRow14});
            this.xrTable6.SizeF = new SizeF(795F, 79.17F);
            this.xrTable6.StylePriority.UseFont = false;
            // 
            // xrTableRow16
            // 
            this.xrTableRow16.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell31});
            this.xrTableRow16.Font = new Font("Bookman Old Style", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableRow16.Name = "xrTableRow16";
            this.xrTableRow16.StylePriority.UseFont = false;
            this.xrTableRow16.Weight = 1.0908633057901418D;
            // 
            // xrTableCell31
            // 
            this.xrTableCell31.Name = "xrTableCell31";
            this.xrTableCell31.StylePriority.UseTextAlignment = false;
            this.xrTableCell31.Text = "Dear Sir/Madam,";
            this.xrTableCell31.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell31.Weight = 8.553766586750701D;
            // 
            // xrTableRow15
            // 
            this.xrTableRow15.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell13});
            this.xrTableRow15.Font = new Font("Bookman Old Style", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableRow15.Name = "xrTableRow15";
            this.xrTableRow15.StylePriority.UseFont = false;
            this.xrTableRow15.Weight = 1.0908633578043716D;
            // 
            // xrTableCell13
            // 
            this.xrTableCell13.Name = "xrTableCell13";
            this.xrTableCell13.StylePriority.UseTextAlignment = false;
            this.xrTableCell13.Text = "Sub : Confirmation of Accounts";
            this.xrTableCell13.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell13.Weight = 8.553766586750701D;
            // 
            // xrTableRow14
            // 
            this.xrTableRow14.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell10});
            this.xrTableRow14.Font = new Font("Bookman Old Style", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableRow14.Name = "xrTableRow14";
            this.xrTableRow14.StylePriority.UseFont = false;
            this.xrTableRow14.Weight = 2.136455822947579D;
            // 
            // xrTableCell10
            // 
            this.xrTableCell10.Name = "xrTableCell10";
            this.xrTableCell10.StylePriority.UseTextAlignment = false;
            this.xrTableCell10.Text = resources.GetString("xrTableCell10.Text");
            this.xrTableCell10.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell10.Weight = 8.553766586750701D;
            // 
            // GroupFooter2
            // 
            this.GroupFooter2.Controls.AddRange(new XRControl[] {
            this.xrTable9,
            this.xrTable8,
            this.xrlblFinanceStfoot});
            this.GroupFooter2.HeightF = 255.8333F;
            this.GroupFooter2.KeepTogether = true;
            this.GroupFooter2.Level = 1;
            this.GroupFooter2.Name = "GroupFooter2";
            // 
            // xrTable9
            // 
            this.xrTable9.Font = new Font("Bookman Old Style", 9F);
            this.xrTable9.LocationFloat = new DevExpress.Utils.PointFloat(6.357829E-05F, 119.0833F);
            this.xrTable9.Name = "xrTable9";
            this.xrTable9.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow20,
            this.xrTableRow23,
            this.xrTableRow21,
            this.xrTableRow22});
            this.xrTable9.SizeF = new SizeF(794.9999F, 120.4167F);
            this.xrTable9.StylePriority.UseFont = false;
            // 
            // xrTableRow20
            // 
            this.xrTableRow20.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell47,
            this.xrTableCell49});
            this.xrTableRow20.Name = "xrTableRow20";
            this.xrTableRow20.Weight = 0.7370985898010676D;
            // 
            // xrTableCell47
            // 
            this.xrTableCell47.Font = new Font("Bookman Old Style", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell47.Name = "xrTableCell47";
            this.xrTableCell47.StylePriority.UseFont = false;
            this.xrTableCell47.Text = "I/We here by confirm the above statement,      ";
            this.xrTableCell47.Weight = 2.282244662611466D;
            // 
            // xrTableCell49
            // 
            this.xrTableCell49.Font = new Font("Bookman Old Style", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell49.Multiline = true;
            this.xrTableCell49.Name = "xrTableCell49";
            this.xrTableCell49.StylePriority.UseFont = false;
            this.xrTableCell49.StylePriority.UseTextAlignment = false;
            this.xrTableCell49.Text = "  Your's faithfully,\r\n";
            this.xrTableCell49.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.xrTableCell49.Weight = 1.4533820341757553D;
            // 
            // xrTableRow23
            // 
            this.xrTableRow23.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell56,
            this.xrTableCell59,
            this.xrTableCell58,
            this.xrTableCell51});
            this.xrTableRow23.Name = "xrTableRow23";
            this.xrTableRow23.Weight = 0.9677425927989511D;
            // 
            // xrTableCell56
            // 
            this.xrTableCell56.Font = new Font("Bookman Old Style", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell56.Name = "xrTableCell56";
            this.xrTableCell56.StylePriority.UseFont = false;
            this.xrTableCell56.Text = "For";
            this.xrTableCell56.Weight = 0.1323343853241723D;
            // 
            // xrTableCell59
            // 
            this.xrTableCell59.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "CCLIENTNAME")});
            this.xrTableCell59.Font = new Font("Bookman Old Style", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell59.Name = "xrTableCell59";
            this.xrTableCell59.StylePriority.UseFont = false;
            this.xrTableCell59.Text = "xrTableCell59";
            this.xrTableCell59.Weight = 2.149909928272654D;
            // 
            // xrTableCell58
            // 
            this.xrTableCell58.Font = new Font("Bookman Old Style", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell58.Name = "xrTableCell58";
            this.xrTableCell58.StylePriority.UseFont = false;
            this.xrTableCell58.StylePriority.UseTextAlignment = false;
            this.xrTableCell58.Text = "For";
            this.xrTableCell58.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.xrTableCell58.Weight = 0.16477104837120413D;
            // 
            // xrTableCell51
            // 
            this.xrTableCell51.DataBindings.AddRange(new XRBinding[] {
            new XRBinding(this.p_cCompanyfoot, "Text", "")});
            this.xrTableCell51.Font = new Font("Bookman Old Style", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell51.Multiline = true;
            this.xrTableCell51.Name = "xrTableCell51";
            this.xrTableCell51.StylePriority.UseFont = false;
            this.xrTableCell51.Text = "xrTableCell51";
            this.xrTableCell51.Weight = 1.288611334819191D;
            // 
            // p_cCompanyfoot
            // 
            this.p_cCompanyfoot.Description = "Parameter1";
            this.p_cCompanyfoot.Name = "p_cCompanyfoot";
            this.p_cCompanyfoot.Visible = false;
            // 
            // xrTableRow21
            // 
            this.xrTableRow21.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell50,
            this.xrTableCell52});
            this.xrTableRow21.Name = "xrTableRow21";
            this.xrTableRow21.Weight = 2.0080653687393935D;
            // 
            // xrTableCell50
            // 
            this.xrTableCell50.Font = new Font("Bookman Old Style", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell50.Multiline = true;
            this.xrTableCell50.Name = "xrTableCell50";
            this.xrTableCell50.StylePriority.UseFont = false;
            this.xrTableCell50.Text = "(Authorized Signatory)";
            this.xrTableCell50.Weight = 2.2822445231096515D;
            // 
            // xrTableCell52
            // 
            this.xrTableCell52.Font = new Font("Bookman Old Style", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell52.Name = "xrTableCell52";
            this.xrTableCell52.StylePriority.UseFont = false;
            this.xrTableCell52.Text = "(Authorized Signatory)";
            this.xrTableCell52.Weight = 1.4533821736775694D;
            // 
            // xrTableRow22
            // 
            this.xrTableRow22.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell53,
            this.xrTableCell62,
            this.xrTableCell55,
            this.xrTableCell57});
            this.xrTableRow22.Name = "xrTableRow22";
            this.xrTableRow22.Weight = 0.9483881659900264D;
            // 
            // xrTableCell53
            // 
            this.xrTableCell53.Font = new Font("Bookman Old Style", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell53.Name = "xrTableCell53";
            this.xrTableCell53.StylePriority.UseFont = false;
            this.xrTableCell53.Text = "GIR /P.A. No.";
            this.xrTableCell53.Weight = 0.41914526788530215D;
            // 
            // xrTableCell62
            // 
            this.xrTableCell62.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "citpannumber")});
            this.xrTableCell62.Font = new Font("Bookman Old Style", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell62.Name = "xrTableCell62";
            this.xrTableCell62.StylePriority.UseFont = false;
            this.xrTableCell62.Text = "xrTableCell62";
            this.xrTableCell62.Weight = 1.863099055456462D;
            // 
            // xrTableCell55
            // 
            this.xrTableCell55.Font = new Font("Bookman Old Style", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell55.Name = "xrTableCell55";
            this.xrTableCell55.StylePriority.UseFont = false;
            this.xrTableCell55.Text = "P.A. No.";
            this.xrTableCell55.Weight = 0.26103585773340826D;
            // 
            // xrTableCell57
            // 
            this.xrTableCell57.DataBindings.AddRange(new XRBinding[] {
            new XRBinding(this.pccompanypan, "Text", "")});
            this.xrTableCell57.Font = new Font("Bookman Old Style", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell57.Name = "xrTableCell57";
            this.xrTableCell57.StylePriority.UseFont = false;
            this.xrTableCell57.Text = "xrTableCell57";
            this.xrTableCell57.Weight = 1.1923465157120485D;
            // 
            // pccompanypan
            // 
            this.pccompanypan.Description = "Parameter1";
            this.pccompanypan.Name = "pccompanypan";
            this.pccompanypan.Visible = false;
            // 
            // xrTable8
            // 
            this.xrTable8.Font = new Font("Bookman Old Style", 9F);
            this.xrTable8.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTable8.Name = "xrTable8";
            this.xrTable8.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow19,
            this.xrTableRow3});
            this.xrTable8.SizeF = new SizeF(795F, 97.4133F);
            this.xrTable8.StylePriority.UseFont = false;
            // 
            // xrTableRow19
            // 
            this.xrTableRow19.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell46});
            this.xrTableRow19.Name = "xrTableRow19";
            this.xrTableRow19.Weight = 0.9174651776983749D;
            // 
            // xrTableCell46
            // 
            this.xrTableCell46.DataBindings.AddRange(new XRBinding[] {
            new XRBinding(this.pcSpecialnote, "Text", "")});
            this.xrTableCell46.Font = new Font("Bookman Old Style", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell46.Name = "xrTableCell46";
            this.xrTableCell46.ProcessNullValues = ValueSuppressType.SuppressAndShrink;
            this.xrTableCell46.StylePriority.UseFont = false;
            this.xrTableCell46.StylePriority.UseTextAlignment = false;
            this.xrTableCell46.Text = "xrTableCell46";
            this.xrTableCell46.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell46.Weight = 3D;
            // 
            // pcSpecialnote
            // 
            this.pcSpecialnote.Description = "Parameter1";
            this.pcSpecialnote.Name = "pcSpecialnote";
            this.pcSpecialnote.Visible = false;
            // 
            // xrTableRow3
            // 
            this.xrTableRow3.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell29});
            this.xrTableRow3.Font = new Font("Bookman Old Style", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableRow3.Name = "xrTableRow3";
            this.xrTableRow3.StylePriority.UseFont = false;
            this.xrTableRow3.StylePriority.UseTextAlignment = false;
            this.xrTableRow3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableRow3.Weight = 3.5512004532205994D;
            // 
            // xrTableCell29
            // 
            this.xrTableCell29.Multiline = true;
            this.xrTableCell29.Name = "xrTableCell29";
            this.xrTableCell29.StylePriority.UseTextAlignment = false;
            this.xrTableCell29.Text = resources.GetString("xrTableCell29.Text");
            this.xrTableCell29.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.xrTableCell29.Weight = 3D;
            // 
            // xrlblFinanceStfoot
            // 
            this.xrlblFinanceStfoot.Font = new Font("Bookman Old Style", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrlblFinanceStfoot.LocationFloat = new DevExpress.Utils.PointFloat(0F, 97.4133F);
            this.xrlblFinanceStfoot.Name = "xrlblFinanceStfoot";
            this.xrlblFinanceStfoot.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrlblFinanceStfoot.ProcessNullValues = ValueSuppressType.SuppressAndShrink;
            this.xrlblFinanceStfoot.SizeF = new SizeF(795F, 21.67F);
            this.xrlblFinanceStfoot.StylePriority.UseFont = false;
            this.xrlblFinanceStfoot.StylePriority.UseTextAlignment = false;
            this.xrlblFinanceStfoot.Text = "This is computer generated statement and hence it does not require any signature.";
            this.xrlblFinanceStfoot.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // PageFooter
            // 
            this.PageFooter.Controls.AddRange(new XRControl[] {
            this.xrlblRunDateHd,
            this.xrPageInfodate,
            this.xrlblRunTimeHd,
            this.xrPageInfotime,
            this.xrlblpageHd,
            this.xrPageInfopageno});
            this.PageFooter.HeightF = 26.04167F;
            this.PageFooter.Name = "PageFooter";
            // 
            // xrlblRunDateHd
            // 
            this.xrlblRunDateHd.Font = new Font("Bookman Old Style", 7.8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrlblRunDateHd.LocationFloat = new DevExpress.Utils.PointFloat(1.063673F, 6F);
            this.xrlblRunDateHd.Name = "xrlblRunDateHd";
            this.xrlblRunDateHd.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrlblRunDateHd.SizeF = new SizeF(66.2467F, 13.33333F);
            this.xrlblRunDateHd.StylePriority.UseFont = false;
            this.xrlblRunDateHd.Text = "Run Date";
            // 
            // xrPageInfodate
            // 
            this.xrPageInfodate.Font = new Font("Bookman Old Style", 7.8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrPageInfodate.LocationFloat = new DevExpress.Utils.PointFloat(67.31037F, 6F);
            this.xrPageInfodate.Name = "xrPageInfodate";
            this.xrPageInfodate.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrPageInfodate.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
            this.xrPageInfodate.SizeF = new SizeF(71.66667F, 13.33333F);
            this.xrPageInfodate.StylePriority.UseFont = false;
            this.xrPageInfodate.TextFormatString = "{0:dd/MM/yyyy}";
            // 
            // xrlblRunTimeHd
            // 
            this.xrlblRunTimeHd.Font = new Font("Bookman Old Style", 7.8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrlblRunTimeHd.LocationFloat = new DevExpress.Utils.PointFloat(324.5969F, 6.00001F);
            this.xrlblRunTimeHd.Name = "xrlblRunTimeHd";
            this.xrlblRunTimeHd.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrlblRunTimeHd.SizeF = new SizeF(60F, 13.33333F);
            this.xrlblRunTimeHd.StylePriority.UseFont = false;
            this.xrlblRunTimeHd.Text = "Run Time";
            // 
            // xrPageInfotime
            // 
            this.xrPageInfotime.Font = new Font("Bookman Old Style", 7.8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrPageInfotime.LocationFloat = new DevExpress.Utils.PointFloat(386.2635F, 6.00001F);
            this.xrPageInfotime.Name = "xrPageInfotime";
            this.xrPageInfotime.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrPageInfotime.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
            this.xrPageInfotime.SizeF = new SizeF(57.5F, 13.33333F);
            this.xrPageInfotime.StylePriority.UseFont = false;
            this.xrPageInfotime.TextFormatString = "{0:HH:mm:ss}";
            // 
            // xrlblpageHd
            // 
            this.xrlblpageHd.Font = new Font("Bookman Old Style", 7.8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrlblpageHd.LocationFloat = new DevExpress.Utils.PointFloat(646.4235F, 6.00001F);
            this.xrlblpageHd.Name = "xrlblpageHd";
            this.xrlblpageHd.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrlblpageHd.SizeF = new SizeF(66.66663F, 13.33333F);
            this.xrlblpageHd.StylePriority.UseFont = false;
            this.xrlblpageHd.Text = "Page No";
            // 
            // xrPageInfopageno
            // 
            this.xrPageInfopageno.Font = new Font("Bookman Old Style", 7.8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrPageInfopageno.LocationFloat = new DevExpress.Utils.PointFloat(721.4235F, 6.00001F);
            this.xrPageInfopageno.Name = "xrPageInfopageno";
            this.xrPageInfopageno.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrPageInfopageno.PageInfo = DevExpress.XtraPrinting.PageInfo.Number;
            this.xrPageInfopageno.SizeF = new SizeF(66.66656F, 13.33333F);
            this.xrPageInfopageno.StylePriority.UseFont = false;
            // 
            // AlternetRow
            // 
            this.AlternetRow.BackColor = Color.FromArgb(238, 238, 238);
            this.AlternetRow.Font = new Font("Bookman Old Style", 7.2F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.AlternetRow.Name = "AlternetRow";
            this.AlternetRow.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // DescriptionDetails
            // 
            this.DescriptionDetails.BackColor = Color.FromArgb(238, 238, 238);
            this.DescriptionDetails.BorderColor = Color.White;
            this.DescriptionDetails.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Solid;
            this.DescriptionDetails.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.DescriptionDetails.BorderWidth = 1F;
            this.DescriptionDetails.Font = new Font("Times New Roman", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.DescriptionDetails.Name = "DescriptionDetails";
            // 
            // DescriptionHeader
            // 
            this.DescriptionHeader.BackColor = Color.FromArgb(212, 212, 212);
            this.DescriptionHeader.BorderColor = Color.White;
            this.DescriptionHeader.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Solid;
            this.DescriptionHeader.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.DescriptionHeader.BorderWidth = 1F;
            this.DescriptionHeader.Font = new Font("Times New Roman", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.DescriptionHeader.Name = "DescriptionHeader";
            this.DescriptionHeader.Padding = new PaddingInfo(8, 0, 0, 0, 100F);
            // 
            // EvenRow
            // 
            this.EvenRow.Font = new Font("Bookman Old Style", 7.2F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.EvenRow.Name = "EvenRow";
            this.EvenRow.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // FooterStyle
            // 
            this.FooterStyle.BackColor = Color.FromArgb(255, 140, 0);
            this.FooterStyle.Font = new Font("Times New Roman", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FooterStyle.Name = "FooterStyle";
            this.FooterStyle.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // GRoupHeader
            // 
            this.GRoupHeader.BackColor = Color.FromArgb(255, 224, 192);
            this.GRoupHeader.Font = new Font("Bookman Old Style", 7.2F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.GRoupHeader.Name = "GRoupHeader";
            // 
            // HeaderStyle
            // 
            this.HeaderStyle.BackColor = Color.FromArgb(85, 101, 138);
            this.HeaderStyle.Font = new Font("Times New Roman", 7.8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.HeaderStyle.ForeColor = Color.White;
            this.HeaderStyle.Name = "HeaderStyle";
            this.HeaderStyle.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // pcCompanyAddr1
            // 
            this.pcCompanyAddr1.Description = "Parameter1";
            this.pcCompanyAddr1.Name = "pcCompanyAddr1";
            this.pcCompanyAddr1.Visible = false;
            // 
            // pcCompanyAddr2
            // 
            this.pcCompanyAddr2.Description = "Parameter1";
            this.pcCompanyAddr2.Name = "pcCompanyAddr2";
            this.pcCompanyAddr2.Visible = false;
            // 
            // pcCompanyAddr3
            // 
            this.pcCompanyAddr3.Description = "Parameter1";
            this.pcCompanyAddr3.Name = "pcCompanyAddr3";
            this.pcCompanyAddr3.Visible = false;
            // 
            // pcStRegDate
            // 
            this.pcStRegDate.Description = "Parameter1";
            this.pcStRegDate.Name = "pcStRegDate";
            this.pcStRegDate.Visible = false;
            // 
            // pbPageBreak
            // 
            this.pbPageBreak.Description = "Parameter1";
            this.pbPageBreak.Name = "pbPageBreak";
            this.pbPageBreak.Type = typeof(bool);
            this.pbPageBreak.ValueInfo = "False";
            this.pbPageBreak.Visible = false;
            // 
            // pcPreprinted
            // 
            this.pcPreprinted.Description = "Parameter1";
            this.pcPreprinted.Name = "pcPreprinted";
            this.pcPreprinted.Visible = false;
            // 
            // pnPreprintedLine
            // 
            this.pnPreprintedLine.Description = "Parameter1";
            this.pnPreprintedLine.Name = "pnPreprintedLine";
            this.pnPreprintedLine.Type = typeof(int);
            this.pnPreprintedLine.ValueInfo = "0";
            this.pnPreprintedLine.Visible = false;
            // 
            // FileName
            // 
            this.FileName.Description = "Parameter1";
            this.FileName.Name = "FileName";
            this.FileName.Visible = false;
            // 
            // pcCompanyCitystatepin
            // 
            this.pcCompanyCitystatepin.Name = "pcCompanyCitystatepin";
            this.pcCompanyCitystatepin.Visible = false;
            // 
            // pcCompanytelfaxmail
            // 
            this.pcCompanytelfaxmail.Description = "Parameter1";
            this.pcCompanytelfaxmail.Name = "pcCompanytelfaxmail";
            this.pcCompanytelfaxmail.Visible = false;
            // 
            // pnSortorder
            // 
            this.pnSortorder.Description = "Parameter1";
            this.pnSortorder.Name = "pnSortorder";
            this.pnSortorder.Type = typeof(int);
            this.pnSortorder.ValueInfo = "0";
            this.pnSortorder.Visible = false;
            // 
            // PrintBranchName
            // 
            this.PrintBranchName.Name = "PrintBranchName";
            this.PrintBranchName.Visible = false;
            // 
            // PrintFamilyName
            // 
            this.PrintFamilyName.Description = "Parameter1";
            this.PrintFamilyName.Name = "PrintFamilyName";
            this.PrintFamilyName.Visible = false;
            // 
            // ReportPDFPassword
            // 
            this.ReportPDFPassword.Description = "Parameter1";
            this.ReportPDFPassword.Name = "ReportPDFPassword";
            this.ReportPDFPassword.Type = typeof(int);
            this.ReportPDFPassword.ValueInfo = "0";
            this.ReportPDFPassword.Visible = false;
            // 
            // pbRundate
            // 
            this.pbRundate.Description = "Parameter1";
            this.pbRundate.Name = "pbRundate";
            this.pbRundate.Type = typeof(bool);
            this.pbRundate.ValueInfo = "False";
            this.pbRundate.Visible = false;
            // 
            // FilePath
            // 
            this.FilePath.Name = "FilePath";
            this.FilePath.Visible = false;
            // 
            // QueryParameters
            // 
            this.QueryParameters.Name = "QueryParameters";
            this.QueryParameters.Visible = false;
            // 
            // EmailParam
            // 
            this.EmailParam.Name = "EmailParam";
            this.EmailParam.Visible = false;
            // 
            // pReportOutput
            // 
            this.pReportOutput.Description = "Parameter1";
            this.pReportOutput.Name = "pReportOutput";
            this.pReportOutput.Visible = false;
            // 
            // pISCLIENTWISEPDF
            // 
            this.pISCLIENTWISEPDF.Description = "Parameter1";
            this.pISCLIENTWISEPDF.Name = "pISCLIENTWISEPDF";
            this.pISCLIENTWISEPDF.Type = typeof(bool);
            this.pISCLIENTWISEPDF.ValueInfo = "False";
            this.pISCLIENTWISEPDF.Visible = false;
            // 
            // RptMobileClientFinancialSt
            // 
            this.Bands.AddRange(new Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin,
            this.GroupFinanceStClientId,
            this.GroupFooter1,
            this.GroupHeader1,
            this.GroupHeader2,
            this.GroupHeader4,
            this.GroupFooter2,
            this.PageFooter});
            this.BorderColor = Color.White;
            this.Margins = new System.Drawing.Printing.Margins(17, 0, 70, 2);
            this.PageHeight = 1169;
            this.PageWidth = 827;
            this.PaperKind = System.Drawing.Printing.PaperKind.A4;
            this.Parameters.AddRange(new Parameter[] {
            this.pcCompanyAddr1,
            this.pcCompanyAddr2,
            this.pcCompanyAddr3,
            this.pcStRegNo,
            this.pcStRegDate,
            this.p_cCompanyfoot,
            this.pbPageBreak,
            this.pcFromdate,
            this.pcTodate,
            this.pcSpecialnote,
            this.pccompanypan,
            this.pcCompanyName,
            this.pcPreprinted,
            this.pnPreprintedLine,
            this.FileName,
            this.pcCompanyCitystatepin,
            this.pcCompanytelfaxmail,
            this.pnSortorder,
            this.PrintBranchName,
            this.PrintFamilyName,
            this.ReportPDFPassword,
            this.pbRundate,
            this.FilePath,
            this.QueryParameters,
            this.EmailParam,
            this.pReportOutput,
            this.pISCLIENTWISEPDF});
            this.StyleSheet.AddRange(new XRControlStyle[] {
            this.AlternetRow,
            this.DescriptionDetails,
            this.DescriptionHeader,
            this.EvenRow,
            this.FooterStyle,
            this.GRoupHeader,
            this.HeaderStyle});
            this.Version = "17.2";
            ((System.ComponentModel.ISupportInitialize)(this.xrTable2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion
    }
}
