/*
 * Shows one row of a job's outputs, which is either a bold header row or one raw data item,
 * measurement, feature or tool data entry, and lets the user drag that entry out of the row. Each
 * Show method can first hide the two enable columns, then sets all four item fields to null and
 * keeps its own copy of the given item, so at most one field is non-null afterwards. OnMouseDown
 * checks the fields in the order raw data, measurement, feature, tool data. It puts a new object
 * built from the held item on the clipboard, under a format name that tells the item's kind, and
 * then starts a Copy drag whose own data is only a placeholder string. The DragEnter handler,
 * which every control in the row shares, sets the effect to None.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Lmi3d.GoSdk;
using Lmi3d.GoSdk.Messages;
using System.Resources;
using Lmi3d.Zen;

namespace GoHMI
{
    public partial class SingleResultConfig : UserControl
    {
        /// <summary>
        /// Values of RawData.OutputSource that OnMouseDown maps to a clipboard format name. Raw
        /// data with any other source value starts no drag.
        /// </summary>
        private const int OutputSourceProfile = 3;
        private const int OutputSourceSurface = 4;
        private const int OutputSourceSurfaceIntensity = 7;

        /// <summary>
        /// ToolDataType codes used twice, once for the type caption in ShowToolData and once for
        /// the clipboard format name in OnMouseDown. Any other code is shown as "Unknown data
        /// type".
        /// </summary>
        private const int ToolDataUniformProfile = 3;
        private const int ToolDataNonUniformProfile = 4;
        private const int ToolDataUniformSurface = 5;
        private const int ToolDataNonUniformSurface = 6;

        /// <summary>
        /// Copy of the raw data item this row shows. Of the four item fields at most one is
        /// non-null, and when all are null a mouse-down does nothing.
        /// </summary>
        private GoHMI.MyJobData.RawData _rawData;

        private GoHMI.MyJobData.Measurement _measurement;

        private GoHMI.MyJobData.Feature _feature;

        private GoHMI.MyJobData.ToolData _toolData;

        /// <summary>
        /// All item fields start null, so the row starts no drag until a Show method has filled
        /// one.
        /// </summary>
        public SingleResultConfig()
        {
            InitializeComponent();
            _rawData = null;
            _measurement = null;
            _feature = null;
            _toolData = null;
        }

        /// <summary>
        /// Turns the row into a column header. No item is held afterwards, so clicking it starts no
        /// drag. With WithoutEnable the row ends at the right edge of the ID column, which with the
        /// designer layout is 678 + 98 = 776 pixels and leaves out the two 74-pixel enable columns.
        /// </summary>
        public void ShowAsHeaderline(Boolean WithoutEnable)
        {
            if (WithoutEnable == true)
            {
                panelEnabled.Visible = false;
                panelOutputEnabled.Visible = false;
                panelMain.Width = panelID.Left + panelID.Width;
                this.Width = panelID.Left + panelID.Width;
            }
            _rawData = null;
            _measurement = null;
            _feature = null;
            _toolData = null;
            labelToolName.Text = "Tool name (Tool ID)";
            // Font(Font, FontStyle) builds a bold font from the label's current font, so each
            // caption keeps its family and size.
            labelToolName.Font = new Font(labelToolName.Font, FontStyle.Bold);
            labelName.Text = "Name";
            labelName.Font = new Font(labelName.Font, FontStyle.Bold);
            labelWhat.Text = "What";
            labelWhat.Font = new Font(labelWhat.Font, FontStyle.Bold);
            labelType.Text = "Type";
            labelType.Font = new Font(labelType.Font, FontStyle.Bold);
            labelID.Text = "ID";
            labelID.Font = new Font(labelID.Font, FontStyle.Bold);
            // In the header the checkboxes are hidden and the caption labels, which are hidden by
            // default, are shown in their place.
            checkBoxEnabled.Visible = false;
            labelEnabled.Visible = true;
            labelEnabled.Font = new Font(labelEnabled.Font, FontStyle.Bold);
            checkBoxOutputEnabled.Visible = false;
            labelOutputEnabled.Visible = true;
            labelOutputEnabled.Font = new Font(labelOutputEnabled.Font, FontStyle.Bold);
        }

        /// <summary>
        /// Stores a new RawData filled by AssignFrom from the argument rather than the caller's
        /// object. The tool name and ID columns stay empty for raw data.
        /// </summary>
        public void ShowRawData(GoHMI.MyJobData.RawData rawData, Boolean WithoutEnable)
        {
            if (WithoutEnable == true)
            {
                panelEnabled.Visible = false;
                panelOutputEnabled.Visible = false;
                panelMain.Width = panelID.Left + panelID.Width;
                this.Width = panelID.Left + panelID.Width;
            }
            _rawData = null;
            _measurement = null;
            _feature = null; 
            _toolData = null;
            _rawData = new GoHMI.MyJobData.RawData();
            _rawData.AssignFrom(rawData);
            labelToolName.Text = "";
            labelName.Text = _rawData.DataName;
            labelWhat.Text = "Raw data";
            {
                // The stored integer is read as a GoDataSource. A value that matches none of the
                // cases shows its number, e.g. 9 gives "Unknown source: 9".
                GoDataSource source = (GoDataSource)_rawData.DataType;
                string Text = "";
                switch (source)
                {
                    case GoDataSource.None:
                        Text = "None";
                        break;
                    case GoDataSource.Top:
                        Text = "Top";
                        break;
                    case GoDataSource.Bottom:
                        Text = "Bottom";
                        break;
                    case GoDataSource.Left:
                        Text = "Left";
                        break;
                    case GoDataSource.Right:
                        Text = "Right";
                        break;
                    case GoDataSource.TopBottom:
                        Text = "TopBottom";
                        break;
                    case GoDataSource.LeftRight:
                        Text = "LeftRight";
                        break;
                    default:
                        Text = "Unknown source: " + _rawData.DataType.ToString();
                        break;
                }
                labelType.Text = Text;
            }
            labelID.Text = "";
            // Raw data carries no enable flag of its own here, so the Enabled box is always shown
            // checked.
            checkBoxEnabled.Checked = true;
            checkBoxOutputEnabled.Checked = _rawData.OutputEnabled;
        }

        /// <summary>
        /// Tool caption is built as name plus ID, e.g. "Tool" and 2 give "Tool (ID: 2)". The other
        /// labels come from the stored copy of the measurement, not from the argument.
        /// </summary>
        public void ShowMeasurment(String toolname, Int32 toolID, GoHMI.MyJobData.Measurement measurement, Boolean WithoutEnable)
        {
            if (WithoutEnable == true)
            {
                panelEnabled.Visible = false;
                panelOutputEnabled.Visible = false;
                panelMain.Width = panelID.Left + panelID.Width;
                this.Width = panelID.Left + panelID.Width;
            }
            _rawData = null;
            _measurement = null;
            _feature = null;
            _toolData = null;
            _measurement = new GoHMI.MyJobData.Measurement();
            _measurement.AssignFrom(measurement);
            labelToolName.Text = toolname + " (ID: " + toolID.ToString() + ")";
            labelName.Text = _measurement.MeasName;
            labelWhat.Text = "Measurement";
            {
                // Enum ToString gives the member name, and an integer with no matching
                // GoMeasurementType member prints as its number.
                Lmi3d.GoSdk.GoMeasurementType type = (Lmi3d.GoSdk.GoMeasurementType)_measurement.Type;
                labelType.Text = type.ToString();
            }
            labelID.Text = _measurement.ID.ToString();
            checkBoxEnabled.Checked = _measurement.MeasEnabled;
            // Output is shown on only when the measurement is enabled too, so a disabled
            // measurement never looks as if it outputs even if its output flag is set.
            checkBoxOutputEnabled.Checked = _measurement.OutputEnabled && _measurement.MeasEnabled;
        }

        /// <summary>
        /// Same layout as ShowMeasurment. The type column adds the feature's own Type value in
        /// parentheses after the data type name, separated by two spaces.
        /// </summary>
        public void ShowFeature(String toolname, Int32 toolID, GoHMI.MyJobData.Feature feature, Boolean WithoutEnable)
        {
            if (WithoutEnable == true)
            {
                panelEnabled.Visible = false;
                panelOutputEnabled.Visible = false;
                panelMain.Width = panelID.Left + panelID.Width;
                this.Width = panelID.Left + panelID.Width;
            }
            _rawData = null;
            _measurement = null;
            _feature = null;
            _toolData = null;
            _feature = new GoHMI.MyJobData.Feature();
            _feature.AssignFrom(feature);
            labelToolName.Text = toolname + " (ID: " + toolID.ToString() + ")";
            labelName.Text = _feature.FeatName;
            labelWhat.Text = "Feature";
            {
                Lmi3d.GoSdk.GoFeatureDataType type = (Lmi3d.GoSdk.GoFeatureDataType)_feature.DataType;
                labelType.Text = type.ToString() + "  (" + _feature.Type.ToString() + ")";
            }
            labelID.Text = _feature.ID.ToString();
            checkBoxEnabled.Checked = _feature.FeatEnabled;
            checkBoxOutputEnabled.Checked = _feature.OutputEnabled && _feature.FeatEnabled;
        }

        /// <summary>
        /// Same layout as ShowMeasurment, with the type caption taken from the ToolData constants
        /// above instead of an SDK enum.
        /// </summary>
        public void ShowToolData(String toolname, Int32 toolID, GoHMI.MyJobData.ToolData toolData, Boolean WithoutEnable)
        {
            if (WithoutEnable == true)
            {
                panelEnabled.Visible = false;
                panelOutputEnabled.Visible = false;
                panelMain.Width = panelID.Left + panelID.Width;
                this.Width = panelID.Left + panelID.Width;
            }
            _rawData = null;
            _measurement = null;
            _feature = null;
            _toolData = null;
            _toolData = new GoHMI.MyJobData.ToolData();
            _toolData.AssignFrom(toolData);
            labelToolName.Text = toolname + " (ID: " + toolID.ToString() + ")";
            labelName.Text = _toolData.ToolDataName;
            labelWhat.Text = "Tool data";
            {
                // The chain tests the same four codes that OnMouseDown uses, so a caption and the
                // clipboard format name always describe the same kind.
                if (_toolData.ToolDataType == ToolDataUniformProfile)
                    labelType.Text = "Uniform spaced profile";
                else if (_toolData.ToolDataType == ToolDataNonUniformProfile)
                    labelType.Text = "Non-uniform spaced profile";
                else if (_toolData.ToolDataType == ToolDataUniformSurface)
                    labelType.Text = "Uniform spaced surface";
                else if (_toolData.ToolDataType == ToolDataNonUniformSurface)
                    labelType.Text = "Non-uniform spaced surface";
                else
                    labelType.Text = "Unknown data type";
            }
            labelID.Text = _toolData.ID.ToString();
            checkBoxEnabled.Checked = _toolData.ToolDataEnabled;
            checkBoxOutputEnabled.Checked = _toolData.OutputEnabled && _toolData.ToolDataEnabled;
        }

        /// <summary>
        /// Reacts to the left button only. The held item decides the clipboard format. DoDragDrop
        /// runs a modal drag loop and returns only when the drag ends.
        /// </summary>
        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (_rawData != null)
                {
                    if (_rawData.OutputSource == OutputSourceSurface)
                    {
                        // Builds a new object from the listed fields rather than putting the
                        // stored copy on the clipboard, so only these fields are passed on.
                        Clipboard.SetData("Surface", new GoHMI.MyJobData.RawData(_rawData.DataName, _rawData.OutputSource, _rawData.DataType, _rawData.OutputEnabled));
                        DoDragDrop("this text is unimportant", DragDropEffects.Copy);
                    }
                    else if (_rawData.OutputSource == OutputSourceSurfaceIntensity)
                    {
                        Clipboard.SetData("SurfaceIntensity", new GoHMI.MyJobData.RawData(_rawData.DataName, _rawData.OutputSource, _rawData.DataType, _rawData.OutputEnabled));
                        DoDragDrop("this text is unimportant", DragDropEffects.Copy);
                    }
                    else if (_rawData.OutputSource == OutputSourceProfile)
                    {
                        Clipboard.SetData("Profile", new GoHMI.MyJobData.RawData(_rawData.DataName, _rawData.OutputSource, _rawData.DataType, _rawData.OutputEnabled));
                        DoDragDrop("this text is unimportant", DragDropEffects.Copy);
                    }
                }
                else if (_measurement != null)
                {
                    // Measurements are the only kind whose clipboard copy also carries the
                    // decision minimum and maximum.
                    Clipboard.SetData("Measurement", new GoHMI.MyJobData.Measurement(_measurement.MeasName, _measurement.ID, _measurement.Type, _measurement.MeasEnabled, _measurement.OutputEnabled, _measurement.DecisionMin, _measurement.DecisionMax));
                    DoDragDrop("this text is unimportant", DragDropEffects.Copy);
                }
                else if (_feature != null)
                {
                    // DataType is stored as an int, so it is compared with the GoFeatureDataType
                    // members cast to int.
                    if(_feature.DataType == (int)GoFeatureDataType.Point)
                    {
                        Clipboard.SetData("PointFeature", new GoHMI.MyJobData.Feature(_feature.FeatName, _feature.ID, _feature.DataType, _feature.Type, _feature.FeatEnabled, _feature.OutputEnabled));
                        DoDragDrop("this text is unimportant", DragDropEffects.Copy);
                    }
                    else if (_feature.DataType == (int)GoFeatureDataType.Line)
                    {
                        Clipboard.SetData("LineFeature", new GoHMI.MyJobData.Feature(_feature.FeatName, _feature.ID, _feature.DataType, _feature.Type, _feature.FeatEnabled, _feature.OutputEnabled));
                        DoDragDrop("this text is unimportant", DragDropEffects.Copy);
                    }
                    else if (_feature.DataType == (int)GoFeatureDataType.Circle)
                    {
                        Clipboard.SetData("CircleFeature", new GoHMI.MyJobData.Feature(_feature.FeatName, _feature.ID, _feature.DataType, _feature.Type, _feature.FeatEnabled, _feature.OutputEnabled));
                        DoDragDrop("this text is unimportant", DragDropEffects.Copy);
                    }
                    else if (_feature.DataType == (int)GoFeatureDataType.Plane)
                    {
                        Clipboard.SetData("PlaneFeature", new GoHMI.MyJobData.Feature(_feature.FeatName, _feature.ID, _feature.DataType, _feature.Type, _feature.FeatEnabled, _feature.OutputEnabled));
                        DoDragDrop("this text is unimportant", DragDropEffects.Copy);
                    }
                    else
                    {
                        // For feature data types other than point, line, circle and plane,
                        // whatever an earlier drag left on the clipboard is removed and no drag
                        // starts.
                        Clipboard.Clear();
                    }
                }
                else if (_toolData != null)
                {
                    // Every tool data item gets a clipboard entry, and an unrecognised type code
                    // goes under its own "unknown type" format instead of being skipped.
                    if (_toolData.ToolDataType == ToolDataUniformProfile)
                        Clipboard.SetData("ToolData uniform profile", new GoHMI.MyJobData.ToolData(_toolData.ToolDataName, _toolData.ID, _toolData.ToolDataEnabled, _toolData.OutputEnabled, _toolData.ToolDataType));
                    else if (_toolData.ToolDataType == ToolDataNonUniformProfile)
                        Clipboard.SetData("ToolData non-uniform profile", new GoHMI.MyJobData.ToolData(_toolData.ToolDataName, _toolData.ID, _toolData.ToolDataEnabled, _toolData.OutputEnabled, _toolData.ToolDataType));
                    else if (_toolData.ToolDataType == ToolDataUniformSurface)
                        Clipboard.SetData("ToolData uniform surface", new GoHMI.MyJobData.ToolData(_toolData.ToolDataName, _toolData.ID, _toolData.ToolDataEnabled, _toolData.OutputEnabled, _toolData.ToolDataType));
                    else if (_toolData.ToolDataType == ToolDataNonUniformSurface)
                        Clipboard.SetData("ToolData non-uniform surface", new GoHMI.MyJobData.ToolData(_toolData.ToolDataName, _toolData.ID, _toolData.ToolDataEnabled, _toolData.OutputEnabled, _toolData.ToolDataType));
                    else
                        Clipboard.SetData("ToolData unknown type", new GoHMI.MyJobData.ToolData(_toolData.ToolDataName, _toolData.ID, _toolData.ToolDataEnabled, _toolData.OutputEnabled, _toolData.ToolDataType));
                    // One drag call follows whichever format was set above, so tool data of
                    // unknown type is dragged as well.
                    DoDragDrop("this text is unimportant", DragDropEffects.Copy);
                }
            }
        }

        /// <summary>
        /// Shared by the row's panels, labels and checkboxes. Setting None makes the row refuse
        /// every drop, including a drag that started from the row itself.
        /// </summary>
        private void OnDragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Removes the clipboard item once a drop lands here.
        /// </summary>
        private void OnDragDrop(object sender, DragEventArgs e)
        {
            Clipboard.Clear();
        }

        /// <summary>
        /// Disposes designer components only on an explicit dispose, and always drops the
        /// references to the held item before the base class runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            _rawData = null;
            _measurement = null;
            _feature = null;
            _toolData = null;
            base.Dispose(disposing);
        }
    }
}
