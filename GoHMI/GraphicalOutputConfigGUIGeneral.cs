/*
 * Holds a private copy of a visualizer output configuration and lets the user edit its general
 * settings. Init copies a configuration in, fills the controls and makes the main panel visible.
 * Text box Leave or Return handlers and combo box change handlers write edits back into that copy
 * and pass a ChangedWhat value to every registered handler. GetSettings copies the general part
 * back out. The Y-axis fields, the 3D panel, the fixed-range group and the fixed Z-scaling panel
 * are shown or hidden from the current values each time those values change.
 */
using System;
using System.Windows.Forms;


namespace GoHMI
{
    /// <summary>
    /// GUI for the general settings (beside the color gradients) of the Visualizer-Output (e.g. name, type, range etc.).
    /// </summary>
    public partial class GraphicalOutputConfigGUIGeneral : UserControl
    {
        //The current properties of the Visualizer-Output
        private MyVisualizerOutput.GraphicalOutputConfig _config;

        /// <summary>
        /// Returns the same instance that Init and the event handlers edit, not a copy, so a caller
        /// changing it changes what this control holds; after Dispose it returns null.
        /// </summary>
        public MyVisualizerOutput.GraphicalOutputConfig Config
        {
            get { return _config; }
        }

        #region Handling OnConfigChanged Event
        /// <summary>
        /// Multicast delegate holding all registered listeners; it is null while none are
        /// registered, which is why every notification first checks it for null.
        /// </summary>
        private GeneralChanged_EventHandler ChangedEventHandler_EventHandler;
        /// <summary>
        /// Listeners receive only which kind of setting changed and are expected to read the new
        /// values through Config or GetSettings.
        /// </summary>
        public delegate void GeneralChanged_EventHandler(Types.ChangedWhat what);
        #endregion
                

        #region Register and Unregister EventHandler
        /// <summary>
        /// Uses delegate combination, so registering the same method twice makes it run twice per
        /// change.
        /// </summary>
        public void Register_NotifyChangeHandler(GeneralChanged_EventHandler func)
        {
            this.ChangedEventHandler_EventHandler += func;
        }

        /// <summary>
        /// Removes one registration of the method; removing a method that was never registered
        /// leaves the list unchanged.
        /// </summary>
        public void Unregister_NotifyChangeHandler(GeneralChanged_EventHandler func)
        {
            this.ChangedEventHandler_EventHandler -= func;
        }
        #endregion


        /// <summary>
        /// Constructor of the GUI which is loaded with default values.
        /// </summary>
        public GraphicalOutputConfigGUIGeneral()
        {
            // Creates the controls and wires their Leave, KeyUp and SelectedIndexChanged events to
            // the handlers below; this must run before anything touches the controls.
            InitializeComponent();

            ChangedEventHandler_EventHandler = null;

            // Gives Init's AssignFrom a target, so Config is never null before Dispose even if
            // Init is never called.
            this._config = new MyVisualizerOutput.GraphicalOutputConfig();    
        }


