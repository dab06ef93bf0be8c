// Stand-in for the commercial InsPlot2D plotting library, which can't be had here.
// It provides only the members that SignalSmoothing uses (clsGraphLib in frm_SetupShirley.cs
// and the PlotSurface2D1 control of frm_main.cs), and it hands the actual drawing
// on to ZedGraph (ZedGraphControl / GraphPane). It is written from those callers alone.
// It checks no serial key and unlocks nothing: the SerialNumber* members are plain properties.

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace InsPlot2D
{
    /// <summary>Holds the axis-position enums that PlotSurface2D.Add and Legend.AttachTo take.</summary>
    public static class PlotSurface2D
    {
        public enum XAxisPosition { Bottom, Top }
        public enum YAxisPosition { Left, Right }
    }

    /// <summary>A line through the points; drawn as a ZedGraph LineItem without symbols.</summary>
    public class LinePlot
    {
        public double[] AbscissaData { get; set; }
        public double[] OrdinateData { get; set; }
        public Pen Pen { get; set; } = new Pen(Color.Black);
        public string Label { get; set; } = "";
        public bool ShowInLegend { get; set; } = true;
    }

    /// <summary>The look of the points of a PointPlot or LabelPointPlot; becomes a ZedGraph Symbol.</summary>
    public class Marker
    {
        public enum MarkerType { None, FilledCircle, MediumSquare }

        public Marker(MarkerType type, int size) : this(type, size, new Pen(Color.Black)) { }

        public Marker(MarkerType type, int size, Pen pen)
        {
            Type = type;
            Size = size;
            Pen = pen ?? new Pen(Color.Black);
        }

        public MarkerType Type { get; set; }
        public int Size { get; set; }
        public Pen Pen { get; set; }
        public Brush FillBrush { get; set; }

        /// <summary>The outline colour (the Pen's colour).</summary>
        public Color Color
        {
            get { return Pen.Color; }
            set { Pen = new Pen(value, Pen.Width); }
        }
    }

    /// <summary>Markers only, no line; drawn as a ZedGraph LineItem whose line is hidden.</summary>
    public class PointPlot
    {
        public PointPlot(Marker marker) { Marker = marker; }

        public double[] AbscissaData { get; set; }
        public double[] OrdinateData { get; set; }
        public Marker Marker { get; set; }
        public string Label { get; set; } = "";
        public bool ShowInLegend { get; set; } = true;
    }

    /// <summary>A text at each point; drawn as ZedGraph TextObj items (plus symbols unless the marker is None).</summary>
    public class LabelPointPlot
    {
        public enum LabelPositions { Above, Below, Left, Right }

        public double[] AbscissaData { get; set; }
        public double[] OrdinateData { get; set; }
        public string[] TextData { get; set; }
        public LabelPositions LabelTextPosition { get; set; } = LabelPositions.Above;
        public Marker Marker { get; set; } = new Marker(Marker.MarkerType.None, 0);
        public Font Font { get; set; } = new Font("Arial", 8f);
        public Brush LabelBrush { get; set; } = Brushes.Black;
        public bool ShowInLegend { get; set; } = true;
    }

    /// <summary>Grid lines; become the ZedGraph axes' MajorGrid / MinorGrid.</summary>
    public class Grid
    {
        public enum GridType { None, Coarse, Fine }

        public Pen MajorGridPen { get; set; } = new Pen(Color.LightGray);
        public Pen MinorGridPen { get; set; } = new Pen(Color.LightGray);
        public GridType VerticalGridType { get; set; } = GridType.Coarse;
        public GridType HorizontalGridType { get; set; } = GridType.Coarse;
    }

    public abstract class LegendBase
    {
        public enum BorderType { Solid, None, Rounded }

        public BorderType BorderStyle { get; set; } = BorderType.Solid;
        public Font Font { get; set; } = new Font("Arial", 8f);
        public Color BackgroundColor { get; set; } = Color.White;
        public Color TextColor { get; set; } = Color.Black;
    }

    /// <summary>The legend box; becomes the ZedGraph pane's Legend, floated at a corner of the chart.</summary>
    public class Legend : LegendBase
    {
        public enum Placement { Inside, Outside }

        internal PlotSurface2D.XAxisPosition AttachX = PlotSurface2D.XAxisPosition.Top;
        internal PlotSurface2D.YAxisPosition AttachY = PlotSurface2D.YAxisPosition.Right;

        /// <summary>Anchors the legend at the corner where the given X and Y axes meet.</summary>
        public void AttachTo(PlotSurface2D.XAxisPosition xAxis, PlotSurface2D.YAxisPosition yAxis)
        {
            AttachX = xAxis;
            AttachY = yAxis;
        }

        /// <summary>Inside or outside the vertical (left/right) edge it is attached to.</summary>
        public Placement VerticalEdgePlacement { get; set; } = Placement.Inside;
        /// <summary>Inside or outside the horizontal (top/bottom) edge it is attached to.</summary>
        public Placement HorizontalEdgePlacement { get; set; } = Placement.Inside;
        /// <summary>Pixels to move the legend to the right from its anchor (negative: left).</summary>
        public int XOffset { get; set; }
        /// <summary>Pixels to move the legend down from its anchor (negative: up).</summary>
        public int YOffset { get; set; }
    }

    /// <summary>An axis' settings; applied to a ZedGraph XAxis / X2Axis / YAxis / Y2Axis on Refresh.</summary>
    public abstract class Axis
    {
        private Color labelColor = Color.Black, tickTextColor = Color.Black;
        private Brush labelBrush = Brushes.Black, tickTextBrush = Brushes.Black;

        protected Axis() { }

        protected Axis(Axis a)
        {
            if (a == null) return;
            WorldMin = a.WorldMin;
            WorldMax = a.WorldMax;
            Label = a.Label;
            LabelFont = a.LabelFont;
            labelColor = a.labelColor;
            labelBrush = a.labelBrush;
            LabelOffset = a.LabelOffset;
            TickTextFont = a.TickTextFont;
            tickTextColor = a.tickTextColor;
            tickTextBrush = a.tickTextBrush;
            AxisColor = a.AxisColor;
            AutoScaleText = a.AutoScaleText;
            StartLabelEnabled = a.StartLabelEnabled;
            EndLabelEnabled = a.EndLabelEnabled;
        }

        public double WorldMin { get; set; } = 0.0;
        public double WorldMax { get; set; } = 1.0;
        public string Label { get; set; } = "";
        public Font LabelFont { get; set; } = new Font("Arial", 8f);
        public float LabelOffset { get; set; }
        public Font TickTextFont { get; set; } = new Font("Arial", 8f);
        public Color AxisColor { get; set; } = Color.Black;
        public bool AutoScaleText { get; set; }
        public bool StartLabelEnabled { get; set; } = true;
        public bool EndLabelEnabled { get; set; } = true;

        // LabelColor and LabelBrush are two views of one setting: the last one set wins.
        public Color LabelColor
        {
            get { return labelColor; }
            set { labelColor = value; labelBrush = new SolidBrush(value); }
        }

        public Brush LabelBrush
        {
            get { return labelBrush; }
            set { labelBrush = value; if (value is SolidBrush sb) labelColor = sb.Color; }
        }

        public Color TickTextColor
        {
            get { return tickTextColor; }
            set { tickTextColor = value; tickTextBrush = new SolidBrush(value); }
        }

        public Brush TickTextBrush
        {
            get { return tickTextBrush; }
            set { tickTextBrush = value; if (value is SolidBrush sb) tickTextColor = sb.Color; }
        }
    }

    public class LinearAxis : Axis
    {
        public LinearAxis() { }

        /// <summary>Starts from a's settings; a null a gives the defaults.</summary>
        public LinearAxis(Axis a) : base(a) { }
    }
}

