// Stand-in for XtraReportBase/XtraReport of DevExpress.XtraReports.UI (the XtraReports renderer is not
// served). Building the document raises DataSourceDemanded and the print events (report, bands and
// their controls, per data row and group), fills bound texts, and keeps the report's parameter values
// and data rows as the document; the exports write that document to the named file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;

namespace DevExpress.XtraReports.UI
{
    public abstract class XtraReportBase : Band
    {
        private object _currentRow;

        protected XtraReportBase() { Bands = new BandCollection(); }

        public BandCollection Bands { get; private set; }
        public object DataSource { get; set; }
        public string DataMember { get; set; }

        public event EventHandler<EventArgs> DataSourceDemanded;

        public object GetCurrentColumnValue(string columnName)
        {
            return _currentRow == null ? null : DataRows.GetValue(_currentRow, columnName);
        }

        /// <summary>Prints this report (or detail report band) over its rows; adds the rows it printed to the document.</summary>
        internal void Print(XtraReport report, object parentRow, List<string[]> document)
        {
            if (DataSourceDemanded != null) DataSourceDemanded(this, EventArgs.Empty);
            RaiseBeforePrint();

            IList<object> loRows = DataRows.Get(DataSource, DataMember, parentRow);
            List<GroupHeaderBand> loHeaders = Bands.OfType<GroupHeaderBand>().OrderByDescending(b => b.Level).ToList();
            List<Band> loFooters = Bands.Where(b => b.BandKind == BandKind.GroupFooter).OrderBy(b => b.Level).ToList();

            PrintBands(report, BandKind.TopMargin, BandKind.ReportHeader, BandKind.PageHeader);
            for (int i = 0; i < loRows.Count; i++)
            {
                _currentRow = loRows[i];
                for (int h = 0; h < loHeaders.Count; h++)
                    if (i == 0 || GroupChanged(loHeaders.Take(h + 1), loRows[i - 1], loRows[i]))
                        PrintBand(report, loHeaders[h]);
                PrintBands(report, BandKind.Detail);
                foreach (DetailReportBand loDetailReport in Bands.OfType<DetailReportBand>())
                    loDetailReport.Print(report, loRows[i], document);
                for (int f = 0; f < loFooters.Count; f++)
                {
                    // a footer of level n closes with the header of the same level
                    IEnumerable<GroupHeaderBand> loOuter = loHeaders.Where(g => g.Level >= loFooters[f].Level);
                    if (i == loRows.Count - 1 || GroupChanged(loOuter, loRows[i], loRows[i + 1]))
                        PrintBand(report, loFooters[f]);
                }
            }
            PrintBands(report, BandKind.ReportFooter, BandKind.PageFooter, BandKind.BottomMargin);
            _currentRow = null;
            RaiseAfterPrint();

            DataRows.Write(string.IsNullOrEmpty(Name) ? GetType().Name : Name, loRows, document);
        }

        private static bool GroupChanged(IEnumerable<GroupHeaderBand> headers, object previous, object current)
        {
            foreach (GroupHeaderBand loHeader in headers)
                foreach (GroupField loField in loHeader.GroupFields)
                    if (!Equals(DataRows.GetValue(previous, loField.FieldName), DataRows.GetValue(current, loField.FieldName)))
                        return true;
            return false;
        }

        private void PrintBands(XtraReport report, params BandKind[] kinds)
        {
            foreach (BandKind loKind in kinds)
                foreach (Band loBand in Bands.Where(b => b.BandKind == loKind).ToList())
                    PrintBand(report, loBand);
        }

        /// <summary>
        /// The bound values of every control in the band are filled in first, so a BeforePrint
        /// handler can read the text of a control printed after it.
        /// </summary>
        private void PrintBand(XtraReport report, Band band)
        {
            BindAll(band);
            RaisePrintEvents(band);
        }

        private void BindAll(XRControl control)
        {
            ApplyBindings(control);
            foreach (XRControl loChild in control.PrintedChildren) BindAll(loChild);
        }

