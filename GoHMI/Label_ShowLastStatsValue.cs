/*
 * Shows one statistic as a name label beside a value label. StatType chooses the caption wording
 * and the number format, and MeasID supplies the ID shown in the caption. Values come in through
 * SetNewValue, which can be called from any thread. Off the UI thread it queues the update with
 * BeginInvoke; otherwise it applies it directly. Both paths store the number in _lastValue and
 * write the text under _syncLock. GetLastValue and LastValue read that number back, with NaN
 * meaning no value, and Reset returns the control to the dashed placeholder.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace GoHMI
{
    public partial class Label_ShowLastStatsValue : UserControl
    {
        #region defines

        #endregion


        #region member variables

        /// <summary>
        /// Guards _lastValue and the value text between the UI thread and callers of LastValue and
        /// GetLastValue; it is created with the control and not reassigned in this class.
        /// </summary>
        private object _syncLock = new object();  // for Lock

        /// <summary>
        /// Chooses the caption wording in the setters and the number format in SetNewValue; it
        /// holds the enum's default value until StatType is set.
        /// </summary>
        private Types.StatsLabelType _labelType;


        /// <summary>
        /// Measurement ID written into most captions; it is -1 until MeasID is set, so a caption
        /// built before that reads e.g. "Average Meas-ID -1:".
        /// </summary>
        private int _measID = -1;
        /// <summary>
        /// Last value shown; NaN means no value, and GetLastValue reports valueExists false for it.
        /// </summary>
        private double _lastValue = double.NaN;

        /// <summary>
        /// Width of the name panel while it is visible; the constructor replaces the 109 here with
        /// the designer's panel width of 134.
        /// </summary>
        private int _labelWidth = 109;
        /// <summary>
        /// When true the name panel is collapsed to width 0, and the fill-docked value panel takes
        /// the whole control.
        /// </summary>
        private bool _showOnlyValue;
        #endregion

        #region properties

        [Description("What should be shown")]
        [Category("Data")]
        public Types.StatsLabelType StatType
        {
            get
            {
                return _labelType;
            }
            set
            {
                // Only a real change of statistic clears the shown value, because a number
                // formatted for the old statistic would not match the new caption; setting the
                // same type again only rebuilds the caption.
                if (_labelType != value)
                {
                    labelValue.Text = "--------";
                    _lastValue = double.NaN;
                }
                _labelType = value;
                // Rebuilds the caption from the type and the current _measID, which overwrites any
                // text set through LabelDescription; each case also resets the value color to
                // ControlText. A value outside these cases leaves caption and color as they are.
                switch (_labelType)
                {
                    case Types.StatsLabelType.slt_Average:
                        labelName.Text = "Average Meas-ID " + _measID.ToString() + ":";
                        labelValue.ForeColor = SystemColors.ControlText;
                        break;
                    case Types.StatsLabelType.slt_Minimum:
                        labelName.Text = "Minimum Meas-ID " + _measID.ToString() + ":";
                        labelValue.ForeColor = SystemColors.ControlText;

                        break;
                    case Types.StatsLabelType.slt_Maximum:
                        labelName.Text = "Maximum Meas-ID " + _measID.ToString() + ":";
                        labelValue.ForeColor = SystemColors.ControlText;

                        break;
                    case Types.StatsLabelType.slt_Range:
                        labelName.Text = "Range Meas-ID " + _measID.ToString() + ":";
                        labelValue.ForeColor = SystemColors.ControlText;

                        break;
                    case Types.StatsLabelType.slt_StdDev:
                        labelName.Text = "Std Dev Meas-ID " + _measID.ToString() + ":";
                        labelValue.ForeColor = SystemColors.ControlText;

                        break;
                    // The total count is not tied to one measurement, so its caption leaves out
                    // the ID.
                    case Types.StatsLabelType.slt_TotalCount:
                        labelName.Text = "Total value count:";
                        labelValue.ForeColor = SystemColors.ControlText;

                        break;
                    case Types.StatsLabelType.slt_PassCount:
                        labelName.Text = "Pass count Meas-ID " + _measID.ToString() + ":";
                        labelValue.ForeColor = SystemColors.ControlText;

                        break;
                    case Types.StatsLabelType.slt_FailCount:
                        labelName.Text = "Fail count Meas-ID " + _measID.ToString() + ":";
                        labelValue.ForeColor = SystemColors.ControlText;

                        break;
                    case Types.StatsLabelType.slt_InvalidCount:
                        labelName.Text = "Invalid count Meas-ID " + _measID.ToString() + ":";
                        labelValue.ForeColor = SystemColors.ControlText;

                        break;
                    case Types.StatsLabelType.slt_OverflowCount:
                        labelName.Text = "Overflow count Meas-ID " + _measID.ToString() + ":";
                        labelValue.ForeColor = SystemColors.ControlText;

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
                // A new ID clears the stored value, so LastValue and GetLastValue report no value
                // until the next SetNewValue; the value text is not touched here.
                if (_measID != value)
                {
                    _lastValue = double.NaN;
                }
                _measID = value;
                // Same caption rebuild as in StatType, now with the new ID, e.g. ID 3 with
                // slt_Range gives "Range Meas-ID 3:".
                switch (_labelType)
                {
                    case Types.StatsLabelType.slt_Average:
                        labelName.Text = "Average Meas-ID " + _measID.ToString() + ":";
                        labelValue.ForeColor = SystemColors.ControlText;
                        break;
                    case Types.StatsLabelType.slt_Minimum:
                        labelName.Text = "Minimum Meas-ID " + _measID.ToString() + ":";
                        labelValue.ForeColor = SystemColors.ControlText;

                        break;
                    case Types.StatsLabelType.slt_Maximum:
                        labelName.Text = "Maximum Meas-ID " + _measID.ToString() + ":";
                        labelValue.ForeColor = SystemColors.ControlText;

                        break;
                    case Types.StatsLabelType.slt_Range:
                        labelName.Text = "Range Meas-ID " + _measID.ToString() + ":";
                        labelValue.ForeColor = SystemColors.ControlText;

                        break;
                    case Types.StatsLabelType.slt_StdDev:
                        labelName.Text = "Std Dev Meas-ID " + _measID.ToString() + ":";
                        labelValue.ForeColor = SystemColors.ControlText;

                        break;
                    case Types.StatsLabelType.slt_TotalCount:
                        labelName.Text = "Total value count:";
                        labelValue.ForeColor = SystemColors.ControlText;

                        break;
                    case Types.StatsLabelType.slt_PassCount:
                        labelName.Text = "Pass count Meas-ID " + _measID.ToString() + ":";
                        labelValue.ForeColor = SystemColors.ControlText;

                        break;
                    case Types.StatsLabelType.slt_FailCount:
                        labelName.Text = "Fail count Meas-ID " + _measID.ToString() + ":";
                        labelValue.ForeColor = SystemColors.ControlText;

                        break;
                    case Types.StatsLabelType.slt_InvalidCount:
                        labelName.Text = "Invalid count Meas-ID " + _measID.ToString() + ":";
                        labelValue.ForeColor = SystemColors.ControlText;

                        break;
                    case Types.StatsLabelType.slt_OverflowCount:
                        labelName.Text = "Overflow count Meas-ID " + _measID.ToString() + ":";
                        labelValue.ForeColor = SystemColors.ControlText;

                        break;
                }
                
            }
        }

        public double LastValue
        {
            get
            {
                // _syncLock is set at construction, so the locked branch runs and returns the
                // stored value, which is NaN when nothing is shown.
                if (_syncLock != null)
                {
                    lock (_syncLock)
                    {
                        return _lastValue;
                    }
                }
                else
                {
                    return double.NaN;
                }
            }

        }

        [Description("the width of the description (if it is shown)")]
        [Category("Data")]
        public int LabelWidth
        {
            get
            {
                return _labelWidth;
            }
            set
            {
                // The width is kept even while the name is hidden, so turning ShowOnlyValue off
                // can restore it later.
                _labelWidth = value;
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
                // Width 0 hides the name panel; the value panel is docked to fill, so it grows
                // into the freed space.
                if (_showOnlyValue)
                {
                    panelName.Width = 0;
                }
                else
                {
                    panelName.Width = _labelWidth;
                }
            }
        }

        [Description("text for the description")]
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
        public Font UsedFont
        {
            get
            {
                return labelName.Font;
            }
            set
            {
                // A null font is ignored, and both labels keep their current font.
                if (value != null)
                {
                    labelName.Font = value;
                    labelValue.Font = value;
                }
            }
        }
        #endregion


        #region constructors

        public Label_ShowLastStatsValue()
        {
            InitializeComponent();
            // Takes the designer's name panel width as the starting LabelWidth, so setting
            // ShowOnlyValue false restores the designed layout.
            _labelWidth = this.panelName.Width;
        }
        #endregion


        #region member functions

        /// <summary>
        /// Shows a new statistic value, or the dashed placeholder when valueExists is false, in
        /// which case value is ignored; it may be called from any thread.
        /// </summary>
        public void SetNewValue(bool valueExists, double value)
        {
            // Controls may only be changed on the thread that created them. A call from another
            // thread queues the same work with BeginInvoke and returns at once, so a LastValue
            // read right afterward can still see the old value until the UI thread runs the
            // update.
            if (this.InvokeRequired)
            {
                BeginInvoke(new Action(() =>
                {
                    lock (_syncLock)
                    {
                        if (!valueExists)
                        {
                            _lastValue = double.NaN;
                            labelValue.Text = "--------";
                            return;
                        }
                        _lastValue = value;
                        // Measured statistics use three decimals, e.g. 12.34567 becomes "12.346";
                        // counts use none, e.g. 42 becomes "42". The current culture decides the
                        // decimal separator. A type outside these cases stores the value but
                        // leaves the text unchanged.
                        switch (_labelType)
                        {
                            case Types.StatsLabelType.slt_Average:
                            case Types.StatsLabelType.slt_Minimum:
                            case Types.StatsLabelType.slt_Maximum:
                            case Types.StatsLabelType.slt_Range:
                            case Types.StatsLabelType.slt_StdDev:
                                {
                                    labelValue.Text = _lastValue.ToString("F3");
                                    break;
                                }
                            case Types.StatsLabelType.slt_TotalCount:
                            case Types.StatsLabelType.slt_PassCount:
                            case Types.StatsLabelType.slt_FailCount:
                            case Types.StatsLabelType.slt_InvalidCount:
                            case Types.StatsLabelType.slt_OverflowCount:
                                {
                                    labelValue.Text = _lastValue.ToString("F0");
                                    break;
                                }
                        }
                    }
                }));
                return;
            }
            // Already on the UI thread: the same steps as the queued branch run directly.
            lock (_syncLock)
            {
                if (!valueExists)
                {
                    _lastValue = double.NaN;
                    labelValue.Text = "--------";
                    return;
                }
                _lastValue = value;
                switch (_labelType)
                {
                    case Types.StatsLabelType.slt_Average:
                    case Types.StatsLabelType.slt_Minimum:
                    case Types.StatsLabelType.slt_Maximum:
                    case Types.StatsLabelType.slt_Range:
                    case Types.StatsLabelType.slt_StdDev:
                        {
                            labelValue.Text = _lastValue.ToString("F3");
                            break;
                        }
                    case Types.StatsLabelType.slt_TotalCount:
                    case Types.StatsLabelType.slt_PassCount:
                    case Types.StatsLabelType.slt_FailCount:
                    case Types.StatsLabelType.slt_InvalidCount:
                    case Types.StatsLabelType.slt_OverflowCount:
                        {
                            labelValue.Text = _lastValue.ToString("F0");
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Reports the stored value with valueExists true, or false and NaN when none is stored;
        /// unlike SetNewValue, it waits for the UI thread when called from elsewhere.
        /// </summary>
        public void GetLastValue(out bool valueExists, out double lastValue)
        {
            valueExists = false;
            lastValue = double.NaN;
            // Out parameters cannot be used inside a lambda, so the result is gathered in these
            // locals and copied to the out parameters at the end.
            bool tempValueExists = valueExists;
            double tempLastValue = lastValue;
            if (this.InvokeRequired)
            {
                // Invoke blocks until the UI thread has run the delegate, so the locals are filled
                // before they are copied out below.
                Invoke(new Action(() =>
                {
                    if (_syncLock != null)
                    {
                        lock (_syncLock)
                        {
                            // NaN is the no-value marker, so only a real number sets
                            // tempValueExists; a stored NaN gives false and NaN.
                            if (!double.IsNaN(_lastValue))
                            {
                                tempValueExists = true;
                                tempLastValue = _lastValue;
                            }
                        }
                    }
                    return;
                }));
            }
            else
            {
                valueExists = false;
                lastValue = double.NaN;
                if (_syncLock != null)
                {
                    lock (_syncLock)
                    {
                        if (!double.IsNaN(_lastValue))
                        {
                            tempValueExists = true;
                            tempLastValue = _lastValue;
                        }
                    }
                }
            }
            valueExists = tempValueExists;
            lastValue = tempLastValue;
        }

        /// <summary>
        /// Clears the stored value and shows the dashed placeholder; it is marshalled like
        /// SetNewValue, so a call from another thread takes effect later on the UI thread.
        /// </summary>
        public void Reset()
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new Action(() =>
                {
                    lock (_syncLock)
                    {
                        _lastValue = double.NaN;
                        labelValue.Text = "--------";
                    }
                }));
                return;
            }

            lock (_syncLock)
            {
                _lastValue = double.NaN;
                labelValue.Text = "--------";
            }
        }

        #endregion


    }
}