namespace InsPlot2D.Windows
{
    using ZedGraph;
    using Axis = global::InsPlot2D.Axis;
    using XPos = global::InsPlot2D.PlotSurface2D.XAxisPosition;
    using YPos = global::InsPlot2D.PlotSurface2D.YAxisPosition;

    /// <summary>
    /// The plot control: a UserControl hosting a docked ZedGraphControl. Add collects plots;
    /// Refresh rebuilds the ZedGraph GraphPane from them and redraws.
    /// </summary>
    public class PlotSurface2D : UserControl
    {
        private sealed class Entry
        {
            public object Plot;
            public bool OnY2;
        }

        private readonly ZedGraphControl zg;
        private readonly List<Entry> plots = new List<Entry>();

        public PlotSurface2D()
        {
            zg = new ZedGraphControl { Dock = DockStyle.Fill };
            Controls.Add(zg);
        }

        public Axis XAxis1 { get; set; }
        public Axis XAxis2 { get; set; }
        public Axis YAxis1 { get; set; }
        public Axis YAxis2 { get; set; }
        public global::InsPlot2D.Legend Legend { get; set; }
        public int LegendZOrder { get; set; }
        public string Title { get; set; } = "";
        public Font TitleFont { get; set; } = new Font("Arial", 12f);
        public Color TitleColor { get; set; } = Color.Black;
        public Color PlotBackColor { get; set; } = Color.White;
        public int Paddings { get; set; } = 10;
        public bool AutoScaleAutoGeneratedAxes { get; set; }
        public bool AutoScaleTitle { get; set; }
        public bool DateTimeToolTip { get; set; }
        public object RightMenu { get; set; }

