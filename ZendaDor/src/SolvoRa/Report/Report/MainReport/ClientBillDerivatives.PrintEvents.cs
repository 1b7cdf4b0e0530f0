/*
 * Fills the labels of a client bill report with event handlers that run as DevExpress prints each
 * band. Detail_BeforePrint runs once per data row and adds included credit and debit amounts into
 * running totals held in fields. The label handlers later turn those totals into text. lnCrAmount
 * and lnDrAmount restart whenever the client, exchange, book type and settlement combination
 * changes, while lnCrDueAmount and lnDrDueAmount are never reset in this code. Other handlers
 * total amounts per client from _listFilter, or look up the registration number, jurisdiction and
 * ledger balance in in-memory lists keyed by the current row.
 */
#region System Namespaces
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Drawing.Drawing2D;
#endregion

#region DevExpress Namespaces
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
#endregion

#region LDNameSpaces
using System.Data;
using static PelriZa.Model;
using System.Drawing.Imaging;
#endregion

namespace SolvoRa.Report.Report.MainReport
{
    public partial class ClientBillDerivatives : ReportBase
    {
        /// <summary>
        /// Returns the named column's text for a row, or an empty string in these cases: the row is
        /// null, its CSCRIPCODE starts with "*", the column name is not one of the three handled,
        /// or an exception occurs. For example, CSCRIPCODE "*X" yields "" for every column, while
        /// "ABC" asked for "CCRMARKER" yields that row's CCRMARKER.
        /// </summary>
        public string HideChargesStartWithStar(DataRow vDataRow, string vCallingFromColumn)
        {
            string valueFromColumn = string.Empty;
            try
            {
                if (vDataRow != null)
                {
                    string CSCRIPCODE = Convert.ToString(vDataRow["CSCRIPCODE"]);
                    if (!CSCRIPCODE.StartsWith("*"))
                    {
                        switch (vCallingFromColumn)
                        {
                            case "CCRMARKER":
                                valueFromColumn = Convert.ToString(vDataRow["CCRMARKER"]);
                                break;
                            case "CDRMARKER":
                                valueFromColumn = Convert.ToString(vDataRow["CDRMARKER"]);
                                break;
                            case "CSCRIPCODE":
                                valueFromColumn = Convert.ToString(vDataRow["CSCRIPCODE"]);
                                break;
                        }
                    }
                }
            }
            catch (Exception) { }
            return valueFromColumn;
        }
        #region Event For Controls
        //Detail EventsCash
        private void Detail_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
       {
            //Set Before Print Properties for Cash

            string ClientExchDetNew = string.Format("{0}{1}{2}{3}", GetCurrentColumnValue("CCLIENTCODE"), GetCurrentColumnValue("CEXCH"), GetCurrentColumnValue("CBOOKTYPE"), GetCurrentColumnValue("NSETTLEMENT"));
            // The four values are joined with no separator to form a group key. A new key starts a
            // new group, so the group totals return to zero before this row's amounts are added.
            if (ClientExchDetNew != ClientExchDet)
            {
                ClientExchDet = ClientExchDetNew;
                lnCrAmount = lnDrAmount = 0.00;
            }

            // Amounts are added only when the include flag is exactly "N". A null flag or any
            // other value skips the row.
            if (GetCurrentColumnValue("NCRNOTINCL") != null)
                if (GetCurrentColumnValue("NCRNOTINCL").ToString() == "N")
                    lnCrAmount = lnCrAmount + Convert.ToDouble(GetCurrentColumnValue("NCRAMOUNT"));

            if (GetCurrentColumnValue("NDRNOTINCL") != null)
                if (GetCurrentColumnValue("NDRNOTINCL").ToString() == "N")
                    lnDrAmount = lnDrAmount + Convert.ToDouble(GetCurrentColumnValue("NDRAMOUNT"));

            // The same amounts also go into the due totals. These are not reset when the key
            // changes, so they keep growing over every row this report instance prints.
            if (GetCurrentColumnValue("NCRNOTINCL") != null)
                if (GetCurrentColumnValue("NCRNOTINCL").ToString() == "N")
                    lnCrDueAmount = lnCrDueAmount + Convert.ToDouble(GetCurrentColumnValue("NCRAMOUNT"));

            if (GetCurrentColumnValue("NDRNOTINCL") != null)
                if (GetCurrentColumnValue("NDRNOTINCL").ToString() == "N")
                    lnDrDueAmount = lnDrDueAmount + Convert.ToDouble(GetCurrentColumnValue("NDRAMOUNT"));

        }

