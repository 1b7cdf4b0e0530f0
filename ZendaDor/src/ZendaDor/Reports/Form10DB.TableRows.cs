/*
 * Builds fixed-height report table rows whose cells bind to Client.loMainRelation fields.
 */
using DevExpress.XtraReports.UI;
using Model;
using System.Collections.Generic;
using System.Drawing;

namespace ZendaDor.Reports
{
    public partial class Form10DB : SolvoRa.Report.ReportBase
    {
        /// <summary>
        /// Amount cells' third format section prints zero as blank.
        /// </summary>
        private void InitializeComponentPart2()
        {
            // xc1
            this.xc1.CanGrow = false;
            this.xc1.DataBindings.AddRange(new XRBinding[] {
                new XRBinding("Text", null, "Client.loMainRelation.CCLIENTCODE")});
            this.xc1.EvenStyleName = "evenStyle";
            this.xc1.Font = new Font("Times New Roman", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.xc1.ForeColor = Color.Black;
            this.xc1.Name = "xc1";
            this.xc1.OddStyleName = "oddStyle";
            this.xc1.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.xc1.StylePriority.UseBorderColor = false;
            this.xc1.StylePriority.UseBorders = false;
            this.xc1.StylePriority.UseFont = false;
            this.xc1.StylePriority.UsePadding = false;
            this.xc1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xc1.Weight = 0.8835589624728037D;
            this.xc1.WordWrap = false;
            // xc2
            this.xc2.BorderColor = Color.Black;
            this.xc2.Borders = DevExpress.XtraPrinting.BorderSide.Right;
            this.xc2.CanGrow = false;
            this.xc2.EvenStyleName = "evenStyle";
            this.xc2.Font = new Font("Times New Roman", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.xc2.ForeColor = Color.Black;
            this.xc2.Name = "xc2";
            this.xc2.OddStyleName = "oddStyle";
            this.xc2.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.xc2.StylePriority.UseBorderColor = false;
            this.xc2.StylePriority.UseBorders = false;
            this.xc2.StylePriority.UseFont = false;
            this.xc2.StylePriority.UsePadding = false;
            this.xc2.StylePriority.UseTextAlignment = false;
            this.xc2.Text = "03";
            this.xc2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xc2.Weight = 0.7030225605713458D;
            this.xc2.WordWrap = false;
            // xc3
            this.xc3.BorderColor = Color.Black;
            this.xc3.Borders = DevExpress.XtraPrinting.BorderSide.Right;
            this.xc3.CanGrow = false;
            this.xc3.DataBindings.AddRange(new XRBinding[] {
                new XRBinding("Text", null, "Client.loMainRelation.NSTTJOBVALUE", "{0:#,#.00;#.00;''}")});
            this.xc3.EvenStyleName = "evenStyle";
            this.xc3.Font = new Font("Times New Roman", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.xc3.ForeColor = Color.Black;
            this.xc3.Name = "xc3";
            this.xc3.OddStyleName = "oddStyle";
            this.xc3.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 3, 0, 0, 100F);
            this.xc3.StylePriority.UseBorderColor = false;
            this.xc3.StylePriority.UseBorders = false;
            this.xc3.StylePriority.UseFont = false;
            this.xc3.StylePriority.UsePadding = false;
            this.xc3.StylePriority.UseTextAlignment = false;
            this.xc3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xc3.Weight = 1.5492363406361194D;
            this.xc3.WordWrap = false;
            // xc4
            this.xc4.BorderColor = Color.Black;
            this.xc4.Borders = DevExpress.XtraPrinting.BorderSide.Right;
            this.xc4.CanGrow = false;
            this.xc4.DataBindings.AddRange(new XRBinding[] {
                new XRBinding("Text", null, "Client.loMainRelation.NSTTONJOB", "{0:#,#.00;#.00;''}")});
            this.xc4.EvenStyleName = "evenStyle";
            this.xc4.Font = new Font("Times New Roman", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.xc4.ForeColor = Color.Black;
            this.xc4.Name = "xc4";
            this.xc4.OddStyleName = "oddStyle";
            this.xc4.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 3, 0, 0, 100F);
            this.xc4.StylePriority.UseBorderColor = false;
            this.xc4.StylePriority.UseBorders = false;
            this.xc4.StylePriority.UseFont = false;
            this.xc4.StylePriority.UsePadding = false;
            this.xc4.StylePriority.UseTextAlignment = false;
            this.xc4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xc4.Weight = 1.5391679313310473D;
            this.xc4.WordWrap = false;
            this.xc4.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xc4_BeforePrint);
            // xc5
            this.xc5.BorderColor = Color.Black;
            this.xc5.Borders = DevExpress.XtraPrinting.BorderSide.Right;
            this.xc5.CanGrow = false;
            this.xc5.EvenStyleName = "evenStyle";
            this.xc5.Font = new Font("Times New Roman", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.xc5.ForeColor = Color.Black;
            this.xc5.Name = "xc5";
            this.xc5.OddStyleName = "oddStyle";
            this.xc5.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 3, 0, 0, 100F);
            this.xc5.StylePriority.UseBorderColor = false;
            this.xc5.StylePriority.UseBorders = false;
            this.xc5.StylePriority.UseFont = false;
            this.xc5.StylePriority.UsePadding = false;
            this.xc5.StylePriority.UseTextAlignment = false;
            this.xc5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xc5.Weight = 1.5107880031872285D;
            this.xc5.WordWrap = false;
            // xc6
            this.xc6.BorderColor = Color.Black;
            this.xc6.Borders = DevExpress.XtraPrinting.BorderSide.Right;
            this.xc6.CanGrow = false;
            this.xc6.EvenStyleName = "evenStyle";
            this.xc6.Font = new Font("Times New Roman", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.xc6.Name = "xc6";
            this.xc6.OddStyleName = "oddStyle";
            this.xc6.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 3, 0, 0, 100F);
            this.xc6.StylePriority.UseBorderColor = false;
            this.xc6.StylePriority.UseBorders = false;
            this.xc6.StylePriority.UseFont = false;
            this.xc6.StylePriority.UsePadding = false;
            this.xc6.StylePriority.UseTextAlignment = false;
            this.xc6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xc6.Weight = 1.5374128060770271D;
            this.xc6.WordWrap = false;
            // xrTable5
            this.xrTable5.BorderColor = Color.Transparent;
            this.xrTable5.Font = new Font("Times New Roman", 7F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.xrTable5.LocationFloat = new DevExpress.Utils.PointFloat(5.419983F, 60F);
            this.xrTable5.Name = "xrTable5";
            this.xrTable5.OddStyleName = "xrControlStyle1";
            this.xrTable5.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.xrTable5.Rows.AddRange(new XRTableRow[] {
                this.xrTableRow6});
            this.xrTable5.SizeF = new SizeF(805F, 20F);
            this.xrTable5.StylePriority.UseBorderColor = false;
            this.xrTable5.StylePriority.UseBorderWidth = false;
            this.xrTable5.StylePriority.UseFont = false;
            this.xrTable5.StylePriority.UsePadding = false;
            this.xrTable5.StylePriority.UseTextAlignment = false;
            this.xrTable5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // xrTableRow6
            this.xrTableRow6.Cells.AddRange(new XRTableCell[] {
                this.xd1,
                this.xd2,
                this.xd3,
                this.xd4,
                this.xd5,
                this.xd6});
            this.xrTableRow6.Name = "xrTableRow6";
            this.xrTableRow6.Weight = 1D;
            // xd1
            this.xd1.BorderColor = Color.Black;
            this.xd1.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right;
            this.xd1.CanGrow = false;
            this.xd1.DataBindings.AddRange(new XRBinding[] {
                new XRBinding("Text", null, "Client.loMainRelation.CCLIENTCODE")});
            this.xd1.EvenStyleName = "evenStyle";
            this.xd1.Font = new Font("Times New Roman", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.xd1.ForeColor = Color.Black;
            this.xd1.Name = "xd1";
            this.xd1.OddStyleName = "oddStyle";
            this.xd1.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.xd1.StylePriority.UseBorderColor = false;
            this.xd1.StylePriority.UseBorders = false;
            this.xd1.StylePriority.UseFont = false;
            this.xd1.StylePriority.UsePadding = false;
            this.xd1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xd1.Weight = 0.8835589624728037D;
            this.xd1.WordWrap = false;
            // xd2
            this.xd2.BorderColor = Color.Black;
            this.xd2.Borders = DevExpress.XtraPrinting.BorderSide.Right;
            this.xd2.CanGrow = false;
            this.xd2.EvenStyleName = "evenStyle";
            this.xd2.Font = new Font("Times New Roman", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.xd2.ForeColor = Color.Black;
            this.xd2.Name = "xd2";
            this.xd2.OddStyleName = "oddStyle";
            this.xd2.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.xd2.StylePriority.UseBorderColor = false;
            this.xd2.StylePriority.UseBorders = false;
            this.xd2.StylePriority.UseFont = false;
            this.xd2.StylePriority.UsePadding = false;
            this.xd2.StylePriority.UseTextAlignment = false;
            this.xd2.Text = "04";
            this.xd2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xd2.Weight = 0.7030225605713458D;
            this.xd2.WordWrap = false;
            // xd3
            this.xd3.BorderColor = Color.Black;
            this.xd3.Borders = DevExpress.XtraPrinting.BorderSide.Right;
            this.xd3.CanGrow = false;
            this.xd3.DataBindings.AddRange(new XRBinding[] {
                new XRBinding("Text", null, "Client.loMainRelation.NOPTTURNAMOUNT", "{0:#,#.00;#.00;''}")});
            this.xd3.EvenStyleName = "evenStyle";
            this.xd3.Font = new Font("Times New Roman", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.xd3.ForeColor = Color.Black;
            this.xd3.Name = "xd3";
            this.xd3.OddStyleName = "oddStyle";
            this.xd3.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 3, 0, 0, 100F);
            this.xd3.StylePriority.UseBorderColor = false;
            this.xd3.StylePriority.UseBorders = false;
            this.xd3.StylePriority.UseFont = false;
            this.xd3.StylePriority.UsePadding = false;
            this.xd3.StylePriority.UseTextAlignment = false;
            this.xd3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xd3.Weight = 1.5492354622772972D;
            this.xd3.WordWrap = false;
            this.xd3.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xd3_BeforePrint);
            // xd4
            this.xd4.BorderColor = Color.Black;
            this.xd4.Borders = DevExpress.XtraPrinting.BorderSide.Right;
            this.xd4.CanGrow = false;
            this.xd4.DataBindings.AddRange(new XRBinding[] {
                new XRBinding("Text", null, "Client.loMainRelation.NOPTIONSTT", "{0:#,#.00;#.00;''}")});
            this.xd4.EvenStyleName = "evenStyle";
            this.xd4.Font = new Font("Times New Roman", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.xd4.ForeColor = Color.Black;
            this.xd4.Name = "xd4";
            this.xd4.OddStyleName = "oddStyle";
            this.xd4.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 3, 0, 0, 100F);
            this.xd4.StylePriority.UseBorderColor = false;
            this.xd4.StylePriority.UseBorders = false;
            this.xd4.StylePriority.UseFont = false;
            this.xd4.StylePriority.UsePadding = false;
            this.xd4.StylePriority.UseTextAlignment = false;
            this.xd4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xd4.Weight = 1.5391688096898695D;
            this.xd4.WordWrap = false;
            // xd5
            this.xd5.BorderColor = Color.Black;
            this.xd5.Borders = DevExpress.XtraPrinting.BorderSide.Right;
            this.xd5.CanGrow = false;
            this.xd5.EvenStyleName = "evenStyle";
            this.xd5.Font = new Font("Times New Roman", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.xd5.ForeColor = Color.Black;
            this.xd5.Name = "xd5";
            this.xd5.OddStyleName = "oddStyle";
            this.xd5.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 3, 0, 0, 100F);
            this.xd5.StylePriority.UseBorderColor = false;
            this.xd5.StylePriority.UseBorders = false;
            this.xd5.StylePriority.UseFont = false;
            this.xd5.StylePriority.UsePadding = false;
            this.xd5.StylePriority.UseTextAlignment = false;
            this.xd5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xd5.Weight = 1.5107868320421325D;
            this.xd5.WordWrap = false;
            // xd6
            this.xd6.BorderColor = Color.Black;
            this.xd6.Borders = DevExpress.XtraPrinting.BorderSide.Right;
            this.xd6.CanGrow = false;
            this.xd6.EvenStyleName = "evenStyle";
            this.xd6.Font = new Font("Times New Roman", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.xd6.Name = "xd6";
            this.xd6.OddStyleName = "oddStyle";
            this.xd6.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 3, 0, 0, 100F);
            this.xd6.StylePriority.UseBorderColor = false;
            this.xd6.StylePriority.UseBorders = false;
            this.xd6.StylePriority.UseFont = false;
            this.xd6.StylePriority.UsePadding = false;
            this.xd6.StylePriority.UseTextAlignment = false;
            this.xd6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xd6.Weight = 1.5374139772221231D;
            this.xd6.WordWrap = false;
            // xrTable6
            this.xrTable6.BorderColor = Color.Transparent;
            this.xrTable6.EvenStyleName = "xrControlStyle1";
            this.xrTable6.Font = new Font("Times New Roman", 7F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.xrTable6.LocationFloat = new DevExpress.Utils.PointFloat(5.419983F, 80F);
            this.xrTable6.Name = "xrTable6";
            this.xrTable6.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.xrTable6.Rows.AddRange(new XRTableRow[] {
                this.xrTableRow7});
            this.xrTable6.SizeF = new SizeF(805F, 20F);
            this.xrTable6.StylePriority.UseBorderColor = false;
            this.xrTable6.StylePriority.UseBorderWidth = false;
            this.xrTable6.StylePriority.UseFont = false;
            this.xrTable6.StylePriority.UsePadding = false;
            this.xrTable6.StylePriority.UseTextAlignment = false;
            this.xrTable6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // xrTableRow7
            this.xrTableRow7.Cells.AddRange(new XRTableCell[] {
                this.xe1,
                this.xe2,
                this.xe3,
                this.xe4,
                this.xe5,
                this.xe6});
            this.xrTableRow7.Name = "xrTableRow7";
            this.xrTableRow7.Weight = 1D;
            // xe1
            this.xe1.BorderColor = Color.Black;
            this.xe1.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right;
            this.xe1.CanGrow = false;
            this.xe1.DataBindings.AddRange(new XRBinding[] {
                new XRBinding("Text", null, "Client.loMainRelation.CCLIENTCODE")});
            this.xe1.EvenStyleName = "evenStyle";
            this.xe1.Font = new Font("Times New Roman", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.xe1.ForeColor = Color.Black;
            this.xe1.Name = "xe1";
            this.xe1.OddStyleName = "oddStyle";
            this.xe1.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.xe1.StylePriority.UseBorderColor = false;
            this.xe1.StylePriority.UseBorders = false;
            this.xe1.StylePriority.UseFont = false;
            this.xe1.StylePriority.UsePadding = false;
            this.xe1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xe1.Weight = 0.8835589624728037D;
            this.xe1.WordWrap = false;
            // xe2
            this.xe2.BorderColor = Color.Black;
            this.xe2.Borders = DevExpress.XtraPrinting.BorderSide.Right;
            this.xe2.CanGrow = false;
            this.xe2.EvenStyleName = "evenStyle";
            this.xe2.Font = new Font("Times New Roman", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.xe2.ForeColor = Color.Black;
            this.xe2.Name = "xe2";
            this.xe2.OddStyleName = "oddStyle";
            this.xe2.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.xe2.StylePriority.UseBorderColor = false;
            this.xe2.StylePriority.UseBorders = false;
            this.xe2.StylePriority.UseFont = false;
            this.xe2.StylePriority.UsePadding = false;
            this.xe2.StylePriority.UseTextAlignment = false;
            this.xe2.Text = "05";
            this.xe2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xe2.Weight = 0.7030225605713458D;
            this.xe2.WordWrap = false;
            // xe3
            this.xe3.BorderColor = Color.Black;
            this.xe3.Borders = DevExpress.XtraPrinting.BorderSide.Right;
            this.xe3.CanGrow = false;
            this.xe3.DataBindings.AddRange(new XRBinding[] {
                new XRBinding("Text", null, "Client.loMainRelation.NDERCURSTTAMOUNT", "{0:#,#.00;#.00;''}")});
            this.xe3.EvenStyleName = "evenStyle";
            this.xe3.Font = new Font("Times New Roman", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.xe3.ForeColor = Color.Black;
            this.xe3.Name = "xe3";
            this.xe3.OddStyleName = "oddStyle";
            this.xe3.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 3, 0, 0, 100F);
            this.xe3.StylePriority.UseBorderColor = false;
            this.xe3.StylePriority.UseBorders = false;
            this.xe3.StylePriority.UseFont = false;
            this.xe3.StylePriority.UsePadding = false;
            this.xe3.StylePriority.UseTextAlignment = false;
            this.xe3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xe3.Weight = 1.5492366334223933D;
            this.xe3.WordWrap = false;
            // xe4
            this.xe4.BorderColor = Color.Black;
            this.xe4.Borders = DevExpress.XtraPrinting.BorderSide.Right;
            this.xe4.CanGrow = false;
            this.xe4.DataBindings.AddRange(new XRBinding[] {
                new XRBinding("Text", null, "Client.loMainRelation.NFUTSTTAMOUNT", "{0:#,#.00;#.00;''}")});
            this.xe4.EvenStyleName = "evenStyle";
            this.xe4.Font = new Font("Times New Roman", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.xe4.ForeColor = Color.Black;
            this.xe4.Name = "xe4";
            this.xe4.OddStyleName = "oddStyle";
            this.xe4.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 3, 0, 0, 100F);
            this.xe4.StylePriority.UseBorderColor = false;
            this.xe4.StylePriority.UseBorders = false;
            this.xe4.StylePriority.UseFont = false;
            this.xe4.StylePriority.UsePadding = false;
            this.xe4.StylePriority.UseTextAlignment = false;
            this.xe4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xe4.Weight = 1.5391676385447735D;
            this.xe4.WordWrap = false;
            this.xe4.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xe4_BeforePrint);
            // xe5
            this.xe5.BorderColor = Color.Black;
            this.xe5.Borders = DevExpress.XtraPrinting.BorderSide.Right;
            this.xe5.CanGrow = false;
            this.xe5.EvenStyleName = "evenStyle";
            this.xe5.Font = new Font("Times New Roman", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.xe5.ForeColor = Color.Black;
            this.xe5.Name = "xe5";
            this.xe5.OddStyleName = "oddStyle";
            this.xe5.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 3, 0, 0, 100F);
            this.xe5.StylePriority.UseBorderColor = false;
            this.xe5.StylePriority.UseBorders = false;
            this.xe5.StylePriority.UseFont = false;
            this.xe5.StylePriority.UsePadding = false;
            this.xe5.StylePriority.UseTextAlignment = false;
            this.xe5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xe5.Weight = 1.5107868320421325D;
            this.xe5.WordWrap = false;
            // xe6
            this.xe6.BorderColor = Color.Black;
            this.xe6.Borders = DevExpress.XtraPrinting.BorderSide.Right;
            this.xe6.CanGrow = false;
            this.xe6.EvenStyleName = "evenStyle";
            this.xe6.Font = new Font("Times New Roman", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.xe6.Name = "xe6";
            this.xe6.OddStyleName = "oddStyle";
            this.xe6.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 3, 0, 0, 100F);
            this.xe6.StylePriority.UseBorderColor = false;
            this.xe6.StylePriority.UseBorders = false;
            this.xe6.StylePriority.UseFont = false;
            this.xe6.StylePriority.UsePadding = false;
            this.xe6.StylePriority.UseTextAlignment = false;
            this.xe6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xe6.Weight = 1.5374139772221231D;
            this.xe6.WordWrap = false;
            // tbRow
            this.tbRow.BorderColor = Color.Transparent;
            this.tbRow.EvenStyleName = "xrControlStyle1";
            this.tbRow.Font = new Font("Times New Roman", 7F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.tbRow.LocationFloat = new DevExpress.Utils.PointFloat(5.419983F, 0F);
            this.tbRow.Name = "tbRow";
            this.tbRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.tbRow.Rows.AddRange(new XRTableRow[] {
                this.xrTableRow1});
            this.tbRow.SizeF = new SizeF(805F, 20F);
            this.tbRow.StylePriority.UseBorderColor = false;
            this.tbRow.StylePriority.UseFont = false;
            this.tbRow.StylePriority.UsePadding = false;
            this.tbRow.StylePriority.UseTextAlignment = false;
            this.tbRow.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.tbRow.Visible = false;
            // xrTableRow1
            this.xrTableRow1.Cells.AddRange(new XRTableCell[] {
                this.xr1,
                this.xr2,
                this.xr3,
                this.xr4,
                this.xr5,
                this.xr6,
                this.xr7,
                this.xr8,
                this.xr9,
                this.xr10,
                this.xr11});
            this.xrTableRow1.Name = "xrTableRow1";
            this.xrTableRow1.Weight = 1D;
            // xr1
            this.xr1.BorderColor = Color.Black;
            this.xr1.Borders = DevExpress.XtraPrinting.BorderSide.Right;
            this.xr1.CanGrow = false;
            this.xr1.CanShrink = true;
            this.xr1.DataBindings.AddRange(new XRBinding[] {
                new XRBinding("Text", null, "Client.loMainRelation.CCLIENTCODE")});
            this.xr1.EvenStyleName = "evenStyle";
            this.xr1.Font = new Font("Times New Roman", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.xr1.ForeColor = Color.Black;
            this.xr1.Name = "xr1";
            this.xr1.OddStyleName = "oddStyle";
            this.xr1.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.xr1.StylePriority.UseBorderColor = false;
            this.xr1.StylePriority.UsePadding = false;
            this.xr1.StylePriority.UseTextAlignment = false;
            this.xr1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xr1.Weight = 0.6087905727834204D;
            this.xr1.WordWrap = false;
            this.xr1.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xr1_BeforePrint);
            // xr2
            this.xr2.BorderColor = Color.Black;
            this.xr2.Borders = DevExpress.XtraPrinting.BorderSide.Right;
            this.xr2.CanGrow = false;
            this.xr2.CanShrink = true;
            this.xr2.DataBindings.AddRange(new XRBinding[] {
                new XRBinding("Text", null, "Client.loMainRelation.NSTTPDELVALUE")});
            this.xr2.EvenStyleName = "evenStyle";
            this.xr2.Font = new Font("Times New Roman", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.xr2.ForeColor = Color.Black;
            this.xr2.Name = "xr2";
            this.xr2.OddStyleName = "oddStyle";
            this.xr2.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.xr2.StylePriority.UseBorderColor = false;
            this.xr2.StylePriority.UsePadding = false;
            this.xr2.StylePriority.UseTextAlignment = false;
            this.xr2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xr2.Weight = 0.5753076873229277D;
            this.xr2.WordWrap = false;
            // xr3
            this.xr3.BorderColor = Color.Black;
            this.xr3.Borders = DevExpress.XtraPrinting.BorderSide.Right;
            this.xr3.CanGrow = false;
            this.xr3.CanShrink = true;
            this.xr3.DataBindings.AddRange(new XRBinding[] {
                new XRBinding("Text", null, "Client.loMainRelation.NSTTPONDEL")});
            this.xr3.EvenStyleName = "evenStyle";
            this.xr3.Font = new Font("Times New Roman", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.xr3.ForeColor = Color.Black;
            this.xr3.Name = "xr3";
            this.xr3.OddStyleName = "oddStyle";
            this.xr3.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 3, 0, 0, 100F);
            this.xr3.StylePriority.UseBorderColor = false;
            this.xr3.StylePriority.UseBorders = false;
            this.xr3.StylePriority.UseFont = false;
            this.xr3.StylePriority.UsePadding = false;
            this.xr3.StylePriority.UseTextAlignment = false;
            this.xr3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xr3.Weight = 0.9616587159425739D;
            this.xr3.WordWrap = false;
            // xr4
            this.xr4.BorderColor = Color.Black;
            this.xr4.Borders = DevExpress.XtraPrinting.BorderSide.Right;
            this.xr4.DataBindings.AddRange(new XRBinding[] {
                new XRBinding("Text", null, "Client.loMainRelation.NSTTSDELVALUE")});
            this.xr4.EvenStyleName = "evenStyle";
            this.xr4.Name = "xr4";
            this.xr4.OddStyleName = "oddStyle";
            this.xr4.StylePriority.UseBorderColor = false;
            this.xr4.StylePriority.UseBorders = false;
            this.xr4.StylePriority.UseTextAlignment = false;
            this.xr4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xr4.Weight = 0.9616587159425739D;
            // xr5
            this.xr5.BorderColor = Color.Black;
            this.xr5.Borders = DevExpress.XtraPrinting.BorderSide.Right;
            this.xr5.CanGrow = false;
            this.xr5.CanShrink = true;
            this.xr5.DataBindings.AddRange(new XRBinding[] {
                new XRBinding("Text", null, "Client.loMainRelation.NSTTSONDEL")});
            this.xr5.EvenStyleName = "evenStyle";
            this.xr5.Font = new Font("Times New Roman", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.xr5.ForeColor = Color.Black;
            this.xr5.Name = "xr5";
            this.xr5.OddStyleName = "oddStyle";
            this.xr5.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 3, 0, 0, 100F);
            this.xr5.StylePriority.UseBorderColor = false;
            this.xr5.StylePriority.UseBorders = false;
            this.xr5.StylePriority.UseFont = false;
            this.xr5.StylePriority.UsePadding = false;
            this.xr5.StylePriority.UseTextAlignment = false;
            this.xr5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xr5.Weight = 0.7695896018012982D;
            this.xr5.WordWrap = false;
            // xr6
            this.xr6.BorderColor = Color.Black;
            this.xr6.Borders = DevExpress.XtraPrinting.BorderSide.Right;
            this.xr6.DataBindings.AddRange(new XRBinding[] {
                new XRBinding("Text", null, "Client.loMainRelation.NSTTJOBVALUE")});
            this.xr6.EvenStyleName = "evenStyle";
            this.xr6.Name = "xr6";
            this.xr6.OddStyleName = "oddStyle";
            this.xr6.StylePriority.UseBorderColor = false;
            this.xr6.StylePriority.UseBorders = false;
            this.xr6.StylePriority.UseTextAlignment = false;
            this.xr6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xr6.Weight = 0.7979805012185222D;
            // xr7
            this.xr7.BorderColor = Color.Black;
            this.xr7.Borders = DevExpress.XtraPrinting.BorderSide.Right;
            this.xr7.CanGrow = false;
            this.xr7.CanShrink = true;
            this.xr7.DataBindings.AddRange(new XRBinding[] {
                new XRBinding("Text", null, "Client.loMainRelation.NSTTONJOB")});
            this.xr7.EvenStyleName = "evenStyle";
            this.xr7.Font = new Font("Times New Roman", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.xr7.ForeColor = Color.Black;
            this.xr7.Name = "xr7";
            this.xr7.OddStyleName = "oddStyle";
            this.xr7.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 3, 0, 0, 100F);
            this.xr7.StylePriority.UseBorderColor = false;
            this.xr7.StylePriority.UseBorders = false;
            this.xr7.StylePriority.UseFont = false;
            this.xr7.StylePriority.UsePadding = false;
            this.xr7.StylePriority.UseTextAlignment = false;
            this.xr7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xr7.Weight = 0.7411979663124543D;
            this.xr7.WordWrap = false;
            // xr8
            this.xr8.BorderColor = Color.Black;
            this.xr8.Borders = DevExpress.XtraPrinting.BorderSide.Right;
            this.xr8.DataBindings.AddRange(new XRBinding[] {
                new XRBinding("Text", null, "Client.loMainRelation.NFUTSTTAMOUNT")});
            this.xr8.EvenStyleName = "evenStyle";
            this.xr8.Name = "xr8";
            this.xr8.OddStyleName = "oddStyle";
            this.xr8.StylePriority.UseBorderColor = false;
            this.xr8.StylePriority.UseBorders = false;
            this.xr8.StylePriority.UseTextAlignment = false;
            this.xr8.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xr8.Weight = 0.5917755161285556D;
            // xr9
            this.xr9.BorderColor = Color.Black;
            this.xr9.Borders = DevExpress.XtraPrinting.BorderSide.Right;
            this.xr9.CanGrow = false;
            this.xr9.CanShrink = true;
            this.xr9.DataBindings.AddRange(new XRBinding[] {
                new XRBinding("Text", null, "Client.loMainRelation.NSTTONEX")});
            this.xr9.EvenStyleName = "evenStyle";
            this.xr9.Font = new Font("Times New Roman", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.xr9.Name = "xr9";
            this.xr9.OddStyleName = "oddStyle";
            this.xr9.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 3, 0, 0, 100F);
            this.xr9.StylePriority.UseBorderColor = false;
            this.xr9.StylePriority.UseBorders = false;
            this.xr9.StylePriority.UseFont = false;
            this.xr9.StylePriority.UsePadding = false;
            this.xr9.StylePriority.UseTextAlignment = false;
            this.xr9.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xr9.Weight = 0.6877772026490595D;
            this.xr9.WordWrap = false;
            // xr10
            this.xr10.BorderColor = Color.Black;
            this.xr10.Borders = DevExpress.XtraPrinting.BorderSide.Right;
            this.xr10.DataBindings.AddRange(new XRBinding[] {
                new XRBinding("Text", null, "Client.loMainRelation.NDERCURSTTAMOUNT")});
            this.xr10.EvenStyleName = "evenStyle";
            this.xr10.Name = "xr10";
            this.xr10.OddStyleName = "oddStyle";
            this.xr10.StylePriority.UseBorderColor = false;
            this.xr10.StylePriority.UseBorders = false;
            this.xr10.StylePriority.UseTextAlignment = false;
            this.xr10.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xr10.Weight = 0.5137250620870931D;
            // xr11
            this.xr11.BorderColor = Color.Black;
            this.xr11.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right;
            this.xr11.DataBindings.AddRange(new XRBinding[] {
                new XRBinding("Text", null, "Client.loMainRelation.NFUTSTTAMOUNT")});
            this.xr11.EvenStyleName = "evenStyle";
            this.xr11.Name = "xr11";
            this.xr11.OddStyleName = "oddStyle";
            this.xr11.StylePriority.UseBorderColor = false;
            this.xr11.StylePriority.UseBorders = false;
            this.xr11.StylePriority.UseTextAlignment = false;
            this.xr11.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xr11.Weight = 0.5137250620870931D;
        }
    }
}
