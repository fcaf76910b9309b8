/*
 * Shows either the latest frame index or the latest result of one measurement, fed by the shared
 * MessageHandler singleton. The constructor subscribes OnNewLastValues to its SendLastValues_Send
 * event, and Dispose removes the handler again. Each event is handled on the UI thread, through
 * BeginInvoke when it arrives from elsewhere. The handler stores the frame index, and in
 * measurement mode it looks up MeasID in the event's ID list and copies the value, decision code
 * and decision found at that position. The stored state drives the value text and the optional
 * green or red color, and GetLastMeasurmentValue returns it under _syncLock.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GoHMI
{
    public partial class Label_ShowLastValue : UserControl
    {
        #region defines
        /// <summary>
        /// Decision codes as read from the event data. -1 is also set when the ID is missing from
        /// an update, 0 marks a usable value, and 1 and 2 name invalid results; any other code is
        /// shown as "no value".
        /// </summary>
        private const int DecisionCode_NoValue = -1;
        private const int DecisionCode_OK = 0;
        private const int DecisionCode_InvalidValue = 1;
        private const int DecisionCode_InvalidAnchor = 2;

        /// <summary>
        /// Decision values: the value is colored green only when DecisionPass comes together with
        /// DecisionCode_OK.
        /// </summary>
        private const int DecisionFail = 0;
        private const int DecisionPass = 1;
        #endregion


        #region member variables
        /// <summary>
        /// Shared event source; keeping this reference lets Dispose unsubscribe from the same
        /// instance.
        /// </summary>
        private MessageHandler _messageHandler = MessageHandler.Instance;

        /// <summary>
        /// Guards the stored frame index and measurement state between the UI thread and readers
        /// such as GetLastMeasurmentValue.
        /// </summary>
        private object _syncLock = new object();  // for Lock

        private Types.LabelType _labelType;



        private int _measID = -1;

        /// <summary>
        /// -1 until the first update arrives; every event updates it, whatever the label type.
        /// </summary>
        private long _lastFrameIndex = -1;

        private double _lastMeasValue = double.NaN;
        /// <summary>
        /// Starts as DecisionCode_NoValue, so before any update the value counts as missing and
        /// coloring shows red.
        /// </summary>
        private int _lastDecisionCode = -1;
        private int _lastDecision = DecisionFail;   // 0: fail, 1: pass


        private bool _useLimitsForColoringValue;

        private int _labelWidth = 109;
        private bool _showOnlyValue;
        #endregion

        #region properties

        [Description("What is shown")]
        [Category("Data")]
        public Types.LabelType Type
        {
            get
            {
                return _labelType;
            }
            set
            {
                // Changing mode blanks the value text but keeps the stored frame index and
                // measurement.
                if (_labelType != value)
                {
                    labelValue.Text = "--------";
                }
                _labelType = value;
                // Frame index mode forces the neutral color because a frame index has no pass or
                // fail; measurement mode keeps the current color until the next update sets it.
                // Both cases overwrite text set through LabelDescription.
                switch (_labelType)
                {
                    case Types.LabelType.lt_FrameIndex:
                        labelName.Text = "Frame index:";
                        labelValue.ForeColor = SystemColors.ControlText;
                        break;
                    case Types.LabelType.lt_Measurement:
                        labelName.Text = "Measurement-ID " + _measID.ToString()+ ":";
                        break;
                }
                
            }
        }

        [Description("Measurement-ID")]
        [Category("Data")]
        public int MeasID
        {
            get
            {
                return _measID;
            }
            set
            {
                // In frame index mode the ID is only stored. Caption and state change only in
                // measurement mode, where a new ID also drops the old result, e.g. switching from
                // 3 to 7 shows "--------" until an update containing 7 arrives.
                bool newID = (_measID != value);
                _measID = value;
                if(_labelType == Types.LabelType.lt_Measurement)
                {
                    labelName.Text = "Measurement-ID " + _measID.ToString() + ":"; if (newID)
                    {
                        _lastMeasValue = double.NaN;
                        _lastDecisionCode = -1;
                        _lastDecision = DecisionFail;
                        labelValue.Text = "--------";
                    }
                }
            }
        }

        public long LastFrameIndex
        {
            get
            {
                // Read under the lock because event updates write this field on the UI thread.
                if (_syncLock != null)
                {
                    lock (_syncLock)
                    {
                        return _lastFrameIndex;
                    }
                }
                else
                {
                    return _lastFrameIndex;
                }
            }

        }

        /// <summary>
        /// Read without the lock; GetLastMeasurmentValue returns this value together with the code,
        /// decision and frame index under one lock.
        /// </summary>
        public double LastMeasValue
        {
            get
            {
                return _lastMeasValue;
            }
        }

        public int LastDecisionCode
        {
            get
            {
                return _lastDecisionCode;
            }
        }

        public int LastDecision
        {
            get
            {
                return _lastDecision;
            }
        }

        [Description("true - green font on pass, otherwise red font \r\n"
            + " false - color is always the WindowText or from the UserFont ")]
        [Category("Data")]
        public bool UseLimitsForColoringValue
        {
            get
            {
                return _useLimitsForColoringValue;
            }
            set
            {
                _useLimitsForColoringValue = value;

                // Recolors at once from the stored result: green only for code OK with a pass, red
                // otherwise, including before any update, when the code is still -1.
                if (_useLimitsForColoringValue)
                {
                    if (_lastDecisionCode == DecisionCode_OK && _lastDecision == DecisionPass)
                    {
                        this.labelValue.ForeColor = Color.Green;
                    }
                    else
                    {
                        this.labelValue.ForeColor = Color.Red;
                    }
                }
                else
                {
                    this.labelValue.ForeColor = SystemColors.ControlText;
                }

            }
        }

        [Description("the width of the label (if it is shown)")]
        [Category("Data")]
        public int LabelWidth
        {
            get
            {
                return _labelWidth;
            }
            set
            {
                _labelWidth = value;
                // While the name is hidden the width is only stored, and ShowOnlyValue applies it
                // when turned off.
                if (!_showOnlyValue)
                {
                    this.panelName.Width = _labelWidth;
                }
            }
        }

        [Description("show only the value or show description and value")]
        [Category("Data")]
        public bool ShowOnlyValue
        {
            get
            {
                return _showOnlyValue;
            }
            set
            {
                _showOnlyValue = value;
                if (_showOnlyValue)
                {
                    // Width 0 hides the name panel, and the fill-docked value panel takes the
                    // freed space.
                    panelName.Width = 0;
                }
                else
                {
                    panelName.Width = _labelWidth;
                }
            }
        }

        [Description("text for description")]
        [Category("Data")]
        public string LabelDescription
        {
            get
            {
                return labelName.Text;
            }
            set
            {
                labelName.Text = value;
            }
        }

        [Description("Font for description and value")]
        [Category("Data")]
        public Font UsedFont {
            get
            {
                return labelName.Font;
            }
            set
            {
                // A null font is ignored, and both labels keep their current font.
                if(value != null)
                {
                    labelName.Font = value;
                    labelValue.Font = value;
                }
            }
        }
        #endregion


        #region constructors

        public Label_ShowLastValue()
        {
            InitializeComponent();
            // Starts LabelWidth from the designer's panel width; Init runs after
            // InitializeComponent because the handler it subscribes writes to labelValue.
            _labelWidth = this.panelName.Width;
            Init();
        }
        #endregion


        #region member functions
        private void Init()
        {
            // Paired with the removal of the same handler in Dispose.
            _messageHandler.SendLastValues_Send += new MessageHandler.SensorLastValues_EventHandler(OnNewLastValues);
        }

        private void OnNewLastValues(object sender, MessageHandler_Data.LastValue_EventArgs data)
        {
            // The event can be raised on a non-UI thread; the update is then queued with
            // BeginInvoke, and this call returns without waiting for it.
            if (this.InvokeRequired)
            {
                BeginInvoke(new Action(() =>
                {
                    lock (_syncLock)
                    {
                        _lastFrameIndex = data.LastFrameIndex;
                        switch (_labelType)
                        {
                            case Types.LabelType.lt_FrameIndex:
                                {
                                    this.labelValue.Text = _lastFrameIndex.ToString();
                                    break;
                                }
                            case Types.LabelType.lt_Measurement:
                                {
                                    
                                    // MeasIDs, LastValues, LastDecisionCodes and LastDecisions are
                                    // read as parallel lists, where the ID's position selects the
                                    // entry in the other three, e.g. MeasIDs {3, 7} with MeasID 7
                                    // gives index 1.
                                    int index = data.MeasIDs.IndexOf(_measID);
                                    // The ID is absent from this update, so the result is marked
                                    // missing and the placeholder is shown; the color is left as
                                    // it was.
                                    if(index<0)
                                    {
                                        _lastMeasValue = double.NaN;
                                        _lastDecisionCode = DecisionCode_NoValue;
                                        _lastDecision = DecisionFail;
                                        labelValue.Text = "--------";
                                        break;
                                    }
                                    _lastMeasValue = data.LastValues[index];
                                    _lastDecisionCode = data.LastDecisionCodes[index];
                                    _lastDecision = data.LastDecisions[index];
                                    // With coloring on, only code OK with a pass is green and
                                    // everything else is red; with coloring off the neutral color
                                    // is restored.
                                    if (_useLimitsForColoringValue)
                                    {
                                        if (_lastDecisionCode == DecisionCode_OK && _lastDecision == DecisionPass)
                                        {
                                            this.labelValue.ForeColor = Color.Green;
                                        }
                                        else
                                        {
                                            this.labelValue.ForeColor = Color.Red;
                                        }
                                    }
                                    else
                                    {
                                        this.labelValue.ForeColor = SystemColors.ControlText;
                                    }
                                    // The text follows the decision code: 0 shows the value with
                                    // three decimals, e.g. 0.12345 as "0.123", 1 and 2 show their
                                    // messages, and any other code shows "no value".
                                    if (_lastDecisionCode == DecisionCode_OK)
                                    {
                                        labelValue.Text = _lastMeasValue.ToString("F3");
                                    }
                                    else if (_lastDecisionCode == DecisionCode_InvalidValue)
                                    {
                                        labelValue.Text = "Invalid value";
                                    }
                                    else if (_lastDecisionCode == DecisionCode_InvalidAnchor)
                                    {
                                        labelValue.Text = "Invalid anchor";
                                    }
                                    else
                                    {
                                        labelValue.Text = "no value";
                                    }

                                    break;
                                }
                        }
                    }
                }));
                return;
            }



            // Already on the UI thread: the same update runs directly.
            lock (_syncLock)
            {
                _lastFrameIndex = data.LastFrameIndex;
                switch(_labelType)
                {
                    case Types.LabelType.lt_FrameIndex:
                        {
                            this.labelValue.Text = _lastFrameIndex.ToString();
                            break;
                        }
                    case Types.LabelType.lt_Measurement:
                        {
                            int index = data.MeasIDs.IndexOf(_measID);
                            if (index < 0)
                            {
                                _lastMeasValue = double.NaN;
                                _lastDecisionCode = DecisionCode_NoValue;
                                _lastDecision = DecisionFail;
                                labelValue.Text = "--------";
                                break;
                            }

                            _lastMeasValue = data.LastValues[index];
                            _lastDecisionCode = data.LastDecisionCodes[index];
                            _lastDecision = data.LastDecisions[index];
                            if (_useLimitsForColoringValue)
                            {
                                if (_lastDecisionCode == DecisionCode_OK && _lastDecision == DecisionPass)
                                {
                                    this.labelValue.ForeColor = Color.Green;
                                }
                                else
                                {
                                    this.labelValue.ForeColor = Color.Red;
                                }
                            }
                            else
                            {
                                this.labelValue.ForeColor = SystemColors.ControlText;
                            }
                            if(_lastDecisionCode == DecisionCode_OK)
                            {
                                labelValue.Text = _lastMeasValue.ToString("F3");
                            }
                            else if(_lastDecisionCode == DecisionCode_InvalidValue)
                            {
                                labelValue.Text = "Invalid value";
                            }
                            else if(_lastDecisionCode == DecisionCode_InvalidAnchor)
                            {
                                labelValue.Text = "Invalid anchor";
                            }
                            else
                            {
                                labelValue.Text = "no value";
                            }
                           
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// In frame index mode it returns false with the default outputs -1, NaN, -1 and
        /// DecisionFail. Otherwise it copies the stored measurement and frame index under one lock
        /// and returns true; before any update these are the same defaults. It does not marshal to
        /// the UI thread.
        /// </summary>
        public bool GetLastMeasurmentValue(out long lastFrameIndex, out double lastMeasurementValue, out int lastDecisionCode, out int lastDecision)
        {
            lastFrameIndex = -1;
            lastMeasurementValue = double.NaN;
            lastDecisionCode = -1;
            lastDecision = DecisionFail;
            // _syncLock is assigned at construction, so the locked branch is the one taken; the
            // other branch repeats the same steps without locking.
            if (_syncLock != null)
            {
                lock (_syncLock)
                {
                    if (_labelType == Types.LabelType.lt_FrameIndex)
                    {
                        return false;
                    }

                    lastFrameIndex = _lastFrameIndex;
                    lastMeasurementValue = _lastMeasValue;
                    lastDecisionCode = _lastDecisionCode;
                    lastDecision = _lastDecision;
                    return true;
                }
            }
            else
            {
                if(_labelType == Types.LabelType.lt_FrameIndex)
                {
                    return false;
                }
                
                lastFrameIndex = _lastFrameIndex;

                lastMeasurementValue = _lastMeasValue;
                lastDecisionCode = _lastDecisionCode;
                lastDecision = _lastDecision;
                return true;
            }
        }

        #endregion


    }
}
