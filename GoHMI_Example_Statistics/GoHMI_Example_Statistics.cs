/*
 * Builds a live statistics view for the sensor's current job. When the job combo box reports a
 * named job, the form collects each measurement that is both enabled and output-enabled and turns
 * it into a RunStats entry. These entries feed the table in panelStats, the summary graph in
 * showStatsGraph1, and a detailed graph at GraphList[0] for the ID chosen in CMB_IDs. Buttons
 * reset the data or export it to CSV, and checkboxes toggle lines on the detailed graph. _runStats
 * is the shared state: it is rebuilt on each job change and freed on close, and every handler
 * checks it for null first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GoHMI;
using MyJobData = GoHMI.MyJobData;

namespace GoHMI_Example_Statistics
{
    /// <summary>
    /// GoHMI Example is a Form for showing measurement statistics of a sensor
    /// </summary>
    public partial class GoHMI_Example_Statistics : Form
    {
        /// <summary>
        /// Shared GoHMI entry object, taken from Main.Instance in the constructor and disposed when
        /// the form closes.
        /// </summary>
        private Main goHMIMain = null;
        /// <summary>
        /// Statistics for the current job. It is null before the first named job arrives, after a
        /// failed rebuild, and after the form closes, so every UI handler tests it before use.
        /// </summary>
        private RunStats _runStats = null;
        /// <summary>
        /// Keeps two job-change notifications from running the rebuild at the same time. The UI
        /// handlers do not take this lock.
        /// </summary>
        private object initLock = new object();
        /// <summary>
        /// Lets CMB_IDs_SelectedIndexChanged rebuild the detailed graph only once a rebuild has
        /// fully finished. It is false during the rebuild and stays false if the rebuild returns
        /// early.
        /// </summary>
        private bool changeGraphId = false;

        /// <summary>
        /// GoHMI_Example_Statistics Constructor
        /// </summary>
        public GoHMI_Example_Statistics()
        {
            // Must run before the subscriptions below, because it creates the combo boxes whose
            // events are being hooked.
            InitializeComponent();

            goHMIMain = Main.Instance;

            // Wires the three GoHMI combo box notifications to this form. Only the job-change
            // event goes on to build statistics.
            simpleSensorComboBox_Serials.SerialListChanged += new SimpleSensorComboBox.SerialListChanged_EventHandler(SerialListChangedEventHandler);
            simpleSensorComboBox_Jobs.CurrJobChanged += new SimpleSensorComboBox.CurrJobChanged_EventHandler(JobChangedEventHandler);
            simpleSensorComboBox_Jobs.JobListChanged += new SimpleSensorComboBox.JobListChanged_EventHandler(JobListChangedEventHandler);
        }

        /// <summary>
        /// Form Closing event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GoHMI_Example_Statistics_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Clears the graphs and disposes the stats before the shared Main object is disposed.
            FreeRunStats();
            goHMIMain.Dispose();
        }

        #region Events

        /// <summary>
        /// Event listener for notifying the combo box for available serials is updated
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SerialListChangedEventHandler(object sender, MySerial_EventArgs e)
        {
            // Reacts only to the sensor combo box. A null serial list ends the handler without
            // doing anything.
            if (sender == simpleSensorComboBox_Serials)
            {
                List<int> serialList = e.GetSerialList();

                if (serialList == null)
                    return;

                int Count = serialList.Count;
                int CurrentSerial = -1;

                // Walks the list and keeps its first entry in CurrentSerial. For the list {1201,
                // 1305} that gives 1201, and an empty list leaves -1.
                for (int i = 0; i < Count; ++i)
                {
                    if (i == 0)
                        CurrentSerial = serialList[i];
                }
            }
        }

        /// <summary>
        /// Event listener for notifying the combo box for available jobs is updated
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void JobListChangedEventHandler(object sender, MyJob_EventArgs e)
        {
            // Reacts only to the job combo box, and a null name list ends the handler.
            if (sender == simpleSensorComboBox_Jobs)
            {
                List<string> jobNameList = e.GetJobNameList();

                if (jobNameList == null)
                    return;

                int Count = jobNameList.Count;
            }
        }

        /// <summary>
        /// Event listener for notifying the combo box for current job selection is updated
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void JobChangedEventHandler(object sender, MyJob_EventArgs e)
        {
            // A change to the unnamed job placeholder builds nothing, so the previous statistics
            // stay on screen.
            if (sender == simpleSensorComboBox_Jobs)
            {
                if (e.JobName != Constants.UnnamedJobName)
                {
                    CreateRunStatsFromAllOutputMeasWithAllStats();
                }
            }
        }

        #endregion //Events

        /// <summary>
        /// Free the RunStats instance
        /// </summary>
        private void FreeRunStats()
        {
            // Clear summarized stats graph
            showStatsGraph1.DeleteStats();

            // Setting the field to null after Dispose is what makes the later null checks in the
            // click and checkbox handlers skip this instance.
            if (_runStats != null)
            {
                _runStats.Dispose();
                _runStats = null;
            }
        }

        #region Run Stats

        /// <summary>
        /// Create a RunStats instance from current job
        /// </summary>
        private void CreateRunStatsFromAllOutputMeasWithAllStats()
        {
            // The whole rebuild runs under the lock: clear the flag, free the old stats, read the
            // job, fill CMB_IDs, attach stats, create the views, style the detailed graph, and
            // then set the flag again.
            lock (initLock)
            {
                // Cleared first so that filling CMB_IDs below, which raises SelectedIndexChanged,
                // cannot rebuild a graph for stats that are half built.
                changeGraphId = false;

                // Free previous one
                FreeRunStats();

                Sensor sensor = goHMIMain.sensor;

                // Read from the sensor here but not used later in this method.
                int Serial = sensor.Serial;
                string jobName;
                bool jobChanged;

                // Either failed read returns after the old stats were freed, which leaves
                // _runStats null and changeGraphId false.
                bool rv = sensor.GetCurrentJobName(out jobName, out jobChanged);
                if (rv == false)
                    return;

                MyJobData.Job job = null;

                rv = sensor.GetCurrentJobConfig(ref job);
                if (rv == false)
                    return;

                // Create RunStats
                CMB_IDs.Items.Clear();
                // Walks the same tools and measurements, with the same filter, as the attach loop
                // below. This keeps the Nth combo item and the Nth attached stat on the same
                // measurement.
                List<int> measIDs3 = new List<int>();
                for (int i = 0; i < job.ToolCount; ++i)
                {
                    MyJobData.Tool tool = job.GetTool(i);

                    for (int j = 0; j < tool.MeasurementCount; ++j)
                    {
                        MyJobData.Measurement meas = tool.GetMeasurement(j);

                        // Only measurements that are both enabled and sent to output count. For
                        // example, with tool T1 holding IDs 3 (both on) and 5 (output off), and
                        // tool T2 holding ID 7 (both on), the combo gets 3 then 7.
                        if (meas.MeasEnabled && meas.OutputEnabled)
                        {
                            CMB_IDs.Items.Add(meas.ID);
                            // Selects the first item as soon as one exists. The event this raises
                            // does nothing while changeGraphId is false.
                            CMB_IDs.SelectedIndex = 0;

                            measIDs3.Add(meas.ID);
                        }
                    }
                }

                _runStats = new RunStats();
                // Uses semicolons as the field separator for the CSV exports.
                _runStats.FieldSeparator = ';';

                // Add measurements and selected stats from job
                for (int i = 0; i < job.ToolCount; ++i)
                {
                    MyJobData.Tool tool = job.GetTool(i);

                    for (int j = 0; j < tool.MeasurementCount; ++j)
                    {
                        MyJobData.Measurement meas = tool.GetMeasurement(j);

                        if (meas.MeasEnabled && meas.OutputEnabled)
                        {
                            // Labels each stat as "tool name" plus a space plus "measurement
                            // name", and passes the job's decision min and max as its limits.
                            _runStats.AttachStat(tool.ToolName + " " + meas.MeasName, meas.ID, true, true, false, meas.DecisionMin, meas.DecisionMax);
                        }
                    }
                }

                // If no measurement passed the filter, frees the empty instance and returns with
                // _runStats null and the combo left empty.
                if (_runStats.StatsCount < 1)
                {
                    FreeRunStats();
                    return;
                }

                // Create Stats in form
                _runStats.CreateShowStats(panelStats, DockStyle.Fill);
                
                // Add summarized stats in statistical dialog box
                _runStats.AddShowStatsGraph(showStatsGraph1);

                // Add single stat graph to Statistics Tab
                StatsConfigItem statsConfigItem1 = _runStats.GetStat(CMB_IDs.SelectedIndex);
                if (statsConfigItem1 != null)
                {
                    // Adds the chosen measurement to the first graph using the stat's user limits.
                    // It then styles the lines, and the average, std-dev and limit lines follow
                    // the current checkbox states. This block matches the one in
                    // CMB_IDs_SelectedIndexChanged, so a style change must be made in both places.
                    if (_runStats.GraphList[0].AddStat(statsConfigItem1.MeasID, true, true, true, true, true, statsConfigItem1.UserLimitMin, statsConfigItem1.UserLimitMax))
                    {
                        // Set graph data points for stats line
                        _runStats.GraphList[0].SetMaxPointCountStatsLine(statsConfigItem1.MeasID, 100);

                        // Change appearance of lines in graphs
                        _runStats.GraphList[0].SetStatSeriesType(statsConfigItem1.MeasID, System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line);
                        _runStats.GraphList[0].SetStatColor(statsConfigItem1.MeasID, Color.Red);
                        _runStats.GraphList[0].SetStatLineSize(statsConfigItem1.MeasID, 2);
                        _runStats.GraphList[0].SetStatMarkerSize(statsConfigItem1.MeasID, 8);

                        _runStats.GraphList[0].SetAverageColor(statsConfigItem1.MeasID, Color.Blue);
                        _runStats.GraphList[0].SetAverageLineSize(statsConfigItem1.MeasID, 2);
                        _runStats.GraphList[0].ShowHideAverage(statsConfigItem1.MeasID, CHK_ShowAverage.Checked);

                        _runStats.GraphList[0].SetMinColor(statsConfigItem1.MeasID, Color.RosyBrown);
                        _runStats.GraphList[0].SetMinLineSize(statsConfigItem1.MeasID, 2);

                        _runStats.GraphList[0].SetMaxColor(statsConfigItem1.MeasID, Color.RosyBrown);
                        _runStats.GraphList[0].SetMaxLineSize(statsConfigItem1.MeasID, 2);

                        _runStats.GraphList[0].SetStdDevColor(statsConfigItem1.MeasID, Color.DarkGreen);
                        _runStats.GraphList[0].SetStdDevLineSize(statsConfigItem1.MeasID, 2);
                        _runStats.GraphList[0].ShowHideStdDev(statsConfigItem1.MeasID, CHK_ShowStdDev.Checked);

                        _runStats.GraphList[0].SetLimitColor(statsConfigItem1.MeasID, Color.Yellow);
                        _runStats.GraphList[0].SetLimitLineSize(statsConfigItem1.MeasID, 2);
                        _runStats.GraphList[0].ShowHideLimits(statsConfigItem1.MeasID, CHK_ShowLimits.Checked);

                        _runStats.GraphList[0].ShowLegend = false;
                    }
                }

                int n = _runStats.GraphList[0].MeasIDs.Count;

                // Set last, so only a completed rebuild lets combo selections redraw the graph.
                changeGraphId = true;
            }
        }

        #region UI Events
        /// <summary>
        /// Resets the data held by the current stats, if there are any.
        /// </summary>
        private void BTN_StatsReset_Click(object sender, EventArgs e)
        {
            if (_runStats != null)
                _runStats.ResetStats();
        }

        /// <summary>
        /// Exports the individual values. The shared dialog is set up again on each click because
        /// BTN_SaveStats uses the same dialog with a different title.
        /// </summary>
        private void BTN_StatsSaveAll_Click(object sender, EventArgs e)
        {
            if (_runStats != null)
            {
                saveFileDialog1.Title = "Save single values as...";
                saveFileDialog1.Filter = "csv files (*.csv)|*.csv";
                saveFileDialog1.FilterIndex = 1;
                saveFileDialog1.OverwritePrompt = true;
                saveFileDialog1.AddExtension = true;
                saveFileDialog1.InitialDirectory = Application.StartupPath + "\\";

                // Nothing is written unless the user confirms a file name. The method's result is
                // stored in rv but not checked.
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    bool rv = _runStats.SaveSingleValues_CSV(saveFileDialog1.FileName);
                }
            }
        }

        /// <summary>
        /// Exports the summarized results as CSV, using the same dialog setup as the single-value
        /// export.
        /// </summary>
        private void BTN_SaveStats_Click(object sender, EventArgs e)
        {
            if (_runStats != null)
            {
                saveFileDialog1.Title = "Save total results as...";
                saveFileDialog1.Filter = "csv files (*.csv)|*.csv";
                saveFileDialog1.FilterIndex = 1;
                saveFileDialog1.OverwritePrompt = true;
                saveFileDialog1.AddExtension = true;
                saveFileDialog1.InitialDirectory = Application.StartupPath + "\\";

                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    bool rv = _runStats.SaveStatResults_CSV(saveFileDialog1.FileName);
                }
            }
        }

        /// <summary>
        /// The three checkbox handlers work the same way: they parse the measurement ID shown in
        /// CMB_IDs, clear the detailed graph's data, and then show or hide one line type for that
        /// ID.
        /// </summary>
        private void CHK_ShowLimits_CheckedChanged(object sender, EventArgs e)
        {
            if (_runStats != null)
            {
                List<ShowStatsGraph> graphList = _runStats.GraphList;
                if (graphList != null)
                {
                    // The combo's text is a measurement ID such as 7, not a position in the list,
                    // and it is passed to ShowHideLimits as that ID.
                    int graphIdx = Convert.ToInt32(CMB_IDs.Text);

                    // Clear data in graphs
                    graphList[0].ClearData();

                    if (CHK_ShowLimits.Checked)
                    {
                        _runStats.GraphList[0].ShowHideLimits(graphIdx, true);
                    }
                    else
                    {
                        _runStats.GraphList[0].ShowHideLimits(graphIdx, false);
                    }

                }
            }
        }

        /// <summary>
        /// Shows or hides the average line for the measurement whose ID is shown in CMB_IDs, after
        /// clearing the detailed graph's data.
        /// </summary>
        private void CHK_ShowAverage_CheckedChanged(object sender, EventArgs e)
        {
            if (_runStats != null)
            {
                List<ShowStatsGraph> graphList = _runStats.GraphList;
                if (graphList != null)
                {
                    int graphIdx = Convert.ToInt32(CMB_IDs.Text);

                    // Clear data in graphs
                    graphList[0].ClearData();

                    if (CHK_ShowAverage.Checked)
                    {
                        _runStats.GraphList[0].ShowHideAverage(graphIdx, true);
                    }
                    else
                    {
                        _runStats.GraphList[0].ShowHideAverage(graphIdx, false);
                    }

                }
            }
        }

        /// <summary>
        /// Shows or hides the standard deviation line for the measurement whose ID is shown in
        /// CMB_IDs, after clearing the detailed graph's data.
        /// </summary>
        private void CHK_ShowStdDev_CheckedChanged(object sender, EventArgs e)
        {
            if (_runStats != null)
            {
                List<ShowStatsGraph> graphList = _runStats.GraphList;
                if (graphList != null)
                {
                    int graphIdx = Convert.ToInt32(CMB_IDs.Text);

                    // Clear data in graphs
                    graphList[0].ClearData();

                    if (CHK_ShowStdDev.Checked)
                    {
                        _runStats.GraphList[0].ShowHideStdDev(graphIdx, true);
                    }
                    else
                    {
                        _runStats.GraphList[0].ShowHideStdDev(graphIdx, false);
                    }
                }
            }
        }

        /// <summary>
        /// Clears data in every graph that RunStats holds, not only the detailed one. The stats
        /// themselves are not reset.
        /// </summary>
        private void BTN_ClearGraphs_Click(object sender, EventArgs e)
        {
            if (_runStats != null)
            {
                List<ShowStatsGraph> graphList = _runStats.GraphList;
                if (graphList != null)
                {
                    for (int graphIdx = 0; graphIdx < graphList.Count; ++graphIdx)
                        graphList[graphIdx].ClearData();
                }
            }
        }
        #endregion //UI Events

        /// <summary>
        /// Replaces the stat on the detailed graph with the newly selected measurement. Selecting
        /// index 1 in the example switches the graph from ID 3 to ID 7 and applies the same styling
        /// as the initial build.
        /// </summary>
        private void CMB_IDs_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This is false during and after a failed rebuild. That includes the period when the
            // rebuild is filling the combo and when _runStats is null.
            if (changeGraphId)
            {
                if (_runStats.StatsCount > 0)
                {
                    if (_runStats.GraphList != null && _runStats.GraphCount > 0)
                    {
                        // Removes the previously shown stat first, so the graph holds only the
                        // selected measurement.
                        _runStats.GraphList[0].DeleteStats();

                        // Add single stat graph to Statistics Tab
                        StatsConfigItem statsConfigItem1 = _runStats.GetStat(CMB_IDs.SelectedIndex);
                        if (statsConfigItem1 != null)
                        {
                            if (_runStats.GraphList[0].AddStat(statsConfigItem1.MeasID, true, true, true, true, true, statsConfigItem1.UserLimitMin, statsConfigItem1.UserLimitMax))
                            {
                                // Set graph data points for stats line
                                _runStats.GraphList[0].SetMaxPointCountStatsLine(statsConfigItem1.MeasID, 100);

                                // Change appearance of lines in graphs
                                _runStats.GraphList[0].SetStatSeriesType(statsConfigItem1.MeasID, System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line);
                                _runStats.GraphList[0].SetStatColor(statsConfigItem1.MeasID, Color.Red);
                                _runStats.GraphList[0].SetStatLineSize(statsConfigItem1.MeasID, 2);
                                _runStats.GraphList[0].SetStatMarkerSize(statsConfigItem1.MeasID, 8);

                                _runStats.GraphList[0].SetAverageColor(statsConfigItem1.MeasID, Color.Blue);
                                _runStats.GraphList[0].SetAverageLineSize(statsConfigItem1.MeasID, 2);
                                _runStats.GraphList[0].ShowHideAverage(statsConfigItem1.MeasID, CHK_ShowAverage.Checked);

                                _runStats.GraphList[0].SetMinColor(statsConfigItem1.MeasID, Color.RosyBrown);
                                _runStats.GraphList[0].SetMinLineSize(statsConfigItem1.MeasID, 2);

                                _runStats.GraphList[0].SetMaxColor(statsConfigItem1.MeasID, Color.RosyBrown);
                                _runStats.GraphList[0].SetMaxLineSize(statsConfigItem1.MeasID, 2);

                                _runStats.GraphList[0].SetStdDevColor(statsConfigItem1.MeasID, Color.DarkGreen);
                                _runStats.GraphList[0].SetStdDevLineSize(statsConfigItem1.MeasID, 2);
                                _runStats.GraphList[0].ShowHideStdDev(statsConfigItem1.MeasID, CHK_ShowStdDev.Checked);

                                _runStats.GraphList[0].SetLimitColor(statsConfigItem1.MeasID, Color.Yellow);
                                _runStats.GraphList[0].SetLimitLineSize(statsConfigItem1.MeasID, 2);
                                _runStats.GraphList[0].ShowHideLimits(statsConfigItem1.MeasID, CHK_ShowLimits.Checked);

                                _runStats.GraphList[0].ShowLegend = false;
                            }
                        }

                        int n = _runStats.GraphList[0].MeasIDs.Count;
                    }
                }
            }
        }
        #endregion //Run Stats
    }
}
