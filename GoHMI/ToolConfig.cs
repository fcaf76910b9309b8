/*
 * Shows the outputs of one tool or of a whole job as a vertical stack of SingleResultConfig rows
 * below a header row that does not scroll. ShowToolConfig and ShowJobConfig each first call
 * ClearToolConfig, which disposes the previous rows and the held data. They then keep a new object
 * filled by AssignFrom, place the header in panelHeader, and add one row per shown item to
 * panelMain, each placed under the one before by its height. SetAutoScrollMargins turns panel
 * scrolling on only when the rows don't fit, and the scroll and resize handlers move the header
 * sideways so its columns stay over the rows.
 */
namespace GoHMI {
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    public class ToolConfig : UserControl {
        /// <summary>
        /// Job owned by this control: only ShowJobConfig sets it, and ClearToolConfig disposes it.
        /// </summary>
        private MyJobData.Job job;
        /// <summary>
        /// Tool owned by this control: only ShowToolConfig sets it, and ClearToolConfig disposes
        /// it.
        /// </summary>
        private MyJobData.Tool tool;
        /// <summary>
        /// The header lives in panelHeader, not in panelMain, so it stays in view while the rows
        /// scroll vertically; it is also kept out of singleUserControls.
        /// </summary>
        private SingleResultConfig singleUserControl_HeaderLine;
        /// <summary>
        /// Rows in panelMain in top-to-bottom order; SetAutoScrollMargins and panelMain_SizeChanged
        /// read it, so it must exist whenever panelMain can resize.
        /// </summary>
        private List<SingleResultConfig> singleUserControls;
        private System.ComponentModel.IContainer components;
        private Panel panelHeader;
        private Panel panelMain;
        public ToolConfig() {
            // The list comes before InitializeComponent: a font scaling at ResumeLayout (Mono) resizes
            // panelMain, whose SizeChanged handler reads the list.
            this.singleUserControls = new List<SingleResultConfig>();
            this.InitializeComponent();
            this.tool = null;
            this.job = null;
            this.singleUserControl_HeaderLine = null;
        }

        /// <summary>
        /// Works on an empty control too: the loop does not run and the null checks skip the
        /// header, tool and job.
        /// </summary>
        public void ClearToolConfig() {
            while (this.singleUserControls.Count > 0) {
                // Detaching the row first removes it from panelMain's Controls, so the panel no
                // longer lays out or draws a disposed control.
                this.singleUserControls[0].Parent = null;
                this.singleUserControls[0].Dispose();
                this.singleUserControls[0] = null;
                this.singleUserControls.RemoveAt(0);
            }
            this.singleUserControls.Clear();
            if (this.singleUserControl_HeaderLine != null) {
                this.singleUserControl_HeaderLine.Parent = null;
                this.singleUserControl_HeaderLine.Dispose();
                this.singleUserControl_HeaderLine = null;
            }
            if (this.tool != null) {
                // Disposes the object built by AssignFrom in ShowToolConfig, not the object the
                // caller passed in.
                this.tool.Dispose();
            }
            this.tool = null;
            if (this.job != null) {
                this.job.Dispose();
            }
            this.job = null;
        }


        /// <summary>
        /// The caller's _tool is not stored; a new Tool filled from it is kept, and the next clear
        /// disposes that one.
        /// </summary>
        public void ShowToolConfig(MyJobData.Tool _tool, bool ShowOnlyEnabledOutputs) {
            this.ClearToolConfig();
            this.tool = new MyJobData.Tool();
            this.tool.AssignFrom(_tool);

            // Create a new Headerline window for display
            this.singleUserControl_HeaderLine = new SingleResultConfig();

            // Gets the same filter flag as the rows below it.
            this.singleUserControl_HeaderLine.ShowAsHeaderline(ShowOnlyEnabledOutputs);
            this.singleUserControl_HeaderLine.Parent = this.panelHeader;
            this.singleUserControl_HeaderLine.Left = 0;
            this.singleUserControl_HeaderLine.Top = 0;

            // Running y position in panelMain: each row's Top is the sum of the heights of the
            // rows placed before it, so rows 30, 30 and 25 high get Top 0, 30 and 60.
            int currentTopValue = 0;


            // Create a new display window for each enabled measurement
            for (int i = 0; i < this.tool.MeasurementCount; i++) {
                // With ShowOnlyEnabledOutputs false every measurement gets a row; with true, both
                // MeasEnabled and OutputEnabled must be set.
                if ((ShowOnlyEnabledOutputs == false) || ((this.tool.GetMeasurement(i).MeasEnabled == true) && (this.tool.GetMeasurement(i).OutputEnabled == true))) {
                    // Create display window
                    SingleResultConfig singleResult = new SingleResultConfig();

                    singleResult.Parent = this.panelMain;
                    singleResult.ShowMeasurment(this.tool.ToolName, this.tool.ToolID, this.tool.GetMeasurement(i), ShowOnlyEnabledOutputs);
                    singleResult.Left = 0;
                    singleResult.Top = currentTopValue;
                    currentTopValue += singleResult.Height;      // Calculate the next top position for the next child window

                    // Add window to list of childs
                    this.singleUserControls.Add(singleResult);
                }
            }


            // Create a new display window for each enabled feature
            for (int i = 0; i < this.tool.FeatureCount; i++) {
                // Features continue from currentTopValue, so the column reads measurements, then
                // features, then tool data.
                if ((ShowOnlyEnabledOutputs == false) || ((this.tool.GetFeature(i).FeatEnabled == true) && (this.tool.GetFeature(i).OutputEnabled == true))) {
                    // Create display window
                    SingleResultConfig singleResult = new SingleResultConfig();
                    singleResult.Parent = this.panelMain;
                    singleResult.ShowFeature(this.tool.ToolName, this.tool.ToolID, this.tool.GetFeature(i), ShowOnlyEnabledOutputs);
                    singleResult.Left = 0;
                    singleResult.Top = currentTopValue;
                    currentTopValue += singleResult.Height;      // Calculate the next top position for the next child window

                    // Add window to list of childs
                    this.singleUserControls.Add(singleResult);
                }
            }


            // Create a new display window for each enabled tool data
            for (int i = 0; i < this.tool.ToolDataCount; i++) {
                // Tool data uses the same filter, with ToolDataEnabled in place of MeasEnabled.
                if ((ShowOnlyEnabledOutputs == false) || ((this.tool.GetToolData(i).ToolDataEnabled == true) && (this.tool.GetToolData(i).OutputEnabled == true))) {
                    // Create display window
                    SingleResultConfig singleResult = new SingleResultConfig();
                    singleResult.Parent = this.panelMain;
                    singleResult.ShowToolData(this.tool.ToolName, this.tool.ToolID, this.tool.GetToolData(i), ShowOnlyEnabledOutputs);
                    singleResult.Left = 0;
                    singleResult.Top = currentTopValue;
                    currentTopValue += singleResult.Height;      // Calculate the next top position for the next child window

                    // Add window to list of childs
                    this.singleUserControls.Add(singleResult);
                }
            }

            // Runs once every row is placed, because the scroll decision needs the final bottom
            // edge.
            this.SetAutoScrollMargins();
        }


        /// <summary>
        /// Shows the whole job in one column: raw data rows first, then each tool's measurements,
        /// features and tool data in the job's tool order.
        /// </summary>
        public void ShowJobConfig(MyJobData.Job _job, bool ShowOnlyEnabledOutputs) {
            this.ClearToolConfig();
            this.job = new MyJobData.Job();
            this.job.AssignFrom(_job);

            // Create a new Headerline window for display
            this.singleUserControl_HeaderLine = new SingleResultConfig();

            this.singleUserControl_HeaderLine.ShowAsHeaderline(ShowOnlyEnabledOutputs);
            this.singleUserControl_HeaderLine.Parent = this.panelHeader;
            this.singleUserControl_HeaderLine.Left = 0;
            this.singleUserControl_HeaderLine.Top = 0;

            int currentTopValue = 0;


            // Create a new display window for each job rawData
            for (int p = 0; p < this.job.RawDataCount; p++) {
                // Raw data is never filtered: each entry gets a row with true passed, whatever
                // ShowOnlyEnabledOutputs is.
                MyJobData.RawData rawData = this.job.GetRawData(p);
                
                // Create display window
                SingleResultConfig singleResult = new SingleResultConfig();

                singleResult.Parent = this.panelMain;
                singleResult.ShowRawData(rawData, true);
                singleResult.Left = 0;
                singleResult.Top = currentTopValue;
                currentTopValue += singleResult.Height;      // Calculate the next top position for the next child window

                // Add window to list of childs
                this.singleUserControls.Add(singleResult);
            }


            // Create a new display window for each tool with tool results
            for (int t = 0; t < this.job.ToolCount; t++) {
                // This local shadows the field; rows read the job's tool directly, and the tool
                // field stays null after ClearToolConfig.
                MyJobData.Tool tool = this.job.GetTool(t);

                // Create a new display window for each enabled measurement
                for (int i = 0; i < tool.MeasurementCount; i++) {
                    // Same filter as in ShowToolConfig, applied per tool of the job.
                    if ((ShowOnlyEnabledOutputs == false) || ((tool.GetMeasurement(i).MeasEnabled == true) && (tool.GetMeasurement(i).OutputEnabled == true))) {
                        // Create display window
                        SingleResultConfig singleResult = new SingleResultConfig();

                        singleResult.Parent = this.panelMain;
                        singleResult.ShowMeasurment(tool.ToolName, tool.ToolID, tool.GetMeasurement(i), ShowOnlyEnabledOutputs);
                        singleResult.Left = 0;
                        singleResult.Top = currentTopValue;
                        currentTopValue += singleResult.Height;      // Calculate the next top position for the next child window

                        // Add window to list of childs
                        this.singleUserControls.Add(singleResult);
                    }
                }


                // Create a new display window for each enabled feature
                for (int i = 0; i < tool.FeatureCount; i++) {
                    if ((ShowOnlyEnabledOutputs == false) || ((tool.GetFeature(i).FeatEnabled == true) && (tool.GetFeature(i).OutputEnabled == true))) {
                        // Create display window
                        SingleResultConfig singleResult = new SingleResultConfig();
                        singleResult.Parent = this.panelMain;
                        singleResult.ShowFeature(tool.ToolName, tool.ToolID, tool.GetFeature(i), ShowOnlyEnabledOutputs);
                        singleResult.Left = 0;
                        singleResult.Top = currentTopValue;
                        currentTopValue += singleResult.Height;      // Calculate the next top position for the next child window

                        // Add window to list of childs
                        this.singleUserControls.Add(singleResult);
                    }
                }


                // Create a new display window for each enabled tool data
                for (int i = 0; i < tool.ToolDataCount; i++) {
                    if ((ShowOnlyEnabledOutputs == false) || ((tool.GetToolData(i).ToolDataEnabled == true) && (tool.GetToolData(i).OutputEnabled == true))) {
                        // Create display window
                        SingleResultConfig singleResult = new SingleResultConfig();
                        singleResult.Parent = this.panelMain;
                        singleResult.ShowToolData(tool.ToolName, tool.ToolID, tool.GetToolData(i), ShowOnlyEnabledOutputs);
                        singleResult.Left = 0;
                        singleResult.Top = currentTopValue;
                        currentTopValue += singleResult.Height;      // Calculate the next top position for the next child window

                        // Add window to list of childs
                        this.singleUserControls.Add(singleResult);
                    }
                }
            }


            this.SetAutoScrollMargins();
        }


        /// <summary>
        /// Finds the lowest row bottom (Top + Height) and the widest row, and compares both with
        /// the panel size.
        /// </summary>
        private void SetAutoScrollMargins() {
            // Calculate the max width and height of the child windows
            int maxChildWidth = 0;
            int maxChildHeight = 0;
            int newBottom = 0;
            for (int i = 0; i < this.singleUserControls.Count; i++) {
                newBottom = this.singleUserControls[i].Top + this.singleUserControls[i].Height;

                if (maxChildHeight < newBottom) {
                    maxChildHeight = newBottom;
                }

                if (maxChildWidth < this.singleUserControls[i].Width) {
                    maxChildWidth = this.singleUserControls[i].Width;
                }
            }

            // Scrolling is needed if either direction overflows: in a 925 x 384 panel, rows
            // reaching a bottom of 420 turn AutoScroll on with a 5-pixel margin even when every
            // row fits the width.
            if ((maxChildWidth > this.panelMain.Width) || (maxChildHeight > this.panelMain.Height)) {
                this.panelMain.AutoScroll = true;
                this.panelMain.SetAutoScrollMargin(5, 5);
            }
            else {
                // Otherwise scrolling is turned off and the margin reset, so a shrunken job does
                // not keep an old scroll range.
                this.panelMain.AutoScroll = false;
                this.panelMain.SetAutoScrollMargin(0, 0);
            }
        }


        /// <summary>
        /// Resizing can add or remove the scrollbars, so the scroll state is re-evaluated first,
        /// and the header is then re-aligned with the scrolled rows.
        /// </summary>
        private void panelMain_SizeChanged(object sender, EventArgs e) {
            this.SetAutoScrollMargins();

            if (this.singleUserControl_HeaderLine != null) {
                // While the panel is scrolled horizontally, AutoScroll shifts the rows' Left; the
                // header copies the first row's Left to stay aligned. Without rows or a horizontal
                // scrollbar, it returns to 0.
                if ((this.panelMain.HorizontalScroll.Visible == true) && (this.singleUserControls.Count > 0)) {
                    this.singleUserControl_HeaderLine.Left = this.singleUserControls[0].Left;
                }
                else {
                    this.singleUserControl_HeaderLine.Left = 0;
                }
            }
        }


        /// <summary>
        /// Moves the header against the scroll position: a NewValue of 120 puts it at Left -120,
        /// the same shift the rows get. Vertical scrolling leaves the header in place.
        /// </summary>
        private void panelMain_Scroll(object sender, ScrollEventArgs e) {
            if (this.singleUserControl_HeaderLine != null) {
                if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll) {
                    this.singleUserControl_HeaderLine.Left = -e.NewValue;
                }
            }
        }


