// Stand-in for the controls of DevExpress.XtraReports.UI (the XtraReports renderer is not served):
// the properties the reports set, their data bindings and their print events.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;

namespace DevExpress.XtraReports.UI
{
    public enum ValueSuppressType { Leave, Suppress, SuppressAndShrink, MergeByValue }
    public enum XRColumnSortOrder { None, Ascending, Descending }
    public enum SummaryRunning { None, Group, Page, Report }

    public class PrintOnPageEventArgs : EventArgs
    {
        public PrintOnPageEventArgs(int pageIndex, int pageCount) { PageIndex = pageIndex; PageCount = pageCount; }
        public int PageIndex { get; private set; }
        public int PageCount { get; private set; }
        public bool Cancel { get; set; }
    }
    public delegate void PrintOnPageEventHandler(object sender, PrintOnPageEventArgs e);

    public class BindingEventArgs : EventArgs
    {
        public BindingEventArgs(object value) { Value = value; }
        public object Value { get; set; }
    }

    public class TextFormatEventArgs : EventArgs
    {
        public TextFormatEventArgs(string text, object value) { Text = text; Value = value; }
        public string Text { get; set; }
        public object Value { get; private set; }
    }

    public class StylePriority
    {
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseBorders { get; set; }
        public bool UseBorderWidth { get; set; }
        public bool UsePadding { get; set; }
        public bool UseTextAlignment { get; set; }
    }

    /// <summary>Binds a control property to a data column (or to a parameter), with an optional format.</summary>
    public class XRBinding
    {
        public XRBinding(string propertyName, object dataSource, string dataMember)
            : this(propertyName, dataSource, dataMember, null) { }
        public XRBinding(string propertyName, object dataSource, string dataMember, string formatString)
        {
            PropertyName = propertyName; DataSource = dataSource; DataMember = dataMember; FormatString = formatString;
        }
        public XRBinding(Parameter parameter, string propertyName, string formatString)
        {
            Parameter = parameter; PropertyName = propertyName; FormatString = formatString;
        }
        public string PropertyName { get; private set; }
        public object DataSource { get; private set; }
        public string DataMember { get; private set; }
        public string FormatString { get; private set; }
        public Parameter Parameter { get; private set; }
    }

    public class XRBindingCollection : Collection<XRBinding>
    {
        public void AddRange(XRBinding[] bindings) { foreach (XRBinding b in bindings) Add(b); }
        public XRBinding this[string propertyName] { get { foreach (XRBinding b in this) if (b.PropertyName == propertyName) return b; return null; } }
    }

    public class FormattingRuleFormatting
    {
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public bool? Visible { get; set; }
    }

    public class FormattingRule : Component
    {
        public FormattingRule() { Formatting = new FormattingRuleFormatting(); }
        public string Name { get; set; }
        public object DataSource { get; set; }
        public string DataMember { get; set; }
        public string Condition { get; set; }
        public FormattingRuleFormatting Formatting { get; private set; }
    }

    public class FormattingRuleCollection : Collection<FormattingRule>
    {
        public void AddRange(FormattingRule[] rules) { foreach (FormattingRule r in rules) Add(r); }
    }

    public class FormattingRuleSheet : FormattingRuleCollection
    {
    }

    /// <summary>
    /// Running, FormatString, IgnoreNullValues and Func are not read in this stub: null, DBNull and
    /// non-numeric values are always skipped, every other value is added into one running total,
    /// and the result is that sum whatever the function, whereas XtraReports applies the chosen
    /// summary function (such as Avg or Count) over the chosen range.
    /// </summary>
    public class XRSummary
    {
        private double _total;
        private int _count;
        public string FormatString { get; set; }
        public bool IgnoreNullValues { get; set; }
        public SummaryRunning Running { get; set; }
        public string Func { get; set; }

        /// <summary>Sum of the bound values seen since the summary was last reset (the count when nothing summed).</summary>
        public object GetResult() { return _count == 0 ? 0d : _total; }

        internal void Reset() { _total = 0; _count = 0; }
        internal void Accumulate(object value)
        {
            if (value == null || value is DBNull) return;
            double lnValue;
            if (double.TryParse(Convert.ToString(value), out lnValue)) { _total += lnValue; _count++; }
        }
    }

    public class XRControlCollection : Collection<XRControl>
    {
        public void AddRange(XRControl[] controls) { foreach (XRControl c in controls) Add(c); }
    }

    public class XRControl : Component
    {
        public XRControl()
        {
            Visible = true;
            StylePriority = new StylePriority();
            DataBindings = new XRBindingCollection();
            FormattingRules = new FormattingRuleCollection();
            Controls = new XRControlCollection();
        }

