/*
 * A Windows Forms user control that is filled by one button, used to ask for a new visualizer
 * configuration. Clicking the button raises a private event, which each constructor subscribes to
 * the receiver on MessageHandler.Instance. The event sends a CreateNewVisualizerConfiguration
 * message carrying the stored parent, dock style and location for the control that is to be
 * created. These three values come from the constructor or the properties, and Dispose removes the
 * subscription again.
 */
using System;
using System.Windows.Forms;
using System.Drawing;


namespace GoHMI
{
    /// <summary>
    /// UserControl holding a button that asks the message handler to create a configuration visualizer
    /// </summary>
    public class CreateNewConfig : UserControl
    {
        /// <summary>
        /// Full constructor used to perform the initialization of the object
        /// </summary>
        /// <param name="parentCreatedControl">Parent of the the control that is created</param>
        /// <param name="dockStyleCreatedControl">The dock-style of the control created</param>
        /// <param name="locationCreatedControl">The location on the parent control where the control should be created</param>
        public CreateNewConfig(Control parentCreatedControl, DockStyle dockStyleCreatedControl, Point locationCreatedControl)
        {
            // Builds the button and hooks its Click handler before the event is wired.
            InitializeComponent();

            // Each instance adds its own subscription, and Dispose removes it again.
            OnCreateConfigVis += _messageHandler.OnCreateConfigVis_Receive;

            _parentCreatedControl = parentCreatedControl;
            _dockStyleCreatedControl = dockStyleCreatedControl;
            _locationCreatedControl = locationCreatedControl;
        }

        /// <summary>
        /// Default constructor, without parent, dock-style or location for the created control
        /// </summary>
        public CreateNewConfig()
        {
            InitializeComponent();

            OnCreateConfigVis += _messageHandler.OnCreateConfigVis_Receive;

            _parentCreatedControl = null;
            _dockStyleCreatedControl = DockStyle.None;
            // Sets X and Y directly on the Point field, so the location is (-1, -1) rather than
            // the default (0, 0).
            _locationCreatedControl.X = -1;
            _locationCreatedControl.Y = -1;
        }

        #region Method
        private void buttonCreateConfig_Click(object sender, EventArgs e)
        {
            // The fields are read when the click happens, so values set through the properties
            // after construction are the ones sent.
            OnCreateConfigVis(this, new MessageHandler_Data.General_EventArgs(Types.GeneralMessage_What.CreateNewVisualizerConfiguration, _parentCreatedControl, _dockStyleCreatedControl, _locationCreatedControl));
        }
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // detach from the message handler
            if (_messageHandler != null)
            {
                // Runs whether or not disposing is true, and removes the same receiver that the
                // constructor added.
                OnCreateConfigVis -= _messageHandler.OnCreateConfigVis_Receive;
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.buttonCreateConfig = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonCreateConfig
            // 
            this.buttonCreateConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonCreateConfig.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCreateConfig.Location = new System.Drawing.Point(0, 0);
            this.buttonCreateConfig.Name = "buttonCreateConfig";
            this.buttonCreateConfig.Size = new System.Drawing.Size(159, 61);
            this.buttonCreateConfig.TabIndex = 0;
            this.buttonCreateConfig.Text = "Configure output for a visualizer";
            this.buttonCreateConfig.UseVisualStyleBackColor = true;
            this.buttonCreateConfig.Click += new System.EventHandler(this.buttonCreateConfig_Click);
            // 
            // CreateNewConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonCreateConfig);
            this.Name = "CreateNewConfig";
            this.Size = new System.Drawing.Size(159, 61);
            this.ResumeLayout(false);

        }
        #endregion

        #region Variables
        // components
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button buttonCreateConfig;

        // properties
        private System.Windows.Forms.Control _parentCreatedControl;
        private System.Windows.Forms.DockStyle _dockStyleCreatedControl;
        private System.Drawing.Point _locationCreatedControl;

        // events
        private MessageHandler.General_EventHandler OnCreateConfigVis;
        #endregion

        #region Properties
        /// <summary>
        /// These setters only store the value, and it takes effect on the next button click.
        /// </summary>
        public System.Windows.Forms.Control ParentCreatedControl
        {
            get { return _parentCreatedControl; }
            set { _parentCreatedControl = value; }
        }
        public System.Windows.Forms.DockStyle DockStyleCreatedControl 
        {
            get { return _dockStyleCreatedControl; }
            set { _dockStyleCreatedControl = value; }
        }
        public System.Drawing.Point LocationCreatedControl
        {
            get { return _locationCreatedControl; }
            set { _locationCreatedControl = value; }
        }

        // controls
        private MessageHandler _messageHandler
        {
            // Reads MessageHandler.Instance on every access instead of caching it.
            get { return MessageHandler.Instance; }
        }
        #endregion
    }
}
