/*
 * Checks RunStats end to end: frames go in through the message handler, and the statistics are
 * read back from its table, a stats label, a trend graph, XML and CSV files. Each test gets a
 * fresh RunStats from the constructor, holding a stat for measurement 7 with limits 1.0 to 3.0, a
 * table panel, a trend graph and an average label; Dispose removes them together with the scratch
 * directory. Post numbers frames from 1 and stamps each with 1000 times its number. Results show
 * up later, not when Post returns, so every check first polls with WaitFor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using GoHMI;
using GoHMI.MessageHandler_Data;
using GoHMI.MyFrameData;
using GoHMI.MyJobData;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Run statistics as the programs build them: AttachStat for a job's measurement with its decision
    /// limits, CreateShowStats, a stats label and a trend graph. Frames come from the sensor stand-in,
    /// or are posted to the message handler as the sensor posts them. The library's singletons are the
    /// "Sensor" collection's (SensorLinkFixture).
    /// </summary>
    [Collection("Sensor")]
    public class RunStatsTests : IDisposable
    {
        readonly SensorLinkFixture fx;
        readonly RunStats _stats = new RunStats();
        readonly Panel _panel = new Panel();
        readonly ShowStatsGraph _graph = new ShowStatsGraph();
        readonly Label_ShowLastStatsValue _label = new Label_ShowLastStatsValue();
        readonly string _dir = TestTools.NewScratchDir();
        /// <summary>
        /// Number of the next frame; goes up by one for each posted frame during a test.
        /// </summary>
        ulong _frame = 1;

        public RunStatsTests(SensorLinkFixture fixture)
        {
            fx = fixture;
            // Stat for measurement 7 with user limits 1.0 and 3.0; measurement 8 in each frame has
            // no stat.
            Assert.True(_stats.AttachStat("Tool Meas", 7, true, true, false, 1.0, 3.0));
            _stats.CreateShowStats(_panel, DockStyle.Fill);
            _stats.AddShowStatsGraph(_graph);
            // The graph needs a stat of its own for ID 7, with the same limits.
            Assert.True(_graph.AddStat(7, true, true, true, true, true, 1.0, 3.0));
            _label.MeasID = 7;
            _label.StatType = Types.StatsLabelType.slt_Average;
            // Once registered, the label shows measurement 7's average; tests switch its StatType
            // later.
            Assert.True(_stats.AddStatsLabel(_label));
        }

        public void Dispose()
        {
            _stats.Dispose();
            _panel.Dispose();
            _graph.Dispose();
            // IOException is caught so a file still held open does not fail the teardown.
            try { Directory.Delete(_dir, true); } catch (IOException) { }
        }

        /// <summary>One frame per value with meas 7 (NaN = decision code 1, invalid) and meas 8.</summary>
        void Post(params double[] values)
        {
            foreach (double v in values)
            {
                var frame = new FrameData();
                frame.SetStamp(new FrameStampData(1, _frame, 0, 0, _frame * 1000));
                frame.AttachMeasurement(new FrameMeasurementData(7, v, !double.IsNaN(v), double.IsNaN(v) ? 1 : 0));
                frame.AttachMeasurement(new FrameMeasurementData(8, 100.0, true, 0));
                // Frames go to the handler as received data, the way the sensor's frames arrive.
                fx.MH.OnOnData_Receive(this, new FrameData_EventArgs(4711, frame));
                _frame++;
            }
        }

        /// <summary>
        /// The first row of the grid that CreateShowStats put inside _panel's first child.
        /// </summary>
        DataGridViewRow Row => ((DataGridView)_panel.Controls[0].Controls[0]).Rows[0];
        string Cell(int column) => (string)Row.Cells[column].Value;
        /// <summary>
        /// Series are named after the stat's ID, e.g. "Average ID 7".
        /// </summary>
        DataPointCollection GraphPoints(string series) => ((Chart)_graph.Controls[0]).Series[series + " ID 7"].Points;

        sealed class Tolerance : IEqualityComparer<double>
        {
            readonly double _eps;
            public Tolerance(double eps) { _eps = eps; }
            public bool Equals(double a, double b) => Math.Abs(a - b) <= _eps;
            /// <summary>
            /// Equal values may differ by up to eps, so every value gets the same hash and only
            /// Equals decides.
            /// </summary>
            public int GetHashCode(double d) => 0;
        }

        /// <summary>
        /// Sleeps between checks without pumping messages and fails after ten seconds.
        /// </summary>
        static void WaitFor(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Thread.Sleep(50);
            }
        }

        [Fact]
        public void StatsOfTheJobsOutputMeasurementsFollowTheSensorFrames()
        {
            fx.Load("profile.job");
            Job job = null;
            Assert.True(Sensor.Instance.GetCurrentJobConfig(ref job));
            var limits = new Dictionary<int, double[]>();
            using (var stats = new RunStats())
            using (var panel = new Panel())
            {
                for (int t = 0; t < job.ToolCount; t++)
                    for (int m = 0; m < job.GetTool(t).MeasurementCount; m++)
                    {
                        Measurement meas = job.GetTool(t).GetMeasurement(m);
                        // Only measurements that are both enabled and output get a stat, so only
                        // these become rows.
                        if (!meas.MeasEnabled || !meas.OutputEnabled) continue;
                        Assert.True(stats.AttachStat("", meas.ID, true, true, false, meas.DecisionMin, meas.DecisionMax));
                        limits[meas.ID] = new[] { meas.DecisionMin, meas.DecisionMax };
                    }
                stats.CreateShowStats(panel, DockStyle.Fill);
                fx.Clear();
                var frames = new List<FrameData>();
                for (int i = 0; i < 6; i++)
                {
                    // Each snapshot yields one frame; the frame and then the snapshot's end are
                    // awaited before the next, six in all.
                    fx.MH.OnStartSnapshot_Receive(this, new SensorSerial_EventArgs(SensorLinkFixture.Serial));
                    frames.Add(fx.Wait<FrameData_EventArgs>("Frame").Data);
                    fx.Wait<SensorSerial_EventArgs>("Snapshot");
                }

                var rows = ((DataGridView)panel.Controls[0].Controls[0]).Rows.Cast<DataGridViewRow>().ToList();
                // Column 9 is the frame count; it reads "6" once all frames are in.
                WaitFor(() => rows.All(r => (string)r.Cells[9].Value == "6"));
                // Rows come in attach order, here IDs 10, 11 and 13.
                Assert.Equal(new[] { 10, 11, 13 }, rows.Select(r => int.Parse((string)r.Cells[1].Value)));
                foreach (DataGridViewRow row in rows)
                {
                    int id = int.Parse((string)row.Cells[1].Value);
                    double[] v = frames.Select(f => Enumerable.Range(0, f.MeasurementCount).Select(f.GetMeasurement).Single(m => m.ID == id))
                                       .Where(m => m.DecisionCode == 0).Select(m => m.Value).ToArray();
                    // Sample standard deviation, divided by n - 1.
                    double avg = v.Average(), std = Math.Sqrt(v.Sum(x => (x - avg) * (x - avg)) / (v.Length - 1));
                    int pass = v.Count(x => x >= limits[id][0] && x <= limits[id][1]);
                    Func<int, double> num = c => double.Parse((string)row.Cells[c].Value);
                    // Columns 4 to 8 hold average, minimum, maximum, range and std dev as text, so
                    // they are compared within 1e-3.
                    Assert.Equal(new[] { avg, v.Min(), v.Max(), v.Max() - v.Min(), std }, Enumerable.Range(4, 5).Select(num), new Tolerance(1e-3));
                    // Columns 10, 13, 14 and 16: valid count, values inside the limits (bounds
                    // included), the rest, and the frames without a valid value.
                    Assert.Equal(new double[] { v.Length, pass, v.Length - pass, 6 - v.Length }, new[] { 10, 13, 14, 16 }.Select(num));
                }
            }
        }

        [Fact]
        public void LabelAndTrendGraphShowTheStats()
        {
            Post(1.0, 2.0, 6.0);
            // For 1, 2 and 6 the average is 3, and the std dev is sqrt((4 + 1 + 9) / 2) = sqrt(7).
            WaitFor(() => _label.LastValue == 3.0 && GraphPoints("Values").Count == 3);
            Assert.Equal(new[] { 1.0, 2.0, 6.0 }, GraphPoints("Values").Select(p => p.YValues[0]));
            // X values are the frame numbers 1, 2 and 3.
            Assert.Equal(new[] { 1.0, 2.0, 3.0 }, GraphPoints("Values").Select(p => p.XValue));
            Assert.All(GraphPoints("Average"), p => Assert.Equal(3.0, p.YValues[0]));
            Assert.Equal(3.0 + Math.Sqrt(7.0), GraphPoints("Average + std dev")[0].YValues[0], 9);
            // Minimum, maximum and limit series are drawn at their current values, so point 1
            // already shows the maximum 6.0.
            Assert.Equal(new[] { 1.0, 6.0, 1.0, 3.0 }, new[] { "Minimum", "Maximum", "Minimum limit", "Maximum limit" }.Select(s => GraphPoints(s)[1].YValues[0]));

            _label.StatType = Types.StatsLabelType.slt_FailCount;
            // With 0.5 added, 6 and 0.5 lie outside 1.0 to 3.0, so the fail count becomes 2.
            Post(0.5);
            WaitFor(() => _label.LastValue == 2.0 && GraphPoints("Values").Count == 4);

            // a lower cap on the stored frames: the graph goes on with the next frame
            int min = Constants.Min_MaxValueCount;
            // Lowering the shared static floor lets 2 be accepted; finally restores it for later
            // tests.
            Constants.Min_MaxValueCount = 1;
            try { Assert.True(_stats.SetMaxValueCount(2)); }
            finally { Constants.Min_MaxValueCount = min; }
            Post(4.0);
            // Even with only two frames kept, the graph gains a fifth point.
            WaitFor(() => GraphPoints("Values").Count == 5);
            Assert.Equal(4.0, GraphPoints("Values")[4].YValues[0]);
        }

        [Fact]
        public void ConfigSavedToXmlLoadsBackAndABrokenFileIsRefused()
        {
            // A second stat without limits (lc_None).
            Assert.True(_stats.AttachStat("Second", 9, false, false, false, 0.0, 0.0));
            string file = Path.Combine(_dir, "RunStats_MyTestConfig.xml");
            Assert.True(_stats.WriteToXMLFile(file));

            using (var loaded = new RunStats())
            {
                Assert.True(loaded.ReadFromXMLFile(file));
                Assert.Equal(2, loaded.StatsCount);
                StatsConfigItem first = loaded.GetStat(0), second = loaded.GetStat(1);
                Assert.Equal(("Tool Meas", 7, Types.LimitConfig.lc_UserValues, 1.0, 3.0, true, true), (first.Name, first.MeasID, first.LimitType, first.UserLimitMin, first.UserLimitMax, first.CalcStdDev, first.CalcFail));
                Assert.Equal(("Second", 9, Types.LimitConfig.lc_None, false), (second.Name, second.MeasID, second.LimitType, second.CalcStdDev));

                // Doubling the field separator makes the file unreadable: loading returns false
                // and leaves no stats.
                File.WriteAllText(file, File.ReadAllText(file).Replace("<FieldSeparator>;</FieldSeparator>", "<FieldSeparator>;;</FieldSeparator>"));
                Assert.False(loaded.ReadFromXMLFile(file));
                Assert.Equal(0, loaded.StatsCount);
            }
        }

        [Fact]
        public void TotalsAndSingleValuesAreSavedToCsvAndAppended()
        {
            string totals = Path.Combine(_dir, "totals.csv"), singles = Path.Combine(_dir, "singles.csv");
            // Fails while no values are stored.
            Assert.False(_stats.SaveSingleValues_CSV(singles));
            Post(1.0, double.NaN, 4.0);
            // The NaN frame also counts: column 9 reaches "3".
            WaitFor(() => Cell(9) == "3");
            Assert.True(_stats.SaveStatResults_CSV(totals));
            // Saved twice: the second save appends its own header after two empty lines.
            Assert.True(_stats.SaveStatResults_CSV(totals));
            string[] lines = File.ReadAllText(totals).Split(new[] { "\r\n" }, StringSplitOptions.None);
            Assert.Equal(7, lines.Length);
            Assert.StartsWith("Name;MeasurementID;Date;Time;Serial;Job;Average;", lines[0]);
            Assert.Equal(("", ""), (lines[2], lines[3]));
            Assert.Equal(lines[0], lines[4]);
            string[] row = lines[1].Split(';');
            Assert.Equal(new[] { "Tool Meas", "7" }, row.Take(2));
            // Only the valid values 1 and 4 count: average 2.5, minimum 1, maximum 4, formatted F3
            // in the current culture.
            Assert.Equal(new[] { 2.5.ToString("F3"), 1.0.ToString("F3"), 4.0.ToString("F3") }, row.Skip(6).Take(3));
            Assert.Equal(new[] { "3", "2" }, row.Skip(11).Take(2));

            Assert.True(_stats.SaveSingleValues_CSV(singles));
            string[] single = File.ReadAllLines(singles);
            Assert.Equal(new[] { "Measurement ID;;7;7;", "FrameIndex;TimeStamp [ms];Value;DecisionCode;" }, single.Skip(4).Take(2));
            // The NaN frame is written as NAN with the decision text "invalid".
            Assert.Equal(new[] { "1;" + (1000 / 1024000.0).ToString("F3") + ";" + 1.0.ToString("F3") + ";valid;", "2;" + (2000 / 1024000.0).ToString("F3") + ";NAN;invalid;" },
                         single.Skip(6).Take(2));
        }

        [Fact]
        public void ResetInterruptContinueAndClearGraphs()
        {
            Post(1.0, 2.0);
            WaitFor(() => Cell(9) == "2" && GraphPoints("Values").Count == 2);
            Assert.True(_stats.ResetStats());
            // Reset clears the count cell, turns the label's value to NaN and empties the graph.
            WaitFor(() => Cell(9) == "" && double.IsNaN(_label.LastValue) && GraphPoints("Values").Count == 0);

            _stats.InterruptCalc();
            Assert.True(_stats.Interrupted);
            Post(5.0);
            // There is nothing to wait for here, so a fixed pause gives the ignored frame time to
            // arrive.
            Thread.Sleep(600);
            Assert.Equal("", Cell(9));
            _stats.ContinueCalc();
            Post(3.0);
            // After continuing the count is 1: the frame posted during the interruption was never
            // counted.
            WaitFor(() => Cell(9) == "1" && _label.LastValue == 3.0);

            // ClearData empties every series, the value and average lines included.
            _graph.ClearData();
            Assert.Empty(GraphPoints("Values"));
            Assert.Empty(GraphPoints("Average"));
        }
    }
}
