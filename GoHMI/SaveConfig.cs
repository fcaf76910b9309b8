/*
 * Lets the user pick a file and writes the latest GraphicalOutputConfig to it as XML, using a
 * single docked button. The owner must hand over a config through SetConfigGraphicalOutputConfig
 * before anything can be saved. Until then, and after Dispose clears the reference, SaveToFile
 * returns false and a click shows the failure message.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using GoHMI.MyVisualizerOutput;


namespace GoHMI
{
    /// <summary>
    /// UserControl holding a button that saves the edited graphical output configuration to a file
    /// </summary>
    public class SaveConfig : UserControl
    {
        public SaveConfig()
        {
            InitializeComponent();

            // A click before any config arrives ends in the failure message rather than a write.
            _config = null;
        }

        #region Method
        /// <summary>
        /// The GUI hands over its latest config after every change; the button saves this one.
        /// </summary>
        public void SetConfigGraphicalOutputConfig(GraphicalOutputConfig config)
        {
            // Each call replaces the previous config, so the button always saves the most recent
            // one handed over.
            _config = config;
        }

        /// <summary>
        /// Writes the config into the file; false when there is no config or writing fails.
        /// </summary>
        public bool SaveToFile(string fileName)
        {
            // Having no config is reported the same way as a failed write.
            if (_config == null)
            {
                return false;
            }
            return _config.WriteToXMLFile(fileName);
        }

        private void buttonSaveConfig_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "XML files (*.xml)|*.xml|All files (*.*)|*.*";
                // The dialog opens in the application's folder.
                dialog.InitialDirectory = Application.StartupPath + "\\";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Cancelling the dialog writes nothing. A false result, whether from a missing
                    // config or from WriteToXMLFile, gives the same message.
                    if (!SaveToFile(dialog.FileName))
                    {
                        MessageBox.Show(this, "The configuration could not be saved to " + dialog.FileName, "Save configuration");
                    }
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
            // Dropping the reference makes any later SaveToFile call return false.
            _config = null;

            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.buttonSaveConfig = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonSaveConfig
            // 
            this.buttonSaveConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonSaveConfig.Location = new System.Drawing.Point(0, 0);
            this.buttonSaveConfig.Name = "buttonSaveConfig";
            this.buttonSaveConfig.Size = new System.Drawing.Size(159, 30);
            this.buttonSaveConfig.TabIndex = 0;
            this.buttonSaveConfig.Text = "Save configuration";
            this.buttonSaveConfig.UseVisualStyleBackColor = true;
            this.buttonSaveConfig.Click += new System.EventHandler(this.buttonSaveConfig_Click);
            // 
            // SaveConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonSaveConfig);
            this.Name = "SaveConfig";
            this.Size = new System.Drawing.Size(159, 30);
            this.ResumeLayout(false);

        }
        #endregion

        #region Variables
        // components
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button buttonSaveConfig;

        // the config to save
        private GraphicalOutputConfig _config;
        #endregion
    }
}
