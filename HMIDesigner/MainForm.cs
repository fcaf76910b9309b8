/*
 * A test form for the GoHMI sensor library: the constructor takes the object from
 * GoHMI.Main.Instance, logs the connected sensors' serials into listBoxMessages and places a
 * CreateNewConfig control. The tool name button fills ToolNameList and ToolIDList and both tool
 * combo boxes in the same order, so a combo box index is used directly as an index into
 * ToolIDList. The other buttons fetch tool or job configuration through SensorInstance and either
 * print it to listBoxMessages or render it in a ToolConfig control in panelToolConfig, replacing
 * any earlier one. Closing the form disposes the GoHMI main object.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using GoHMI;
using MyJobData = GoHMI.MyJobData;

namespace HMIDesigner
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Entry point to the sensor system; every sensor query in this form goes through its
        /// sensorSystem, and it is disposed when the form closes.
        /// </summary>
        private GoHMI.Main goVisionMain = null;
        /// <summary>
        /// Sensor serials copied in TestInit, in the order GetSerialList returned them.
        /// </summary>
        private List<int> Serials = null;
        /// <summary>
        /// Tool names, index-aligned with ToolIDList and with the items of both tool combo boxes.
        /// </summary>
        private List<string> ToolNameList = null;
        /// <summary>
        /// Tool IDs; entry i belongs to ToolNameList[i] and to combo box item i, which is how a
        /// selection is turned into an ID.
        /// </summary>
        private List<int> ToolIDList = null;
        /// <summary>
        /// The single ToolConfig control currently shown in panelToolConfig, or null; both show
        /// buttons dispose it before creating a new one.
        /// </summary>
        private GoHMI.ToolConfig userControl_ToolConfig;
        public MainForm()
        {
            // Must run first: TestInit writes to listBoxMessages and uses panelConfigVisualizer
            // and panelButtons, which exist only after this call.
            InitializeComponent();

            goVisionMain = GoHMI.Main.Instance;
            Serials = new List<int>();
            ToolNameList = new List<string>();
            ToolIDList = new List<int>();

            userControl_ToolConfig = null;

            // Called last, after the lists are created, because it fills Serials.
            TestInit();
        }

        /// <summary>
        /// Queries the sensor system once at startup, logs each sensor's serial with its firmware
        /// and model name, and adds the CreateNewConfig control to the left button panel.
        /// </summary>
        private void TestInit()
        {
            List<int> retSerials = null;
            List<string> retNames = null;

            // Get serial list
            bool bRet = goVisionMain.sensorSystem.GetSerialList(ref retSerials, ref retNames);
            // On failure only a message is logged; Serials stays empty and the CreateNewConfig
            // control is still created below.
            if (bRet == false)
            {
                listBoxMessages.Items.Add("Failure on receiving the serial list");
            }
            else
            {
                // Clearing first keeps Serials equal to the returned list rather than appending to
                // earlier contents.
                Serials.Clear();

                listBoxMessages.Items.Add("Number of sensors: " + retSerials.Count.ToString());
                for (int i = 0; i < retSerials.Count; i++)
                {
                    // Add serial to list.
                    Serials.Add(retSerials[i]);
                    // retNames is read with the same index as retSerials, so both lists are
                    // expected to have equal length; with two sensors the lines read "Serial of 1.
                    // sensor" and "Serial of 2. sensor".
                    listBoxMessages.Items.Add("Serial of " + (i + 1).ToString() + ". sensor: " + Serials[i].ToString() + ";    Firmware and model name: " + retNames[i]);
                }
            }

            // Create UserControl to Create New Config
            GoHMI.CreateNewConfig createNewConfig = new GoHMI.CreateNewConfig(panelConfigVisualizer, DockStyle.Fill, new Point(-1, -1));
            // The control is placed in the left-docked panelButtons, while panelConfigVisualizer,
            // a separate fill-docked panel, is handed to its constructor.
            createNewConfig.Parent = panelButtons;
            createNewConfig.Dock = DockStyle.Top;
        }

        /// <summary>
        /// Disposes the GoHMI main object when the form closes; no GoHMI call may follow this.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Dispose the GoHMI main
            goVisionMain.Dispose();
        }

        /// <summary>
        /// Reloads the tool name and ID lists from the current sensor and repopulates both tool
        /// combo boxes, logging each tool.
        /// </summary>
        private void buttonGetToolNames_Click(object sender, EventArgs e)
        {
            // Both lists and both combo boxes are emptied first, so a call that returns no tools
            // leaves everything empty rather than showing stale entries.
            ToolNameList.Clear();
            ToolIDList.Clear();

            comboBoxToolConfig.Items.Clear();
            // With no items left, -1 marks "nothing selected", which the GetToolConfig and
            // ShowToolOutput handlers check.
            comboBoxToolConfig.SelectedIndex = -1;

            comboBoxToolConfigCopy.Items.Clear();
            comboBoxToolConfigCopy.SelectedIndex = -1;

            // The lists are passed by ref, so the call may replace them; bRet is not checked and
            // the outcome is judged by the list contents below, which also covers a null list.
            bool bRet = goVisionMain.sensorSystem.SensorInstance.GetToolNameList(ref ToolNameList, ref ToolIDList);

            if (ToolNameList != null && ToolNameList.Count > 0)
            {
                for (int i = 0; i < ToolNameList.Count; i++)
                {
                    // ToolIDList is read with the same index, so it must have at least as many
                    // entries as ToolNameList.
                    listBoxMessages.Items.Add((i + 1).ToString() + ". Tool name is " + ToolNameList[i] + ";  ID: " + ToolIDList[i].ToString());

                    comboBoxToolConfig.Items.Add(ToolNameList[i]);
                    comboBoxToolConfigCopy.Items.Add(ToolNameList[i]);
                }

                if (ToolNameList.Count > 0)
                {
                    // Selecting the first tool in both combo boxes lets the config buttons use a
                    // real ID without the user picking one.
                    comboBoxToolConfig.SelectedIndex = 0;
                    comboBoxToolConfigCopy.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Looks up the tool selected in comboBoxToolConfig and logs its measurements, features and
        /// tool data.
        /// </summary>
        private void buttonGetToolConfig_Click(object sender, EventArgs e)
        {
            string strName = "";
            int ID = -1;
            // With nothing selected, ID stays -1 and is still passed to GetToolConfigByID; nothing
            // is logged unless that call returns true.
            if (comboBoxToolConfig.SelectedIndex > -1)
            {
                string strSelected = comboBoxToolConfig.SelectedItem as string;
                strName = comboBoxToolConfig.Items[comboBoxToolConfig.SelectedIndex].ToString();
                // Works because the combo box was filled in the same order as ToolIDList:
                // selecting the third item (index 2) gives ToolIDList[2].
                ID = ToolIDList[comboBoxToolConfig.SelectedIndex];
            }

            // Created here and filled by the call below through ref.
            MyJobData.Tool tool = new MyJobData.Tool();
            bool bRet = goVisionMain.sensorSystem.SensorInstance.GetToolConfigByID(ID, ref tool);

            if (bRet)
            {
                // show measurements
                for (int i = 0; i < tool.MeasurementCount; i++)
                {
                    MyJobData.Measurement meas = tool.GetMeasurement(i);
                    listBoxMessages.Items.Add("Measurement name: " + meas.MeasName + "  ID: " + meas.ID + "  Type: " + meas.Type + "  Enabled: " + meas.MeasEnabled + "  OutputEnabled: " + meas.OutputEnabled);
                }

                // show features
                for (int i = 0; i < tool.FeatureCount; i++)
                {
                    MyJobData.Feature feature = tool.GetFeature(i);
                    listBoxMessages.Items.Add("Feature name: " + feature.FeatName + "  ID: " + feature.ID + "  DataType: " + feature.DataType + "  Type: " + feature.Type + "  Enabled: " + feature.FeatEnabled + "  OutputEnabled: " + feature.OutputEnabled);
                }

                // show datas
                for (int i = 0; i < tool.ToolDataCount; i++)
                {
                    MyJobData.ToolData toolData = tool.GetToolData(i);
                    listBoxMessages.Items.Add("ToolData name: " + toolData.ToolDataName + "  ID: " + toolData.ID + "  Enabled: " + toolData.ToolDataEnabled + "  OutputEnabled: " + toolData.OutputEnabled);
                }
            }
        }

        /// <summary>
        /// Replaces the ToolConfig control in panelToolConfig with one showing the tool selected in
        /// comboBoxToolConfigCopy.
        /// </summary>
        private void buttonShowToolOutput_Click(object sender, EventArgs e)
        {
            if (userControl_ToolConfig != null)
            {
                // Detaching from panelToolConfig before Dispose removes the old control from the
                // panel; the field is then nulled so a failed lookup below leaves no stale
                // reference.
                userControl_ToolConfig.Parent = null;
                userControl_ToolConfig.Dispose();
                userControl_ToolConfig = null;
            }

            string strName = "";
            int ID = -1;
            if (comboBoxToolConfigCopy.SelectedIndex > -1)
            {
                string strSelected = comboBoxToolConfigCopy.SelectedItem as string;
                strName = comboBoxToolConfigCopy.Items[comboBoxToolConfigCopy.SelectedIndex].ToString();
                // Same index-to-ID mapping as in buttonGetToolConfig_Click; with no selection the
                // ID is -1.
                ID = ToolIDList[comboBoxToolConfigCopy.SelectedIndex];
            }

            MyJobData.Tool tool = new MyJobData.Tool();
            bool bRet = goVisionMain.sensorSystem.SensorInstance.GetToolConfigByID(ID, ref tool);

            // On failure the panel stays empty because the previous control was already removed.
            if (bRet)
            {
                userControl_ToolConfig = new ToolConfig();
                userControl_ToolConfig.Parent = panelToolConfig;
                userControl_ToolConfig.Dock = DockStyle.Fill;
                // The checkbox is read only at click time; toggling it later changes nothing until
                // a show button is clicked again.
                userControl_ToolConfig.ShowToolConfig(tool, checkBox_OnlyEanbledOutput.Checked);
            }
        }

        /// <summary>
        /// Fetches the current job's configuration and logs every tool, each followed by its
        /// measurements, features and tool data.
        /// </summary>
        private void buttonGetJobConfig_Click(object sender, EventArgs e)
        {
            // Job config
            MyJobData.Job job = new MyJobData.Job();
            bool bRet = goVisionMain.sensorSystem.SensorInstance.GetCurrentJobConfig(ref job);
            if (bRet)
            {
                listBoxMessages.Items.Add("Get job configuration of the job " + job.JobName);

                // Numbering restarts at 1 for each tool's measurements, features and tool data, so
                // "1. measurement name" appears once per tool that has measurements.
                for (int i = 0; i < job.ToolCount; i++)
                {
                    MyJobData.Tool tool = job.GetTool(i);

                    listBoxMessages.Items.Add((i + 1).ToString() + ". tool name: " + tool.ToolName + "   type: " + tool.ToolType);

                    // show measurements
                    for (int m = 0; m < tool.MeasurementCount; m++)
                    {
                        MyJobData.Measurement meas = tool.GetMeasurement(m);
                        listBoxMessages.Items.Add((m + 1).ToString() + ". measurement name: " + meas.MeasName + "  ID: " + meas.ID + "  Type: " + meas.Type + "  Enabled: " + meas.MeasEnabled + "  OutputEnabled: " + meas.OutputEnabled);
                    }

                    // show features
                    for (int f = 0; f < tool.FeatureCount; f++)
                    {
                        MyJobData.Feature feature = tool.GetFeature(f);
                        listBoxMessages.Items.Add((f + 1).ToString() + ". feature name: " + feature.FeatName + "  ID: " + feature.ID + "  DataType: " + feature.DataType + "  Type: " + feature.Type + "  Enabled: " + feature.FeatEnabled + "  OutputEnabled: " + feature.OutputEnabled);
                    }

                    // show datas
                    for (int t = 0; t < tool.ToolDataCount; t++)
                    {
                        MyJobData.ToolData toolData = tool.GetToolData(t);
                        listBoxMessages.Items.Add((t + 1).ToString() + ". tool data name: " + toolData.ToolDataName + "  ID: " + toolData.ID + "  Enabled: " + toolData.ToolDataEnabled + "  OutputEnabled: " + toolData.OutputEnabled);
                    }
                }
            }
        }

        /// <summary>
        /// Shares userControl_ToolConfig with buttonShowToolOutput_Click, so whichever button is
        /// clicked last decides what panelToolConfig shows.
        /// </summary>
        private void buttonShowJobOutput_Click(object sender, EventArgs e)
        {
            // Same teardown as in buttonShowToolOutput_Click, so only one ToolConfig control
            // exists at a time.
            if (userControl_ToolConfig != null)
            {
                userControl_ToolConfig.Parent = null;
                userControl_ToolConfig.Dispose();
                userControl_ToolConfig = null;
            }

            // Job config
            MyJobData.Job job = new MyJobData.Job();
            bool bRet = goVisionMain.sensorSystem.SensorInstance.GetCurrentJobConfig(ref job);
            if (bRet)
            {
                userControl_ToolConfig = new ToolConfig();
                userControl_ToolConfig.Parent = panelToolConfig;
                userControl_ToolConfig.Dock = DockStyle.Fill;
                // The job as a whole, not one tool, is passed with the current state of the "only
                // enabled output" checkbox.
                userControl_ToolConfig.ShowJobConfig(job, checkBox_OnlyEanbledOutput.Checked);
            }
        }

        /// <summary>
        /// Creates one configuration control for each of the 14 visualizer element types and stacks
        /// them in panelElemControlTest; nothing is removed, so every click adds another 14.
        /// </summary>
        private void buttonElemControlOnce_Click(object sender, EventArgs e)
        {
            // ElementSurface3D
            GoHMI.MyVisualizerOutput.ElementSurface3D elemSurface3D = new GoHMI.MyVisualizerOutput.ElementSurface3D();
            GoHMI.GraphicalOutputConfigGUISingleElement guiElemSurface3D = new GoHMI.GraphicalOutputConfigGUISingleElement();
            // Setting Parent adds the control to the panel; Dock Top makes each one span the
            // panel's width, and the panel's AutoScroll lets the stack grow beyond its height.
            guiElemSurface3D.Parent = panelElemControlTest;
            guiElemSurface3D.Dock = System.Windows.Forms.DockStyle.Top;
            // Init is called after the control is parented and docked; each control is bound to
            // its own new, default element object.
            guiElemSurface3D.Init(elemSurface3D);

            // ElementPoint3D
            GoHMI.MyVisualizerOutput.ElementPoint3D elemPoint3D = new GoHMI.MyVisualizerOutput.ElementPoint3D();
            GoHMI.GraphicalOutputConfigGUISingleElement guiElemPoint3D = new GoHMI.GraphicalOutputConfigGUISingleElement();
            guiElemPoint3D.Parent = panelElemControlTest;
            guiElemPoint3D.Dock = System.Windows.Forms.DockStyle.Top;
            guiElemPoint3D.Init(elemPoint3D);

            // ElementLine3D
            GoHMI.MyVisualizerOutput.ElementLine3D elemLine3D = new GoHMI.MyVisualizerOutput.ElementLine3D();
            GoHMI.GraphicalOutputConfigGUISingleElement guiElemLine3D = new GoHMI.GraphicalOutputConfigGUISingleElement();
            guiElemLine3D.Parent = panelElemControlTest;
            guiElemLine3D.Dock = System.Windows.Forms.DockStyle.Top;
            guiElemLine3D.Init(elemLine3D);

            // ElementPlane3D
            GoHMI.MyVisualizerOutput.ElementPlane3D elemPlane3D = new GoHMI.MyVisualizerOutput.ElementPlane3D();
            GoHMI.GraphicalOutputConfigGUISingleElement guiElemPlane3D = new GoHMI.GraphicalOutputConfigGUISingleElement();
            guiElemPlane3D.Parent = panelElemControlTest;
            guiElemPlane3D.Dock = System.Windows.Forms.DockStyle.Top;
            guiElemPlane3D.Init(elemPlane3D);

            // ElementSphere3D
            GoHMI.MyVisualizerOutput.ElementSphere3D elemSphere3D = new GoHMI.MyVisualizerOutput.ElementSphere3D();
            GoHMI.GraphicalOutputConfigGUISingleElement guiElemSphere3D = new GoHMI.GraphicalOutputConfigGUISingleElement();
            guiElemSphere3D.Parent = panelElemControlTest;
            guiElemSphere3D.Dock = System.Windows.Forms.DockStyle.Top;
            guiElemSphere3D.Init(elemSphere3D);

            // ElementCube3D
            GoHMI.MyVisualizerOutput.ElementCube3D elemCube3D = new GoHMI.MyVisualizerOutput.ElementCube3D();
            GoHMI.GraphicalOutputConfigGUISingleElement guiElemCube3D = new GoHMI.GraphicalOutputConfigGUISingleElement();
            guiElemCube3D.Parent = panelElemControlTest;
            guiElemCube3D.Dock = System.Windows.Forms.DockStyle.Top;
            guiElemCube3D.Init(elemCube3D);

            // ElementCylinder3D
            GoHMI.MyVisualizerOutput.ElementCylinder3D elemCylinder3D = new GoHMI.MyVisualizerOutput.ElementCylinder3D();
            GoHMI.GraphicalOutputConfigGUISingleElement guiElemCylinder3D = new GoHMI.GraphicalOutputConfigGUISingleElement();
            guiElemCylinder3D.Parent = panelElemControlTest;
            guiElemCylinder3D.Dock = System.Windows.Forms.DockStyle.Top;
            guiElemCylinder3D.Init(elemCylinder3D);

            // ElementPolygonPrism3D
            GoHMI.MyVisualizerOutput.ElementPolygonPrism3D elemPolygonPrism3D = new GoHMI.MyVisualizerOutput.ElementPolygonPrism3D();
            GoHMI.GraphicalOutputConfigGUISingleElement guiElemPolygonPrism3D = new GoHMI.GraphicalOutputConfigGUISingleElement();
            guiElemPolygonPrism3D.Parent = panelElemControlTest;
            guiElemPolygonPrism3D.Dock = System.Windows.Forms.DockStyle.Top;
            guiElemPolygonPrism3D.Init(elemPolygonPrism3D);

            // ElementProfile2D
            GoHMI.MyVisualizerOutput.ElementProfile2D elemProfile2D = new GoHMI.MyVisualizerOutput.ElementProfile2D();
            GoHMI.GraphicalOutputConfigGUISingleElement guiElemProfile2D = new GoHMI.GraphicalOutputConfigGUISingleElement();
            guiElemProfile2D.Parent = panelElemControlTest;
            guiElemProfile2D.Dock = System.Windows.Forms.DockStyle.Top;
            guiElemProfile2D.Init(elemProfile2D);

            // ElementPoint2D
            GoHMI.MyVisualizerOutput.ElementPoint2D elemPoint2D = new GoHMI.MyVisualizerOutput.ElementPoint2D();
            GoHMI.GraphicalOutputConfigGUISingleElement guiElemPoint2D = new GoHMI.GraphicalOutputConfigGUISingleElement();
            guiElemPoint2D.Parent = panelElemControlTest;
            guiElemPoint2D.Dock = System.Windows.Forms.DockStyle.Top;
            guiElemPoint2D.Init(elemPoint2D);

            // ElementLine2D
            GoHMI.MyVisualizerOutput.ElementLine2D elemLine2D = new GoHMI.MyVisualizerOutput.ElementLine2D();
            GoHMI.GraphicalOutputConfigGUISingleElement guiElemLine2D = new GoHMI.GraphicalOutputConfigGUISingleElement();
            guiElemLine2D.Parent = panelElemControlTest;
            guiElemLine2D.Dock = System.Windows.Forms.DockStyle.Top;
            guiElemLine2D.Init(elemLine2D);

            // ElementCircle2D
            GoHMI.MyVisualizerOutput.ElementCircle2D elemCircle2D = new GoHMI.MyVisualizerOutput.ElementCircle2D();
            GoHMI.GraphicalOutputConfigGUISingleElement guiElemCircle2D = new GoHMI.GraphicalOutputConfigGUISingleElement();
            guiElemCircle2D.Parent = panelElemControlTest;
            guiElemCircle2D.Dock = System.Windows.Forms.DockStyle.Top;
            guiElemCircle2D.Init(elemCircle2D);

            // ElementRectangle2D
            GoHMI.MyVisualizerOutput.ElementRectangle2D elemRectangle2D = new GoHMI.MyVisualizerOutput.ElementRectangle2D();
            GoHMI.GraphicalOutputConfigGUISingleElement guiElemRectangle2D = new GoHMI.GraphicalOutputConfigGUISingleElement();
            guiElemRectangle2D.Parent = panelElemControlTest;
            guiElemRectangle2D.Dock = System.Windows.Forms.DockStyle.Top;
            guiElemRectangle2D.Init(elemRectangle2D);

            // ElementPolygon2D
            GoHMI.MyVisualizerOutput.ElementPolygon2D elemPolygon2D = new GoHMI.MyVisualizerOutput.ElementPolygon2D();
            GoHMI.GraphicalOutputConfigGUISingleElement guiElemPolygon2D = new GoHMI.GraphicalOutputConfigGUISingleElement();
            guiElemPolygon2D.Parent = panelElemControlTest;
            guiElemPolygon2D.Dock = System.Windows.Forms.DockStyle.Top;
            // Last of the 14 element types; any new element type needs its own block like these.
            guiElemPolygon2D.Init(elemPolygon2D);
        }
    }
}
