using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GoHMI;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Plays one program's main form in an AppDomain of its own, so it gets its own GoHMI.Main and library singletons,
    /// as its Program.Main would, on the sensor stand-in's sample (sensor 40123, profile.job and surface.job).
    /// The scenario drives the form as a user does and closes it (FormClosing → Main.Dispose).
    /// </summary>
    public class ProgramHost : MarshalByRefObject
    {
        /// <summary>
        /// The serial of the sample's sensor; SelectSensorAndJob picks the sensor list entry that
        /// begins with "40123 | ".
        /// </summary>
        public const int Serial = 40123;

        /// <summary>
        /// The scenario cannot cross the domain boundary as a delegate, so its declaring type's
        /// full name and method name are sent instead. It must therefore be a static method that
        /// Run can rebind by name, as every ProgramTests scenario is.
        /// </summary>
        public static void Play(Action<Form> scenario, string formType)
        {
            // Environment variables belong to the process, so code inside the new domain reads the
            // same folder.
            Environment.SetEnvironmentVariable("GOSDK_STUB_DIR", SampleDir());
            // The domain is not unloaded: that runs all its finalizers at once, and GoHMI_Show2D's element data
            // finalizers throw when their items were finalized first.
            AppDomain domain = AppDomain.CreateDomain(formType, null, new AppDomainSetup { ApplicationBase = TestTools.BuildDir });
            // ProgramHost derives from MarshalByRefObject, so this returns a proxy, and every call
            // on host executes in the new domain with its own static fields.
            var host = (ProgramHost)domain.CreateInstanceAndUnwrap(typeof(ProgramHost).Assembly.FullName, typeof(ProgramHost).FullName);
            // a hung UI thread would stop the whole run: end it with a message instead
            using (new System.Threading.Timer(_ => { Console.WriteLine(formType + " hangs"); Environment.Exit(1); }, null, 600000, Timeout.Infinite))
            {
                // Run returns null on success or the fault text. The surrounding timer fires once
                // after 600000 ms, ten minutes, and never repeats; it is disposed as soon as Run
                // returns, so a scenario that finishes earlier is never cut off.
                string fault = host.Run(scenario.Method.DeclaringType.FullName, scenario.Method.Name, formType);
                // The fault text, with the stack trace from the other domain, becomes the
                // assertion message.
                Assert.True(fault == null, fault);
            }
        }

        /// <summary>The sample under stubs/GoSdk above the output folder (or GOSDK_STUB_DIR, if set).</summary>
        public static string SampleDir()
        {
            // Climbs one parent at a time from the build folder. Path.GetDirectoryName returns
            // null above the root, which ends the search; the method then falls back to
            // GOSDK_STUB_DIR, or null if that is unset.
            string dir = TestTools.BuildDir;
            while (dir != null && !Directory.Exists(Path.Combine(dir, "stubs", "GoSdk", "sample")))
                dir = Path.GetDirectoryName(dir);
            return dir == null ? Environment.GetEnvironmentVariable("GOSDK_STUB_DIR") : Path.Combine(dir, "stubs", "GoSdk", "sample");
        }

        /// <summary>In the program's domain: creates and shows the form, plays the scenario, closes the form.</summary>
        public string Run(string type, string method, string formType)
        {
            // Stays null if the type cannot be loaded or constructed; the catch then returns the
            // fault, and the finally block skips Close.
            Form form = null;
            try
            {
                // With throwOnError set, Type.GetType resolves an assembly-qualified name such as
                // "HMIRuntime.MainForm, HMIRuntime" against this domain's ApplicationBase, the
                // build folder, and throws if it is not found.
                form = (Form)Activator.CreateInstance(Type.GetType(formType, true));
                form.Show();
                // This CreateDelegate overload binds a static method of that name on the test type
                // as loaded in this domain, so the scenario's calls reach this domain's singletons
                // and form.
                var play = (Action<Form>)Delegate.CreateDelegate(typeof(Action<Form>), typeof(ProgramHost).Assembly.GetType(type), method);
                // Any exception thrown by the scenario, including assertion failures and the
                // TimeoutException of Wait, becomes the returned text. The finally block then
                // closes the form either way, and on success the form must be disposed and both
                // Sensor.Instance and MessageHandler.Instance null.
                play(form);
            }
            catch (Exception e) { return e.ToString(); }
            finally { form?.Close(); }
            // the window's closing ended the library (Main.Dispose), so nothing keeps the program alive
            return form.IsDisposed && Sensor.Instance == null && MessageHandler.Instance == null ? null : "the library still runs after the window closed";
        }

        /// <summary>
        /// With true, Controls.Find searches all nested children. If nothing matches, [0] throws
        /// IndexOutOfRangeException; a match of another type throws InvalidCastException; among
        /// duplicate names the first found is used.
        /// </summary>
        public static T Find<T>(Control control, string name) where T : Control => (T)control.Controls.Find(name, true)[0];

        /// <summary>
        /// Same lookup as Find but returns only the Text, so any control type works.
        /// </summary>
        public static string Text(Control control, string name) => control.Controls.Find(name, true)[0].Text;

        /// <summary>Pumps the UI thread until the condition holds (the controls get their messages by BeginInvoke).</summary>
        public static void Wait(Func<bool> condition, string what, int seconds = 60)
        {
            // The condition is checked before the first pump, so one that already holds returns at
            // once. DoEvents runs queued BeginInvoke calls on this UI thread; without it the
            // controls would never update while the scenario blocks. With the default 60 seconds
            // and 20 ms sleeps, that is at most about 3000 polls before the TimeoutException.
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end)
                    throw new TimeoutException("Waited in vain for: " + what);
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>Chooses the sample's sensor and then the job in the form's two combo boxes, as a user does.</summary>
        public static void SelectSensorAndJob(Form form, string sensors, string jobs, string job)
        {
            // Each SimpleSensorComboBox wraps an inner ComboBox named comboBoxList. The sensor
            // list must be enabled and hold more than one entry before a choice is made.
            ComboBox list = Find<ComboBox>(Find<SimpleSensorComboBox>(form, sensors), "comboBoxList");
            Wait(() => list.Enabled && list.Items.Count > 1, "the sensor list");
            // FindIndex returns -1 if no entry starts with "40123 | ", and that clears the
            // selection instead of choosing a sensor.
            list.SelectedIndex = list.Items.Cast<string>().ToList().FindIndex(s => s.StartsWith(Serial + " | "));
            SimpleSensorComboBox jobCombo = Find<SimpleSensorComboBox>(form, jobs);
            list = Find<ComboBox>(jobCombo, "comboBoxList");
            Wait(() => list.Enabled && list.Items.Contains(job), "the job list with " + job);
            // The selection is left alone when the job is already current, for example after an
            // earlier call with the same job. The last wait confirms the job name either way.
            if (jobCombo.GetCurrentJobname() != job)
                list.SelectedIndex = list.Items.IndexOf(job);
            Wait(() => jobCombo.GetCurrentJobname() == job, job + " loaded");
        }

        /// <summary>Brings the button's tab page to the front and clicks the button, as a user does.</summary>
        public static void Press(Form form, string name) => ToFront(Find<Button>(form, name)).PerformClick();

        /// <summary>Brings the tab page that holds the control to the front.</summary>
        public static T ToFront<T>(T control) where T : Control
        {
            // Walks from the control up to the form and selects every enclosing TabPage, so nested
            // tab controls all show the path. Button.PerformClick only clicks when the button
            // CanSelect, which needs it visible. A button on a hidden page would otherwise do
            // nothing, which is why Press goes through here.
            for (Control c = control; c != null; c = c.Parent)
                if (c is TabPage page)
                    ((TabControl)page.Parent).SelectedTab = page;
            // Lets the tab switch, and any layout it queues, run before the caller acts on the
            // control.
            Application.DoEvents();
            return control;
        }

        /// <summary>Clicks a SimpleSensorButton of the form once it is enabled.</summary>
        public static void Click(Form form, string name)
        {
            // The click goes to the wrapper's inner Button, named "button". It is waited on until
            // enabled because PerformClick does nothing on a disabled button.
            Button button = Find<Button>(Find<SimpleSensorButton>(form, name), "button");
            Wait(() => button.Enabled, name + " enabled");
            button.PerformClick();
        }

        /// <summary>Answers the next ShowDialog of the form's file dialog (field name) with the path, as a user types it and clicks Open/Save.</summary>
        public static void AnswerFileDialog(Form form, string dialogField, string path)
        {
            // Must be called before the Press that opens the dialog. ShowDialog blocks the
            // scenario, and only this timer can answer it, because its ticks are dispatched by the
            // dialog's own message loop.
            const BindingFlags any = BindingFlags.Instance | BindingFlags.NonPublic;
            // Reads the form's private dialog field by name. A wrong name makes GetField return
            // null, and the GetValue call then throws.
            var dialog = (FileDialog)form.GetType().GetField(dialogField, any).GetValue(form);
            // A Windows Forms timer, so each tick, every 100 ms, runs on the UI thread.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Reads FileDialog's private window field. A tick that comes before the window
                // exists or is visible does nothing, and the next tick tries again.
                var window = (Form)typeof(FileDialog).GetField("form", any).GetValue(dialog);
                if (window == null || !window.Visible) return;
                // Disposed first so the dialog is answered only once. The path is then typed into
                // the private file name box and the private Open/Save button is pressed, as a user
                // would confirm it.
                timer.Dispose();
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", any).GetValue(dialog)).Text = path;
                ((Button)typeof(FileDialog).GetField("openSaveButton", any).GetValue(dialog)).PerformClick();
            };
            // Polling starts now, but nothing happens until the next Press opens the dialog.
            timer.Start();
        }

        /// <summary>Types an exposure into the exposure control and leaves the box, as a user does.</summary>
        public static void SetExposure(Form form, string control, double exposure)
        {
            // The exposure control's tab is brought forward first, so the box sits on a shown
            // page.
            var exposureControl = ToFront(Find<SimpleSensorExposureControl>(form, control));
            TextBox box = Find<TextBox>(exposureControl, "textBoxStepValueDynamicMin");
            // Typing waits until the box is enabled and already shows a number that parses.
            Wait(() => box.Enabled && double.TryParse(box.Text, out _), "the exposure shown");
            // F1 gives one decimal, so 260 is typed as "260.0", the form that the HMIRuntime log
            // line "Exposure: 260.0" expects.
            box.Text = exposure.ToString("F1");
            // Setting Text moves no focus, so the private Label_OnLeave handler is invoked
            // directly with the box as sender, as leaving the box would do.
            typeof(SimpleSensorExposureControl).GetMethod("Label_OnLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(exposureControl, new object[] { box, EventArgs.Empty });
        }

        /// <summary>
        /// Each ListBox item as its ToString text, in list order.
        /// </summary>
        public static string[] Lines(Form form, string listBox) => Find<ListBox>(form, listBox).Items.Cast<object>().Select(o => o.ToString()).ToArray();

        /// <summary>The rows (name, ID, count) of the stats table that RunStats shows in the panel.</summary>
        public static string[] StatRows(Control panel) =>
            panel.Controls.OfType<ShowStats>().SelectMany(t => t.Controls.OfType<DataGridView>().Single().Rows.Cast<DataGridViewRow>())
                .Select(r => r.Cells[0].Value + "|" + r.Cells[1].Value + "|" + r.Cells[9].Value).ToArray();
    }

    /// <summary>Each program's jobs through its own form, started, driven and closed as a user does.</summary>
    public class ProgramTests
    {
        [Fact]
        public void Measurement_StatsOnAllOutputs_LiveValueOfOneMeasurement()
        {
            // The form type is written as "Namespace.Type, Assembly" and resolved inside the
            // program's own domain.
            ProgramHost.Play(Measurement, "GoHMI_Example_Measurement.GoHMI_Example_Measurement, GoHMI_Example_Measurement");
        }

        static void Measurement(Form form)
        {
            ProgramHost.SelectSensorAndJob(form, "simpleSensorComboBox_Serials", "simpleSensorComboBox_Jobs", "profile.job");
            ListBox ids = ProgramHost.Find<ListBox>(form, "ListBoxShowIDs");
            // The three outputs of profile.job arrive asynchronously, so the count is waited for
            // before the list is compared.
            ProgramHost.Wait(() => ids.Items.Count == 3, "the output measurements");
            Assert.Equal(new[] { "10: Height, Max Z", "11: Height, Min Z", "13: Groove, Radius" }, ids.Items.Cast<string>());
            Panel panel = ProgramHost.Find<Panel>(form, "panelStats");
            ProgramHost.Wait(() => ProgramHost.StatRows(panel).Length == 3, "the stats table");

            ComboBox cmbIds = ProgramHost.Find<ComboBox>(form, "CMB_IDs");
            // Index 1 of CMB_IDs shows measurement 10 as "Height Max Z". With CMB_stat at index 2,
            // the stat label names its maximum.
            cmbIds.SelectedIndex = 1;
            Assert.Equal("Height Max Z", ProgramHost.Text(form, "LBL_Measurement"));
            ProgramHost.Find<ComboBox>(form, "CMB_stat").SelectedIndex = 2;
            Control statLabel = ProgramHost.Find<Control>(form, "label_ShowLastStatsValue1");
            Assert.Equal("Maximum Meas-ID 10:", ProgramHost.Text(statLabel, "labelName"));

            // A frame index above 2 shows that several frames have arrived. Until values come, the
            // first row reads "Height Max Z|10|" with an empty count, so the last wait needs text
            // after the final "|".
            ProgramHost.Click(form, "simpleSensorButton1");
            Control frame = ProgramHost.Find<Control>(form, "label_ShowLastValue1"), value = ProgramHost.Find<Control>(form, "label_ShowLastValue2");
            ProgramHost.Wait(() => int.TryParse(ProgramHost.Text(frame, "labelValue"), out int f) && f > 2, "frame indexes");
            ProgramHost.Wait(() => double.TryParse(ProgramHost.Text(value, "labelValue"), out _), "the live value of ID 10");
            ProgramHost.Wait(() => double.TryParse(ProgramHost.Text(statLabel, "labelValue"), out _), "the maximum of ID 10");
            ProgramHost.Wait(() => ProgramHost.StatRows(panel)[0].StartsWith("Height Max Z|10|") && !ProgramHost.StatRows(panel)[0].EndsWith("|"), "counts in the table");
            ProgramHost.Click(form, "simpleSensorButton2");
            // Stopping is detected by simpleSensorButton1's inner button becoming enabled again.
            ProgramHost.Wait(() => ProgramHost.Find<Button>(ProgramHost.Find<SimpleSensorButton>(form, "simpleSensorButton1"), "button").Enabled, "stopped");

            ProgramHost.Press(form, "BTN_ResetStats");
            // After the reset a count may be blank or 0, so rows with either ending pass.
            ProgramHost.Wait(() => ProgramHost.StatRows(panel).All(r => r.EndsWith("|") || r.EndsWith("|0")), "the reset counts");
        }

        [Fact]
        public void HMIRuntime_StatsLabelsGraphsViewsAndSensorButtons()
        {
            ProgramHost.Play(HMIRuntime, "HMIRuntime.MainForm, HMIRuntime");
        }

        static void HMIRuntime(Form form)
        {
            // Local helpers: Log reads the notify list, and Logged waits until an exact line
            // appears in it.
            string[] Log() => ProgramHost.Lines(form, "listBoxShowNotifies");
            void Logged(string line) => ProgramHost.Wait(() => Log().Contains(line), "the line " + line);
            ProgramHost.SelectSensorAndJob(form, "simpleSensorComboBox_Serials", "simpleSensorComboBox_Jobs", "profile.job");
            Logged("1. serial: 40123");
            Logged("The serial is 40123");
            Logged("The job name is profile.job");
            Panel panel = ProgramHost.Find<Panel>(form, "panelStats");
            ProgramHost.Wait(() => ProgramHost.StatRows(panel).Length == 3, "the stats table");
            // Before any frame the count column is empty, so every row ends in "|".
            Assert.Equal(new[] { "Meas-ID 10|10|", "Meas-ID 11|11|", "Meas-ID 13|13|" }, ProgramHost.StatRows(panel));
            // the design-time label and ten runtime labels, one per statistic, for the first measurement
            var statLabels = ProgramHost.Find<TabPage>(form, "tabPageStatLabels").Controls.OfType<Label_ShowLastStatsValue>().ToList();
            // Skip(1) leaves out the design-time label, which must come first in Controls. The
            // sorted names of the remaining ten must equal the sorted StatsLabelType names, so
            // each statistic has exactly one label.
            Assert.Equal(11, statLabels.Count);
            Assert.Equal(Enum.GetNames(typeof(Types.StatsLabelType)).OrderBy(t => t), statLabels.Skip(1).Select(l => l.StatType.ToString()).OrderBy(t => t));
            // One runtime graph in panelStatsGraph1RunTime and the design-time showStatsGraph1;
            // each follows a single measurement, 10 and 11 respectively.
            var graphs = new[] { ProgramHost.Find<Panel>(form, "panelStatsGraph1RunTime").Controls.OfType<ShowStatsGraph>().Single(), ProgramHost.Find<ShowStatsGraph>(form, "showStatsGraph1") };
            Assert.Equal(new[] { 10, 11 }, graphs.Select(g => g.MeasIDs.Single()));
            Assert.Single(ProgramHost.Find<Panel>(form, "panelShow2D").Controls.OfType<GoHMI_Show2D>());

            // A snapshot gives a single frame, index 1, and a count of 1 in the first row of the
            // table.
            ProgramHost.Click(form, "simpleSensorButton_SnapShot");
            Logged("Snapshot button was clicked");
            Control frame = ProgramHost.Find<Control>(form, "label_ShowLastValueFramIndex");
            ProgramHost.Wait(() => ProgramHost.Text(frame, "labelValue") == "1", "frame index 1");
            ProgramHost.Wait(() => ProgramHost.StatRows(panel)[0] == "Meas-ID 10|10|1", "one value in the table");
            ProgramHost.Click(form, "simpleSensorButton_Start");
            Logged("Start button was clicked");
            ProgramHost.Wait(() => ProgramHost.Text(ProgramHost.Find<Control>(form, "simpleSensorInfoControl_State"), "labelInfo") == "State: Running", "Running");
            // A frame index above 3 shows live frames. statLabels[1] is the first runtime label,
            // which must then show a number.
            ProgramHost.Wait(() => int.Parse(ProgramHost.Text(frame, "labelValue")) > 3, "frames");
            ProgramHost.Wait(() => double.TryParse(ProgramHost.Text(statLabels[1], "labelValue"), out _), "the average label");
            // Single throws unless exactly one Label_ShowLastValue on the page has MeasID 10.
            var lastValue = ProgramHost.Find<TabPage>(form, "tabPageRunStats").Controls.OfType<Label_ShowLastValue>().Single(l => l.MeasID == 10);
            ProgramHost.Wait(() => double.TryParse(ProgramHost.Text(lastValue, "labelValue"), out _), "the last value of ID 10");
            ProgramHost.Click(form, "simpleSensorButton_Stop");
            Logged("Stop button was clicked");
            ProgramHost.Click(form, "simpleSensorButton_ExecAlign");
            Logged("Execute alignment button was clicked");
            ProgramHost.Click(form, "simpleSensorButton_ClearAlign");
            Logged("Clear alignment button was clicked");
            ProgramHost.SetExposure(form, "simpleSensorExposureControl1", 260);
            Logged("Exposure: 260.0");

            // Scratch folder for the files that the dialogs are answered with.
            string dir = TestTools.NewScratchDir();
            // The stat config is saved without a dialog, to a fixed name in
            // Application.StartupPath. If the file is missing, the log becomes the assertion
            // message.
            ProgramHost.Press(form, "buttonRunStatSaveConfig");
            Assert.True(File.Exists(Path.Combine(Application.StartupPath, "RunStats_MyTestConfig.xml")), string.Join("\n", Log()));
            Assert.Contains("<Measurement_ID>13</Measurement_ID>", File.ReadAllText(Path.Combine(Application.StartupPath, "RunStats_MyTestConfig.xml")));
            // Each AnswerFileDialog is armed right before the Press whose ShowDialog it answers.
            ProgramHost.AnswerFileDialog(form, "saveFileDialog1", Path.Combine(dir, "totals.csv"));
            ProgramHost.Press(form, "buttonRunStatSaveTotalResults");
            ProgramHost.AnswerFileDialog(form, "saveFileDialog1", Path.Combine(dir, "singles.csv"));
            ProgramHost.Press(form, "buttonRunStatSaveSingleResults");
            // The totals file must have four lines for the three-measurement table.
            Assert.Equal(4, File.ReadAllLines(Path.Combine(dir, "totals.csv")).Length);
            Assert.Contains("40123", File.ReadAllText(Path.Combine(dir, "singles.csv")));
            // The config saved above is read back; a failure would show as a log line starting
            // "Error on opening the stat config".
            ProgramHost.AnswerFileDialog(form, "openFileDialog1", Path.Combine(Application.StartupPath, "RunStats_MyTestConfig.xml"));
            ProgramHost.Press(form, "buttonRunStatLoadConfig");
            Assert.DoesNotContain(Log(), l => l.StartsWith("Error on opening the stat config"));

            // The reset empties the count column again.
            ProgramHost.Press(form, "buttonbuttonRunStatReset");
            ProgramHost.Wait(() => ProgramHost.StatRows(panel)[0] == "Meas-ID 10|10|", "the reset table");
            // While calculation is interrupted, new frames still arrive (index above 4), but the
            // table must stay unfed. The 300 ms sleep and one pump let any late update land before
            // the row is checked.
            ProgramHost.Press(form, "buttonInterruptCalc");
            ProgramHost.Click(form, "simpleSensorButton_SnapShot");
            ProgramHost.Wait(() => ProgramHost.Text(frame, "labelValue") != "1" && int.Parse(ProgramHost.Text(frame, "labelValue")) > 4, "the interrupted frame");
            Thread.Sleep(300);
            Application.DoEvents();
            Assert.Equal("Meas-ID 10|10|", ProgramHost.StatRows(panel)[0]);
            // After continue, the next snapshot is counted again, bringing the count back to 1
            // after the reset.
            ProgramHost.Press(form, "buttonContinueCalc");
            ProgramHost.Click(form, "simpleSensorButton_SnapShot");
            ProgramHost.Wait(() => ProgramHost.StatRows(panel)[0] == "Meas-ID 10|10|1", "a value after continue");
            // Every series of both graphs must be empty after the clear.
            ProgramHost.Press(form, "buttonClearStatGraphs");
            Assert.All(graphs, g => Assert.All(ProgramHost.Find<System.Windows.Forms.DataVisualization.Charting.Chart>(g, "chartStats").Series, x => Assert.Empty(x.Points)));

            // Switching to surface.job, the sample's other job, brings up the 3D view.
            ProgramHost.SelectSensorAndJob(form, "simpleSensorComboBox_Serials", "simpleSensorComboBox_Jobs", "surface.job");
            Panel panel3D = ProgramHost.Find<Panel>(form, "panelShow3D");
            ProgramHost.Wait(() => panel3D.Controls.OfType<GoHMI_Show3D>().Any(), "the 3D view");
            ProgramHost.Press(form, "buttonResetView3D");
            // Both config files are written in this domain with the library's own writer; they
            // share the serial and differ only in visualizer type.
            var config = new GoHMI.MyVisualizerOutput.GraphicalOutputConfig { Serial = ProgramHost.Serial, VisualizerType = Types.VisType.vis_3D };
            config.WriteToXMLFile(Path.Combine(dir, "view3D.xml"));
            config.VisualizerType = Types.VisType.vis_2D;
            config.WriteToXMLFile(Path.Combine(dir, "view2D.xml"));
            ProgramHost.AnswerFileDialog(form, "openFileDialog1", Path.Combine(dir, "view3D.xml"));
            // Loading a view config replaces the view, so exactly one Show3D remains here and,
            // below, exactly one Show2D.
            ProgramHost.Press(form, "buttonLoadConfig3DForRun");
            Assert.Single(panel3D.Controls.OfType<GoHMI_Show3D>());
            ProgramHost.AnswerFileDialog(form, "openFileDialog1", Path.Combine(dir, "view2D.xml"));
            ProgramHost.Press(form, "buttonLoadConfig2DForRun");
            Assert.Single(ProgramHost.Find<Panel>(form, "panelShow2D").Controls.OfType<GoHMI_Show2D>());
            Assert.DoesNotContain(Log(), l => l.StartsWith("Error on opening") || l.StartsWith("Create runstats with all measurements: Failure"));
        }

        [Fact]
        public void Show2D_JobGivesA2DConfigShownLive_LoadConfig()
        {
            ProgramHost.Play(Show2D, "GoHMI_Example_Show2D.GoHMI_Example_Show2D, GoHMI_Example_Show2D");
        }

        static void Show2D(Form form)
        {
            // Deleted first, so reading it after the job loads proves the program wrote it then.
            // File.Delete does nothing if the file is absent.
            string file = Path.Combine(Application.StartupPath, "TestTest2D.xml");
            File.Delete(file);
            ProgramHost.SelectSensorAndJob(form, "simpleSensorComboBox_Serials", "simpleSensorComboBox_Jobs", "profile.job");
            Panel panel = ProgramHost.Find<Panel>(form, "panelShow2D");
            ProgramHost.Wait(() => panel.Controls.OfType<GoHMI_Show2D>().Any(), "the 2D view");
            string xml = File.ReadAllText(file);
            // The xml must name all four element kinds; it is shown as the message if it does not.
            Assert.True(new[] { "Profile2D", "Point2D", "Line2D", "Circle2D" }.All(xml.Contains), xml);

            ProgramHost.Click(form, "simpleSensorButton1");
            // Item 0 of the single Show2D view's status strip shows the frame. The snapshot reads
            // "Frame: 2", and "Frame: 5" after simpleSensorButton2 shows live frames.
            StatusStrip status = ViewTools.Find<StatusStrip>(panel.Controls.OfType<GoHMI_Show2D>().Single());
            ProgramHost.Wait(() => status.Items[0].Text == "Frame: 2", "the snapshot (frame index 1)");
            ProgramHost.Click(form, "simpleSensorButton2");
            ProgramHost.Wait(() => status.Items[0].Text == "Frame: 5", "live frames");
            var chart = ViewTools.Find<System.Windows.Forms.DataVisualization.Charting.Chart>(panel);
            // The uniform profile series has 10 points, the width of profile.job's profile.
            Assert.Equal(10, chart.Series.Single(x => x.Name.StartsWith("Uniform spaced profile")).Points.Count);

            // The file written when the job loaded is loaded back, and its four elements give
            // ElementCount 4.
            ProgramHost.AnswerFileDialog(form, "openFileDialog1", file);
            ProgramHost.Press(form, "BTN_LoadConfig");
            GoHMI_Show2D loaded = panel.Controls.OfType<GoHMI_Show2D>().Single();
            ProgramHost.Wait(() => loaded.OutputConfig != null && loaded.OutputConfig.ElementCount == 4, "the loaded config");
        }

        [Fact]
        public void Statistics_TableAndTrendGraphOfTheChosenMeasurement()
        {
            ProgramHost.Play(Statistics, "GoHMI_Example_Statistics.GoHMI_Example_Statistics, GoHMI_Example_Statistics");
        }

        static void Statistics(Form form)
        {
            ProgramHost.SelectSensorAndJob(form, "simpleSensorComboBox_Serials", "simpleSensorComboBox_Jobs", "profile.job");
            Panel panel = ProgramHost.Find<Panel>(form, "panelStats");
            ProgramHost.Wait(() => ProgramHost.StatRows(panel).Length == 3, "the stats table");
            // Before any frame the count column is empty, so every row ends in "|".
            Assert.Equal(new[] { "Height Max Z|10|", "Height Min Z|11|", "Groove Radius|13|" }, ProgramHost.StatRows(panel));
            ShowStatsGraph graph = ProgramHost.Find<ShowStatsGraph>(form, "showStatsGraph1");
            var series = ProgramHost.Find<System.Windows.Forms.DataVisualization.Charting.Chart>(graph, "chartStats").Series;
            Assert.Equal(10, graph.MeasIDs.Single());
            // The graph follows the CMB_IDs choice: index 1 switches it from measurement 10 to 11.
            ProgramHost.Find<ComboBox>(form, "CMB_IDs").SelectedIndex = 1;
            Assert.Equal(11, graph.MeasIDs.Single());
            // Each check box switches only its own series. With limits and average off, the std
            // dev series stays enabled until its own box is cleared.
            ProgramHost.Find<CheckBox>(form, "CHK_ShowLimits").Checked = false;
            ProgramHost.Find<CheckBox>(form, "CHK_ShowAverage").Checked = false;
            Assert.False(series["Minimum limit ID 11"].Enabled || series["Average ID 11"].Enabled);
            Assert.True(series["Average + std dev ID 11"].Enabled);
            ProgramHost.Find<CheckBox>(form, "CHK_ShowStdDev").Checked = false;
            Assert.False(series["Average + std dev ID 11"].Enabled);

            // The "Values ID 11" series grows while frames arrive, and BTN_ClearGraphs must empty
            // it again.
            ProgramHost.Click(form, "simpleSensorButton1");
            ProgramHost.Wait(() => series["Values ID 11"].Points.Count > 2, "the trend of ID 11");
            ProgramHost.Click(form, "simpleSensorButton2");
            ProgramHost.Wait(() => ProgramHost.Find<Button>(ProgramHost.Find<SimpleSensorButton>(form, "simpleSensorButton1"), "button").Enabled, "stopped");
            // Row 1, measurement 11, must have a count after the run.
            ProgramHost.Wait(() => !ProgramHost.StatRows(panel)[1].EndsWith("|"), "counts in the table");
            ProgramHost.Press(form, "BTN_ClearGraphs");
            Assert.Empty(series["Values ID 11"].Points);

            string dir = TestTools.NewScratchDir();
            // BTN_StatsSaveAll writes the single values, which contain the job name; BTN_SaveStats
            // writes the totals, four lines for three measurements.
            ProgramHost.AnswerFileDialog(form, "saveFileDialog1", Path.Combine(dir, "singles.csv"));
            ProgramHost.Press(form, "BTN_StatsSaveAll");
            ProgramHost.AnswerFileDialog(form, "saveFileDialog1", Path.Combine(dir, "totals.csv"));
            ProgramHost.Press(form, "BTN_SaveStats");
            Assert.Contains("profile.job", File.ReadAllText(Path.Combine(dir, "singles.csv")));
            Assert.Equal(4, File.ReadAllLines(Path.Combine(dir, "totals.csv")).Length);
            ProgramHost.Press(form, "BTN_StatsReset");
            // The reset empties row 1's count again.
            ProgramHost.Wait(() => ProgramHost.StatRows(panel)[1] == "Height Min Z|11|", "the reset table");
        }

        [Fact]
        public void HMIDesigner_SensorBarJobConfigOutputsEditorsAndConfigDesigner()
        {
            ProgramHost.Play(HMIDesigner, "HMIDesigner.MainForm, HMIDesigner");
        }

        static void HMIDesigner(Form form)
        {
            string[] Log() => ProgramHost.Lines(form, "listBoxMessages");
            // This first message is already in the list at startup, before any sensor is chosen.
            Assert.StartsWith("Number of sensors: ", Log()[0]);
            ProgramHost.ToFront(ProgramHost.Find<SimpleSensorExposureControl>(form, "simpleSensorExposureControl1"));   // the tab is opened before the sensor is chosen
            ProgramHost.SelectSensorAndJob(form, "simpleSensorComboBox_SensorList", "simpleSensorComboBox_JobList", "profile.job");
            Control state = ProgramHost.Find<Control>(form, "simpleSensorInfoControl_SensorState"), aligned = ProgramHost.Find<Control>(form, "simpleSensorBoolValueShow_AlignedState");
            // The state label shows Running after start and Ready after stop.
            ProgramHost.Click(form, "simpleSensorButton_Start");
            ProgramHost.Wait(() => ProgramHost.Text(state, "labelInfo") == "State: Running", "Running");
            ProgramHost.Click(form, "simpleSensorButton_Stop");
            ProgramHost.Wait(() => ProgramHost.Text(state, "labelInfo") == "State: Ready", "Ready");
            // Alignment flips the aligned indicator to "Aligned: yes", and clearing it sets
            // "Aligned: no".
            ProgramHost.Click(form, "simpleSensorButton_Snapshot");
            ProgramHost.Click(form, "simpleSensorButton_ExecAlign");
            ProgramHost.Wait(() => ProgramHost.Text(aligned, "labelValue") == "Aligned: yes", "aligned");
            ProgramHost.Click(form, "simpleSensorButton_ClearAlign");
            ProgramHost.Wait(() => ProgramHost.Text(aligned, "labelValue") == "Aligned: no", "not aligned");

            ProgramHost.Press(form, "buttonGetToolNames");
            // Only lines containing "Tool name is" are compared; they list profile.job's two tools
            // in order.
            Assert.Equal(new[] { "1. Tool name is Height;  ID: 1", "2. Tool name is Groove;  ID: 2" }, Log().Where(l => l.Contains("Tool name is")));
            // Index 1 is the Groove tool, whose config lists the measurement Radius with ID 13.
            ProgramHost.Find<ComboBox>(form, "comboBoxToolConfig").SelectedIndex = 1;
            ProgramHost.Press(form, "buttonGetToolConfig");
            Assert.Contains(Log(), l => l.StartsWith("Measurement name: Radius  ID: 13"));
            ProgramHost.Press(form, "buttonGetJobConfig");
            Assert.Contains("Get job configuration of the job profile.job", Log());
            Panel outputs = ProgramHost.Find<Panel>(form, "panelToolConfig");
            ProgramHost.Press(form, "buttonShowToolOutput");
            Assert.Single(outputs.Controls.OfType<ToolConfig>());
            // After the tool output and then the job output are shown, the panel still holds a
            // single ToolConfig, so each replaces the previous one.
            ProgramHost.Press(form, "buttonShowJobOutput");
            Assert.Single(outputs.Controls.OfType<ToolConfig>());
            ProgramHost.Press(form, "buttonElemControlOnce");
            // One click fills the test panel with 14 single-element editors.
            Assert.Equal(14, ProgramHost.Find<Panel>(form, "panelElemControlTest").Controls.OfType<GraphicalOutputConfigGUISingleElement>().Count());

            double set = 0;
            // The scenario runs in the program's domain, so MessageHandler.Instance is that
            // program's handler. The handler records the first value of each exposure answer and
            // is removed once 260 arrives, so it does not outlive the check.
            MessageHandler.SensorExposure_EventHandler got = (s, e) => set = e.GetDoubleList()[0];
            MessageHandler.Instance.GetSensorExposure_Send += got;
            ProgramHost.SetExposure(form, "simpleSensorExposureControl1", 260);
            ProgramHost.Wait(() => set == 260, "the exposure set on the sensor");
            MessageHandler.Instance.GetSensorExposure_Send -= got;

            ProgramHost.Press(form, "buttonCreateConfig");
            Panel designer = ProgramHost.Find<Panel>(form, "panelConfigVisualizer");
            // The designer appears in panelConfigVisualizer asynchronously, so its arrival is
            // waited for.
            ProgramHost.Wait(() => designer.Controls.OfType<GraphicalOutputConfigGUI>().Any(), "the config designer");
        }
}
}
