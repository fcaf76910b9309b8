namespace GoHMI_Example_Statistics
{
    partial class GoHMI_Example_Statistics
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.CHK_ShowLimits = new System.Windows.Forms.CheckBox();
            this.BTN_SaveStats = new System.Windows.Forms.Button();
            this.BTN_StatsSaveAll = new System.Windows.Forms.Button();
            this.BTN_StatsReset = new System.Windows.Forms.Button();
            this.simpleSensorButton2 = new GoHMI.SimpleSensorButton();
            this.simpleSensorButton1 = new GoHMI.SimpleSensorButton();
            this.simpleSensorComboBox_Jobs = new GoHMI.SimpleSensorComboBox();
            this.simpleSensorComboBox_Serials = new GoHMI.SimpleSensorComboBox();
            this.showStatsGraph1 = new GoHMI.ShowStatsGraph();
            this.panelStats = new System.Windows.Forms.Panel();
            this.CHK_ShowAverage = new System.Windows.Forms.CheckBox();
            this.CHK_ShowStdDev = new System.Windows.Forms.CheckBox();
            this.BTN_ClearGraphs = new System.Windows.Forms.Button();
            this.CMB_IDs = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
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
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.panelStats);
            this.splitContainer1.Size = new System.Drawing.Size(1184, 579);
            this.splitContainer1.SplitterDistance = 400;
            this.splitContainer1.TabIndex = 17;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.label1);
            this.splitContainer2.Panel1.Controls.Add(this.CMB_IDs);
            this.splitContainer2.Panel1.Controls.Add(this.BTN_ClearGraphs);
            this.splitContainer2.Panel1.Controls.Add(this.CHK_ShowStdDev);
            this.splitContainer2.Panel1.Controls.Add(this.CHK_ShowAverage);
            this.splitContainer2.Panel1.Controls.Add(this.CHK_ShowLimits);
            this.splitContainer2.Panel1.Controls.Add(this.BTN_SaveStats);
            this.splitContainer2.Panel1.Controls.Add(this.BTN_StatsSaveAll);
            this.splitContainer2.Panel1.Controls.Add(this.BTN_StatsReset);
            this.splitContainer2.Panel1.Controls.Add(this.simpleSensorButton2);
            this.splitContainer2.Panel1.Controls.Add(this.simpleSensorButton1);
            this.splitContainer2.Panel1.Controls.Add(this.simpleSensorComboBox_Jobs);
            this.splitContainer2.Panel1.Controls.Add(this.simpleSensorComboBox_Serials);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.BackColor = System.Drawing.SystemColors.ControlDark;
            this.splitContainer2.Panel2.Controls.Add(this.showStatsGraph1);
            this.splitContainer2.Size = new System.Drawing.Size(1184, 400);
            this.splitContainer2.SplitterDistance = 450;
            this.splitContainer2.TabIndex = 26;
            // 
            // CHK_ShowLimits
            // 
            this.CHK_ShowLimits.AutoSize = true;
            this.CHK_ShowLimits.Checked = true;
            this.CHK_ShowLimits.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CHK_ShowLimits.Location = new System.Drawing.Point(227, 242);
            this.CHK_ShowLimits.Name = "CHK_ShowLimits";
            this.CHK_ShowLimits.Size = new System.Drawing.Size(82, 17);
            this.CHK_ShowLimits.TabIndex = 31;
            this.CHK_ShowLimits.Text = "Show Limits";
            this.CHK_ShowLimits.UseVisualStyleBackColor = true;
            this.CHK_ShowLimits.CheckedChanged += new System.EventHandler(this.CHK_ShowLimits_CheckedChanged);
            // 
            // BTN_SaveStats
            // 
            this.BTN_SaveStats.Location = new System.Drawing.Point(23, 283);
            this.BTN_SaveStats.Name = "BTN_SaveStats";
            this.BTN_SaveStats.Size = new System.Drawing.Size(197, 23);
            this.BTN_SaveStats.TabIndex = 27;
            this.BTN_SaveStats.Text = "Save statistics";
            this.BTN_SaveStats.UseVisualStyleBackColor = true;
            this.BTN_SaveStats.Click += new System.EventHandler(this.BTN_SaveStats_Click);
            // 
            // BTN_StatsSaveAll
            // 
            this.BTN_StatsSaveAll.Location = new System.Drawing.Point(23, 250);
            this.BTN_StatsSaveAll.Name = "BTN_StatsSaveAll";
            this.BTN_StatsSaveAll.Size = new System.Drawing.Size(197, 23);
            this.BTN_StatsSaveAll.TabIndex = 26;
            this.BTN_StatsSaveAll.Text = "Save all measurements-decisions";
            this.BTN_StatsSaveAll.UseVisualStyleBackColor = true;
            this.BTN_StatsSaveAll.Click += new System.EventHandler(this.BTN_StatsSaveAll_Click);
            // 
            // BTN_StatsReset
            // 
            this.BTN_StatsReset.Location = new System.Drawing.Point(23, 215);
            this.BTN_StatsReset.Name = "BTN_StatsReset";
            this.BTN_StatsReset.Size = new System.Drawing.Size(197, 23);
            this.BTN_StatsReset.TabIndex = 25;
            this.BTN_StatsReset.Text = "Reset Statistics";
            this.BTN_StatsReset.UseVisualStyleBackColor = true;
            this.BTN_StatsReset.Click += new System.EventHandler(this.BTN_StatsReset_Click);
            // 
            // simpleSensorButton2
            // 
            this.simpleSensorButton2.Location = new System.Drawing.Point(188, 93);
            this.simpleSensorButton2.Name = "simpleSensorButton2";
            this.simpleSensorButton2.Size = new System.Drawing.Size(159, 55);
            this.simpleSensorButton2.TabIndex = 24;
            this.simpleSensorButton2.Type = GoHMI.Types.SimpleSensorButtonType.ssb_Stop;
            // 
            // simpleSensorButton1
            // 
            this.simpleSensorButton1.Location = new System.Drawing.Point(23, 93);
            this.simpleSensorButton1.Name = "simpleSensorButton1";
            this.simpleSensorButton1.Size = new System.Drawing.Size(159, 55);
            this.simpleSensorButton1.TabIndex = 23;
            this.simpleSensorButton1.Type = GoHMI.Types.SimpleSensorButtonType.ssb_Start;
            // 
            // simpleSensorComboBox_Jobs
            // 
            this.simpleSensorComboBox_Jobs.Location = new System.Drawing.Point(23, 51);
            this.simpleSensorComboBox_Jobs.Name = "simpleSensorComboBox_Jobs";
            this.simpleSensorComboBox_Jobs.Size = new System.Drawing.Size(286, 36);
            this.simpleSensorComboBox_Jobs.TabIndex = 22;
            this.simpleSensorComboBox_Jobs.Type = GoHMI.Types.SimpleSensorComboBoxType.ssc_Jobs;
            // 
            // simpleSensorComboBox_Serials
            // 
            this.simpleSensorComboBox_Serials.Location = new System.Drawing.Point(23, 12);
            this.simpleSensorComboBox_Serials.Name = "simpleSensorComboBox_Serials";
            this.simpleSensorComboBox_Serials.Size = new System.Drawing.Size(286, 36);
            this.simpleSensorComboBox_Serials.TabIndex = 21;
            this.simpleSensorComboBox_Serials.Type = GoHMI.Types.SimpleSensorComboBoxType.ssc_Sensors;
            // 
            // showStatsGraph1
            // 
            this.showStatsGraph1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.showStatsGraph1.Location = new System.Drawing.Point(0, 0);
            this.showStatsGraph1.Name = "showStatsGraph1";
            this.showStatsGraph1.ShowLegend = true;
            this.showStatsGraph1.Size = new System.Drawing.Size(730, 400);
            this.showStatsGraph1.TabIndex = 26;
            // 
            // panelStats
            // 
            this.panelStats.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panelStats.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelStats.Location = new System.Drawing.Point(0, 0);
            this.panelStats.Name = "panelStats";
            this.panelStats.Size = new System.Drawing.Size(1184, 175);
            this.panelStats.TabIndex = 14;
            // 
            // CHK_ShowAverage
            // 
            this.CHK_ShowAverage.AutoSize = true;
            this.CHK_ShowAverage.Checked = true;
            this.CHK_ShowAverage.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CHK_ShowAverage.Location = new System.Drawing.Point(227, 263);
            this.CHK_ShowAverage.Name = "CHK_ShowAverage";
            this.CHK_ShowAverage.Size = new System.Drawing.Size(96, 17);
            this.CHK_ShowAverage.TabIndex = 32;
            this.CHK_ShowAverage.Text = "Show Average";
            this.CHK_ShowAverage.UseVisualStyleBackColor = true;
            this.CHK_ShowAverage.CheckedChanged += new System.EventHandler(this.CHK_ShowAverage_CheckedChanged);
            // 
            // CHK_ShowStdDev
            // 
            this.CHK_ShowStdDev.AutoSize = true;
            this.CHK_ShowStdDev.Checked = true;
            this.CHK_ShowStdDev.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CHK_ShowStdDev.Location = new System.Drawing.Point(227, 284);
            this.CHK_ShowStdDev.Name = "CHK_ShowStdDev";
            this.CHK_ShowStdDev.Size = new System.Drawing.Size(92, 17);
            this.CHK_ShowStdDev.TabIndex = 33;
            this.CHK_ShowStdDev.Text = "Show StdDev";
            this.CHK_ShowStdDev.UseVisualStyleBackColor = true;
            this.CHK_ShowStdDev.CheckedChanged += new System.EventHandler(this.CHK_ShowStdDev_CheckedChanged);
            // 
            // BTN_ClearGraphs
            // 
            this.BTN_ClearGraphs.Location = new System.Drawing.Point(226, 215);
            this.BTN_ClearGraphs.Name = "BTN_ClearGraphs";
            this.BTN_ClearGraphs.Size = new System.Drawing.Size(197, 23);
            this.BTN_ClearGraphs.TabIndex = 34;
            this.BTN_ClearGraphs.Text = "Clear Stat Graph";
            this.BTN_ClearGraphs.UseVisualStyleBackColor = true;
            this.BTN_ClearGraphs.Click += new System.EventHandler(this.BTN_ClearGraphs_Click);
            // 
            // CMB_IDs
            // 
            this.CMB_IDs.FormattingEnabled = true;
            this.CMB_IDs.Location = new System.Drawing.Point(354, 326);
            this.CMB_IDs.Name = "CMB_IDs";
            this.CMB_IDs.Size = new System.Drawing.Size(69, 21);
            this.CMB_IDs.TabIndex = 35;
            this.CMB_IDs.SelectedIndexChanged += new System.EventHandler(this.CMB_IDs_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(185, 329);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(165, 13);
            this.label1.TabIndex = 36;
            this.label1.Text = "Select Measurement ID for Graph";
            // 
            // GoHMI_Example_Statistics
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1184, 579);
            this.Controls.Add(this.splitContainer1);
            this.Name = "GoHMI_Example_Statistics";
            this.Text = "GoHMI Example Statistics";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GoHMI_Example_Statistics_FormClosing);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel panelStats;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private GoHMI.ShowStatsGraph showStatsGraph1;
        private GoHMI.SimpleSensorButton simpleSensorButton2;
        private GoHMI.SimpleSensorButton simpleSensorButton1;
        private GoHMI.SimpleSensorComboBox simpleSensorComboBox_Jobs;
        private GoHMI.SimpleSensorComboBox simpleSensorComboBox_Serials;
        private System.Windows.Forms.Button BTN_SaveStats;
        private System.Windows.Forms.Button BTN_StatsSaveAll;
        private System.Windows.Forms.Button BTN_StatsReset;
        private System.Windows.Forms.CheckBox CHK_ShowLimits;
        private System.Windows.Forms.CheckBox CHK_ShowAverage;
        private System.Windows.Forms.CheckBox CHK_ShowStdDev;
        private System.Windows.Forms.Button BTN_ClearGraphs;
        private System.Windows.Forms.ComboBox CMB_IDs;
        private System.Windows.Forms.Label label1;
    }
}
