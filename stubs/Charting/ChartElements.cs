// Stands in for the chart control (System.Windows.Forms.DataVisualization.Charting) that Mono lacks:
// the areas, axes, views, cursors, series and points the program reads and sets.
using System;
using System.Collections.Generic;
using System.Drawing;
namespace System.Windows.Forms.DataVisualization.Charting
{
    // The areas and the series: found by index or name, each told the chart it belongs to.
    public class ChartNamedElementCollection<T> where T : ChartNamedElement, new()
    {
        private readonly Chart chart;
        private readonly List<T> items = new List<T>();

        internal ChartNamedElementCollection(Chart chart)
        {
            this.chart = chart;
        }

        public T this[int index] { get { return items[index]; } }
        /// <summary>
        /// A name that matches no element gives null here. The chart control's string indexer
        /// throws an ArgumentException instead. FindByName gives null in both.
        /// </summary>
        public T this[string name] { get { return FindByName(name); } }
        public int Count { get { return items.Count; } }

        public T Add(string name)
        {
            T item = new T();
            item.Name = name;
            Add(item);
            return item;
        }

        /// <summary>
        /// An element whose name is already in the collection is accepted here. The chart control
        /// throws an ArgumentException for a duplicate name. Add(string) passes through here as
        /// well.
        /// </summary>
        public void Add(T item)
        {
            item.chart = chart;
            items.Add(item);
            chart.Changed();
        }

        public void Clear()
        {
            items.Clear();
            chart.Changed();
        }

        public void RemoveAt(int index)
        {
            items.RemoveAt(index);
            chart.Changed();
        }

        public T FindByName(string name)
        {
            return items.Find(item => item.Name == name);
        }

        internal int IndexOf(T item)
        {
            return items.IndexOf(item);
        }
    }

    public class ChartAreaCollection : ChartNamedElementCollection<ChartArea>
    {
        internal ChartAreaCollection(Chart chart) : base(chart) { }
    }

    public class SeriesCollection : ChartNamedElementCollection<Series>
    {
        internal SeriesCollection(Chart chart) : base(chart) { }
    }

    public abstract class ChartNamedElement
    {
        internal Chart chart;

        public string Name { get; set; }
    }

    public class LegendCollection
    {
        private readonly List<Legend> items = new List<Legend>();

        public void Add(Legend item)
        {
            items.Add(item);
        }
    }

    public class ChartArea : ChartNamedElement
    {
        public ChartArea()
        {
            Position = new ElementPosition();
            AxisX = new Axis(this);
            AxisY = new Axis(this);
            AxisY2 = new Axis(this);
            CursorX = new Cursor(this);
            CursorY = new Cursor(this);
        }

        public string AlignWithChartArea { get; set; }
        public Color BackColor { get; set; }
        public Color BackSecondaryColor { get; set; }
        public ElementPosition Position { get; private set; }
        public Axis AxisX { get; private set; }
        public Axis AxisY { get; private set; }
        public Axis AxisY2 { get; private set; }
        public Cursor CursorX { get; private set; }
        public Cursor CursorY { get; private set; }

        internal void Changed()
        {
            if (chart != null)
                chart.Changed();
        }
    }

    // Percentages of the chart control.
    public class ElementPosition
    {
        public ElementPosition()
        {
            Auto = true;
        }

        public bool Auto { get; set; }
        public float X { get; set; }
        public float Y { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
    }

    public class Axis
    {
        internal readonly ChartArea area;
        private double maximum = double.NaN;
        private double minimum = double.NaN;

        internal Axis(ChartArea area)
        {
            this.area = area;
            ScaleView = new AxisScaleView(this);
        }

        public AxisEnabled Enabled { get; set; }
        public double Interval { get; set; }
        public AxisScaleView ScaleView { get; private set; }

        // NaN: taken from the points.
        public double Maximum
        {
            get { return maximum; }
            set { maximum = value; area.Changed(); }
        }

        public double Minimum
        {
            get { return minimum; }
            set { minimum = value; area.Changed(); }
        }
    }

    // Position and Size are kept exactly as set; the drawing fits them into the axis range.
    public class AxisScaleView
    {
        private readonly Axis axis;
        private double position = double.NaN;
        private double size = double.NaN;

        internal AxisScaleView(Axis axis)
        {
            this.axis = axis;
        }

        public bool IsZoomed { get { return !double.IsNaN(position) && !double.IsNaN(size); } }

        public double Position
        {
            get { return position; }
            set { position = value; axis.area.Changed(); }
        }

        public double Size
        {
            get { return size; }
            set { size = value; axis.area.Changed(); }
        }

