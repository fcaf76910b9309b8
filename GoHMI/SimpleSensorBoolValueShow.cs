/*
 * Shows whether the selected sensor is aligned, as a label reading "Aligned: yes" in green or
 * "Aligned: no" in red. The shared MessageHandler reports a sensor selection through
 * SensorChanged, which asks the handler for that sensor's Aligned flag. The answer comes back
 * through FlagAnswered, which paints the label. Both handlers move themselves onto the UI thread
 * first, so the label is only changed there.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GoHMI.MessageHandler_Data;

namespace GoHMI
{
    /// <summary>
    /// Display a yes/no value of the selected sensor (e.g. its alignment state)
    /// </summary>
    public class SimpleSensorBoolValueShow : UserControl
    {
        /// <summary>
        /// Selects which value the label shows. ShowValue has a case only for sss_AlignmentState,
        /// so any other value leaves the label text as it was.
        /// </summary>
        private Types.SimpleSensorShowBoolValueType _type = Types.SimpleSensorShowBoolValueType.sss_AlignmentState;

        [Description("What is shown")]
        [Category("Data")]
        public Types.SimpleSensorShowBoolValueType Type
        {
            get { return _type; }
            set
            {
                _type = value;
                // Resets the label to the placeholder. No new request is sent, so the placeholder
                // stays until the next sensor selection or flag answer.
                ShowValue("Not initialized", SystemColors.ControlText);
            }
        }

        /// <summary>
        /// The handler is a shared singleton, so the subscriptions are removed in Dispose.
        /// </summary>
        private MessageHandler _messageHandler = MessageHandler.Instance;
        private int _lastSerial = -1;

        public SimpleSensorBoolValueShow()
        {
            InitializeComponent();
            ShowValue("Not initialized", SystemColors.ControlText);
            _messageHandler.SelectedSensorIsChanged_Send += SensorChanged;
            _messageHandler.AnswerRequestedSensorFlag_Send += FlagAnswered;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            if (_messageHandler != null)
            {
                _messageHandler.SelectedSensorIsChanged_Send -= SensorChanged;
                _messageHandler.AnswerRequestedSensorFlag_Send -= FlagAnswered;
            }
            base.Dispose(disposing);
        }

        private void ShowValue(string value, Color color)
        {
            switch (_type)
            {
                case Types.SimpleSensorShowBoolValueType.sss_AlignmentState:
                    labelValue.Text = "Aligned: " + value;
                    labelValue.ForeColor = color;
                    break;
            }
        }

        #region Event Handling with Threading

        private void SensorChanged(object sender, SensorSerial_EventArgs e)
        {
            if (this.InvokeRequired)
            {
                // Re-enters the same handler on the UI thread with the same arguments and returns,
                // so the code below runs only there.
                this.BeginInvoke((Action)(() => SensorChanged(sender, e)));
                return;
            }
            _lastSerial = e.Serial;
            // Serials below 1, such as 0 or the initial -1, mean no sensor is selected, so no flag
            // is requested.
            if (_lastSerial < 1)
            {
                ShowValue("Not connected to a sensor", SystemColors.ControlText);
                return;
            }
            // The result does not come back from this call. It is expected through
            // AnswerRequestedSensorFlag_Send and handled by FlagAnswered.
            _messageHandler.OnRequestSensorFlag_Receive(this, new SensorParams_EventArgs(_lastSerial, Types.SensorParamRequestMessage_What.Aligned));
        }

        private void FlagAnswered(object sender, SensorParams_EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke((Action)(() => FlagAnswered(sender, e)));
                return;
            }
            // the sensor answers a request and sends the flag again after an alignment is executed or cleared
            if (_type != Types.SimpleSensorShowBoolValueType.sss_AlignmentState || e.What != Types.SensorParamRequestMessage_What.Aligned)
                return;
            if (e.BoolParam)
                ShowValue("yes", Color.ForestGreen);
            else
                ShowValue("no", Color.Red);
        }

        #endregion Event Handling with Threading

        #region DESIGNER
        private System.ComponentModel.IContainer components = null;
        private Label labelValue;

        private void InitializeComponent()
        {
            this.labelValue = new Label();
            this.SuspendLayout();
            // 
            // labelValue
            // 
            this.labelValue.AutoSize = true;
            this.labelValue.Location = new System.Drawing.Point(-3, 0);
            this.labelValue.Name = "labelValue";
            this.labelValue.TabIndex = 0;
            // 
            // SimpleSensorBoolValueShow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.labelValue);
            this.Name = "SimpleSensorBoolValueShow";
            this.Size = new System.Drawing.Size(225, 17);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
