/*
 * Shows and edits a sensor's exposure setup in single, multiple-step or dynamic mode, and
 * exchanges it with the shared MessageHandler. Handler notifications (sensor state, selected
 * sensor, job, family and exposure answers) are moved onto the control's thread, update the cached
 * fields, and refresh the controls through SetGui or UpdateControlEnabled. Requests are either
 * flagged and sent on the next tick of timerStartActions, or sent at once through
 * actionSetExposure when the user changes the mode, a value or the step count. Edited values are
 * clamped to the reported min and max, and nothing is sent unless IsExposureInitComplete accepts
 * the cached state.
 */
using GoHMI.MessageHandler_Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace GoHMI
{
    public partial class SimpleSensorExposureControl : UserControl
    {
        #region EVENTS

        /// <summary>
        /// Raised only from timerStartActions_Tick, after an exposure answer from the sensor has
        /// been applied. It carries the mode, the reported min and max, and either the dynamic
        /// limit list or the active step values. The user's own edits in this control send to the
        /// handler but do not raise it.
        /// </summary>
        [Description("Event is called on a change on the exposure via this control"),
         Category("Notify")]
        public event ExposureChanged_EventHandler ExposureChanged;
        /// <summary>
        /// Signature of ExposureChanged; the arguments hold the mode, the range and the list of
        /// values described on the event.
        /// </summary>
        public delegate void ExposureChanged_EventHandler(object sender, MyExposureSettings_EventArgs e);

        #endregion // EVENTS

        #region MEMBERS

        /// <summary>
        /// Handler taken from MessageHandler.Instance. Init subscribes to its notifications and
        /// wires the action delegates below to its receive methods, and Dispose in the designer
        /// file removes both sets again.
        /// </summary>
        private MessageHandler _messageHandler = MessageHandler.Instance;

        /// <summary>
        /// Each action delegate is wired in Init to a MessageHandler receive method, so invoking it
        /// calls straight into the handler. Both request actions are fired only from
        /// timerStartActions_Tick, and only when their start flag is set.
        /// </summary>
        private MessageHandler.RequestSensorParam_EventHandler actionRequestSensorFamily;
        /// <summary>
        /// Start flags are set by the notification handlers and cleared by the tick just before the
        /// matching request goes out, so each set flag yields one request.
        /// </summary>
        private bool startActionRequestSensorFamily;
        private MessageHandler.RequestSensorParam_EventHandler actionRequestExposure;
        private bool startActionRequestExposure;
        /// <summary>
        /// Carries a full exposure setting to the handler: the serial, the mode, and either the
        /// dynamic limits or the step values. The mode, text and step handlers invoke it directly;
        /// the tick invokes it only when its start flag is set.
        /// </summary>
        private MessageHandler.SensorExposure_EventHandler actionSetExposure;
        private bool startActionSetExposure;

        #endregion // MEMBERS

        #region DATA

        /// <summary>
        /// -1 means no sensor has been selected yet. NotifySensorChanged stores each new serial,
        /// and only a value above 0 queues requests. Every outgoing message uses the serial that is
        /// current when it is sent.
        /// </summary>
        private int _lastSerial = -1;
        /// <summary>
        /// Starts as GoSensorFamily_Undefined and is replaced by the family answer. SetGui,
        /// UpdateControlEnabled, the mode handler, the text handler and both step buttons branch on
        /// it, so an unknown family locks every editor.
        /// </summary>
        private int _sensorFamily;
        /// <summary>
        /// Last state reported by NotifySensorStateChanged. Editing is offered only while it equals
        /// 10 or 11, and the starting -1 keeps everything locked until the first state arrives.
        /// </summary>
        private int _lastState = -1;
        
        /// <summary>
        /// Name of the current job. An empty string means no job, and only a non-empty name queues
        /// an exposure request.
        /// </summary>
        private string _lastJob = "";

        /// <summary>
        /// -1 means no mode is known. IsExposureInitComplete rejects it, and SetGui shows no
        /// selection and hides the value fields.
        /// </summary>
        private int _exposureMode = -1;
        /// <summary>
        /// Number of active steps in Multiple mode. The Add button caps it at 5 for the measurement
        /// family and at 3 for the line family, and choosing Single forces it back to 1.
        /// </summary>
        private int _exposureCount = 1;
        /// <summary>
        /// Step values 1 to 5, used by the Single and Multiple modes; -1 marks an unknown value,
        /// which SetGui shows as dashes. Fields past _exposureCount keep their old values but are
        /// neither checked nor sent.
        /// </summary>
        private double _exposure1 = -1;
        private double _exposure2 = -1;
        private double _exposure3 = -1;
        private double _exposure4 = -1;
        private double _exposure5 = -1;
        /// <summary>
        /// Allowed exposure range from the latest answer. Both values must be non-negative, with
        /// min below max, before any setting counts as complete, and every edited value is clamped
        /// into this range.
        /// </summary>
        private double _exposureMin = -1;
        private double _exposureMax = -1;
        /// <summary>
        /// Holds exactly two entries: index 0 is the dynamic lower limit and index 1 the upper. The
        /// constructor creates both, so ClearExposure and every reader can index them directly.
        /// </summary>
        private List<double> _dynamicExposureLimits;
        /// <summary>
        /// Set when an exposure answer arrives while ExposureChanged has a subscriber; the next
        /// timer tick clears it and raises the event.
        /// </summary>
        private bool SendExposureChanged;

        /// <summary>
        /// The order matters here. InitializeComponent creates the controls that SetGui writes to.
        /// The limit list must hold two entries before ClearExposure assigns them by index. Init
        /// runs last, so the first SetGui draws the reset state before the handler subscriptions
        /// start delivering notifications.
        /// </summary>
        public SimpleSensorExposureControl()
        {
            InitializeComponent();

            _dynamicExposureLimits = new List<double>();
            _dynamicExposureLimits.Add(-1);
            _dynamicExposureLimits.Add(-1);
            // Sets the starting state explicitly: no sensor, undefined family, no state, no job
            // and no queued requests.
            _lastSerial = -1;
            _sensorFamily = GoSDK_Constants.GoSensorFamily_Undefined;
            _lastState = -1;
            _lastJob = "";
            startActionSetExposure = false;
            startActionRequestExposure = false;
            startActionRequestSensorFamily = false;
            ClearExposure();
            Init();
        }

        #endregion // INIT

        #region DATA

        /// <summary>
        /// Returns every exposure field to its unknown value (-1, with the count at 1), so
        /// IsExposureInitComplete fails and editing stays locked until a fresh answer arrives. It
        /// is called on construction, on a sensor change and on a job change. It does not refresh
        /// the controls itself.
        /// </summary>
        public void ClearExposure()
        {
            _exposureMode = -1;
            _exposureCount = 1;
            _exposure1 = -1;
            _exposure2 = -1;
            _exposure3 = -1;
            _exposure4 = -1;
            _exposure5 = -1;
            _exposureMin = -1;
            _exposureMax = -1;
            // Assigned by index, which relies on the two entries the constructor added.
            _dynamicExposureLimits[0] = -1;
            _dynamicExposureLimits[1] = -1;
        }

        /// <summary>
        /// Decides whether the cached settings form a complete, consistent exposure that may be
        /// edited and sent. The family must lie between the Recognition and Line constants,
        /// inclusive, and a mode must be known. Min and max must be non-negative, with min below
        /// max. Single then needs a count of 1 and _exposure1 in range. Multiple needs a count of
        /// at least 1, with each of the first count values in range. Dynamic needs both limits in
        /// range, with the lower below the upper. Any other mode fails.
        /// </summary>
        private bool IsExposureInitComplete()
        {
            if (_sensorFamily < GoSDK_Constants.GoSensorFamily_Recognition ||
                _sensorFamily > GoSDK_Constants.GoSensorFamily_Line)
                return false;
            if (_exposureMode == -1)
                return false;

            if (_exposureMode == GoSDK_Constants.GoExposureMode_Single)
            {
                // A single exposure with any count other than 1 fails, so the mode handler resets
                // the count to 1 whenever Single is chosen.
                if (_exposureCount != 1)
                    return false;
                if (_exposureMin < 0 || _exposureMax < 0 || _exposureMin >= _exposureMax)
                    return false;
                if (_exposure1 < _exposureMin || _exposure1 > _exposureMax)
                    return false;
            }
            else if (_exposureMode == GoSDK_Constants.GoExposureMode_Multiple)
            {
                // Example: count 3, range 10 to 100, values 20, 50 and 120 fails at the third
                // value. _exposure4 and _exposure5 are not checked at count 3, so stale -1 entries
                // past the count do not matter.
                if (_exposureCount < 1)
                    return false;
                if (_exposureMin < 0 || _exposureMax < 0 || _exposureMin >= _exposureMax)
                    return false;
                if (_exposureCount > 0)
                {
                    if (_exposure1 < _exposureMin || _exposure1 > _exposureMax)
                        return false;
                }
                if (_exposureCount > 1)
                {
                    if (_exposure2 < _exposureMin || _exposure2 > _exposureMax)
                        return false;
                }
                if (_exposureCount > 2)
                {
                    if (_exposure3 < _exposureMin || _exposure3 > _exposureMax)
                        return false;
                }
                if (_exposureCount > 3)
                {
                    if (_exposure4 < _exposureMin || _exposure4 > _exposureMax)
                        return false;
                }
                if (_exposureCount > 4)
                {
                    if (_exposure5 < _exposureMin || _exposure5 > _exposureMax)
                        return false;
                }
            }
            else if (_exposureMode == GoSDK_Constants.GoExposureMode_Dynamic)
            {
                // Dynamic mode ignores _exposureCount. Example: range 10 to 100 with limits 20 and
                // 80 passes, while limits 80 and 20 fail the ordering test.
                if (_exposureMin < 0 || _exposureMax < 0 || _exposureMin >= _exposureMax)
                    return false;
                if (_dynamicExposureLimits[0] < _exposureMin || _dynamicExposureLimits[0] > _exposureMax)
                    return false;
                if (_dynamicExposureLimits[1] < _exposureMin || _dynamicExposureLimits[1] > _exposureMax)
                    return false;
                if (_dynamicExposureLimits[0] >= _dynamicExposureLimits[1])
                    return false;
            }
            else
                return false;

            return true;
        }

        /// <summary>
        /// Rebuilds the whole control from the cached fields: the range label, the mode list for
        /// the family, the selected mode, which value boxes, spinner and buttons are visible, their
        /// text, and whether they are enabled. The user-input handlers are detached first and
        /// reattached at the end. Because of this, the SelectedIndex, Value and Text changes made
        /// here do not run comboBoxMode_SelectedIndexChanged, numericUpDownStep_ValueChanged or
        /// Label_OnLeave, and so cannot send anything.
        /// </summary>
        private void SetGui()
        {
            // InitializeComponent adds each handler once, so this removal and the matching
            // addition at the end leave exactly one subscription of each.
            this.comboBoxMode.SelectedIndexChanged -= new System.EventHandler(this.comboBoxMode_SelectedIndexChanged);
            this.textBoxStepValueDynamicMin.Leave -= new System.EventHandler(Label_OnLeave);
            this.textBoxStepValueDynamicMin.KeyUp -= new System.Windows.Forms.KeyEventHandler(Label_OnKeyUp);
            this.textBoxDynamicMax.Leave -= new System.EventHandler(Label_OnLeave);
            this.textBoxDynamicMax.KeyUp -= new System.Windows.Forms.KeyEventHandler(Label_OnKeyUp);
            this.numericUpDownStep.ValueChanged -= new System.EventHandler(this.numericUpDownStep_ValueChanged);

            // Re-enables the whole control. The mode and step handlers disable it right after they
            // send, so it stays locked until the next SetGui, which NotifyGetSensorExposure runs
            // for each answer.
            Enabled = true;
            // With min 10 and max 110 the label reads "Range from 10.0 to 110.0"; if either value
            // is still -1 it shows "Not initialized".
            if (_exposureMin >= 0 && _exposureMax >= 0)
                labelMinMaxRange.Text = "Range from " + _exposureMin.ToString("F1") + " to " + _exposureMax.ToString("F1");
            else
                labelMinMaxRange.Text = "Not initialized";
            // Editing is allowed only when the cached exposure is complete and the last state is
            // 10 or 11. Every Enabled flag below is either derived from this or forced to false.
            bool isExposureInit = IsExposureInitComplete() && (_lastState == 10 || _lastState == 11);
            switch (_sensorFamily)
            {
                // Recognition sensors offer Single at index 0 and Dynamic at index 1. These
                // indices must stay in step with comboBoxMode_SelectedIndexChanged, which maps
                // them back to modes.
                case GoSDK_Constants.GoSensorFamily_Recognition:
                    // Items are cleared and added again on every call, which drops the selection,
                    // so each mode branch below sets SelectedIndex again.
                    this.comboBoxMode.Items.Clear();
                    this.comboBoxMode.Items.Add("Single");
                    this.comboBoxMode.Items.Add("Dynamic");
                    comboBoxMode.Enabled = isExposureInit;
                    switch (_exposureMode)
                    {
                        case GoSDK_Constants.GoExposureMode_Single:
                            this.comboBoxMode.SelectedIndex = 0;
                            this.labelStepValueDynamicMin.Visible = true;
                            this.labelStepValueDynamicMin.Text = "Exposure:";
                            // The single value box is enabled whenever editing is allowed, even if
                            // the value is unknown and shows dashes; only a count of 0 disables
                            // it.
                            if (_exposureCount > 0)
                            {
                                if (_exposure1 >= 0)
                                {
                                    this.textBoxStepValueDynamicMin.Visible = true;
                                    this.textBoxStepValueDynamicMin.Enabled = isExposureInit;
                                    this.textBoxStepValueDynamicMin.Text = _exposure1.ToString("F1");
                                }
                                else
                                {
                                    this.textBoxStepValueDynamicMin.Visible = true;
                                    this.textBoxStepValueDynamicMin.Enabled = isExposureInit;
                                    this.textBoxStepValueDynamicMin.Text = "---------------";
                                }
                            }
                            else
                            {
                                this.textBoxStepValueDynamicMin.Visible = true;
                                this.textBoxStepValueDynamicMin.Enabled = false;
                                this.textBoxStepValueDynamicMin.Text = "---------------";
                            }
                            // The second box is only for the dynamic upper limit, so Single hides
                            // it.
                            this.labelDynamicMax.Visible = false;
                            this.textBoxDynamicMax.Visible = false;
                            this.textBoxDynamicMax.Enabled = false;
                            break;
                        case GoSDK_Constants.GoExposureMode_Dynamic:
                            // Index 1 is Dynamic for this family, unlike the measurement family,
                            // where index 1 is Multiple.
                            this.comboBoxMode.SelectedIndex = 1;
                            this.labelStepValueDynamicMin.Visible = true;
                            this.labelStepValueDynamicMin.Text = "Dynamic Min:";
                            this.textBoxStepValueDynamicMin.Visible = true;
                            // Each limit box is enabled only if its limit is known (not negative)
                            // and editing is allowed; an unknown limit shows dashes and stays
                            // disabled.
                            if(_dynamicExposureLimits[0] >= 0)
                            {
                                this.textBoxStepValueDynamicMin.Text = _dynamicExposureLimits[0].ToString("F1");
                                this.textBoxStepValueDynamicMin.Enabled = isExposureInit;
                            }
                            else
                            {
                                this.textBoxStepValueDynamicMin.Text = "---------------";
                                this.textBoxStepValueDynamicMin.Enabled = false;
                            }
                            this.labelDynamicMax.Visible = true;
                            this.labelDynamicMax.Text = "Dynamic Max:";
                            this.textBoxDynamicMax.Visible = true;
                            if (_dynamicExposureLimits[1] >= 0)
                            {
                                this.textBoxDynamicMax.Text = _dynamicExposureLimits[1].ToString("F1");
                                this.textBoxDynamicMax.Enabled = isExposureInit;
                            }
                            else
                            {
                                this.textBoxDynamicMax.Text = "---------------";
                                this.textBoxDynamicMax.Enabled = false;
                            }
                            break;
                        // An unknown mode, such as the -1 left by ClearExposure, leaves no
                        // selection and hides both value fields.
                        default :
                            this.comboBoxMode.SelectedIndex = -1;
                            this.labelStepValueDynamicMin.Visible = false;
                            this.textBoxStepValueDynamicMin.Visible = false;
                            this.textBoxStepValueDynamicMin.Enabled = false;
                            this.labelDynamicMax.Visible = false;
                            this.textBoxDynamicMax.Visible = false;
                            this.textBoxDynamicMax.Enabled = false;
                            break;
                    }
                    // Recognition has no Multiple mode, so the step spinner and both step buttons
                    // are always hidden and disabled for it.
                    this.numericUpDownStep.Visible = false;
                    this.numericUpDownStep.Enabled = false;
                    this.buttonAddStep.Visible = false;
                    this.buttonAddStep.Enabled = false;
                    this.buttonRemoveStep.Visible = false;
                    this.buttonRemoveStep.Enabled = false;
                    break;
                // Measurement sensors list Single, Multiple and Dynamic at indices 0, 1 and 2,
                // again matching the mapping in comboBoxMode_SelectedIndexChanged.
                case GoSDK_Constants.GoSensorFamily_Measurement:
                    this.comboBoxMode.Items.Clear();
                    this.comboBoxMode.Items.Add("Single");
                    this.comboBoxMode.Items.Add("Multiple");
                    this.comboBoxMode.Items.Add("Dynamic");
                    comboBoxMode.Enabled = isExposureInit;
                    switch (_exposureMode)
                    {
                        case GoSDK_Constants.GoExposureMode_Single:
                            this.comboBoxMode.SelectedIndex = 0;
                            this.labelStepValueDynamicMin.Visible = true;
                            this.labelStepValueDynamicMin.Text = "Exposure:";
                            if (_exposureCount > 0)
                            {
                                if (_exposure1 >= 0)
                                {
                                    this.textBoxStepValueDynamicMin.Visible = true;
                                    this.textBoxStepValueDynamicMin.Enabled = isExposureInit;
                                    this.textBoxStepValueDynamicMin.Text = _exposure1.ToString("F1");
                                }
                                else
                                {
                                    this.textBoxStepValueDynamicMin.Visible = true;
                                    this.textBoxStepValueDynamicMin.Enabled = isExposureInit;
                                    this.textBoxStepValueDynamicMin.Text = "---------------";
                                }
                            }
                            else
                            {
                                this.textBoxStepValueDynamicMin.Visible = true;
                                this.textBoxStepValueDynamicMin.Enabled = false;
                                this.textBoxStepValueDynamicMin.Text = "---------------";
                            }
                            this.labelDynamicMax.Visible = false;
                            this.textBoxDynamicMax.Visible = false;
                            this.textBoxDynamicMax.Enabled = false;
                            this.numericUpDownStep.Visible = false;
                            this.numericUpDownStep.Enabled = false;
                            this.buttonAddStep.Visible = false;
                            this.buttonAddStep.Enabled = false;
                            this.buttonRemoveStep.Visible = false;
                            this.buttonRemoveStep.Enabled = false;
                            break;
                        // Multiple mode shows one step at a time: the spinner picks the 1-based
                        // step, and the first text box shows and edits that step's value.
                        case GoSDK_Constants.GoExposureMode_Multiple:
                            this.comboBoxMode.SelectedIndex = 1;
                            this.labelStepValueDynamicMin.Visible = true;
                            this.labelStepValueDynamicMin.Text = "Exposure:";
                            // With no steps the spinner is hidden, and the value box below shows
                            // "Not initialized".
                            this.numericUpDownStep.Visible = _exposureCount > 0;
                            if (_exposureCount > 0)
                            {
                                // Keeps the spinner's Maximum equal to _exposureCount. When
                                // shrinking, Value is lowered first so it never sits above the new
                                // Maximum. Example: Maximum 5, Value 4 and count 2 give Value 2,
                                // then Maximum 2. ValueChanged is detached here, so this does not
                                // rewrite the value box.
                                if (this.numericUpDownStep.Maximum < _exposureCount)
                                    this.numericUpDownStep.Maximum = _exposureCount;
                                else if (this.numericUpDownStep.Maximum > _exposureCount)
                                {
                                    if (this.numericUpDownStep.Value > _exposureCount)
                                        this.numericUpDownStep.Value = _exposureCount;
                                    this.numericUpDownStep.Maximum = _exposureCount;
                                }
                            }
                            // The spinner works only when there is at least one step and editing
                            // is allowed.
                            this.numericUpDownStep.Enabled = isExposureInit && _exposureCount > 0;
                            this.buttonAddStep.Visible = true;
                            // The measurement family allows up to five steps, so Add is enabled
                            // below 5; Remove needs at least two, so one step always remains.
                            this.buttonAddStep.Enabled = isExposureInit && _exposureCount < 5;
                            this.buttonRemoveStep.Visible = true;
                            this.buttonRemoveStep.Enabled = isExposureInit && _exposureCount > 1;
                            // i is the 0-based step the spinner shows, so Value 3 selects
                            // _exposure3. A count of 0 leaves i at -1, and the box shows "Not
                            // initialized" and is disabled.
                            int i = -1;
                            if (_exposureCount > 0)
                                i = (int)numericUpDownStep.Value - 1;
                            if (i > -1)
                            {
                                switch (i)
                                {
                                    case 0:
                                        if (_exposure1 >= 0)
                                        {
                                            this.textBoxStepValueDynamicMin.Visible = true;
                                            this.textBoxStepValueDynamicMin.Enabled = isExposureInit;
                                            this.textBoxStepValueDynamicMin.Text = _exposure1.ToString("F1");
                                        }
                                        else
                                        {
                                            this.textBoxStepValueDynamicMin.Visible = true;
                                            this.textBoxStepValueDynamicMin.Enabled = isExposureInit;
                                            this.textBoxStepValueDynamicMin.Text = "---------------";
                                        }
                                        break;
                                    case 1:
                                        if (_exposure2 >= 0)
                                        {
                                            this.textBoxStepValueDynamicMin.Visible = true;
                                            this.textBoxStepValueDynamicMin.Enabled = isExposureInit;
                                            this.textBoxStepValueDynamicMin.Text = _exposure2.ToString("F1");
                                        }
                                        else
                                        {
                                            this.textBoxStepValueDynamicMin.Visible = true;
                                            this.textBoxStepValueDynamicMin.Enabled = isExposureInit;
                                            this.textBoxStepValueDynamicMin.Text = "---------------";
                                        }
                                        break;
                                    case 2:
                                        if (_exposure3 >= 0)
                                        {
                                            this.textBoxStepValueDynamicMin.Visible = true;
                                            this.textBoxStepValueDynamicMin.Enabled = isExposureInit;
                                            this.textBoxStepValueDynamicMin.Text = _exposure3.ToString("F1");
                                        }
                                        else
                                        {
                                            this.textBoxStepValueDynamicMin.Visible = true;
                                            this.textBoxStepValueDynamicMin.Enabled = isExposureInit;
                                            this.textBoxStepValueDynamicMin.Text = "---------------";
                                        }
                                        break;
                                    case 3:
                                        if (_exposure4 >= 0)
                                        {
                                            this.textBoxStepValueDynamicMin.Visible = true;
                                            this.textBoxStepValueDynamicMin.Enabled = isExposureInit;
                                            this.textBoxStepValueDynamicMin.Text = _exposure4.ToString("F1");
                                        }
                                        else
                                        {
                                            this.textBoxStepValueDynamicMin.Visible = true;
                                            this.textBoxStepValueDynamicMin.Enabled = isExposureInit;
                                            this.textBoxStepValueDynamicMin.Text = "---------------";
                                        }
                                        break;
                                    case 4:
                                        if (_exposure5 >= 0)
                                        {
                                            this.textBoxStepValueDynamicMin.Visible = true;
                                            this.textBoxStepValueDynamicMin.Enabled = isExposureInit;
                                            this.textBoxStepValueDynamicMin.Text = _exposure5.ToString("F1");
                                        }
                                        else
                                        {
                                            this.textBoxStepValueDynamicMin.Visible = true;
                                            this.textBoxStepValueDynamicMin.Enabled = isExposureInit;
                                            this.textBoxStepValueDynamicMin.Text = "---------------";
                                        }
                                        break;
                                }
                            }
                            else
                            {
                                this.textBoxStepValueDynamicMin.Visible = true;
                                this.textBoxStepValueDynamicMin.Enabled = false;
                                this.textBoxStepValueDynamicMin.Text = "Not initialized";
                            }
                            this.labelDynamicMax.Visible = false;
                            this.textBoxDynamicMax.Visible = false;
                            this.textBoxDynamicMax.Enabled = false;
                            break;
                        // Same layout as the Recognition Dynamic branch, but selected at index 2,
                        // and the step controls are hidden as well.
                        case GoSDK_Constants.GoExposureMode_Dynamic:
                            this.comboBoxMode.SelectedIndex = 2;
                            this.labelStepValueDynamicMin.Visible = true;
                            this.labelStepValueDynamicMin.Text = "Dynamic Min:";
                            this.textBoxStepValueDynamicMin.Visible = true;
                            if (_dynamicExposureLimits[0] >= 0)
                            {
                                this.textBoxStepValueDynamicMin.Text = _dynamicExposureLimits[0].ToString("F1");
                                this.textBoxStepValueDynamicMin.Enabled = isExposureInit;
                            }
                            else
                            {
                                this.textBoxStepValueDynamicMin.Text = "---------------";
                                this.textBoxStepValueDynamicMin.Enabled = false;
                            }
                            this.labelDynamicMax.Visible = true;
                            this.labelDynamicMax.Text = "Dynamic Max:";
                            this.textBoxDynamicMax.Visible = true;
                            if (_dynamicExposureLimits[1] >= 0)
                            {
                                this.textBoxDynamicMax.Text = _dynamicExposureLimits[1].ToString("F1");
                                this.textBoxDynamicMax.Enabled = isExposureInit;
                            }
                            else
                            {
                                this.textBoxDynamicMax.Text = "---------------";
                                this.textBoxDynamicMax.Enabled = false;
                            }
                            this.numericUpDownStep.Visible = false;
                            this.numericUpDownStep.Enabled = false;
                            this.buttonAddStep.Visible = false;
                            this.buttonAddStep.Enabled = false;
                            this.buttonRemoveStep.Visible = false;
                            this.buttonRemoveStep.Enabled = false;
                            break;
                        default:
                            this.comboBoxMode.SelectedIndex = -1;
                            this.labelStepValueDynamicMin.Visible = false;
                            this.textBoxStepValueDynamicMin.Visible = false;
                            this.textBoxStepValueDynamicMin.Enabled = false;
                            this.labelDynamicMax.Visible = false;
                            this.textBoxDynamicMax.Visible = false;
                            this.textBoxDynamicMax.Enabled = false;
                            this.numericUpDownStep.Visible = false;
                            this.numericUpDownStep.Enabled = false;
                            this.buttonAddStep.Visible = false;
                            this.buttonAddStep.Enabled = false;
                            this.buttonRemoveStep.Visible = false;
                            this.buttonRemoveStep.Enabled = false;
                            break;
                    }
                    break;
                // Line sensors list only Single and Multiple. A Dynamic mode from an answer
                // therefore falls into the default branch below, which shows no selection and no
                // value fields.
                case GoSDK_Constants.GoSensorFamily_Line:
                    this.comboBoxMode.Items.Clear();
                    this.comboBoxMode.Items.Add("Single");
                    this.comboBoxMode.Items.Add("Multiple");
                    this.comboBoxMode.Enabled = isExposureInit;
                    switch (_exposureMode)
                    {
                        case GoSDK_Constants.GoExposureMode_Single:
                            this.comboBoxMode.SelectedIndex = 0;
                            this.labelStepValueDynamicMin.Visible = true;
                            this.labelStepValueDynamicMin.Text = "Exposure:";
                            if (_exposureCount > 0)
                            {
                                if (_exposure1 >= 0)
                                {
                                    this.textBoxStepValueDynamicMin.Visible = true;
                                    this.textBoxStepValueDynamicMin.Enabled = isExposureInit;
                                    this.textBoxStepValueDynamicMin.Text = _exposure1.ToString("F1");
                                }
                                else
                                {
                                    this.textBoxStepValueDynamicMin.Visible = true;
                                    this.textBoxStepValueDynamicMin.Enabled = isExposureInit;
                                    this.textBoxStepValueDynamicMin.Text = "---------------";
                                }
                            }
                            else
                            {
                                this.textBoxStepValueDynamicMin.Visible = true;
                                this.textBoxStepValueDynamicMin.Enabled = false;
                                this.textBoxStepValueDynamicMin.Text = "---------------";
                            }
                            this.labelDynamicMax.Visible = false;
                            this.textBoxDynamicMax.Visible = false;
                            this.textBoxDynamicMax.Enabled = false;
                            this.numericUpDownStep.Visible = false;
                            this.numericUpDownStep.Enabled = false;
                            this.buttonAddStep.Visible = false;
                            this.buttonAddStep.Enabled = false;
                            this.buttonRemoveStep.Visible = false;
                            this.buttonRemoveStep.Enabled = false;
                            break;
                        case GoSDK_Constants.GoExposureMode_Multiple:
                            // Index 1 is Multiple here, as in the measurement family.
                            this.comboBoxMode.SelectedIndex = 1;
                            this.labelStepValueDynamicMin.Visible = true;
                            this.labelStepValueDynamicMin.Text = "Exposure:";
                            this.numericUpDownStep.Visible = _exposureCount > 0;
                            if (_exposureCount > 0)
                            {
                                if (this.numericUpDownStep.Maximum < _exposureCount)
                                    this.numericUpDownStep.Maximum = _exposureCount;
                                else if (this.numericUpDownStep.Maximum > _exposureCount)
                                {
                                    if (this.numericUpDownStep.Value > _exposureCount)
                                        this.numericUpDownStep.Value = _exposureCount;
                                    this.numericUpDownStep.Maximum = _exposureCount;
                                }
                            }
                            this.numericUpDownStep.Enabled = isExposureInit && _exposureCount > 0;
                            this.buttonAddStep.Visible = true;
                            // The line family allows at most three steps, so Add is enabled only
                            // below 3.
                            this.buttonAddStep.Enabled = isExposureInit && _exposureCount < 3;
                            this.buttonRemoveStep.Visible = true;
                            this.buttonRemoveStep.Enabled = isExposureInit && _exposureCount > 1;
                            // Same step lookup as the measurement branch; steps 4 and 5 are
                            // reached only if an answer reported more than three values.
                            int j = -1;
                            if (_exposureCount > 0)
                                j = (int)numericUpDownStep.Value - 1;
                            if (j > -1)
                            {
                                switch (j)
                                {
                                    case 0:
                                        if (_exposure1 >= 0)
                                        {
                                            this.textBoxStepValueDynamicMin.Visible = true;
                                            this.textBoxStepValueDynamicMin.Enabled = isExposureInit;
                                            this.textBoxStepValueDynamicMin.Text = _exposure1.ToString("F1");
                                        }
                                        else
                                        {
                                            this.textBoxStepValueDynamicMin.Visible = true;
                                            this.textBoxStepValueDynamicMin.Enabled = isExposureInit;
                                            this.textBoxStepValueDynamicMin.Text = "---------------";
                                        }
                                        break;
                                    case 1:
                                        if (_exposure2 >= 0)
                                        {
                                            this.textBoxStepValueDynamicMin.Visible = true;
                                            this.textBoxStepValueDynamicMin.Enabled = isExposureInit;
                                            this.textBoxStepValueDynamicMin.Text = _exposure2.ToString("F1");
                                        }
                                        else
                                        {
                                            this.textBoxStepValueDynamicMin.Visible = true;
                                            this.textBoxStepValueDynamicMin.Enabled = isExposureInit;
                                            this.textBoxStepValueDynamicMin.Text = "---------------";
                                        }
                                        break;
                                    case 2:
                                        if (_exposure3 >= 0)
                                        {
                                            this.textBoxStepValueDynamicMin.Visible = true;
                                            this.textBoxStepValueDynamicMin.Enabled = isExposureInit;
                                            this.textBoxStepValueDynamicMin.Text = _exposure3.ToString("F1");
                                        }
                                        else
                                        {
                                            this.textBoxStepValueDynamicMin.Visible = true;
                                            this.textBoxStepValueDynamicMin.Enabled = isExposureInit;
                                            this.textBoxStepValueDynamicMin.Text = "---------------";
                                        }
                                        break;
                                    case 3:
                                        if (_exposure4 >= 0)
                                        {
                                            this.textBoxStepValueDynamicMin.Visible = true;
                                            this.textBoxStepValueDynamicMin.Enabled = isExposureInit;
                                            this.textBoxStepValueDynamicMin.Text = _exposure4.ToString("F1");
                                        }
                                        else
                                        {
                                            this.textBoxStepValueDynamicMin.Visible = true;
                                            this.textBoxStepValueDynamicMin.Enabled = isExposureInit;
                                            this.textBoxStepValueDynamicMin.Text = "---------------";
                                        }
                                        break;
                                    case 4:
                                        if (_exposure5 >= 0)
                                        {
                                            this.textBoxStepValueDynamicMin.Visible = true;
                                            this.textBoxStepValueDynamicMin.Enabled = isExposureInit;
                                            this.textBoxStepValueDynamicMin.Text = _exposure5.ToString("F1");
                                        }
                                        else
                                        {
                                            this.textBoxStepValueDynamicMin.Visible = true;
                                            this.textBoxStepValueDynamicMin.Enabled = isExposureInit;
                                            this.textBoxStepValueDynamicMin.Text = "---------------";
                                        }
                                        break;
                                }
                            }
                            else
                            {
                                this.textBoxStepValueDynamicMin.Visible = true;
                                this.textBoxStepValueDynamicMin.Enabled = false;
                                this.textBoxStepValueDynamicMin.Text = "Not initialized";
                            }
                            this.labelDynamicMax.Visible = false;
                            this.textBoxDynamicMax.Visible = false;
                            this.textBoxDynamicMax.Enabled = false;
                            break;
                        default:
                            this.comboBoxMode.SelectedIndex = -1;
                            this.labelStepValueDynamicMin.Visible = false;
                            this.textBoxStepValueDynamicMin.Visible = false;
                            this.textBoxStepValueDynamicMin.Enabled = false;
                            this.labelDynamicMax.Visible = false;
                            this.textBoxDynamicMax.Visible = false;
                            this.textBoxDynamicMax.Enabled = false;
                            this.numericUpDownStep.Visible = false;
                            this.numericUpDownStep.Enabled = false;
                            this.buttonAddStep.Visible = false;
                            this.buttonAddStep.Enabled = false;
                            this.buttonRemoveStep.Visible = false;
                            this.buttonRemoveStep.Enabled = false;
                            break;
                    }
                    break;
                // An undefined or unknown family clears the mode list and hides and disables every
                // editor; only the range label still shows something.
                default:
                    this.comboBoxMode.Items.Clear();
                    this.comboBoxMode.Enabled = false;
                    this.labelStepValueDynamicMin.Visible = false;
                    this.textBoxStepValueDynamicMin.Visible = false;
                    this.textBoxStepValueDynamicMin.Enabled = false;
                    this.labelDynamicMax.Visible = false;
                    this.textBoxDynamicMax.Visible = false;
                    this.textBoxDynamicMax.Enabled = false;
                    this.numericUpDownStep.Visible = false;
                    this.numericUpDownStep.Enabled = false;
                    this.buttonAddStep.Visible = false;
                    this.buttonAddStep.Enabled = false;
                    this.buttonRemoveStep.Visible = false;
                    this.buttonRemoveStep.Enabled = false;
                    break;
            }
            // Reattached only after all the changes above, so later user actions are handled
            // again.
            this.comboBoxMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxMode_SelectedIndexChanged);
            this.textBoxStepValueDynamicMin.Leave += new System.EventHandler(Label_OnLeave);
            this.textBoxStepValueDynamicMin.KeyUp += new System.Windows.Forms.KeyEventHandler(Label_OnKeyUp);
            this.textBoxDynamicMax.Leave += new System.EventHandler(Label_OnLeave);
            this.textBoxDynamicMax.KeyUp += new System.Windows.Forms.KeyEventHandler(Label_OnKeyUp);
            this.numericUpDownStep.ValueChanged += new System.EventHandler(this.numericUpDownStep_ValueChanged);
        }

        /// <summary>
        /// A lighter pass than SetGui: it recomputes only the Enabled flags of the mode list, value
        /// boxes, spinner and step buttons, using the same rules. It leaves items, selection, text
        /// and visibility alone. The state, sensor, job and family notifications use it. After a
        /// sensor or job change the cleared mode (-1) falls into each family's default branch,
        /// which disables every editor.
        /// </summary>
        private void UpdateControlEnabled()
        {
            // Must stay identical to the condition in SetGui so that both refresh paths enable the
            // same controls.
            bool isExposureInit= IsExposureInitComplete() && (_lastState == 10 || _lastState == 11);
            switch (_sensorFamily)
            {
                case GoSDK_Constants.GoSensorFamily_Recognition:
                    comboBoxMode.Enabled = isExposureInit;
                    switch (_exposureMode)
                    {
                        case GoSDK_Constants.GoExposureMode_Single:
                            // Both branches assign the same value, so for Single only
                            // isExposureInit and a positive count decide.
                            if (_exposureCount > 0)
                            {
                                if (_exposure1 >= 0)
                                    this.textBoxStepValueDynamicMin.Enabled = isExposureInit;
                                else
                                    this.textBoxStepValueDynamicMin.Enabled = isExposureInit;
                            }
                            else
                                this.textBoxStepValueDynamicMin.Enabled = false;
                            this.textBoxDynamicMax.Enabled = false;
                            break;
                        case GoSDK_Constants.GoExposureMode_Dynamic:
                            if (_dynamicExposureLimits[0] >= 0)
                                this.textBoxStepValueDynamicMin.Enabled = isExposureInit;
                            else
                                this.textBoxStepValueDynamicMin.Enabled = false;
                            if (_dynamicExposureLimits[1] >= 0)
                                this.textBoxDynamicMax.Enabled = isExposureInit;
                            else
                                this.textBoxDynamicMax.Enabled = false;
                            break;
                        default:
                            this.textBoxStepValueDynamicMin.Enabled = false;
                            this.textBoxDynamicMax.Enabled = false;
                            break;
                    }
                    // Recognition never enables the step controls.
                    this.numericUpDownStep.Enabled = false;
                    this.buttonAddStep.Enabled = false;
                    this.buttonRemoveStep.Enabled = false;
                    break;
                case GoSDK_Constants.GoSensorFamily_Measurement:
                    comboBoxMode.Enabled = isExposureInit;
                    switch (_exposureMode)
                    {
                        case GoSDK_Constants.GoExposureMode_Single:
                            if (_exposureCount > 0)
                            {
                                if (_exposure1 >= 0)
                                    this.textBoxStepValueDynamicMin.Enabled = isExposureInit;
                                else
                                    this.textBoxStepValueDynamicMin.Enabled = isExposureInit;
                            }
                            else
                                this.textBoxStepValueDynamicMin.Enabled = false;
                            this.textBoxDynamicMax.Enabled = false;
                            this.numericUpDownStep.Enabled = false;
                            this.buttonAddStep.Enabled = false;
                            this.buttonRemoveStep.Enabled = false;
                            break;
                        case GoSDK_Constants.GoExposureMode_Multiple:
                            // The step controls follow the same limits as in SetGui: the spinner
                            // needs a step, Add works below 5 and Remove above 1.
                            this.numericUpDownStep.Enabled = isExposureInit && _exposureCount > 0;
                            this.buttonAddStep.Enabled = isExposureInit && _exposureCount < 5;
                            this.buttonRemoveStep.Enabled = isExposureInit && _exposureCount > 1;
                            // The value box follows the step the spinner shows; a count of 0
                            // disables it.
                            int i = -1;
                            if (_exposureCount > 0)
                                i = (int)numericUpDownStep.Value - 1;
                            if (i > -1)
                            {
                                switch (i)
                                {
                                    case 0:
                                        if (_exposure1 >= 0)
                                            this.textBoxStepValueDynamicMin.Enabled = isExposureInit;
                                        else
                                            this.textBoxStepValueDynamicMin.Enabled = isExposureInit;
                                        break;
                                    case 1:
                                        if (_exposure2 >= 0)
                                            this.textBoxStepValueDynamicMin.Enabled = isExposureInit;
                                        else
                                            this.textBoxStepValueDynamicMin.Enabled = isExposureInit;
                                        break;
                                    case 2:
                                        if (_exposure3 >= 0)
                                            this.textBoxStepValueDynamicMin.Enabled = isExposureInit;
                                        else
                                            this.textBoxStepValueDynamicMin.Enabled = isExposureInit;
                                        break;
                                    case 3:
                                        if (_exposure4 >= 0)
                                            this.textBoxStepValueDynamicMin.Enabled = isExposureInit;
                                        else
                                            this.textBoxStepValueDynamicMin.Enabled = isExposureInit;
                                        break;
                                    case 4:
                                        if (_exposure5 >= 0)
                                            this.textBoxStepValueDynamicMin.Enabled = isExposureInit;
                                        else
                                            this.textBoxStepValueDynamicMin.Enabled = isExposureInit;
                                        break;
                                }
                            }
                            else
                                this.textBoxStepValueDynamicMin.Enabled = false;
                            this.textBoxDynamicMax.Enabled = false;
                            break;
                        case GoSDK_Constants.GoExposureMode_Dynamic:
                            if (_dynamicExposureLimits[0] >= 0)
                                this.textBoxStepValueDynamicMin.Enabled = isExposureInit;
                            else
                                this.textBoxStepValueDynamicMin.Enabled = false;
                            if (_dynamicExposureLimits[1] >= 0)
                                this.textBoxDynamicMax.Enabled = isExposureInit;
                            else
                                this.textBoxDynamicMax.Enabled = false;
                            this.numericUpDownStep.Enabled = false;
                            this.buttonAddStep.Enabled = false;
                            this.buttonRemoveStep.Enabled = false;
                            break;
                        default:
                            this.textBoxStepValueDynamicMin.Enabled = false;
                            this.textBoxDynamicMax.Enabled = false;
                            this.numericUpDownStep.Enabled = false;
                            this.buttonAddStep.Enabled = false;
                            this.buttonRemoveStep.Enabled = false;
                            break;
                    }
                    break;
                case GoSDK_Constants.GoSensorFamily_Line:
                    comboBoxMode.Enabled = isExposureInit;
                    switch (_exposureMode)
                    {
                        case GoSDK_Constants.GoExposureMode_Single:
                            if (_exposureCount > 0)
                            {
                                if (_exposure1 >= 0)
                                    this.textBoxStepValueDynamicMin.Enabled = isExposureInit;
                                else
                                    this.textBoxStepValueDynamicMin.Enabled = isExposureInit;
                            }
                            else
                                this.textBoxStepValueDynamicMin.Enabled = false;
                            this.textBoxDynamicMax.Enabled = false;
                            this.numericUpDownStep.Enabled = false;
                            this.buttonAddStep.Enabled = false;
                            this.buttonRemoveStep.Enabled = false;
                            break;
                        case GoSDK_Constants.GoExposureMode_Multiple:
                            this.numericUpDownStep.Enabled = isExposureInit && _exposureCount > 0;
                            // Three-step cap for the line family, as in SetGui.
                            this.buttonAddStep.Enabled = isExposureInit && _exposureCount < 3;
                            this.buttonRemoveStep.Enabled = isExposureInit && _exposureCount > 1;
                            int i = -1;
                            if (_exposureCount > 0)
                                i = (int)numericUpDownStep.Value - 1;
                            if (i > -1)
                            {
                                // Only steps 1 to 3 are handled here; for any other spinner value
                                // the box keeps its previous Enabled state.
                                switch (i)
                                {
                                    case 0:
                                        if (_exposure1 >= 0)
                                            this.textBoxStepValueDynamicMin.Enabled = isExposureInit;
                                        else
                                            this.textBoxStepValueDynamicMin.Enabled = isExposureInit;
                                        break;
                                    case 1:
                                        if (_exposure2 >= 0)
                                            this.textBoxStepValueDynamicMin.Enabled = isExposureInit;
                                        else
                                            this.textBoxStepValueDynamicMin.Enabled = isExposureInit;
                                        break;
                                    case 2:
                                        if (_exposure3 >= 0)
                                            this.textBoxStepValueDynamicMin.Enabled = isExposureInit;
                                        else
                                            this.textBoxStepValueDynamicMin.Enabled = isExposureInit;
                                        break;
                                }
                            }
                            else
                                this.textBoxStepValueDynamicMin.Enabled = false;
                            this.textBoxDynamicMax.Enabled = false;
                            break;
                        default:
                            this.textBoxStepValueDynamicMin.Enabled = false;
                            this.textBoxDynamicMax.Enabled = false;
                            this.numericUpDownStep.Enabled = false;
                            this.buttonAddStep.Enabled = false;
                            this.buttonRemoveStep.Enabled = false;
                            break;
                    }
                    break;
                // An unknown family disables every editor, whatever the cached mode.
                default:
                    comboBoxMode.Enabled = false;
                    this.textBoxStepValueDynamicMin.Enabled = false;
                    this.textBoxDynamicMax.Enabled = false;
                    this.numericUpDownStep.Enabled = false;
                    this.buttonAddStep.Enabled = false;
                    this.buttonRemoveStep.Enabled = false;
                    break;
            }
        }

        #endregion // DATA

        #region ON UPDATE

        /// <summary>
        /// Stores the reported state and recomputes the Enabled flags, since the state decides
        /// whether editing is allowed. When InvokeRequired is true, the work is posted with
        /// BeginInvoke to the control's thread and runs later; the event arguments are read inside
        /// the posted delegate.
        /// </summary>
        private void NotifySensorStateChanged(object sender, SensorParams_EventArgs e)
        {
            if (base.InvokeRequired == true)
            {
                base.BeginInvoke(new Action(() =>
                {
                    _lastState = e.IntParam;
                    UpdateControlEnabled();
                }));
            }
            else
            {
                // Same work, run directly when the caller is already on the control's thread.
                _lastState = e.IntParam;
                UpdateControlEnabled();
            }
        }

        /// <summary>
        /// For a newly selected sensor, forgets the family, job and exposure so editing locks at
        /// once. Then, for a serial above 0, it queues both a family request and an exposure
        /// request on the timer. A serial of 0 or below leaves the control cleared with nothing
        /// requested. The tick sends the family request first, then the exposure request, both with
        /// the serial stored here.
        /// </summary>
        private void NotifySensorChanged(object sender, SensorSerial_EventArgs e)
        {
            if (base.InvokeRequired == true)
            {
                base.BeginInvoke(new Action(() =>
                {
                    _lastSerial = e.Serial;
                    _sensorFamily = GoSDK_Constants.GoSensorFamily_Undefined;
                    _lastJob = "";
                    ClearExposure();
                    UpdateControlEnabled();
                    if (_lastSerial > 0)
                    {
                        startActionRequestExposure = true;
                        startActionRequestSensorFamily = true;
                        timerStartActions.Enabled = true;
                    }
                }));
            }
            else
            {
                // Same steps as the posted delegate, for calls already on the control's thread.
                _lastSerial = e.Serial;
                _sensorFamily = GoSDK_Constants.GoSensorFamily_Undefined;
                _lastJob = "";
                ClearExposure();
                UpdateControlEnabled();
                if (_lastSerial > 0)
                {
                    startActionRequestExposure = true;
                    startActionRequestSensorFamily = true;
                    timerStartActions.Enabled = true;
                }
            }
        }

        /// <summary>
        /// A job change keeps the sensor and family but drops the exposure values. A non-empty job
        /// name queues only an exposure request; an empty name leaves the control locked until
        /// another answer arrives.
        /// </summary>
        private void NotifyJobChanged(object sender, MessageHandler_Data.SensorParams_EventArgs e)
        {
            if (base.InvokeRequired == true)
            {
                base.BeginInvoke(new Action(() =>
                {
                    _lastJob = e.StringParam;
                    ClearExposure();
                    UpdateControlEnabled();
                    if (_lastJob != "")
                    {
                        startActionRequestExposure = true;
                        timerStartActions.Enabled = true;
                    }
                }));
            }
            else
            {
                // Same steps as the posted delegate, for calls already on the control's thread.
                _lastJob = e.StringParam;
                ClearExposure();
                UpdateControlEnabled();
                if (_lastJob != "")
                {
                    startActionRequestExposure = true;
                    timerStartActions.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Stores the family from the answer and recomputes only the Enabled flags. The family's
        /// mode list and field visibility appear only when SetGui next runs, which happens when an
        /// exposure answer arrives.
        /// </summary>
        private void NotifyGetSensorFamily(object sender, MessageHandler_Data.SensorParams_EventArgs e)
        {
            if (base.InvokeRequired == true)
            {
                base.BeginInvoke(new Action(() =>
                {
                    _sensorFamily = e.IntParam;
                    UpdateControlEnabled();
                }));
            }
            else
            {
                // Same steps as the posted delegate, for calls already on the control's thread.
                _sensorFamily = e.IntParam;
                UpdateControlEnabled();
            }
        }

        /// <summary>
        /// Applies an exposure answer. Min and max are always replaced, but the mode and values
        /// change only when the value list fits the mode: Single and Multiple need at least one
        /// value, Dynamic exactly two. An answer that does not fit keeps the previous mode and
        /// values but takes the new range. Afterwards ExposureChanged is queued on the timer if
        /// anyone listens, and SetGui rebuilds and re-enables the control.
        /// </summary>
        private void NotifyGetSensorExposure(object sender, MessageHandler_Data.SensorExposure_EventArgs e)
        {
            if (base.InvokeRequired == true)
            {
                base.BeginInvoke(new Action(() =>
                {
                    _exposureMin = e.Min;
                    _exposureMax = e.Max;
                    List<double> values = e.GetDoubleList();
                    switch (e.Mode)        // SensorExposureTypes
                    {
                        case GoSDK_Constants.GoExposureMode_Single:
                            if(null != values && values.Count > 0)
                            {
                                _exposureMode = e.Mode;
                                // Only _exposure1 is replaced; _exposure2 to _exposure5 keep
                                // whatever they held.
                                _exposureCount = 1;
                                _exposure1 = values[0];
                            }
                            break;
                        case GoSDK_Constants.GoExposureMode_Multiple:
                            if (null != values && values.Count > 0)
                            {
                                _exposureMode = e.Mode;
                                // The count takes the full list length, but only the first five
                                // values are stored. Example: three values set the count to 3 and
                                // fill _exposure1 to _exposure3, leaving fields 4 and 5 unchanged.
                                _exposureCount = values.Count;
                                if (values.Count > 0)
                                    _exposure1 = values[0];
                                if (values.Count > 1)
                                    _exposure2 = values[1];
                                if (values.Count > 2)
                                    _exposure3 = values[2];
                                if (values.Count > 3)
                                    _exposure4 = values[3];
                                if (values.Count > 4)
                                    _exposure5 = values[4];
                            }
                            break;
                        case GoSDK_Constants.GoExposureMode_Dynamic:
                            // A Dynamic answer with any number of values other than two changes
                            // only the range.
                            if (null != values && values.Count == 2)
                            {
                                _exposureMode = e.Mode;
                                _dynamicExposureLimits[0] = values[0];
                                _dynamicExposureLimits[1] = values[1];
                            }
                            break;
                    }
                    // The event is not raised here but on the next timer tick, after SetGui has
                    // refreshed the control.
                    if(null != ExposureChanged)
                    {
                        SendExposureChanged = true;
                        timerStartActions.Enabled = true;
                    }
                    // Rebuilds and re-enables the control. The input handlers are detached during
                    // the rebuild, so showing the answer does not send it back to the sensor.
                    SetGui();
                }));
            }
            else
            {
                // Same steps as the posted delegate above, run directly when already on the
                // control's thread.
                _exposureMin = e.Min;
                _exposureMax = e.Max;
                List<double> values = e.GetDoubleList();
                switch (e.Mode)        // SensorExposureTypes
                {
                    case GoSDK_Constants.GoExposureMode_Single:
                        if (null != values && values.Count > 0)
                        {
                            _exposureMode = e.Mode;
                            _exposureCount = 1;
                            _exposure1 = values[0];
                        }
                        break;
                    case GoSDK_Constants.GoExposureMode_Multiple:
                        if (null != values && values.Count > 0)
                        {
                            _exposureMode = e.Mode;
                            _exposureCount = values.Count;
                            if (values.Count > 0)
                                _exposure1 = values[0];
                            if (values.Count > 1)
                                _exposure2 = values[1];
                            if (values.Count > 2)
                                _exposure3 = values[2];
                            if (values.Count > 3)
                                _exposure4 = values[3];
                            if (values.Count > 4)
                                _exposure5 = values[4];
                        }
                        break;
                    case GoSDK_Constants.GoExposureMode_Dynamic:
                        if (null != values && values.Count == 2)
                        {
                            _exposureMode = e.Mode;
                            _dynamicExposureLimits[0] = values[0];
                            _dynamicExposureLimits[1] = values[1];
                        }
                        break;
                }
                if (null != ExposureChanged)
                {
                    SendExposureChanged = true;
                    timerStartActions.Enabled = true;
                }
                SetGui();
            }
        }

        #endregion // ON UPDATE

        #region ACTION

        /// <summary>
        /// Draws the initial empty state. Then it subscribes to the handler's state, sensor, job,
        /// family and exposure notifications, and wires the three action delegates to the handler's
        /// receive methods. Dispose in the designer file removes exactly these subscriptions, so
        /// any new one added here needs a matching removal there.
        /// </summary>
        private void Init()
        {
            SetGui();
            _messageHandler.SensorStateIsChanged_Send += new MessageHandler.SensorState_EventHandler(NotifySensorStateChanged);
            _messageHandler.SelectedSensorIsChanged_Send += new MessageHandler.ChangeSelectedSensor_EventHandler(NotifySensorChanged);
            _messageHandler.CurrentJobIsChanged_Send += new MessageHandler.ChangeCurrentJob_EventHandler(NotifyJobChanged);

            _messageHandler.AnswerRequestSensorType_Send += new MessageHandler.RequestSensorParam_EventHandler(NotifyGetSensorFamily);
            _messageHandler.GetSensorExposure_Send += new MessageHandler.SensorExposure_EventHandler(NotifyGetSensorExposure);

            actionRequestSensorFamily += new MessageHandler.RequestSensorParam_EventHandler(_messageHandler.OnRequestSensorType_Receive);
            actionRequestExposure += new MessageHandler.RequestSensorParam_EventHandler(_messageHandler.OnRequestSensorExposure_Receive);
            actionSetExposure += new MessageHandler.SensorExposure_EventHandler(_messageHandler.OnSetSensorExposure_Receive);
        }

        /// <summary>
        /// Runs deferred work once each time the timer is switched on. The timer is switched off
        /// first, so every tick is one-shot, and a flag must enable it again. The order is fixed:
        /// the pending ExposureChanged event, then the family request, then the exposure request,
        /// then a pending set. Each flag is cleared before its action runs.
        /// </summary>
        private void timerStartActions_Tick(object sender, EventArgs e)
        {
            timerStartActions.Enabled = false;
            if (SendExposureChanged && null != ExposureChanged)
            {
                SendExposureChanged = false;
                // Dynamic mode reports the limit list. Otherwise a list is built from the active
                // steps: Single gives just _exposure1, and Multiple with count 3 gives _exposure1,
                // _exposure2 and _exposure3. An empty list raises nothing.
                if(_exposureMode == GoSDK_Constants.GoExposureMode_Dynamic)
                    ExposureChanged(this, new MyExposureSettings_EventArgs(_exposureMode, _exposureMin, _exposureMax, _dynamicExposureLimits));
                else
                {
                    List<double> newValues = new List<double>();
                    if(_exposureMode == GoSDK_Constants.GoExposureMode_Single)
                        newValues.Add(_exposure1);
                    else
                    {
                        if (_exposureCount > 0)
                            newValues.Add(_exposure1);
                        if (_exposureCount > 1)
                            newValues.Add(_exposure2);
                        if (_exposureCount > 2)
                            newValues.Add(_exposure3);
                        if (_exposureCount > 3)
                            newValues.Add(_exposure4);
                        if (_exposureCount > 4)
                            newValues.Add(_exposure5);
                    }
                    if(newValues.Count > 0)
                        ExposureChanged(this, new MyExposureSettings_EventArgs(_exposureMode, _exposureMin, _exposureMax, newValues));
                }
            }
            // Requests carry the serial current at tick time, so after a sensor change between
            // queuing and tick they go out for the newer sensor.
            if (startActionRequestSensorFamily)
            {
                startActionRequestSensorFamily = false;
                if (null != actionRequestSensorFamily)
                    actionRequestSensorFamily(this, new SensorParams_EventArgs(_lastSerial, Types.SensorParamRequestMessage_What.SensorGroup));
            }
            if (startActionRequestExposure)
            {
                startActionRequestExposure = false;
                if (null != actionRequestExposure)
                    actionRequestExposure(this, new SensorParams_EventArgs(_lastSerial, Types.SensorParamRequestMessage_What.Exposure));
            }
            // Builds the same payload as the ExposureChanged branch, but sends it to the handler's
            // set-exposure receiver.
            if (startActionSetExposure)
            {
                startActionSetExposure = false;
                if (null != actionSetExposure)
                {
                    if(_exposureMode == GoSDK_Constants.GoExposureMode_Dynamic)
                        actionSetExposure(this, new SensorExposure_EventArgs(_lastSerial, _exposureMode, _dynamicExposureLimits));
                    else
                    {
                        List<double> newValues = new List<double>();
                        if (_exposureMode == GoSDK_Constants.GoExposureMode_Single)
                            newValues.Add(_exposure1);
                        else
                        {
                            if (_exposureCount > 0)
                                newValues.Add(_exposure1);
                            if (_exposureCount > 1)
                                newValues.Add(_exposure2);
                            if (_exposureCount > 2)
                                newValues.Add(_exposure3);
                            if (_exposureCount > 3)
                                newValues.Add(_exposure4);
                            if (_exposureCount > 4)
                                newValues.Add(_exposure5);
                        }
                        if (newValues.Count > 0)
                            actionSetExposure(this, new SensorExposure_EventArgs(_lastSerial, _exposureMode, newValues));
                    }
                }
            }
        }

        /// <summary>
        /// Turns the user's mode choice into _exposureMode, using the per-family index mapping that
        /// SetGui builds, and seeds values where the new mode needs them. It then rebuilds the
        /// control and, if the result is complete, locks the control and sends the new setting at
        /// once. SetGui detaches this handler while it sets SelectedIndex, so programmatic
        /// selection changes do not reach it.
        /// </summary>
        private void comboBoxMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The previous mode decides whether Multiple needs a seeded first value.
            int exposureModeBefore = _exposureMode;
            switch (_sensorFamily)
            {
                case GoSDK_Constants.GoSensorFamily_Recognition:
                    if (comboBoxMode.SelectedIndex == 0)
                    {
                        _exposureMode = GoSDK_Constants.GoExposureMode_Single;
                        _exposureCount = 1;
                        // A first value below min, such as a -1 left from a dynamic setup, is
                        // replaced by a point 10% into the range. Example: min 10 and max 110 give
                        // 10 + 0.1 * 100 = 20.
                        if(_exposure1 < _exposureMin)
                            _exposure1 = _exposureMin + 0.1*(_exposureMax - _exposureMin);
                    }
                    else if(comboBoxMode.SelectedIndex == 1)
                    {
                        // Switching to Dynamic keeps the stored limits; if they are unknown, the
                        // completeness check below fails and nothing is sent.
                        _exposureMode = GoSDK_Constants.GoExposureMode_Dynamic;
                    }
                    break;
                case GoSDK_Constants.GoSensorFamily_Measurement:
                    if (comboBoxMode.SelectedIndex == 0)
                    {
                        _exposureMode = GoSDK_Constants.GoExposureMode_Single;
                        if (_exposure1 < _exposureMin)
                            _exposure1 = _exposureMin + 0.1 * (_exposureMax - _exposureMin);
                        _exposureCount = 1;
                    }
                    else if (comboBoxMode.SelectedIndex == 1)
                    {
                        _exposureMode = GoSDK_Constants.GoExposureMode_Multiple;
                        // Coming from Dynamic, an out-of-range first value is seeded the same way;
                        // coming from Single, the existing _exposure1 becomes step 1. Either way
                        // the step list restarts with one step.
                        if(exposureModeBefore == GoSDK_Constants.GoExposureMode_Dynamic && _exposure1 < _exposureMin)
                            _exposure1 = _exposureMin + 0.1 * (_exposureMax - _exposureMin);
                        _exposureCount = 1;
                    }
                    else if (comboBoxMode.SelectedIndex == 2)
                    {
                        _exposureMode = GoSDK_Constants.GoExposureMode_Dynamic;
                    }
                    break;
                case GoSDK_Constants.GoSensorFamily_Line:
                    // The line family seeds no values, and choosing Multiple keeps the current
                    // count.
                    if (comboBoxMode.SelectedIndex == 0)
                    {
                        _exposureMode = GoSDK_Constants.GoExposureMode_Single;
                        _exposureCount = 1;
                    }
                    else if (comboBoxMode.SelectedIndex == 1)
                    {
                        _exposureMode = GoSDK_Constants.GoExposureMode_Multiple;
                    }
                    break;
            }
            // SetGui runs before the check, so the display matches the new mode even when the
            // setting is not yet complete enough to send.
            SetGui();
            if (IsExposureInitComplete())
            {
                // The control stays disabled until SetGui runs again, which
                // NotifyGetSensorExposure does when the sensor answers with its exposure.
                Enabled = false;
                if (null != actionSetExposure)
                {
                    // The payload matches the timer's: the limit list for Dynamic, otherwise the
                    // active step values.
                    if (_exposureMode == GoSDK_Constants.GoExposureMode_Dynamic)
                        actionSetExposure(this, new SensorExposure_EventArgs(_lastSerial, _exposureMode, _dynamicExposureLimits));
                    else
                    {
                        List<double> newValues = new List<double>();
                        if (_exposureMode == GoSDK_Constants.GoExposureMode_Single)
                            newValues.Add(_exposure1);
                        else
                        {
                            if (_exposureCount > 0)
                                newValues.Add(_exposure1);
                            if (_exposureCount > 1)
                                newValues.Add(_exposure2);
                            if (_exposureCount > 2)
                                newValues.Add(_exposure3);
                            if (_exposureCount > 3)
                                newValues.Add(_exposure4);
                            if (_exposureCount > 4)
                                newValues.Add(_exposure5);
                        }
                        if (newValues.Count > 0)
                            actionSetExposure(this, new SensorExposure_EventArgs(_lastSerial, _exposureMode, newValues));
                    }
                }
            }
        }

        /// <summary>
        /// Shows the value of the step the user selected in the shared value box. The index is
        /// clamped to 0..count-1, so Value 4 with three steps shows _exposure3. With a count of 0
        /// the clamp yields -1, no case matches, and the text is left alone. KeyUp is detached
        /// while the text is replaced and reattached afterwards.
        /// </summary>
        private void numericUpDownStep_ValueChanged(object sender, EventArgs e)
        {
            textBoxStepValueDynamicMin.KeyUp -= Label_OnKeyUp;
            int iCurrent = (int)(this.numericUpDownStep.Value) - 1;
            if (iCurrent < 0) iCurrent = 0;
            if (iCurrent >= _exposureCount) iCurrent = _exposureCount - 1;
            switch (iCurrent)
            {
                case 0:
                    textBoxStepValueDynamicMin.Text = _exposure1.ToString("F1");
                    break;
                case 1:
                    textBoxStepValueDynamicMin.Text = _exposure2.ToString("F1");
                    break;
                case 2:
                    textBoxStepValueDynamicMin.Text = _exposure3.ToString("F1");
                    break;
                case 3:
                    textBoxStepValueDynamicMin.Text = _exposure4.ToString("F1");
                    break;
                case 4:
                    textBoxStepValueDynamicMin.Text = _exposure5.ToString("F1");
                    break;
            }
            textBoxStepValueDynamicMin.KeyUp += Label_OnKeyUp;
        }

        /// <summary>
        /// Return commits the text the same way as leaving the box; the original sender is passed
        /// on so Label_OnLeave knows which box to read.
        /// </summary>
        private void Label_OnKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                Label_OnLeave(sender, new EventArgs());
            }
        }

        /// <summary>
        /// Commits the text of whichever value box raised the event. For the first box, the family
        /// and mode decide whether it holds the single value, the selected step or the dynamic
        /// lower limit. The second box is always the dynamic upper limit. A parsed value is clamped
        /// into min..max. If it equals the stored value, nothing happens; otherwise it is stored
        /// and, if the whole setting is then complete, sent through actionSetExposure.
        /// </summary>
        private void Label_OnLeave(object sender, EventArgs e)
        {
            // If no branch matches, such as a first-box edit in an unknown mode, nothing is stored
            // and sendChanged stays false.
            double before = -1;
            bool sendChanged = false;

            if (sender == textBoxStepValueDynamicMin)
            {
                switch (_sensorFamily)
                {
                    case GoSDK_Constants.GoSensorFamily_Recognition:
                        if (_exposureMode == GoSDK_Constants.GoExposureMode_Single)
                        {
                            before = _exposure1;
                            double valueChanged;
                            // If ToolFunc.StringToDouble reports failure, the box is reset to the
                            // stored value in one-decimal form, and the method returns without
                            // storing or sending.
                            if (!ToolFunc.StringToDouble(textBoxStepValueDynamicMin.Text, out valueChanged))
                            {
                                textBoxStepValueDynamicMin.Text = before.ToString("F1");
                                return;
                            }
                            // Clamping example with a range of 10 to 110: 5 becomes 10, 150
                            // becomes 110, and 42.5 stays as it is.
                            if (valueChanged < _exposureMin)
                                valueChanged = _exposureMin;
                            else if (valueChanged > _exposureMax)
                                valueChanged = _exposureMax;
                            // An unchanged value returns early, so moving the focus without
                            // editing sends nothing.
                            if (valueChanged == before)
                                return;
                            _exposure1 = valueChanged;
                            sendChanged = true;
                        }
                        else if (_exposureMode == GoSDK_Constants.GoExposureMode_Dynamic)
                        {
                            // In Dynamic mode the first box edits the lower limit, index 0.
                            before = _dynamicExposureLimits[0];
                            double valueChanged;
                            if (!ToolFunc.StringToDouble(textBoxStepValueDynamicMin.Text, out valueChanged))
                            {
                                textBoxStepValueDynamicMin.Text = before.ToString("F1");
                                return;
                            }
                            if (valueChanged < _exposureMin)
                                valueChanged = _exposureMin;
                            else if (valueChanged > _exposureMax)
                                valueChanged = _exposureMax;
                            if (valueChanged == before)
                                return;
                            _dynamicExposureLimits[0] = valueChanged;
                            sendChanged = true;
                        }
                        break;
                    case GoSDK_Constants.GoSensorFamily_Measurement:
                        if (_exposureMode == GoSDK_Constants.GoExposureMode_Single)
                        {
                            before = _exposure1;
                            double valueChanged;
                            if (!ToolFunc.StringToDouble(textBoxStepValueDynamicMin.Text, out valueChanged))
                            {
                                textBoxStepValueDynamicMin.Text = before.ToString("F1");
                                return;
                            }
                            if (valueChanged < _exposureMin)
                                valueChanged = _exposureMin;
                            else if (valueChanged > _exposureMax)
                                valueChanged = _exposureMax;
                            if (valueChanged == before)
                                return;
                            _exposure1 = valueChanged;
                            sendChanged = true;
                        }
                        else if (_exposureMode == GoSDK_Constants.GoExposureMode_Multiple)
                        {
                            // Same clamp of the 1-based spinner value as
                            // numericUpDownStep_ValueChanged, so the edit lands on the step being
                            // shown.
                            int iCurrent = (int)(numericUpDownStep.Value) - 1;
                            if (iCurrent < 0) iCurrent = 0;
                            if (iCurrent >= _exposureCount) iCurrent = _exposureCount - 1;
                            if (iCurrent == 0)
                                before = _exposure1;
                            else if (iCurrent == 1)
                                before = _exposure2;
                            else if (iCurrent == 2)
                                before = _exposure3;
                            else if (iCurrent == 3)
                                before = _exposure4;
                            else if (iCurrent == 4)
                                before = _exposure5;

                            double valueChanged;
                            if (!ToolFunc.StringToDouble(textBoxStepValueDynamicMin.Text, out valueChanged))
                            {
                                textBoxStepValueDynamicMin.Text = before.ToString("F1");
                                return;
                            }
                            if (valueChanged < _exposureMin)
                                valueChanged = _exposureMin;
                            else if (valueChanged > _exposureMax)
                                valueChanged = _exposureMax;
                            if (valueChanged == before)
                                return;
                            // Stores into the field for the selected step; steps past the count
                            // are never written here.
                            if (iCurrent == 0)
                                _exposure1 = valueChanged;
                            else if (iCurrent == 1)
                                _exposure2 = valueChanged;
                            else if (iCurrent == 2)
                                _exposure3 = valueChanged;
                            else if (iCurrent == 3)
                                _exposure4 = valueChanged;
                            else if (iCurrent == 4)
                                _exposure5 = valueChanged;

                            sendChanged = true;
                        }
                        else if (_exposureMode == GoSDK_Constants.GoExposureMode_Dynamic)
                        {
                            before = _dynamicExposureLimits[0];
                            double valueChanged;
                            if (!ToolFunc.StringToDouble(textBoxStepValueDynamicMin.Text, out valueChanged))
                            {
                                textBoxStepValueDynamicMin.Text = before.ToString("F1");
                                return;
                            }
                            if (valueChanged < _exposureMin)
                                valueChanged = _exposureMin;
                            else if (valueChanged > _exposureMax)
                                valueChanged = _exposureMax;
                            if (valueChanged == before)
                                return;
                            _dynamicExposureLimits[0] = valueChanged;
                            sendChanged = true;
                        }
                        break;
                    // The line family has no Dynamic branch here, matching the modes SetGui offers
                    // it.
                    case GoSDK_Constants.GoSensorFamily_Line:
                        if (_exposureMode == GoSDK_Constants.GoExposureMode_Single)
                        {
                            before = _exposure1;
                            double valueChanged;
                            if (!ToolFunc.StringToDouble(textBoxStepValueDynamicMin.Text, out valueChanged))
                            {
                                textBoxStepValueDynamicMin.Text = before.ToString("F1");
                                return;
                            }
                            if (valueChanged < _exposureMin)
                                valueChanged = _exposureMin;
                            else if (valueChanged > _exposureMax)
                                valueChanged = _exposureMax;
                            if (valueChanged == before)
                                return;
                            _exposure1 = valueChanged;
                            sendChanged = true;
                        }
                        else if (_exposureMode == GoSDK_Constants.GoExposureMode_Multiple)
                        {
                            int iCurrent = (int)(numericUpDownStep.Value) - 1;
                            if (iCurrent < 0) iCurrent = 0;
                            if (iCurrent >= _exposureCount) iCurrent = _exposureCount - 1;
                            if (iCurrent == 0)
                                before = _exposure1;
                            else if (iCurrent == 1)
                                before = _exposure2;
                            else if (iCurrent == 2)
                                before = _exposure3;
                            else if (iCurrent == 3)
                                before = _exposure4;
                            else if (iCurrent == 4)
                                before = _exposure5;

                            double valueChanged;
                            if (!ToolFunc.StringToDouble(textBoxStepValueDynamicMin.Text, out valueChanged))
                            {
                                textBoxStepValueDynamicMin.Text = before.ToString("F1");
                                return;
                            }
                            if (valueChanged < _exposureMin)
                                valueChanged = _exposureMin;
                            else if (valueChanged > _exposureMax)
                                valueChanged = _exposureMax;
                            if (valueChanged == before)
                                return;
                            if (iCurrent == 0)
                                _exposure1 = valueChanged;
                            else if (iCurrent == 1)
                                _exposure2 = valueChanged;
                            else if (iCurrent == 2)
                                _exposure3 = valueChanged;
                            else if (iCurrent == 3)
                                _exposure4 = valueChanged;
                            else if (iCurrent == 4)
                                _exposure5 = valueChanged;

                            sendChanged = true;
                        }
                        break;
                }
            }
            // The upper-limit box is handled without checking family or mode; SetGui makes it
            // visible only in Dynamic mode.
            if (sender == textBoxDynamicMax)
            {
                before = _dynamicExposureLimits[1];
                double valueChanged;
                if (!ToolFunc.StringToDouble(textBoxDynamicMax.Text, out valueChanged))
                {
                    textBoxDynamicMax.Text = before.ToString("F1");
                    return;
                }
                if (valueChanged < _exposureMin)
                    valueChanged = _exposureMin;
                else if (valueChanged > _exposureMax)
                    valueChanged = _exposureMax;
                if (valueChanged != before)
                {
                    _dynamicExposureLimits[1] = valueChanged;
                    sendChanged = true;
                }
            }

            // A stored value is sent only if the whole setting passes IsExposureInitComplete.
            // Example: with range 10 to 110 and an upper limit of 50, typing 60 as the lower limit
            // stores 60 but fails the lower-below-upper test, so nothing is sent until the upper
            // limit is raised. This path neither checks the sensor state nor disables the control.
            if (sendChanged && IsExposureInitComplete()) {
                if (null != actionSetExposure)
                {
                    // Same payload as the other send paths: the limit list for Dynamic, otherwise
                    // the active step values.
                    if (_exposureMode == GoSDK_Constants.GoExposureMode_Dynamic)
                        actionSetExposure(this, new SensorExposure_EventArgs(_lastSerial, _exposureMode, _dynamicExposureLimits));
                    else
                    {
                        List<double> newValues = new List<double>();
                        if (_exposureMode == GoSDK_Constants.GoExposureMode_Single)
                            newValues.Add(_exposure1);
                        else
                        {
                            if (_exposureCount > 0)
                                newValues.Add(_exposure1);
                            if (_exposureCount > 1)
                                newValues.Add(_exposure2);
                            if (_exposureCount > 2)
                                newValues.Add(_exposure3);
                            if (_exposureCount > 3)
                                newValues.Add(_exposure4);
                            if (_exposureCount > 4)
                                newValues.Add(_exposure5);
                        }
                        if(newValues.Count > 0)
                            actionSetExposure(this, new SensorExposure_EventArgs(_lastSerial, _exposureMode, newValues));
                    }
               }
            }
        }

        /// <summary>
        /// Appends one step, seeded 10% into the range, for the measurement family (up to five
        /// steps) and the line family (up to three); other families are ignored. Maximum is raised
        /// before Value is set to it, so Value never exceeds Maximum. ValueChanged is attached
        /// here, so setting Value shows the new step in the box. Example: range 10 to 110, count 2
        /// becomes 3 with _exposure3 = 20 and the spinner on step 3.
        /// </summary>
        private void buttonAddStep_Click(object sender, EventArgs e)
        {
            bool stepChanged = false;
            switch (_sensorFamily)
            {
                case GoSDK_Constants.GoSensorFamily_Measurement:
                    if(_exposureCount < 5)
                    {
                        if (_exposureCount == 0)
                            _exposure1 = _exposureMin + 0.1*(_exposureMax - _exposureMin);
                        else if (_exposureCount == 1)
                            _exposure2 = _exposureMin + 0.1*(_exposureMax - _exposureMin);
                        else if (_exposureCount == 2)
                            _exposure3 = _exposureMin + 0.1*(_exposureMax - _exposureMin);
                        else if (_exposureCount == 3)
                            _exposure4 = _exposureMin + 0.1*(_exposureMax - _exposureMin);
                        else if (_exposureCount == 4)
                            _exposure5 = _exposureMin + 0.1*(_exposureMax - _exposureMin);

                        _exposureCount += 1;
                        numericUpDownStep.Maximum = _exposureCount;
                        numericUpDownStep.Value = numericUpDownStep.Maximum;
                        stepChanged = true;                    
                    }
                    break;
                case GoSDK_Constants.GoSensorFamily_Line:
                    if (_exposureCount < 3)
                    {
                        if (_exposureCount == 0)
                            _exposure1 = _exposureMin + 0.1 * (_exposureMax - _exposureMin);
                        else if (_exposureCount == 1)
                            _exposure2 = _exposureMin + 0.1 * (_exposureMax - _exposureMin);
                        else if (_exposureCount == 2)
                            _exposure3 = _exposureMin + 0.1 * (_exposureMax - _exposureMin);

                        _exposureCount += 1;
                        numericUpDownStep.Maximum = _exposureCount;
                        numericUpDownStep.Value = numericUpDownStep.Maximum;
                        stepChanged = true;
                    }
                    break;
            }

            // Sends the full step list in the current mode, one entry per step, and locks the
            // control until SetGui runs on the next answer.
            if (stepChanged && IsExposureInitComplete())
            {
                Enabled = false;
                if (null != actionSetExposure)
                {
                    List<double> newValues = new List<double>();
                    if (_exposureCount > 0)
                        newValues.Add(_exposure1);
                    if (_exposureCount > 1)
                        newValues.Add(_exposure2);
                    if (_exposureCount > 2)
                        newValues.Add(_exposure3);
                    if (_exposureCount > 3)
                        newValues.Add(_exposure4);
                    if (_exposureCount > 4)
                        newValues.Add(_exposure5);

                    if (newValues.Count > 0)
                        actionSetExposure(this, new SensorExposure_EventArgs(_lastSerial, _exposureMode, newValues));
                }
            }
        }

        /// <summary>
        /// Drops the last step, never the selected one. Values are not shifted, so removing from
        /// steps 10, 20 and 30 leaves 10 and 20 whichever step is shown. At least one step always
        /// remains.
        /// </summary>
        private void buttonRemoveStep_Click(object sender, EventArgs e)
        {
            bool stepChanged = false;
            switch (_sensorFamily)
            {
                case GoSDK_Constants.GoSensorFamily_Measurement:
                case GoSDK_Constants.GoSensorFamily_Line:
                    if (_exposureCount > 1)
                    {
                        // If the spinner shows the last step, it moves down one and Maximum is
                        // lowered with it; otherwise Maximum is lowered the next time SetGui runs.
                        if (numericUpDownStep.Value >= _exposureCount)
                        {
                            // Value is lowered before Maximum, so it stays within range; the
                            // change also shows the new last step's value in the box.
                            numericUpDownStep.Value = _exposureCount - 1;
                            numericUpDownStep.Maximum = _exposureCount - 1;
                        }
                        _exposureCount -= 1;
                        stepChanged = true;
                    }
                    break;
            }

            // Sends the shortened list; for example, three steps become _exposure1 and _exposure2,
            // and _exposure3 keeps its value in the field but is no longer sent.
            if (stepChanged && IsExposureInitComplete())
            {
                Enabled = false;
                if (null != actionSetExposure)
                {
                    List<double> newValues = new List<double>();
                    if (_exposureCount > 0)
                        newValues.Add(_exposure1);
                    if (_exposureCount > 1)
                        newValues.Add(_exposure2);
                    if (_exposureCount > 2)
                        newValues.Add(_exposure3);
                    if (_exposureCount > 3)
                        newValues.Add(_exposure4);
                    if (_exposureCount > 4)
                        newValues.Add(_exposure5);

                    if (newValues.Count > 0)
                        actionSetExposure(this, new SensorExposure_EventArgs(_lastSerial, _exposureMode, newValues));
                }
            }
        }

        #endregion // ACTION
    }
}
