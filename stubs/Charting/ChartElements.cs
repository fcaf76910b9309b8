// Stand-in for the chart control of System.Windows.Forms.DataVisualization: the chart elements
// (series, points, areas, axes, legends) with only the members the project's files use.
// The Chart control that holds and paints them is in Chart.cs.
using System.Collections.ObjectModel;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType { Point, Line, FastLine }
    public enum MarkerStyle { None, Circle }
    public enum ChartColorPalette { None }
    public enum AxisType { Primary, Secondary }
    public enum ChartValueType { Auto, Double }
    public enum ChartElementType { Nothing, DataPoint }

    /// <summary>Base of every element that the chart finds by name.</summary>
    public abstract class ChartNamedElement
    {
        internal Chart Owner;
        public string Name { get; set; } = "";
        internal void Changed() { if (Owner != null) Owner.ElementChanged(); }
    }

    /// <summary>A list of named elements; adding one ties it to the chart, every change repaints the chart.</summary>
    public class ChartNamedElementCollection<T> : Collection<T> where T : ChartNamedElement
    {
        internal readonly Chart Owner;
        internal ChartNamedElementCollection(Chart owner) { Owner = owner; }

        public T this[string name]
        {
            get
            {
                for (int i = 0; i < Count; i++)
                    if (this[i].Name == name) return this[i];
                throw new ArgumentException("No chart element with the name '" + name + "'.");
            }
        }

        public T FindByName(string name)
        {
            for (int i = 0; i < Count; i++)
                if (this[i].Name == name) return this[i];
            return null;
        }

        protected override void InsertItem(int index, T item)
        {
            item.Owner = Owner;
            base.InsertItem(index, item);
            Owner?.ElementChanged();
        }
        protected override void SetItem(int index, T item)
        {
            item.Owner = Owner;
            base.SetItem(index, item);
            Owner?.ElementChanged();
        }
        protected override void RemoveItem(int index)
        {
            this[index].Owner = null;
            base.RemoveItem(index);
            Owner?.ElementChanged();
        }
        protected override void ClearItems()
        {
            foreach (T item in this) item.Owner = null;
            base.ClearItems();
            Owner?.ElementChanged();
        }
    }

    public class SeriesCollection : ChartNamedElementCollection<Series> { internal SeriesCollection(Chart owner) : base(owner) { } }
    public class ChartAreaCollection : ChartNamedElementCollection<ChartArea> { internal ChartAreaCollection(Chart owner) : base(owner) { } }
    public class LegendCollection : ChartNamedElementCollection<Legend> { internal LegendCollection(Chart owner) : base(owner) { } }

    public class DataPoint
    {
        public DataPoint() { YValues = new double[] { 0.0 }; }
        public DataPoint(double xValue, double yValue) { XValue = xValue; YValues = new double[] { yValue }; }
        public double XValue { get; set; }
        public double[] YValues { get; set; }
        /// <summary>An empty point is neither drawn nor counted for the axis scale; it breaks a line.</summary>
        public bool IsEmpty { get; set; }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        private readonly Series _series;
        internal DataPointCollection(Series series) { _series = series; }

        public int AddXY(double xValue, double yValue)
        {
            Add(new DataPoint(xValue, yValue));
            return Count - 1;
        }

        protected override void InsertItem(int index, DataPoint item) { base.InsertItem(index, item); _series.Changed(); }
        protected override void SetItem(int index, DataPoint item) { base.SetItem(index, item); _series.Changed(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); _series.Changed(); }
        protected override void ClearItems() { base.ClearItems(); _series.Changed(); }
    }

    public class Series : ChartNamedElement
    {
        private bool _enabled = true;
        private Color _color = Color.Empty;

        public Series() { Points = new DataPointCollection(this); }
        public Series(string name) : this() { Name = name; }

        public DataPointCollection Points { get; private set; }
        /// <summary>Name of the chart area the series is drawn in; empty = the first area.</summary>
        public string ChartArea { get; set; } = "";
        public string Legend { get; set; } = "";
        /// <summary>
        /// A new series is a line chart here, whereas the library defaults a new series to a column
        /// chart. In this stub only Color, Enabled and changes to Points repaint the chart; the
        /// library invalidates the chart on its other series properties as well.
        /// </summary>
        public SeriesChartType ChartType { get; set; } = SeriesChartType.Line;
        public Color Color { get { return _color; } set { _color = value; Changed(); } }
        public bool Enabled { get { return _enabled; } set { _enabled = value; Changed(); } }
        public bool IsVisibleInLegend { get; set; } = true;
        public bool IsXValueIndexed { get; set; }
        public int BorderWidth { get; set; } = 1;
        public Color MarkerColor { get; set; } = Color.Empty;
        public Color MarkerBorderColor { get; set; } = Color.Empty;
        public int MarkerSize { get; set; } = 5;
        public MarkerStyle MarkerStyle { get; set; } = MarkerStyle.None;
        public int MarkerStep { get; set; } = 1;
        public ChartColorPalette Palette { get; set; }
        public AxisType XAxisType { get; set; }
        public AxisType YAxisType { get; set; }
        public ChartValueType XValueType { get; set; }
        public ChartValueType YValueType { get; set; }
        public int YValuesPerPoint { get; set; } = 1;
        public object Tag { get; set; }
    }

    /// <summary>A position in percent: of the chart (ChartArea.Position) or of the area (InnerPlotPosition).
    /// Auto until one of the values is set.</summary>
    public class ElementPosition
    {
        private float _x, _y, _width, _height;
        private bool _auto = true;

        public bool Auto { get { return _auto; } set { _auto = value; } }
        public float X { get { return _x; } set { _x = value; _auto = false; } }
        public float Y { get { return _y; } set { _y = value; _auto = false; } }
        public float Width { get { return _width; } set { _width = value; _auto = false; } }
        public float Height { get { return _height; } set { _height = value; _auto = false; } }
        public float Right { get { return _x + _width; } }
        public float Bottom { get { return _y + _height; } }
    }

    public class LabelStyle
    {
        public string Format { get; set; } = "";
        public bool IsEndLabelVisible { get; set; } = true;
    }

    public class Axis
    {
        private readonly ChartArea _area;
        private readonly bool _isX;
        private double _minimum = double.NaN, _maximum = double.NaN;

        internal Axis(ChartArea area, bool isX) { _area = area; _isX = isX; }

        /// <summary>Set: fixed end of the scale. Unset (NaN): the scale follows the data.</summary>
        public double Minimum
        {
            get { double min, max; GetScale(out min, out max); return min; }
            set { _minimum = value; _area.Changed(); }
        }
        public double Maximum
        {
            get { double min, max; GetScale(out min, out max); return max; }
            set { _maximum = value; _area.Changed(); }
        }
        public bool IsStartedFromZero { get; set; } = true;
        public LabelStyle LabelStyle { get; } = new LabelStyle();

        /// <summary>The axis value at a pixel of the chart control, from the plot area of the last layout.</summary>
        public double PixelPositionToValue(double position)
        {
            double min, max; GetScale(out min, out max);
            RectangleF plot = _area.PlotRectangle();
            if (_isX)
                return plot.Width <= 0 ? min : min + (position - plot.Left) / plot.Width * (max - min);
            return plot.Height <= 0 ? min : max - (position - plot.Top) / plot.Height * (max - min);
        }

        /// <summary>The pixel of the chart control at which a value is painted.</summary>
        public double ValueToPixelPosition(double axisValue)
        {
            double min, max; GetScale(out min, out max);
            RectangleF plot = _area.PlotRectangle();
            double rel = (max > min) ? (axisValue - min) / (max - min) : 0.0;
            return _isX ? plot.Left + rel * plot.Width : plot.Bottom - rel * plot.Height;
        }

        /// <summary>The shown range: the set ends, the missing ones from the enabled, non-empty points of the area.</summary>
        internal void GetScale(out double min, out double max)
        {
            min = _minimum; max = _maximum;
            if (!double.IsNaN(min) && !double.IsNaN(max)) return;
            double dMin = double.MaxValue, dMax = double.MinValue;
            foreach (Series s in _area.SeriesOfArea())
            {
                DataPointCollection pts = s.Points;
                for (int j = 0; j < pts.Count; j++)
                {
                    DataPoint p = pts[j];
                    if (p == null || p.IsEmpty) continue;
                    double v = _isX ? (s.IsXValueIndexed ? j + 1 : p.XValue) : p.YValues[0];
                    if (double.IsNaN(v) || double.IsInfinity(v)) continue;
                    if (v < dMin) dMin = v;
                    if (v > dMax) dMax = v;
                }
            }
            if (dMin > dMax) { dMin = 0.0; dMax = 1.0; }
            if (IsStartedFromZero) { if (dMin > 0.0) dMin = 0.0; if (dMax < 0.0) dMax = 0.0; }
            if (dMax == dMin) { dMin -= 1.0; dMax += 1.0; }
            else { double pad = 0.05 * (dMax - dMin); if (!(IsStartedFromZero && dMin == 0.0)) dMin -= pad; dMax += pad; }
            if (double.IsNaN(min)) min = double.IsNaN(max) ? dMin : Math.Min(dMin, max - 1.0);
            if (double.IsNaN(max)) max = Math.Max(dMax, min + 1.0);
        }
    }

    public class ChartArea : ChartNamedElement
    {
        public ChartArea() { AxisX = new Axis(this, true); AxisY = new Axis(this, false); }
        public ChartArea(string name) : this() { Name = name; }

        public Axis AxisX { get; private set; }
        public Axis AxisY { get; private set; }
        public ElementPosition Position { get; } = new ElementPosition();
        public ElementPosition InnerPlotPosition { get; } = new ElementPosition();

        /// <summary>The scale is worked out from the data whenever it is read; this only repaints.</summary>
        public void RecalculateAxesScale() { Changed(); }

        internal System.Collections.Generic.IEnumerable<Series> SeriesOfArea()
        {
            if (Owner == null) yield break;
            SeriesCollection all = Owner.Series;
            for (int i = 0; i < all.Count; i++)
            {
                Series s = all[i];
                if (s != null && s.Enabled && Owner.AreaOf(s) == this) yield return s;
            }
        }

        internal RectangleF PlotRectangle() { return Owner == null ? RectangleF.Empty : Owner.PlotRectangle(this); }
    }

    public class Legend : ChartNamedElement
    {
        public Legend() { }
        public Legend(string name) { Name = name; }
        public bool Enabled { get; set; } = true;
    }

    public class HitTestResult
    {
        public ChartElementType ChartElementType { get; internal set; }
        public Series Series { get; internal set; }
        public ChartArea ChartArea { get; internal set; }
        public int PointIndex { get; internal set; } = -1;
        public object Object { get; internal set; }
    }
}
