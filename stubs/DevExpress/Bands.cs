// Stand-in for the bands of DevExpress.XtraReports.UI (the XtraReports renderer is not served): band
// types, group fields and the band collection of a report.
using System.Collections.ObjectModel;
using System.Linq;

namespace DevExpress.XtraReports.UI
{
    /// <summary>
    /// Defines band kinds and band classes, each returning a fixed kind, plus group fields with a
    /// sort order and collections of bands and group fields. Looking up a BandCollection by kind
    /// returns the first band of that kind, or null if there is none.
    /// </summary>
    public enum BandKind { TopMargin, ReportHeader, PageHeader, GroupHeader, Detail, DetailReport, GroupFooter, ReportFooter, PageFooter, BottomMargin }

    public enum PageBreak { None, BeforeBand, AfterBand, BeforeBandExceptFirstEntry, AfterBandExceptLastEntry }

    public abstract class Band : XRControl
    {
        public abstract BandKind BandKind { get; }
        public bool Expanded { get; set; }
        public PageBreak PageBreak { get; set; }
        public bool RepeatEveryPage { get; set; }
        public int Level { get; set; }
    }

    public class TopMarginBand : Band { public override BandKind BandKind { get { return BandKind.TopMargin; } } }
    public class BottomMarginBand : Band { public override BandKind BandKind { get { return BandKind.BottomMargin; } } }
    public class ReportHeaderBand : Band { public override BandKind BandKind { get { return BandKind.ReportHeader; } } }
    public class ReportFooterBand : Band { public override BandKind BandKind { get { return BandKind.ReportFooter; } } }
    public class PageHeaderBand : Band { public override BandKind BandKind { get { return BandKind.PageHeader; } } }
    public class PageFooterBand : Band { public override BandKind BandKind { get { return BandKind.PageFooter; } } }
    public class DetailBand : Band { public override BandKind BandKind { get { return BandKind.Detail; } } }
    public class GroupFooterBand : Band { public override BandKind BandKind { get { return BandKind.GroupFooter; } } }

    public class GroupHeaderBand : Band
    {
        public GroupHeaderBand() { GroupFields = new GroupFieldCollection(); }
        public override BandKind BandKind { get { return BandKind.GroupHeader; } }
        public GroupFieldCollection GroupFields { get; private set; }
    }

    public class GroupField
    {
        public GroupField() { }
        public GroupField(string fieldName) : this(fieldName, XRColumnSortOrder.Ascending) { }
        public GroupField(string fieldName, XRColumnSortOrder sortOrder) { FieldName = fieldName; SortOrder = sortOrder; }
        public string FieldName { get; set; }
        public XRColumnSortOrder SortOrder { get; set; }
    }

    public class GroupFieldCollection : Collection<GroupField>
    {
        public void AddRange(GroupField[] fields) { foreach (GroupField f in fields) Add(f); }
    }

    public class BandCollection : Collection<Band>
    {
        public void AddRange(Band[] bands) { foreach (Band b in bands) Add(b); }

        public Band this[BandKind kind] { get { return this.FirstOrDefault(b => b.BandKind == kind); } }
    }

    /// <summary>A nested report band printing the rows of its own data member (a relation of the outer row).</summary>
    public class DetailReportBand : XtraReportBase
    {
        public override BandKind BandKind { get { return BandKind.DetailReport; } }
    }
}
