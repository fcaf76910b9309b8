using System;

namespace HMIDesigner
{
    partial class MainForm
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
            this.panelControlBar = new System.Windows.Forms.Panel();
            this.simpleSensorButton_ExecAlign = new GoHMI.SimpleSensorButton();
            this.simpleSensorButton_ClearAlign = new GoHMI.SimpleSensorButton();
            this.simpleSensorButton_Snapshot = new GoHMI.SimpleSensorButton();
            this.simpleSensorButton_Stop = new GoHMI.SimpleSensorButton();
            this.simpleSensorButton_Start = new GoHMI.SimpleSensorButton();
            this.simpleSensorBoolValueShow_AlignedState = new GoHMI.SimpleSensorBoolValueShow();
            this.simpleSensorInfoControl_SensorState = new GoHMI.SimpleSensorInfoControl();
            this.simpleSensorComboBox_JobList = new GoHMI.SimpleSensorComboBox();
            this.simpleSensorComboBox_SensorList = new GoHMI.SimpleSensorComboBox();
            this.tabControlTest = new System.Windows.Forms.TabControl();
            this.tabPage_TestToolAndJobConfig = new System.Windows.Forms.TabPage();
            this.buttonGetJobConfig = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.listBoxMessages = new System.Windows.Forms.ListBox();
            this.buttonGetToolConfig = new System.Windows.Forms.Button();
            this.comboBoxToolConfig = new System.Windows.Forms.ComboBox();
            this.buttonGetToolNames = new System.Windows.Forms.Button();
            this.tabPage_TestToolAndJobConfig2 = new System.Windows.Forms.TabPage();
            this.buttonShowJobOutput = new System.Windows.Forms.Button();
            this.checkBox_OnlyEanbledOutput = new System.Windows.Forms.CheckBox();
            this.panelToolConfig = new System.Windows.Forms.Panel();
            this.buttonShowToolOutput = new System.Windows.Forms.Button();
            this.comboBoxToolConfigCopy = new System.Windows.Forms.ComboBox();
            this.tabPage_TestElementControls = new System.Windows.Forms.TabPage();
            this.panelElemControlTest = new System.Windows.Forms.Panel();
            this.buttonElemControlOnce = new System.Windows.Forms.Button();
            this.tabPageTestConfigVisualizer = new System.Windows.Forms.TabPage();
            this.panelConfigVisualizer = new System.Windows.Forms.Panel();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.tabPageTestControls = new System.Windows.Forms.TabPage();
            this.simpleSensorExposureControl1 = new GoHMI.SimpleSensorExposureControl();
            this.panelControlBar.SuspendLayout();
            this.tabControlTest.SuspendLayout();
            this.tabPage_TestToolAndJobConfig.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabPage_TestToolAndJobConfig2.SuspendLayout();
            this.tabPage_TestElementControls.SuspendLayout();
            this.tabPageTestConfigVisualizer.SuspendLayout();
            this.tabPageTestControls.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControlBar
            // 
            this.panelControlBar.Controls.Add(this.simpleSensorButton_ExecAlign);
            this.panelControlBar.Controls.Add(this.simpleSensorButton_ClearAlign);
            this.panelControlBar.Controls.Add(this.simpleSensorButton_Snapshot);
            this.panelControlBar.Controls.Add(this.simpleSensorButton_Stop);
            this.panelControlBar.Controls.Add(this.simpleSensorButton_Start);
            this.panelControlBar.Controls.Add(this.simpleSensorBoolValueShow_AlignedState);
            this.panelControlBar.Controls.Add(this.simpleSensorInfoControl_SensorState);
            this.panelControlBar.Controls.Add(this.simpleSensorComboBox_JobList);
            this.panelControlBar.Controls.Add(this.simpleSensorComboBox_SensorList);
            this.panelControlBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControlBar.Location = new System.Drawing.Point(0, 0);
            this.panelControlBar.Name = "panelControlBar";
            this.panelControlBar.Size = new System.Drawing.Size(1319, 75);
            this.panelControlBar.TabIndex = 1;
            // 
            // simpleSensorButton_ExecAlign
            // 
            this.simpleSensorButton_ExecAlign.Location = new System.Drawing.Point(979, 12);
            this.simpleSensorButton_ExecAlign.Name = "simpleSensorButton_ExecAlign";
            this.simpleSensorButton_ExecAlign.Size = new System.Drawing.Size(159, 55);
            this.simpleSensorButton_ExecAlign.TabIndex = 8;
            this.simpleSensorButton_ExecAlign.Type = GoHMI.Types.SimpleSensorButtonType.ssb_AlignmentExecute;
            // 
            // simpleSensorButton_ClearAlign
            // 
            this.simpleSensorButton_ClearAlign.Location = new System.Drawing.Point(1144, 12);
            this.simpleSensorButton_ClearAlign.Name = "simpleSensorButton_ClearAlign";
            this.simpleSensorButton_ClearAlign.Size = new System.Drawing.Size(159, 55);
            this.simpleSensorButton_ClearAlign.TabIndex = 7;
            this.simpleSensorButton_ClearAlign.Type = GoHMI.Types.SimpleSensorButtonType.ssb_AlignmentClear;
            // 
            // simpleSensorButton_Snapshot
            // 
            this.simpleSensorButton_Snapshot.Location = new System.Drawing.Point(814, 12);
            this.simpleSensorButton_Snapshot.Name = "simpleSensorButton_Snapshot";
            this.simpleSensorButton_Snapshot.Size = new System.Drawing.Size(159, 55);
            this.simpleSensorButton_Snapshot.TabIndex = 6;
            this.simpleSensorButton_Snapshot.Type = GoHMI.Types.SimpleSensorButtonType.ssb_Snapshot;
            // 
            // simpleSensorButton_Stop
            // 
            this.simpleSensorButton_Stop.Location = new System.Drawing.Point(708, 12);
            this.simpleSensorButton_Stop.Name = "simpleSensorButton_Stop";
            this.simpleSensorButton_Stop.Size = new System.Drawing.Size(100, 55);
            this.simpleSensorButton_Stop.TabIndex = 5;
            this.simpleSensorButton_Stop.Type = GoHMI.Types.SimpleSensorButtonType.ssb_Stop;
            // 
            // simpleSensorButton_Start
            // 
            this.simpleSensorButton_Start.Location = new System.Drawing.Point(594, 12);
            this.simpleSensorButton_Start.Name = "simpleSensorButton_Start";
            this.simpleSensorButton_Start.Size = new System.Drawing.Size(108, 55);
            this.simpleSensorButton_Start.TabIndex = 4;
            this.simpleSensorButton_Start.Type = GoHMI.Types.SimpleSensorButtonType.ssb_Start;
            // 
            // simpleSensorBoolValueShow_AlignedState
            // 
            this.simpleSensorBoolValueShow_AlignedState.Location = new System.Drawing.Point(310, 52);
            this.simpleSensorBoolValueShow_AlignedState.Name = "simpleSensorBoolValueShow_AlignedState";
            this.simpleSensorBoolValueShow_AlignedState.Size = new System.Drawing.Size(225, 17);
            this.simpleSensorBoolValueShow_AlignedState.TabIndex = 3;
            this.simpleSensorBoolValueShow_AlignedState.Type = GoHMI.Types.SimpleSensorShowBoolValueType.sss_AlignmentState;
            // 
            // simpleSensorInfoControl_SensorState
            // 
            this.simpleSensorInfoControl_SensorState.Location = new System.Drawing.Point(310, 17);
            this.simpleSensorInfoControl_SensorState.Name = "simpleSensorInfoControl_SensorState";
            this.simpleSensorInfoControl_SensorState.Size = new System.Drawing.Size(245, 14);
            this.simpleSensorInfoControl_SensorState.TabIndex = 2;
            this.simpleSensorInfoControl_SensorState.Type = GoHMI.Types.SimpleSensorInfoType.ssi_State;
            // 
            // simpleSensorComboBox_JobList
            // 
            this.simpleSensorComboBox_JobList.Location = new System.Drawing.Point(4, 36);
            this.simpleSensorComboBox_JobList.Name = "simpleSensorComboBox_JobList";
            this.simpleSensorComboBox_JobList.Size = new System.Drawing.Size(286, 36);
            this.simpleSensorComboBox_JobList.TabIndex = 1;
            this.simpleSensorComboBox_JobList.Type = GoHMI.Types.SimpleSensorComboBoxType.ssc_Jobs;
            // 
            // simpleSensorComboBox_SensorList
            // 
            this.simpleSensorComboBox_SensorList.Location = new System.Drawing.Point(4, 3);
            this.simpleSensorComboBox_SensorList.Name = "simpleSensorComboBox_SensorList";
            this.simpleSensorComboBox_SensorList.Size = new System.Drawing.Size(286, 36);
            this.simpleSensorComboBox_SensorList.TabIndex = 0;
            this.simpleSensorComboBox_SensorList.Type = GoHMI.Types.SimpleSensorComboBoxType.ssc_Sensors;
            // 
            // tabControlTest
            // 
            this.tabControlTest.Controls.Add(this.tabPage_TestToolAndJobConfig);
            this.tabControlTest.Controls.Add(this.tabPage_TestToolAndJobConfig2);
            this.tabControlTest.Controls.Add(this.tabPage_TestElementControls);
            this.tabControlTest.Controls.Add(this.tabPageTestConfigVisualizer);
            this.tabControlTest.Controls.Add(this.tabPageTestControls);
            this.tabControlTest.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlTest.Location = new System.Drawing.Point(0, 75);
            this.tabControlTest.Name = "tabControlTest";
            this.tabControlTest.SelectedIndex = 0;
            this.tabControlTest.Size = new System.Drawing.Size(1319, 469);
            this.tabControlTest.TabIndex = 7;
            // 
            // tabPage_TestToolAndJobConfig
            // 
            this.tabPage_TestToolAndJobConfig.Controls.Add(this.buttonGetJobConfig);
            this.tabPage_TestToolAndJobConfig.Controls.Add(this.panel1);
            this.tabPage_TestToolAndJobConfig.Controls.Add(this.buttonGetToolConfig);
            this.tabPage_TestToolAndJobConfig.Controls.Add(this.comboBoxToolConfig);
            this.tabPage_TestToolAndJobConfig.Controls.Add(this.buttonGetToolNames);
            this.tabPage_TestToolAndJobConfig.Location = new System.Drawing.Point(4, 22);
            this.tabPage_TestToolAndJobConfig.Name = "tabPage_TestToolAndJobConfig";
            this.tabPage_TestToolAndJobConfig.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_TestToolAndJobConfig.Size = new System.Drawing.Size(1311, 443);
            this.tabPage_TestToolAndJobConfig.TabIndex = 0;
            this.tabPage_TestToolAndJobConfig.Text = "Test tool and job config";
            this.tabPage_TestToolAndJobConfig.UseVisualStyleBackColor = true;
            // 
            // buttonGetJobConfig
            // 
            this.buttonGetJobConfig.Location = new System.Drawing.Point(698, 6);
            this.buttonGetJobConfig.Name = "buttonGetJobConfig";
            this.buttonGetJobConfig.Size = new System.Drawing.Size(137, 23);
            this.buttonGetJobConfig.TabIndex = 11;
            this.buttonGetJobConfig.Text = "GetJobConfig";
            this.buttonGetJobConfig.UseVisualStyleBackColor = true;
            this.buttonGetJobConfig.Click += new System.EventHandler(this.buttonGetJobConfig_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.listBoxMessages);
            this.panel1.Location = new System.Drawing.Point(8, 36);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1306, 417);
            this.panel1.TabIndex = 10;
            // 
            // listBoxMessages
            // 
            this.listBoxMessages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxMessages.FormattingEnabled = true;
            this.listBoxMessages.Location = new System.Drawing.Point(0, 0);
            this.listBoxMessages.Name = "listBoxMessages";
            this.listBoxMessages.Size = new System.Drawing.Size(1306, 417);
            this.listBoxMessages.TabIndex = 11;
            // 
            // buttonGetToolConfig
            // 
            this.buttonGetToolConfig.Location = new System.Drawing.Point(498, 6);
            this.buttonGetToolConfig.Name = "buttonGetToolConfig";
            this.buttonGetToolConfig.Size = new System.Drawing.Size(152, 23);
            this.buttonGetToolConfig.TabIndex = 9;
            this.buttonGetToolConfig.Text = "GetToolConfig";
            this.buttonGetToolConfig.UseVisualStyleBackColor = true;
            this.buttonGetToolConfig.Click += new System.EventHandler(this.buttonGetToolConfig_Click);
            // 
            // comboBoxToolConfig
            // 
            this.comboBoxToolConfig.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxToolConfig.FormattingEnabled = true;
            this.comboBoxToolConfig.Location = new System.Drawing.Point(309, 8);
            this.comboBoxToolConfig.Name = "comboBoxToolConfig";
            this.comboBoxToolConfig.Size = new System.Drawing.Size(152, 21);
            this.comboBoxToolConfig.TabIndex = 8;
            // 
            // buttonGetToolNames
            // 
            this.buttonGetToolNames.Location = new System.Drawing.Point(6, 5);
            this.buttonGetToolNames.Name = "buttonGetToolNames";
            this.buttonGetToolNames.Size = new System.Drawing.Size(268, 25);
            this.buttonGetToolNames.TabIndex = 7;
            this.buttonGetToolNames.Text = "Test Get tool name list";
            this.buttonGetToolNames.UseVisualStyleBackColor = true;
            this.buttonGetToolNames.Click += new System.EventHandler(this.buttonGetToolNames_Click);
            // 
            // tabPage_TestToolAndJobConfig2
            // 
            this.tabPage_TestToolAndJobConfig2.Controls.Add(this.buttonShowJobOutput);
            this.tabPage_TestToolAndJobConfig2.Controls.Add(this.checkBox_OnlyEanbledOutput);
            this.tabPage_TestToolAndJobConfig2.Controls.Add(this.panelToolConfig);
            this.tabPage_TestToolAndJobConfig2.Controls.Add(this.buttonShowToolOutput);
            this.tabPage_TestToolAndJobConfig2.Controls.Add(this.comboBoxToolConfigCopy);
            this.tabPage_TestToolAndJobConfig2.Location = new System.Drawing.Point(4, 22);
            this.tabPage_TestToolAndJobConfig2.Name = "tabPage_TestToolAndJobConfig2";
            this.tabPage_TestToolAndJobConfig2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_TestToolAndJobConfig2.Size = new System.Drawing.Size(1311, 443);
            this.tabPage_TestToolAndJobConfig2.TabIndex = 1;
            this.tabPage_TestToolAndJobConfig2.Text = "Test tool and job config 2";
            this.tabPage_TestToolAndJobConfig2.UseVisualStyleBackColor = true;
            // 
            // buttonShowJobOutput
            // 
            this.buttonShowJobOutput.Location = new System.Drawing.Point(577, 6);
            this.buttonShowJobOutput.Name = "buttonShowJobOutput";
            this.buttonShowJobOutput.Size = new System.Drawing.Size(188, 23);
            this.buttonShowJobOutput.TabIndex = 13;
            this.buttonShowJobOutput.Text = "Show job output";
            this.buttonShowJobOutput.UseVisualStyleBackColor = true;
            this.buttonShowJobOutput.Click += new System.EventHandler(this.buttonShowJobOutput_Click);
            // 
            // checkBox_OnlyEanbledOutput
            // 
            this.checkBox_OnlyEanbledOutput.AutoSize = true;
            this.checkBox_OnlyEanbledOutput.Location = new System.Drawing.Point(377, 10);
            this.checkBox_OnlyEanbledOutput.Name = "checkBox_OnlyEanbledOutput";
            this.checkBox_OnlyEanbledOutput.Size = new System.Drawing.Size(149, 17);
            this.checkBox_OnlyEanbledOutput.TabIndex = 12;
            this.checkBox_OnlyEanbledOutput.Text = "Show only enabled output";
            this.checkBox_OnlyEanbledOutput.UseVisualStyleBackColor = true;
            // 
            // panelToolConfig
            // 
            this.panelToolConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelToolConfig.BackColor = System.Drawing.Color.Transparent;
            this.panelToolConfig.Location = new System.Drawing.Point(8, 35);
            this.panelToolConfig.Name = "panelToolConfig";
            this.panelToolConfig.Size = new System.Drawing.Size(1304, 402);
            this.panelToolConfig.TabIndex = 11;
            // 
            // buttonShowToolOutput
            // 
            this.buttonShowToolOutput.Location = new System.Drawing.Point(184, 6);
            this.buttonShowToolOutput.Name = "buttonShowToolOutput";
            this.buttonShowToolOutput.Size = new System.Drawing.Size(159, 23);
            this.buttonShowToolOutput.TabIndex = 10;
            this.buttonShowToolOutput.Text = "Show tool output";
            this.buttonShowToolOutput.UseVisualStyleBackColor = true;
            this.buttonShowToolOutput.Click += new System.EventHandler(this.buttonShowToolOutput_Click);
            // 
            // comboBoxToolConfigCopy
            // 
            this.comboBoxToolConfigCopy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxToolConfigCopy.FormattingEnabled = true;
            this.comboBoxToolConfigCopy.Location = new System.Drawing.Point(8, 6);
            this.comboBoxToolConfigCopy.Name = "comboBoxToolConfigCopy";
            this.comboBoxToolConfigCopy.Size = new System.Drawing.Size(152, 21);
            this.comboBoxToolConfigCopy.TabIndex = 9;
            // 
            // tabPage_TestElementControls
            // 
            this.tabPage_TestElementControls.Controls.Add(this.panelElemControlTest);
            this.tabPage_TestElementControls.Controls.Add(this.buttonElemControlOnce);
            this.tabPage_TestElementControls.Location = new System.Drawing.Point(4, 22);
            this.tabPage_TestElementControls.Name = "tabPage_TestElementControls";
            this.tabPage_TestElementControls.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_TestElementControls.Size = new System.Drawing.Size(1311, 443);
            this.tabPage_TestElementControls.TabIndex = 3;
            this.tabPage_TestElementControls.Text = "Test element controls";
            this.tabPage_TestElementControls.UseVisualStyleBackColor = true;
            // 
            // panelElemControlTest
            // 
            this.panelElemControlTest.AutoScroll = true;
            this.panelElemControlTest.Location = new System.Drawing.Point(257, 29);
            this.panelElemControlTest.Name = "panelElemControlTest";
            this.panelElemControlTest.Size = new System.Drawing.Size(336, 387);
            this.panelElemControlTest.TabIndex = 1;
            // 
            // buttonElemControlOnce
            // 
            this.buttonElemControlOnce.Location = new System.Drawing.Point(29, 29);
            this.buttonElemControlOnce.Name = "buttonElemControlOnce";
            this.buttonElemControlOnce.Size = new System.Drawing.Size(193, 23);
            this.buttonElemControlOnce.TabIndex = 0;
            this.buttonElemControlOnce.Text = "Add every type once into the panel";
            this.buttonElemControlOnce.UseVisualStyleBackColor = true;
            this.buttonElemControlOnce.Click += new System.EventHandler(this.buttonElemControlOnce_Click);
            // 
            // tabPageTestConfigVisualizer
            // 
            this.tabPageTestConfigVisualizer.Controls.Add(this.panelConfigVisualizer);
            this.tabPageTestConfigVisualizer.Controls.Add(this.panelButtons);
            this.tabPageTestConfigVisualizer.Location = new System.Drawing.Point(4, 22);
            this.tabPageTestConfigVisualizer.Name = "tabPageTestConfigVisualizer";
            this.tabPageTestConfigVisualizer.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTestConfigVisualizer.Size = new System.Drawing.Size(1311, 443);
            this.tabPageTestConfigVisualizer.TabIndex = 4;
            this.tabPageTestConfigVisualizer.Text = "Test config visualizer";
            this.tabPageTestConfigVisualizer.UseVisualStyleBackColor = true;
            // 
            // panelConfigVisualizer
            // 
            this.panelConfigVisualizer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelConfigVisualizer.Location = new System.Drawing.Point(177, 3);
            this.panelConfigVisualizer.Name = "panelConfigVisualizer";
            this.panelConfigVisualizer.Size = new System.Drawing.Size(1131, 437);
            this.panelConfigVisualizer.TabIndex = 1;
            // 
            // panelButtons
            // 
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelButtons.Location = new System.Drawing.Point(3, 3);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(174, 437);
            this.panelButtons.TabIndex = 0;
            // 
            // tabPageTestControls
            // 
            this.tabPageTestControls.Controls.Add(this.simpleSensorExposureControl1);
            this.tabPageTestControls.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tabPageTestControls.Location = new System.Drawing.Point(4, 22);
            this.tabPageTestControls.Name = "tabPageTestControls";
            this.tabPageTestControls.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTestControls.Size = new System.Drawing.Size(1311, 443);
            this.tabPageTestControls.TabIndex = 5;
            this.tabPageTestControls.Text = "Sensor Buttons Controls";
            this.tabPageTestControls.UseVisualStyleBackColor = true;
            // 
            // simpleSensorExposureControl1
            // 
            this.simpleSensorExposureControl1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.simpleSensorExposureControl1.Location = new System.Drawing.Point(8, 6);
            this.simpleSensorExposureControl1.Name = "simpleSensorExposureControl1";
            this.simpleSensorExposureControl1.Size = new System.Drawing.Size(266, 167);
            this.simpleSensorExposureControl1.TabIndex = 9;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1319, 544);
            this.Controls.Add(this.tabControlTest);
            this.Controls.Add(this.panelControlBar);
            this.Name = "MainForm";
            this.Text = "MainForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.panelControlBar.ResumeLayout(false);
            this.tabControlTest.ResumeLayout(false);
            this.tabPage_TestToolAndJobConfig.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tabPage_TestToolAndJobConfig2.ResumeLayout(false);
            this.tabPage_TestToolAndJobConfig2.PerformLayout();
            this.tabPage_TestElementControls.ResumeLayout(false);
            this.tabPageTestConfigVisualizer.ResumeLayout(false);
            this.tabPageTestControls.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel panelControlBar;
        private System.Windows.Forms.TabControl tabControlTest;
        private System.Windows.Forms.TabPage tabPage_TestToolAndJobConfig;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ListBox listBoxMessages;
        private System.Windows.Forms.Button buttonGetToolConfig;
        private System.Windows.Forms.ComboBox comboBoxToolConfig;
        private System.Windows.Forms.Button buttonGetToolNames;
        private System.Windows.Forms.TabPage tabPage_TestToolAndJobConfig2;
        private System.Windows.Forms.ComboBox comboBoxToolConfigCopy;
        private System.Windows.Forms.Panel panelToolConfig;
        private System.Windows.Forms.Button buttonShowToolOutput;
        private System.Windows.Forms.Button buttonGetJobConfig;
        private System.Windows.Forms.CheckBox checkBox_OnlyEanbledOutput;
        private System.Windows.Forms.Button buttonShowJobOutput;
        private System.Windows.Forms.TabPage tabPage_TestElementControls;
        private System.Windows.Forms.Panel panelElemControlTest;
        private System.Windows.Forms.Button buttonElemControlOnce;
        private System.Windows.Forms.TabPage tabPageTestConfigVisualizer;
        private System.Windows.Forms.Panel panelConfigVisualizer;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.TabPage tabPageTestControls;
        private GoHMI.SimpleSensorComboBox simpleSensorComboBox_JobList;
        private GoHMI.SimpleSensorComboBox simpleSensorComboBox_SensorList;
        private GoHMI.SimpleSensorButton simpleSensorButton_ExecAlign;
        private GoHMI.SimpleSensorButton simpleSensorButton_ClearAlign;
        private GoHMI.SimpleSensorButton simpleSensorButton_Snapshot;
        private GoHMI.SimpleSensorButton simpleSensorButton_Stop;
        private GoHMI.SimpleSensorButton simpleSensorButton_Start;
        private GoHMI.SimpleSensorBoolValueShow simpleSensorBoolValueShow_AlignedState;
        private GoHMI.SimpleSensorInfoControl simpleSensorInfoControl_SensorState;
        private GoHMI.SimpleSensorExposureControl simpleSensorExposureControl1;
    }
}
