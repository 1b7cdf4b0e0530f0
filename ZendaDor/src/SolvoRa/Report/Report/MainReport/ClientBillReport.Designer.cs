namespace SolvoRa.Report.Report.MainReport
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using DevExpress.XtraReports.UI;

    public partial class ClientBillReport : SolvoRa.Report.ReportBase
    {
        private void Detail_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            string sClientExchDet = string.Format("{0}{1}{2}{3}",
                                    GetCurrentColumnValue("CCLIENTCODE"), GetCurrentColumnValue("CEXCH"), GetCurrentColumnValue("CBOOKTYPE"), GetCurrentColumnValue("NSETTLEMENT"));
            if (sClientExchDet != ClientExchDet)
            {
                ClientExchDet = sClientExchDet;
                lnCrAmount = lnDrAmount = 0.0;
            }

            if (GetCurrentColumnValue("NCRNOTINCL") != null)
            {
                if (GetCurrentColumnValue("NCRNOTINCL").ToString() == "N")
                    lnCrAmount += System.Convert.ToDouble(GetCurrentColumnValue("NCRAMOUNT"));

            }
            if (GetCurrentColumnValue("NDRNOTINCL") != null)
            {
                if (GetCurrentColumnValue("NDRNOTINCL").ToString() == "N")
                    lnDrAmount += System.Convert.ToDouble(GetCurrentColumnValue("NDRAMOUNT"));
            }

        }
        private void xrSebiRegn_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            if (GetCurrentColumnValue("CEXCH") != null)
            {
                System.Collections.Generic.List<PelriZa.Model.GetSebiRegJurisdiction> objResultSourceData;
                objResultSourceData = listSebiRegJuri.Where(aoRecord => aoRecord.CEXCHCODE == GetCurrentColumnValue("CEXCH").ToString()).ToList();
                if (objResultSourceData.Count > 0)
                {
                    xrSebiRegn.Text = objResultSourceData.FirstOrDefault().CSEBIREGNO.ToString();
                    if (!string.IsNullOrWhiteSpace(objResultSourceData.FirstOrDefault().CLEARINGNO))
                        xrClearingNo.Text = "CLEARING NO :" + objResultSourceData.FirstOrDefault().CLEARINGNO.Trim().ToString();
                    else
                        xrClearingNo.Text = string.Empty;
                }

            }
        }

        private void xrSubjectTo_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            if (GetCurrentColumnValue("CEXCH") != null)
            {
                var objResultSourceData = listSebiRegJuri.Where(aoRecord => aoRecord.CEXCHCODE == GetCurrentColumnValue("CEXCH").ToString()).ToList();
                if (objResultSourceData.Count > 0)
                    xrSubjectTo.Text = objResultSourceData.FirstOrDefault().JURIDICATION.Trim().ToString() + " Jurisdiction";
            }
        }

        private void xrDueToYouUs_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            double lnFinalAmt = System.Convert.ToDouble(lnCrAmount) - System.Convert.ToDouble(lnDrAmount);

            if (lnFinalAmt < 0)
                xrDueToYouUs.Text = "Amount Due to Us : " + Math.Abs(lnFinalAmt).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
            else
                xrDueToYouUs.Text = "Amount Due to You : " + lnFinalAmt.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
        }



        private void xrLabel50_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            xrLabel50.Text = string.Format("{0:n2}", lnCrAmount);
        }

        private void xrLabel53_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            xrLabel53.Text = string.Format("{0:n2}", lnDrAmount);

        }

        private void GroupHeader2_AfterPrint(object sender, System.EventArgs e)
        {

        }

        private void GroupFooter2_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {

        }

        private void GroupFooter2_AfterPrint(object sender, System.EventArgs e)
        {

        }

        private void xrFinBalance_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            if (GetCurrentColumnValue("CCLIENTCODE") != null)
            {
                var objResultSourceData = listCashSeg.Where(aoRecord => aoRecord.CCLIENTCODE == GetCurrentColumnValue("CCLIENTCODE").ToString()).ToList();
                if (objResultSourceData.Count > 0)
                    xrFinBalance.Text = "Financial Balance  : " + string.Format("{0:n2}", objResultSourceData.FirstOrDefault().NLedgerBalance);
                else
                    xrFinBalance.Text = string.Empty;
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