        /// <summary>
        /// Copies the given settings to the internal settings and refreshes the GUI.
        /// </summary>
        /// <param name="setting">The values to be displayed in the GUI.</param>
        public void Init(MyVisualizerOutput.GraphicalOutputConfig setting)
        {
            // The caller's object goes only to AssignFrom and is not stored; edits made here reach
            // the caller only through GetSettings or Config.
            this._config.AssignFrom(setting);


            //show settings in GUI
            this.textBoxName.Text = this._config.Name;

            // Shown as plain text; before Init the label keeps the designer text "-1".
            this.labelSerialValue.Text = this._config.Serial.ToString();
            // An empty job name shows "Undefined", the same text the label has before Init.
            if (this._config.JobName == "")
            {
                this.labelJobValue.Text = "Undefined";
            }
            else
            {
                this.labelJobValue.Text = this._config.JobName;
            }
            

            // The fallback is written into _config itself, so the combo box shows 3D and
            // GetSettings later returns vis_3D instead of vis_Invalid.
            if (this._config.VisualizerType == Types.VisType.vis_Invalid)
            {//when the job was never started presumably
                this._config.VisualizerType = Types.VisType.vis_3D;//default
            }
            // Indices follow the designer item order: 0 is "2D", 1 is "3D". Setting SelectedIndex
            // to a different index raises SelectedIndexChanged, so OnSelectedIndexChangedComboBox
            // runs here and notifies listeners with cw_2D3D during Init. Any other type leaves the
            // previous selection.
            if (this._config.VisualizerType == Types.VisType.vis_3D)
            {
                this.comboBoxVisType.SelectedIndex = 1;
            }
            else if (this._config.VisualizerType == Types.VisType.vis_2D)
            {
                this.comboBoxVisType.SelectedIndex = 0;
            }


            // Index 0 is "Field of view of Gocator" and 1 is "Fixed range"; as above, a changed
            // index fires the handler and sends cw_LabelRangeMethod during Init.
            if (this._config.labelledFrame.RangeType == Types.LabelledFrameType.lft_Gocator)
            {
                this.comboBoxRangeType.SelectedIndex = 0;
            }
            else if (this._config.labelledFrame.RangeType == Types.LabelledFrameType.lft_Fixed)
            {
                this.comboBoxRangeType.SelectedIndex = 1;
            }

            // The min and max boxes are shown only for a fixed range.
            this.groupBoxFixedRange.Visible = (this._config.labelledFrame.RangeType == Types.LabelledFrameType.lft_Fixed
                                              );
            
            this.textBoxXMin.Text = this._config.labelledFrame.LabelledFrameFixedRangeXMin.ToString("F3");
            this.textBoxXMax.Text = this._config.labelledFrame.LabelledFrameFixedRangeXMax.ToString("F3");
            this.textBoxYMin.Text = this._config.labelledFrame.LabelledFrameFixedRangeYMin.ToString("F3");
            this.textBoxYMax.Text = this._config.labelledFrame.LabelledFrameFixedRangeYMax.ToString("F3");
            this.textBoxZMin.Text = this._config.labelledFrame.LabelledFrameFixedRangeZMin.ToString("F3");
            this.textBoxZMax.Text = this._config.labelledFrame.LabelledFrameFixedRangeZMax.ToString("F3");
            
            // A 2D visualizer has no Y range to edit, so only the X and Z rows stay visible.
            this.textBoxYMin.Visible = (this._config.VisualizerType == Types.VisType.vis_3D);
            this.textBoxYMax.Visible = (this._config.VisualizerType == Types.VisType.vis_3D);
            this.labelYAxis.Visible = (this._config.VisualizerType == Types.VisType.vis_3D);

            // Contains the Z-scaling controls, so in 2D they are hidden whatever method is stored.
            this.panel3D.Visible = (this._config.VisualizerType == Types.VisType.vis_3D);

            // Indices follow the designer item order: 0 separated per surface, 1 fixed values, 2
            // min/max over all surfaces; reordering the items requires changing this mapping and
            // the one in OnSelectedIndexChangedComboBox.
            if (this._config.labelledFrame.ZScaling3DMethod == Types.ZScalingMethod_3D.zsm_Separated)
            {
                this.comboBoxZScalingMethod.SelectedIndex = 0;
            }
            else if (this._config.labelledFrame.ZScaling3DMethod == Types.ZScalingMethod_3D.zsm_FixedScaling)
            {
                this.comboBoxZScalingMethod.SelectedIndex = 1;
            }
            else if (this._config.labelledFrame.ZScaling3DMethod == Types.ZScalingMethod_3D.zsm_MinMaxAll)
            {
                this.comboBoxZScalingMethod.SelectedIndex = 2;
            }

            // This panel sits inside panel3D, so it is on screen only when the type is 3D and the
            // method is fixed scaling.
            this.panel_ZScaling3DFixed.Visible = (this._config.labelledFrame.ZScaling3DMethod == Types.ZScalingMethod_3D.zsm_FixedScaling);
            this.textBox_ZMin.Text = this._config.labelledFrame.ZScaling3DFixed_ZMin.ToString("F3");
            this.textBox_ZMax.Text = this._config.labelledFrame.ZScaling3DFixed_ZMax.ToString("F3");

            // The designer starts panelMain hidden, so the control shows nothing until Init has
            // filled every field.
            this.panelMain.Visible = true;


        }

        //save the user settings
        /// <summary>
        /// Gets the  in the GUI set properties. 
        /// </summary>
        /// <param name="setting">Panel-VisualizerOutput which should receive the settings. If it's null, an object is created.</param>
        public void GetSettings(ref MyVisualizerOutput.GraphicalOutputConfig setting)
        {
            // Because the parameter is ref, the caller's variable receives the new object when it
            // passed null.
            if (setting == null) setting = new MyVisualizerOutput.GraphicalOutputConfig();

            //only the general settings are given (e.g. name, VisType, range)
            setting.AssignFromOnlyGeneral(this._config);          
        }




