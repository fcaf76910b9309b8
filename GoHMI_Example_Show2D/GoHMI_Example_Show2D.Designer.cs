namespace GoHMI_Example_Show2D
{
    partial class GoHMI_Example_Show2D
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
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panelShow2D = new System.Windows.Forms.Panel();
            this.BTN_LoadConfig = new System.Windows.Forms.Button();
            this.simpleSensorButton2 = new GoHMI.SimpleSensorButton();
            this.simpleSensorButton1 = new GoHMI.SimpleSensorButton();
            this.simpleSensorComboBox_Jobs = new GoHMI.SimpleSensorComboBox();
            this.simpleSensorComboBox_Serials = new GoHMI.SimpleSensorComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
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
            this.splitContainer1.Panel1.Controls.Add(this.BTN_LoadConfig);
            this.splitContainer1.Panel1.Controls.Add(this.simpleSensorButton2);
            this.splitContainer1.Panel1.Controls.Add(this.simpleSensorButton1);
            this.splitContainer1.Panel1.Controls.Add(this.simpleSensorComboBox_Jobs);
            this.splitContainer1.Panel1.Controls.Add(this.simpleSensorComboBox_Serials);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.panelShow2D);
            this.splitContainer1.Size = new System.Drawing.Size(731, 636);
            this.splitContainer1.SplitterDistance = 110;
            this.splitContainer1.TabIndex = 6;
            // 
            // panelShow2D
            // 
            this.panelShow2D.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelShow2D.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelShow2D.Location = new System.Drawing.Point(0, 0);
            this.panelShow2D.Margin = new System.Windows.Forms.Padding(2);
            this.panelShow2D.Name = "panelShow2D";
            this.panelShow2D.Size = new System.Drawing.Size(731, 522);
            this.panelShow2D.TabIndex = 3;
            // 
            // BTN_LoadConfig
            // 
            this.BTN_LoadConfig.Location = new System.Drawing.Point(94, 82);
            this.BTN_LoadConfig.Name = "BTN_LoadConfig";
            this.BTN_LoadConfig.Size = new System.Drawing.Size(200, 23);
            this.BTN_LoadConfig.TabIndex = 10;
            this.BTN_LoadConfig.Text = "Load 2D configuration";
            this.BTN_LoadConfig.UseVisualStyleBackColor = true;
            this.BTN_LoadConfig.Click += new System.EventHandler(this.BTN_LoadConfig_Click);
            // 
            // simpleSensorButton2
            // 
            this.simpleSensorButton2.Location = new System.Drawing.Point(484, 31);
            this.simpleSensorButton2.Name = "simpleSensorButton2";
            this.simpleSensorButton2.Size = new System.Drawing.Size(159, 55);
            this.simpleSensorButton2.TabIndex = 9;
            this.simpleSensorButton2.Type = GoHMI.Types.SimpleSensorButtonType.ssb_Start;
            // 
            // simpleSensorButton1
            // 
            this.simpleSensorButton1.Location = new System.Drawing.Point(319, 31);
            this.simpleSensorButton1.Name = "simpleSensorButton1";
            this.simpleSensorButton1.Size = new System.Drawing.Size(159, 55);
            this.simpleSensorButton1.TabIndex = 8;
            this.simpleSensorButton1.Type = GoHMI.Types.SimpleSensorButtonType.ssb_Snapshot;
            // 
            // simpleSensorComboBox_Jobs
            // 
            this.simpleSensorComboBox_Jobs.Location = new System.Drawing.Point(8, 40);
            this.simpleSensorComboBox_Jobs.Name = "simpleSensorComboBox_Jobs";
            this.simpleSensorComboBox_Jobs.Size = new System.Drawing.Size(286, 36);
            this.simpleSensorComboBox_Jobs.TabIndex = 7;
            this.simpleSensorComboBox_Jobs.Type = GoHMI.Types.SimpleSensorComboBoxType.ssc_Jobs;
            // 
            // simpleSensorComboBox_Serials
            // 
            this.simpleSensorComboBox_Serials.Location = new System.Drawing.Point(8, 9);
            this.simpleSensorComboBox_Serials.Name = "simpleSensorComboBox_Serials";
            this.simpleSensorComboBox_Serials.Size = new System.Drawing.Size(286, 36);
            this.simpleSensorComboBox_Serials.TabIndex = 6;
            this.simpleSensorComboBox_Serials.Type = GoHMI.Types.SimpleSensorComboBoxType.ssc_Sensors;
            // 
            // GoHMI_Example_Show2D
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(731, 636);
            this.Controls.Add(this.splitContainer1);
            this.Name = "GoHMI_Example_Show2D";
            this.Text = "GoHMI_Example_Show2D";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GoHMI_Example_Show2D_FormClosing);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel panelShow2D;
        private System.Windows.Forms.Button BTN_LoadConfig;
        private GoHMI.SimpleSensorButton simpleSensorButton2;
        private GoHMI.SimpleSensorButton simpleSensorButton1;
        private GoHMI.SimpleSensorComboBox simpleSensorComboBox_Jobs;
        private GoHMI.SimpleSensorComboBox simpleSensorComboBox_Serials;
    }
}
