/*
 * Records the first and last page index reported for each ID, then walks those ranges and inserts
 * a blank page after each range whose page count is odd. All indices should be recorded before
 * ApplyDualPrinting runs, because the padding pass reads the finished ranges and shifts later
 * positions by every blank it inserts.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraReports.UI;

namespace BelmeRa.Report.Helper
{
   
    /// <summary>
    /// EndPage stays 0 until a second index arrives for the same ID, and ApplyDualPrinting treats 0
    /// as a one-page range.
    /// </summary>
    public class PageRange
    {
        public int StartPage { get; set; }
        public int EndPage { get; set; }
    }

    public class DualPrintingHelper
    {
        public Dictionary<string, PageRange> IDAndStartEndPageCollection;//stores page range of printing BOId

        public DualPrintingHelper()
        {
            IDAndStartEndPageCollection = new Dictionary<string, PageRange>();
        }

        internal void ApplyDualPrinting(XtraReport vXtraReport)
        {
            // Running count of pages placed so far, blanks included; for example, ranges 1–3 and
            // 4–5 give 3, then 4 after a blank, then 6.
            int currentPosition = 0;
            foreach (KeyValuePair<string, PageRange> keyValuePair in IDAndStartEndPageCollection)
            {
                int noOfPagesForStream = 0;
                var startPage = keyValuePair.Value.StartPage;
                var endPage = keyValuePair.Value.EndPage;

                if (endPage == 0)
                    endPage = startPage;

                for (int pageIndex = startPage; pageIndex <= endPage; pageIndex++)
                {
                    noOfPagesForStream++;
                    currentPosition++;
                }
                // The page count already includes blanks inserted earlier, so this stops once
                // ranges run past the rendered pages.
                if (currentPosition > vXtraReport.Pages.Count())
                {
                    break;
                }
                if (noOfPagesForStream % 2 != 0) //pad odd page count with a blank page
                {
                    var blank = new XtraReport
                    {
                        PaperKind = vXtraReport.PaperKind
                    };
                    blank.Bands.Add(new DetailBand());
                    blank.Bands[BandKind.Detail].Controls.Add(new XRLabel());
                    XtraReport vReport = blank;
                    vReport.CreateDocument();
                    // Inserting at currentPosition puts the blank directly after this range's last
                    // page.
                    vXtraReport.PrintingSystem.Pages.Insert(currentPosition, vReport.Pages[0]);
                    currentPosition++;
                }
            }
        }

        /// <summary>
        /// The first index for an ID becomes StartPage, and each later call overwrites EndPage, so
        /// the last call sets the end.
        /// </summary>
        internal void AddIDandPageIndex(string mBOID, int vPageIndex)
        {
            if (!IDAndStartEndPageCollection.ContainsKey(mBOID))
            {
                var tmpPage = new PageRange
                {
                    StartPage = vPageIndex
                };
                IDAndStartEndPageCollection.Add(mBOID, tmpPage);
            }
            else
            {
                IDAndStartEndPageCollection[mBOID].EndPage = vPageIndex;
            }
        }
    }
}
