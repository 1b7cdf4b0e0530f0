/*
 * Sets up and fills a financial ledger statement report. AttachDatasource reads report parameters
 * and the CONFIRMATION and COMPLIANCEOFFICER tables into fields, and fills header and footer
 * texts, using built-in wording where configured text is empty. It can narrow the data set to a
 * single client, then binds the report and its two detail sections to named relations. The print
 * handlers work from that shared state: binding events capture balances, a row handler adds
 * amounts into running totals, and footer cells print those totals and reset them.
 * AttachDatasource must run before printing, because the handlers read the compliance fields it
 * fills.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports;
using System.Drawing.Drawing2D;
namespace ZendaDor.Reports
{
    public partial class RptFinLedger : SolvoRa.Report.ReportBase
    {
        /// <summary>
        /// Must be called before the report is generated; the order inside matters, because the
        /// client filter replaces moRpt before DataSource is assigned, and the footer texts need
        /// the confirmation fields read first.
        /// </summary>
        public void AttachDatasource()
        {
            if (lcFirmNumber == "UTI-000001")
                xrLabel26.Visible = true;
            if (lcFirmNumber != null)
            {
                if (lcFirmNumber == "UTI-000001")
                {
                    ctxtFooterLine6.Visible = false;
                    ctxtFooterLine7.Visible = false;
                    ctxtFooterLine8.Visible = false;
                    ctxtFooterLine9.Visible = false;
                    ctxtFooterLine10.Visible = false;
                    ctxtFooterLine11.Visible = false;
                    ctxtFooterLine12.Visible = false;
                    ctxtFooterLine13.Visible = false;
                    ctxtFooterLine14.Visible = false;
                    ctxtFooterLine15.Visible = false;
                    xrLabel18.Visible = false;
                }
            }

            RunDateTime();
            // The logo is loaded only from a non-empty stream; StretchImage scales it to the
            // control's bounds whatever its pixel size.
            if (mLogo != null)
            {
                if (mLogo.Length > 0)
                {
                    xrCompanyLogo.Image = Image.FromStream(mLogo);
                    xrCompanyLogo.Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage;
                }
            }


            // RunningBand makes the page-info controls count pages per GroupHeader2 group, so
            // numbering restarts for each group; clearing it gives numbering across the whole
            // document.
            if (Convert.ToDouble(Parameters["tnSkipPage"].Value) == 1)
            {
                xrPageInfo7.RunningBand = GroupHeader2;
                xrPageInfo4.RunningBand = GroupHeader2;

            }
            else
            {
                xrPageInfo4.RunningBand = null;
                xrPageInfo7.RunningBand = null;

            }


            // With page numbers turned off, the page-info control and its three labels are all
            // hidden, not only the number.
            if (!Convert.ToBoolean(Parameters["tlShowPageNumber"].Value))
            {
                xrLabel50.Visible = false;
                xrPageInfo7.Visible = false;
                xrLabel41.Visible = false;
                xrLabel43.Visible = false;


            }

            // Reads CONFIRMATION row 0 only when the table exists and has at least one confirmation
            // row.
            if (moRpt.Tables["CONFIRMATION"] != null && moRpt.Tables["CONFIRMATION"].Rows.Count > 0)
                lcCompanayPANNo = moRpt.Tables["CONFIRMATION"].Rows[0]["PANGIR"].ToString().Trim();

            // Only row 0 is read; any further compliance rows are ignored.
            if (moRpt.Tables["COMPLIANCEOFFICER"] != null)
            {
                if (moRpt.Tables["COMPLIANCEOFFICER"].Rows.Count > 0)
                {
                    lcComplianceOfficer = moRpt.Tables["COMPLIANCEOFFICER"].Rows[0]["CCOMPLIANCEOFFICER"].ToString().Trim();
                    lcComplianceEmailId = moRpt.Tables["COMPLIANCEOFFICER"].Rows[0]["CCOMPLIANCEEMAILID"].ToString().Trim();
                    lcComplianceContact = moRpt.Tables["COMPLIANCEOFFICER"].Rows[0]["CCOMPLIANCECONTACT"].ToString().Trim();
                }
            }

            if (moRpt.Tables["CONFIRMATION"] != null)
            {
                if (moRpt.Tables["CONFIRMATION"].Rows.Count > 0)
                {
                    lcHeader1 = moRpt.Tables["CONFIRMATION"].Rows[0]["CFINSTATEMENT6"].ToString().Trim();
                    lcHeader2 = moRpt.Tables["CONFIRMATION"].Rows[0]["CFINSTATEMENT7"].ToString().Trim();
                    lcHeader3 = moRpt.Tables["CONFIRMATION"].Rows[0]["CFINSTATEMENT8"].ToString().Trim();

                    lcLastLine1 = moRpt.Tables["CONFIRMATION"].Rows[0]["CFINSTATEMENT1"].ToString().Trim();
                    lcLastLine2 = moRpt.Tables["CONFIRMATION"].Rows[0]["CFINSTATEMENT2"].ToString().Trim();
                    lcLastLine3 = moRpt.Tables["CONFIRMATION"].Rows[0]["CFINSTATEMENT3"].ToString().Trim();
                    lcLastLine4 = moRpt.Tables["CONFIRMATION"].Rows[0]["CFINSTATEMENT4"].ToString().Trim();
                    lcLastLine5 = moRpt.Tables["CONFIRMATION"].Rows[0]["CFINSTATEMENT5"].ToString().Trim();
                }
            }

            // Each header label takes the configured text when it is non-blank, otherwise the
            // built-in sentence; the three fallbacks are written to read as one paragraph across
            // the labels.
            if (lcHeader1.Trim() != string.Empty)
            {
                xrLabel56.Text = lcHeader1;
            }
            else
            {
                xrLabel56.Text = "Please find herewith Statement of Accounts as per our books. Confirm the same and RETURN one copy at the earliest. We request you to confirm that no ";
            }

            if (lcHeader2.Trim() != string.Empty)
            {
                xrLabel57.Text = lcHeader2;
            }
            else
            {
                xrLabel57.Text = "securities and/or Funds are due from us. If you have any discrepancies/queries/Errors you are requested to report in writing within 30 days of the ";
            }

            if (lcHeader3.Trim() != string.Empty)
            {
                xrLabel58.Text = lcHeader3;
            }
            else
            {
                xrLabel58.Text = "receipt of this Statement. ";
            }


            if (lcLastLine1.Trim() != string.Empty)
                ctxtFooterLine1.Text = (lcLastLine1);
            else
                ctxtFooterLine1.Text = "I/We hereby confirm the above extracts of our ledger account in your books to be true and correct in all respects and are affixing my/our ";
            if (lcLastLine1.Trim() != string.Empty)

                ctxtFooterLine2.Text = (lcLastLine2);
            else
                ctxtFooterLine2.Text = "signature/s as the token of acknowledgement of receipt and confirmation of the same subject to any errors and/or omisions. I/We hereby ";
            if (lcLastLine1.Trim() != string.Empty)

                ctxtFooterLine3.Text = (lcLastLine3);
            else
                ctxtFooterLine3.Text = "confirm having received all payment and/or shares/securities purchased as reflected in the bills of the concerned respective settlement ";
            if (lcLastLine1.Trim() != string.Empty)

                ctxtFooterLine4.Text = (lcLastLine4);
            else
                ctxtFooterLine4.Text = "in the above ledger. ";
            if (lcLastLine1.Trim() != string.Empty)

                ctxtFooterLine5.Text = (lcLastLine5);
            else
                ctxtFooterLine5.Text = "";

            // Convert.ToString returns an empty string for a null parameter value, so a missing
            // message leaves the label blank.
            ctxtSpecialMessage.Text = Convert.ToString(Parameters["tcSpecialMessage"].Value);

            if(moRpt.Tables["ClientList"].Columns.Contains("CPANGIR"))
                ctxtFooterLine14.Text = "GIR / P.A. No. " + moRpt.Tables["ClientList"].Rows[0]["CPANGIR"].ToString();


            // The firm's PAN comes from the CONFIRMATION row read above, with a fixed caption in
            // front.
            ctxtFooterLine15.Text = "P.A. No. " + lcCompanayPANNo;


            if (Convert.ToBoolean(Parameters["tlShowDemat"].Value))
                GroupFooter5.Visible = true;

            // Filtering runs only for a non-blank client code; the result is a new data set
            // holding the same five tables, with client-specific rows kept in the first three.
            if (!String.IsNullOrWhiteSpace(lcClientcodeFilter))
            {
                // Single quotes are doubled so the code stays inside the quoted literal of the
                // Select expressions below; for example O'NEIL becomes O''NEIL.
                string lcFilterCode = lcClientcodeFilter.Replace("'", "''");
                DataSet loRpt = new DataSet();
                DataTable dtClientList = new DataTable();
                DataRow[] drClientList = moRpt.Tables[0].Select("ClientCode='" + lcFilterCode + "'");
                // CopyToDataTable throws on an empty row set, so when nothing matches, Clone
                // supplies a table with the same columns and no rows.
                if (drClientList.Length > 0)
                {
                    dtClientList = moRpt.Tables[0].Select("ClientCode='" + lcFilterCode + "'").CopyToDataTable();
                }
                else
                {
                    dtClientList = moRpt.Tables[0].Clone();
                }
                DataTable dtFinBal = new DataTable();
                DataRow[] drFinBal = moRpt.Tables[1].Select("OOWNCODE='" + lcFilterCode + "'");
                if (drFinBal.Length > 0)
                {
                    dtFinBal = moRpt.Tables[1].Select("OOWNCODE='" + lcFilterCode + "'").CopyToDataTable();
                }
                else
                {
                    dtFinBal = moRpt.Tables[1].Clone();
                }

                DataTable dtSegment = new DataTable();
                DataRow[] drSegment = moRpt.Tables[2].Select("CCLIENTCODE='" + lcFilterCode + "'");
                if (drSegment.Length > 0)
                {
                    dtSegment = moRpt.Tables[2].Select("CCLIENTCODE='" + lcFilterCode + "'").CopyToDataTable();  
                }
                else
                {
                    dtSegment = moRpt.Tables[2].Clone();
                }
                // These two tables are copied whole, unfiltered; Copy gives new tables
                // that no DataSet owns yet, so they can be added to loRpt.
                DataTable dtCOMPLIANCE = moRpt.Tables[3].Copy();
                DataTable dtCONFIRMATION = moRpt.Tables[4].Copy();

                // The tables are added by position and renamed afterwards, so the names below must
                // follow the source table order: client list, balances, segments, compliance,
                // confirmation.
                loRpt.Tables.Add(dtClientList);
                loRpt.Tables.Add(dtFinBal);
                loRpt.Tables.Add(dtSegment);
                loRpt.Tables.Add(dtCOMPLIANCE);
                loRpt.Tables.Add(dtCONFIRMATION);

                loRpt.Tables[0].TableName = "ClientList";
                loRpt.Tables[1].TableName = "FinBal";
                loRpt.Tables[2].TableName = "ClientSegment";
                loRpt.Tables[3].TableName = "COMPLIANCEOFFICER";
                loRpt.Tables[4].TableName = "CONFIRMATION";

                // This DataRelation constructor creates constraints, so ClientCode must be unique
                // in ClientList and every child row must match a parent row, otherwise adding the
                // relation throws.
                DataRelation loFirst = new DataRelation("loFirstRelation", loRpt.Tables["ClientList"].Columns["ClientCode"], loRpt.Tables["FinBal"].Columns["OOWNCODE"]);
                DataRelation loSecond = new DataRelation("loSecondRelation", loRpt.Tables["ClientList"].Columns["ClientCode"], loRpt.Tables["ClientSegment"].Columns["CCLIENTCODE"]);



                loRpt.Relations.Add(loFirst);
                loRpt.Relations.Add(loSecond);

                // Replacing moRpt means every later step, including the data binding below, uses
                // the filtered set.
                moRpt = loRpt;
            }


            DataSource = moRpt;
            // The detail sections are bound through the relation names, so moRpt must hold
            // relations called loFirstRelation and loSecondRelation at this point.
            FinOpening.DataMember = "loFirstRelation";
            FinOpening.DataSource = DataSource;
            SegmentDetail.DataMember = "loSecondRelation";
            SegmentDetail.DataSource = DataSource;

            if (lcFirmNumber == "IBL-000001")
            {
                xrLabel_DradeNorFooter.Visible = true;
                xrLine9.Visible = false;
                xrLabel9.Visible = false;
            }

            // Without the confirmation option the statement-only layout is used: the confirmation
            // header, detail and footers are hidden, and a page break follows each GroupFooter6.
            if (!Convert.ToBoolean(tlFinConfirmation.Value))
            {
                if (lcFirmNumber == "ACML-00001" || lcFirmNumber== "ABM-000001")
                    GroupHeader6.RepeatEveryPage = true;
                GroupHeader2.Visible = false;
                GroupFooter1.Visible = false;
                ReportHeader.Visible = false;
                Detail1.Visible = false;
                GroupFooter3.Visible = false;
                GroupFooter6.PageBreak = DevExpress.XtraReports.UI.PageBreak.AfterBand;

            }
            else
            {
                GroupHeader3.Visible = false;
                GroupHeader6.Visible = true;

                if (lcFirmNumber == "ACML-00001")
                    GroupHeader6.RepeatEveryPage = true;

                GroupHeader2.Visible = true;
                GroupFooter1.Visible = true;
                GroupFooter1.PageBreak = DevExpress.XtraReports.UI.PageBreak.None;
                GroupFooter6.PageBreak = DevExpress.XtraReports.UI.PageBreak.AfterBand;

            }
        }

        private void ctxtCompanyName_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // A null parameter leaves the designer's text unchanged.
            if (tcCompanyname.Value != null)
            {
                ctxtCompanyName.Text = tcCompanyname.Value.ToString();
            }
        }

        private void ctxtComplianceContact_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            ctxtComplianceContact.Text = ctxtComplianceContact.Text.Trim();
        }

        /// <summary>
        /// Copies the compliance details read in AttachDatasource into their labels; the three
        /// fields are only filled when the COMPLIANCEOFFICER table has a row.
        /// </summary>
        private void ctxtComplianceDetails_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {

            string lcCoOfficer = string.Empty;
            string lcComplaianceContact = string.Empty;
            string lcCompEmail = string.Empty;

            if (lcComplianceOfficer != string.Empty)
            {
                lcCoOfficer = lcComplianceOfficer;
            }

            if (lcComplianceContact != string.Empty)
            {
                lcComplaianceContact = lcComplianceContact;
            }
            if (lcComplianceEmailId != string.Empty)
            {
                lcCompEmail = lcComplianceEmailId;
            }

            ctxtComplianceOfficer.Text = lcCoOfficer;
            ctxtComplianceContact.Text = lcComplaianceContact;
            ctxtComplianceEmail.Text = lcCompEmail;


        }

        private void ctxtProductDescription_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // A null product parameter prints the all-products caption instead of a product name.
            if (tcProduct.Value != null)
            {
                xrLabel29.Text = "PRODUCT : " + tcProduct.Value.ToString().Trim();
            }
            else
                xrLabel29.Text = "ENTIRE PRODUCTS : ";
        }

        /// <summary>
        /// The credit balance is made positive, so the format's first section applies. In that
        /// format 1234.5 prints as "1,234.50", a negative such as -5 prints "(5.00)", and zero
        /// prints as empty text.
        /// </summary>
        private void xrTableCell6_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            if (lnCrBalance < 0)
                lnCrBalance *= -1;
            if (lnCrBalance != 0)
            {
                // xrLabel3 is shared with xrTableCell7's handler; if both balances are non-zero,
                // the label keeps the text of whichever handler runs last.
                xrLabel3.Text = "By Balance C/F (Cr. Balance)";
                xrTableCell6.Text = string.Format("{0:0,0.00;(0.00);''}", lnCrBalance);
            }
            else
            {
                xrTableCell6.Text = string.Empty;
            }

        }

        private void xrTableCell7_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            if (lnDrBalance != 0)
            {
                xrLabel3.Text = "By Balance C/F (Dr. Balance)";
                xrTableCell7.Text = string.Format("{0:0,0.00;(0.00);''}", lnDrBalance);
            }
            else
            {
                xrTableCell7.Text = string.Empty;
            }
        }

        /// <summary>
        /// These two binding handlers store the bound balance values that the balance cells and the
        /// total cells read when they print.
        /// </summary>
        private void xrTableCell25_EvaluateBinding(object sender, BindingEventArgs e)
        {
            lnDrBalance = Convert.ToDouble(e.Value);
        }

        private void xrTableCell26_EvaluateBinding(object sender, BindingEventArgs e)
        {
            lnCrBalance = Convert.ToDouble(e.Value);
        }

        /// <summary>
        /// Runs once per row and adds the printed debit and credit texts into running totals; text
        /// that does not parse adds 0. The totals are only right if this runs for every row before
        /// the total cells print.
        /// </summary>
        private void xrTableCell9_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            double balance = 0;
            double.TryParse(xrTableCell22.Text, out balance);
            lnDrAmount += balance;

            double balanceCr = 0;
            double.TryParse(xrTableCell24.Text, out balanceCr);
            lnCrAmount += balanceCr;
        }

        /// <summary>
        /// The debit total includes the credit balance carried forward, so both columns end equal.
        /// For example, debits of 500 and a credit balance of 200 print "700.00"; the sum is then
        /// cleared for the next group.
        /// </summary>
        private void xrTableCell8_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            xrTableCell8.Text = string.Format("{0:0,0.00;(0.00);''}", (lnDrAmount + lnCrBalance));
            lnDrAmount = 0;
        }

        /// <summary>
        /// Mirror of the debit total: credits plus the debit balance, with the credit sum cleared
        /// after printing.
        /// </summary>
        private void xrTableCell4_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            xrTableCell4.Text = string.Format("{0:0,0.00;(0.00);''}", (lnCrAmount + lnDrBalance));
            lnCrAmount = 0;
        }



        /// <summary>
        /// After each group header prints, the client code is saved and both balances are cleared,
        /// so values from one client never carry into the next.
        /// </summary>
        private void GroupHeader2_AfterPrint(object sender, EventArgs e)
        {
            lcClientCode = xrLabel24.Text;
            lnCrBalance = lnDrBalance = 0;
        }

        /// <summary>
        /// Each time this footer prints it forces a new page after itself; it prints only when
        /// visible, which AttachDatasource sets from tlShowDemat.
        /// </summary>
        private void GroupFooter5_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            GroupFooter5.PageBreak = DevExpress.XtraReports.UI.PageBreak.AfterBand;
        }

        private void xrTableCell21_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {

            // With single-line output, wrapping is turned off so each cell stays on one line and
            // long text is clipped rather than growing the row.
            if (Convert.ToBoolean(tlSingleLine.Value))
            {
                xrTableCell21.WordWrap = false;
            }
            else
            {
                xrTableCell21.WordWrap = true;

            }
        }



        private void GroupHeader2_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
        }

        private void ReportHeader_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
        }

        private void GroupFooter2_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
        }

        /// <summary>
        /// Masks the client's PAN, keeping the caption prefix and the first and last two
        /// characters. For example, "GIR / P.A. No. ABCDEFGH" prints as "GIR / P.A. No. AB****GH".
        /// Values shorter than 4 characters after trimming are left unchanged.
        /// </summary>
        private void ctxtFooterLine14_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            var pan = ctxtFooterLine14.Text;
            const string lcPanPrefix = "GIR / P.A. No. ";
            string lcPrefix = string.Empty;
            if (pan != null && pan.StartsWith(lcPanPrefix))
            {
                lcPrefix = lcPanPrefix;
                pan = pan.Substring(lcPanPrefix.Length);
            }
            if (!String.IsNullOrWhiteSpace(pan) && pan.Trim().Length >= 4)
            {
                pan = pan.Trim();
                ctxtFooterLine14.Text = lcPrefix + pan.Substring(0, 2) + new string('*', pan.Length - 4) + pan.Substring(pan.Length - 2, 2);
            }
        }

        private void xrPictureBox1_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
        }
        /// <summary>
        /// Designer pattern: the components container is disposed only on explicit disposal, then
        /// the base report releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
