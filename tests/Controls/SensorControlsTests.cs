using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using GoHMI;
using GoHMI.MessageHandler_Data;
using GoHMI.MyFrameData;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The library's sensor controls on one form, created (as a program does) while no sensor is selected, on the singletons
    /// and the sensor stand-in that the "Sensor" collection's fixture started (sample: sensor 40123, profile.job and surface.job).
    /// </summary>
    public sealed class SensorControlsFixture : IDisposable
    {
        public const int Serial = SensorLinkFixture.Serial;
        public readonly Form Form = new Form();
        public readonly SimpleSensorComboBox Sensors, Jobs;
        public readonly SimpleSensorExposureControl Exposure;
        public readonly SimpleSensorInfoControl Info;
        public readonly SimpleSensorBoolValueShow Aligned;
        public readonly Label_ShowLastValue FrameIndex, Value;
        /// <summary>
        /// Filled in the constructor with one button per SimpleSensorButtonType value; Click looks
        /// buttons up here.
        /// </summary>
        public readonly Dictionary<Types.SimpleSensorButtonType, SimpleSensorButton> Buttons = new Dictionary<Types.SimpleSensorButtonType, SimpleSensorButton>();

        public SensorControlsFixture()
        {
            // the controls learn the sensor and its state from announcements: start with none selected
            if (Sensor.Instance.Serial != 0)
            {
                // Announcing serial -1 clears the selection; the wait below confirms it through
                // Sensor.Instance.Serial reading 0.
                MessageHandler.Instance.OnChangeSelectedSensor_Receive(this, new SensorSerial_EventArgs(-1));
                Wait(() => Sensor.Instance.Serial == 0, "no sensor selected");
                Thread.Sleep(1000);     // the state poll (500 ms) announces "no sensor"
            }
            Sensors = new SimpleSensorComboBox(Types.SimpleSensorComboBoxType.ssc_Sensors);
            Jobs = new SimpleSensorComboBox(Types.SimpleSensorComboBoxType.ssc_Jobs) { Top = 50 };
            Exposure = new SimpleSensorExposureControl { Top = 100 };
            Info = new SimpleSensorInfoControl(Types.SimpleSensorInfoType.ssi_State) { Top = 320 };
            Aligned = new SimpleSensorBoolValueShow { Top = 340 };
            FrameIndex = new Label_ShowLastValue { Type = Types.LabelType.lt_FrameIndex, Top = 360 };
            Value = new Label_ShowLastValue { Type = Types.LabelType.lt_Measurement, MeasID = 10, Top = 390 };
            Form.Controls.AddRange(new Control[] { Sensors, Jobs, Exposure, Info, Aligned, FrameIndex, Value });
            foreach (Types.SimpleSensorButtonType type in Enum.GetValues(typeof(Types.SimpleSensorButtonType)))
                Form.Controls.Add(Buttons[type] = new SimpleSensorButton { Type = type, Top = 420, Left = 150 * (int)type });
            Form.Size = new System.Drawing.Size(800, 520);
            // Showing the form creates the window handles, which the controls need before their
            // BeginInvoke updates can reach them.
            Form.Show();
        }

        /// <summary>
        /// Searches all nested children by name and takes the first match; if nothing matches,
        /// indexing the empty array throws IndexOutOfRangeException.
        /// </summary>
        public static string Text(Control control, string name) => control.Controls.Find(name, true)[0].Text;

        /// <summary>
        /// Same lookup as Text; a control of another type makes the cast throw
        /// InvalidCastException.
        /// </summary>
        public static T Find<T>(Control control, string name) where T : Control => (T)control.Controls.Find(name, true)[0];

        /// <summary>Pumps the UI thread until the condition holds (the controls get their messages by BeginInvoke).</summary>
        public static void Wait(Func<bool> condition, string what, int seconds = 20)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            // The condition is checked before any pumping, so a condition that already holds
            // returns at once.
            while (!condition())
            {
                if (DateTime.Now > end)
                    throw new TimeoutException("Waited in vain for: " + what);
                // DoEvents runs the messages queued for this thread, including the controls'
                // BeginInvoke updates; without it, a condition that reads control text could never
                // change while this loop holds the thread.
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>Chooses the stand-in's sensor in the sensor combo box, as a user does.</summary>
        public void SelectSensor()
        {
            ComboBox list = Find<ComboBox>(Sensors, "comboBoxList");
            // The list is changed only when another sensor is current; otherwise the method just
            // waits for Ready.
            if (Sensors.GetCurrentSerial() != Serial)
            {
                Wait(() => list.Enabled && list.Items.Count > 1, "the sensor list");
                // Items read "serial | …"; if none matches, FindIndex gives -1, which clears the
                // selection, and the next Wait times out.
                list.SelectedIndex = list.Items.Cast<string>().ToList().FindIndex(s => s.StartsWith(Serial + " | "));
            }
            // Both the combo box's serial and the state label must agree before the method
            // returns.
            Wait(() => Sensors.GetCurrentSerial() == Serial && Text(Info, "labelInfo") == "State: Ready", "sensor selected and Ready");
        }

        /// <summary>Chooses a job in the job combo box, as a user does, and waits until the sensor reports it loaded.</summary>
        public void LoadJob(string job)
        {
            SelectSensor();
            ComboBox list = Find<ComboBox>(Jobs, "comboBoxList");
            Wait(() => list.Enabled && list.Items.Contains(job), "the job list with " + job);
            // The list is changed only when another job is current, so an already loaded job is
            // not reloaded.
            if (Jobs.GetCurrentJobname() != job)
                list.SelectedIndex = list.Items.IndexOf(job);
            Wait(() => Jobs.GetCurrentJobname() == job && Text(Info, "labelInfo") == "State: Ready", job + " loaded");
        }

        /// <summary>Clicks a SimpleSensorButton once it is enabled.</summary>
        public void Click(Types.SimpleSensorButtonType type)
        {
            Button button = Find<Button>(Buttons[type], "button");
            // Buttons are enabled according to the sensor state; waiting first means the click is
            // not lost on a disabled button.
            Wait(() => button.Enabled, type + " enabled");
            button.PerformClick();
        }

        /// <summary>
        /// Disposing the form also disposes every control added to it.
        /// </summary>
        public void Dispose() { Form.Dispose(); }
    }

    /// <summary>The controls driven as a user does; the singletons are the "Sensor" collection's (SensorLinkFixture).</summary>
    [Collection("Sensor")]
    public class SensorControlsTests : IClassFixture<SensorControlsFixture>
    {
        readonly SensorControlsFixture fx;
        public SensorControlsTests(SensorLinkFixture link, SensorControlsFixture fixture) { fx = fixture; }

        [Fact]
        public void ComboBoxes_SelectSensor_ListAndLoadJobs()
        {
            fx.SelectSensor();
            string item = SensorControlsFixture.Text(fx.Sensors, "comboBoxList");
            Assert.StartsWith(SensorControlsFixture.Serial + " | ", item);
            // The selected item must start with the serial and contain LP-200.
            Assert.Contains("LP-200", item);

            ComboBox jobs = SensorControlsFixture.Find<ComboBox>(fx.Jobs, "comboBoxList");
            SensorControlsFixture.Wait(() => jobs.Enabled && jobs.Items.Count == 2, "the job list");
            // OrderBy makes the comparison independent of the order in which the jobs are listed.
            Assert.Equal(new[] { "profile.job", "surface.job" }, jobs.Items.Cast<string>().OrderBy(j => j));
            // Picks the job that is not current, so LoadJob really switches jobs.
            string other = fx.Jobs.GetCurrentJobname() == "surface.job" ? "profile.job" : "surface.job";
            fx.LoadJob(other);
            Assert.Equal(other, jobs.Text);
        }

        [Fact]
        public void Buttons_SendTheirActions_InfoAndAlignedFlagFollow()
        {
            fx.LoadJob("profile.job");
            int frames = 0;
            // The count uses Interlocked because the handler may run on another thread than the
            // waiting loop.
            MessageHandler.OnData_EventHandler count = (s, e) => Interlocked.Increment(ref frames);
            MessageHandler.Instance.OnData_Send += count;
            try
            {
                fx.Click(Types.SimpleSensorButtonType.ssb_Start);
                // Both the Running state and at least one delivered frame are required before
                // stopping.
                SensorControlsFixture.Wait(() => SensorControlsFixture.Text(fx.Info, "labelInfo") == "State: Running" && frames > 0, "Running with frames");
                fx.Click(Types.SimpleSensorButtonType.ssb_Stop);
                SensorControlsFixture.Wait(() => SensorControlsFixture.Text(fx.Info, "labelInfo") == "State: Ready", "Ready");

                // Each try sleeps 300 ms and succeeds only when no frame arrived meanwhile, so
                // frames still in flight after Stop are drained before the count is reset.
                SensorControlsFixture.Wait(() => { int before = frames; Thread.Sleep(300); return frames == before; }, "no more frames");
                frames = 0;
                fx.Click(Types.SimpleSensorButtonType.ssb_Snapshot);
                SensorControlsFixture.Wait(() => frames > 0, "a frame");
                // Pumping one more second gives any extra frames time to arrive, so the assert
                // proves a snapshot yields exactly one frame.
                DateTime end = DateTime.Now.AddSeconds(1);
                while (DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(20); }
                Assert.Equal(1, frames);
            }
            finally { MessageHandler.Instance.OnData_Send -= count; }

            fx.Click(Types.SimpleSensorButtonType.ssb_AlignmentExecute);
            // The aligned display must switch to yes after execute and back to no after clear.
            SensorControlsFixture.Wait(() => SensorControlsFixture.Text(fx.Aligned, "labelValue") == "Aligned: yes", "aligned");
            fx.Click(Types.SimpleSensorButtonType.ssb_AlignmentClear);
            SensorControlsFixture.Wait(() => SensorControlsFixture.Text(fx.Aligned, "labelValue") == "Aligned: no", "not aligned");
        }

        [Fact]
        public void ExposureControl_ShowsAndSetsTheSensorsExposure()
        {
            fx.LoadJob("profile.job");
            List<double> answer = null;
            // Keeps only the latest exposure list the sensor side sends.
            MessageHandler.SensorExposure_EventHandler got = (s, e) => answer = e.GetDoubleList();
            MessageHandler.Instance.GetSensorExposure_Send += got;
            try
            {
                // the sensor's exposure, set from outside the control: single, 250
                MessageHandler.Instance.OnSetSensorExposure_Receive(this, new SensorExposure_EventArgs(SensorControlsFixture.Serial, GoSDK_Constants.GoExposureMode_Single, new List<double> { 250 }));
                SensorControlsFixture.Wait(() => answer != null && answer[0] == 250, "the sensor's exposure");
                TextBox box = SensorControlsFixture.Find<TextBox>(fx.Exposure, "textBoxStepValueDynamicMin");
                // The expected text uses the current culture's F1 format; with a point-decimal
                // culture, 250 gives "250.0".
                SensorControlsFixture.Wait(() => box.Enabled && box.Text == 250.0.ToString("F1"), "the exposure shown");

                answer = null;
                // Setting Text raises no Leave event, so the private Label_OnLeave handler is
                // called by reflection with the box as sender. If that method is renamed,
                // GetMethod returns null and the call throws.
                box.Text = 260.0.ToString("F1");
                typeof(SimpleSensorExposureControl).GetMethod("Label_OnLeave", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(fx.Exposure, new object[] { box, EventArgs.Empty });
                SensorControlsFixture.Wait(() => answer != null && answer[0] == 260, "the new exposure on the sensor");
            }
            finally { MessageHandler.Instance.GetSensorExposure_Send -= got; }
        }

        [Fact]
        public void LastValueLabels_ShowTheLastFramesValueAndIndex()
        {
            fx.LoadJob("profile.job");
            FrameData frame = null;
            // Keeps the last frame delivered, whose stamp and measurements the labels must show.
            MessageHandler.OnData_EventHandler keep = (s, e) => frame = e.Data;
            MessageHandler.Instance.OnData_Send += keep;
            try
            {
                fx.Click(Types.SimpleSensorButtonType.ssb_Snapshot);
                SensorControlsFixture.Wait(() => frame != null && SensorControlsFixture.Text(fx.FrameIndex, "labelValue") == frame.Stamp.FrameIndex.ToString(), "the frame index");
                // Single throws unless exactly one measurement has ID 10, the ID the Value label
                // was given.
                FrameMeasurementData meas = Enumerable.Range(0, frame.MeasurementCount).Select(frame.GetMeasurement).Single(m => m.ID == 10);
                // The label must show the measurement with three decimals in the current culture.
                SensorControlsFixture.Wait(() => SensorControlsFixture.Text(fx.Value, "labelValue") == meas.Value.ToString("F3"), "the value of measurement 10");
            }
            finally { MessageHandler.Instance.OnData_Send -= keep; }
        }
    }
}
