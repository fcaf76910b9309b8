/*
 * A button that sends one fixed action (start, stop, snapshot, execute or clear alignment) for the
 * selected sensor through the shared MessageHandler. It keeps the last selected serial and the
 * last reported sensor state from the handler's events. After each change it recomputes the
 * caption and the enabled state in SetButton. A click wraps the kept serial in
 * SensorSerial_EventArgs, calls the matching handler method and then raises OnClicked. The event
 * handlers move onto the UI thread before they touch the fields or the button.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using GoHMI.MessageHandler_Data;

namespace GoHMI
{
    /// <summary>
    /// Button that sends one sensor action (by its type) for the selected sensor
    /// </summary>
    public partial class SimpleSensorButton : UserControl
    {
        private Types.SimpleSensorButtonType _type = Types.SimpleSensorButtonType.ssb_Start;

        [Description("Which action is sent to the sensor")]
        [Category("Data")]
        public Types.SimpleSensorButtonType Type
        {
            get { return _type; }
            set
            {
                // Changing the action re-runs SetButton, since both the caption and the state the
                // action needs depend on it.
                _type = value;
                SetButton();
            }
        }

        /// <summary>
        /// Raised on the thread that handled the click, after the message handler method has
        /// returned. It carries EventArgs.Empty, so it does not say whether the sensor accepted the
        /// action.
        /// </summary>
        [Category("Notify")]
        [Description("Event is called after the action was sent on a click")]
        public event EventHandler OnClicked;

        /// <summary>
        /// The handler is a shared singleton, so the subscriptions are removed in Dispose.
        /// -1 marks "nothing received yet" for both serial and state.
        /// </summary>
        private MessageHandler _messageHandler = MessageHandler.Instance;
        private int _lastSerial = -1;
        private int _lastState = -1;

        #region Constructor

        public SimpleSensorButton()
        {
            InitializeComponent();
            // Run once here so a new button already shows its caption and, with no sensor known
            // yet, starts disabled.
            SetButton();
            _messageHandler.SelectedSensorIsChanged_Send += SensorChanged;
            _messageHandler.SensorStateIsChanged_Send += SensorStateIsChanged;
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
                _messageHandler.SensorStateIsChanged_Send -= SensorStateIsChanged;
            }
            base.Dispose(disposing);
        }

        #endregion Constructor

        /// <summary>
        /// Caption from the type; the button is enabled only with a selected sensor in the state
        /// the action needs: stop while Running, every other action while Ready.
        /// </summary>
        private void SetButton()
        {
            switch (_type)
            {
                case Types.SimpleSensorButtonType.ssb_Start:
                    button.Text = "Start";
                    break;
                case Types.SimpleSensorButtonType.ssb_Stop:
                    button.Text = "Stop";
                    break;
                case Types.SimpleSensorButtonType.ssb_Snapshot:
                    button.Text = "Snapshot";
                    break;
                case Types.SimpleSensorButtonType.ssb_AlignmentExecute:
                    button.Text = "Execute alignment";
                    break;
                case Types.SimpleSensorButtonType.ssb_AlignmentClear:
                    button.Text = "Clear alignment";
                    break;
            }
            // Example: with type ssb_Stop, serial 5 and state GoState_Running, the button is
            // enabled. With type ssb_Snapshot and the same state it is disabled, since that action
            // needs GoState_Ready. Before any events both fields are -1, which disables every
            // type.
            int neededState = (_type == Types.SimpleSensorButtonType.ssb_Stop) ? GoSDK_Constants.GoState_Running : GoSDK_Constants.GoState_Ready;
            button.Enabled = (_lastSerial > 0 && _lastState == neededState);
        }

        private void button_Click(object sender, EventArgs e)
        {
            // All five actions take the same argument, the serial last stored by SensorChanged.
            SensorSerial_EventArgs args = new SensorSerial_EventArgs(_lastSerial);
            switch (_type)
            {
                case Types.SimpleSensorButtonType.ssb_Start:
                    _messageHandler.OnStartSensor_Receive(this, args);
                    break;
                case Types.SimpleSensorButtonType.ssb_Stop:
                    _messageHandler.OnStopSensor_Receive(this, args);
                    break;
                case Types.SimpleSensorButtonType.ssb_Snapshot:
                    _messageHandler.OnStartSnapshot_Receive(this, args);
                    break;
                case Types.SimpleSensorButtonType.ssb_AlignmentExecute:
                    _messageHandler.OnAlignmentStart_Receive(this, args);
                    break;
                case Types.SimpleSensorButtonType.ssb_AlignmentClear:
                    _messageHandler.OnClearAlignment_Receive(this, args);
                    break;
            }
            if (OnClicked != null)
                OnClicked(this, EventArgs.Empty);
        }

        #region Event Handling with Threading

        private void SensorChanged(object sender, SensorSerial_EventArgs e)
        {
            if (this.InvokeRequired)
                this.BeginInvoke((Action)(() => { _lastSerial = e.Serial; SetButton(); }));
            else
            {
                _lastSerial = e.Serial;
                SetButton();
            }
        }

        private void SensorStateIsChanged(object sender, SensorParams_EventArgs e)
        {
            // The new state comes in IntParam and is compared with the GoSDK state constants in
            // SetButton.
            if (this.InvokeRequired)
                this.BeginInvoke((Action)(() => { _lastState = e.IntParam; SetButton(); }));
            else
            {
                _lastState = e.IntParam;
                SetButton();
            }
        }

        #endregion Event Handling with Threading
    }
}
