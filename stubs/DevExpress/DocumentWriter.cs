// Stand-in export writer for the XtraReports renderer (not served): writes a built document (text
// lines of parameter values and data rows) as a minimal PDF, as tab-separated text, or as an HTML table.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    internal static class DocumentWriter
    {
        public static void WriteText(string path, IEnumerable<Page> pages, string separator)
        {
            File.WriteAllLines(path, pages.SelectMany(p => p.Lines).Select(l => string.Join(separator, l)), Encoding.UTF8);
        }

        public static void WriteHtml(string path, string title, IEnumerable<Page> pages)
        {
            StringBuilder loHtml = new StringBuilder();
            loHtml.Append("<html><head><meta charset=\"utf-8\"><title>").Append(WebUtility.HtmlEncode(title)).Append("</title></head><body><table>\n");
            foreach (string[] laLine in pages.SelectMany(p => p.Lines))
                loHtml.Append("<tr>").Append(string.Concat(laLine.Select(c => "<td>" + WebUtility.HtmlEncode(c) + "</td>"))).Append("</tr>\n");
            loHtml.Append("</table></body></html>\n");
            File.WriteAllText(path, loHtml.ToString(), Encoding.UTF8);
        }

        /// <summary>One A4 landscape PDF page per document page, each line in 7pt Courier.</summary>
        public static void WritePdf(string path, IList<Page> pages)
        {
            Encoding loLatin1 = Encoding.GetEncoding("ISO-8859-1");
            List<string> loObjects = new List<string>();
            int lnPages = pages.Count;
            // 1 catalog, 2 page tree, 3 font, then a page object and a content object per page
            loObjects.Add("<< /Type /Catalog /Pages 2 0 R >>");
            loObjects.Add("<< /Type /Pages /Kids [" + string.Join(" ", Enumerable.Range(0, lnPages).Select(i => (4 + 2 * i) + " 0 R")) + "] /Count " + lnPages + " >>");
            loObjects.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Courier >>");
            for (int i = 0; i < lnPages; i++)
            {
                // Text starts at 20,575 with 9pt leading and is never wrapped or split, so only
                // about 64 lines fit on the 595pt-high page and later lines run below it. The
                // DevExpress export lays out each control and paginates.
                StringBuilder loText = new StringBuilder("BT /F1 7 Tf 9 TL 20 575 Td\n");
                foreach (string[] laLine in pages[i].Lines)
                    loText.Append('(').Append(Escape(string.Join(" | ", laLine))).Append(") Tj T*\n");
                loText.Append("ET");
                string lcStream = loText.ToString();
                loObjects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 842 595] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (5 + 2 * i) + " 0 R >>");
                loObjects.Add("<< /Length " + loLatin1.GetByteCount(lcStream) + " >>\nstream\n" + lcStream + "\nendstream");
            }

            using (MemoryStream loPdf = new MemoryStream())
            {
                List<long> loOffsets = new List<long>();
                Append(loPdf, loLatin1, "%PDF-1.4\n");
                for (int i = 0; i < loObjects.Count; i++)
                {
                    loOffsets.Add(loPdf.Length);
                    Append(loPdf, loLatin1, (i + 1) + " 0 obj\n" + loObjects[i] + "\nendobj\n");
                }
                long lnXref = loPdf.Length;
                StringBuilder loXref = new StringBuilder("xref\n0 " + (loObjects.Count + 1) + "\n0000000000 65535 f \n");
                foreach (long lnOffset in loOffsets) loXref.Append(lnOffset.ToString("D10")).Append(" 00000 n \n");
                loXref.Append("trailer\n<< /Size " + (loObjects.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + lnXref + "\n%%EOF\n");
                Append(loPdf, loLatin1, loXref.ToString());
                File.WriteAllBytes(path, loPdf.ToArray());
            }
        }

        private static void Append(Stream stream, Encoding encoding, string text)
        {
            byte[] laBytes = encoding.GetBytes(text);
            stream.Write(laBytes, 0, laBytes.Length);
        }

        private static string Escape(string text)
        {
            StringBuilder loText = new StringBuilder();
            // Characters below 32 or above 255 become '?', so non-Latin-1 text is lost with the
            // built-in Courier font. The DevExpress PDF export embeds fonts and keeps such text.
            foreach (char c in text)
            {
                if (c == '\\' || c == '(' || c == ')') loText.Append('\\').Append(c);
                else if (c < 32 || c > 255) loText.Append('?');
                else loText.Append(c);
            }
            return loText.ToString();
        }
    }
}