        private static void RaisePrintEvents(XRControl control)
        {
            control.RaiseBeforePrint();
            foreach (XRControl loChild in control.PrintedChildren.ToList())
                RaisePrintEvents(loChild);
            control.RaisePrintOnPage(0, 1);
            control.RaiseAfterPrint();
        }

        private void ApplyBindings(XRControl control)
        {
            foreach (XRBinding loBinding in control.DataBindings)
            {
                object loValue;
                if (loBinding.Parameter != null)
                    loValue = loBinding.Parameter.Value;
                else if (_currentRow != null && DataRows.HasMember(_currentRow, loBinding.DataMember))
                    loValue = DataRows.GetValue(_currentRow, loBinding.DataMember);
                else
                    continue;
                XRLabel loLabel = control as XRLabel;
                if (loLabel != null && loLabel.Summary != null)
                    loLabel.Summary.Accumulate(loValue);
                if (loBinding.PropertyName == "Text")
                    control.Text = string.IsNullOrEmpty(loBinding.FormatString)
                        ? DataRows.Format(loValue)
                        : string.Format(CultureInfo.CurrentCulture, loBinding.FormatString, loValue is DBNull ? null : loValue);
            }
        }
    }

    public class XtraReport : XtraReportBase, ISupportInitialize
    {
        private const int LinesPerPage = 58;

        public XtraReport()
        {
            Parameters = new ParameterCollection();
            CalculatedFields = new CalculatedFieldCollection();
            StyleSheet = new XRControlStyleSheet();
            FormattingRuleSheet = new FormattingRuleSheet();
            Margins = new Margins(100, 100, 100, 100);
            PaperKind = PaperKind.Letter;
            ExportOptions = new ExportOptions();
            Pages = new PageList();
            PrintingSystem = new PrintingSystem(Pages);
        }

        public override BandKind BandKind { get { return BandKind.Detail; } }
        public ParameterCollection Parameters { get; private set; }
        public CalculatedFieldCollection CalculatedFields { get; private set; }
        public XRControlStyleSheet StyleSheet { get; private set; }
        public string StyleSheetPath { get; set; }
        public FormattingRuleSheet FormattingRuleSheet { get; private set; }
        public Margins Margins { get; set; }
        public int PageHeight { get; set; }
        public int PageWidth { get; set; }
        public PaperKind PaperKind { get; set; }
        public string Version { get; set; }
        public bool RequestParameters { get; set; }
        public ExportOptions ExportOptions { get; private set; }
        public PrintingSystem PrintingSystem { get; private set; }
        /// <summary>The built document; clearing it makes the next export build the document again.</summary>
        public PageList Pages { get; private set; }

        public void CreateDocument() { CreateDocument(false); }

        public virtual void CreateDocument(bool buildPagesInBackground) { BuildDocument(); }

        public void ExportToPdf(string path) { ExportToPdf(path, ExportOptions.Pdf); }

        /// <summary>Writes the document as a PDF of plain text lines (no password protection in this stand-in).</summary>
        public void ExportToPdf(string path, PdfExportOptions options)
        {
            EnsureDocument();
            DocumentWriter.WritePdf(path, Pages);
        }

        public void ExportToXls(string path)
        {
            EnsureDocument();
            DocumentWriter.WriteText(path, Pages, "\t");
        }

        public void ExportToHtml(string path, HtmlExportOptions options)
        {
            EnsureDocument();
            DocumentWriter.WriteHtml(path, GetType().Name, Pages);
        }

        private void EnsureDocument()
        {
            if (Pages.Count == 0) BuildDocument();
        }