        public double ViewMaximum
        {
            get
            {
                if (IsZoomed)
                    return position + size;
                if (axis.area.chart == null)
                    return axis.Maximum;
                double min, max;
                axis.area.chart.XRange(axis.area.chart.Lender(axis.area), false, out min, out max);
                return max;
            }
        }

        public void Scroll(double newPosition)
        {
            Position = newPosition;
        }

        public void ZoomReset()
        {
            position = double.NaN;
            size = double.NaN;
            axis.area.Changed();
        }
    }

    public class Cursor
    {
        private readonly ChartArea area;
        private double position = double.NaN;

        internal Cursor(ChartArea area)
        {
            this.area = area;
            LineColor = Color.Red;
        }

        public bool AutoScroll { get; set; }
        public AxisType AxisType { get; set; }
        public bool IsUserEnabled { get; set; }
        public bool IsUserSelectionEnabled { get; set; }
        public Color LineColor { get; set; }
        public ChartDashStyle LineDashStyle { get; set; }

        // NaN: nothing picked yet.
        public double Position
        {
            get { return position; }
            set { position = value; area.Changed(); }
        }
    }

    public class Series : ChartNamedElement
    {
        private SeriesChartType chartType = SeriesChartType.Column;
        private Color color;
        private AxisType yAxisType;

        public Series()
        {
            ChartArea = "";
            BorderWidth = 1;
            YValuesPerPoint = 1;
            EmptyPointStyle = new DataPointCustomProperties();
            Points = new DataPointCollection(this);
        }

        // Empty: the first area.
        public string ChartArea { get; set; }
        public string Legend { get; set; }
        public int BorderWidth { get; set; }
        public int LabelBorderWidth { get; set; }
        public int YValuesPerPoint { get; set; }
        public DataPointCustomProperties EmptyPointStyle { get; private set; }
        public DataPointCollection Points { get; private set; }

        public SeriesChartType ChartType
        {
            get { return chartType; }
            set { chartType = value; Changed(); }
        }

        public Color Color
        {
            get { return color; }
            set { color = value; Changed(); }
        }

        public AxisType YAxisType
        {
            get { return yAxisType; }
            set { yAxisType = value; Changed(); }
        }

        internal void Changed()
        {
            if (chart != null)
                chart.Changed();
        }
    }

    public class DataPointCustomProperties
    {
        public int BorderWidth { get; set; }
        public Color Color { get; set; }
    }

    public class Legend
    {
        public string Name { get; set; }
        public bool Enabled { get; set; }
    }

    public class DataPointCollection
    {
        private readonly Series series;
        private readonly List<DataPoint> items = new List<DataPoint>();

        internal DataPointCollection(Series series)
        {
            this.series = series;
        }

        public int Count { get { return items.Count; } }
        public DataPoint this[int index] { get { return items[index]; } }

        public int AddXY(object xValue, params object[] yValue)
        {
            double[] y = new double[yValue.Length];
            for (int i = 0; i < y.Length; i++)
                y[i] = Convert.ToDouble(yValue[i]);
            items.Add(new DataPoint(series, Convert.ToDouble(xValue), y));
            series.Changed();
            return items.Count - 1;
        }

        // X is the point's index.
        public int AddY(params object[] yValue)
        {
            return AddXY(items.Count, yValue);
        }

        public void Clear()
        {
            items.Clear();
            series.Changed();
        }
    }

    public class DataPoint
    {
        private readonly Series series;
        private Color color;

        /// <summary>
        /// XValue is an internal read-only field here. In the chart control it is a public property
        /// that can be read and set.
        /// </summary>
        internal readonly double XValue;

        internal DataPoint(Series series, double x, double[] y)
        {
            this.series = series;
            XValue = x;
            YValues = y;
            AxisLabel = "";
        }

        public string AxisLabel { get; set; }
        public int BorderWidth { get; set; }
        public string Label { get; set; }
        public object Tag { get; set; }
        public double[] YValues { get; private set; }

        // Empty: the series colour.
        public Color Color
        {
            get { return color; }
            set { color = value; series.Changed(); }
        }
    }

    public enum SeriesChartType
    {
        Point,
        Line,
        Column,
        Stock,
        Candlestick
    }

    public enum AxisType
    {
        Primary,
        Secondary
    }

    public enum AxisEnabled
    {
        Auto,
        True,
        False
    }

    public enum ChartDashStyle
    {
        NotSet,
        Dash,
        Dot
    }

    public enum GradientStyle
    {
        None,
        Center
    }

    public class CursorEventArgs : EventArgs { }
    public class ScrollBarEventArgs : EventArgs { }
    public class ViewEventArgs : EventArgs { }
}
