/*
 * Drives a sensor through GoHMI controls on a WinForms window and logs the events those controls
 * raise into a message list. Selecting a job triggers a full rebuild: RunStats tracking for every
 * enabled output measurement, a grid of stat labels, two stat graphs, and 2D/3D views built from
 * the job's enabled raw data, features and tool data. The rebuild, the load buttons and
 * FormClosing share the _runStats, show2D, show3D and label fields, and each rebuild disposes what
 * the previous one created. Stat buttons act on whatever _runStats currently holds.
 */
namespace HMIRuntime
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;

    /// <summary>
    /// Main window; the constructor wires the GoHMI control events, and the job-changed event is
    /// what makes all the stats and view objects exist.
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>
        /// The five sensor buttons all report to ButtonClicked_EventHandler, which tells them apart
        /// by comparing the sender reference.
        /// </summary>
        private GoHMI.SimpleSensorButton simpleSensorButton_Start;
        private GoHMI.SimpleSensorButton simpleSensorButton_Stop;
        private GoHMI.SimpleSensorButton simpleSensorButton_ClearAlign;
        private GoHMI.SimpleSensorButton simpleSensorButton_ExecAlign;
        private GoHMI.SimpleSensorButton simpleSensorButton_SnapShot;
        private GoHMI.SimpleSensorInfoControl simpleSensorInfoControl_State;
        /// <summary>
        /// Raises ExposureChanged, which ExposureChanged_EventHandler formats into the message list
        /// according to the exposure mode.
        /// </summary>
        private GoHMI.SimpleSensorExposureControl simpleSensorExposureControl1;
        private TabControl tabControlLog;
        private TabPage tabPageMessages;
        /// <summary>
        /// Sink for every notification and error message in this form; nothing in this class
        /// removes entries, so the list keeps growing for the life of the window.
        /// </summary>
        private ListBox listBoxShowNotifies;
        private TabPage tabPageRunStats;
        /// <summary>
        /// The five RunStats buttons share OnButtonClick_RunStats and are switched on and off
        /// together by EnableStatButtons.
        /// </summary>
        private Button buttonRunStatSaveSingleResults;
        private Button buttonRunStatSaveTotalResults;
        private Button buttonRunStatLoadConfig;
        private Button buttonRunStatSaveConfig;
        private SaveFileDialog saveFileDialog1;
        private Button buttonbuttonRunStatReset;
        /// <summary>
        /// Empty host panel; CreateRunStatsFromAllOutputMeasWithAllStats asks RunStats to build its
        /// stats display docked to fill it.
        /// </summary>
        private Panel panelStats;
        private OpenFileDialog openFileDialog1;
        private TabPage tabPageShow3DRun;
        /// <summary>
        /// Host panel for the 3D view, filled either by the job rebuild or by loading a 3D config
        /// file.
        /// </summary>
        private Panel panelShow3D;
        private Button buttonLoadConfig3DForRun;
        private TabPage tabPageShow2DRun;
        /// <summary>
        /// Host panel for the 2D view, filled either by the job rebuild or by loading a 2D config
        /// file.
        /// </summary>
        private Panel panelShow2D;
        private Button buttonLoadConfig2DForRun;
        private Button buttonResetView3D;
        /// <summary>
        /// Sensor selector; its list and selection events only produce log lines here.
        /// </summary>
        private GoHMI.SimpleSensorComboBox simpleSensorComboBox_Serials;
        /// <summary>
        /// Job selector; its CurrJobChanged event is what starts the stats and view rebuild.
        /// </summary>
        private GoHMI.SimpleSensorComboBox simpleSensorComboBox_Jobs;
        /// <summary>
        /// Besides showing a value, this label is the position reference for the runtime-created
        /// label placed directly below it.
        /// </summary>
        private GoHMI.Label_ShowLastValue label_ShowLastValueMeasurement;
        private GoHMI.Label_ShowLastValue label_ShowLastValueFramIndex;
        private TabPage tabPageStatsDiagrams;
        private Panel panelStatsGraph2DesignTime;
        /// <summary>
        /// Left diagram panel; it has no children at design time and receives a graph from RunStats
        /// during the rebuild.
        /// </summary>
        private Panel panelStatsGraph1RunTime;
        /// <summary>
        /// Graph created in the designer inside the right diagram panel and handed to RunStats
        /// during the rebuild as a second graph.
        /// </summary>
        private GoHMI.ShowStatsGraph showStatsGraph1;
        private Button buttonClearStatGraphs;
        private TabPage tabPageStatLabels;
        /// <summary>
        /// Designer label that each rebuild repurposes to show the average of the first enabled
        /// output measurement; it also anchors the runtime label grid.
        /// </summary>
        private GoHMI.Label_ShowLastStatsValue label_ShowLastStatsValue_DesignTimeRange;
        /// <summary>
        /// Interrupt and continue buttons start hidden and are made visible once a RunStats
        /// instance exists for the current job.
        /// </summary>
        private Button buttonContinueCalc;
        private Button buttonInterruptCalc;

        /// <summary>
        /// Shared GoHMI main instance taken from Main.Instance; it supplies the sensor wrapper and
        /// the config loaders, and is disposed when the form closes.
        /// </summary>
        private GoHMI.Main goVisionMain = null;
        /// <summary>
        /// Set false the first time a non-empty serial list arrives and never set back to true.
        /// </summary>
        private bool firsttimeSetSerial = true;

        /// <summary>
        /// StatsConfigItem objects written only by InitStatsConfig, which saves each to its own XML
        /// file.
        /// </summary>
        private GoHMI.StatsConfigItem testMeasID0 = null;
        private GoHMI.StatsConfigItem testMeasID3 = null;
        private GoHMI.StatsConfigItem testMeasID4 = null;

        /// <summary>
        /// Current RunStats; null until a job rebuild gets past its job queries, and null again
        /// whenever a later rebuild fails those queries.
        /// </summary>
        private GoHMI.RunStats _runStats = null;

        /// <summary>
        /// Current 2D and 3D views; each is replaced by the job rebuild or by the matching load
        /// button, and disposed on close.
        /// </summary>
        private GoHMI.GoHMI_Show2D show2D = null;
        private GoHMI.GoHMI_Show3D show3D = null;

        /// <summary>
        /// Label created once on first rebuild and kept across rebuilds; later rebuilds only change
        /// its type and measurement ID.
        /// </summary>
        private GoHMI.Label_ShowLastValue showLastMeasIDValueRuntimeCreated = null;
        /// <summary>
        /// The ten stat labels built for the first enabled output measurement; the next rebuild
        /// disposes them before building new ones.
        /// </summary>
        private List<GoHMI.Label_ShowLastStatsValue> statLabelList_RunTime = null;

        /// <summary>
        /// Monitor object taken by CreateRunStatsFromAllOutputMeasWithAllStats so two rebuilds
        /// cannot interleave their teardown and creation steps.
        /// </summary>
        private object initLock = new object();

        /// <summary>
        /// Never assigned in this class, so Dispose(bool) only reaches base.Dispose.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Builds the designer controls, picks up the shared main instance and subscribes to the
        /// GoHMI control events.
        /// </summary>
        public MainForm()
        {
            // Must run first: every subscription below dereferences a control field that
            // InitializeComponent creates.
            this.InitializeComponent();

            // Get the instance of the main class
            goVisionMain = GoHMI.Main.Instance;

            // Initialize the controls
            _runStats = null;
            show2D = null;
            show3D = null;

            // Adding event handlers
            this.simpleSensorComboBox_Serials.CurrSerialChanged += SerialChangedEventHandler;
            this.simpleSensorComboBox_Serials.SerialListChanged += SerialListChangedEventHandler;
            this.simpleSensorComboBox_Jobs.CurrJobChanged += JobChangedEventHandler;
            this.simpleSensorComboBox_Jobs.JobListChanged += JobListChangedEventHandler;

            // One handler serves all five sensor buttons; it branches on the sender.
            this.simpleSensorButton_Start.OnClicked += ButtonClicked_EventHandler;
            this.simpleSensorButton_Stop.OnClicked += ButtonClicked_EventHandler;
            this.simpleSensorButton_SnapShot.OnClicked += ButtonClicked_EventHandler;
            this.simpleSensorButton_ExecAlign.OnClicked += ButtonClicked_EventHandler;
            this.simpleSensorButton_ClearAlign.OnClicked += ButtonClicked_EventHandler;
            this.simpleSensorExposureControl1.ExposureChanged += ExposureChanged_EventHandler;

            // _runStats is null at this point, so this disables the stat buttons, matching their
            // designer state until a job rebuild succeeds.
            this.EnableStatButtons(_runStats != null);
        }

        /// <summary>
        /// Releases the objects this form owns before the shared main instance; each is
        /// null-checked because a job may never have been rebuilt or a view may never have been
        /// loaded.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_runStats != null)
            {
                _runStats.Dispose();
            }
            if (show2D != null)
            {
                show2D.Dispose();
            }
            if (show3D != null)
            {
                show3D.Dispose();
            }

            // Disposed last, after the stats and view objects that were created from its data.
            goVisionMain.Dispose();
        }

        #region Event handlers
        /// <summary>
        /// Logs the new serial list with one line per serial, numbered from 1.
        /// </summary>
        private void SerialListChangedEventHandler(object sender, GoHMI.MySerial_EventArgs e)
        {
            if (sender == this.simpleSensorComboBox_Serials)
            {
                listBoxShowNotifies.Items.Add("New sensor list available.");

                // A null list is treated as empty, so the count line shows 0 and the loop does not
                // run.
                List<int> serialList = e.GetSerialList();
                int count = 0;
                if (serialList != null)
                    count = serialList.Count;

                listBoxShowNotifies.Items.Add("Sensor count: " + count);

                // Stays -1 when the list is empty; serials read here are assumed non-negative, so
                // -1 means "none seen".
                int firstSerial = -1;

                for (int i = 0; i < count; i++)
                {
                    listBoxShowNotifies.Items.Add((i + 1).ToString() + ". serial: " + serialList[i].ToString());
 
                    if (i == 0)
                        firstSerial = serialList[i];
                }


                // The flag is cleared only when the list had at least one entry; with an empty
                // list it remains true for the next event.
                if (firsttimeSetSerial)
                {
                    if (firstSerial > -1)
                    {
                        firsttimeSetSerial = false;
                    }
                }
            }
        }

        /// <summary>
        /// Logs the newly selected serial; no stats or views are rebuilt on a serial change, only
        /// on a job change.
        /// </summary>
        private void SerialChangedEventHandler(object sender, GoHMI.MySerial_EventArgs e)
        {
            if (sender == this.simpleSensorComboBox_Serials)
            {
                listBoxShowNotifies.Items.Add("New serial was selected");
                listBoxShowNotifies.Items.Add("The serial is " + e.Serial.ToString());
            }
        }

        /// <summary>
        /// Logs a timestamped job list with one line per job name; a null list is treated as zero
        /// jobs.
        /// </summary>
        private void JobListChangedEventHandler(object sender, GoHMI.MyJob_EventArgs e)
        {
            if (sender == this.simpleSensorComboBox_Jobs)
            {
                listBoxShowNotifies.Items.Add("New job list available.");

                List<string> jobNameList = e.GetJobNameList();
                int count = 0;
                if (jobNameList != null)
                    count = jobNameList.Count;

                listBoxShowNotifies.Items.Add(DateTime.Now.ToLongTimeString() + " New job list");
                listBoxShowNotifies.Items.Add("Job count: " + count);

                for (int i = 0; i < count; i++)
                {
                    listBoxShowNotifies.Items.Add((i + 1).ToString() + ". Jobname: " + jobNameList[i]);
                }
            }
        }

        /// <summary>
        /// Logs the new job and then rebuilds all stats, labels, graphs and views for it.
        /// </summary>
        private void JobChangedEventHandler(object sender, GoHMI.MyJob_EventArgs e)
        {
            if (sender == this.simpleSensorComboBox_Jobs)
            {
                listBoxShowNotifies.Items.Add("New job was selected");
                listBoxShowNotifies.Items.Add("The job name is " + e.JobName);
                listBoxShowNotifies.Items.Add(DateTime.Now.ToLongTimeString() + "!!!!!!!!!! Current job: " + e.JobName + " !!!!!!!!!!");

                // The only place in this class that triggers the rebuild; everything after a job
                // selection depends on this call.
                CreateRunStatsFromAllOutputMeasWithAllStats();
            }
        }

        /// <summary>
        /// Only writes which sensor button raised OnClicked; any other work for these buttons lives
        /// outside this form.
        /// </summary>
        private void ButtonClicked_EventHandler(object sender, EventArgs e)
        {
            if (sender == this.simpleSensorButton_Start)
            {
                listBoxShowNotifies.Items.Add("Start button was clicked");
            }
            else if (sender == this.simpleSensorButton_Stop)
            {
                listBoxShowNotifies.Items.Add("Stop button was clicked");
            }
            else if (sender == this.simpleSensorButton_SnapShot)
            {
                listBoxShowNotifies.Items.Add("Snapshot button was clicked");
            }
            else if (sender == this.simpleSensorButton_ExecAlign)
            {
                listBoxShowNotifies.Items.Add("Execute alignment button was clicked");
            }
            else if (sender == this.simpleSensorButton_ClearAlign)
            {
                listBoxShowNotifies.Items.Add("Clear alignment button was clicked");
            }
        }

        /// <summary>
        /// Logs the exposure mode and its step values with one decimal place, then the exposure
        /// limits.
        /// </summary>
        private void ExposureChanged_EventHandler(object sender, GoHMI.MyExposureSettings_EventArgs e)
        {
            if (sender == this.simpleSensorExposureControl1)
            {
                listBoxShowNotifies.Items.Add("Exposure changed");

                List<double> exposureStepValues = e.GetExposureStepValues();

                // Single mode shows only the first step value, and only when the list has at least
                // one entry.
                if (e.ExposureMode == GoHMI.GoSDK_Constants.GoExposureMode_Single)
                {
                    listBoxShowNotifies.Items.Add("Exposure Mode is Single.");
                    if (exposureStepValues != null && exposureStepValues.Count > 0)
                        listBoxShowNotifies.Items.Add("Exposure: " + exposureStepValues[0].ToString("F1"));
                }
                else if (e.ExposureMode == GoHMI.GoSDK_Constants.GoExposureMode_Multiple)
                {
                    // Multiple mode lists every step, numbered from 1, e.g. steps 20.0 and 35.5
                    // print as "1- Exposure: 20.0" and "2- Exposure: 35.5".
                    listBoxShowNotifies.Items.Add("Exposure Mode is Multiple.");
                    if (exposureStepValues != null && exposureStepValues.Count > 0)
                    {
                        for (int i = 0; i < exposureStepValues.Count; i++)
                        {
                            listBoxShowNotifies.Items.Add((i + 1).ToString() + "- Exposure: " + exposureStepValues[i].ToString("F1"));
                        }
                    }
                }
                else if (e.ExposureMode == GoHMI.GoSDK_Constants.GoExposureMode_Dynamic)
                {
                    // Dynamic mode expects exactly two values, read as minimum then maximum; any
                    // other count prints no values.
                    listBoxShowNotifies.Items.Add("Exposure Mode is Dynamic.");
                    if (exposureStepValues != null && exposureStepValues.Count == 2)
                    {
                        listBoxShowNotifies.Items.Add("Min Dynamic Exposure: " + exposureStepValues[0].ToString("F1"));
                        listBoxShowNotifies.Items.Add("Max Dynamic Exposure: " + exposureStepValues[1].ToString("F1"));
                    }
                }
                else
                    listBoxShowNotifies.Items.Add("Unknown Exposure Mode.");

                // The limit line is written for every mode, including the unknown one.
                listBoxShowNotifies.Items.Add("Min exposure limit: " + e.MinExposure.ToString("F1") + " || Max exposure limit: " + e.MaxExposure.ToString("F1"));
            }
        }
        #endregion

        #region Init stat
        /// <summary>
        /// Reads serial and current job three ways and logs each: from the combo boxes, from the
        /// GoHMI sensor wrapper, and directly from the GoSensor under the wrapper's lock. It then
        /// writes three StatsConfigItem files into the startup folder, using the wrapper's serial
        /// and job name, and reads the last one back.
        /// </summary>
        private void InitStatsConfig()
        {
            int serial = 0;
            int serial2 = 0;
            int serial3 = 0;
            string jobName = "";
            string jobName2 = "";
            string jobName3 = "";
            bool b = false;
            bool b2 = false;
            bool b3 = false;

            // Get jobname and serial
            serial = this.simpleSensorComboBox_Serials.GetCurrentSerial();
            jobName = this.simpleSensorComboBox_Jobs.GetCurrentJobname();
            // First variant uses the combo boxes' own current serial and job name.
            listBoxShowNotifies.Items.Add("Variant 1: Serial = " + serial.ToString() + "; CurrJob: " + jobName);

            // Second variant asks the sensor wrapper; on failure jobName2 keeps its empty initial
            // value and that empty name is written into the config items below.
            GoHMI.Sensor sens = goVisionMain.sensor;
            serial2 = sens.Serial;
            bool changed;
            bool gotName = sens.GetCurrentJobName(out jobName2, out changed);
            if (gotName)
            {
                listBoxShowNotifies.Items.Add("Variant 2: Serial = " + serial2.ToString() + "; CurrJob: " + jobName2);
            }
            else
            {
                listBoxShowNotifies.Items.Add("Variant 2: Failed on requesting the current job name");
            }

            // Third variant talks to the GoSensor directly, so it takes the wrapper's SensorLock
            // first; when the lock object is null this variant is skipped without a log line and
            // serial3 stays 0.
            object sensLock = goVisionMain.sensor.SensorLock;
            if (sensLock != null)
            {
                bool lockAcquired = false;
                Lmi3d.GoSdk.GoSensor sensCopy = goVisionMain.sensor.goSensor;
                if (sensCopy != null)
                {
                    try
                    {
                        // Waits at most 200 ms; lockAcquired is passed by ref so the finally block
                        // knows whether Exit is owed even if TryEnter itself throws.
                        Monitor.TryEnter(sensLock, 200, ref lockAcquired);
                        if (lockAcquired)
                        {
                            try
                            {
                                // Both SDK calls run inside the lock; SDK exceptions and any other
                                // exception are logged separately and the lock is still released
                                // by the finally block.
                                serial3 = (int)sensCopy.Id;
                                sensCopy.LoadedJob(ref jobName3, ref changed);
                                listBoxShowNotifies.Items.Add("Variant 3: Serial = " + serial3.ToString() + "; CurrJob: " + jobName3);
                            }
                            catch (Lmi3d.Zen.KException Kexc)
                            {
                                listBoxShowNotifies.Items.Add("Variant 3: Failed with KException: " + Kexc.Message);
                            }
                            catch(Exception exc)
                            {
                                listBoxShowNotifies.Items.Add("Variant 3: Failed with Exception: " + exc.Message);
                            }
                        }
                        else
                        {
                            listBoxShowNotifies.Items.Add("Variant 3: Failed; timeout on waiting of the lock signal");
                        }
                    }
                    finally
                    {
                        // Exit is called only when the lock was taken, because exiting a monitor
                        // the thread does not hold throws.
                        if (lockAcquired)
                        {
                            Monitor.Exit(sensLock);
                            lockAcquired = false;
                        }
                    }
                }
                else
                {
                    listBoxShowNotifies.Items.Add("Variant 3: Failed, GoSensor is not present");
                }
            }

            b = (serial > 0 && jobName != "");
            b2 = (serial2 > 0 && jobName2 != "");
            b3 = (serial3 > 0 && jobName3 != "");

            // Manually create test.
            if (testMeasID0 == null)
                testMeasID0 = new GoHMI.StatsConfigItem();

            // An existing item is reused and every field is overwritten, so calling this method
            // twice produces the same file contents for the same sensor state.
            testMeasID0.Name = "ID 0";
            testMeasID0.Serial = serial2;
            testMeasID0.Jobname = jobName2;
            testMeasID0.SetStats(true, true, true, true, true, false, false, false, false, false);
            testMeasID0.MeasID = 0;
            testMeasID0.LimitType = GoHMI.Types.LimitConfig.lc_None;
            testMeasID0.UseWarnLimit = false;
            // Files land next to the executable and overwrite any earlier file of the same name.
            string filePath = System.Windows.Forms.Application.StartupPath + "\\Stat_MeasID0.xml";
            testMeasID0.WriteToXMLFile(filePath);

            if (testMeasID3 != null)
                testMeasID3 = null;

            // ID 3 and ID 4 are built with the same arguments apart from name and measurement ID,
            // so their files differ only in those two values.
            testMeasID3 = new GoHMI.StatsConfigItem("ID 3", serial2, jobName2, -1, 3, GoHMI.Types.LimitConfig.lc_Gocator, -10.0, 10.0, true, -8.0, 8.0);
            filePath = System.Windows.Forms.Application.StartupPath + "\\Stat_MeasID3.xml";
            testMeasID3.WriteToXMLFile(filePath);

            if (testMeasID4 != null)
                testMeasID4 = null;

            testMeasID4 = new GoHMI.StatsConfigItem("ID 4", serial2, jobName2, -1, 4, GoHMI.Types.LimitConfig.lc_Gocator, -10.0, 10.0, true, -8.0, 8.0);
            filePath = System.Windows.Forms.Application.StartupPath + "\\Stat_MeasID4.xml";
            testMeasID4.WriteToXMLFile(filePath);

            // Clears ID 4 and reloads it from the file just written, a round trip through
            // WriteToXMLFile and ReadFromXMLFile.
            testMeasID4.Clear();
            testMeasID4.ReadFromXMLFile(filePath);
        }

        /// <summary>
        /// Sets Enabled on all five RunStats buttons at once; the interrupt, continue and
        /// clear-graph buttons are not affected.
        /// </summary>
        private void EnableStatButtons(bool Enable)
        {
            this.buttonRunStatSaveConfig.Enabled = Enable;
            this.buttonRunStatLoadConfig.Enabled = Enable;
            this.buttonRunStatSaveTotalResults.Enabled = Enable;
            this.buttonRunStatSaveSingleResults.Enabled = Enable;
            this.buttonbuttonRunStatReset.Enabled = Enable;
        }

        /// <summary>
        /// Tears down every stats and view object from the previous job, then rebuilds them for the
        /// sensor's current job. It collects the enabled output measurements, attaches a stat for
        /// each, builds labels and two graphs, and creates 2D and 3D views only when the job
        /// outputs matching data. If either job query fails it logs and returns with everything
        /// torn down.
        /// </summary>
        private void CreateRunStatsFromAllOutputMeasWithAllStats()
        {
            // Every step touches WinForms controls, so this must run on the UI thread; the lock
            // additionally keeps two rebuilds from overlapping.
            lock (initLock)
            {
                // Hidden now and shown again only if a 3D view is created further down.
                this.buttonResetView3D.Visible = false;

                // First run disable it
                if (_runStats != null)
                {
                    _runStats.Dispose();
                    _runStats = null;
                }

                // Dispose controls
                if (statLabelList_RunTime != null)
                {
                    // Each runtime label is disposed and its slot nulled before the list itself is
                    // dropped, so no old label stays on the tab page.
                    for (int i = 0; i < this.statLabelList_RunTime.Count; i++)
                    {
                        this.statLabelList_RunTime[i].Dispose();
                        this.statLabelList_RunTime[i] = null;
                    }
                    statLabelList_RunTime.Clear();
                    statLabelList_RunTime = null;
                }
                // The calc buttons and the design-time label stay hidden if the rebuild returns
                // early.
                this.buttonInterruptCalc.Visible = false;
                this.buttonContinueCalc.Visible = false;

                // Run stats labels
                this.label_ShowLastStatsValue_DesignTimeRange.Visible = false;

                // Run displayings
                if (show2D != null)
                {
                    show2D.Dispose();
                    show2D = null;
                }

                if (show3D != null)
                {
                    show3D.Dispose();
                    show3D = null;
                }

                // Get serial
                GoHMI.Sensor sens = goVisionMain.sensor;
                // The serial read here is later written into both visualizer configs.
                int serial = sens.Serial;
                string jobName;
                bool changed;
                bool gotName = sens.GetCurrentJobName(out jobName, out changed);
                // Early return leaves _runStats null; the stat buttons may still be enabled from a
                // previous job, which is why OnButtonClick_RunStats checks for null.
                if (!gotName)
                {
                    listBoxShowNotifies.Items.Add("Create runstats with all measurements: Failure on receiving the current job name");
                    return;
                }

                // Get complete job info
                GoHMI.MyJobData.Job jobData = null;
                // The same flag variable is reused for the config request; a null jobData after
                // failure is never touched because of the return.
                gotName = sens.GetCurrentJobConfig(ref jobData);
                if (!gotName)
                {
                    listBoxShowNotifies.Items.Add("Create runstats with all measurements: Failure on receiving the tool list");
                    return;
                }

                // IDs of measurements that are both enabled and output-enabled, in tool order then
                // measurement order; only the first entry is used, for the runtime value label.
                List<int> measIDList = new List<int>();
                int toolCount = jobData.ToolCount;
                GoHMI.MyJobData.Tool toolData;
                GoHMI.MyJobData.Measurement measData;
                for (int t = 0; t < toolCount; t++)
                {
                    toolData = jobData.GetTool(t);
                    for (int m = 0; m < toolData.MeasurementCount; m++)
                    {
                        measData = toolData.GetMeasurement(m);
                        if (measData.MeasEnabled && measData.OutputEnabled)
                        {
                            measIDList.Add(measData.ID);
                        }
                    }
                }

                // A new RunStats gets a semicolon field separator and a cap of 1,000,000 values,
                // and the stat buttons are enabled once it exists.
                if (this._runStats == null)
                {
                    _runStats = new GoHMI.RunStats();
                    _runStats.FieldSeparator = ';';
                    _runStats.SetMaxValueCount(1000000);

                    this.EnableStatButtons(true);
                }
                else
                {
                    _runStats.Clear();
                }

                // Shown once a RunStats exists; they call InterruptCalc and ContinueCalc through
                // OnButtonClick_RunStats.
                this.buttonInterruptCalc.Visible = true;
                this.buttonContinueCalc.Visible = true;

                bool stop = false;
                if (!stop)
                {
                    // Create stats for all measurements (output-enabled and measurement-enabled)
                    for (int t = 0; t < toolCount; t++)
                    {
                        toolData = jobData.GetTool(t);
                        for (int m = 0; m < toolData.MeasurementCount; m++)
                        {
                            measData = toolData.GetMeasurement(m);
                            if (measData.MeasEnabled && measData.OutputEnabled)
                            {
                                // Attaches one stat per enabled output measurement using that
                                // measurement's decision limits; a failed attach is logged and the
                                // loop continues with the next measurement.
                                bool done1 = _runStats.AttachStat("", measData.ID, true, true, false, measData.DecisionMin, measData.DecisionMax);
                                if(!done1)
                                    listBoxShowNotifies.Items.Add("Failure on adding stat for Meas-ID " + measData.ID.ToString());
                            }
                        }
                    }
                }

                // Create the stats controls
                _runStats.CreateShowStats(panelStats, DockStyle.Fill);

                // Create the label controls
                bool fisrtShowFound = false;
                // Finds the first enabled output measurement in tool order and points the
                // design-time label at its average, then registers that label with RunStats.
                for (int t = 0; t < toolCount; t++)
                {
                    toolData = jobData.GetTool(t);
                    for (int m = 0; m < toolData.MeasurementCount; m++)
                    {
                        measData = toolData.GetMeasurement(m);
                        if (measData.MeasEnabled && measData.OutputEnabled)
                        {
                            // Take the first label as default
                            this.label_ShowLastStatsValue_DesignTimeRange.MeasID = measData.ID;
                            this.label_ShowLastStatsValue_DesignTimeRange.StatType = GoHMI.Types.StatsLabelType.slt_Average;
                            this.label_ShowLastStatsValue_DesignTimeRange.LabelDescription = "Avg | " + toolData.ToolName + " | " + measData.MeasName + " | " + measData.ID.ToString();
                            label_ShowLastStatsValue_DesignTimeRange.Visible = true;
                            _runStats.AddStatsLabel(label_ShowLastStatsValue_DesignTimeRange);

                            fisrtShowFound = true;
                        }
                        // Both break checks are needed: the inner one leaves the measurement loop
                        // and the outer one stops the tool loop once the first match is handled.
                        if (fisrtShowFound)
                            break;
                    }

                    if (fisrtShowFound)
                        break;
                }

                fisrtShowFound = false;
                // Same search again, this time building ten runtime labels for that first
                // measurement in a two-column grid on the stat labels page.
                for (int t = 0; t < toolCount; t++)
                {
                    toolData = jobData.GetTool(t);
                    for (int m = 0; m < toolData.MeasurementCount; m++)
                    {
                        measData = toolData.GetMeasurement(m);
                        if (measData.MeasEnabled && measData.OutputEnabled)
                        {
                            // create new label controls
                            this.statLabelList_RunTime = new List<GoHMI.Label_ShowLastStatsValue>();

                            // init
                            GoHMI.Label_ShowLastStatsValue statsLabel;


                            // Each label's position is taken from labels already placed, so the
                            // grid flows from the design-time label: with its Top 6 and Height 19,
                            // the first row starts at Top 25.
                            statsLabel = new GoHMI.Label_ShowLastStatsValue();
                            statsLabel.Parent = this.tabPageStatLabels;
                            statsLabel.Left = label_ShowLastStatsValue_DesignTimeRange.Left;
                            statsLabel.Top = label_ShowLastStatsValue_DesignTimeRange.Top + label_ShowLastStatsValue_DesignTimeRange.Height;

                            statsLabel.MeasID = measData.ID;
                            statsLabel.StatType = GoHMI.Types.StatsLabelType.slt_Average;
                            statsLabel.LabelDescription = "Avg | " + toolData.ToolName + " | " + measData.MeasName + " | " + measData.ID.ToString();
                            statLabelList_RunTime.Add(statsLabel);

                            // Right-hand labels take the Left plus Width and the Top of the label
                            // added just before them.
                            statsLabel = new GoHMI.Label_ShowLastStatsValue();
                            statsLabel.Parent = this.tabPageStatLabels;
                            statsLabel.Left = statLabelList_RunTime[statLabelList_RunTime.Count - 1].Left + statLabelList_RunTime[statLabelList_RunTime.Count - 1].Width;
                            statsLabel.Top = statLabelList_RunTime[statLabelList_RunTime.Count - 1].Top;
                            statsLabel.MeasID = measData.ID;
                            statsLabel.StatType = GoHMI.Types.StatsLabelType.slt_Maximum;
                            statLabelList_RunTime.Add(statsLabel);

                            // given position independent
                            statsLabel = new GoHMI.Label_ShowLastStatsValue();
                            // Min goes below list[0] (Avg), starting the second row; Range then
                            // goes to its right.
                            statsLabel.Parent = this.tabPageStatLabels;
                            statsLabel.Left = statLabelList_RunTime[0].Left; ;
                            statsLabel.Top = statLabelList_RunTime[0].Top + statLabelList_RunTime[0].Height;
                            statsLabel.MeasID = measData.ID;
                            statsLabel.StatType = GoHMI.Types.StatsLabelType.slt_Minimum;
                            statLabelList_RunTime.Add(statsLabel);

                            statsLabel = new GoHMI.Label_ShowLastStatsValue();
                            statsLabel.Parent = this.tabPageStatLabels;
                            statsLabel.Left = statLabelList_RunTime[statLabelList_RunTime.Count - 1].Left + statLabelList_RunTime[statLabelList_RunTime.Count - 1].Width;
                            statsLabel.Top = statLabelList_RunTime[statLabelList_RunTime.Count - 1].Top;
                            statsLabel.MeasID = measData.ID;
                            statsLabel.StatType = GoHMI.Types.StatsLabelType.slt_Range;
                            statLabelList_RunTime.Add(statsLabel);

                            // given position independent
                            statsLabel = new GoHMI.Label_ShowLastStatsValue();
                            statsLabel.Parent = this.tabPageStatLabels;
                            // With four labels placed, Count - 2 is Min, so StdDev starts the
                            // third row below it; later rows use the same Count - 2 rule.
                            statsLabel.Left = statLabelList_RunTime[statLabelList_RunTime.Count - 2].Left;
                            statsLabel.Top = statLabelList_RunTime[statLabelList_RunTime.Count - 2].Top + statLabelList_RunTime[statLabelList_RunTime.Count - 2].Height;
                            statsLabel.MeasID = measData.ID;
                            statsLabel.StatType = GoHMI.Types.StatsLabelType.slt_StdDev;
                            statLabelList_RunTime.Add(statsLabel);

                            statsLabel = new GoHMI.Label_ShowLastStatsValue();
                            statsLabel.Parent = this.tabPageStatLabels;
                            statsLabel.Left = statLabelList_RunTime[statLabelList_RunTime.Count - 1].Left + statLabelList_RunTime[statLabelList_RunTime.Count - 1].Width;
                            statsLabel.Top = statLabelList_RunTime[statLabelList_RunTime.Count - 1].Top;
                            statsLabel.MeasID = measData.ID;
                            statsLabel.StatType = GoHMI.Types.StatsLabelType.slt_FailCount;
                            statLabelList_RunTime.Add(statsLabel);

                            // given position independent
                            statsLabel = new GoHMI.Label_ShowLastStatsValue();
                            statsLabel.Parent = this.tabPageStatLabels;
                            // Count is 6 here, so Count - 2 is StdDev and PassCount starts the
                            // fourth row; Overflow starts the fifth the same way. Rows end up as
                            // Avg/Max, Min/Range, StdDev/Fail, Pass/Invalid and Overflow/Total.
                            statsLabel.Left = statLabelList_RunTime[statLabelList_RunTime.Count - 2].Left;
                            statsLabel.Top = statLabelList_RunTime[statLabelList_RunTime.Count - 2].Top + statLabelList_RunTime[statLabelList_RunTime.Count - 2].Height;
                            statsLabel.MeasID = measData.ID;
                            statsLabel.StatType = GoHMI.Types.StatsLabelType.slt_PassCount;
                            statLabelList_RunTime.Add(statsLabel);

                            statsLabel = new GoHMI.Label_ShowLastStatsValue();
                            statsLabel.Parent = this.tabPageStatLabels;
                            statsLabel.Left = statLabelList_RunTime[statLabelList_RunTime.Count - 1].Left + statLabelList_RunTime[statLabelList_RunTime.Count - 1].Width;
                            statsLabel.Top = statLabelList_RunTime[statLabelList_RunTime.Count - 1].Top;
                            statsLabel.MeasID = measData.ID;
                            statsLabel.StatType = GoHMI.Types.StatsLabelType.slt_InvalidCount;
                            statLabelList_RunTime.Add(statsLabel);

                            // given position independent
                            statsLabel = new GoHMI.Label_ShowLastStatsValue();
                            statsLabel.Parent = this.tabPageStatLabels;
                            statsLabel.Left = statLabelList_RunTime[statLabelList_RunTime.Count - 2].Left;
                            statsLabel.Top = statLabelList_RunTime[statLabelList_RunTime.Count - 2].Top + statLabelList_RunTime[statLabelList_RunTime.Count - 2].Height;
                            statsLabel.MeasID = measData.ID;
                            statsLabel.StatType = GoHMI.Types.StatsLabelType.slt_OverflowCount;
                            statLabelList_RunTime.Add(statsLabel);

                            statsLabel = new GoHMI.Label_ShowLastStatsValue();
                            statsLabel.Parent = this.tabPageStatLabels;
                            statsLabel.Left = statLabelList_RunTime[statLabelList_RunTime.Count - 1].Left + statLabelList_RunTime[statLabelList_RunTime.Count - 1].Width;
                            statsLabel.Top = statLabelList_RunTime[statLabelList_RunTime.Count - 1].Top;
                            // increase size
                            statsLabel.Width *= 3;
                            statsLabel.Height *= 3;
                            statsLabel.LabelWidth *= 3;
                            
                            // The total count label is tripled in size and width of its text area,
                            // and gets a 20 point font.
                            Font usedFont = new Font("Microsoft Sans Serif", 20);

                            statsLabel.UsedFont = usedFont;
                            statsLabel.MeasID = measData.ID;
                            statsLabel.StatType = GoHMI.Types.StatsLabelType.slt_TotalCount;
                            statLabelList_RunTime.Add(statsLabel);

                            // Add to the runstat control
                            for (int s = 0; s < this.statLabelList_RunTime.Count; s++)
                            {
                                // All ten labels are registered with RunStats only after the whole
                                // grid is placed.
                                _runStats.AddStatsLabel(statLabelList_RunTime[s]);
                            }

                            // Show them
                            fisrtShowFound = true;
                        }

                        // Stops after the first matching measurement, so at most one set of ten
                        // runtime labels exists at a time.
                        if (fisrtShowFound)
                        {
                            break;
                        }
                    }

                    if (fisrtShowFound)
                        break;
                }
                

                // Add stat graphs
                _runStats.AddShowStatsGraph(this.panelStatsGraph1RunTime, DockStyle.Fill);
                // Two graphs are registered: a new one inside the left panel and the designer
                // graph inside the right panel.
                _runStats.AddShowStatsGraph(this.showStatsGraph1);

                // init graph 1
                if (_runStats.StatsCount > 0)
                {
                    // Graph 1 is set up only when at least one stat and one graph exist; it shows
                    // stat 0 as a fast line with separate colors and widths for average, std-dev,
                    // min, max and limit lines, limits hidden, and at most 1000 points.
                    if (_runStats.GraphList != null && _runStats.GraphCount > 0)
                    {
                        _runStats.GraphList[0].DeleteStats();
                        GoHMI.StatsConfigItem item0 = _runStats.GetStat(0);
                        if (item0 != null)
                        {
                            // Styling runs only if AddStat succeeded for the stat's measurement
                            // ID; the limits passed are the stat's user limits.
                            if (_runStats.GraphList[0].AddStat(item0.MeasID, true, true, true, true, false, item0.UserLimitMin, item0.UserLimitMax))
                            {
                                _runStats.GraphList[0].SetStatColor(item0.MeasID, Color.BlanchedAlmond);
                                _runStats.GraphList[0].SetStatLineSize(item0.MeasID, 2);
                                _runStats.GraphList[0].SetStatMarkerSize(item0.MeasID, 5);
                                _runStats.GraphList[0].SetStatSeriesType(item0.MeasID, System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine);
                                _runStats.GraphList[0].SetAverageColor(item0.MeasID, Color.Blue);
                                _runStats.GraphList[0].SetAverageLineSize(item0.MeasID, 3);
                                _runStats.GraphList[0].SetStdDevColor(item0.MeasID, Color.Aqua);
                                _runStats.GraphList[0].SetStdDevLineSize(item0.MeasID, 1);
                                _runStats.GraphList[0].SetMinColor(item0.MeasID, Color.DarkOrange);
                                _runStats.GraphList[0].SetMinLineSize(item0.MeasID, 5);
                                _runStats.GraphList[0].SetMaxColor(item0.MeasID, Color.DarkOrange);
                                _runStats.GraphList[0].SetMaxLineSize(item0.MeasID, 5);
                                _runStats.GraphList[0].SetLimitColor(item0.MeasID, Color.Red);
                                _runStats.GraphList[0].SetLimitLineSize(item0.MeasID, 1);
                                _runStats.GraphList[0].SetMaxPointCountStatsLine(item0.MeasID, 1000);
                                _runStats.GraphList[0].ShowHideLimits(item0.MeasID, false);
                                _runStats.GraphList[0].ShowLegend = false;
                            }
                        }
                        int c = _runStats.GraphList[0].MeasIDs.Count;
                    }
                }

                // init graph 2
                if (_runStats.StatsCount > 1)
                {
                    // With two or more stats, the second graph shows stat 1 as a line with min and
                    // max shown, limits hidden and at most 200 points.
                    if (_runStats.GraphList != null && _runStats.GraphCount > 1)
                    {
                        _runStats.GraphList[1].DeleteStats();
                        GoHMI.StatsConfigItem item1 = _runStats.GetStat(1);
                        if (item1 != null)
                        {
                            if (_runStats.GraphList[1].AddStat(item1.MeasID, true, true, true, true, true, item1.UserLimitMin, item1.UserLimitMax))
                            {
                                _runStats.GraphList[1].SetStatSeriesType(item1.MeasID, System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line);
                                _runStats.GraphList[1].ShowHideLimits(item1.MeasID, false);
                                _runStats.GraphList[1].ShowHideMin(item1.MeasID, true);
                                _runStats.GraphList[1].ShowHideMax(item1.MeasID, true);
                                _runStats.GraphList[1].SetMaxPointCountStatsLine(item1.MeasID, 200);
                            }
                        }
                        int c = _runStats.GraphList[1].MeasIDs.Count;
                    }
                }
                else if (_runStats.StatsCount > 0)
                {
                    // With exactly one stat, the second graph shows stat 0 instead, so both graphs
                    // still display data.
                    if (_runStats.GraphList != null && _runStats.GraphCount > 1)
                    {
                        _runStats.GraphList[1].DeleteStats();
                        GoHMI.StatsConfigItem item1 = _runStats.GetStat(0);
                        if (item1 != null)
                        {
                            if (_runStats.GraphList[1].AddStat(item1.MeasID, true, true, true, true, true, item1.UserLimitMin, item1.UserLimitMax))
                            {
                                _runStats.GraphList[1].SetStatSeriesType(item1.MeasID, System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line);
                                _runStats.GraphList[1].ShowHideLimits(item1.MeasID, false);
                                _runStats.GraphList[1].ShowHideMin(item1.MeasID, true);
                                _runStats.GraphList[1].ShowHideMax(item1.MeasID, true);
                                _runStats.GraphList[1].SetMaxPointCountStatsLine(item1.MeasID, 200);
                            }
                        }
                        int c = _runStats.GraphList[1].MeasIDs.Count;
                    }
                }

                // Check 3D needs
                GoHMI.MyJobData.RawData rawData;
                GoHMI.MyJobData.Feature featData;

                // A job can need both views; each flag is set by either raw data or tool data.
                bool show3DReq = false;
                bool show2DReq = false;
                
                // Only output-enabled raw data counts: height surfaces request the 3D view and raw
                // profiles the 2D view.
                for (int r = 0; r < jobData.RawDataCount; r++)
                {
                    rawData = jobData.GetRawData(r);
                    if (rawData.OutputEnabled)
                    {
                        if (rawData.OutputSource == GoHMI.GoSDK_Constants.GoSourceDataType_RawSurface_Height)
                        {
                            show3DReq = true;
                        }

                        if (rawData.OutputSource == GoHMI.GoSDK_Constants.GoSourceDataType_RawProfile)
                        {
                            show2DReq = true;
                        }
                    }
                }

                GoHMI.MyJobData.ToolData toolDataItem;
                // Tool data must be both enabled and output-enabled; surface maps request 3D and
                // profiles request 2D, in either of their two type variants.
                for (int t = 0; t < toolCount; t++)
                {
                    toolData = jobData.GetTool(t);
                    for (int td = 0; td < toolData.ToolDataCount; td++)
                    {
                        toolDataItem = toolData.GetToolData(td);
                        if (toolDataItem.ToolDataEnabled && toolDataItem.OutputEnabled)
                        {
                            if (toolDataItem.ToolDataType == GoHMI.GoSDK_Constants.GoToolData_SurfaceMap || toolDataItem.ToolDataType == GoHMI.GoSDK_Constants.GoToolData_SurfaceMapMM)
                            {
                                show3DReq = true;
                            }
                            if (toolDataItem.ToolDataType == GoHMI.GoSDK_Constants.GoToolData_Profile || toolDataItem.ToolDataType == GoHMI.GoSDK_Constants.GoToolData_ProfileMM)
                            {
                                show2DReq = true;
                            }
                        }
                    }
                }


                // Create 3D
                if (show3DReq)
                {
                    // 3D config for the current serial with a fixed-range labelled frame and
                    // separated Z scaling.
                    GoHMI.MyVisualizerOutput.GraphicalOutputConfig viz3D = new GoHMI.MyVisualizerOutput.GraphicalOutputConfig();
                    viz3D.Serial = serial;
                    viz3D.VisualizerType = GoHMI.Types.VisType.vis_3D;
                    viz3D.labelledFrame.ShowLabelledFrame = true;
                    viz3D.labelledFrame.RangeType = GoHMI.Types.LabelledFrameType.lft_Fixed;
                    viz3D.labelledFrame.ZScaling3DMethod = GoHMI.Types.ZScalingMethod_3D.zsm_Separated;

                    // define boundaries plane data
                    double minX, minY, minZ, maxX, maxY, maxZ;
                    // The frame uses the job's active area when available.
                    bool getBB = sens.GetActiveAreaOfCurrentJob(out minX, out maxX, out minY, out maxY, out minZ, out maxZ);
                    if (getBB)
                    {
                        viz3D.labelledFrame.LabelledFrameFixedRangeXMin = minX;
                        viz3D.labelledFrame.LabelledFrameFixedRangeXMax = maxX;
                        // A zero-width Y range gets the X range instead, so the frame is not flat;
                        // for example X -40..40 with Y 0..0 yields Y -40..40.
                        if (minY == maxY)
                        {
                            // 2D sensor detected
                            viz3D.labelledFrame.LabelledFrameFixedRangeYMin = minX;
                            viz3D.labelledFrame.LabelledFrameFixedRangeYMax = maxX;
                        }
                        else
                        {
                            viz3D.labelledFrame.LabelledFrameFixedRangeYMin = minY;
                            viz3D.labelledFrame.LabelledFrameFixedRangeYMax = maxY;
                        }
                        viz3D.labelledFrame.LabelledFrameFixedRangeZMin = minZ;
                        viz3D.labelledFrame.LabelledFrameFixedRangeZMax = maxZ;
                    }
                    else
                    {
                        // When the active area cannot be read, a fixed box of -50 to 50 on each
                        // axis is used.
                        viz3D.labelledFrame.LabelledFrameFixedRangeXMin = -50;
                        viz3D.labelledFrame.LabelledFrameFixedRangeXMax = 50;
                        viz3D.labelledFrame.LabelledFrameFixedRangeYMin = -50;
                        viz3D.labelledFrame.LabelledFrameFixedRangeYMax = 50;
                        viz3D.labelledFrame.LabelledFrameFixedRangeZMin = -50;
                        viz3D.labelledFrame.LabelledFrameFixedRangeZMax = 50;
                    }

                    // Each output-enabled height surface becomes an opaque surface element.
                    for (int r = 0; r < jobData.RawDataCount; r++)
                    {
                        rawData = jobData.GetRawData(r);
                        if (rawData.OutputEnabled)
                        {
                            if (rawData.OutputSource == GoHMI.GoSDK_Constants.GoSourceDataType_RawSurface_Height)
                            {
                                GoHMI.MyVisualizerOutput.ElementSurface3D newElem = new GoHMI.MyVisualizerOutput.ElementSurface3D();
                                newElem.DataSource_RawData = rawData.DataType;
                                newElem.Definition = GoHMI.Types.ElementDefinitionMethod.edm_Surface_RawData;
                                // Pairs the surface with any output-enabled intensity raw data of
                                // the same DataType; if several match the last one wins, and with
                                // none the intensity source stays unset.
                                for (int c = 0; c < jobData.RawDataCount; c++)
                                {
                                    GoHMI.MyJobData.RawData newRawData = jobData.GetRawData(c);
                                    if (newRawData.OutputEnabled && newRawData.OutputSource==GoHMI.GoSDK_Constants.GoSourceDataType_RawSurface_Intensity)
                                    {
                                        if (newRawData.DataType == rawData.DataType)
                                        {
                                            newElem.DataSource_IntensityRawData = newRawData.DataType;
                                        }
                                    }
                                }
                                newElem.Transparency = 0.0;
                                viz3D.AttachElement(newElem);
                            }
                        }
                    }

                    for (int t = 0; t < toolCount; t++)
                    {
                        toolData = jobData.GetTool(t);

                        // Features are drawn only for tools whose source dimension is 3; feature
                        // types other than point, line, circle and plane are skipped.
                        if (toolData.SourceDim == 3)
                        {
                            for (int f = 0; f < toolData.FeatureCount; f++)
                            {
                                featData = toolData.GetFeature(f);
                                if (featData.FeatEnabled && featData.OutputEnabled)
                                {
                                    if (featData.DataType == GoHMI.GoSDK_Constants.GoFeatureType_Point)
                                    {
                                        GoHMI.MyVisualizerOutput.ElementPoint3D newElem = new GoHMI.MyVisualizerOutput.ElementPoint3D();
                                        newElem.DataSource_PointFeatureID = featData.ID;
                                        newElem.Definition = GoHMI.Types.ElementDefinitionMethod.edm_Point_Feat;
                                        newElem.MyColor = Color.Blue;
                                        newElem.Transparency = 0.0;
                                        newElem.Size = 1;
                                        viz3D.AttachElement(newElem);
                                    }
                                    else if (featData.DataType == GoHMI.GoSDK_Constants.GoFeatureType_Line)
                                    {
                                        GoHMI.MyVisualizerOutput.ElementLine3D newElem = new GoHMI.MyVisualizerOutput.ElementLine3D();
                                        newElem.DataSource_LineFeatureID = featData.ID;
                                        newElem.Definition = GoHMI.Types.ElementDefinitionMethod.edm_Line3D_Feature;
                                        newElem.MyColor = Color.Red;
                                        newElem.Transparency = 0.0;
                                        newElem.Size = 0.5;
                                        viz3D.AttachElement(newElem);
                                    }
                                    else if (featData.DataType == GoHMI.GoSDK_Constants.GoFeatureType_Circle)
                                    {
                                        GoHMI.MyVisualizerOutput.ElementCircle3D newElem = new GoHMI.MyVisualizerOutput.ElementCircle3D();
                                        newElem.DataSource_CircleFeatureID = featData.ID;
                                        newElem.Definition = GoHMI.Types.ElementDefinitionMethod.edm_Circle3D_Feature;
                                        newElem.MyColor = Color.Yellow;
                                        newElem.Transparency = 0.0;
                                        newElem.Size = 0.5;
                                        viz3D.AttachElement(newElem);
                                    }
                                    else if (featData.DataType == GoHMI.GoSDK_Constants.GoFeatureType_Plane)
                                    {
                                        GoHMI.MyVisualizerOutput.ElementPlane3D newElem = new GoHMI.MyVisualizerOutput.ElementPlane3D();
                                        newElem.DataSource_PlaneFeatureID = featData.ID;
                                        newElem.Definition = GoHMI.Types.ElementDefinitionMethod.edm_Plane_Feature;
                                        newElem.MyColor = Color.White;
                                        // Planes are white and 70% transparent so surfaces behind
                                        // them stay visible; the other feature shapes are opaque.
                                        newElem.Transparency = 0.7;
                                        newElem.Size = 0.5;
                                        viz3D.AttachElement(newElem);
                                    }
                                }
                            }
                        }

                        // Surface-map tool data is added for every tool regardless of source
                        // dimension, at 50% transparency.
                        for (int td = 0; td < toolData.ToolDataCount; td++)
                        {
                            toolDataItem = toolData.GetToolData(td);
                            if (toolDataItem.ToolDataEnabled && toolDataItem.OutputEnabled)
                            {
                                if (toolDataItem.ToolDataType == GoHMI.GoSDK_Constants.GoToolData_SurfaceMap || toolDataItem.ToolDataType == GoHMI.GoSDK_Constants.GoToolData_SurfaceMapMM)
                                {
                                    GoHMI.MyVisualizerOutput.ElementSurface3D newElem = new GoHMI.MyVisualizerOutput.ElementSurface3D();
                                    newElem.DataSource_ToolDataID = toolDataItem.ID;
                                    newElem.Definition = GoHMI.Types.ElementDefinitionMethod.edm_Surface_ToolData;
                                    newElem.Transparency = 0.5;
                                    viz3D.AttachElement(newElem);
                                }
                            }
                        }
                    }

                    // The view is created into panelShow3D with the finished config, and only then
                    // is the reset button shown.
                    show3D = new GoHMI.GoHMI_Show3D(this.panelShow3D, DockStyle.Fill, new Point(0,0), viz3D);
                    this.buttonResetView3D.Visible = true;
                }

                // Create 2D
                if (show2DReq)
                {
                    // 2D config for the same serial with a fixed-range labelled frame; unlike the
                    // 3D one it sets no Z scaling method.
                    GoHMI.MyVisualizerOutput.GraphicalOutputConfig viz2D = new GoHMI.MyVisualizerOutput.GraphicalOutputConfig();
                    viz2D.Serial = serial;
                    viz2D.VisualizerType = GoHMI.Types.VisType.vis_2D;
                    viz2D.labelledFrame.ShowLabelledFrame = true;
                    viz2D.labelledFrame.RangeType = GoHMI.Types.LabelledFrameType.lft_Fixed;

                    // 2D boundaries
                    double minX, minY, minZ, maxX, maxY, maxZ;
                    // Same active-area lookup and -50..50 fallback as the 3D view; here both
                    // branches take the Y range from minY and maxY.
                    bool getBB = sens.GetActiveAreaOfCurrentJob(out minX, out maxX, out minY, out maxY, out minZ, out maxZ);
                    if (getBB)
                    {
                        viz2D.labelledFrame.LabelledFrameFixedRangeXMin = minX;
                        viz2D.labelledFrame.LabelledFrameFixedRangeXMax = maxX;
                        if (minY == maxY)
                        {
                            // 2D sensor detected
                            viz2D.labelledFrame.LabelledFrameFixedRangeYMin = minY;
                            viz2D.labelledFrame.LabelledFrameFixedRangeYMax = maxY;
                        }
                        else
                        {
                            viz2D.labelledFrame.LabelledFrameFixedRangeYMin = minY;
                            viz2D.labelledFrame.LabelledFrameFixedRangeYMax = maxY;
                        }
                        viz2D.labelledFrame.LabelledFrameFixedRangeZMin = minZ;
                        viz2D.labelledFrame.LabelledFrameFixedRangeZMax = maxZ;
                    }
                    else
                    {
                        viz2D.labelledFrame.LabelledFrameFixedRangeXMin = -50;
                        viz2D.labelledFrame.LabelledFrameFixedRangeXMax = 50;
                        viz2D.labelledFrame.LabelledFrameFixedRangeYMin = -50;
                        viz2D.labelledFrame.LabelledFrameFixedRangeYMax = 50;
                        viz2D.labelledFrame.LabelledFrameFixedRangeZMin = -50;
                        viz2D.labelledFrame.LabelledFrameFixedRangeZMax = 50;
                    }

                    // add profiles
                    for (int r = 0; r < jobData.RawDataCount; r++)
                    {
                        // Every output-enabled raw profile is drawn as a red element of size 2.
                        rawData = jobData.GetRawData(r);
                        if (rawData.OutputEnabled)
                        {
                            if (rawData.OutputSource == GoHMI.GoSDK_Constants.GoSourceDataType_RawProfile)
                            {
                                GoHMI.MyVisualizerOutput.ElementProfile2D newElem = new GoHMI.MyVisualizerOutput.ElementProfile2D();
                                newElem.DataSource_RawData = rawData.DataType;
                                newElem.Definition = GoHMI.Types.ElementDefinitionMethod.edm_Profile_RawData;
                                newElem.Size = 2;
                                newElem.MyColor = Color.Red;
                                viz2D.AttachElement(newElem);
                            }
                        }
                    }

                    // add result features and profile tool results
                    for (int t = 0; t < toolCount; t++)
                    {
                        toolData = jobData.GetTool(t);

                        // Point, line and circle features are drawn only for tools with source
                        // dimension 2; points are larger here (size 10) than in 3D.
                        if (toolData.SourceDim == 2)
                        {
                            for (int f = 0; f < toolData.FeatureCount; f++)
                            {
                                featData = toolData.GetFeature(f);
                                if (featData.FeatEnabled && featData.OutputEnabled)
                                {
                                    if (featData.DataType == GoHMI.GoSDK_Constants.GoFeatureType_Point)
                                    {
                                        GoHMI.MyVisualizerOutput.ElementPoint2D newElem = new GoHMI.MyVisualizerOutput.ElementPoint2D();
                                        newElem.DataSource_PointFeatureID = featData.ID;
                                        newElem.Definition = GoHMI.Types.ElementDefinitionMethod.edm_Point_Feat;
                                        newElem.MyColor = Color.Blue;
                                        newElem.Size = 10;
                                        viz2D.AttachElement(newElem);
                                    }
                                    else if (featData.DataType == GoHMI.GoSDK_Constants.GoFeatureType_Line)
                                    {
                                        GoHMI.MyVisualizerOutput.ElementLine2D newElem = new GoHMI.MyVisualizerOutput.ElementLine2D();
                                        newElem.DataSource_LineFeatureID = featData.ID;
                                        newElem.Definition = GoHMI.Types.ElementDefinitionMethod.edm_Line2D_Feature;
                                        newElem.MyColor = Color.Yellow;
                                        newElem.Size = 1;
                                        viz2D.AttachElement(newElem);
                                    }
                                    else if (featData.DataType == GoHMI.GoSDK_Constants.GoFeatureType_Circle)
                                    {
                                        GoHMI.MyVisualizerOutput.ElementCircle2D newElem = new GoHMI.MyVisualizerOutput.ElementCircle2D();
                                        newElem.DataSource_CircleFeatureID = featData.ID;
                                        newElem.Definition = GoHMI.Types.ElementDefinitionMethod.edm_Circle2D_Feature;
                                        newElem.MyColor = Color.Green;
                                        newElem.Size = 1;
                                        viz2D.AttachElement(newElem);
                                    }
                                }
                            }

                            // adding circle from two extracted features
                            if (toolData.ToolType == GoHMI.GoSDK_Constants.GoExtToolType_GroovePositioner)
                            {
                                // For a groove positioner tool, a circle is drawn from its center
                                // point feature and its radius measurement; -1 marks "not found".
                                int radiusID = -1;
                                int centerFeatID = -1;
                                // Feature
                                for (int f = 0; f < toolData.FeatureCount; f++)
                                {
                                    featData = toolData.GetFeature(f);
                                    if (featData.FeatEnabled && featData.OutputEnabled)
                                    {
                                        // Names are matched exactly and case-sensitively, and the
                                        // first enabled output match wins.
                                        if (featData.FeatName == "Center Point")
                                        {
                                            centerFeatID = featData.ID;
                                            break;
                                        }
                                    }
                                }

                                for (int m = 0; m < toolData.MeasurementCount; m++)
                                {
                                    measData = toolData.GetMeasurement(m);

                                    if (measData.MeasEnabled && measData.OutputEnabled)
                                    {
                                        if (measData.MeasName == "Radius")
                                        {
                                            radiusID = measData.ID;
                                            break;
                                        }
                                    }
                                }

                                // The circle is added only when both the center feature and the
                                // radius measurement were found.
                                if (radiusID > -1 && centerFeatID > -1)
                                {
                                    GoHMI.MyVisualizerOutput.ElementCircle2D newElem = new GoHMI.MyVisualizerOutput.ElementCircle2D();
                                    newElem.Definition = GoHMI.Types.ElementDefinitionMethod.edm_Circle2D_CenterFeat;
                                    newElem.DataSource_CenterPointFeatureID = centerFeatID;
                                    newElem.DataSource_RadiusMeasID = radiusID;
                                    newElem.MyColor = Color.Green;
                                    newElem.Size = 1;
                                    viz2D.AttachElement(newElem);
                                }
                            }
                        }

                        // Profile tool data from every tool is drawn in medium violet red; surface
                        // section tools are shown as points only.
                        for (int td = 0; td < toolData.ToolDataCount; td++)
                        {
                            toolDataItem = toolData.GetToolData(td);
                            if (toolDataItem.ToolDataEnabled && toolDataItem.OutputEnabled)
                            {
                                if (toolDataItem.ToolDataType == GoHMI.GoSDK_Constants.GoToolData_Profile || toolDataItem.ToolDataType == GoHMI.GoSDK_Constants.GoToolData_ProfileMM)
                                {
                                    GoHMI.MyVisualizerOutput.ElementProfile2D newElem = new GoHMI.MyVisualizerOutput.ElementProfile2D();
                                    newElem.DataSource_ToolDataID = toolDataItem.ID;
                                    newElem.Definition = GoHMI.Types.ElementDefinitionMethod.edm_Profile_ToolData;
                                    newElem.Size = 2;
                                    newElem.MyColor = Color.MediumVioletRed;
                                    if (toolData.ExtToolTypeName == GoHMI.GoSDK_Constants.GoExtTool_ToolTypeName_SurfaceSection)
                                        newElem.ShowOnlyPoints = true;
                                    viz2D.AttachElement(newElem);
                                }
                            }
                        }
                    }
                    // The 2D view gets no reset button; panelShow2D simply receives the new view.
                    show2D = new GoHMI.GoHMI_Show2D(panelShow2D, DockStyle.Fill, new Point(0, 0), viz2D);
                }

                // Created and placed only on the first rebuild, so repeated rebuilds reuse one
                // label instead of stacking new ones.
                if (this.showLastMeasIDValueRuntimeCreated == null)
                {
                    showLastMeasIDValueRuntimeCreated = new GoHMI.Label_ShowLastValue();
                    this.showLastMeasIDValueRuntimeCreated.Parent = this.tabPageRunStats;
                    this.showLastMeasIDValueRuntimeCreated.Left = this.label_ShowLastValueMeasurement.Left;
                    // Placed 2 pixels below the measurement label: with its designer Top 187 and
                    // Height 19 this gives Top 208 at Left 6 and width 180.
                    this.showLastMeasIDValueRuntimeCreated.Top = this.label_ShowLastValueMeasurement.Top + this.label_ShowLastValueMeasurement.Height + 2;
                    this.showLastMeasIDValueRuntimeCreated.Width = this.label_ShowLastValueMeasurement.Width;
                    this.showLastMeasIDValueRuntimeCreated.BorderStyle = BorderStyle.FixedSingle;
                }
                // With no enabled output measurement, the label shows the frame index (the
                // type of the frame-index label), and MeasID keeps its previous value.
                if (measIDList.Count == 0)
                {
                    this.showLastMeasIDValueRuntimeCreated.Type = GoHMI.Types.LabelType.lt_FrameIndex;
                }
                else
                {
                    this.showLastMeasIDValueRuntimeCreated.Type = GoHMI.Types.LabelType.lt_Measurement;
                    // Shows the first enabled output measurement, without limit-based coloring.
                    this.showLastMeasIDValueRuntimeCreated.MeasID = measIDList[0];
                    this.showLastMeasIDValueRuntimeCreated.UseLimitsForColoringValue = false;
                }
            }
        }

        /// <summary>
        /// Shared click handler for the five stat buttons and the interrupt and continue buttons;
        /// it branches on the sender.
        /// </summary>
        private void OnButtonClick_RunStats(object sender, EventArgs e)
        {
            // Guard for the case where a failed rebuild left _runStats null while the buttons stay
            // enabled.
            if (_runStats == null)
                return;

            if (sender == this.buttonRunStatSaveConfig)
            {
                // Saves to a fixed file in the startup folder with no dialog, overwriting any
                // previous save.
                string filePath = System.Windows.Forms.Application.StartupPath + "\\RunStats_MyTestConfig.xml";
                bool done = _runStats.WriteToXMLFile(filePath);
                if (!done)
                    listBoxShowNotifies.Items.Add("Failure on saving the stat configuration to the file: " + filePath);
            }
            else if (sender == this.buttonRunStatLoadConfig)
            {
                openFileDialog1.Title = "Open stat config...";
                openFileDialog1.Filter = "xml files (*.xml)|*.xml";
                openFileDialog1.FilterIndex = 1;
                openFileDialog1.AddExtension = true;
                openFileDialog1.InitialDirectory = System.Windows.Forms.Application.StartupPath + "\\";

                // A cancelled dialog does nothing; a failed read is only logged.
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    bool done = _runStats.ReadFromXMLFile(openFileDialog1.FileName);
                    if (!done)
                        listBoxShowNotifies.Items.Add("Error on opening the stat config file: " + openFileDialog1.FileName);
                }
            }
            else if (sender == this.buttonRunStatSaveTotalResults)
            {
                this.saveFileDialog1.Title = "Save total results as...";
                this.saveFileDialog1.Filter = "csv files (*.csv)|*.csv";
                this.saveFileDialog1.FilterIndex = 1;
                // Both CSV exports reuse saveFileDialog1 and reset its title, filter and folder
                // each time, asking before overwriting an existing file.
                this.saveFileDialog1.OverwritePrompt = true;
                this.saveFileDialog1.AddExtension = true;
                this.saveFileDialog1.InitialDirectory = System.Windows.Forms.Application.StartupPath + "\\";

                if (this.saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    bool done = _runStats.SaveStatResults_CSV(this.saveFileDialog1.FileName);
                    if (!done)
                        listBoxShowNotifies.Items.Add("Error on saving the total stat results to the file: " + this.saveFileDialog1.FileName);
                }
            }
            else if (sender == this.buttonRunStatSaveSingleResults)
            {
                this.saveFileDialog1.Title = "Save single values as...";
                this.saveFileDialog1.Filter = "csv files (*.csv)|*.csv";
                this.saveFileDialog1.FilterIndex = 1;
                this.saveFileDialog1.OverwritePrompt = true;
                this.saveFileDialog1.AddExtension = true;
                this.saveFileDialog1.InitialDirectory = System.Windows.Forms.Application.StartupPath + "\\";

                if (this.saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    bool done = _runStats.SaveSingleValues_CSV(this.saveFileDialog1.FileName);
                    if (!done)
                        listBoxShowNotifies.Items.Add("Error on saving the single value stat results to the file: " + this.saveFileDialog1.FileName);
                }
            }
            else if (sender == this.buttonbuttonRunStatReset)
            {
                // Reset, interrupt and continue are passed straight to RunStats.
                _runStats.ResetStats();
            }
            else if (sender == this.buttonInterruptCalc)
            {
                _runStats.InterruptCalc();
            }
            else if (sender == this.buttonContinueCalc)
            {
                _runStats.ContinueCalc();
            }
        }

        /// <summary>
        /// Replaces the 3D view with one built from a chosen XML config file. Numbered log markers
        /// go to the general log at each step, and any exception is caught and written there rather
        /// than to the message list.
        /// </summary>
        private void buttonLoadConfig3DForRun_Click(object sender, EventArgs e)
        {
            try
            {
                this.buttonResetView3D.Visible = false;

                if (show3D != null)
                {
                    // The old view is detached and disposed before the dialog opens, so cancelling
                    // leaves the 3D tab with no view and show3D null.
                    show3D.Parent = null;
                    show3D.Dispose();
                    show3D = null;
                }

                // Markers 1 to 4 record setup, before the dialog, after OK and after cancel, so
                // the log shows how far the handler got.
                GoHMI.Loggers.Instance.GeneralLogInstance.AddMessageToLogView(GoHMI.Types.LogLevel.Message, DateTime.Now, "TEST____XYZXYZ: 1");
                openFileDialog1.Title = "Open config file for 3D...";
                openFileDialog1.Filter = "xml files (*.xml)|*.xml";
                openFileDialog1.FilterIndex = 1;
                openFileDialog1.AddExtension = true;
                openFileDialog1.InitialDirectory = System.Windows.Forms.Application.StartupPath + "\\";
                GoHMI.Loggers.Instance.GeneralLogInstance.AddMessageToLogView(GoHMI.Types.LogLevel.Message, DateTime.Now, "TEST____XYZXYZ: 2");

                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    GoHMI.Loggers.Instance.GeneralLogInstance.AddMessageToLogView(GoHMI.Types.LogLevel.Message, DateTime.Now, "TEST____XYZXYZ: 3");
                    // show3D is passed as out so the loader can assign the new control. The reset
                    // button is shown only on success.
                    bool done = goVisionMain.LoadConfig_Create3DControl(openFileDialog1.FileName, this.panelShow3D, DockStyle.Fill, new Point(0, 0), out show3D);
                    if (!done)
                        listBoxShowNotifies.Items.Add("Error on opening the 3D config file: " + openFileDialog1.FileName);
                    else
                        this.buttonResetView3D.Visible = true;
                }
                else
                    GoHMI.Loggers.Instance.GeneralLogInstance.AddMessageToLogView(GoHMI.Types.LogLevel.Message, DateTime.Now, "TEST____XYZXYZ: 4");
            }
            catch (Exception exc)
            {
                // Errors are logged only to the general log; the message list receives nothing in
                // this case.
                GoHMI.Loggers.Instance.GeneralLogInstance.AddMessageToLogView(GoHMI.Types.LogLevel.Error, DateTime.Now, "TEST____XYZXYZ: Exception: " + exc.Message);
            }
        }

        /// <summary>
        /// 2D counterpart of the 3D load handler, without logging markers or exception handling; a
        /// failed load is reported in the message list.
        /// </summary>
        private void buttonLoadConfig2DForRun_Click(object sender, EventArgs e)
        {
            if (show2D != null)
            {
                show2D.Parent = null;
                show2D.Dispose();
                show2D=null;
            }

            openFileDialog1.Title = "Open config file for 2D...";
            openFileDialog1.Filter = "xml files (*.xml)|*.xml";
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.AddExtension = true;
            openFileDialog1.InitialDirectory = System.Windows.Forms.Application.StartupPath + "\\";

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                bool done = goVisionMain.LoadConfig_Create2DControl(openFileDialog1.FileName, this.panelShow2D, DockStyle.Fill, new Point(0, 0), out show2D);
                if (!done)
                    listBoxShowNotifies.Items.Add("Error on opening the 2D config file: " + openFileDialog1.FileName);
            }
        }

        /// <summary>
        /// Resets the 3D view orientation; does nothing when no 3D view exists.
        /// </summary>
        private void buttonResetView3D_Click(object sender, EventArgs e)
        {
            if (show3D == null)
                return;

            show3D.ResetView();
        }

        #endregion

        /// <summary>
        /// Splits the diagram page between the two graph panels; for a page width of 1027 each
        /// panel gets (1027 - 4) / 2 = 511 pixels and the right panel starts at 513.
        /// </summary>
        private void tabPageStatsDiagrams_Resize(object sender, EventArgs e)
        {
            // Set the size of the panels in the tabPageStatsDiagrams
            int pageWidth = this.tabPageStatsDiagrams.Width;
            this.panelStatsGraph1RunTime.Width = (pageWidth - 4) / 2;
            this.panelStatsGraph2DesignTime.Left = pageWidth / 2;
            this.panelStatsGraph2DesignTime.Width = (pageWidth - 4) / 2;
        }

        /// <summary>
        /// Calls ClearData on every graph RunStats holds; does nothing before the first successful
        /// rebuild.
        /// </summary>
        private void buttonClearStatGraphs_Click(object sender, EventArgs e)
        {
            if (_runStats != null)
            {
                List<GoHMI.ShowStatsGraph> graphList = _runStats.GraphList;
                if (graphList != null)
                {
                    for (int i = 0; i < graphList.Count; i++)
                        graphList[i].ClearData();
                }
            }
        }

        /// <summary>
        /// Standard disposal override; because components is never assigned, only base.Dispose runs
        /// here, and the stats and view objects are released in FormClosing instead.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out all designer controls under suspended layout. The stat buttons
        /// start disabled, the calc and reset-view buttons start hidden, and the button Click, page
        /// Resize and FormClosing handlers are hooked up here rather than in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControlLog = new System.Windows.Forms.TabControl();
            this.tabPageMessages = new System.Windows.Forms.TabPage();
            this.listBoxShowNotifies = new System.Windows.Forms.ListBox();
            this.tabPageRunStats = new System.Windows.Forms.TabPage();
            this.buttonContinueCalc = new System.Windows.Forms.Button();
            this.buttonInterruptCalc = new System.Windows.Forms.Button();
            this.label_ShowLastValueMeasurement = new GoHMI.Label_ShowLastValue();
            this.label_ShowLastValueFramIndex = new GoHMI.Label_ShowLastValue();
            this.panelStats = new System.Windows.Forms.Panel();
            this.buttonbuttonRunStatReset = new System.Windows.Forms.Button();
            this.buttonRunStatSaveSingleResults = new System.Windows.Forms.Button();
            this.buttonRunStatSaveTotalResults = new System.Windows.Forms.Button();
            this.buttonRunStatLoadConfig = new System.Windows.Forms.Button();
            this.buttonRunStatSaveConfig = new System.Windows.Forms.Button();
            this.tabPageStatLabels = new System.Windows.Forms.TabPage();
            this.label_ShowLastStatsValue_DesignTimeRange = new GoHMI.Label_ShowLastStatsValue();
            this.tabPageStatsDiagrams = new System.Windows.Forms.TabPage();
            this.buttonClearStatGraphs = new System.Windows.Forms.Button();
            this.panelStatsGraph2DesignTime = new System.Windows.Forms.Panel();
            this.showStatsGraph1 = new GoHMI.ShowStatsGraph();
            this.panelStatsGraph1RunTime = new System.Windows.Forms.Panel();
            this.tabPageShow3DRun = new System.Windows.Forms.TabPage();
            this.buttonResetView3D = new System.Windows.Forms.Button();
            this.panelShow3D = new System.Windows.Forms.Panel();
            this.buttonLoadConfig3DForRun = new System.Windows.Forms.Button();
            this.tabPageShow2DRun = new System.Windows.Forms.TabPage();
            this.panelShow2D = new System.Windows.Forms.Panel();
            this.buttonLoadConfig2DForRun = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.simpleSensorComboBox_Jobs = new GoHMI.SimpleSensorComboBox();
            this.simpleSensorComboBox_Serials = new GoHMI.SimpleSensorComboBox();
            this.simpleSensorExposureControl1 = new GoHMI.SimpleSensorExposureControl();
            this.simpleSensorInfoControl_State = new GoHMI.SimpleSensorInfoControl();
            this.simpleSensorButton_SnapShot = new GoHMI.SimpleSensorButton();
            this.simpleSensorButton_ExecAlign = new GoHMI.SimpleSensorButton();
            this.simpleSensorButton_ClearAlign = new GoHMI.SimpleSensorButton();
            this.simpleSensorButton_Stop = new GoHMI.SimpleSensorButton();
            this.simpleSensorButton_Start = new GoHMI.SimpleSensorButton();
            this.tabControlLog.SuspendLayout();
            this.tabPageMessages.SuspendLayout();
            this.tabPageRunStats.SuspendLayout();
            this.tabPageStatLabels.SuspendLayout();
            this.tabPageStatsDiagrams.SuspendLayout();
            this.panelStatsGraph2DesignTime.SuspendLayout();
            this.tabPageShow3DRun.SuspendLayout();
            this.tabPageShow2DRun.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlLog
            // 
            this.tabControlLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlLog.Controls.Add(this.tabPageMessages);
            this.tabControlLog.Controls.Add(this.tabPageRunStats);
            this.tabControlLog.Controls.Add(this.tabPageStatLabels);
            this.tabControlLog.Controls.Add(this.tabPageStatsDiagrams);
            this.tabControlLog.Controls.Add(this.tabPageShow3DRun);
            this.tabControlLog.Controls.Add(this.tabPageShow2DRun);
            this.tabControlLog.Location = new System.Drawing.Point(12, 169);
            this.tabControlLog.Name = "tabControlLog";
            this.tabControlLog.SelectedIndex = 0;
            this.tabControlLog.Size = new System.Drawing.Size(1035, 357);
            this.tabControlLog.TabIndex = 10;
            // 
            // tabPageMessages
            // 
            this.tabPageMessages.Controls.Add(this.listBoxShowNotifies);
            this.tabPageMessages.Location = new System.Drawing.Point(4, 22);
            this.tabPageMessages.Name = "tabPageMessages";
            this.tabPageMessages.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMessages.Size = new System.Drawing.Size(1027, 331);
            this.tabPageMessages.TabIndex = 0;
            this.tabPageMessages.Text = "Messages";
            this.tabPageMessages.UseVisualStyleBackColor = true;
            // 
            // listBoxShowNotifies
            // 
            this.listBoxShowNotifies.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.listBoxShowNotifies.FormattingEnabled = true;
            this.listBoxShowNotifies.Location = new System.Drawing.Point(6, 6);
            this.listBoxShowNotifies.Name = "listBoxShowNotifies";
            this.listBoxShowNotifies.Size = new System.Drawing.Size(916, 316);
            this.listBoxShowNotifies.TabIndex = 9;
            // 
            // tabPageRunStats
            // 
            this.tabPageRunStats.Controls.Add(this.buttonContinueCalc);
            this.tabPageRunStats.Controls.Add(this.buttonInterruptCalc);
            this.tabPageRunStats.Controls.Add(this.label_ShowLastValueMeasurement);
            this.tabPageRunStats.Controls.Add(this.label_ShowLastValueFramIndex);
            this.tabPageRunStats.Controls.Add(this.panelStats);
            this.tabPageRunStats.Controls.Add(this.buttonbuttonRunStatReset);
            this.tabPageRunStats.Controls.Add(this.buttonRunStatSaveSingleResults);
            this.tabPageRunStats.Controls.Add(this.buttonRunStatSaveTotalResults);
            this.tabPageRunStats.Controls.Add(this.buttonRunStatLoadConfig);
            this.tabPageRunStats.Controls.Add(this.buttonRunStatSaveConfig);
            this.tabPageRunStats.Location = new System.Drawing.Point(4, 22);
            this.tabPageRunStats.Name = "tabPageRunStats";
            this.tabPageRunStats.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageRunStats.Size = new System.Drawing.Size(1027, 331);
            this.tabPageRunStats.TabIndex = 1;
            this.tabPageRunStats.Text = "Stats";
            this.tabPageRunStats.UseVisualStyleBackColor = true;
            // 
            // buttonContinueCalc
            // 
            this.buttonContinueCalc.Location = new System.Drawing.Point(6, 299);
            this.buttonContinueCalc.Name = "buttonContinueCalc";
            this.buttonContinueCalc.Size = new System.Drawing.Size(180, 23);
            this.buttonContinueCalc.TabIndex = 10;
            this.buttonContinueCalc.Text = "Continue calculation";
            this.buttonContinueCalc.UseVisualStyleBackColor = true;
            this.buttonContinueCalc.Visible = false;
            this.buttonContinueCalc.Click += new System.EventHandler(this.OnButtonClick_RunStats);
            // 
            // buttonInterruptCalc
            // 
            this.buttonInterruptCalc.Location = new System.Drawing.Point(6, 270);
            this.buttonInterruptCalc.Name = "buttonInterruptCalc";
            this.buttonInterruptCalc.Size = new System.Drawing.Size(180, 23);
            this.buttonInterruptCalc.TabIndex = 9;
            this.buttonInterruptCalc.Text = "Interrupt calculation";
            this.buttonInterruptCalc.UseVisualStyleBackColor = true;
            this.buttonInterruptCalc.Visible = false;
            this.buttonInterruptCalc.Click += new System.EventHandler(this.OnButtonClick_RunStats);
            // 
            // label_ShowLastValueMeasurement
            // 
            this.label_ShowLastValueMeasurement.LabelDescription = "Measurement-ID 1:";
            this.label_ShowLastValueMeasurement.LabelWidth = 109;
            this.label_ShowLastValueMeasurement.Location = new System.Drawing.Point(6, 187);
            this.label_ShowLastValueMeasurement.MeasID = 1;
            this.label_ShowLastValueMeasurement.Name = "label_ShowLastValueMeasurement";
            this.label_ShowLastValueMeasurement.ShowOnlyValue = false;
            this.label_ShowLastValueMeasurement.Size = new System.Drawing.Size(180, 19);
            this.label_ShowLastValueMeasurement.TabIndex = 8;
            this.label_ShowLastValueMeasurement.Type = GoHMI.Types.LabelType.lt_Measurement;
            this.label_ShowLastValueMeasurement.UsedFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_ShowLastValueMeasurement.UseLimitsForColoringValue = true;
            // 
            // label_ShowLastValueFramIndex
            // 
            this.label_ShowLastValueFramIndex.LabelDescription = "Frame index:";
            this.label_ShowLastValueFramIndex.LabelWidth = 109;
            this.label_ShowLastValueFramIndex.Location = new System.Drawing.Point(6, 162);
            this.label_ShowLastValueFramIndex.MeasID = -1;
            this.label_ShowLastValueFramIndex.Name = "label_ShowLastValueFramIndex";
            this.label_ShowLastValueFramIndex.ShowOnlyValue = false;
            this.label_ShowLastValueFramIndex.Size = new System.Drawing.Size(180, 19);
            this.label_ShowLastValueFramIndex.TabIndex = 7;
            this.label_ShowLastValueFramIndex.Type = GoHMI.Types.LabelType.lt_FrameIndex;
            this.label_ShowLastValueFramIndex.UsedFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_ShowLastValueFramIndex.UseLimitsForColoringValue = false;
            // 
            // panelStats
            // 
            this.panelStats.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelStats.Location = new System.Drawing.Point(192, 6);
            this.panelStats.Name = "panelStats";
            this.panelStats.Size = new System.Drawing.Size(829, 319);
            this.panelStats.TabIndex = 5;
            // 
            // buttonbuttonRunStatReset
            // 
            this.buttonbuttonRunStatReset.Enabled = false;
            this.buttonbuttonRunStatReset.Location = new System.Drawing.Point(6, 122);
            this.buttonbuttonRunStatReset.Name = "buttonbuttonRunStatReset";
            this.buttonbuttonRunStatReset.Size = new System.Drawing.Size(180, 23);
            this.buttonbuttonRunStatReset.TabIndex = 4;
            this.buttonbuttonRunStatReset.Text = "Reset stats";
            this.buttonbuttonRunStatReset.UseVisualStyleBackColor = true;
            this.buttonbuttonRunStatReset.Click += new System.EventHandler(this.OnButtonClick_RunStats);
            // 
            // buttonRunStatSaveSingleResults
            // 
            this.buttonRunStatSaveSingleResults.Enabled = false;
            this.buttonRunStatSaveSingleResults.Location = new System.Drawing.Point(6, 93);
            this.buttonRunStatSaveSingleResults.Name = "buttonRunStatSaveSingleResults";
            this.buttonRunStatSaveSingleResults.Size = new System.Drawing.Size(180, 23);
            this.buttonRunStatSaveSingleResults.TabIndex = 3;
            this.buttonRunStatSaveSingleResults.Text = "Save single results";
            this.buttonRunStatSaveSingleResults.UseVisualStyleBackColor = true;
            this.buttonRunStatSaveSingleResults.Click += new System.EventHandler(this.OnButtonClick_RunStats);
            // 
            // buttonRunStatSaveTotalResults
            // 
            this.buttonRunStatSaveTotalResults.Enabled = false;
            this.buttonRunStatSaveTotalResults.Location = new System.Drawing.Point(6, 64);
            this.buttonRunStatSaveTotalResults.Name = "buttonRunStatSaveTotalResults";
            this.buttonRunStatSaveTotalResults.Size = new System.Drawing.Size(180, 23);
            this.buttonRunStatSaveTotalResults.TabIndex = 2;
            this.buttonRunStatSaveTotalResults.Text = "Save total results";
            this.buttonRunStatSaveTotalResults.UseVisualStyleBackColor = true;
            this.buttonRunStatSaveTotalResults.Click += new System.EventHandler(this.OnButtonClick_RunStats);
            // 
            // buttonRunStatLoadConfig
            // 
            this.buttonRunStatLoadConfig.Enabled = false;
            this.buttonRunStatLoadConfig.Location = new System.Drawing.Point(6, 35);
            this.buttonRunStatLoadConfig.Name = "buttonRunStatLoadConfig";
            this.buttonRunStatLoadConfig.Size = new System.Drawing.Size(180, 23);
            this.buttonRunStatLoadConfig.TabIndex = 1;
            this.buttonRunStatLoadConfig.Text = "Load config";
            this.buttonRunStatLoadConfig.UseVisualStyleBackColor = true;
            this.buttonRunStatLoadConfig.Click += new System.EventHandler(this.OnButtonClick_RunStats);
            // 
            // buttonRunStatSaveConfig
            // 
            this.buttonRunStatSaveConfig.Enabled = false;
            this.buttonRunStatSaveConfig.Location = new System.Drawing.Point(6, 6);
            this.buttonRunStatSaveConfig.Name = "buttonRunStatSaveConfig";
            this.buttonRunStatSaveConfig.Size = new System.Drawing.Size(180, 23);
            this.buttonRunStatSaveConfig.TabIndex = 0;
            this.buttonRunStatSaveConfig.Text = "Save config";
            this.buttonRunStatSaveConfig.UseVisualStyleBackColor = true;
            this.buttonRunStatSaveConfig.Click += new System.EventHandler(this.OnButtonClick_RunStats);
            // 
            // tabPageStatLabels
            // 
            this.tabPageStatLabels.Controls.Add(this.label_ShowLastStatsValue_DesignTimeRange);
            this.tabPageStatLabels.Location = new System.Drawing.Point(4, 22);
            this.tabPageStatLabels.Name = "tabPageStatLabels";
            this.tabPageStatLabels.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageStatLabels.Size = new System.Drawing.Size(1027, 331);
            this.tabPageStatLabels.TabIndex = 5;
            this.tabPageStatLabels.Text = "Stat Labels";
            this.tabPageStatLabels.UseVisualStyleBackColor = true;
            // 
            // label_ShowLastStatsValue_DesignTimeRange
            // 
            this.label_ShowLastStatsValue_DesignTimeRange.LabelDescription = "Range Meas-ID -1:";
            this.label_ShowLastStatsValue_DesignTimeRange.LabelWidth = 109;
            this.label_ShowLastStatsValue_DesignTimeRange.Location = new System.Drawing.Point(6, 6);
            this.label_ShowLastStatsValue_DesignTimeRange.MeasID = -1;
            this.label_ShowLastStatsValue_DesignTimeRange.Name = "label_ShowLastStatsValue_DesignTimeRange";
            this.label_ShowLastStatsValue_DesignTimeRange.ShowOnlyValue = false;
            this.label_ShowLastStatsValue_DesignTimeRange.Size = new System.Drawing.Size(210, 19);
            this.label_ShowLastStatsValue_DesignTimeRange.StatType = GoHMI.Types.StatsLabelType.slt_Range;
            this.label_ShowLastStatsValue_DesignTimeRange.TabIndex = 0;
            this.label_ShowLastStatsValue_DesignTimeRange.UsedFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // tabPageStatsDiagrams
            // 
            this.tabPageStatsDiagrams.Controls.Add(this.buttonClearStatGraphs);
            this.tabPageStatsDiagrams.Controls.Add(this.panelStatsGraph2DesignTime);
            this.tabPageStatsDiagrams.Controls.Add(this.panelStatsGraph1RunTime);
            this.tabPageStatsDiagrams.Location = new System.Drawing.Point(4, 22);
            this.tabPageStatsDiagrams.Name = "tabPageStatsDiagrams";
            this.tabPageStatsDiagrams.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageStatsDiagrams.Size = new System.Drawing.Size(1027, 331);
            this.tabPageStatsDiagrams.TabIndex = 4;
            this.tabPageStatsDiagrams.Text = "Stat diagrams";
            this.tabPageStatsDiagrams.UseVisualStyleBackColor = true;
            this.tabPageStatsDiagrams.Resize += new System.EventHandler(this.tabPageStatsDiagrams_Resize);
            // 
            // buttonClearStatGraphs
            // 
            this.buttonClearStatGraphs.Location = new System.Drawing.Point(6, 6);
            this.buttonClearStatGraphs.Name = "buttonClearStatGraphs";
            this.buttonClearStatGraphs.Size = new System.Drawing.Size(198, 23);
            this.buttonClearStatGraphs.TabIndex = 9;
            this.buttonClearStatGraphs.Text = "Clear the stat graphs";
            this.buttonClearStatGraphs.UseVisualStyleBackColor = true;
            this.buttonClearStatGraphs.Click += new System.EventHandler(this.buttonClearStatGraphs_Click);
            // 
            // panelStatsGraph2DesignTime
            // 
            this.panelStatsGraph2DesignTime.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelStatsGraph2DesignTime.Controls.Add(this.showStatsGraph1);
            this.panelStatsGraph2DesignTime.Location = new System.Drawing.Point(465, 28);
            this.panelStatsGraph2DesignTime.Margin = new System.Windows.Forms.Padding(2);
            this.panelStatsGraph2DesignTime.Name = "panelStatsGraph2DesignTime";
            this.panelStatsGraph2DesignTime.Size = new System.Drawing.Size(557, 297);
            this.panelStatsGraph2DesignTime.TabIndex = 8;
            // 
            // showStatsGraph1
            // 
            this.showStatsGraph1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.showStatsGraph1.Location = new System.Drawing.Point(0, 0);
            this.showStatsGraph1.Name = "showStatsGraph1";
            this.showStatsGraph1.ShowLegend = true;
            this.showStatsGraph1.Size = new System.Drawing.Size(557, 297);
            this.showStatsGraph1.TabIndex = 0;
            // 
            // panelStatsGraph1RunTime
            // 
            this.panelStatsGraph1RunTime.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.panelStatsGraph1RunTime.Location = new System.Drawing.Point(5, 28);
            this.panelStatsGraph1RunTime.Margin = new System.Windows.Forms.Padding(2);
            this.panelStatsGraph1RunTime.Name = "panelStatsGraph1RunTime";
            this.panelStatsGraph1RunTime.Size = new System.Drawing.Size(456, 297);
            this.panelStatsGraph1RunTime.TabIndex = 7;
            // 
            // tabPageShow3DRun
            // 
            this.tabPageShow3DRun.Controls.Add(this.buttonResetView3D);
            this.tabPageShow3DRun.Controls.Add(this.panelShow3D);
            this.tabPageShow3DRun.Controls.Add(this.buttonLoadConfig3DForRun);
            this.tabPageShow3DRun.Location = new System.Drawing.Point(4, 22);
            this.tabPageShow3DRun.Margin = new System.Windows.Forms.Padding(2);
            this.tabPageShow3DRun.Name = "tabPageShow3DRun";
            this.tabPageShow3DRun.Padding = new System.Windows.Forms.Padding(2);
            this.tabPageShow3DRun.Size = new System.Drawing.Size(1027, 331);
            this.tabPageShow3DRun.TabIndex = 2;
            this.tabPageShow3DRun.Text = "Show3D";
            this.tabPageShow3DRun.UseVisualStyleBackColor = true;
            // 
            // buttonResetView3D
            // 
            this.buttonResetView3D.Location = new System.Drawing.Point(4, 48);
            this.buttonResetView3D.Margin = new System.Windows.Forms.Padding(2);
            this.buttonResetView3D.Name = "buttonResetView3D";
            this.buttonResetView3D.Size = new System.Drawing.Size(130, 34);
            this.buttonResetView3D.TabIndex = 12;
            this.buttonResetView3D.Text = "Reset view orientation";
            this.buttonResetView3D.UseVisualStyleBackColor = true;
            this.buttonResetView3D.Visible = false;
            this.buttonResetView3D.Click += new System.EventHandler(this.buttonResetView3D_Click);
            // 
            // panelShow3D
            // 
            this.panelShow3D.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelShow3D.Location = new System.Drawing.Point(141, 5);
            this.panelShow3D.Margin = new System.Windows.Forms.Padding(2);
            this.panelShow3D.Name = "panelShow3D";
            this.panelShow3D.Size = new System.Drawing.Size(884, 323);
            this.panelShow3D.TabIndex = 2;
            // 
            // buttonLoadConfig3DForRun
            // 
            this.buttonLoadConfig3DForRun.Location = new System.Drawing.Point(4, 5);
            this.buttonLoadConfig3DForRun.Margin = new System.Windows.Forms.Padding(2);
            this.buttonLoadConfig3DForRun.Name = "buttonLoadConfig3DForRun";
            this.buttonLoadConfig3DForRun.Size = new System.Drawing.Size(130, 38);
            this.buttonLoadConfig3DForRun.TabIndex = 1;
            this.buttonLoadConfig3DForRun.Text = "Load 3D config and add run control";
            this.buttonLoadConfig3DForRun.UseVisualStyleBackColor = true;
            this.buttonLoadConfig3DForRun.Click += new System.EventHandler(this.buttonLoadConfig3DForRun_Click);
            // 
            // tabPageShow2DRun
            // 
            this.tabPageShow2DRun.Controls.Add(this.panelShow2D);
            this.tabPageShow2DRun.Controls.Add(this.buttonLoadConfig2DForRun);
            this.tabPageShow2DRun.Location = new System.Drawing.Point(4, 22);
            this.tabPageShow2DRun.Margin = new System.Windows.Forms.Padding(2);
            this.tabPageShow2DRun.Name = "tabPageShow2DRun";
            this.tabPageShow2DRun.Padding = new System.Windows.Forms.Padding(2);
            this.tabPageShow2DRun.Size = new System.Drawing.Size(1027, 331);
            this.tabPageShow2DRun.TabIndex = 3;
            this.tabPageShow2DRun.Text = "Show2D";
            this.tabPageShow2DRun.UseVisualStyleBackColor = true;
            // 
            // panelShow2D
            // 
            this.panelShow2D.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelShow2D.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelShow2D.Location = new System.Drawing.Point(140, 5);
            this.panelShow2D.Margin = new System.Windows.Forms.Padding(2);
            this.panelShow2D.Name = "panelShow2D";
            this.panelShow2D.Size = new System.Drawing.Size(885, 323);
            this.panelShow2D.TabIndex = 1;
            // 
            // buttonLoadConfig2DForRun
            // 
            this.buttonLoadConfig2DForRun.Location = new System.Drawing.Point(4, 5);
            this.buttonLoadConfig2DForRun.Margin = new System.Windows.Forms.Padding(2);
            this.buttonLoadConfig2DForRun.Name = "buttonLoadConfig2DForRun";
            this.buttonLoadConfig2DForRun.Size = new System.Drawing.Size(130, 37);
            this.buttonLoadConfig2DForRun.TabIndex = 0;
            this.buttonLoadConfig2DForRun.Text = "Load 2D config and add run control";
            this.buttonLoadConfig2DForRun.UseVisualStyleBackColor = true;
            this.buttonLoadConfig2DForRun.Click += new System.EventHandler(this.buttonLoadConfig2DForRun_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // simpleSensorComboBox_Jobs
            // 
            this.simpleSensorComboBox_Jobs.Location = new System.Drawing.Point(354, 12);
            this.simpleSensorComboBox_Jobs.Margin = new System.Windows.Forms.Padding(4);
            this.simpleSensorComboBox_Jobs.Name = "simpleSensorComboBox_Jobs";
            this.simpleSensorComboBox_Jobs.Size = new System.Drawing.Size(286, 36);
            this.simpleSensorComboBox_Jobs.TabIndex = 12;
            this.simpleSensorComboBox_Jobs.Type = GoHMI.Types.SimpleSensorComboBoxType.ssc_Jobs;
            // 
            // simpleSensorComboBox_Serials
            // 
            this.simpleSensorComboBox_Serials.Location = new System.Drawing.Point(12, 12);
            this.simpleSensorComboBox_Serials.Margin = new System.Windows.Forms.Padding(4);
            this.simpleSensorComboBox_Serials.Name = "simpleSensorComboBox_Serials";
            this.simpleSensorComboBox_Serials.Size = new System.Drawing.Size(286, 36);
            this.simpleSensorComboBox_Serials.TabIndex = 11;
            this.simpleSensorComboBox_Serials.Type = GoHMI.Types.SimpleSensorComboBoxType.ssc_Sensors;
            // 
            // simpleSensorExposureControl1
            // 
            this.simpleSensorExposureControl1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.simpleSensorExposureControl1.Location = new System.Drawing.Point(789, -2);
            this.simpleSensorExposureControl1.Margin = new System.Windows.Forms.Padding(4);
            this.simpleSensorExposureControl1.Name = "simpleSensorExposureControl1";
            this.simpleSensorExposureControl1.Size = new System.Drawing.Size(264, 165);
            this.simpleSensorExposureControl1.TabIndex = 9;
            // 
            // simpleSensorInfoControl_State
            // 
            this.simpleSensorInfoControl_State.Location = new System.Drawing.Point(12, 71);
            this.simpleSensorInfoControl_State.Margin = new System.Windows.Forms.Padding(4);
            this.simpleSensorInfoControl_State.Name = "simpleSensorInfoControl_State";
            this.simpleSensorInfoControl_State.Size = new System.Drawing.Size(245, 14);
            this.simpleSensorInfoControl_State.TabIndex = 7;
            this.simpleSensorInfoControl_State.Type = GoHMI.Types.SimpleSensorInfoType.ssi_State;
            // 
            // simpleSensorButton_SnapShot
            // 
            this.simpleSensorButton_SnapShot.Location = new System.Drawing.Point(302, 99);
            this.simpleSensorButton_SnapShot.Margin = new System.Windows.Forms.Padding(4);
            this.simpleSensorButton_SnapShot.Name = "simpleSensorButton_SnapShot";
            this.simpleSensorButton_SnapShot.Size = new System.Drawing.Size(140, 55);
            this.simpleSensorButton_SnapShot.TabIndex = 4;
            this.simpleSensorButton_SnapShot.Type = GoHMI.Types.SimpleSensorButtonType.ssb_Snapshot;
            // 
            // simpleSensorButton_ExecAlign
            // 
            this.simpleSensorButton_ExecAlign.Location = new System.Drawing.Point(448, 99);
            this.simpleSensorButton_ExecAlign.Margin = new System.Windows.Forms.Padding(4);
            this.simpleSensorButton_ExecAlign.Name = "simpleSensorButton_ExecAlign";
            this.simpleSensorButton_ExecAlign.Size = new System.Drawing.Size(140, 55);
            this.simpleSensorButton_ExecAlign.TabIndex = 3;
            this.simpleSensorButton_ExecAlign.Type = GoHMI.Types.SimpleSensorButtonType.ssb_AlignmentExecute;
            // 
            // simpleSensorButton_ClearAlign
            // 
            this.simpleSensorButton_ClearAlign.Location = new System.Drawing.Point(594, 99);
            this.simpleSensorButton_ClearAlign.Margin = new System.Windows.Forms.Padding(4);
            this.simpleSensorButton_ClearAlign.Name = "simpleSensorButton_ClearAlign";
            this.simpleSensorButton_ClearAlign.Size = new System.Drawing.Size(140, 55);
            this.simpleSensorButton_ClearAlign.TabIndex = 2;
            this.simpleSensorButton_ClearAlign.Type = GoHMI.Types.SimpleSensorButtonType.ssb_AlignmentClear;
            // 
            // simpleSensorButton_Stop
            // 
            this.simpleSensorButton_Stop.Location = new System.Drawing.Point(156, 99);
            this.simpleSensorButton_Stop.Margin = new System.Windows.Forms.Padding(4);
            this.simpleSensorButton_Stop.Name = "simpleSensorButton_Stop";
            this.simpleSensorButton_Stop.Size = new System.Drawing.Size(140, 55);
            this.simpleSensorButton_Stop.TabIndex = 1;
            this.simpleSensorButton_Stop.Type = GoHMI.Types.SimpleSensorButtonType.ssb_Stop;
            // 
            // simpleSensorButton_Start
            // 
            this.simpleSensorButton_Start.Location = new System.Drawing.Point(10, 99);
            this.simpleSensorButton_Start.Margin = new System.Windows.Forms.Padding(4);
            this.simpleSensorButton_Start.Name = "simpleSensorButton_Start";
            this.simpleSensorButton_Start.Size = new System.Drawing.Size(140, 55);
            this.simpleSensorButton_Start.TabIndex = 0;
            this.simpleSensorButton_Start.Type = GoHMI.Types.SimpleSensorButtonType.ssb_Start;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1065, 538);
            this.Controls.Add(this.simpleSensorComboBox_Jobs);
            this.Controls.Add(this.simpleSensorComboBox_Serials);
            this.Controls.Add(this.tabControlLog);
            this.Controls.Add(this.simpleSensorExposureControl1);
            this.Controls.Add(this.simpleSensorInfoControl_State);
            this.Controls.Add(this.simpleSensorButton_SnapShot);
            this.Controls.Add(this.simpleSensorButton_ExecAlign);
            this.Controls.Add(this.simpleSensorButton_ClearAlign);
            this.Controls.Add(this.simpleSensorButton_Stop);
            this.Controls.Add(this.simpleSensorButton_Start);
            this.Name = "MainForm";
            this.Text = "MainForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.tabControlLog.ResumeLayout(false);
            this.tabPageMessages.ResumeLayout(false);
            this.tabPageRunStats.ResumeLayout(false);
            this.tabPageStatLabels.ResumeLayout(false);
            this.tabPageStatsDiagrams.ResumeLayout(false);
            this.panelStatsGraph2DesignTime.ResumeLayout(false);
            this.tabPageShow3DRun.ResumeLayout(false);
            this.tabPageShow2DRun.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