        private void xrSebiRegn_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            if (GetCurrentColumnValue("CEXCH") != null)
            {
                List<GetSebiRegJurisdiction> _GetList;
                // Compares the current row's exchange code as text. Only the first match is used,
                // and with no match the labels keep their earlier text.
                _GetList = listSebiRegJuri.Where(iexch => iexch.CEXCHCODE.ToString() == GetCurrentColumnValue("CEXCH").ToString()
                                               ).ToList();
                if (_GetList.Count > 0)
                {
                    xrSebiRegn.Text = _GetList.FirstOrDefault().CSEBIREGNO.ToString();
                    // A blank clearing number empties xrClearingNo, so a value from an earlier
                    // exchange is not carried over.
                    if (!string.IsNullOrWhiteSpace(_GetList.FirstOrDefault().CLEARINGNO))
                        xrClearingNo.Text = "CLEARING NO :" + _GetList.FirstOrDefault().CLEARINGNO.Trim().ToString();
                    else xrClearingNo.Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// Appends " Jurisdiction" to the trimmed JURIDICATION of the first entry for the current
        /// exchange. With no match or a null exchange, the text stays unchanged.
        /// </summary>
        private void xrSubjectTo_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            if (GetCurrentColumnValue("CEXCH") != null)
            {
                List<GetSebiRegJurisdiction> _GetList;
                _GetList = listSebiRegJuri.Where(iexch => iexch.CEXCHCODE.ToString() == GetCurrentColumnValue("CEXCH").ToString()
                                               ).ToList();
                if (_GetList.Count > 0)
                    xrSubjectTo.Text = _GetList.FirstOrDefault().JURIDICATION.Trim().ToString() + " Jurisdiction";
            }
        }

        private void xrDueToYouUs_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            double lnDueToYouUs = Convert.ToDouble(lnCrDueAmount) - Convert.ToDouble(lnDrDueAmount);
            // For example, credits of 100 and debits of 250 give -150, printed as "Amount Due to
            // Us  : 150.00". A difference of exactly zero is shown as due to you.
            if (lnDueToYouUs < 0)
                xrDueToYouUs.Text = "Amount Due to Us  : " + Math.Abs(lnDueToYouUs).ToString("0.00", CultureInfo.InvariantCulture);
            else
                xrDueToYouUs.Text = "Amount Due to You : " + lnDueToYouUs.ToString("0.00", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Shows the current group's debit total in the current culture with group separators and
        /// two decimals, e.g. 1234.5 as 1,234.50 under en-US.
        /// </summary>
        private void xrLabel53_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            xrLabel53.Text = string.Format("{0:n2}", lnDrAmount);
        }

        private void xrLabel50_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            xrLabel50.Text = string.Format("{0:n2}", lnCrAmount);
        }

        private void xrLabel12_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {

        }

        private void GroupHeader2_AfterPrint(object sender, System.EventArgs e)
        {

        }
        //DerivatvesEvents
        private void GroupFooter3_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            if (_listFilter != null && _listFilter.Count > 0)

