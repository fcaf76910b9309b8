/*
 * Shows live sensor values and running statistics for the current job. When the jobs combo box
 * reports a new named job, the code rebuilds a RunStats object from every tool measurement that is
 * both enabled and output-enabled. In the same pass it fills the ID combo box, the list box and
 * measurementNameList in one order, then builds statistic labels in panelStats. Picking an ID
 * points the two value labels at that measurement, or at -1 for all. The stat combo box picks
 * which statistic the stats label shows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using GoHMI;
using GoHMI.MyJobData;
using static GoHMI.Types;

namespace GoHMI_Example_Measurement {
    /// <summary>
    /// Class to display live measurement values from the Go!SDK (from the current job selected in Go!Access).
    /// </summary>
	public class GoHMI_Example_Measurement : Form {
		/// <summary>
		/// Shared Main.Instance that supplies the sensor; it is disposed when the form closes.
		/// </summary>
		private Main goHMI_Main;

		/// <summary>
		/// Null until a named job has been loaded, and replaced on each rebuild.
		/// </summary>
		RunStats _runStats;

		// Names of the attached measurements, in the order of CMB_IDs (without the first item -1)
		List<String> measurementNameList = new List<String>();

        /// <summary>
        /// Only CreateRunStatsFromAllOutputMeasWithAllStats takes this lock, so two rebuilds cannot
        /// interleave disposing and recreating _runStats.
        /// </summary>
        object initLock = new object(); 

        private IContainer components;
        private SplitContainer splitContainer1;
        private ListBox ListBoxShowIDs;
        private Label LBL_FrameIndex;
        private Label LBL_Measurement;
        private Label LBL_SelectID;
        private ComboBox CMB_IDs;
        private Button BTN_ResetStats;
        private Panel panelStats;
        private SimpleSensorButton simpleSensorButton2;
        private SimpleSensorButton simpleSensorButton1;
        private SimpleSensorComboBox simpleSensorComboBox_Jobs;
        private SimpleSensorComboBox simpleSensorComboBox_Serials;
        private Label_ShowLastValue label_ShowLastValue2;
        private Label_ShowLastValue label_ShowLastValue1;
        private Label_ShowLastStatsValue label_ShowLastStatsValue1;
        private System.Windows.Forms.ComboBox CMB_stat;
    
        public GoHMI_Example_Measurement() {
            InitializeComponent();
            goHMI_Main = Main.Instance;

            // Changing the index from -1 to 0 raises CMB_stat_SelectedIndexChanged, so the stats
            // label starts on slt_Average.
            CMB_stat.SelectedIndex = 0;
        }

        private void GoHMI_Example_Measurement_FormClosing(object sender, FormClosingEventArgs e)
        {
            // RunStats is released before the shared Main instance is disposed.
            FreeRunStats();
            goHMI_Main.Dispose();
        }

        #region Sensor events

        private void simpleSensorComboBox_Jobs_JobListChanged(object sender, MyJob_EventArgs e)
        {
            // Only events from the jobs combo box are handled, and a null job list returns at
            // once.
            if (sender == simpleSensorComboBox_Jobs)
            {
                List<String> lstJobNames = e.GetJobNameList();
                if (lstJobNames == null) return;
                for (int i = 0; i < lstJobNames.Count; i++)
                    simpleSensorComboBox_Jobs.GetJobName(i);
            }
        }

        private void simpleSensorComboBox_Jobs_CurrJobChanged(object sender, MyJob_EventArgs e)
        {
            // The placeholder UnnamedJobName never triggers a rebuild, so statistics are rebuilt
            // only for a real job.
            if (sender == simpleSensorComboBox_Jobs && e.JobName != GoHMI.Constants.UnnamedJobName) {
                CreateRunStatsFromAllOutputMeasWithAllStats();
           }
        }
        #endregion
       
        #region Helper functions

        private void FreeRunStats() {
			// Setting the field to null makes repeated calls harmless.
			if (_runStats != null) {
				_runStats.Dispose();
				_runStats = null;
			}
        }

		// Add all measurement-IDs of output measurements, and as RunStats
		//	get all statistics type except PFF per measurement.
		void CreateRunStatsFromAllOutputMeasWithAllStats() {

            lock (initLock) {
                // Old statistics are freed first, so an early return below leaves _runStats null
                // and not tied to the previous job.
                FreeRunStats();

                Sensor sensor = goHMI_Main.sensor;
                int serial = sensor.Serial;

                string name;
                bool jobChanged;
                // If the job name or the job configuration cannot be read, the method returns and
                // leaves the controls as they were.
                if (!sensor.GetCurrentJobName(out name, out jobChanged))
                    return;

                Job currentJob = null;
                if (!sensor.GetCurrentJobConfig(ref currentJob))
                    return;

                List<int> outputMeasurementIDs = new List<int>();
                for (int tool = 0; tool < currentJob.ToolCount; tool++)
                {
                    Tool outputTool = currentJob.GetTool(tool);
                    for (int meas = 0; meas < outputTool.MeasurementCount; meas++) {
                        Measurement measurement = outputTool.GetMeasurement(meas);
                        if (measurement.MeasEnabled && measurement.OutputEnabled)
                            outputMeasurementIDs.Add(measurement.ID);
                    }

                }

                _runStats = new RunStats();

                // Separator used by RunStats between fields.
                _runStats.FieldSeparator = ';';

                // Initialize Arrays
                // Use one very large array, long enough to hold the maximum number of inspections in one run even
                // if there is only one measurement
                _runStats.SetMaxValueCount(1000000);

                // Clear old content of the CMB box (and add the first default item -1 again)
                CMB_IDs.Items.Clear();
                // The list now holds only the -1 item, so the SelectedIndexChanged raised by the
                // next line fails the Count > 1 check and does nothing.
                CMB_IDs.Items.Add(-1);  // select all measurements
                CMB_IDs.SelectedIndex = 0;
                label_ShowLastValue2.MeasID = -1;
                label_ShowLastStatsValue1.MeasID = -1;
                
                LBL_Measurement.Text = "ID: --";

                // Clear measurement list box
                ListBoxShowIDs.Items.Clear();
                // From here on, CMB_IDs item k matches measurementNameList[k - 1], because both
                // are filled in the same filtered loop below.
                if (measurementNameList != null)
                    measurementNameList.Clear();


                // The loop applies the same enabled and output-enabled filter again. For example,
                // a tool whose second of three measurements is output-disabled adds only the first
                // and third IDs.
                for (int tool = 0; tool < currentJob.ToolCount; tool++)
                {
                    Tool outputTool = currentJob.GetTool(tool);
                    for (int meas = 0; meas < outputTool.MeasurementCount; meas++)
                    {
                        Measurement measurement = outputTool.GetMeasurement(meas);
                        if (measurement.MeasEnabled && measurement.OutputEnabled)
                        {

                            // first item (-1) is to select all measurement (all stats for each measurement), following items (inspection-IDs)
                            CMB_IDs.Items.Add(measurement.ID); // Add item to measurement box 
                          
                            // First name of stats, measurement ID, unlimited number of measurement values, exclude invalid, exclude overflow ( measurement.RangeMin is not thread safe)
                            _runStats.AttachStat(outputTool.ToolName + " " + measurement.MeasName, measurement.ID, true, true, false, measurement.DecisionMin, measurement.DecisionMax);

                            // add measurement to list box
                            ListBoxShowIDs.Items.Add(measurement.ID + ": " + outputTool.ToolName + ", " + measurement.MeasName);

                            // Matches the stat name passed to AttachStat, so the label text and
                            // the statistics name are the same.
                            measurementNameList.Add(outputTool.ToolName + " " + measurement.MeasName);
                        }
                    }
                }


                // Create Generic Labels for showing statistics
                _runStats.CreateShowStats(panelStats, DockStyle.Fill);

                // Add externally created label AFTER CreateShowStats (from within CreateShowStats the labels get reset)
                _runStats.AddStatsLabel(label_ShowLastStatsValue1);
            }

		}


        #endregion

        #region GUI Events

        private void BTN_ResetStats_Click(object sender, EventArgs e) {
			if (_runStats != null)
				_runStats.ResetStats();
        }

		/// <summary>
		/// Selecting -1 points both labels at all measurements but leaves LBL_Measurement
		/// unchanged.
		/// </summary>
		private void CMB_IDs_SelectedIndexChanged(object sender, EventArgs e) {
			// Need at least two items: -1 (all) and minimum one measurement
			if (CMB_IDs.Items.Count > 1)
			{
				// 1. set what to show on the show-Labels
                label_ShowLastValue2.MeasID = Convert.ToInt32(CMB_IDs.Text);
                // Text is the shown ID, so "-1" converts to -1 and "7" converts to 7.
                label_ShowLastStatsValue1.MeasID = Convert.ToInt32(CMB_IDs.Text);

                // 2. Display measurement under current job
				if (CMB_IDs.SelectedIndex > 0 && measurementNameList.Count >= CMB_IDs.Items.Count - 1) {
					// For example, SelectedIndex 2 shows measurementNameList[1]. The count check
					// stops an out-of-range read if the name list is shorter than the items after
					// the -1 entry.
					LBL_Measurement.Text = measurementNameList[CMB_IDs.SelectedIndex - 1];  
				}
			}
        }
        
        /// <summary>
        /// The indices follow the order of the items added to CMB_stat in InitializeComponent, from
        /// Average at 0 to Overflow Count at 8. Any other index leaves StatType unchanged.
        /// </summary>
        private void CMB_stat_SelectedIndexChanged(object sender, EventArgs e) {
			if (CMB_stat.SelectedIndex == 0) {
				label_ShowLastStatsValue1.StatType = StatsLabelType.slt_Average;
            } else if (CMB_stat.SelectedIndex == 1) {
				label_ShowLastStatsValue1.StatType = StatsLabelType.slt_Minimum;
            } else if (CMB_stat.SelectedIndex == 2) {
				label_ShowLastStatsValue1.StatType = StatsLabelType.slt_Maximum;
            } else if (CMB_stat.SelectedIndex == 3) {
				label_ShowLastStatsValue1.StatType = StatsLabelType.slt_Range;
            } else if (CMB_stat.SelectedIndex == 4) {
				label_ShowLastStatsValue1.StatType = StatsLabelType.slt_StdDev;
            } else if (CMB_stat.SelectedIndex == 5) {
				label_ShowLastStatsValue1.StatType = StatsLabelType.slt_PassCount;
            } else if (CMB_stat.SelectedIndex == 6) {
				label_ShowLastStatsValue1.StatType = StatsLabelType.slt_FailCount;
            } else if (CMB_stat.SelectedIndex == 7) {
				label_ShowLastStatsValue1.StatType = StatsLabelType.slt_InvalidCount;
            } else if (CMB_stat.SelectedIndex == 8) {
				label_ShowLastStatsValue1.StatType = StatsLabelType.slt_OverflowCount;
            }
        }


        #endregion
        #region generated
        /// <summary>
        /// Disposes the designer container when the form itself is disposed.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout, with sensor, job, start and stop controls and labels in the fixed top
        /// panel and the statistics panel filling the lower one. It also wires the FormClosing,
        /// combo box and reset-button handlers. CMB_IDs starts with the string "-1", which a
        /// rebuild replaces with the integer -1.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.CMB_stat = new System.Windows.Forms.ComboBox();
            this.label_ShowLastStatsValue1 = new GoHMI.Label_ShowLastStatsValue();
            this.label_ShowLastValue2 = new GoHMI.Label_ShowLastValue();
            this.label_ShowLastValue1 = new GoHMI.Label_ShowLastValue();
            this.simpleSensorButton2 = new GoHMI.SimpleSensorButton();
            this.simpleSensorButton1 = new GoHMI.SimpleSensorButton();
            this.simpleSensorComboBox_Jobs = new GoHMI.SimpleSensorComboBox();
            this.simpleSensorComboBox_Serials = new GoHMI.SimpleSensorComboBox();
            this.ListBoxShowIDs = new System.Windows.Forms.ListBox();
            this.LBL_FrameIndex = new System.Windows.Forms.Label();
            this.LBL_Measurement = new System.Windows.Forms.Label();
            this.LBL_SelectID = new System.Windows.Forms.Label();
            this.CMB_IDs = new System.Windows.Forms.ComboBox();
            this.BTN_ResetStats = new System.Windows.Forms.Button();
            this.panelStats = new System.Windows.Forms.Panel();

            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.CMB_stat);
            this.splitContainer1.Panel1.Controls.Add(this.label_ShowLastStatsValue1);
            this.splitContainer1.Panel1.Controls.Add(this.label_ShowLastValue2);
            this.splitContainer1.Panel1.Controls.Add(this.label_ShowLastValue1);
            this.splitContainer1.Panel1.Controls.Add(this.simpleSensorButton2);
            this.splitContainer1.Panel1.Controls.Add(this.simpleSensorButton1);
            this.splitContainer1.Panel1.Controls.Add(this.simpleSensorComboBox_Jobs);
            this.splitContainer1.Panel1.Controls.Add(this.simpleSensorComboBox_Serials);
            this.splitContainer1.Panel1.Controls.Add(this.ListBoxShowIDs);
            this.splitContainer1.Panel1.Controls.Add(this.LBL_FrameIndex);
            this.splitContainer1.Panel1.Controls.Add(this.LBL_Measurement);
            this.splitContainer1.Panel1.Controls.Add(this.LBL_SelectID);
            this.splitContainer1.Panel1.Controls.Add(this.CMB_IDs);
            this.splitContainer1.Panel1.Controls.Add(this.BTN_ResetStats);

            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.panelStats);
            this.splitContainer1.Size = new System.Drawing.Size(1021, 419);

            this.splitContainer1.SplitterDistance = 190;
            this.splitContainer1.TabIndex = 23;
            // 
            // CMB_stat
            // 
            this.CMB_stat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CMB_stat.FormattingEnabled = true;
            this.CMB_stat.Items.AddRange(new object[] {
            "Average",
            "Minimum",
            "Maximum",
            "Range",
            "Standard Deviation",
            "Pass Count",
            "Fail Count",
            "Invalid Count",
            "Overflow Count"});
            this.CMB_stat.Location = new System.Drawing.Point(358, 141);
            this.CMB_stat.Name = "CMB_stat";
            this.CMB_stat.Size = new System.Drawing.Size(121, 21);
            this.CMB_stat.TabIndex = 42;
            this.CMB_stat.SelectedIndexChanged += new System.EventHandler(this.CMB_stat_SelectedIndexChanged);
            // 
            // label_ShowLastStatsValue1
            // 
            this.label_ShowLastStatsValue1.LabelDescription = "Average Meas-ID -1:";
            this.label_ShowLastStatsValue1.LabelWidth = 134;
            this.label_ShowLastStatsValue1.Location = new System.Drawing.Point(573, 131);
            this.label_ShowLastStatsValue1.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.label_ShowLastStatsValue1.MeasID = -1;
            this.label_ShowLastStatsValue1.Name = "label_ShowLastStatsValue1";
            this.label_ShowLastStatsValue1.ShowOnlyValue = true;
            this.label_ShowLastStatsValue1.Size = new System.Drawing.Size(124, 31);
            this.label_ShowLastStatsValue1.StatType = GoHMI.Types.StatsLabelType.slt_Average;
            this.label_ShowLastStatsValue1.TabIndex = 41;
            this.label_ShowLastStatsValue1.UsedFont = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // label_ShowLastValue2
            // 
            this.label_ShowLastValue2.LabelDescription = "Measurement-ID -1:";
            this.label_ShowLastValue2.LabelWidth = 109;
            this.label_ShowLastValue2.Location = new System.Drawing.Point(573, 91);
            this.label_ShowLastValue2.MeasID = -1;
            this.label_ShowLastValue2.Name = "label_ShowLastValue2";
            this.label_ShowLastValue2.ShowOnlyValue = true;
            this.label_ShowLastValue2.Size = new System.Drawing.Size(124, 31);
            this.label_ShowLastValue2.TabIndex = 40;
            this.label_ShowLastValue2.Type = GoHMI.Types.LabelType.lt_Measurement;
            this.label_ShowLastValue2.UsedFont = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_ShowLastValue2.UseLimitsForColoringValue = true;
            // 
            // label_ShowLastValue1
            // 
            this.label_ShowLastValue1.LabelDescription = "Frame index:";
            this.label_ShowLastValue1.LabelWidth = 109;
            this.label_ShowLastValue1.Location = new System.Drawing.Point(573, 13);
            this.label_ShowLastValue1.MeasID = -1;
            this.label_ShowLastValue1.Name = "label_ShowLastValue1";
            this.label_ShowLastValue1.ShowOnlyValue = true;
            this.label_ShowLastValue1.Size = new System.Drawing.Size(124, 31);
            this.label_ShowLastValue1.TabIndex = 39;
            this.label_ShowLastValue1.Type = GoHMI.Types.LabelType.lt_FrameIndex;
            this.label_ShowLastValue1.UsedFont = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_ShowLastValue1.UseLimitsForColoringValue = false;
            // 
            // simpleSensorButton2
            // 
            this.simpleSensorButton2.Location = new System.Drawing.Point(167, 105);
            this.simpleSensorButton2.Name = "simpleSensorButton2";
            this.simpleSensorButton2.Size = new System.Drawing.Size(131, 36);
            this.simpleSensorButton2.TabIndex = 38;
            this.simpleSensorButton2.Type = GoHMI.Types.SimpleSensorButtonType.ssb_Stop;
            // 
            // simpleSensorButton1
            // 
            this.simpleSensorButton1.Location = new System.Drawing.Point(30, 105);
            this.simpleSensorButton1.Name = "simpleSensorButton1";
            this.simpleSensorButton1.Size = new System.Drawing.Size(131, 36);
            this.simpleSensorButton1.TabIndex = 37;
            this.simpleSensorButton1.Type = GoHMI.Types.SimpleSensorButtonType.ssb_Start;
            // 
            // simpleSensorComboBox_Jobs
            // 
            this.simpleSensorComboBox_Jobs.Location = new System.Drawing.Point(12, 46);
            this.simpleSensorComboBox_Jobs.Name = "simpleSensorComboBox_Jobs";
            this.simpleSensorComboBox_Jobs.Size = new System.Drawing.Size(286, 36);
            this.simpleSensorComboBox_Jobs.TabIndex = 36;
            this.simpleSensorComboBox_Jobs.Type = GoHMI.Types.SimpleSensorComboBoxType.ssc_Jobs;
            this.simpleSensorComboBox_Jobs.CurrJobChanged += new GoHMI.SimpleSensorComboBox.CurrJobChanged_EventHandler(this.simpleSensorComboBox_Jobs_CurrJobChanged);
            this.simpleSensorComboBox_Jobs.JobListChanged += new GoHMI.SimpleSensorComboBox.JobListChanged_EventHandler(this.simpleSensorComboBox_Jobs_JobListChanged);
            // 
            // simpleSensorComboBox_Serials
            // 
            this.simpleSensorComboBox_Serials.Location = new System.Drawing.Point(12, 12);
            this.simpleSensorComboBox_Serials.Name = "simpleSensorComboBox_Serials";
            this.simpleSensorComboBox_Serials.Size = new System.Drawing.Size(286, 36);
            this.simpleSensorComboBox_Serials.TabIndex = 35;
            this.simpleSensorComboBox_Serials.Type = GoHMI.Types.SimpleSensorComboBoxType.ssc_Sensors;
            // 
            // ListBoxShowIDs
            // 
            this.ListBoxShowIDs.FormattingEnabled = true;
            this.ListBoxShowIDs.Location = new System.Drawing.Point(776, 12);
            this.ListBoxShowIDs.Name = "ListBoxShowIDs";
            this.ListBoxShowIDs.Size = new System.Drawing.Size(233, 173);
            this.ListBoxShowIDs.TabIndex = 33;
            // 
            // LBL_FrameIndex
            // 
            this.LBL_FrameIndex.AutoSize = true;
            this.LBL_FrameIndex.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_FrameIndex.Location = new System.Drawing.Point(358, 16);
            this.LBL_FrameIndex.Name = "LBL_FrameIndex";
            this.LBL_FrameIndex.Size = new System.Drawing.Size(109, 20);
            this.LBL_FrameIndex.TabIndex = 32;
            this.LBL_FrameIndex.Text = "Frame Index";
            // 
            // LBL_Measurement
            // 
            this.LBL_Measurement.AutoSize = true;
            this.LBL_Measurement.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Measurement.Location = new System.Drawing.Point(358, 97);
            this.LBL_Measurement.Name = "LBL_Measurement";
            this.LBL_Measurement.Size = new System.Drawing.Size(44, 20);
            this.LBL_Measurement.TabIndex = 31;
            this.LBL_Measurement.Text = "ID: -";
            // 
            // LBL_SelectID
            // 
            this.LBL_SelectID.AutoSize = true;
            this.LBL_SelectID.Location = new System.Drawing.Point(358, 60);
            this.LBL_SelectID.Name = "LBL_SelectID";
            this.LBL_SelectID.Size = new System.Drawing.Size(159, 13);
            this.LBL_SelectID.TabIndex = 30;
            this.LBL_SelectID.Text = "Select Measurement ID from list ";
            // 
            // CMB_IDs
            // 
            this.CMB_IDs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CMB_IDs.FormattingEnabled = true;
            this.CMB_IDs.Items.AddRange(new object[] {
            "-1"});
            this.CMB_IDs.Location = new System.Drawing.Point(610, 50);
            this.CMB_IDs.Name = "CMB_IDs";
            this.CMB_IDs.Size = new System.Drawing.Size(50, 21);
            this.CMB_IDs.TabIndex = 29;
            this.CMB_IDs.SelectedIndexChanged += new System.EventHandler(this.CMB_IDs_SelectedIndexChanged);
            // 
            // BTN_ResetStats
            // 
            this.BTN_ResetStats.Location = new System.Drawing.Point(30, 158);
            this.BTN_ResetStats.Name = "BTN_ResetStats";
            this.BTN_ResetStats.Size = new System.Drawing.Size(125, 25);
            this.BTN_ResetStats.TabIndex = 28;
            this.BTN_ResetStats.Text = "Reset statistics";
            this.BTN_ResetStats.UseVisualStyleBackColor = true;
            this.BTN_ResetStats.Click += new System.EventHandler(this.BTN_ResetStats_Click);
            // 
            // panelStats
            // 
            this.panelStats.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panelStats.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelStats.Location = new System.Drawing.Point(0, 0);
            this.panelStats.Name = "panelStats";
            this.panelStats.Size = new System.Drawing.Size(1021, 225);
            this.panelStats.TabIndex = 13;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 419);
            this.Controls.Add(this.splitContainer1);
            this.Name = "GoHMI_Example_Measurement";
            this.Text = "GoHMI Example Measurement";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GoHMI_Example_Measurement_FormClosing);

            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