        public string Name { get; set; }
        private string _text;
        /// <summary>Never null: an unset or null text reads as an empty string.</summary>
        public virtual string Text { get { return _text ?? string.Empty; } set { _text = value; } }
        public object Tag { get; set; }
        public bool Visible { get; set; }
        public Color BackColor { get; set; }
        public Color BorderColor { get; set; }
        public Color ForeColor { get; set; }
        public BorderSide Borders { get; set; }
        public float BorderWidth { get; set; }
        public Font Font { get; set; }
        public PaddingInfo Padding { get; set; }
        public TextAlignment TextAlignment { get; set; }
        public PointFloat LocationFloat { get; set; }
        public SizeF SizeF { get; set; }
        public float WidthF { get; set; }
        public float HeightF { get; set; }
        public bool CanGrow { get; set; }
        public bool CanShrink { get; set; }
        public bool KeepTogether { get; set; }
        public string StyleName { get; set; }
        public string EvenStyleName { get; set; }
        public string OddStyleName { get; set; }
        public StylePriority StylePriority { get; private set; }
        public XRBindingCollection DataBindings { get; private set; }
        public FormattingRuleCollection FormattingRules { get; private set; }
        public XRControlCollection Controls { get; private set; }

        public event PrintEventHandler BeforePrint;
        public event EventHandler AfterPrint;
        public event PrintOnPageEventHandler PrintOnPage;

        /// <summary>The controls printed with this one (cells of a table's rows, a panel's controls).</summary>
        internal virtual IEnumerable<XRControl> PrintedChildren { get { return Controls; } }

        internal void RaiseBeforePrint() { if (BeforePrint != null) BeforePrint(this, new PrintEventArgs()); }
        internal void RaiseAfterPrint() { if (AfterPrint != null) AfterPrint(this, EventArgs.Empty); }
        internal void RaisePrintOnPage(int pageIndex, int pageCount)
        {
            if (PrintOnPage != null) PrintOnPage(this, new PrintOnPageEventArgs(pageIndex, pageCount));
        }
    }

    public class XRLabel : XRControl
    {
        public bool Multiline { get; set; }
        public bool WordWrap { get; set; }
        public ValueSuppressType ProcessNullValues { get; set; }
        public XRSummary Summary { get; set; }
    }

    public class XRTableCell : XRLabel
    {
        public double Weight { get; set; }
    }

    public class XRTableCellCollection : Collection<XRTableCell>
    {
        public void AddRange(XRTableCell[] cells) { foreach (XRTableCell c in cells) Add(c); }
    }

    public class XRTableRow : XRControl
    {
        public XRTableRow() { Cells = new XRTableCellCollection(); }
        public double Weight { get; set; }
        public XRTableCellCollection Cells { get; private set; }
        internal override IEnumerable<XRControl> PrintedChildren { get { return Cells; } }
    }

    public class XRTableRowCollection : Collection<XRTableRow>
    {
        public void AddRange(XRTableRow[] rows) { foreach (XRTableRow r in rows) Add(r); }
    }

    public class XRTable : XRControl, ISupportInitialize
    {
        public XRTable() { Rows = new XRTableRowCollection(); }
        public XRTableRowCollection Rows { get; private set; }
        internal override IEnumerable<XRControl> PrintedChildren { get { return Rows; } }
        /// <summary>
        /// BeginInit and EndInit do nothing in this stub, whereas in XtraReports they defer the
        /// table's layout updates while its rows and cells are set up.
        /// </summary>
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class XRLine : XRControl
    {
        public int LineWidth { get; set; }
    }

    public class XRPageInfo : XRControl
    {
        public PageInfo PageInfo { get; set; }
        public Band RunningBand { get; set; }
        public string TextFormatString { get; set; }
    }

    public class XRPictureBox : XRControl
    {
        public Image Image { get; set; }
        public string ImageUrl { get; set; }
        public ImageSizeMode Sizing { get; set; }
    }

    public class XRPanel : XRControl
    {
    }

    public class XRSubreport : XRControl
    {
        public XtraReport ReportSource { get; set; }
    }

    public class XRControlStyle : Component
    {
        public string Name { get; set; }
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public Color BorderColor { get; set; }
        public BorderSide Borders { get; set; }
        public float BorderWidth { get; set; }
        public BorderDashStyle BorderDashStyle { get; set; }
        public Font Font { get; set; }
        public PaddingInfo Padding { get; set; }
        public TextAlignment TextAlignment { get; set; }
    }

    public class XRControlStyleSheet : Collection<XRControlStyle>
    {
        public void AddRange(XRControlStyle[] styles) { foreach (XRControlStyle s in styles) Add(s); }
    }

    public class CalculatedField : Component
    {
        public string Name { get; set; }
        public string Expression { get; set; }
        public object DataSource { get; set; }
        public string DataMember { get; set; }
    }

    public class CalculatedFieldCollection : Collection<CalculatedField>
    {
        public void AddRange(CalculatedField[] fields) { foreach (CalculatedField f in fields) Add(f); }
    }
}
