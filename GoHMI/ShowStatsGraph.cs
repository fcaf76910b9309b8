using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace GoHMI
{
    /// <summary>
    /// Trend chart of the statistics of one or more measurements. Per MeasID it shows the single
    /// values (stat line) and, as horizontal lines over the shown frames, the average, average
    /// +/- standard deviation, minimum, maximum and the two limits. RunStats feeds it through
    /// NewDataMessage from its calculation thread; the chart is changed on the UI thread.
    /// </summary>
    public class ShowStatsGraph : UserControl
    {
        #region member variables
        /// <summary>
        /// The series of one MeasID. The index of a channel in _channels is the index in MeasIDs
        /// and AvailLimits.
        /// </summary>
        private class StatChannel
        {
            public Series Stat, Average, StdDevUp, StdDevDown, Min, Max, LimitMin, LimitMax;
            public int MaxPointCount = 1000;
            public double LimitMinValue, LimitMaxValue;
            public double LastAverage = double.NaN, LastStdDev = double.NaN, LastMin = double.NaN, LastMax = double.NaN;
        }

        private Chart _chart;
        private ChartArea _chartArea;
        private Legend _legend;
        private List<int> _measIDs = new List<int>();
        private List<bool> _availLimits = new List<bool>();
        private List<StatChannel> _channels = new List<StatChannel>();
        #endregion

        #region properties
        public List<int> MeasIDs { get => _measIDs; }
        /// <summary>Index-parallel to MeasIDs: true where the limit lines of AddStat were requested.</summary>
        public List<bool> AvailLimits { get => _availLimits; }

        public bool ShowLegend
        {
            get { return _legend.Enabled; }
            set { _legend.Enabled = value; _chart.Invalidate(); }
        }
        #endregion

        #region constructors
        public ShowStatsGraph()
        {
            _chartArea = new ChartArea("ChartArea1");
            _chartArea.AxisX.IsStartedFromZero = false;
            _chartArea.AxisY.IsStartedFromZero = false;
            _chartArea.AxisX.LabelStyle.Format = "0";
            _legend = new Legend("Legend1");
            _chart = new Chart();
            _chart.Dock = DockStyle.Fill;
            _chart.Name = "chartStats";
            _chart.ChartAreas.Add(_chartArea);
            _chart.Legends.Add(_legend);
            this.Controls.Add(_chart);
            this.Name = "ShowStatsGraph";
            this.Size = new Size(400, 250);
        }

        /// <summary>A graph placed into parent with the given dock style (RunStats.AddShowStatsGraph).</summary>
        public ShowStatsGraph(Control parent, DockStyle dock) : this()
        {
            this.Dock = dock;
            if (parent != null) { parent.Controls.Add(this); }
        }
        #endregion

        #region member functions
        /// <summary>Runs the action on the UI thread once a window exists, else at once.</summary>
        private void RunOnUI(Action action)
        {
            if (IsDisposed) { return; }
            if (InvokeRequired) { BeginInvoke(action); }
            else { action(); }
        }

        private Series NewSeries(string name, Color color, int width, bool enabled)
        {
            Series series = new Series(name);
            series.ChartArea = _chartArea.Name;
            series.Legend = _legend.Name;
            series.ChartType = SeriesChartType.Line;
            series.Color = color;
            series.BorderWidth = width;
            series.Enabled = enabled;
            _chart.Series.Add(series);
            return series;
        }

        /// <summary>
        /// Adds the series of one measurement. The four flags switch the average, std-dev, minimum
        /// and maximum lines, availLimits the two limit lines. A MeasID that is already shown is
        /// refused.
        /// </summary>
        public bool AddStat(int measID, bool showAverage, bool showStdDev, bool showMin, bool showMax, bool availLimits, double limitMin, double limitMax)
        {
            if (_measIDs.Contains(measID)) { return false; }
            StatChannel ch = new StatChannel();
            string id = " ID " + measID.ToString();
            ch.Stat = NewSeries("Values" + id, Color.Black, 1, true);
            ch.Average = NewSeries("Average" + id, Color.Blue, 1, showAverage);
            ch.StdDevUp = NewSeries("Average + std dev" + id, Color.Green, 1, showStdDev);
            ch.StdDevDown = NewSeries("Average - std dev" + id, Color.Green, 1, showStdDev);
            ch.Min = NewSeries("Minimum" + id, Color.Orange, 1, showMin);
            ch.Max = NewSeries("Maximum" + id, Color.Orange, 1, showMax);
            ch.LimitMin = NewSeries("Minimum limit" + id, Color.Red, 1, availLimits);
            ch.LimitMax = NewSeries("Maximum limit" + id, Color.Red, 1, availLimits);
            ch.LimitMinValue = limitMin;
            ch.LimitMaxValue = limitMax;
            _channels.Add(ch);
            _measIDs.Add(measID);
            _availLimits.Add(availLimits);
            return true;
        }

        public void DeleteStats()
        {
            _chart.Series.Clear();
            _channels.Clear();
            _measIDs.Clear();
            _availLimits.Clear();
        }

        /// <summary>Removes all shown values; the measurements and their styling stay.</summary>
        public void ClearData()
        {
            RunOnUI(() =>
            {
                foreach (StatChannel ch in _channels)
                {
                    foreach (Series s in AllSeries(ch)) { s.Points.Clear(); }
                    ch.LastAverage = ch.LastStdDev = ch.LastMin = ch.LastMax = double.NaN;
                }
            });
        }

        private static Series[] AllSeries(StatChannel ch)
        {
            return new Series[] { ch.Stat, ch.Average, ch.StdDevUp, ch.StdDevDown, ch.Min, ch.Max, ch.LimitMin, ch.LimitMax };
        }

        private StatChannel Channel(int measID)
        {
            int index = _measIDs.IndexOf(measID);
            return index < 0 ? null : _channels[index];
        }

        public void SetStatColor(int measID, Color color) { StatChannel ch = Channel(measID); if (ch != null) { ch.Stat.Color = color; } }
        public void SetAverageColor(int measID, Color color) { StatChannel ch = Channel(measID); if (ch != null) { ch.Average.Color = color; } }
        public void SetStdDevColor(int measID, Color color) { StatChannel ch = Channel(measID); if (ch != null) { ch.StdDevUp.Color = color; ch.StdDevDown.Color = color; } }
        public void SetMinColor(int measID, Color color) { StatChannel ch = Channel(measID); if (ch != null) { ch.Min.Color = color; } }
        public void SetMaxColor(int measID, Color color) { StatChannel ch = Channel(measID); if (ch != null) { ch.Max.Color = color; } }
        public void SetLimitColor(int measID, Color color) { StatChannel ch = Channel(measID); if (ch != null) { ch.LimitMin.Color = color; ch.LimitMax.Color = color; } }

        public void SetStatLineSize(int measID, int size) { StatChannel ch = Channel(measID); if (ch != null) { ch.Stat.BorderWidth = size; } }
        public void SetAverageLineSize(int measID, int size) { StatChannel ch = Channel(measID); if (ch != null) { ch.Average.BorderWidth = size; } }
        public void SetStdDevLineSize(int measID, int size) { StatChannel ch = Channel(measID); if (ch != null) { ch.StdDevUp.BorderWidth = size; ch.StdDevDown.BorderWidth = size; } }
        public void SetMinLineSize(int measID, int size) { StatChannel ch = Channel(measID); if (ch != null) { ch.Min.BorderWidth = size; } }
        public void SetMaxLineSize(int measID, int size) { StatChannel ch = Channel(measID); if (ch != null) { ch.Max.BorderWidth = size; } }
        public void SetLimitLineSize(int measID, int size) { StatChannel ch = Channel(measID); if (ch != null) { ch.LimitMin.BorderWidth = size; ch.LimitMax.BorderWidth = size; } }

        /// <summary>The stat line shows a marker of this size on each value.</summary>
        public void SetStatMarkerSize(int measID, int size)
        {
            StatChannel ch = Channel(measID);
            if (ch != null) { ch.Stat.MarkerSize = size; ch.Stat.MarkerStyle = size > 0 ? MarkerStyle.Circle : MarkerStyle.None; }
        }

        public void SetStatSeriesType(int measID, SeriesChartType type) { StatChannel ch = Channel(measID); if (ch != null) { ch.Stat.ChartType = type; } }

        /// <summary>The stat line keeps only the newest count values.</summary>
        public void SetMaxPointCountStatsLine(int measID, int count) { StatChannel ch = Channel(measID); if (ch != null && count > 0) { ch.MaxPointCount = count; } }

        public void ShowHideLimits(int measID, bool show) { StatChannel ch = Channel(measID); if (ch != null) { ch.LimitMin.Enabled = show; ch.LimitMax.Enabled = show; } }
        public void ShowHideMin(int measID, bool show) { StatChannel ch = Channel(measID); if (ch != null) { ch.Min.Enabled = show; } }
        public void ShowHideMax(int measID, bool show) { StatChannel ch = Channel(measID); if (ch != null) { ch.Max.Enabled = show; } }
        public void ShowHideAverage(int measID, bool show) { StatChannel ch = Channel(measID); if (ch != null) { ch.Average.Enabled = show; } }
        public void ShowHideStdDev(int measID, bool show) { StatChannel ch = Channel(measID); if (ch != null) { ch.StdDevUp.Enabled = show; ch.StdDevDown.Enabled = show; } }

        /// <summary>New decision limits of the sensor for measID.</summary>
        public void UpdateGocatorLimits(int measID, double min, double max)
        {
            RunOnUI(() =>
            {
                StatChannel ch = Channel(measID);
                if (ch == null) { return; }
                ch.LimitMinValue = min;
                ch.LimitMaxValue = max;
                UpdateLines(ch);
            });
        }

        /// <summary>
        /// Appends the new single values (X = frame index) of every shown MeasID and moves the
        /// average, std-dev, min and max lines to the new results. Called on RunStats' thread.
        /// </summary>
        public void NewDataMessage(StatsData_Message data)
        {
            if (data == null) { return; }
            RunOnUI(() =>
            {
                for (int c = 0; c < _channels.Count; c++)
                {
                    int k = data.MeasIDs.IndexOf(_measIDs[c]);
                    if (k < 0 || k >= data.Values.Count) { continue; }
                    StatChannel ch = _channels[c];
                    List<double> values = data.Values[k];
                    for (int i = 0; i < values.Count && i < data.FrameIndezes.Count; i++)
                    {
                        int p = ch.Stat.Points.AddXY(data.FrameIndezes[i], ToolFunc.GetSafeChartDoubleValue(values[i]));
                        if (double.IsNaN(values[i])) { ch.Stat.Points[p].IsEmpty = true; }
                    }
                    while (ch.Stat.Points.Count > ch.MaxPointCount) { ch.Stat.Points.RemoveAt(0); }
                    ch.LastAverage = data.Averages[k];
                    ch.LastMin = k < data.Mins.Count ? data.Mins[k] : double.NaN;
                    ch.LastMax = k < data.Maxs.Count ? data.Maxs[k] : double.NaN;
                    ch.LastStdDev = k < data.StdDevs.Count ? data.StdDevs[k] : double.NaN;
                    UpdateLines(ch);
                }
            });
        }

        /// <summary>Draws each horizontal line from the first to the last shown frame.</summary>
        private void UpdateLines(StatChannel ch)
        {
            if (ch.Stat.Points.Count == 0) { return; }
            double x0 = ch.Stat.Points[0].XValue;
            double x1 = ch.Stat.Points[ch.Stat.Points.Count - 1].XValue;
            SetLine(ch.Average, x0, x1, ch.LastAverage);
            SetLine(ch.StdDevUp, x0, x1, ch.LastAverage + ch.LastStdDev);
            SetLine(ch.StdDevDown, x0, x1, ch.LastAverage - ch.LastStdDev);
            SetLine(ch.Min, x0, x1, ch.LastMin);
            SetLine(ch.Max, x0, x1, ch.LastMax);
            SetLine(ch.LimitMin, x0, x1, ch.LimitMinValue);
            SetLine(ch.LimitMax, x0, x1, ch.LimitMaxValue);
        }

        private static void SetLine(Series series, double x0, double x1, double y)
        {
            series.Points.Clear();
            if (double.IsNaN(y) || double.IsInfinity(y)) { return; }
            series.Points.AddXY(x0, y);
            series.Points.AddXY(x1, y);
        }
        #endregion
    }
}