            {
                // Keeps the current client's rows that have a zero strike price and a positive
                // credit or debit quantity, then prints credit minus debit in xrFutTotalMtm.
                var _ListFutMTM = _listFilter.Where(i => i.CCLIENTCODE.Equals(GetCurrentColumnValue("CCLIENTCODE"))
                                && i.NSTRIKPRICE.Equals(0) && (i.NCRQTY > 0 || i.NDRQTY > 0) && ((i.DEXPIRYDATE.Value.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) != "01/01/0001") || (i.DEXPIRYDATE.Value.ToString("d/M/yyyy", CultureInfo.InvariantCulture) != "1/1/0001"))).ToList();
                // Sums over nullable amounts skip nulls and give 0 for an empty selection, so
                // .Value has a value to return.
                _TotalFutMtm = _ListFutMTM.Sum(i => i.NCRAMOUNT).Value;
                _TotalFutLossMtm = _ListFutMTM.Sum(i => i.NDRAMOUNT).Value;
                lnTotalFutMTM = _TotalFutMtm - _TotalFutLossMtm;
                xrFutTotalMtm.Text = lnTotalFutMTM.ToString("0.00", CultureInfo.InvariantCulture);
            }

            // Second pass over the same client: drops rows whose script code contains "PCSPAN" or
            // whose upper-cased script name contains "PROFIT" or "LOSS", then stores credit minus
            // debit in _TotalDrCrSpan.
            if (_listFilter != null && _listFilter.Count > 0)
            {
                var _ListFutMTM = _listFilter.Where(i => i.CCLIENTCODE.Equals(GetCurrentColumnValue("CCLIENTCODE"))
                                && !i.CSCRIPCODE.Contains("PCSPAN")).ToList();
                _ListFutMTM = _ListFutMTM.Where(i => !i.PCSCRIPNAME.ToUpper().Contains("PROFIT")).ToList();
                _ListFutMTM = _ListFutMTM.Where(i => !i.PCSCRIPNAME.ToUpper().Contains("LOSS")).ToList();
                double _TotalFutMtmSpan = _ListFutMTM.Sum(i => i.NCRAMOUNT).Value;
                double _TotalFutLossMtmSpan = _ListFutMTM.Sum(i => i.NDRAMOUNT).Value;
                _TotalDrCrSpan = _TotalFutMtmSpan - _TotalFutLossMtmSpan;
                xrBillDrCrWithoutSpan.Text = _TotalDrCrSpan.ToString("0.00", CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Reads _TotalDrCrSpan as last set by GroupFooter3_BeforePrint and replaces the plain
        /// number written there with a worded label. For example, -42.5 becomes "Bill Due to Us
        /// Without Span: 42.50".
        /// </summary>
        private void xrBillDrCrWithoutSpan_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
           if (_TotalDrCrSpan < 0)
                xrBillDrCrWithoutSpan.Text = "Bill Due to Us Without Span: " + Math.Abs(_TotalDrCrSpan).ToString("0.00", CultureInfo.InvariantCulture
                                    );
            else
                xrBillDrCrWithoutSpan.Text = "Bill Due to You Without Span: " + _TotalDrCrSpan.ToString("0.00", CultureInfo.InvariantCulture
                                    );
        }

        private void xrFinBalance_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // Without a client code nothing is changed, so the label keeps its earlier text.
            if (GetCurrentColumnValue("CCLIENTCODE") != null)
            {
                List<GetClientBill> _GetBalAmnt;
                // The first matching entry in listCashSeg supplies the ledger balance. If the
                // client has no entry, the label is cleared.
                _GetBalAmnt = listCashSeg.Where(iClient => iClient.CCLIENTCODE.ToString() == GetCurrentColumnValue("CCLIENTCODE").ToString()
                                               ).ToList();
                if (_GetBalAmnt.Count > 0)
                    xrFinBalance.Text = "Financial Balance    : " + string.Format("{0:n2}", _GetBalAmnt.FirstOrDefault().NLedgerBalance);
                else
                    xrFinBalance.Text = string.Empty;

            }
        }

        /// <summary>
        /// Blanks the label only when its text is exactly "0". Text such as "0.00" prints
        /// unchanged.
        /// </summary>
        private void xrLabel32_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            xrLabel32.Text = xrLabel32.Text == "0" ? "" : xrLabel32.Text;
        }
        #endregion

        /// <summary>
        /// Disposes the designer's components container, when one exists, before ReportBase
        /// releases its own resources.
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