        /// <summary>
        /// The rows are only dropped from the list here; they are still in panelMain's Controls, so
        /// base.Dispose disposes them along with the panel.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            this.singleUserControls.Clear();
            this.singleUserControls = null;
            this.singleUserControl_HeaderLine = null;
            this.tool = null;
            base.Dispose(disposing);
        }


        /// <summary>
        /// Builds a 36-pixel header docked to the top, with panelMain filling the rest. Because
        /// panelMain is added first, the header is docked first and the fill panel takes the
        /// remaining space below it.
        /// </summary>
        private void InitializeComponent() {
            this.panelHeader = new Panel();
            this.panelMain = new Panel();
            this.SuspendLayout();
            // 
            // panelHeader
            // 
            this.panelHeader.BorderStyle = BorderStyle.FixedSingle;
            this.panelHeader.Dock = DockStyle.Top;
            this.panelHeader.Location = new Point(0, 0);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new Size(925, 36);
            this.panelHeader.TabIndex = 0;
            // 
            // panelMain
            // 
            this.panelMain.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.panelMain.BorderStyle = BorderStyle.FixedSingle;
            this.panelMain.Dock = DockStyle.Fill;
            this.panelMain.Location = new Point(0, 36);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new Size(925, 384);
            this.panelMain.TabIndex = 1;
            this.panelMain.Scroll += new ScrollEventHandler(this.panelMain_Scroll);
            this.panelMain.SizeChanged += new EventHandler(this.panelMain_SizeChanged);
            // 
            // ToolConfig
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.panelHeader);
            this.Name = "ToolConfig";
            this.Size = new Size(925, 420);
            this.ResumeLayout(false);
        }
    }
}