        private void BuildDocument()
        {
            // the parameters are written as they stand after printing, which may have set some
            List<string[]> loRows = new List<string[]>();
            Print(this, null, loRows);
            List<string[]> loDocument = new List<string[]>();
            loDocument.Add(new[] { GetType().Name });
            loDocument.Add(new[] { "Parameters" });
            foreach (Parameter loParameter in Parameters)
                loDocument.Add(new[] { loParameter.Name, DataRows.Format(loParameter.Value) });
            loDocument.AddRange(loRows);
            Pages.Clear();
            for (int i = 0; i < loDocument.Count; i += LinesPerPage)
                Pages.Add(new Page(loDocument.Skip(i).Take(LinesPerPage)));
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>Reads the rows and column values of a report's data source (DataSet/DataTable/DataView/list of objects).</summary>
    internal static class DataRows
    {
        public static IList<object> Get(object dataSource, string dataMember, object parentRow)
        {
            string[] laMember = string.IsNullOrEmpty(dataMember) ? new string[0] : dataMember.Split('.');
            DataRow loParent = parentRow as DataRow ?? (parentRow is DataRowView ? ((DataRowView)parentRow).Row : null);
            DataSet loSet = dataSource as DataSet ?? (dataSource is DataTable ? ((DataTable)dataSource).DataSet : null);

            // a member naming a relation prints the child rows of the outer row (all child rows at top level)
            if (loSet != null && laMember.Length > 0 && loSet.Relations.Contains(laMember[laMember.Length - 1]))
            {
                DataRelation loRelation = loSet.Relations[laMember[laMember.Length - 1]];
                if (loParent != null && loParent.Table == loRelation.ParentTable)
                    return loParent.GetChildRows(loRelation).Cast<object>().ToList();
                return loRelation.ChildTable.Rows.Cast<object>().ToList();
            }
            if (dataSource is DataSet)
            {
                if (laMember.Length > 0 && loSet.Tables.Contains(laMember[0]))
                    return loSet.Tables[laMember[0]].Rows.Cast<object>().ToList();
                return loSet.Tables.Count > 0 ? loSet.Tables[0].Rows.Cast<object>().ToList() : new List<object>();
            }
            if (dataSource is DataTable)
                return ((DataTable)dataSource).Rows.Cast<object>().ToList();
            if (dataSource is DataView)
                return ((DataView)dataSource).Cast<DataRowView>().Select(v => (object)v.Row).ToList();
            if (dataSource is IEnumerable && !(dataSource is string))
                return ((IEnumerable)dataSource).Cast<object>().ToList();
            return new List<object>();
        }

        public static bool HasMember(object row, string member)
        {
            string lcName = LastSegment(member);
            DataRow loRow = row as DataRow;
            if (loRow != null) return loRow.Table.Columns.Contains(lcName);
            return row != null && row.GetType().GetProperty(lcName, PropertyFlags) != null;
        }

        public static object GetValue(object row, string member)
        {
            string lcName = LastSegment(member);
            DataRow loRow = row as DataRow ?? (row is DataRowView ? ((DataRowView)row).Row : null);
            if (loRow != null)
                return loRow.Table.Columns.Contains(lcName) ? loRow[lcName] : null;
            if (row == null) return null;
            System.Reflection.PropertyInfo loProperty = row.GetType().GetProperty(lcName, PropertyFlags);
            return loProperty == null ? null : loProperty.GetValue(row, null);
        }

        public static string Format(object value)
        {
            if (value == null || value is DBNull) return string.Empty;
            if (value is DateTime) return ((DateTime)value).ToString("dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>Adds a heading, the column names and one line of values per row.</summary>
        public static void Write(string title, IList<object> rows, List<string[]> document)
        {
            document.Add(new[] { title + " rows: " + rows.Count });
            if (rows.Count == 0) return;
            List<string> loColumns = Columns(rows[0]);
            document.Add(loColumns.ToArray());
            foreach (object loRow in rows)
                document.Add(loColumns.Select(c => Format(GetValue(loRow, c))).ToArray());
        }

        private static List<string> Columns(object row)
        {
            DataRow loRow = row as DataRow;
            if (loRow != null) return loRow.Table.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToList();
            return row.GetType().GetProperties(PropertyFlags).Where(p => p.GetIndexParameters().Length == 0).Select(p => p.Name).ToList();
        }

        private static string LastSegment(string member)
        {
            if (string.IsNullOrEmpty(member)) return string.Empty;
            int lnDot = member.LastIndexOf('.');
            return lnDot < 0 ? member : member.Substring(lnDot + 1);
        }

        private const System.Reflection.BindingFlags PropertyFlags =
            System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.IgnoreCase;
    }
}
