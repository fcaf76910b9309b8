/*
 * Tests that a 2D view built from a config file read back from disk draws each element type from
 * sensor frames and rescales its axes, and that a config set right after the default constructor
 * stays set. ViewTools holds the helpers both view test classes share. PumpUntil and PumpFor drive
 * the WinForms message loop so that work the views queue gets done. Find searches the control
 * tree, WriteAndRead round-trips a config through XML, and SendFrame feeds frames through the
 * MessageHandler singleton.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using GoHMI;
using GoHMI.MessageHandler_Data;
using GoHMI.MyFrameData;
using GoHMI.MyVisualizerOutput;
using Xunit;

namespace Tests
{
    public static class ViewTools
    {
        /// <summary>Runs the UI message loop until the condition holds (or 10 s pass).</summary>
        public static bool PumpUntil(Func<bool> done)
        {
            // The loop checks the condition every 10 ms and runs Application.DoEvents between
            // checks. It stops after 10 s, and on timeout it returns false instead of throwing, so
            // callers wrap it in Assert.True.
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!done() && DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(10); }
            // The condition is checked once more here, so a condition that came true right at the
            // deadline still counts as met.
            return done();
        }

        /// <summary>Runs the UI message loop for the given time, so that queued work settles.</summary>
        public static void PumpFor(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            // This goes through PumpUntil, so its 10 s cap still applies: any request over 10000
            // ms ends after about 10 s.
            PumpUntil(() => DateTime.Now > end);
        }

        /// <summary>
        /// Depth-first search: the control itself wins if it is a T, otherwise the first match in
        /// child order. The result is null if nothing in the tree matches.
        /// </summary>
        public static T Find<T>(Control c) where T : Control =>
            c as T ?? c.Controls.Cast<Control>().Select(Find<T>).FirstOrDefault(x => x != null);

        /// <summary>Writes the config with WriteToXMLFile and reads it back with ReadXMLFromFile, as a config file is loaded.</summary>
        public static GraphicalOutputConfig WriteAndRead(GraphicalOutputConfig config)
        {
            // A fresh scratch directory per call keeps runs from reading each other's files. Both
            // steps are asserted, so a failed write or read fails the test here instead of handing
            // the view an empty config.
            string file = Path.Combine(TestTools.NewScratchDir(), "view.xml");
            Assert.True(config.WriteToXMLFile(file));
            var read = new GraphicalOutputConfig();
            Assert.True(read.ReadXMLFromFile(file));
            return read;
        }

        /// <summary>Hands a frame to the message handler as the sensor does.</summary>
        public static void SendFrame(int serial, FrameData frame) =>
            MessageHandler.Instance.OnOnData_Receive(null, new FrameData_EventArgs(serial, frame));
    }

    /// <summary>
    /// xUnit runs the tests of one collection one after another, so the shared
    /// MessageHandler.Instance never sees frames from two tests at once.
    /// </summary>
    [Collection("Sensor")]   // the library's singletons are the "Sensor" collection's (SensorLinkFixture)
    public class Show2DTests
    {
        [Fact]
        public void ConfigFileGivesA2DViewThatDrawsTheFrameAndScales()
        {
            // Only frames sent under serial 4711 should be drawn; the frame sent under 4712 below
            // checks this. The fixed X range −20..20 and Z range 0..50 are what the free-ratio
            // view option must show later.
            var config = new GraphicalOutputConfig { Name = "2D", Serial = 4711, VisualizerType = Types.VisType.vis_2D };
            config.labelledFrame.ShowLabelledFrame = true;
            config.labelledFrame.RangeType = Types.LabelledFrameType.lft_Fixed;
            config.labelledFrame.LabelledFrameFixedRangeXMin = -20;
            config.labelledFrame.LabelledFrameFixedRangeXMax = 20;
            config.labelledFrame.LabelledFrameFixedRangeZMin = 0;
            config.labelledFrame.LabelledFrameFixedRangeZMax = 50;
            var profile = new ElementProfile2D();
            profile.Set_DataSourceID(0);
            var point = new ElementPoint2D();
            point.Set_FeatureID(5);
            var line = new ElementLine2D { Definition = Types.ElementDefinitionMethod.edm_Line2D_Feature, DataSource_LineFeatureID = 6 };
            var circle = new ElementCircle2D();
            circle.Set_FeatureID(7);
            var measPoint = new ElementPoint2D();
            measPoint.Set_MeasIDs(10, 11);
            var angleLine = new ElementLine2D();
            angleLine.Set_PointFeatureID_AngleMeasID(10, 11, 12);   // the three-int overload: measured point and angle
            foreach (ElementBase e in new ElementBase[] { profile, point, line, circle, measPoint, angleLine })
                Assert.True(config.AttachElement(e));

            using (var form = new Form { Size = new Size(640, 480) })
            {
                var view = new GoHMI_Show2D(form, DockStyle.Fill, new Point(-1, -1), ViewTools.WriteAndRead(config));
                form.Show();
                // The test waits until the view reports its config before it sends any frame.
                Assert.True(ViewTools.PumpUntil(() => view.OutputConfig != null));

                // a frame of another sensor is not drawn and holds back no later frame
                var other = new FrameData();
                // If this frame were drawn, the status would read "Frame: 41"; the wait below only
                // passes once the status reads "Frame: 42".
                other.SetStamp(new FrameStampData(0, 40, 0, 0, 0));
                ViewTools.SendFrame(4712, other);
                ViewTools.PumpFor(500);

                // the frame comes in two parts, as the sensor sends its data sets
                var frame = new FrameData();
                frame.SetStamp(new FrameStampData(0, 41, 0, 0, 0));
                // The asserts expect X = −1.0 + i·0.5 and Z = 2.0 + raw·0.1. For example, raw 10
                // gives Z 3.0 at X −1.0, and raw 30 gives Z 5.0 at X 0.0.
                frame.AttachUniformProfile(new FrameUniformProfileData(0, -1, 3, 0.5, 0.1, -1.0, 2.0, new short[] { 10, 20, 30 }));
                // The asserts expect this point at X 1.5, Z 2.5, so its middle coordinate is not
                // plotted.
                frame.AttachPointFeature(new FramePointFeatureData(5, 1.5, 0, 2.5));
                frame.AttachLineFeature(new FrameLineFeatureData(6, 0, 0, 1, 1, 0, 1));
                frame.AttachCircleFeature(new FrameCircleFeatureData(7, 2, 3, 0, 4, 0, 1, 0));
                var rest = new FrameData();
                rest.SetStamp(new FrameStampData(0, 41, 0, 0, 0));
                // The same stamp 41 marks this as the second part of one frame. The measured point
                // needs values 10 and 11, giving (7, 8), and the angle line also needs 12 (45°,
                // slope 1), giving z = x + 1.
                rest.AttachMeasurement(new FrameMeasurementData(10, 7.0, true, 0));
                rest.AttachMeasurement(new FrameMeasurementData(11, 8.0, true, 0));
                rest.AttachMeasurement(new FrameMeasurementData(12, 45.0, true, 0));
                ViewTools.SendFrame(4711, frame);
                ViewTools.SendFrame(4711, rest);

                StatusStrip status = ViewTools.Find<StatusStrip>(view);
                // The stamp value 41 is expected to show as "Frame: 42". On failure, the status
                // text is printed.
                Assert.True(ViewTools.PumpUntil(() => status.Items[0].Text == "Frame: 42"), status.Items[0].Text);
                Chart chart = ViewTools.Find<Chart>(view);
                Assert.Equal(new[] { -1.0, -0.5, 0.0 }, chart.Series["Uniform spaced profile_0"].Points.Select(p => p.XValue));
                // Rounding to 9 digits absorbs binary error from the 0.1 scale.
                Assert.Equal(new[] { 3.0, 4.0, 5.0 }, chart.Series["Uniform spaced profile_0"].Points.Select(p => Math.Round(p.YValues[0], 9)));
                DataPoint pt = chart.Series["Point_1"].Points.Single();
                Assert.Equal((1.5, 2.5), (pt.XValue, pt.YValues[0]));
                // The line is expected as exactly two points, each meeting z = x + 1.
                Assert.Equal(2, chart.Series["Line_2"].Points.Count);
                Assert.All(chart.Series["Line_2"].Points, p => Assert.Equal(p.XValue + 1, p.YValues[0], 9));
                // Every circle point must lie 2 away from (3, 4) in the X–Z plane.
                Assert.All(chart.Series["Circle_3"].Points, p => Assert.Equal(2.0, Math.Sqrt(Math.Pow(p.XValue - 3, 2) + Math.Pow(p.YValues[0] - 4, 2)), 9));
                pt = chart.Series["Point_4"].Points.Single();
                Assert.Equal((7.0, 8.0), (pt.XValue, pt.YValues[0]));
                Assert.All(chart.Series["Line_5"].Points, p => Assert.Equal(p.XValue + 1, p.YValues[0], 9));   // through (7, 8) at 45°

                // view option: free X-Z ratio, the frame gives the axes
                var menu = (ToolStripMenuItem)ViewTools.Find<MenuStrip>(view).Items[0];
                // After this click, the axes must show the config's fixed labelled-frame range,
                // not the data.
                menu.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Free X-Z ratio; diagram size depends on the frame").PerformClick();
                Axis x = chart.ChartAreas[0].AxisX, z = chart.ChartAreas[0].AxisY;
                Assert.True(ViewTools.PumpUntil(() => x.Minimum == -20 && x.Maximum == 20 && z.Minimum == 0 && z.Maximum == 50), x.Minimum + ".." + x.Maximum);
                // auto scale to the data: X from the data's ends with 1 mm margin
                view.AutoScale(Types.Show2DResetView.NoXY1To1_Data);
                // dummySeries is left out because the expected range is built from the frame-data
                // series only.
                double[] xs = chart.Series.Where(s => s.Name != "dummySeries").SelectMany(s => s.Points).Select(p => p.XValue).ToArray();
                Assert.Equal((xs.Min() - 1, xs.Max() + 1), (x.Minimum, x.Maximum));
                view.Dispose();
            }
        }

        [Fact]
        public void ConfigSetRightAfterTheDefaultConstructorStays()
        {
            using (var form = new Form())
            {
                // The default constructor is used, and the config is set before the form is shown
                // or any handle exists.
                var view = new GoHMI_Show2D { Parent = form, Dock = DockStyle.Fill };
                view.SetOutputConfig(new GraphicalOutputConfig { Name = "2D", Serial = 4711, VisualizerType = Types.VisType.vis_2D });
                form.Show();
                Assert.True(ViewTools.PumpUntil(() => view.OutputConfig != null));
                // Waiting another 500 ms gives queued startup work time to run. The assert then
                // checks that this work did not clear the config.
                ViewTools.PumpFor(500);
                Assert.NotNull(view.OutputConfig);
                view.Dispose();
            }
        }
    }
}
