namespace GoHMI
{
    partial class GraphicalOutputConfigGUIGeneral
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelMain = new System.Windows.Forms.Panel();
            this.panel3D = new System.Windows.Forms.Panel();
            this.panel_ZScaling3DFixed = new System.Windows.Forms.Panel();
            this.textBox_ZMax = new System.Windows.Forms.TextBox();
            this.textBox_ZMin = new System.Windows.Forms.TextBox();
            this.label_ZMax = new System.Windows.Forms.Label();
            this.label_ZMin = new System.Windows.Forms.Label();
            this.comboBoxZScalingMethod = new System.Windows.Forms.ComboBox();
            this.labelZScalingMethod = new System.Windows.Forms.Label();
            this.labelJobValue = new System.Windows.Forms.Label();
            this.labelSerialValue = new System.Windows.Forms.Label();
            this.groupBoxFixedRange = new System.Windows.Forms.GroupBox();
            this.textBoxZMax = new System.Windows.Forms.TextBox();
            this.textBoxZMin = new System.Windows.Forms.TextBox();
            this.textBoxYMax = new System.Windows.Forms.TextBox();
            this.textBoxYMin = new System.Windows.Forms.TextBox();
            this.textBoxXMax = new System.Windows.Forms.TextBox();
            this.textBoxXMin = new System.Windows.Forms.TextBox();
            this.labelMaximum = new System.Windows.Forms.Label();
            this.labelMinimum = new System.Windows.Forms.Label();
            this.labelZAxis = new System.Windows.Forms.Label();
            this.labelYAxis = new System.Windows.Forms.Label();
            this.labelXAxis = new System.Windows.Forms.Label();
            this.comboBoxRangeType = new System.Windows.Forms.ComboBox();
            this.labelRangeType = new System.Windows.Forms.Label();
            this.comboBoxVisType = new System.Windows.Forms.ComboBox();
            this.labelVisType = new System.Windows.Forms.Label();
            this.labelJob = new System.Windows.Forms.Label();
            this.labelSerial = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.labelName = new System.Windows.Forms.Label();
            this.panelMain.SuspendLayout();
            this.panel3D.SuspendLayout();
            this.panel_ZScaling3DFixed.SuspendLayout();
            this.groupBoxFixedRange.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.panel3D);
            this.panelMain.Controls.Add(this.labelJobValue);
            this.panelMain.Controls.Add(this.labelSerialValue);
            this.panelMain.Controls.Add(this.groupBoxFixedRange);
            this.panelMain.Controls.Add(this.comboBoxRangeType);
            this.panelMain.Controls.Add(this.labelRangeType);
            this.panelMain.Controls.Add(this.comboBoxVisType);
            this.panelMain.Controls.Add(this.labelVisType);
            this.panelMain.Controls.Add(this.labelJob);
            this.panelMain.Controls.Add(this.labelSerial);
            this.panelMain.Controls.Add(this.textBoxName);
            this.panelMain.Controls.Add(this.labelName);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(258, 345);
            this.panelMain.TabIndex = 0;
            this.panelMain.Visible = false;
            // 
            // panel3D
            // 
            this.panel3D.Controls.Add(this.panel_ZScaling3DFixed);
            this.panel3D.Controls.Add(this.comboBoxZScalingMethod);
            this.panel3D.Controls.Add(this.labelZScalingMethod);
            this.panel3D.Location = new System.Drawing.Point(0, 251);
            this.panel3D.Name = "panel3D";
            this.panel3D.Size = new System.Drawing.Size(253, 90);
            this.panel3D.TabIndex = 16;
            //
            // comboBoxZScalingMethod
            //
            this.comboBoxZScalingMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxZScalingMethod.FormattingEnabled = true;
            this.comboBoxZScalingMethod.Items.AddRange(new object[] {
            "Every surface with his own MinMax",
            "Fixed values",
            "MinMax from all surfaces"});
            this.comboBoxZScalingMethod.Location = new System.Drawing.Point(100, 14);
            this.comboBoxZScalingMethod.Name = "comboBoxZScalingMethod";
            this.comboBoxZScalingMethod.Size = new System.Drawing.Size(149, 21);
            this.comboBoxZScalingMethod.TabIndex = 17;
            this.comboBoxZScalingMethod.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChangedComboBox);
            //
            // labelZScalingMethod
            //
            this.labelZScalingMethod.AutoSize = true;
            this.labelZScalingMethod.Location = new System.Drawing.Point(3, 17);
            this.labelZScalingMethod.Name = "labelZScalingMethod";
            this.labelZScalingMethod.Size = new System.Drawing.Size(52, 13);
            this.labelZScalingMethod.TabIndex = 16;
            this.labelZScalingMethod.Text = "Z-Scaling";
            //
            // panel_ZScaling3DFixed
            //
            this.panel_ZScaling3DFixed.Controls.Add(this.textBox_ZMax);
            this.panel_ZScaling3DFixed.Controls.Add(this.textBox_ZMin);
            this.panel_ZScaling3DFixed.Controls.Add(this.label_ZMax);
            this.panel_ZScaling3DFixed.Controls.Add(this.label_ZMin);
            this.panel_ZScaling3DFixed.Location = new System.Drawing.Point(3, 41);
            this.panel_ZScaling3DFixed.Name = "panel_ZScaling3DFixed";
            this.panel_ZScaling3DFixed.Size = new System.Drawing.Size(246, 45);
            this.panel_ZScaling3DFixed.TabIndex = 18;
            this.panel_ZScaling3DFixed.Visible = false;
            //
            // textBox_ZMax
            //
            this.textBox_ZMax.Location = new System.Drawing.Point(175, 14);
            this.textBox_ZMax.Name = "textBox_ZMax";
            this.textBox_ZMax.Size = new System.Drawing.Size(68, 20);
            this.textBox_ZMax.TabIndex = 3;
            this.textBox_ZMax.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUpTextBox);
            this.textBox_ZMax.Leave += new System.EventHandler(this.OnLeaveTextBox);
            //
            // textBox_ZMin
            //
            this.textBox_ZMin.Location = new System.Drawing.Point(52, 14);
            this.textBox_ZMin.Name = "textBox_ZMin";
            this.textBox_ZMin.Size = new System.Drawing.Size(69, 20);
            this.textBox_ZMin.TabIndex = 2;
            this.textBox_ZMin.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUpTextBox);
            this.textBox_ZMin.Leave += new System.EventHandler(this.OnLeaveTextBox);
            //
            // label_ZMax
            //
            this.label_ZMax.AutoSize = true;
            this.label_ZMax.Location = new System.Drawing.Point(129, 17);
            this.label_ZMax.Name = "label_ZMax";
            this.label_ZMax.Size = new System.Drawing.Size(40, 13);
            this.label_ZMax.TabIndex = 1;
            this.label_ZMax.Text = "Z-Max:";
            //
            // label_ZMin
            //
            this.label_ZMin.AutoSize = true;
            this.label_ZMin.Location = new System.Drawing.Point(9, 17);
            this.label_ZMin.Name = "label_ZMin";
            this.label_ZMin.Size = new System.Drawing.Size(37, 13);
            this.label_ZMin.TabIndex = 0;
            this.label_ZMin.Text = "Z-Min:";
            // 
            // labelJobValue
            // 
            this.labelJobValue.AutoSize = true;
            this.labelJobValue.Location = new System.Drawing.Point(97, 55);
            this.labelJobValue.Name = "labelJobValue";
            this.labelJobValue.Size = new System.Drawing.Size(56, 13);
            this.labelJobValue.TabIndex = 12;
            this.labelJobValue.Text = "Undefined";
            // 
            // labelSerialValue
            // 
            this.labelSerialValue.AutoSize = true;
            this.labelSerialValue.Location = new System.Drawing.Point(97, 33);
            this.labelSerialValue.Name = "labelSerialValue";
            this.labelSerialValue.Size = new System.Drawing.Size(16, 13);
            this.labelSerialValue.TabIndex = 11;
            this.labelSerialValue.Text = "-1";
            // 
            // groupBoxFixedRange
            // 
            this.groupBoxFixedRange.Controls.Add(this.textBoxZMax);
            this.groupBoxFixedRange.Controls.Add(this.textBoxZMin);
            this.groupBoxFixedRange.Controls.Add(this.textBoxYMax);
            this.groupBoxFixedRange.Controls.Add(this.textBoxYMin);
            this.groupBoxFixedRange.Controls.Add(this.textBoxXMax);
            this.groupBoxFixedRange.Controls.Add(this.textBoxXMin);
            this.groupBoxFixedRange.Controls.Add(this.labelMaximum);
            this.groupBoxFixedRange.Controls.Add(this.labelMinimum);
            this.groupBoxFixedRange.Controls.Add(this.labelZAxis);
            this.groupBoxFixedRange.Controls.Add(this.labelYAxis);
            this.groupBoxFixedRange.Controls.Add(this.labelXAxis);
            this.groupBoxFixedRange.Location = new System.Drawing.Point(6, 129);
            this.groupBoxFixedRange.Name = "groupBoxFixedRange";
            this.groupBoxFixedRange.Size = new System.Drawing.Size(247, 116);
            this.groupBoxFixedRange.TabIndex = 10;
            this.groupBoxFixedRange.TabStop = false;
            this.groupBoxFixedRange.Text = "Fixed range of axes labels";
            this.groupBoxFixedRange.Visible = false;
            // 
            // textBoxZMax
            // 
            this.textBoxZMax.Location = new System.Drawing.Point(160, 89);
            this.textBoxZMax.Name = "textBoxZMax";
            this.textBoxZMax.Size = new System.Drawing.Size(69, 20);
            this.textBoxZMax.TabIndex = 10;
            this.textBoxZMax.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUpTextBox);
            this.textBoxZMax.Leave += new System.EventHandler(this.OnLeaveTextBox);
            // 
            // textBoxZMin
            // 
            this.textBoxZMin.Location = new System.Drawing.Point(80, 89);
            this.textBoxZMin.Name = "textBoxZMin";
            this.textBoxZMin.Size = new System.Drawing.Size(69, 20);
            this.textBoxZMin.TabIndex = 9;
            this.textBoxZMin.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUpTextBox);
            this.textBoxZMin.Leave += new System.EventHandler(this.OnLeaveTextBox);
            // 
            // textBoxYMax
            // 
            this.textBoxYMax.Location = new System.Drawing.Point(160, 63);
            this.textBoxYMax.Name = "textBoxYMax";
            this.textBoxYMax.Size = new System.Drawing.Size(69, 20);
            this.textBoxYMax.TabIndex = 8;
            this.textBoxYMax.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUpTextBox);
            this.textBoxYMax.Leave += new System.EventHandler(this.OnLeaveTextBox);
            // 
            // textBoxYMin
            // 
            this.textBoxYMin.Location = new System.Drawing.Point(80, 63);
            this.textBoxYMin.Name = "textBoxYMin";
            this.textBoxYMin.Size = new System.Drawing.Size(69, 20);
            this.textBoxYMin.TabIndex = 7;
            this.textBoxYMin.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUpTextBox);
            this.textBoxYMin.Leave += new System.EventHandler(this.OnLeaveTextBox);
            // 
            // textBoxXMax
            // 
            this.textBoxXMax.Location = new System.Drawing.Point(160, 37);
            this.textBoxXMax.Name = "textBoxXMax";
            this.textBoxXMax.Size = new System.Drawing.Size(69, 20);
            this.textBoxXMax.TabIndex = 6;
            this.textBoxXMax.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUpTextBox);
            this.textBoxXMax.Leave += new System.EventHandler(this.OnLeaveTextBox);
            // 
            // textBoxXMin
            // 
            this.textBoxXMin.Location = new System.Drawing.Point(80, 37);
            this.textBoxXMin.Name = "textBoxXMin";
            this.textBoxXMin.Size = new System.Drawing.Size(69, 20);
            this.textBoxXMin.TabIndex = 5;
            this.textBoxXMin.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUpTextBox);
            this.textBoxXMin.Leave += new System.EventHandler(this.OnLeaveTextBox);
            // 
            // labelMaximum
            // 
            this.labelMaximum.AutoSize = true;
            this.labelMaximum.Location = new System.Drawing.Point(157, 16);
            this.labelMaximum.Name = "labelMaximum";
            this.labelMaximum.Size = new System.Drawing.Size(51, 13);
            this.labelMaximum.TabIndex = 4;
            this.labelMaximum.Text = "Maximum";
            // 
            // labelMinimum
            // 
            this.labelMinimum.AutoSize = true;
            this.labelMinimum.Location = new System.Drawing.Point(77, 16);
            this.labelMinimum.Name = "labelMinimum";
            this.labelMinimum.Size = new System.Drawing.Size(48, 13);
            this.labelMinimum.TabIndex = 3;
            this.labelMinimum.Text = "Minimum";
            // 
            // labelZAxis
            // 
            this.labelZAxis.AutoSize = true;
            this.labelZAxis.Location = new System.Drawing.Point(6, 92);
            this.labelZAxis.Name = "labelZAxis";
            this.labelZAxis.Size = new System.Drawing.Size(38, 13);
            this.labelZAxis.TabIndex = 2;
            this.labelZAxis.Text = "Z axis:";
            // 
            // labelYAxis
            // 
            this.labelYAxis.AutoSize = true;
            this.labelYAxis.Location = new System.Drawing.Point(6, 66);
            this.labelYAxis.Name = "labelYAxis";
            this.labelYAxis.Size = new System.Drawing.Size(38, 13);
            this.labelYAxis.TabIndex = 1;
            this.labelYAxis.Text = "Y axis:";
            // 
            // labelXAxis
            // 
            this.labelXAxis.AutoSize = true;
            this.labelXAxis.Location = new System.Drawing.Point(6, 40);
            this.labelXAxis.Name = "labelXAxis";
            this.labelXAxis.Size = new System.Drawing.Size(38, 13);
            this.labelXAxis.TabIndex = 0;
            this.labelXAxis.Text = "X axis:";
            // 
            // comboBoxRangeType
            // 
            this.comboBoxRangeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRangeType.FormattingEnabled = true;
            this.comboBoxRangeType.Items.AddRange(new object[] {
            "Field of view of Gocator",
            "Fixed range"});
            this.comboBoxRangeType.Location = new System.Drawing.Point(100, 102);
            this.comboBoxRangeType.Name = "comboBoxRangeType";
            this.comboBoxRangeType.Size = new System.Drawing.Size(149, 21);
            this.comboBoxRangeType.TabIndex = 9;
            this.comboBoxRangeType.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChangedComboBox);
            // 
            // labelRangeType
            // 
            this.labelRangeType.AutoSize = true;
            this.labelRangeType.Location = new System.Drawing.Point(3, 105);
            this.labelRangeType.Name = "labelRangeType";
            this.labelRangeType.Size = new System.Drawing.Size(88, 13);
            this.labelRangeType.TabIndex = 8;
            this.labelRangeType.Text = "Axes label range:";
            // 
            // comboBoxVisType
            // 
            this.comboBoxVisType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxVisType.FormattingEnabled = true;
            this.comboBoxVisType.Items.AddRange(new object[] {
            "2D",
            "3D"});
            this.comboBoxVisType.Location = new System.Drawing.Point(100, 77);
            this.comboBoxVisType.Name = "comboBoxVisType";
            this.comboBoxVisType.Size = new System.Drawing.Size(149, 21);
            this.comboBoxVisType.TabIndex = 7;
            this.comboBoxVisType.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChangedComboBox);
            // 
            // labelVisType
            // 
            this.labelVisType.AutoSize = true;
            this.labelVisType.Location = new System.Drawing.Point(3, 80);
            this.labelVisType.Name = "labelVisType";
            this.labelVisType.Size = new System.Drawing.Size(92, 13);
            this.labelVisType.TabIndex = 6;
            this.labelVisType.Text = "Type of visualizer:";
            // 
            // labelJob
            // 
            this.labelJob.AutoSize = true;
            this.labelJob.Location = new System.Drawing.Point(3, 55);
            this.labelJob.Name = "labelJob";
            this.labelJob.Size = new System.Drawing.Size(27, 13);
            this.labelJob.TabIndex = 4;
            this.labelJob.Text = "Job:";
            // 
            // labelSerial
            // 
            this.labelSerial.AutoSize = true;
            this.labelSerial.Location = new System.Drawing.Point(3, 33);
            this.labelSerial.Name = "labelSerial";
            this.labelSerial.Size = new System.Drawing.Size(36, 13);
            this.labelSerial.TabIndex = 2;
            this.labelSerial.Text = "Serial:";
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(100, 7);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(149, 20);
            this.textBoxName.TabIndex = 1;
            this.textBoxName.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUpTextBox);
            this.textBoxName.Leave += new System.EventHandler(this.OnLeaveTextBox);
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(3, 10);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(38, 13);
            this.labelName.TabIndex = 0;
            this.labelName.Text = "Name:";
            // 
            // GraphicalOutputConfigGUIGeneral
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelMain);
            this.Name = "GraphicalOutputConfigGUIGeneral";
            this.Size = new System.Drawing.Size(258, 345);
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            this.panel3D.ResumeLayout(false);
            this.panel3D.PerformLayout();
            this.panel_ZScaling3DFixed.ResumeLayout(false);
            this.panel_ZScaling3DFixed.PerformLayout();
            this.groupBoxFixedRange.ResumeLayout(false);
            this.groupBoxFixedRange.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.Label labelJob;
        private System.Windows.Forms.Label labelSerial;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.ComboBox comboBoxRangeType;
        private System.Windows.Forms.Label labelRangeType;
        private System.Windows.Forms.ComboBox comboBoxVisType;
        private System.Windows.Forms.Label labelVisType;
        private System.Windows.Forms.GroupBox groupBoxFixedRange;
        private System.Windows.Forms.TextBox textBoxZMax;
        private System.Windows.Forms.TextBox textBoxZMin;
        private System.Windows.Forms.TextBox textBoxYMax;
        private System.Windows.Forms.TextBox textBoxYMin;
        private System.Windows.Forms.TextBox textBoxXMax;
        private System.Windows.Forms.TextBox textBoxXMin;
        private System.Windows.Forms.Label labelMaximum;
        private System.Windows.Forms.Label labelMinimum;
        private System.Windows.Forms.Label labelZAxis;
        private System.Windows.Forms.Label labelYAxis;
        private System.Windows.Forms.Label labelXAxis;
        private System.Windows.Forms.Label labelJobValue;
        private System.Windows.Forms.Label labelSerialValue;
        private System.Windows.Forms.Panel panel3D;
        
        private System.Windows.Forms.Panel panel_ZScaling3DFixed;
        private System.Windows.Forms.TextBox textBox_ZMax;
        private System.Windows.Forms.TextBox textBox_ZMin;
        private System.Windows.Forms.Label label_ZMax;
        private System.Windows.Forms.Label label_ZMin;
        private System.Windows.Forms.ComboBox comboBoxZScalingMethod;
        private System.Windows.Forms.Label labelZScalingMethod;
    }
}