        /// <summary>
        /// One handler for every text box, chosen by sender; it also runs from OnKeyUpTextBox on
        /// Return, so a value can be committed twice, once on Return and again when focus leaves.
        /// Each branch ends by rewriting the box from _config so it always shows the stored value.
        /// </summary>
        private void OnLeaveTextBox(object sender, EventArgs e)
        {
            if (sender == this.textBoxName)
            {
                // An empty name is rejected and the old name restored; a name of only spaces is
                // accepted. The cw_Name notification is sent in both cases.
                if (this.textBoxName.Text != "")
                {
                    this._config.Name = this.textBoxName.Text;
                }
                else
                {
                    this.textBoxName.Text = this._config.Name; 
                }

                //notify Visualizer-Output about the change
                if (this.ChangedEventHandler_EventHandler != null) this.ChangedEventHandler_EventHandler(Types.ChangedWhat.cw_Name);
            }

            else if (sender == this.textBoxXMin)
            {
                // If parsing fails, for example "abc" or an empty box, the exception is caught,
                // nothing is stored or notified, and the line after the catch puts back the
                // previous value formatted with three decimals.
                try
                {
                    double value = Convert.ToDouble(this.textBoxXMin.Text);
                    // Stored as entered; it is not compared with the X maximum, so the minimum may
                    // end up above it.
                    this._config.labelledFrame.LabelledFrameFixedRangeXMin = value;
                    
                    //notify Visualizer-Output about the change
                    if (this.ChangedEventHandler_EventHandler != null) this.ChangedEventHandler_EventHandler(Types.ChangedWhat.cw_FixedLabelRange);
                }
                catch (System.InvalidCastException) { }
                catch (System.FormatException) { }
                catch (System.OverflowException) { }

                //if e.g. input is not a number, show old value
                this.textBoxXMin.Text = this._config.labelledFrame.LabelledFrameFixedRangeXMin.ToString("F3");
            }

            else if (sender == this.textBoxXMax)
            {
                // Same parse, store, notify and restore steps as the X minimum, without any
                // comparison to the minimum.
                try
                {
                    double value = Convert.ToDouble(this.textBoxXMax.Text);
                    this._config.labelledFrame.LabelledFrameFixedRangeXMax = value;
                    
                    //notify Visualizer-Output about the change
                    if (this.ChangedEventHandler_EventHandler != null) this.ChangedEventHandler_EventHandler(Types.ChangedWhat.cw_FixedLabelRange);
                }
                catch (System.InvalidCastException) { }
                catch (System.FormatException) { }
                catch (System.OverflowException) { }

                //if e.g. input is not a number, show old value
                this.textBoxXMax.Text = this._config.labelledFrame.LabelledFrameFixedRangeXMax.ToString("F3");
            }
            
            else if (sender == this.textBoxYMin)
            {
                // Same steps as the X minimum; these boxes are hidden in 2D but keep their stored
                // values.
                try
                {
                    double value = Convert.ToDouble(this.textBoxYMin.Text);
                    this._config.labelledFrame.LabelledFrameFixedRangeYMin = value;
                    
                    //notify Visualizer-Output about the change
                    if (this.ChangedEventHandler_EventHandler != null) this.ChangedEventHandler_EventHandler(Types.ChangedWhat.cw_FixedLabelRange);
                }
                catch (System.InvalidCastException) { }
                catch (System.FormatException) { }
                catch (System.OverflowException) { }

                //if e.g. input is not a number, show old value
                this.textBoxYMin.Text = this._config.labelledFrame.LabelledFrameFixedRangeYMin.ToString("F3");
            }
            else if (sender == this.textBoxYMax)
            {
                // Same steps as the Y minimum.
                try
                {
                    double value = Convert.ToDouble(this.textBoxYMax.Text);
                    this._config.labelledFrame.LabelledFrameFixedRangeYMax = value;
                    
                    //notify Visualizer-Output about the change
                    if (this.ChangedEventHandler_EventHandler != null) this.ChangedEventHandler_EventHandler(Types.ChangedWhat.cw_FixedLabelRange);
                }
                catch (System.InvalidCastException) { }
                catch (System.FormatException) { }
                catch (System.OverflowException) { }

                //if e.g. input is not a number, show old value
                this.textBoxYMax.Text = this._config.labelledFrame.LabelledFrameFixedRangeYMax.ToString("F3");
            }

            else if (sender == this.textBoxZMin)
            {
                // Same steps as the X minimum, for the fixed label range on the Z axis.
                try
                {
                    double value = Convert.ToDouble(this.textBoxZMin.Text);
                    this._config.labelledFrame.LabelledFrameFixedRangeZMin = value;
                    
                    //notify Visualizer-Output about the change
                    if (this.ChangedEventHandler_EventHandler != null) this.ChangedEventHandler_EventHandler(Types.ChangedWhat.cw_FixedLabelRange);
                }
                catch (System.InvalidCastException) { }
                catch (System.FormatException) { }
                catch (System.OverflowException) { }

                //if e.g. input is not a number, show old value
                this.textBoxZMin.Text = this._config.labelledFrame.LabelledFrameFixedRangeZMin.ToString("F3");
            }
            else if (sender == this.textBoxZMax)
            {
                // Same steps as the Z minimum.
                try
                {
                    double value = Convert.ToDouble(this.textBoxZMax.Text);
                    this._config.labelledFrame.LabelledFrameFixedRangeZMax = value;
                    
                    //notify Visualizer-Output about the change
                    if (this.ChangedEventHandler_EventHandler != null) this.ChangedEventHandler_EventHandler(Types.ChangedWhat.cw_FixedLabelRange);
                }
                catch (System.InvalidCastException) { }
                catch (System.FormatException) { }
                catch (System.OverflowException) { }

                //if e.g. input is not a number, show old value
                this.textBoxZMax.Text = this._config.labelledFrame.LabelledFrameFixedRangeZMax.ToString("F3");
            }

            else if (sender == this.textBox_ZMin)
            {
                // Edits the fixed Z-scaling range, which unlike the label range keeps its minimum
                // at least 0.01 below its maximum.
                try
                {
                    double value = Convert.ToDouble(this.textBox_ZMin.Text);

                    // Compares with the stored maximum, not the text in its box; for example with
                    // ZMax 5.0 an entry of 7 is clamped to 4.99 and shown as "4.990".
                    if (value > this._config.labelledFrame.ZScaling3DFixed_ZMax - 0.01)
                    {
                        value = this._config.labelledFrame.ZScaling3DFixed_ZMax - 0.01;
                        this.textBox_ZMin.Text = value.ToString("F3");
                    }

                    // A parsed value is always stored and announced, even when it was clamped.
                    this._config.labelledFrame.ZScaling3DFixed_ZMin = value;

                    //notify Visualizer-Output about the change
                    if (this.ChangedEventHandler_EventHandler != null) this.ChangedEventHandler_EventHandler(Types.ChangedWhat.cw_FixedZScalingRange);
                }
                catch (System.InvalidCastException) { }
                catch (System.FormatException) { }
                catch (System.OverflowException) { }

                //if e.g. input is not a number, show old value
                this.textBox_ZMin.Text = this._config.labelledFrame.ZScaling3DFixed_ZMin.ToString("F3");
            }
            else if (sender == this.textBox_ZMax)
            {
                try
                {
                    double value = Convert.ToDouble(this.textBox_ZMax.Text);

                    // For example with ZMin 2.0 an entry of 1 becomes 2.01 and is shown as
                    // "2.010"; an entry of 2.005 is clamped the same way.
                    if (value < this._config.labelledFrame.ZScaling3DFixed_ZMin + 0.01)
                    {
                        value = this._config.labelledFrame.ZScaling3DFixed_ZMin + 0.01;
                        this.textBox_ZMax.Text = value.ToString("F3");
                    }

                    this._config.labelledFrame.ZScaling3DFixed_ZMax = value;

                    //notify Visualizer-Output about the change
                    if (this.ChangedEventHandler_EventHandler != null) this.ChangedEventHandler_EventHandler(Types.ChangedWhat.cw_FixedZScalingRange);
                }
                catch (System.InvalidCastException) { }
                catch (System.FormatException) { }
                catch (System.OverflowException) { }

                //if e.g. input is not a number, show old value
                this.textBox_ZMax.Text = this._config.labelledFrame.ZScaling3DFixed_ZMax.ToString("F3");
            }
        }


