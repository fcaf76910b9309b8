namespace GoHMI
{
    partial class SimpleSensorExposureControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (null != _messageHandler)
            {
                _messageHandler.SensorStateIsChanged_Send -= NotifySensorStateChanged;
                _messageHandler.SelectedSensorIsChanged_Send -= NotifySensorChanged;
                _messageHandler.CurrentJobIsChanged_Send -= NotifyJobChanged;

                _messageHandler.AnswerRequestSensorType_Send -= NotifyGetSensorFamily;
                _messageHandler.GetSensorExposure_Send -= NotifyGetSensorExposure;

                actionRequestSensorFamily -= _messageHandler.OnRequestSensorType_Receive;
                actionRequestExposure -= _messageHandler.OnRequestSensorExposure_Receive;
                actionSetExposure -= _messageHandler.OnSetSensorExposure_Receive;
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.comboBoxMode = new System.Windows.Forms.ComboBox();
            this.labelMode = new System.Windows.Forms.Label();
            this.labelMinMaxRange = new System.Windows.Forms.Label();
            this.labelStepValueDynamicMin = new System.Windows.Forms.Label();
            this.labelDynamicMax = new System.Windows.Forms.Label();
            this.textBoxStepValueDynamicMin = new System.Windows.Forms.TextBox();
            this.textBoxDynamicMax = new System.Windows.Forms.TextBox();
            this.numericUpDownStep = new System.Windows.Forms.NumericUpDown();
            this.buttonAddStep = new System.Windows.Forms.Button();
            this.buttonRemoveStep = new System.Windows.Forms.Button();
            this.timerStartActions = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStep)).BeginInit();
            this.SuspendLayout();
            // 
            // comboBoxMode
            // 
            this.comboBoxMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMode.FormattingEnabled = true;
            this.comboBoxMode.Location = new System.Drawing.Point(113, 9);
            this.comboBoxMode.Name = "comboBoxMode";
            this.comboBoxMode.Size = new System.Drawing.Size(142, 21);
            this.comboBoxMode.TabIndex = 0;
            this.comboBoxMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxMode_SelectedIndexChanged);
            // 
            // labelMode
            // 
            this.labelMode.AutoSize = true;
            this.labelMode.Location = new System.Drawing.Point(3, 12);
            this.labelMode.Name = "labelMode";
            this.labelMode.Size = new System.Drawing.Size(37, 13);
            this.labelMode.TabIndex = 1;
            this.labelMode.Text = "Mode:";
            // 
            // labelMinMaxRange
            // 
            this.labelMinMaxRange.AutoSize = true;
            this.labelMinMaxRange.Location = new System.Drawing.Point(3, 53);
            this.labelMinMaxRange.Name = "labelMinMaxRange";
            this.labelMinMaxRange.Size = new System.Drawing.Size(52, 13);
            this.labelMinMaxRange.TabIndex = 2;
            this.labelMinMaxRange.Text = "---------------";
            // 
            // labelStepValueDynamicMin
            // 
            this.labelStepValueDynamicMin.AutoSize = true;
            this.labelStepValueDynamicMin.Location = new System.Drawing.Point(3, 82);
            this.labelStepValueDynamicMin.Name = "labelStepValueDynamicMin";
            this.labelStepValueDynamicMin.Size = new System.Drawing.Size(35, 13);
            this.labelStepValueDynamicMin.TabIndex = 3;
            this.labelStepValueDynamicMin.Text = "label1";
            // 
            // labelDynamicMax
            // 
            this.labelDynamicMax.AutoSize = true;
            this.labelDynamicMax.Location = new System.Drawing.Point(3, 108);
            this.labelDynamicMax.Name = "labelDynamicMax";
            this.labelDynamicMax.Size = new System.Drawing.Size(35, 13);
            this.labelDynamicMax.TabIndex = 4;
            this.labelDynamicMax.Text = "label2";
            // 
            // textBoxStepValueDynamicMin
            // 
            this.textBoxStepValueDynamicMin.Location = new System.Drawing.Point(113, 79);
            this.textBoxStepValueDynamicMin.Name = "textBoxStepValueDynamicMin";
            this.textBoxStepValueDynamicMin.Size = new System.Drawing.Size(75, 20);
            this.textBoxStepValueDynamicMin.TabIndex = 5;
            this.textBoxStepValueDynamicMin.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Label_OnKeyUp);
            this.textBoxStepValueDynamicMin.Leave += new System.EventHandler(this.Label_OnLeave);
            // 
            // textBoxDynamicMax
            // 
            this.textBoxDynamicMax.Location = new System.Drawing.Point(113, 105);
            this.textBoxDynamicMax.Name = "textBoxDynamicMax";
            this.textBoxDynamicMax.Size = new System.Drawing.Size(75, 20);
            this.textBoxDynamicMax.TabIndex = 6;
            this.textBoxDynamicMax.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Label_OnKeyUp);
            this.textBoxDynamicMax.Leave += new System.EventHandler(this.Label_OnLeave);
            // 
            // numericUpDownStep
            // 
            this.numericUpDownStep.Location = new System.Drawing.Point(209, 79);
            this.numericUpDownStep.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownStep.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownStep.Name = "numericUpDownStep";
            this.numericUpDownStep.ReadOnly = true;
            this.numericUpDownStep.Size = new System.Drawing.Size(46, 20);
            this.numericUpDownStep.TabIndex = 7;
            this.numericUpDownStep.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownStep.ValueChanged += new System.EventHandler(this.numericUpDownStep_ValueChanged);
            // 
            // buttonAddStep
            // 
            this.buttonAddStep.Location = new System.Drawing.Point(6, 134);
            this.buttonAddStep.Name = "buttonAddStep";
            this.buttonAddStep.Size = new System.Drawing.Size(121, 23);
            this.buttonAddStep.TabIndex = 8;
            this.buttonAddStep.Text = "Add step";
            this.buttonAddStep.UseVisualStyleBackColor = true;
            this.buttonAddStep.Click += new System.EventHandler(this.buttonAddStep_Click);
            // 
            // buttonRemoveStep
            // 
            this.buttonRemoveStep.Location = new System.Drawing.Point(147, 134);
            this.buttonRemoveStep.Name = "buttonRemoveStep";
            this.buttonRemoveStep.Size = new System.Drawing.Size(108, 23);
            this.buttonRemoveStep.TabIndex = 9;
            this.buttonRemoveStep.Text = "Remove step";
            this.buttonRemoveStep.UseVisualStyleBackColor = true;
            this.buttonRemoveStep.Click += new System.EventHandler(this.buttonRemoveStep_Click);
            // 
            // timerStartActions
            // 
            this.timerStartActions.Interval = 5;
            this.timerStartActions.Tick += new System.EventHandler(this.timerStartActions_Tick);
            // 
            // SimpleSensorExposureControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.buttonRemoveStep);
            this.Controls.Add(this.buttonAddStep);
            this.Controls.Add(this.numericUpDownStep);
            this.Controls.Add(this.textBoxDynamicMax);
            this.Controls.Add(this.textBoxStepValueDynamicMin);
            this.Controls.Add(this.labelDynamicMax);
            this.Controls.Add(this.labelStepValueDynamicMin);
            this.Controls.Add(this.labelMinMaxRange);
            this.Controls.Add(this.labelMode);
            this.Controls.Add(this.comboBoxMode);
            this.Name = "SimpleSensorExposureControl";
            this.Size = new System.Drawing.Size(264, 165);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStep)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox comboBoxMode;
        private System.Windows.Forms.Label labelMode;
        private System.Windows.Forms.Label labelMinMaxRange;
        private System.Windows.Forms.Label labelStepValueDynamicMin;
        private System.Windows.Forms.Label labelDynamicMax;
        private System.Windows.Forms.TextBox textBoxStepValueDynamicMin;
        private System.Windows.Forms.TextBox textBoxDynamicMax;
        private System.Windows.Forms.NumericUpDown numericUpDownStep;
        private System.Windows.Forms.Button buttonAddStep;
        private System.Windows.Forms.Button buttonRemoveStep;
        private System.Windows.Forms.Timer timerStartActions;
    }
}