        public string SerialNumberID { get; set; } = "";
        public string SerialNumberKEY { get; set; } = "";
        public bool SerialNumberEnabled { get; set; } = true;

        public SmoothingMode SmoothingMode
        {
            get { return zg.IsAntiAlias ? SmoothingMode.AntiAlias : SmoothingMode.None; }
            set { zg.IsAntiAlias = value == SmoothingMode.AntiAlias || value == SmoothingMode.HighQuality; }
        }

        public bool ShowCoordinates
        {
            get { return zg.IsShowCursorValues; }
            set { zg.IsShowCursorValues = value; }
        }

        // Shows the designer's settings (title, colours) instead of ZedGraph's sample titles
        // until the first Refresh.
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Rebuild();
        }

        /// <summary>Drops every plot, the legend and all four axes.</summary>
        public void Clear()
        {
            plots.Clear();
            Legend = null;
            XAxis1 = XAxis2 = YAxis1 = YAxis2 = null;
        }

        public void Add(object plot)
        {
            Add(plot, XPos.Bottom, YPos.Left);
        }

        public void Add(object plot, XPos xAxisPosition, YPos yAxisPosition)
        {
            if (plot == null) return;
            bool onY2 = yAxisPosition == YPos.Right;
            plots.Add(new Entry { Plot = plot, OnY2 = onY2 });

            double[] xs, ys;
            if (!GetData(plot, out xs, out ys)) return;
            if (xAxisPosition == XPos.Bottom)
            {
                if (XAxis1 == null) XAxis1 = RangeAxis(xs);
            }
            else if (XAxis2 == null) XAxis2 = RangeAxis(xs);
            if (onY2)
            {
                if (YAxis2 == null) YAxis2 = RangeAxis(ys);
            }
            else if (YAxis1 == null) YAxis1 = RangeAxis(ys);
        }

        /// <summary>Rebuilds the ZedGraph pane from what was added, then redraws.</summary>
        public override void Refresh()
        {
            Rebuild();
            base.Refresh();
        }

