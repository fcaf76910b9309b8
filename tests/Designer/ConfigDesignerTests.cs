/*
 * Drives the config designer through its forms as a user would, on the sample sensor's loaded
 * jobs, and checks the GraphicalOutputConfig it edits. One DesignerFixture is shared by the
 * "Designer" collection, so its tests run one after another against the same sensor link and
 * GoHMI.Main. Most tests build an editor with NewEditor and then act on it through reflection:
 * Field reads private state such as _config and _guiElementList, Raise and Click fire the
 * non-public handlers that typing, leaving a box and menu clicks reach, and the SetNew... methods
 * bind data as a drop does. Work that Main or the preview finishes later is awaited with
 * PumpUntil, which keeps this thread's message loop running for at most ten seconds.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GoHMI;
using GoHMI.MessageHandler_Data;
using GoHMI.MyJobData;
using GoHMI.MyVisualizerOutput;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The singletons on the sensor stand-in's sample sensor as the sensor tests' fixture starts them. Every form of the
    /// designer touches GoHMI.Main, which starts its own thread, so they end as a program ends them: with Main.Dispose.
    /// </summary>
    public sealed class DesignerFixture : IDisposable
    {
        /// <summary>
        /// Created once for the whole collection; the tests use its Load to switch the sensor's job
        /// and its MH to post messages.
        /// </summary>
        public readonly SensorLinkFixture Link = new SensorLinkFixture();

        /// <summary>
        /// xUnit calls this once, after the last test of the collection has run.
        /// </summary>
        public void Dispose() => GoHMI.Main.Instance.Dispose();
    }

    /// <summary>
    /// xUnit creates one DesignerFixture for all classes marked [Collection("Designer")] and
    /// injects it into their constructors.
    /// </summary>
    [CollectionDefinition("Designer")]
    public class DesignerCollection : ICollectionFixture<DesignerFixture> { }

    /// <summary>The config designer (GraphicalOutputConfigGUI and its parts) on the sample sensor.</summary>
    [Collection("Designer")]
    public class ConfigDesignerTests
    {
        readonly SensorLinkFixture fx;

        public ConfigDesignerTests(DesignerFixture fx)
        {
            // Only the link is kept; the collection fixture matters otherwise only for its
            // Dispose.
            this.fx = fx.Link;
        }

        /// <summary>
        /// Runs Application.DoEvents between checks so that Invoke calls, timers and other messages
        /// for this thread are handled; after ten seconds it stops and returns done's last result,
        /// so the caller's Assert.True fails instead of hanging.
        /// </summary>
        static bool PumpUntil(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!done() && DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(10); }
            return done();
        }

        /// <summary>
        /// Searches every nested control by Name; Single throws when the name is missing or found
        /// twice, so a renamed control fails the test at once.
        /// </summary>
        static T Find<T>(Control c, string name) where T : Control => (T)c.Controls.Find(name, true).Single();

        /// <summary>
        /// Depth-first: the control itself, then each child's subtree in Controls order; returns
        /// null when no control of type T is found.
        /// </summary>
        static T FindType<T>(Control c) where T : Control => c as T ?? c.Controls.Cast<Control>().Select(FindType<T>).FirstOrDefault(x => x != null);

        /// <summary>
        /// Only fields found on the runtime type are seen, as GetField does not return private
        /// fields of base classes; an unknown name gives null and GetValue then throws.
        /// </summary>
        static T Field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

        /// <summary>Raises a control's event as user input does (OnLeave, OnDoubleClick ...).</summary>
        static void Raise(Control c, string onEvent, EventArgs e) =>
            typeof(Control).GetMethod(onEvent, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null)
                .Invoke(c, new object[] { e });

        /// <summary>Clicks a menu item as the mouse does: the menu raises ItemClicked (PerformClick does not, on Mono).</summary>
        static void Click(ContextMenuStrip menu, ToolStripItem item) =>
            typeof(ToolStrip).GetMethod("OnItemClicked", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(menu, new object[] { new ToolStripItemClickedEventArgs(item) });

        /// <summary>
        /// Chooses the item by exact Text; Single throws if no item, or more than one, has it.
        /// </summary>
        static void Click(ContextMenuStrip menu, string text) => Click(menu, menu.Items.Cast<ToolStripItem>().Single(i => i.Text == text));

        /// <summary>An editor for the sample sensor's loaded job in a shown form.</summary>
        Form NewEditor(string job, out GraphicalOutputConfigGUI gui)
        {
            // The job is loaded before the editor is built, so the editor is created against that
            // job.
            fx.Load(job);
            var form = new Form { Size = new Size(1100, 600) };
            gui = new GraphicalOutputConfigGUI(form, DockStyle.Fill, new Point(-1, -1));
            form.Show();
            // One pass of the message loop lets the shown form lay out its controls before the
            // test reads them.
            Application.DoEvents();
            return form;
        }

        [Fact]
        public void ConfigureButtonOpensTheEditorForTheSensorsCurrentJob()
        {
            fx.Load("surface.job");
            using (var form = new Form { Size = new Size(1100, 700) })
            {
                var host = new Panel { Parent = form, Dock = DockStyle.Fill };
                var create = new CreateNewConfig(host, DockStyle.Fill, new Point(-1, -1)) { Parent = form, Dock = DockStyle.Top };
                form.Show();
                Assert.NotNull(GoHMI.Main.Instance);   // Main turns the button's request into the editor
                Find<Button>(create, "buttonCreateConfig").PerformClick();
                // The click reaches the editor through Main, which adds it to host later, so the
                // test pumps messages until it appears.
                Assert.True(PumpUntil(() => host.Controls.OfType<GraphicalOutputConfigGUI>().Any()));
                var gui = host.Controls.OfType<GraphicalOutputConfigGUI>().Single();
                Assert.Equal(DockStyle.Fill, gui.Dock);
                Assert.Equal(SensorLinkFixture.Serial.ToString(), Find<Label>(gui, "labelSerialValue").Text);
                Assert.Equal("surface.job", Find<Label>(gui, "labelJobValue").Text);
                // The output tab's ToolConfig must already hold rows for the job in its panelMain.
                Assert.NotEmpty(Find<TabPage>(gui, "tabPageGocatorOutput").Controls.OfType<ToolConfig>().Single().Controls["panelMain"].Controls);

                // without a parent, Main opens the editor in a window of its own
                Find<Button>(new CreateNewConfig(), "buttonCreateConfig").PerformClick();
                // Main's own window is recognised among the open forms by its
                // GraphicalOutputConfigGUI child; null until it is shown.
                Func<Form> window = () => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Controls.OfType<GraphicalOutputConfigGUI>().Any());
                Assert.True(PumpUntil(() => window() != null));
                Form own = window();
                // Close runs through Invoke on the thread that owns the window; the wait below
                // then shows that closing also disposed it.
                own.Invoke(new Action(own.Close));
                Assert.True(PumpUntil(() => own.IsDisposed));
            }
        }

        [Fact]
        public void GeneralSettingsChangeTheConfig()
        {
            using (Form form = NewEditor("profile.job", out GraphicalOutputConfigGUI gui))
            {
                // The same config object is checked after every change, so the editor must change
                // it in place.
                var config = Field<GraphicalOutputConfig>(gui, "_config");
                TextBox name = Find<TextBox>(gui, "textBoxName");
                name.Text = "Gap view";
                // The name is taken over when the box is left, which OnLeave imitates here.
                Raise(name, "OnLeave", EventArgs.Empty);
                Assert.Equal("Gap view", config.Name);

                // Index 1 is vis_3D; the element menu then offers 3D items such as "Add plane".
                Find<ComboBox>(gui, "comboBoxVisType").SelectedIndex = 1;
                Assert.Equal(Types.VisType.vis_3D, config.VisualizerType);
                Assert.Contains("Add plane", Find<TabPage>(gui, "tabPageElements").ContextMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text));

                // Index 1 of the range type is lft_Fixed; the X minimum "-12.5" is committed on
                // leave and parsed to -12.5.
                Find<ComboBox>(gui, "comboBoxRangeType").SelectedIndex = 1;
                TextBox xMin = Find<TextBox>(gui, "textBoxXMin");
                xMin.Text = "-12.5";
                Raise(xMin, "OnLeave", EventArgs.Empty);
                Assert.Equal(Types.LabelledFrameType.lft_Fixed, config.labelledFrame.RangeType);
                Assert.Equal(-12.5, config.labelledFrame.LabelledFrameFixedRangeXMin);

                // Index 1 is fixed Z scaling; "7" is parsed to 7.0 on leave.
                Find<ComboBox>(gui, "comboBoxZScalingMethod").SelectedIndex = 1;
                TextBox zMax = Find<TextBox>(gui, "textBox_ZMax");
                zMax.Text = "7";
                Raise(zMax, "OnLeave", EventArgs.Empty);
                Assert.Equal(Types.ZScalingMethod_3D.zsm_FixedScaling, config.labelledFrame.ZScaling3DMethod);
                Assert.Equal(7.0, config.labelledFrame.ZScaling3DFixed_ZMax);

                // Switching back to 2D gives the element menu its 2D items again.
                Find<ComboBox>(gui, "comboBoxVisType").SelectedIndex = 0;
                Assert.Equal(Types.VisType.vis_2D, config.VisualizerType);
                Assert.Contains("Add profile", Find<TabPage>(gui, "tabPageElements").ContextMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text));
            }
        }

        /// <summary>
        /// The row whose Tag is the given data source type; null when the element's table has no
        /// such row.
        /// </summary>
        static DataGridViewRow Row(GraphicalOutputConfigGUISingleElement editor, Types.GocatorDataSourceType tag) =>
            Find<DataGridView>(editor, "dataGridViewTable").Rows.Cast<DataGridViewRow>().FirstOrDefault(r => (Types.GocatorDataSourceType)r.Tag == tag);

        [Fact]
        public void ElementsAreAddedDefinedEditedAndBound()
        {
            using (Form form = NewEditor("profile.job", out GraphicalOutputConfigGUI gui))
            {
                var config = Field<GraphicalOutputConfig>(gui, "_config");
                var editors = Field<System.Collections.Generic.List<GraphicalOutputConfigGUISingleElement>>(gui, "_guiElementList");
                ContextMenuStrip add = Find<TabPage>(gui, "tabPageElements").ContextMenuStrip;
                // 3D first, then 2D; the equality check below holds only if changing the type
                // drops the elements added for the other type.
                foreach (int visType in new[] { 1, 0 })
                {
                    Find<ComboBox>(gui, "comboBoxVisType").SelectedIndex = visType;
                    // The texts are copied first, so clicking does not run while Items is being
                    // enumerated.
                    foreach (string item in add.Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray())
                        Click(add, item);
                    // Each menu item's Tag is the ElementType it adds, so the config's elements
                    // must follow the menu's order.
                    Assert.Equal(add.Items.Cast<ToolStripItem>().Select(i => (Types.ElementType)i.Tag),
                        Enumerable.Range(0, config.ElementCount).Select(i => config.GetElement(i).Type));
                    // editors[i] is the editor of element i; both lists grow together.
                    for (int i = 0; i < editors.Count; i++)
                    {
                        // the last definition method of the element's menu, then size and transparency in the table
                        ToolStripItem define = editors[i].ContextMenuStrip.Items.Cast<ToolStripItem>().Reverse().Skip(1).First();
                        Click(editors[i].ContextMenuStrip, define);
                        // The item's Tag is the definition method it selects.
                        Assert.Equal((Types.ElementDefinitionMethod)define.Tag, config.GetElement(i).Definition);
                        DataGridViewRow size = Row(editors[i], Types.GocatorDataSourceType.gds_Size), transparency = Row(editors[i], Types.GocatorDataSourceType.gds_Transparency);
                        // Setting the cell's value is enough: "2.5" reaches the element as 2.5.
                        if (size != null) { size.Cells[1].Value = "2.5"; Assert.Equal(2.5, config.GetElement(i).Size); }
                        if (transparency != null) { transparency.Cells[1].Value = "0.4"; Assert.Equal(0.4, config.GetElement(i).Transparency); }
                    }
                }
                // a 2D point from two measurements, bound as a drop binds them; its colour through the colour dialog
                GraphicalOutputConfigGUISingleElement point = editors[1];
                // SetNewMeasurementID is where a drop ends; row 0 binds X and row 1 binds Z, so
                // IDs 10 and 11 become the point's X and Z sources.
                var setMeasurement = point.GetType().GetMethod("SetNewMeasurementID", BindingFlags.Instance | BindingFlags.NonPublic);
                setMeasurement.Invoke(point, new object[] { 0, new Measurement("Max Z", 10, 0, true, true, 10.2, 10.8) });
                setMeasurement.Invoke(point, new object[] { 1, new Measurement("Min Z", 11, 1, true, true, 10.0, 10.3) });
                var bound = (ElementPoint2D)config.GetElement(1);
                Assert.Equal((10, 11), (bound.DataSource_XMeasID, bound.DataSource_ZMeasID));
                // a 2D line from a measured point 1 and a feature point 2: the feature goes on the point-2 row
                GraphicalOutputConfigGUISingleElement line = editors[2];
                Click(line.ContextMenuStrip, "Line from a point with 2 measurements and a feature point");
                DataGridViewRow featureRow = Row(line, Types.GocatorDataSourceType.gds_Feature_Point);
                // The row index is read from the table, so the feature goes to the point-2 row
                // wherever it sits.
                line.GetType().GetMethod("SetNewFeatureID", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(line, new object[] { featureRow.Index, new Feature("Top point", 3, 0, "Point", true, true) });
                Assert.Equal(3, ((ElementLine2D)config.GetElement(2)).DataSource_Point2FeatureID);

                // the colour row opens the colour dialog on a double-click; the user picks red and confirms
                var dialog = Field<ColorDialog>(point, "colorDialog1");
                // The colour dialog is modal and blocks this thread in its own message loop; a
                // WinForms timer ticks inside that loop, so its handler can pick the colour and
                // press OK.
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    // Stopped first so it cannot tick again while the dialog closes.
                    timer.Stop();
                    Field<Panel>(dialog, "selectedColorPanel").BackColor = Color.Red;
                    Field<Button>(dialog, "okButton").PerformClick();
                };
                timer.Start();
                DataGridView table = Find<DataGridView>(point, "dataGridViewTable");
                // The double-click lands two pixels inside the colour row's value cell.
                Rectangle cell = table.GetCellDisplayRectangle(1, Row(point, Types.GocatorDataSourceType.gds_Color).Index, false);
                Raise(table, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, cell.X + 2, cell.Y + 2, 0));
                // ToArgb compares only the colour value; Color's equality also compares whether it
                // is a named colour such as Color.Red.
                Assert.Equal(Color.Red.ToArgb(), config.GetElement(1).MyColor.ToArgb());

                // remove an element through its menu
                int count = config.ElementCount;
                // Removing the first element lowers the count by exactly one.
                Click(editors[0].ContextMenuStrip, "Remove element");
                Assert.Equal(count - 1, config.ElementCount);
            }
        }

        [Fact]
        public void VisualizerTabPreviewsTheConfigWithTheSensorsFrames()
        {
            using (Form form = NewEditor("profile.job", out GraphicalOutputConfigGUI gui))
            {
                // 2D is chosen first, so the preview on the visualize tab is a GoHMI_Show2D.
                Find<ComboBox>(gui, "comboBoxVisType").SelectedIndex = 0;
                Find<TabControl>(gui, "tabControlMain").SelectedTab = Find<TabPage>(gui, "tabPageVisualize");
                GoHMI_Show2D view = Find<TabPage>(gui, "tabPageVisualize").Controls.OfType<GoHMI_Show2D>().Single();
                // The preview gets its config some time after the tab is selected.
                Assert.True(PumpUntil(() => view.OutputConfig != null));

                // a profile from the job's profile raw data, bound as a drop binds it
                Click(Find<TabPage>(gui, "tabPageElements").ContextMenuStrip, "Add profile");
                var profile = Field<System.Collections.Generic.List<GraphicalOutputConfigGUISingleElement>>(gui, "_guiElementList").Single();
                var job = new Job();
                // The current job is filled in through ref; false means it could not be read.
                Assert.True(Sensor.Instance.GetCurrentJobConfig(ref job));
                // Raw data 0 of the job is bound to the profile's row 0, as a drop would bind it.
                profile.GetType().GetMethod("SetNewRawData", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(profile, new object[] { 0, job.GetRawData(0) });
                // The preview follows the edit: its config must now hold the one profile.
                Assert.True(PumpUntil(() => view.OutputConfig?.ElementCount == 1));

                // Starting the sensor makes frames reach the preview; the finally block stops it
                // again even if the wait fails, so later tests find it stopped.
                fx.MH.OnStartSensor_Receive(this, new SensorSerial_EventArgs(SensorLinkFixture.Serial));
                try
                {
                    StatusStrip status = FindType<StatusStrip>(view);
                    var chart = FindType<System.Windows.Forms.DataVisualization.Charting.Chart>(view);
                    // The status text is also the failure message, so a timeout shows what the
                    // status read last.
                    Assert.True(PumpUntil(() => status.Items[0].Text.StartsWith("Frame: ") && chart.Series.Any(x => x.Name.StartsWith("Uniform spaced profile") && x.Points.Count == 10)),
                        status.Items[0].Text);
                }
                finally
                {
                    fx.MH.OnStopSensor_Receive(this, new SensorSerial_EventArgs(SensorLinkFixture.Serial));
                }
            }
        }

        [Fact]
        public void ConfigIsSavedToAFileAndLoadedBackIntoTheEditor()
        {
            // Each run writes into a new scratch directory.
            string file = Path.Combine(TestTools.NewScratchDir(), "designed.xml");
            using (Form form = NewEditor("profile.job", out GraphicalOutputConfigGUI gui))
            {
                Find<ComboBox>(gui, "comboBoxVisType").SelectedIndex = 0;
                TextBox name = Find<TextBox>(gui, "textBoxName");
                name.Text = "Saved view";
                Raise(name, "OnLeave", EventArgs.Empty);
                ContextMenuStrip add = Find<TabPage>(gui, "tabPageElements").ContextMenuStrip;
                Click(add, "Add profile");
                Click(add, "Add circle");
                // The circle is the second editor; its size 3 must survive the round trip.
                Row(Field<System.Collections.Generic.List<GraphicalOutputConfigGUISingleElement>>(gui, "_guiElementList")[1], Types.GocatorDataSourceType.gds_Size).Cells[1].Value = "3";
                // SaveConfig on the general tab writes the editor's config and returns whether it
                // did.
                Assert.True(Find<TabPage>(gui, "tabPageGeneral").Controls.OfType<SaveConfig>().Single().SaveToFile(file));
            }
            // A fresh editor on the same job, so everything checked below came from the file.
            using (Form form = NewEditor("profile.job", out GraphicalOutputConfigGUI gui))
            {
                Assert.True(Find<TabPage>(gui, "tabPageGeneral").Controls.OfType<LoadConfig>().Single().LoadFromFile(file));
                var config = Field<GraphicalOutputConfig>(gui, "_config");
                Assert.Equal(("Saved view", Types.VisType.vis_2D), (config.Name, config.VisualizerType));
                // Loading updates the controls too, not only the config.
                Assert.Equal("Saved view", Find<TextBox>(gui, "textBoxName").Text);
                var editors = Field<System.Collections.Generic.List<GraphicalOutputConfigGUISingleElement>>(gui, "_guiElementList");
                Assert.Equal(new[] { Types.ElementType.elem_Profile2D, Types.ElementType.elem_Circle2D }, editors.Select(e => e.Element.Type).ToArray());
                Assert.Equal(3.0, editors[1].Element.Size);
                // The loaded 2D config still has exactly one 2D preview.
                Assert.Single(Find<TabPage>(gui, "tabPageVisualize").Controls.OfType<GoHMI_Show2D>());
            }
        }

        [Fact]
        public void MainCreatesA2DViewFromA2DFileAndRefusesA3DFile()
        {
            string dir = TestTools.NewScratchDir();
            // One file per visualizer type, named after the enum value, e.g. vis_2D.xml.
            foreach (Types.VisType type in new[] { Types.VisType.vis_2D, Types.VisType.vis_3D })
                Assert.True(new GraphicalOutputConfig { Name = type.ToString(), VisualizerType = type }.WriteToXMLFile(Path.Combine(dir, type + ".xml")));
            using (var form = new Form())
            {
                // A 2D file yields a view placed on the given form.
                Assert.True(GoHMI.Main.Instance.LoadConfig_Create2DControl(Path.Combine(dir, "vis_2D.xml"), form, DockStyle.Fill, new Point(-1, -1), out GoHMI_Show2D view));
                Assert.Same(form, view.Parent);
                // The 3D file is refused: false, and the out view is null.
                Assert.False(GoHMI.Main.Instance.LoadConfig_Create2DControl(Path.Combine(dir, "vis_3D.xml"), form, DockStyle.Fill, new Point(-1, -1), out view));
                Assert.Null(view);
            }
        }

        [Fact]
        public void ToolConfigShowsAToolsOrTheJobsOutputsAsATable()
        {
            fx.Load("profile.job");
            var job = new Job();
            Assert.True(Sensor.Instance.GetCurrentJobConfig(ref job));
            using (var form = new Form())
            {
                var table = new ToolConfig { Parent = form, Dock = DockStyle.Fill };
                form.Show();
                Panel main = (Panel)table.Controls["panelMain"];
                // Rows are ordered by Top, so the names come out in their on-screen order.
                Func<string[]> rows = () => main.Controls.OfType<SingleResultConfig>().OrderBy(r => r.Top)
                    .Select(r => r.Controls.Find("labelName", true).Single().Text).ToArray();

                table.ShowJobConfig(job, true);
                // The job listing holds only these outputs, in this order.
                Assert.Equal(new[] { "Profile", "Max Z", "Min Z", "Top point", "Base line", "Radius", "Groove center" }, rows());

                table.ShowToolConfig(job.GetTool(0), false);
                // The single tool lists Width, which the job listing above does not.
                Assert.Equal(new[] { "Max Z", "Min Z", "Width", "Top point", "Base line" }, rows());
            }
        }
    }
}