        //when Return key is pressed then execute OnLeave-Event which is handled above
        private void OnKeyUpTextBox(object sender, KeyEventArgs e)
        {
            // Return commits the value without moving focus, so the Leave event later commits and
            // notifies a second time.
            if (e.KeyCode == Keys.Return)
            {
                this.OnLeaveTextBox(sender, e);
            }
        }




        /// <summary>
        /// One handler for all three combo boxes; it runs for user changes and for SelectedIndex
        /// assignments made in Init.
        /// </summary>
        private void OnSelectedIndexChangedComboBox(object sender, EventArgs e)
        {
            if (sender == this.comboBoxVisType)
            {
                // An index of -1, no selection, matches neither branch, so the stored type stays
                // unchanged but listeners are still notified.
                if (this.comboBoxVisType.SelectedIndex == 1)
                {
                    this._config.VisualizerType = Types.VisType.vis_3D;
                }
                else if (this.comboBoxVisType.SelectedIndex == 0)
                {
                    this._config.VisualizerType = Types.VisType.vis_2D;
                }
                this.textBoxYMin.Visible = (this._config.VisualizerType == Types.VisType.vis_3D);
                this.textBoxYMax.Visible = (this._config.VisualizerType == Types.VisType.vis_3D);
                this.labelYAxis.Visible = (this._config.VisualizerType == Types.VisType.vis_3D);

                this.panel3D.Visible = (this._config.VisualizerType == Types.VisType.vis_3D);

                //notify Visualizer-Output about the change
                if (this.ChangedEventHandler_EventHandler != null) this.ChangedEventHandler_EventHandler(Types.ChangedWhat.cw_2D3D);
            }

            else if (sender == this.comboBoxRangeType)
            {
                // As for the visualizer type, an index outside 0 and 1 leaves the range type
                // unchanged and still notifies listeners.
                if (this.comboBoxRangeType.SelectedIndex == 0)
                {
                    this._config.labelledFrame.RangeType = Types.LabelledFrameType.lft_Gocator;
                }
                else if (this.comboBoxRangeType.SelectedIndex == 1)
                {
                    this._config.labelledFrame.RangeType = Types.LabelledFrameType.lft_Fixed;
                }
                this.groupBoxFixedRange.Visible = (this._config.labelledFrame.RangeType == Types.LabelledFrameType.lft_Fixed);

                //notify Visualizer-Output about the change
                if (this.ChangedEventHandler_EventHandler != null) this.ChangedEventHandler_EventHandler(Types.ChangedWhat.cw_LabelRangeMethod);
            }
            else if (sender == this.comboBoxZScalingMethod)
            {
                // The index mapping must match the designer item order and the mapping in Init.
                if (this.comboBoxZScalingMethod.SelectedIndex == 0)
                {
                    this._config.labelledFrame.ZScaling3DMethod = Types.ZScalingMethod_3D.zsm_Separated;
                }
                else if (this.comboBoxZScalingMethod.SelectedIndex == 1)
                {
                    this._config.labelledFrame.ZScaling3DMethod = Types.ZScalingMethod_3D.zsm_FixedScaling;
                }
                else if (this.comboBoxZScalingMethod.SelectedIndex == 2)
                {
                    this._config.labelledFrame.ZScaling3DMethod = Types.ZScalingMethod_3D.zsm_MinMaxAll;
                }
                // The fixed Z-scaling boxes appear only for the fixed method; their stored values
                // are kept while hidden.
                this.panel_ZScaling3DFixed.Visible = (this._config.labelledFrame.ZScaling3DMethod == Types.ZScalingMethod_3D.zsm_FixedScaling);

                //notify Visualizer-Output about the change
                if (this.ChangedEventHandler_EventHandler != null) this.ChangedEventHandler_EventHandler(Types.ChangedWhat.cw_LabelZScalingMethod);
            }
        }


        /// <summary>
        /// Release used objects.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Components held by the designer container are released only on an explicit dispose,
            // not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            //Clear and delete unused instances e.g.in generic lists
            if(this._config != null) this._config.Clear();
            // After disposal Config returns null.
            this._config = null;

            // The base class disposes the child controls, so it runs last, after this control's
            // own cleanup.
            base.Dispose(disposing);
        }
    }
}
