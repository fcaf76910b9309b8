/*
 * Shows a one-line status label for the selected sensor, driven by two events of the shared
 * message handler. Both constructors build the label, reset the cached serial and state to -1 and
 * call Init, which sets the placeholder text and subscribes the handlers; Dispose removes them.
 * Events may arrive on any thread, so each handler either updates the label directly or queues the
 * same update onto the control's thread. Only the ssi_State type changes the label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GoHMI
{
    /// <summary>
    /// Display some smallest info about sensor and its state
    /// </summary>
    public partial class SimpleSensorInfoControl : UserControl
    {
        /// <summary>
        /// Selects what the label shows; ssi_State is the only value with behavior here.
        /// </summary>
        private Types.SimpleSensorInfoType _type;

        /// <summary>
        /// Type of sensor info to display
        /// </summary>
        [System.ComponentModel.Description("What is shown")]
        [System.ComponentModel.Category("Data")]
        public Types.SimpleSensorInfoType Type
        {
            get { return _type; }
            // Setting the type only resets the placeholder text and leaves the subscriptions from
            // Init as they are; for other types the old text stays.
            set
            {
                _type = value;
                switch (_type)
                {
                    case Types.SimpleSensorInfoType.ssi_State:
                        labelInfo.Text = "State: Not initialized";
                        break;
                }
            }
        }

        /// <summary>
        /// The same reference is used to subscribe in Init and unsubscribe in Dispose, so both act
        /// on the same events.
        /// </summary>
        private MessageHandler _messageHandler = MessageHandler.Instance;
        /// <summary>
        /// -1 means no serial or state has been received yet.
        /// </summary>
        private int _lastSerial = -1;
        private int _lastState = -1;

        #region Constructor

        /// <summary>
        /// Create a new class
        /// </summary>
        public SimpleSensorInfoControl()
        {
            // The label must exist before Init writes to it.
            this.InitializeComponent();
            _lastSerial = -1;
            _lastState = -1;
            Init();
        }

        /// <summary>
        /// Create a new class
        /// </summary>
        public SimpleSensorInfoControl(Types.SimpleSensorInfoType type)
        {
            this.InitializeComponent();
            _lastSerial = -1;
            _lastState = -1;
            // Set before Init so Init chooses the matching placeholder text.
            _type = type;
            Init();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Unsubscribing runs whether or not disposing is true, so the handler's events stop
            // holding and calling this control.
            if (_messageHandler != null)
            {
                _messageHandler.ChangeSelectedSensor_Send -= SensorChanged;
                _messageHandler.SensorStateIsChanged_Send -= SensorStateIsChanged;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Create help stuff
        /// </summary>
        private void Init()
        {
            switch (_type)
            {
                case Types.SimpleSensorInfoType.ssi_State:
                    labelInfo.Text = "State: Not initialized";
                    break;
            }

            // Only the constructors call Init, so each control subscribes once.
            _messageHandler.ChangeSelectedSensor_Send += SensorChanged;
            _messageHandler.SensorStateIsChanged_Send += SensorStateIsChanged;
        }

        #endregion Constructor

        #region Event Handling with Threading

        /// <summary>
        /// Caches the serial and, for ssi_State, shows the not-connected text when it is below 1
        /// (for example 0 or -1); a serial of 1 or more leaves the label unchanged until a state
        /// event arrives.
        /// </summary>
        private void SensorChanged(object sender, MessageHandler_Data.SensorSerial_EventArgs e)
        {
            if (this.InvokeRequired)
            {
                // BeginInvoke queues the update onto the thread that owns the control without
                // waiting; the closure keeps e until it runs.
                this.BeginInvoke((Action)(() =>
                {
                    _lastSerial = e.Serial;
                    switch (_type)
                    {
                        case Types.SimpleSensorInfoType.ssi_State:
                            if (_lastSerial < 1)
                            {
                                labelInfo.Text = "State: Not connected to a sensor";
                                labelInfo.ForeColor = SystemColors.ControlText;
                            }
                            break;
                    }
                }));
            }
            else
            {
                // Already on the control's thread, so the same update runs at once.
                _lastSerial = e.Serial;
                switch (_type)
                {
                    case Types.SimpleSensorInfoType.ssi_State:
                        if (_lastSerial < 1)
                        {
                            labelInfo.Text = "State: Not connected to a sensor";
                            labelInfo.ForeColor = SystemColors.ControlText;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Is invoked every time when sensor state is changed
        /// </summary>
        private void SensorStateIsChanged(object sender, MessageHandler_Data.SensorParams_EventArgs e)
        {
            // For ssi_State, 10 or 11 gives ForestGreen, any other value from 0 to 12 gives red,
            // and anything else the default text color; the text is "State: " plus StringParam
            // except for -1. For example 5 gives red text from StringParam, 13 gives default color
            // with StringParam, and -1 gives default color with the not-connected message.
            if (this.InvokeRequired)
            {
                this.BeginInvoke((Action)(() =>
                {
                    _lastState = e.IntParam;
                    switch (_type)
                    {
                        case Types.SimpleSensorInfoType.ssi_State:
                            if (_lastState == 11 || _lastState == 10)
                            {
                                labelInfo.ForeColor = Color.ForestGreen;
                            }
                            else if(_lastState >= 0 && _lastState <= 12)
                            {
                                labelInfo.ForeColor = Color.Red;
                            }
                            else
                            {
                                labelInfo.ForeColor = SystemColors.ControlText;
                            }
                            // -1 needs its own check because the color branches above only gave it
                            // the default color.
                            if (_lastState == -1)
                            {
                                labelInfo.Text = "State: Not Connected to a sensor";
                            }
                            else
                            {
                                labelInfo.Text = "State: " + e.StringParam;
                            }
                            break;
                    }
                }));
            }
            else
            {
                // Same logic as the queued branch, run directly on the control's thread.
                _lastState = e.IntParam;
                switch (_type)
                {
                    case Types.SimpleSensorInfoType.ssi_State:
                        if (_lastState == 11 || _lastState == 10)
                        {
                            labelInfo.ForeColor = Color.ForestGreen;
                        }
                        else if (_lastState >= 0 && _lastState <= 12)
                        {
                            labelInfo.ForeColor = Color.Red;
                        }
                        else
                        {
                            labelInfo.ForeColor = SystemColors.ControlText;
                        }
                        if (_lastState == -1)
                        {
                            labelInfo.Text = "State: Not Connected to a sensor";
                        }
                        else
                        {
                            labelInfo.Text = "State: " + e.StringParam;
                        }
                        break;
                }
            }
        }

        #endregion Event Handling with Threading
    }
}
