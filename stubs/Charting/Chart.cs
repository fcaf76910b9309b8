// Stand-in for the chart control of System.Windows.Forms.DataVisualization: a Chart control that holds
// its chart areas, series and legends as the code sets them and paints each series plainly
// (lines or points scaled to the axes of its area; set axis ends are kept, missing ones follow the data).
// Hit tests and pixel/value conversions use the same layout as the painting.
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Chart : Control, ISupportInitialize
    {
        private static readonly Color[] DefaultColors = { Color.SteelBlue, Color.DarkOrange, Color.ForestGreen, Color.Firebrick, Color.MediumPurple, Color.SaddleBrown };
        private volatile bool _invalidatePending;

        public Chart()
        {
            Series = new SeriesCollection(this);
            ChartAreas = new ChartAreaCollection(this);
            Legends = new LegendCollection(this);
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = Color.White;
        }

        public SeriesCollection Series { get; private set; }
        public ChartAreaCollection ChartAreas { get; private set; }
        public LegendCollection Legends { get; private set; }

        public void BeginInit() { }
        public void EndInit() { ElementChanged(); }

        /// <summary>Repaint once after any number of changes; changes from other threads are passed to the UI thread.</summary>
        internal void ElementChanged()
        {
            if (_invalidatePending || !IsHandleCreated || IsDisposed) return;
            _invalidatePending = true;
            try
            {
                if (InvokeRequired) BeginInvoke((MethodInvoker)Invalidate);
                else Invalidate();
            }
            catch (InvalidOperationException) { _invalidatePending = false; }
        }

        internal ChartArea AreaOf(Series series)
        {
            if (ChartAreas.Count == 0) return null;
            return ChartAreas.FindByName(series.ChartArea) ?? ChartAreas[0];
        }

        private bool LegendShown()
        {
            bool enabled = false;
            foreach (Legend l in Legends) enabled |= l.Enabled;
            if (!enabled) return false;
            foreach (Series s in Series) if (s.IsVisibleInLegend && s.Enabled) return true;
            return false;
        }

        /// <summary>Rectangle of an area in pixels: its Position (percent of the chart), or a share of the free space.</summary>
        internal RectangleF AreaRectangle(ChartArea area)
        {
            float width = ClientSize.Width - (LegendShown() ? 130f : 0f);
            float height = ClientSize.Height;
            if (!area.Position.Auto)
                return new RectangleF(area.Position.X * ClientSize.Width / 100f, area.Position.Y * ClientSize.Height / 100f,
                                      area.Position.Width * ClientSize.Width / 100f, area.Position.Height * ClientSize.Height / 100f);
            int index = ChartAreas.IndexOf(area), count = Math.Max(1, ChartAreas.Count);
            return new RectangleF(0f, height * index / count, width, height / count);
        }

        /// <summary>Rectangle of the plot (inside the axes) of an area in pixels: InnerPlotPosition (percent of the area) or room for the labels.</summary>
        internal RectangleF PlotRectangle(ChartArea area)
        {
            RectangleF a = AreaRectangle(area);
            if (!area.InnerPlotPosition.Auto)
                return new RectangleF(a.X + area.InnerPlotPosition.X * a.Width / 100f, a.Y + area.InnerPlotPosition.Y * a.Height / 100f,
                                      area.InnerPlotPosition.Width * a.Width / 100f, area.InnerPlotPosition.Height * a.Height / 100f);
            // The plot leaves fixed margins here (60 pixels left, 8 top, 12 right, 22 below),
            // whereas the library measures its axis labels and titles to size them.
            return new RectangleF(a.X + 60f, a.Y + 8f, Math.Max(1f, a.Width - 72f), Math.Max(1f, a.Height - 30f));
        }

        private static float Clamp(double pixel) { return (float)Math.Max(-100000.0, Math.Min(100000.0, pixel)); }

        private Color SeriesColor(Series s)
        {
            // Series without a color cycle through six fixed colors in this stub. The library
            // picks them from its Palette property instead.
            return s.Color.IsEmpty ? DefaultColors[Math.Max(0, Series.IndexOf(s)) % DefaultColors.Length] : s.Color;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            _invalidatePending = false;
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            for (int i = 0; i < ChartAreas.Count; i++)
                PaintArea(g, ChartAreas[i]);
            if (LegendShown())
                PaintLegend(g);
            base.OnPaint(e);
        }

        private void PaintArea(Graphics g, ChartArea area)
        {
            RectangleF plot = PlotRectangle(area);
            if (plot.Width < 1f || plot.Height < 1f) return;
            double xMin, xMax, yMin, yMax;
            area.AxisX.GetScale(out xMin, out xMax);
            area.AxisY.GetScale(out yMin, out yMax);
            using (Pen grid = new Pen(Color.Gainsboro))
            {
                // The grid always has five intervals per axis here, while the library chooses its
                // intervals from the axis range.
                for (int t = 0; t <= 5; t++)
                {
                    float x = plot.Left + plot.Width * t / 5f, y = plot.Bottom - plot.Height * t / 5f;
                    g.DrawLine(grid, x, plot.Top, x, plot.Bottom);
                    g.DrawLine(grid, plot.Left, y, plot.Right, y);
                    bool end = t == 0 || t == 5;
                    if (!end || area.AxisX.LabelStyle.IsEndLabelVisible)
                        TextRenderer.DrawText(g, Label(area.AxisX, xMin + (xMax - xMin) * t / 5.0), Font, new Point((int)x - 30, (int)plot.Bottom + 3), ForeColor);
                    if (!end || area.AxisY.LabelStyle.IsEndLabelVisible)
                        TextRenderer.DrawText(g, Label(area.AxisY, yMin + (yMax - yMin) * t / 5.0), Font, new Rectangle((int)plot.Left - 60, (int)y - 8, 57, 16), ForeColor, TextFormatFlags.Right);
                }
            }
            g.DrawRectangle(Pens.Black, plot.X, plot.Y, plot.Width, plot.Height);

            GraphicsState state = g.Save();
            g.SetClip(plot);
            foreach (Series s in area.SeriesOfArea())
            {
                Color color = SeriesColor(s);
                // Every chart type other than Point is painted as a line in this stub, unlike the
                // library, which draws columns, bars, areas and its other types as their own
                // shapes.
                bool asPoints = s.ChartType == SeriesChartType.Point;
                using (Pen pen = new Pen(color, Math.Max(1, s.BorderWidth)))
                using (SolidBrush marker = new SolidBrush(s.MarkerColor.IsEmpty ? color : s.MarkerColor))
                {
                    PointF? last = null;
                    DataPointCollection pts = s.Points;
                    for (int j = 0; j < pts.Count; j++)
                    {
                        DataPoint p = pts[j];
                        if (p == null || p.IsEmpty) { last = null; continue; }
                        PointF q = new PointF(Clamp(area.AxisX.ValueToPixelPosition(s.IsXValueIndexed ? j + 1 : p.XValue)), Clamp(area.AxisY.ValueToPixelPosition(p.YValues[0])));
                        if (!asPoints && last.HasValue)
                            g.DrawLine(pen, last.Value, q);
                        if (asPoints || (s.MarkerStyle != MarkerStyle.None && j % Math.Max(1, s.MarkerStep) == 0))
                        {
                            float size = asPoints ? Math.Max(2, Math.Max(s.MarkerSize, s.BorderWidth)) : Math.Max(2, s.MarkerSize);
                            g.FillEllipse(marker, q.X - size / 2f, q.Y - size / 2f, size, size);
                        }
                        last = q;
                    }
                }
            }
            g.Restore(state);
        }

        private static string Label(Axis axis, double value)
        {
            return string.IsNullOrEmpty(axis.LabelStyle.Format) ? value.ToString("0.###") : value.ToString(axis.LabelStyle.Format);
        }

        private void PaintLegend(Graphics g)
        {
            int y = 8, x = ClientSize.Width - 125;
            foreach (Series s in Series)
            {
                if (!s.IsVisibleInLegend || !s.Enabled) continue;
                using (Pen pen = new Pen(SeriesColor(s), 3))
                    g.DrawLine(pen, x, y + 8, x + 16, y + 8);
                TextRenderer.DrawText(g, s.Name, Font, new Rectangle(x + 20, y, 105, 16), ForeColor, TextFormatFlags.EndEllipsis);
                y += 18;
            }
        }

        /// <summary>The data point painted nearest to the pixel (within its marker or 5 pixels), or Nothing.</summary>
        public HitTestResult[] HitTest(int x, int y, bool ignoreTransparent, params ChartElementType[] requestedElement)
        {
            // Only data points are found here and a single result is returned, whereas the library
            // also hits axes, legends, titles and other elements.
            HitTestResult best = new HitTestResult { ChartElementType = ChartElementType.Nothing };
            if (requestedElement != null && requestedElement.Length > 0 && Array.IndexOf(requestedElement, ChartElementType.DataPoint) < 0)
                return new[] { best };
            double bestDist = double.MaxValue;
            foreach (ChartArea area in ChartAreas)
            {
                if (!PlotRectangle(area).Contains(x, y)) continue;
                foreach (Series s in area.SeriesOfArea())
                {
                    if (ignoreTransparent && (s.Color == Color.Transparent)) continue;
                    double reach = Math.Max(5.0, Math.Max(s.MarkerSize, s.BorderWidth) / 2.0 + 1.0);
                    for (int j = 0; j < s.Points.Count; j++)
                    {
                        DataPoint p = s.Points[j];
                        if (p == null || p.IsEmpty) continue;
                        double dx = area.AxisX.ValueToPixelPosition(s.IsXValueIndexed ? j + 1 : p.XValue) - x;
                        double dy = area.AxisY.ValueToPixelPosition(p.YValues[0]) - y;
                        double dist = Math.Sqrt(dx * dx + dy * dy);
                        if (dist <= reach && dist < bestDist)
                        {
                            bestDist = dist;
                            best = new HitTestResult { ChartElementType = ChartElementType.DataPoint, Series = s, ChartArea = area, PointIndex = j, Object = p };
                        }
                    }
                }
            }
            return new[] { best };
        }
    }
}