        /// <summary>Writes the chart as a BMP file; true when it did.</summary>
        public bool CopyClipboardToFile(string path, int n)
        {
            try
            {
                using (Image img = zg.GetImage())
                {
                    img.Save(path, ImageFormat.Bmp);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Puts the chart image on the clipboard; failures are swallowed.</summary>
        public void CopyToClipboard()
        {
            try
            {
                Clipboard.SetImage(zg.GetImage());
            }
            catch (Exception)
            {
            }
        }

        // ---- drawing through ZedGraph ----

        private void Rebuild()
        {
            GraphPane pane = new GraphPane(zg.GraphPane.Rect, "", "", "");
            pane.IsFontsScaled = false;
            pane.IsPenWidthScaled = false;
            pane.Margin.All = Paddings;
            pane.Fill = new Fill(BackColor);
            pane.Chart.Fill = new Fill(PlotBackColor);
            pane.YAxis.MajorGrid.IsZeroLine = false;
            pane.Y2Axis.MajorGrid.IsZeroLine = false;

            pane.Title.Text = Title ?? "";
            pane.Title.IsVisible = !string.IsNullOrEmpty(Title);
            SetFont(pane.Title.FontSpec, TitleFont, TitleColor);

            ApplyAxis(pane.XAxis, XAxis1);
            ApplyAxis(pane.X2Axis, XAxis2);
            ApplyAxis(pane.YAxis, YAxis1);
            ApplyAxis(pane.Y2Axis, YAxis2);

            foreach (Entry e in plots)
            {
                if (e.OnY2) pane.Y2Axis.IsVisible = true;
                if (e.Plot is LinePlot) AddLine(pane, (LinePlot)e.Plot, e.OnY2);
                else if (e.Plot is PointPlot) AddPoints(pane, (PointPlot)e.Plot, e.OnY2);
                else if (e.Plot is LabelPointPlot) AddLabels(pane, (LabelPointPlot)e.Plot, e.OnY2);
                else if (e.Plot is Grid) ApplyGrid(pane, (Grid)e.Plot);
            }

            pane.Legend.IsVisible = Legend != null;
            if (Legend != null)
            {
                pane.Legend.Position = LegendPos.Float;
                pane.Legend.IsHStack = false;
                pane.Legend.Border.IsVisible = Legend.BorderStyle != LegendBase.BorderType.None;
                pane.Legend.Border.Color = Legend.TextColor;
                pane.Legend.Fill = new Fill(Legend.BackgroundColor);
                SetFont(pane.Legend.FontSpec, Legend.Font, Legend.TextColor);
            }

            zg.GraphPane = pane;
            zg.AxisChange();
            if (Legend != null) PlaceLegend(pane, Legend);
            zg.Invalidate();
        }

        // The legend floats at the chart corner chosen by AttachTo; ZedGraph places floating
        // legends in chart fractions, so the pixel offsets are converted with the chart size
        // known at this Refresh (after a later resize they are only approximately kept).
        private static void PlaceLegend(GraphPane pane, global::InsPlot2D.Legend lg)
        {
            RectangleF r = pane.Chart.Rect;
            bool right = lg.AttachY == YPos.Right;
            bool top = lg.AttachX == XPos.Top;
            double x = (right ? 1.0 : 0.0) + (r.Width > 0 ? lg.XOffset / r.Width : 0.0);
            double y = (top ? 0.0 : 1.0) + (r.Height > 0 ? lg.YOffset / r.Height : 0.0);
            bool insideV = lg.VerticalEdgePlacement == global::InsPlot2D.Legend.Placement.Inside;
            bool insideH = lg.HorizontalEdgePlacement == global::InsPlot2D.Legend.Placement.Inside;
            AlignH ah = (right == insideV) ? AlignH.Right : AlignH.Left;
            AlignV av = (top == insideH) ? AlignV.Top : AlignV.Bottom;
            pane.Legend.Location = new Location(x, y, CoordType.ChartFraction, ah, av);
        }

        private static void AddLine(GraphPane pane, LinePlot p, bool onY2)
        {
            double[] xs, ys;
            if (!GetData(p, out xs, out ys)) return;
            Pen pen = p.Pen ?? new Pen(Color.Black);
            LineItem c = pane.AddCurve(p.Label ?? "", xs, ys, pen.Color, SymbolType.None);
            c.Line.Width = pen.Width;
            c.Line.Style = pen.DashStyle == DashStyle.Custom ? DashStyle.Solid : pen.DashStyle;
            c.IsY2Axis = onY2;
            c.Label.IsVisible = p.ShowInLegend;
        }

        private static void AddPoints(GraphPane pane, PointPlot p, bool onY2)
        {
            double[] xs, ys;
            if (!GetData(p, out xs, out ys)) return;
            LineItem c = AddSymbols(pane, p.Label, xs, ys, p.Marker, onY2);
            if (c != null) c.Label.IsVisible = p.ShowInLegend;
        }

        private static void AddLabels(GraphPane pane, LabelPointPlot p, bool onY2)
        {
            double[] xs, ys;
            if (!GetData(p, out xs, out ys)) return;
            LineItem c = AddSymbols(pane, "", xs, ys, p.Marker, onY2);
            if (c != null) c.Label.IsVisible = false;
            if (p.TextData == null) return;

            Color color = p.LabelBrush is SolidBrush sb ? sb.Color
                        : (p.Marker != null ? p.Marker.Color : Color.Black);
            AlignH ah = AlignH.Center;
            AlignV av = AlignV.Bottom;
            switch (p.LabelTextPosition)
            {
                case LabelPointPlot.LabelPositions.Below: av = AlignV.Top; break;
                case LabelPointPlot.LabelPositions.Left: ah = AlignH.Right; av = AlignV.Center; break;
                case LabelPointPlot.LabelPositions.Right: ah = AlignH.Left; av = AlignV.Center; break;
            }
            CoordType ct = onY2 ? CoordType.AxisXY2Scale : CoordType.AxisXYScale;
            int n = Math.Min(xs.Length, Math.Min(ys.Length, p.TextData.Length));
            for (int i = 0; i < n; i++)
            {
                if (string.IsNullOrEmpty(p.TextData[i])) continue;
                TextObj t = new TextObj(p.TextData[i], xs[i], ys[i], ct, ah, av);
                SetFont(t.FontSpec, p.Font, color);
                t.FontSpec.Border.IsVisible = false;
                t.FontSpec.Fill.IsVisible = false;
                t.IsClippedToChartRect = true;
                pane.GraphObjList.Add(t);
            }
        }

        private static LineItem AddSymbols(GraphPane pane, string label, double[] xs, double[] ys,
                                           Marker m, bool onY2)
        {
            if (m == null || m.Type == Marker.MarkerType.None) return null;
            Color penColor = m.Pen != null ? m.Pen.Color : Color.Black;
            SymbolType st = m.Type == Marker.MarkerType.FilledCircle ? SymbolType.Circle : SymbolType.Square;
            LineItem c = pane.AddCurve(label ?? "", xs, ys, penColor, st);
            c.Line.IsVisible = false;
            c.IsY2Axis = onY2;
            c.Symbol.Size = m.Size;
            c.Symbol.Border.Color = penColor;
            if (m.Pen != null) c.Symbol.Border.Width = m.Pen.Width;
            if (m.FillBrush is SolidBrush fb) c.Symbol.Fill = new Fill(fb.Color);
            else if (m.Type == Marker.MarkerType.FilledCircle) c.Symbol.Fill = new Fill(penColor);
            else c.Symbol.Fill = new Fill();
            return c;
        }

        private static void ApplyGrid(GraphPane pane, Grid g)
        {
            SetGrid(pane.XAxis, g.VerticalGridType, g);
            SetGrid(pane.YAxis, g.HorizontalGridType, g);
        }

        private static void SetGrid(ZedGraph.Axis ax, Grid.GridType type, Grid g)
        {
            ax.MajorGrid.IsVisible = type != Grid.GridType.None;
            ax.MinorGrid.IsVisible = type == Grid.GridType.Fine;
            SetGridPen(ax.MajorGrid, g.MajorGridPen);
            SetGridPen(ax.MinorGrid, g.MinorGridPen);
        }

        private static void SetGridPen(MinorGrid grid, Pen pen)
        {
            if (pen == null) return;
            grid.Color = pen.Color;
            grid.PenWidth = pen.Width;
            if (pen.DashStyle == DashStyle.Solid) grid.DashOff = 0;
            else if (pen.DashStyle == DashStyle.Dot) { grid.DashOn = 1; grid.DashOff = 2; }
            else { grid.DashOn = 4; grid.DashOff = 4; }
        }

        private static void ApplyAxis(ZedGraph.Axis ax, Axis a)
        {
            if (a == null) return;
            ax.IsVisible = true;
            if (a.WorldMax > a.WorldMin)
            {
                ax.Scale.Min = a.WorldMin;
                ax.Scale.Max = a.WorldMax;
            }
            ax.Title.Text = a.Label ?? "";
            ax.Title.IsVisible = !string.IsNullOrEmpty(a.Label);
            SetFont(ax.Title.FontSpec, a.LabelFont, a.LabelColor);
            SetFont(ax.Scale.FontSpec, a.TickTextFont, a.TickTextColor);
            ax.Color = a.AxisColor;
            ax.MajorTic.Color = a.AxisColor;
            ax.MinorTic.Color = a.AxisColor;
            ax.Scale.IsSkipFirstLabel = !a.StartLabelEnabled;
            ax.Scale.IsSkipLastLabel = !a.EndLabelEnabled;
        }

        // ZedGraph draws FontSpec sizes as pixels when fonts are not scaled, so the font's
        // point size is turned into pixels at 96 dpi to keep its size on screen.
        private static void SetFont(FontSpec fs, Font f, Color color)
        {
            fs.FontColor = color;
            if (f == null) return;
            fs.Family = f.FontFamily.Name;
            fs.Size = f.Unit == GraphicsUnit.Pixel ? f.Size : f.SizeInPoints * 96f / 72f;
            fs.IsBold = f.Bold;
            fs.IsItalic = f.Italic;
        }

        private static bool GetData(object plot, out double[] xs, out double[] ys)
        {
            xs = ys = null;
            if (plot is LinePlot lp) { xs = lp.AbscissaData; ys = lp.OrdinateData; }
            else if (plot is PointPlot pp) { xs = pp.AbscissaData; ys = pp.OrdinateData; }
            else if (plot is LabelPointPlot lb) { xs = lb.AbscissaData; ys = lb.OrdinateData; }
            if (ys == null) return false;
            if (xs == null)
            {
                xs = new double[ys.Length];
                for (int i = 0; i < xs.Length; i++) xs[i] = i;
            }
            return true;
        }

        private static Axis RangeAxis(double[] data)
        {
            LinearAxis a = new LinearAxis();
            double min = double.MaxValue, max = double.MinValue;
            foreach (double v in data)
            {
                if (double.IsNaN(v) || double.IsInfinity(v)) continue;
                if (v < min) min = v;
                if (v > max) max = v;
            }
            if (min <= max)
            {
                a.WorldMin = min;
                a.WorldMax = max;
            }
            return a;
        }
    }
}
