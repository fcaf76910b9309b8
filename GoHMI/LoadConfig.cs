/*
 * Loads a graphical output configuration from an XML file into a button control and tells
 * registered handlers whether it worked. A click opens a file dialog, LoadFromFile reads the
 * chosen file into a new config, and handlers receive only a success flag, so they fetch the
 * config itself through GetConfig. Dispose drops both the handlers and the stored config.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using GoHMI.MyVisualizerOutput;


namespace GoHMI
{
    /// <summary>
    /// UserControl holding a button that loads a graphical output configuration from a file and
    /// notifies the registered handlers
    /// </summary>
    public class LoadConfig : UserControl
    {
        /// <summary>
        /// NewConfig is true when a config was read from the file and can be taken with GetConfig.
        /// </summary>
        public delegate void NotifyNewConfig_EventHandler(object sender, bool NewConfig);

        public LoadConfig()
        {
            InitializeComponent();

            _config = null;
            notifyNewConfig_EventHandler = null;
        }

        #region Method
        public void RegisterNotifyNewConfig(NotifyNewConfig_EventHandler func)
        {
            // Adding the same handler twice makes it run twice per load.
            notifyNewConfig_EventHandler += func;
        }
        public void UnregisterNotifyNewConfig(NotifyNewConfig_EventHandler func)
        {
            // Removing the last handler leaves the delegate null, which LoadFromFile checks before
            // invoking it.
            notifyNewConfig_EventHandler -= func;
        }

        /// <summary>
        /// Gives the last loaded config; false when none was loaded.
        /// </summary>
        public bool GetConfig(out GraphicalOutputConfig config)
        {
            // The out value is null whenever the method returns false.
            config = _config;
            return (_config != null);
        }

        /// <summary>
        /// Reads the config from the file and notifies the handlers whether it was read.
        /// </summary>
        public bool LoadFromFile(string fileName)
        {
            // Each load reads into a fresh object.
            GraphicalOutputConfig config = new GraphicalOutputConfig();
            bool newConfig = config.ReadXMLFromFile(fileName);
            // A failed read discards any earlier config, so GetConfig returns false afterwards
            // even if a previous load succeeded.
            _config = (newConfig ? config : null);

            // Handlers also run when the read fails, with newConfig set to false.
            if (notifyNewConfig_EventHandler != null)
            {
                notifyNewConfig_EventHandler(this, newConfig);
            }
            return newConfig;
        }

        private void buttonLoadConfig_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "XML files (*.xml)|*.xml|All files (*.*)|*.*";
                dialog.InitialDirectory = Application.StartupPath + "\\";
                // Cancelling the dialog loads nothing and keeps the current config.
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    LoadFromFile(dialog.FileName);
                }
            }
        }
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Handlers and config are released even when disposing is false.
            notifyNewConfig_EventHandler = null;
            _config = null;

            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.buttonLoadConfig = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonLoadConfig
            // 
            this.buttonLoadConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonLoadConfig.Location = new System.Drawing.Point(0, 0);
            this.buttonLoadConfig.Name = "buttonLoadConfig";
            this.buttonLoadConfig.Size = new System.Drawing.Size(159, 30);
            this.buttonLoadConfig.TabIndex = 0;
            this.buttonLoadConfig.Text = "Load configuration";
            this.buttonLoadConfig.UseVisualStyleBackColor = true;
            this.buttonLoadConfig.Click += new System.EventHandler(this.buttonLoadConfig_Click);
            // 
            // LoadConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonLoadConfig);
            this.Name = "LoadConfig";
            this.Size = new System.Drawing.Size(159, 30);
            this.ResumeLayout(false);

        }
        #endregion

        #region Variables
        // components
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button buttonLoadConfig;

        // the last loaded config
        private GraphicalOutputConfig _config;

        // events
        private NotifyNewConfig_EventHandler notifyNewConfig_EventHandler;
        #endregion
    }
}
