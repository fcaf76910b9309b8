using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GoHMI_Example_Show2D
{
    public partial class GoHMI_Example_Show2D : Form
    {
        //For GoHMI
        private GoHMI.Main goHMI_Main = null;

        //For 2D
        private GoHMI.GoHMI_Show2D show2D = null;

        //Lock
        private object initLock = new object();

        public GoHMI_Example_Show2D()
        {
            // Must run before the handlers below are attached. The combo box fields stay null
            // until it creates them.
            InitializeComponent();

            //Get goHMI_Main
            //Must be called in the constructor of the main window/form/control
            goHMI_Main = GoHMI.Main.Instance;

            //Attach the event handler
            simpleSensorComboBox_Serials.SerialListChanged +=
                new GoHMI.SimpleSensorComboBox.SerialListChanged_EventHandler(SerialListChangedEventHandler);
            simpleSensorComboBox_Jobs.CurrJobChanged +=
                new GoHMI.SimpleSensorComboBox.CurrJobChanged_EventHandler(JobChangedEventHandler);
            simpleSensorComboBox_Jobs.JobListChanged +=
                new GoHMI.SimpleSensorComboBox.JobListChanged_EventHandler(JobListChangedEventHandler);
        }

        /// <summary>
        /// The 2D view is released before the shared GoHMI.Main instance is disposed.
        /// </summary>
        private void GoHMI_Example_Show2D_FormClosing(object sender, FormClosingEventArgs e)
        {
            FreeShow2D();
            goHMI_Main.Dispose();
        }

        private void SerialListChangedEventHandler(object sender, GoHMI.MySerial_EventArgs e)
        {
            // Only events from the serial combo box are handled. An empty or null list is ignored.
            if (sender == this.simpleSensorComboBox_Serials)
            {
                List<int> serialsList = e.GetSerialList();
                if (serialsList == null)
                    return;

                int n = serialsList.Count;

                //Get the first serial found.
                int currSerial = -1;
                for (int i = 0; i < n; i++)
                {
                    if (i == 0) currSerial = serialsList[i];
                }
            }
            return;
        }

        private void JobListChangedEventHandler(object sender, GoHMI.MyJob_EventArgs e)
        {
            // Only events from the job combo box are handled. A null list returns at once.
            if (sender == this.simpleSensorComboBox_Jobs)
            {
                List<string> jobNameList = e.GetJobNameList();
                if (jobNameList == null)
                    return;

                int n = jobNameList.Count;
            }

            return;
        }

        private void JobChangedEventHandler(object sender, GoHMI.MyJob_EventArgs e)
        {
            // Events from other senders are ignored. The unnamed job leaves the view untouched.
            if (sender == this.simpleSensorComboBox_Jobs)
            {
                //Make sure the current job is not the unnamed one which is used immediately after connection.
                //In that case we just let the 2D display nothing.
                if (e.JobName != GoHMI.Constants.UnnamedJobName)
                {
                    //Get the current configuration for the active job only.
                    CreateRunStatsFromAllOutputMeasWithAllStats();
                }
            }
        }

        /// <summary>
        /// Nulling the field makes repeated calls harmless and lets callers test show2D for null.
        /// </summary>
        private void FreeShow2D()
        {
            if (show2D != null)
            {
                show2D.Dispose();
                show2D = null;
            }
        }

        private void CreateRunStatsFromAllOutputMeasWithAllStats()
        {           
            // Each rebuild runs under initLock and frees the old view first. Any early return
            // below then leaves show2D null and the panel empty, never showing a stale job.
            lock (initLock)
            {
                FreeShow2D();               

                GoHMI.Sensor currSensor = this.goHMI_Main.sensor;

                //Get the current running job stuff
                int sensorSerial = currSensor.Serial;
                string jobName;
                bool jobChanged;
                // A failed job name or config query returns with the view already freed, so
                // nothing is drawn.
                bool retSuccess = currSensor.GetCurrentJobName(out jobName, out jobChanged);
                if (!retSuccess)
                    return;
                GoHMI.MyJobData.Job jobToUpdate = null;
                retSuccess = currSensor.GetCurrentJobConfig(ref jobToUpdate);
                if (!retSuccess)
                    return;

                ///Check if we have work to do... if we don't have anything attached to 2D with all stats that we want to use,
                ///then there is no point in setting this up.
                bool hasWorkTodo = false;
                // A pre-scan decides whether anything would be drawn. The view is built only if
                // some raw data output is a raw profile, or some enabled tool data is a profile
                // (either unit). Otherwise the panel stays empty.
                for (int sp = 0; sp < jobToUpdate.RawDataCount; sp++)
                {
                    GoHMI.MyJobData.RawData spatialData = jobToUpdate.GetRawData(sp);
                    if (spatialData.OutputEnabled)
                    {
                        // OutputSource is an int, so it is compared against the SDK output source
                        // code for raw profiles.
                        if (spatialData.OutputSource == GoHMI.GoSDK_Constants.GoSourceDataType_RawProfile)
                        {
                            hasWorkTodo = true;
                            break;
                        }
                    }
                }
                if (!hasWorkTodo)
                {
                    for (int t = 0; t < jobToUpdate.ToolCount; t++)
                    {
                        GoHMI.MyJobData.Tool currTool = jobToUpdate.GetTool(t);
                        //Pixel Streaming...
                        for (int td = 0; td < currTool.ToolDataCount; td++)
                        {
                            GoHMI.MyJobData.ToolData toolData = currTool.GetToolData(td);
                            if (toolData.ToolDataEnabled && toolData.OutputEnabled)
                            {
                                if (toolData.ToolDataType == GoHMI.GoSDK_Constants.GoToolData_Profile ||
                                    toolData.ToolDataType == GoHMI.GoSDK_Constants.GoToolData_ProfileMM)
                                {
                                    hasWorkTodo = true;
                                }
                            }
                        }
                    }
                }

                if (hasWorkTodo)
                {
                    //Define elements to display
                    GoHMI.MyVisualizerOutput.GraphicalOutputConfig myVisOutputCfg = new GoHMI.MyVisualizerOutput.GraphicalOutputConfig();

                    // The serial is read once at the start. The saved setup belongs to the sensor
                    // that was current at that moment.
                    myVisOutputCfg.Serial = sensorSerial;

                    //Want a 2D display.
                    myVisOutputCfg.VisualizerType = GoHMI.Types.VisType.vis_2D;

                    //Configure the labelled frame.
                    //Want labelled frame
                    myVisOutputCfg.labelledFrame.ShowLabelledFrame = true;

                    //Want a fixed range
                    myVisOutputCfg.labelledFrame.RangeType = GoHMI.Types.LabelledFrameType.lft_Fixed;

                    //Using a fixed range, so set it to the maximum size of the active areas or some other predefined range.
                    double minX, maxX, minY, maxY, minZ, maxZ;
                    // When the sensor reports no active area, every axis falls back to -50..50.
                    // That gives a fixed frame 100 units wide, centred on 0.
                    if (currSensor.GetActiveAreaOfCurrentJob(out minX, out maxX, out minY, out maxY, out minZ, out maxZ))
                    {
                        myVisOutputCfg.labelledFrame.LabelledFrameFixedRangeXMin = minX;
                        myVisOutputCfg.labelledFrame.LabelledFrameFixedRangeXMax = maxX;
                        myVisOutputCfg.labelledFrame.LabelledFrameFixedRangeYMin = minY;
                        myVisOutputCfg.labelledFrame.LabelledFrameFixedRangeYMax = maxY;
                        myVisOutputCfg.labelledFrame.LabelledFrameFixedRangeZMin = minZ;
                        myVisOutputCfg.labelledFrame.LabelledFrameFixedRangeZMax = maxZ;
                    }
                    else
                    {
                        myVisOutputCfg.labelledFrame.LabelledFrameFixedRangeXMin = -50.0;
                        myVisOutputCfg.labelledFrame.LabelledFrameFixedRangeXMax = 50.0;
                        myVisOutputCfg.labelledFrame.LabelledFrameFixedRangeYMin = -50.0;
                        myVisOutputCfg.labelledFrame.LabelledFrameFixedRangeYMax = 50.0;
                        myVisOutputCfg.labelledFrame.LabelledFrameFixedRangeZMin = -50.0;
                        myVisOutputCfg.labelledFrame.LabelledFrameFixedRangeZMax = 50.0;
                    }

                    //Attach elements to this configuration:
                    //First, the spatial data stats
                    for (int sp = 0; sp < jobToUpdate.RawDataCount; sp++)
                    {
                        GoHMI.MyJobData.RawData spatialData = jobToUpdate.GetRawData(sp);
                        if (spatialData.OutputEnabled)
                        {
                            if (spatialData.OutputSource == GoHMI.GoSDK_Constants.GoSourceDataType_RawProfile)
                            {
                                // Each raw data source with raw profile output is drawn as red points
                                // of size 2.
                                GoHMI.MyVisualizerOutput.ElementProfile2D element = new GoHMI.MyVisualizerOutput.ElementProfile2D();
                                element.DataSource_RawData = spatialData.DataType;
                                element.Definition = global::GoHMI.Types.ElementDefinitionMethod.edm_Profile_RawData;
                                element.Size = 2;
                                element.MyColor = System.Drawing.Color.Red;
                                myVisOutputCfg.AttachElement(element);
                            }
                        }
                    }


                    //Now the tool stats/measurements
                    for (int t = 0; t < jobToUpdate.ToolCount; t++)
                    {
                        GoHMI.MyJobData.Tool currTool = jobToUpdate.GetTool(t);

                        // Only tools whose source dimension is 2 contribute point, line and circle
                        // elements.
                        if (currTool.SourceDim == 2)
                        {
                            for (int f = 0; f < currTool.FeatureCount; f++)
                            {
                                GoHMI.MyJobData.Feature feat = currTool.GetFeature(f);
                                //Render point stats when attached
                                if (feat.FeatEnabled && feat.OutputEnabled) //Should be enabled and have output enabled if we are here
                                {
                                    // Feature types other than point, line and circle are skipped
                                    // without an element.
                                    if (feat.DataType == GoHMI.GoSDK_Constants.GoFeatureType_Point)
                                    {
                                        //Setup Closed Point for rendering:
                                        GoHMI.MyVisualizerOutput.ElementPoint2D element = new GoHMI.MyVisualizerOutput.ElementPoint2D();
                                        //Get's the name from the tool ID
                                        element.DataSource_PointFeatureID = feat.ID;
                                        //Point Block with fixed false size.
                                        element.Definition = global::GoHMI.Types.ElementDefinitionMethod.edm_Point_Feat;
                                        element.MyColor = System.Drawing.Color.Blue;
                                        element.Size = 10;
                                        myVisOutputCfg.AttachElement(element);
                                    }
                                    else if (feat.DataType == GoHMI.GoSDK_Constants.GoFeatureType_Line)
                                    {
                                        //Setup Closed Line for rendering:
                                        GoHMI.MyVisualizerOutput.ElementLine2D element = new GoHMI.MyVisualizerOutput.ElementLine2D();
                                        //Get's the name from the tool ID
                                        element.DataSource_LineFeatureID = feat.ID;
                                        //Line Block with fixed false end points.
                                        element.Definition = global::GoHMI.Types.ElementDefinitionMethod.edm_Line2D_Feature;
                                        element.MyColor = System.Drawing.Color.Yellow;
                                        element.Size = 1;
                                        myVisOutputCfg.AttachElement(element);
                                    }
                                    else if (feat.DataType == GoHMI.GoSDK_Constants.GoFeatureType_Circle)
                                    {
                                        //Setup Closed Circle for rendering:
                                        GoHMI.MyVisualizerOutput.ElementCircle2D element = new GoHMI.MyVisualizerOutput.ElementCircle2D();
                                        //Get's the name from the tool ID
                                        element.DataSource_CircleFeatureID = feat.ID;
                                        //Circle Block with fixed circle
                                        element.Definition = global::GoHMI.Types.ElementDefinitionMethod.edm_Circle2D_Feature;
                                        element.MyColor = System.Drawing.Color.Green;
                                        element.Size = 1;
                                        myVisOutputCfg.AttachElement(element);
                                    }
                                }
                            }

                            //Handle special case of circle tool:
                            if (currTool.ToolType == GoHMI.GoSDK_Constants.GoExtToolType_GroovePositioner)
                            {
                                // A circle tool also gets a resizable circle built from its
                                // "Center Point" feature and its "Radius" measurement. Both IDs
                                // start at -1, and only the first enabled, output-enabled match by
                                // exact name is taken.
                                int measRadiusID = -1;
                                int featCenterPointID = -1;
                                for (int f = 0; f < currTool.FeatureCount; f++)
                                {
                                    GoHMI.MyJobData.Feature feat = currTool.GetFeature(f);
                                    if (feat.FeatEnabled && feat.OutputEnabled)
                                    {
                                        // The name test is an exact, case-sensitive string
                                        // comparison.
                                        if (feat.FeatName == "Center Point")
                                        {
                                            featCenterPointID = feat.ID;
                                            break;
                                        }
                                    }
                                }

                                for (int m = 0; m < currTool.MeasurementCount; m++)
                                {
                                    GoHMI.MyJobData.Measurement meas = currTool.GetMeasurement(m);
                                    if (meas.MeasEnabled && meas.OutputEnabled)
                                    {
                                        if (meas.MeasName == "Radius")
                                        {
                                            measRadiusID = meas.ID;
                                            break;
                                        }
                                    }
                                }

                                // Attached only when both lookups succeeded. This is in addition
                                // to any elements the feature loop above already added for the
                                // same tool.
                                if (measRadiusID > -1 && featCenterPointID > -1)
                                {
                                    //Can attach circle
                                    GoHMI.MyVisualizerOutput.ElementCircle2D element = new GoHMI.MyVisualizerOutput.ElementCircle2D();
                                    //Circle Block with fixed diameter and resizable by the measurement
                                    element.Definition = global::GoHMI.Types.ElementDefinitionMethod.edm_Circle2D_CenterFeat;
                                    element.DataSource_CenterPointFeatureID = featCenterPointID;
                                    element.DataSource_RadiusMeasID = measRadiusID;
                                    element.MyColor = System.Drawing.Color.Green;
                                    element.Size = 1;
                                    myVisOutputCfg.AttachElement(element);
                                }
                            }
                        }

                        //Last, the pixest streaming stats
                        for (int td = 0; td < currTool.ToolDataCount; td++)
                        {
                            // This loop runs for every tool, whatever its SourceDim. Pixel
                            // streaming data can appear even when the tool adds no point, line or
                            // circle elements.
                            GoHMI.MyJobData.ToolData toolData = currTool.GetToolData(td);
                            //Pixel Streaming...
                            if (toolData.ToolDataEnabled && toolData.OutputEnabled)
                            {
                                if (toolData.ToolDataType == GoHMI.GoSDK_Constants.GoToolData_Profile ||
                                    toolData.ToolDataType == GoHMI.GoSDK_Constants.GoToolData_ProfileMM)
                                {
                                    GoHMI.MyVisualizerOutput.ElementProfile2D element = new GoHMI.MyVisualizerOutput.ElementProfile2D();
                                    element.DataSource_ToolDataID = toolData.ID;
                                    element.Definition = global::GoHMI.Types.ElementDefinitionMethod.edm_Profile_ToolData;
                                    element.Size = 2;
                                    // Colour depends on the index td, not on how many blocks were
                                    // attached. Skipped disabled entries still count, so index 0
                                    // is yellow, 1 green, and 2 onwards cyan.
                                    if (td == 0)
                                        element.MyColor = System.Drawing.Color.Yellow;
                                    else if (td == 1)
                                        element.MyColor = System.Drawing.Color.Green;
                                    else
                                        element.MyColor = System.Drawing.Color.Cyan;
                                    myVisOutputCfg.AttachElement(element);
                                }
                            }
                        }
                    }

                    string path = Application.StartupPath + "\\TestTest2D.xml";
                    // The setup is written before the control is created. The same file beside the
                    // executable is overwritten on each job change and can be reopened with the
                    // load button.
                    myVisOutputCfg.WriteToXMLFile(path);

                    //Load it into the 2D control
                    show2D = new GoHMI.GoHMI_Show2D(this.panelShow2D, DockStyle.Fill, new System.Drawing.Point(0, 0), myVisOutputCfg);
                    //Force an auto-scale
                    show2D.AutoScale(GoHMI.Types.Show2DResetView.XY1To1_Data);
                }
            }
        }

        private void BTN_LoadConfig_Click(object sender, EventArgs e)
        {
            // The current view is freed before the dialog opens, so cancelling leaves the panel
            // empty. This path does not take initLock.
            FreeShow2D();

            openFileDialog1.Title = "Open config file for 2D...";
            openFileDialog1.Filter = "xml files (*.xml)|*.xml";
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.AddExtension = true;
            openFileDialog1.InitialDirectory = Application.StartupPath + "\\";

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                //Create a 2D control
                bool retSuccess = goHMI_Main.LoadConfig_Create2DControl(
                    openFileDialog1.FileName,
                    this.panelShow2D,
                    System.Windows.Forms.DockStyle.Fill,
                    new System.Drawing.Point(0, 0),
                    out show2D);

                // Loaded setups are scaled with XY1To1_Frame. Views built from the job are
                // scaled with XY1To1_Data instead.
                if (retSuccess)
                {
                    //Force an auto-scale
                    show2D.AutoScale(GoHMI.Types.Show2DResetView.XY1To1_Frame);
                }
            }
        }
    }
}
