// Stands in for the chart control (System.Windows.Forms.DataVisualization.Charting) that Mono lacks:
// the control, its painting and its mouse handling.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Chart : Control, ISupportInitialize
    {
        private const int LabelWidth = 52;
        private const int LabelHeight = 16;
        private const int XLabelSpace = 130;
        private static readonly Color DefaultColor = Color.FromArgb(65, 140, 240);

        public Chart()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            ChartAreas = new ChartAreaCollection(this);
            Series = new SeriesCollection(this);
            // Legends are created here but never painted anywhere in this stub, unlike the real
            // Chart, which draws each legend in the collection beside the chart areas.
            Legends = new LegendCollection();
        }

        public void BeginInit() { }
        public void EndInit() { }

        public ChartAreaCollection ChartAreas { get; private set; }
        public SeriesCollection Series { get; private set; }
        public LegendCollection Legends { get; private set; }
        /// <summary>
        /// These three values are stored but not used when painting, so no gradient or dashed
        /// border appears, while the real Chart uses them for its background and border.
        /// </summary>
        public GradientStyle BackGradientStyle { get; set; }
        public Color BackSecondaryColor { get; set; }
        public ChartDashStyle BorderlineDashStyle { get; set; }

        public event EventHandler<CursorEventArgs> CursorPositionChanged;
        public event EventHandler<ViewEventArgs> AxisViewChanged;
        // There is no scroll bar: never raised.
        public event EventHandler<ScrollBarEventArgs> AxisScrollBarClicked { add { } remove { } }

        internal void Changed()
        {
            if (IsHandleCreated)
                Invalidate();
        }

        #region layout

        private IEnumerable<Series> SeriesIn(ChartArea area)
        {
            for (int i = 0; i < Series.Count; i++)
            {
                Series s = Series[i];
                if (string.IsNullOrEmpty(s.ChartArea) ? ChartAreas.Count > 0 && ChartAreas[0] == area : s.ChartArea == area.Name)
                    yield return s;
            }
        }

        // The area named in AlignWithChartArea lends its X range, view and plot width (one step only);
        // of two areas naming each other the first in the collection leads.
        internal ChartArea Lender(ChartArea area)
        {
            ChartArea lender = string.IsNullOrEmpty(area.AlignWithChartArea) ? null : ChartAreas[area.AlignWithChartArea];
            if (lender == null || lender == area)
                return area;
            if (lender.AlignWithChartArea == area.Name && ChartAreas.IndexOf(lender) > ChartAreas.IndexOf(area))
                return area;
            return lender;
        }

        // AxisX.Minimum/Maximum when set, else the points' X range (with a margin of 1 unless dataEdge).
        internal void XRange(ChartArea area, bool dataEdge, out double min, out double max)
        {
            double lo = double.MaxValue, hi = double.MinValue;
            foreach (Series s in SeriesIn(area))
                for (int i = 0; i < s.Points.Count; i++)
                {
                    double x = s.Points[i].XValue;
                    if (x < lo) lo = x;
                    if (x > hi) hi = x;
                }
            if (lo > hi)
            {
                lo = 0;
                hi = 0;
            }
            min = double.IsNaN(area.AxisX.Minimum) ? lo - (dataEdge ? 0 : 1) : area.AxisX.Minimum;
            max = double.IsNaN(area.AxisX.Maximum) ? hi + 1 : area.AxisX.Maximum;
            if (!(min < max))
                max = min + 1;
        }

        // The X range shown: the zoomed view fitted into the axis range, else the whole range.
        private void View(ChartArea area, out double x0, out double x1)
        {
            ChartArea lender = Lender(area);
            AxisScaleView view = lender.AxisX.ScaleView;
            XRange(lender, false, out x0, out x1);
            if (view.IsZoomed && view.Size > 0)
            {
                x0 = Math.Max(Math.Min(view.Position, x1 - view.Size), x0);
                x1 = x0 + view.Size;
            }
        }

        private static bool InView(DataPoint p, double x0, double x1)
        {
            return p.XValue >= x0 - 0.5 && p.XValue <= x1 + 0.5;
        }

        // The axis Minimum/Maximum when set and valid, else the visible points' Y range.
        private void YRange(ChartArea area, AxisType type, double x0, double x1, out double min, out double max)
        {
            double lo = double.MaxValue, hi = double.MinValue;
            foreach (Series s in SeriesIn(area))
            {
                if (s.YAxisType != type)
                    continue;
                bool all = s.ChartType == SeriesChartType.Candlestick || s.ChartType == SeriesChartType.Stock;
                if (s.ChartType == SeriesChartType.Column)
                {
                    lo = Math.Min(lo, 0);
                    hi = Math.Max(hi, 0);
                }
                for (int i = 0; i < s.Points.Count; i++)
                {
                    DataPoint p = s.Points[i];
                    if (!InView(p, x0, x1))
                        continue;
                    for (int k = 0; k < (all ? p.YValues.Length : Math.Min(1, p.YValues.Length)); k++)
                    {
                        lo = Math.Min(lo, p.YValues[k]);
                        hi = Math.Max(hi, p.YValues[k]);
                    }
                }
            }
            if (lo > hi)
            {
                lo = 0;
                hi = 1;
            }
            // A little room around the points; columns stand on 0.
            double pad = hi > lo ? (hi - lo) * 0.03 : 1;
            if (lo != 0)
                lo -= pad;
            hi += pad;
            Axis axis = type == AxisType.Secondary ? area.AxisY2 : area.AxisY;
            min = double.IsNaN(axis.Minimum) ? lo : axis.Minimum;
            max = double.IsNaN(axis.Maximum) ? hi : axis.Maximum;
            if (!(min < max))
            {
                min = lo;
                max = hi;
            }
        }

        // Area position in percent of the control; areas left on Auto share the height one under another.
        private Rectangle AreaRect(ChartArea area)
        {
            Size size = ClientSize;
            ElementPosition p = area.Position;
            if (!p.Auto)
                return Rectangle.Round(new RectangleF(size.Width * p.X / 100f, size.Height * p.Y / 100f,
                                                      size.Width * p.Width / 100f, size.Height * p.Height / 100f));
            int n = 0, k = 0;
            for (int i = 0; i < ChartAreas.Count; i++)
                if (ChartAreas[i].Position.Auto)
                {
                    if (ChartAreas[i] == area)
                        k = n;
                    n++;
                }
            return new Rectangle(0, size.Height * k / n, size.Width, size.Height / n);
        }

        // The Y labels are those of the secondary axis when the area has a secondary series.
        private AxisType LabelAxis(ChartArea area)
        {
            foreach (Series s in SeriesIn(area))
                if (s.YAxisType == AxisType.Secondary)
                    return AxisType.Secondary;
            return AxisType.Primary;
        }

        private Rectangle PlotRect(ChartArea area)
        {
            Rectangle r = OwnPlotRect(area);
            ChartArea lender = Lender(area);
            if (lender == area)
                return r;
            Rectangle lent = OwnPlotRect(lender);
            return new Rectangle(lent.X, r.Y, lent.Width, r.Height);
        }

        private Rectangle OwnPlotRect(ChartArea area)
        {
            Rectangle r = AreaRect(area);
            Axis labels = LabelAxis(area) == AxisType.Secondary ? area.AxisY2 : area.AxisY;
            int right = labels.Enabled == AxisEnabled.False ? 0 : LabelWidth;
            int bottom = area.AxisX.Enabled == AxisEnabled.False ? 0 : LabelHeight;
            return new Rectangle(r.X + 2, r.Y + 2, Math.Max(1, r.Width - 4 - right), Math.Max(1, r.Height - 4 - bottom));
        }

        #endregion

        #region painting

        private class Frame
        {
            public Rectangle Plot;
            public double X0, X1, Y0, Y1;

            public float X(double x)
            {
                return Clamp(Plot.Left + (x - X0) * Plot.Width / (X1 - X0));
            }

            public float Y(double y)
            {
                return Clamp(Plot.Bottom - (y - Y0) * Plot.Height / (Y1 - Y0));
            }

            private static float Clamp(double v)
            {
                return (float)Math.Max(-100000, Math.Min(100000, v));
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            for (int i = 0; i < ChartAreas.Count; i++)
                PaintArea(e.Graphics, ChartAreas[i]);
        }

        private void PaintArea(Graphics g, ChartArea area)
        {
            Frame primary = new Frame(), secondary = new Frame();
            primary.Plot = secondary.Plot = PlotRect(area);
            View(area, out primary.X0, out primary.X1);
            secondary.X0 = primary.X0;
            secondary.X1 = primary.X1;
            YRange(area, AxisType.Primary, primary.X0, primary.X1, out primary.Y0, out primary.Y1);
            YRange(area, AxisType.Secondary, primary.X0, primary.X1, out secondary.Y0, out secondary.Y1);
            Rectangle plot = primary.Plot;

            if (area.BackColor.A > 0)
                using (Brush back = new SolidBrush(area.BackColor))
                    g.FillRectangle(back, plot);
            // Only a grey frame is drawn around the plot; this stub draws no grid lines, while the
            // real Chart shows major grid lines on its axes by default.
            g.DrawRectangle(Pens.Gray, plot);
            PaintLabels(g, area, LabelAxis(area) == AxisType.Secondary ? secondary : primary);

            g.SetClip(plot);
            foreach (Series s in SeriesIn(area))
                PaintSeries(g, s, s.YAxisType == AxisType.Secondary ? secondary : primary);
            PaintCursor(g, area.CursorX, primary, true);
            PaintCursor(g, area.CursorY, area.CursorY.AxisType == AxisType.Secondary ? secondary : primary, false);
            g.ResetClip();
        }

        private void PaintLabels(Graphics g, ChartArea area, Frame scale)
        {
            Axis axis = LabelAxis(area) == AxisType.Secondary ? area.AxisY2 : area.AxisY;
            using (Brush text = new SolidBrush(ForeColor))
            {
                if (axis.Enabled != AxisEnabled.False)
                    for (int k = 0; k <= 4; k++)
                    {
                        double v = scale.Y0 + (scale.Y1 - scale.Y0) * k / 4;
                        // Y labels are always drawn to the right of the plot here, even for the
                        // primary axis, which the real Chart puts on the left; only AxisY2 sits on
                        // the right there.
                        g.DrawString(v.ToString("0.####"), Font, text, scale.Plot.Right + 2, scale.Y(v) - Font.Height / 2);
                    }
                if (area.AxisX.Enabled == AxisEnabled.False)
                    return;
                foreach (Series s in SeriesIn(area))
                {
                    if (s.Points.Count == 0)
                        continue;
                    int step = Math.Max(1, (int)Math.Ceiling(XLabelSpace / (scale.Plot.Width / (scale.X1 - scale.X0))));
                    for (int i = 0; i < s.Points.Count; i += step)
                    {
                        DataPoint p = s.Points[i];
                        if (p.XValue < scale.X0 || p.XValue > scale.X1)
                            continue;
                        string label = p.AxisLabel != "" ? p.AxisLabel : p.XValue.ToString();
                        float width = g.MeasureString(label, Font).Width;
                        g.DrawString(label, Font, text, scale.X(p.XValue) - width / 2, scale.Plot.Bottom + 2);
                    }
                    return;
                }
            }
        }

        private void PaintSeries(Graphics g, Series s, Frame scale)
        {
            Color seriesColor = s.Color.IsEmpty ? DefaultColor : s.Color;
            int width = Math.Max(1, s.BorderWidth);
            float half = (float)Math.Max(0.5, scale.Plot.Width / (scale.X1 - scale.X0) * 0.3);
            DataPointCollection points = s.Points;
            for (int i = 0; i < points.Count; i++)
            {
                DataPoint p = points[i];
                Color color = p.Color.IsEmpty ? seriesColor : p.Color;
                if (s.ChartType == SeriesChartType.Line)
                {
                    if (i > 0 && p.YValues.Length > 0 && points[i - 1].YValues.Length > 0)
                        PaintSegment(g, points[i - 1], p, scale, color, width);
                    continue;
                }
                if (!InView(p, scale.X0, scale.X1) || p.YValues.Length == 0)
                    continue;
                float x = scale.X(p.XValue);
                // Besides Line, only these four types are drawn; a series of any other
                // SeriesChartType paints nothing in this stub, while the real Chart draws every
                // type.
                switch (s.ChartType)
                {
                    case SeriesChartType.Candlestick:
                    case SeriesChartType.Stock:
                        if (p.YValues.Length < 4)
                            break;
                        float low = scale.Y(p.YValues[0]), high = scale.Y(p.YValues[1]);
                        float open = scale.Y(p.YValues[2]), close = scale.Y(p.YValues[3]);
                        if (s.ChartType == SeriesChartType.Candlestick)
                            using (Pen pen = new Pen(color))
                            using (Brush brush = new SolidBrush(color))
                            {
                                g.DrawLine(pen, x, high, x, low);
                                g.FillRectangle(brush, x - half, Math.Min(open, close), 2 * half, Math.Max(1, Math.Abs(open - close)));
                            }
                        else
                            using (Pen pen = new Pen(color, width))
                            {
                                g.DrawLine(pen, x, high, x, low);
                                g.DrawLine(pen, x - half, open, x, open);
                                g.DrawLine(pen, x, close, x + half, close);
                            }
                        break;
                    case SeriesChartType.Column:
                        float zero = scale.Y(0), top = scale.Y(p.YValues[0]);
                        using (Brush brush = new SolidBrush(color))
                            g.FillRectangle(brush, x - half, Math.Min(zero, top), 2 * half, Math.Max(1, Math.Abs(zero - top)));
                        break;
                    case SeriesChartType.Point:
                        float r = Math.Max(3, width / 2f + 2);
                        using (Brush brush = new SolidBrush(color))
                            g.FillEllipse(brush, x - r, scale.Y(p.YValues[0]) - r, 2 * r, 2 * r);
                        break;
                }
            }
        }

        // A line segment in the order the points were added, cut to the visible X range.
        private static void PaintSegment(Graphics g, DataPoint a, DataPoint b, Frame scale, Color color, int width)
        {
            double xa = a.XValue, ya = a.YValues[0], xb = b.XValue, yb = b.YValues[0];
            double lo = scale.X0 - 1, hi = scale.X1 + 1;
            if (Math.Max(xa, xb) < lo || Math.Min(xa, xb) > hi)
                return;
            if (xa != xb)
            {
                double ka = Math.Max(lo, Math.Min(hi, xa)), kb = Math.Max(lo, Math.Min(hi, xb));
                double slope = (yb - ya) / (xb - xa);
                ya += (ka - xa) * slope;
                yb += (kb - xb) * slope;
                xa = ka;
                xb = kb;
            }
            using (Pen pen = new Pen(color, width))
                g.DrawLine(pen, scale.X(xa), scale.Y(ya), scale.X(xb), scale.Y(yb));
        }

        private static void PaintCursor(Graphics g, Cursor cursor, Frame scale, bool vertical)
        {
            if (double.IsNaN(cursor.Position))
                return;
            using (Pen pen = new Pen(cursor.LineColor))
            {
                if (cursor.LineDashStyle == ChartDashStyle.Dot)
                    pen.DashStyle = DashStyle.Dot;
                else if (cursor.LineDashStyle == ChartDashStyle.Dash)
                    pen.DashStyle = DashStyle.Dash;
                Rectangle r = scale.Plot;
                if (vertical)
                    g.DrawLine(pen, scale.X(cursor.Position), r.Top, scale.X(cursor.Position), r.Bottom);
                else
                    g.DrawLine(pen, r.Left, scale.Y(cursor.Position), r.Right, scale.Y(cursor.Position));
            }
        }

        #endregion

        #region mouse

        // A click takes the focus, as on Windows, so that the wheel reaches the chart (Mono skips this
        // when the chart is still its form's active control, e.g. after a dialog). A click in area 0's
        // plot picks the X value (rounded) and the secondary Y value under the mouse. Both happen on the
        // press: Mono raises no MouseClick for the first click after a dialog has closed.
        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            // Only the first chart area responds to cursor clicks in this stub, whereas the real
            // Chart lets each area whose cursor is user-enabled take a click.
            if (e.Button == MouseButtons.Left && ChartAreas.Count > 0 && ChartAreas[0].CursorX.IsUserEnabled)
            {
                ChartArea area = ChartAreas[0];
                Rectangle plot = PlotRect(area);
                if (plot.Contains(e.Location))
                {
                    double x0, x1, y0, y1;
                    View(area, out x0, out x1);
                    YRange(area, AxisType.Secondary, x0, x1, out y0, out y1);
                    area.CursorX.Position = Math.Round(x0 + (e.X - plot.Left) * (x1 - x0) / plot.Width);
                    area.CursorY.Position = y1 - (e.Y - plot.Top) * (y1 - y0) / plot.Height;
                    if (CursorPositionChanged != null)
                        CursorPositionChanged(this, new CursorEventArgs());
                }
            }
            base.OnMouseDown(e);
        }

        // The wheel scrolls a zoomed view by a tenth of its size, within the points' range.
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (ChartAreas.Count == 0)
                return;
            ChartArea area = ChartAreas[0];
            for (int i = 0; i < ChartAreas.Count; i++)
                if (AreaRect(ChartAreas[i]).Contains(e.Location))
                {
                    area = ChartAreas[i];
                    break;
                }
            area = Lender(area);
            AxisScaleView view = area.AxisX.ScaleView;
            if (!view.IsZoomed)
                return;
            double x0, x1, lo, hi;
            View(area, out x0, out x1);
            XRange(area, true, out lo, out hi);
            double step = Math.Max(1, Math.Round(view.Size / 10)) * (e.Delta > 0 ? -1 : 1);
            double position = Math.Max(Math.Min(x0 + step, hi - view.Size), lo);
            if (position == view.Position)
                return;
            view.Position = position;
            if (AxisViewChanged != null)
                AxisViewChanged(this, new ViewEventArgs());
        }

        #endregion
    }
}
