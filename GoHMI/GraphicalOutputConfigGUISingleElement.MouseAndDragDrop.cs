/*
 * Handles mouse and drag-and-drop input on dataGridViewTable for one graphical output element,
 * where each row's Tag holds a GocatorDataSourceType that decides what the row accepts. Color rows
 * open a color dialog on double click and refuse in-place editing. Data-source rows accept drops
 * whose payload sits on the clipboard under a named format. OnDragEnter and
 * dataGridViewTable_DragOver run the same format-versus-Tag test to set the drag cursor, and
 * OnDragDrop repeats that test, reads the object back and passes it to SetNewRawData,
 * SetNewMeasurementID, SetNewFeatureID or SetNewToolDataID. Two row lookups exist because drag
 * events carry screen coordinates while mouse events do not.
 */
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static GoHMI.Types;

namespace GoHMI
{
    public partial class GraphicalOutputConfigGUISingleElement : UserControl
    {
        /// <summary>
        /// Double clicking a color row lets the user pick a new element color, stores it in
        /// _element, shows it in the row and notifies any listener.
        /// </summary>
        void dataGridViewTable_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // The mouse coordinates go to HitTest without conversion, so they are taken to be the
            // table's own client coordinates; drag handlers use the other lookup instead.
            int iRow = this.GetDataGridViewRowIndexFromMousePosition(e.X, e.Y);
            // HitTest reports -1 when the point is on a header or on empty space below the last
            // row, so those clicks do nothing here.
            if (iRow > -1)
            {
                // Every row's Tag must hold a GocatorDataSourceType, because this cast unboxes it
                // directly.
                if ((GocatorDataSourceType)dataGridViewTable.Rows[iRow].Tag == GocatorDataSourceType.gds_Color)
                {
                    // Seeding the dialog with the current color makes it open on that color, and a
                    // cancel leaves _element untouched.
                    colorDialog1.Color = _element.MyColor;
                    if (colorDialog1.ShowDialog(this) == DialogResult.OK)
                    {
                        _element.MyColor = colorDialog1.Color;
                        // Column 1 of a color row shows the chosen color as its cell background
                        // rather than as text.
                        dataGridViewTable.Rows[iRow].Cells[1].Style.BackColor = _element.MyColor;
                        // Clearing the selection keeps the selection highlight from covering the
                        // new background color.
                        dataGridViewTable.Rows[iRow].Cells[1].Selected = false;
                        _changed = true;
                    }
                }
            }
            // _changed is a field that this method never clears, so once it is true, any later
            // double click, even off a row or on a non-color row, raises the event again.
            if (_changed)
            {
                // No listener may be attached, in which case the change is only kept in _element.
                if (changedElement_EventHandler != null)
                {
                    // The control passes itself so a listener holding several of these controls
                    // can tell which element changed.
                    changedElement_EventHandler(this);
                }
            }
        }
        /// <summary>
        /// A single click on a color row only deselects its color cell, so the swatch stays visible
        /// instead of the selection color.
        /// </summary>
        void dataGridViewTable_MouseClick(object sender, MouseEventArgs e)
        {
            int iRow = this.GetDataGridViewRowIndexFromMousePosition(e.X, e.Y);
            if (iRow > -1)
            {
                if ((GocatorDataSourceType)dataGridViewTable.Rows[iRow].Tag == GocatorDataSourceType.gds_Color)
                {
                    dataGridViewTable.Rows[iRow].Cells[1].Selected = false;
                }
            }
        }


        /// <summary>
        /// Color rows cannot be edited in place; cancelling here leaves the double-click dialog as
        /// the only way to change the color.
        /// </summary>
        void dataGridViewTable_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if ((GocatorDataSourceType)dataGridViewTable.Rows[e.RowIndex].Tag == GocatorDataSourceType.gds_Color)
            {
                e.Cancel = true;
            }
        }

        //-----------------------------------------------------
        // Handle drag and drop operations
        //
        // This part allows use to process dataset or data set element dragged and dropped on the
        // table elements. We use the clipboard as a generic way to hold the dragged object though the 
        // nature of the clipboard does not support this. The dragged data is 
        // available to whomever wants it but is subject to being overwritten since we're using the 
        // clipboard. This should not be an issue in our controls. We can't use global variables 
        // since the drop event may happen on a different instance of the container control if the 
        // container is created multiple times in a container collection (e.g. ListBox).

        /*
         * Key steps:
         * 1. Data dropped into the tables elements needs to be added to the clipboard
         * 2. The types of data control which objects in the table can receive which type of data
         *      a) The types of data are implied by the clipboard content format dragged
         */

        void OnDragEnter(object sender, DragEventArgs e)
        {
            // Each flag records whether the clipboard currently holds an object under that format
            // name; the format name is the only sign of what kind of object is being dragged.
            bool MyCanDropSurface  = Clipboard.ContainsData("Surface");
            bool MyCanDropSurfaceInt = Clipboard.ContainsData("SurfaceIntensity");
            bool MyCanDropProfile  = Clipboard.ContainsData("Profile");
            bool MyCanDropMeasData = Clipboard.ContainsData("Measurement");
            bool MyCanDropPointFeature = Clipboard.ContainsData("PointFeature");
            bool MyCanDropLineFeature = Clipboard.ContainsData("LineFeature");
            bool MyCanDropCircleFeature = Clipboard.ContainsData("CircleFeature");
            bool MyCanDropPlaneFeature = Clipboard.ContainsData("PlaneFeature");
            bool MyCanDropTDProfUni  = Clipboard.ContainsData("ToolData uniform profile");
            bool MyCanDropTDProfNonUni 	= Clipboard.ContainsData("ToolData non-uniform profile");
            bool MyCanDropTDSurfUni  = Clipboard.ContainsData("ToolData uniform surface");
            bool MyCanDropTDSurfNonUni = Clipboard.ContainsData("ToolData non-uniform surface");
            bool MyCanDropTDUnknown  = Clipboard.ContainsData("ToolData unknown type");

            // Drag event coordinates are screen coordinates, so this uses the lookup that converts
            // them to table client coordinates before the hit test.
            int iRowIndex = this.GetRowIndexFromMousePosition(e.X, e.Y);
            // A drop is only offered when the pointer is over a row and the clipboard format
            // matches that row's Tag; for example, a "Profile" payload over a gds_RawData_Surface
            // row falls through every test and gets None.
            if (iRowIndex > -1)
            {
                // dataset types
                if ((MyCanDropSurface == true && (GocatorDataSourceType)dataGridViewTable.Rows[iRowIndex].Tag == GocatorDataSourceType.gds_RawData_Surface) ||
                    (MyCanDropSurfaceInt == true && (GocatorDataSourceType)dataGridViewTable.Rows[iRowIndex].Tag == GocatorDataSourceType.gds_RawData_Intensity) ||
                    (MyCanDropProfile == true && (GocatorDataSourceType)dataGridViewTable.Rows[iRowIndex].Tag == GocatorDataSourceType.gds_RawData_Profile))
                {
                    e.Effect = DragDropEffects.Copy;    // indicate a copy means we're dropping on a valid data set element
                }
                // dataset element types
                else if ((MyCanDropMeasData == true && (GocatorDataSourceType)dataGridViewTable.Rows[iRowIndex].Tag == GocatorDataSourceType.gds_Measurement))
                {
                    e.Effect = DragDropEffects.Copy;    // indicate a copy means we're dropping on a valid element
                }
                else if ((MyCanDropPointFeature == true && (GocatorDataSourceType)dataGridViewTable.Rows[iRowIndex].Tag == GocatorDataSourceType.gds_Feature_Point) ||
                         (MyCanDropLineFeature == true && (GocatorDataSourceType)dataGridViewTable.Rows[iRowIndex].Tag == GocatorDataSourceType.gds_Feature_Line) ||
                         (MyCanDropCircleFeature == true && (GocatorDataSourceType)dataGridViewTable.Rows[iRowIndex].Tag == GocatorDataSourceType.gds_Feature_Circle) ||
                         (MyCanDropPlaneFeature == true && (GocatorDataSourceType)dataGridViewTable.Rows[iRowIndex].Tag == GocatorDataSourceType.gds_Feature_Plane))
                {
                    e.Effect = DragDropEffects.Copy;    // indicate a copy means we're dropping on a valid element
                }
                // tooldata data types
                else if ((MyCanDropTDProfUni || MyCanDropTDProfNonUni) && (GocatorDataSourceType)dataGridViewTable.Rows[iRowIndex].Tag == GocatorDataSourceType.gds_ToolData_Profile)
                {
                    // A tool-data profile row accepts either the uniform or the non-uniform
                    // profile format.
                    e.Effect = DragDropEffects.Copy;    // indicate a copy means we're dropping on a valid element
                }
                else if ((MyCanDropTDSurfUni || MyCanDropTDSurfNonUni) && (GocatorDataSourceType)dataGridViewTable.Rows[iRowIndex].Tag == GocatorDataSourceType.gds_ToolData_Surface)
                {
                    // A tool-data surface row likewise accepts either the uniform or the
                    // non-uniform surface format.
                    e.Effect = DragDropEffects.Copy;    // indicate a copy means we're dropping on a valid element
                }
                else
                {
                    e.Effect = DragDropEffects.None;    // not a valid element
                }
            }
            else
            {
                e.Effect = DragDropEffects.None;    // not a valid element
            }
        }

        /// <summary>
        /// The same test is repeated on every move because the pointer can cross rows of different
        /// types within the table; without this, the effect chosen at entry would stay for the
        /// whole drag.
        /// </summary>
        void dataGridViewTable_DragOver(object sender, DragEventArgs e)
        {
            // The flags are re-read from the clipboard on each move event rather than kept from
            // OnDragEnter.
            bool MyCanDropSurface = Clipboard.ContainsData("Surface");
            bool MyCanDropSurfaceInt = Clipboard.ContainsData("SurfaceIntensity");
            bool MyCanDropProfile = Clipboard.ContainsData("Profile");
            bool MyCanDropMeasData = Clipboard.ContainsData("Measurement");
            bool MyCanDropPointFeature = Clipboard.ContainsData("PointFeature");
            bool MyCanDropLineFeature = Clipboard.ContainsData("LineFeature");
            bool MyCanDropCircleFeature = Clipboard.ContainsData("CircleFeature");
            bool MyCanDropPlaneFeature = Clipboard.ContainsData("PlaneFeature");
            bool MyCanDropTDProfUni = Clipboard.ContainsData("ToolData uniform profile");
            bool MyCanDropTDProfNonUni = Clipboard.ContainsData("ToolData non-uniform profile");
            bool MyCanDropTDSurfUni = Clipboard.ContainsData("ToolData uniform surface");
            bool MyCanDropTDSurfNonUni = Clipboard.ContainsData("ToolData non-uniform surface");
            bool MyCanDropTDUnknown = Clipboard.ContainsData("ToolData unknown type");

            // The effect set here is what allows or blocks the later drop, so these branches must
            // match the ones in OnDragDrop.
            int iRowIndex = this.GetRowIndexFromMousePosition(e.X, e.Y);
            if (iRowIndex > -1)
            {
                // dataset types
                if ((MyCanDropSurface == true && (GocatorDataSourceType)dataGridViewTable.Rows[iRowIndex].Tag == GocatorDataSourceType.gds_RawData_Surface) ||
                    (MyCanDropSurfaceInt == true && (GocatorDataSourceType)dataGridViewTable.Rows[iRowIndex].Tag == GocatorDataSourceType.gds_RawData_Intensity) ||
                    (MyCanDropProfile == true && (GocatorDataSourceType)dataGridViewTable.Rows[iRowIndex].Tag == GocatorDataSourceType.gds_RawData_Profile))
                {
                    e.Effect = DragDropEffects.Copy;    // indicate a copy means we're dropping on a valid data set element
                }
                // dataset element types
                else if ((MyCanDropMeasData == true && (GocatorDataSourceType)dataGridViewTable.Rows[iRowIndex].Tag == GocatorDataSourceType.gds_Measurement))
                {
                    e.Effect = DragDropEffects.Copy;    // indicate a copy means we're dropping on a valid element
                }
                else if ((MyCanDropPointFeature == true && (GocatorDataSourceType)dataGridViewTable.Rows[iRowIndex].Tag == GocatorDataSourceType.gds_Feature_Point) ||
                         (MyCanDropLineFeature == true && (GocatorDataSourceType)dataGridViewTable.Rows[iRowIndex].Tag == GocatorDataSourceType.gds_Feature_Line) ||
                         (MyCanDropCircleFeature == true && (GocatorDataSourceType)dataGridViewTable.Rows[iRowIndex].Tag == GocatorDataSourceType.gds_Feature_Circle) ||
                         (MyCanDropPlaneFeature == true && (GocatorDataSourceType)dataGridViewTable.Rows[iRowIndex].Tag == GocatorDataSourceType.gds_Feature_Plane))
                {
                    e.Effect = DragDropEffects.Copy;    // indicate a copy means we're dropping on a valid element
                }
                // tooldata data types
                else if ((MyCanDropTDProfUni || MyCanDropTDProfNonUni) && (GocatorDataSourceType)dataGridViewTable.Rows[iRowIndex].Tag == GocatorDataSourceType.gds_ToolData_Profile)
                {
                    e.Effect = DragDropEffects.Copy;    // indicate a copy means we're dropping on a valid element
                }
                else if ((MyCanDropTDSurfUni || MyCanDropTDSurfNonUni) && (GocatorDataSourceType)dataGridViewTable.Rows[iRowIndex].Tag == GocatorDataSourceType.gds_ToolData_Surface)
                {
                    e.Effect = DragDropEffects.Copy;    // indicate a copy means we're dropping on a valid element
                }
                else
                {
                    e.Effect = DragDropEffects.None;    // not a valid element
                }
            }
            else
            {
                e.Effect = DragDropEffects.None;    // not a valid element
            }
        }

        /// <summary>
        /// Performs the drop by checking the same format-versus-Tag pairs in the same order as the
        /// drag handlers, then reading the matching clipboard object and assigning it to the target
        /// row.
        /// </summary>
        void OnDragDrop(object sender, DragEventArgs e)
        {
            bool MyCanDropSurface = Clipboard.ContainsData("Surface");
            bool MyCanDropSurfaceInt = Clipboard.ContainsData("SurfaceIntensity");
            bool MyCanDropProfile = Clipboard.ContainsData("Profile");
            bool MyCanDropMeasData = Clipboard.ContainsData("Measurement");
            bool MyCanDropPointFeature = Clipboard.ContainsData("PointFeature");
            bool MyCanDropLineFeature = Clipboard.ContainsData("LineFeature");
            bool MyCanDropCircleFeature = Clipboard.ContainsData("CircleFeature");
            bool MyCanDropPlaneFeature = Clipboard.ContainsData("PlaneFeature");
            bool MyCanDropTDProfUni = Clipboard.ContainsData("ToolData uniform profile");
            bool MyCanDropTDProfNonUni = Clipboard.ContainsData("ToolData non-uniform profile");
            bool MyCanDropTDSurfUni = Clipboard.ContainsData("ToolData uniform surface");
            bool MyCanDropTDSurfNonUni = Clipboard.ContainsData("ToolData non-uniform surface");
            bool MyCanDropTDUnknown = Clipboard.ContainsData("ToolData unknown type");

            // Branches are tried in order and only the first match acts; a row whose Tag matches
            // nothing present on the clipboard leaves the drop with no effect.
            int iRowIndex = this.GetRowIndexFromMousePosition(e.X, e.Y);
            if (iRowIndex > -1)
            {
                // dataset types
                if (MyCanDropSurface == true && (GocatorDataSourceType)dataGridViewTable.Rows[iRowIndex].Tag == GocatorDataSourceType.gds_RawData_Surface)
                {
                    // The cast assumes the object stored under "Surface" is a MyJobData.RawData;
                    // the null check skips the assignment if nothing could be read back.
                    MyJobData.RawData MyDropData = (MyJobData.RawData)Clipboard.GetData("Surface");
                    if (MyDropData != null)
                    {
                        // All three raw-data row types (surface, intensity and profile) share
                        // SetNewRawData, keyed by the row index.
                        this.SetNewRawData(iRowIndex, MyDropData);
                    }
                }
                else if (MyCanDropSurfaceInt == true && (GocatorDataSourceType)dataGridViewTable.Rows[iRowIndex].Tag == GocatorDataSourceType.gds_RawData_Intensity)
                {
                    // Intensity data is read under "SurfaceIntensity" but is stored as the same
                    // RawData type as surface and profile data.
                    MyJobData.RawData MyDropData = (MyJobData.RawData)Clipboard.GetData("SurfaceIntensity");
                    if (MyDropData != null)
                    {
                        this.SetNewRawData(iRowIndex, MyDropData);
                    }
                }
                else if (MyCanDropProfile == true && (GocatorDataSourceType)dataGridViewTable.Rows[iRowIndex].Tag == GocatorDataSourceType.gds_RawData_Profile)
                {
                    MyJobData.RawData MyDropData = (MyJobData.RawData)Clipboard.GetData("Profile");
                    if (MyDropData != null)
                    {
                        this.SetNewRawData(iRowIndex, MyDropData);
                    }
                }
                // dataset element types
                else if (MyCanDropMeasData == true && (GocatorDataSourceType)dataGridViewTable.Rows[iRowIndex].Tag == GocatorDataSourceType.gds_Measurement)
                {
                    // A measurement drop carries a MyJobData.Measurement, which is given to
                    // SetNewMeasurementID for this row.
                    MyJobData.Measurement MyDropData = (MyJobData.Measurement)Clipboard.GetData("Measurement");
                    if (MyDropData != null)
                    {
                        SetNewMeasurementID(iRowIndex, MyDropData);
                    }
                }
                else if (MyCanDropPointFeature == true && (GocatorDataSourceType)dataGridViewTable.Rows[iRowIndex].Tag == GocatorDataSourceType.gds_Feature_Point)
                {
                    // Each of the four feature kinds has its own clipboard format and row type,
                    // but all carry a MyJobData.Feature and share SetNewFeatureID.
                    MyJobData.Feature MyDropData = (MyJobData.Feature)Clipboard.GetData("PointFeature");
                    if (MyDropData != null)
                    {
                        SetNewFeatureID(iRowIndex, MyDropData);
                    }
                }
                else if (MyCanDropLineFeature == true && (GocatorDataSourceType)dataGridViewTable.Rows[iRowIndex].Tag == GocatorDataSourceType.gds_Feature_Line)
                {
                    MyJobData.Feature MyDropData = (MyJobData.Feature)Clipboard.GetData("LineFeature");
                    if (MyDropData != null)
                    {
                        SetNewFeatureID(iRowIndex, MyDropData);
                    }
                }
                else if (MyCanDropCircleFeature == true && (GocatorDataSourceType)dataGridViewTable.Rows[iRowIndex].Tag == GocatorDataSourceType.gds_Feature_Circle)
                {
                    MyJobData.Feature MyDropData = (MyJobData.Feature)Clipboard.GetData("CircleFeature");
                    if (MyDropData != null)
                    {
                        SetNewFeatureID(iRowIndex, MyDropData);
                    }
                }
                else if (MyCanDropPlaneFeature == true && (GocatorDataSourceType)dataGridViewTable.Rows[iRowIndex].Tag == GocatorDataSourceType.gds_Feature_Plane)
                {
                    MyJobData.Feature MyDropData = (MyJobData.Feature)Clipboard.GetData("PlaneFeature");
                    if (MyDropData != null)
                    {
                        SetNewFeatureID(iRowIndex, MyDropData);
                    }
                }
                // tooldata data types
                else if ((MyCanDropTDProfUni || MyCanDropTDProfNonUni) && (GocatorDataSourceType)dataGridViewTable.Rows[iRowIndex].Tag == GocatorDataSourceType.gds_ToolData_Profile)
                {
                    // Starting from null means the assignment below is skipped if the chosen
                    // format yields nothing.
                    MyJobData.ToolData MyDropData = null;

                    // If both profile formats are on the clipboard, the uniform one wins and the
                    // non-uniform one is never read.
                    if (MyCanDropTDProfUni)
                    {
                        MyDropData = (MyJobData.ToolData)Clipboard.GetData("ToolData uniform profile");
                    }
                    else
                    {
                        MyDropData = (MyJobData.ToolData)Clipboard.GetData("ToolData non-uniform profile");
                    }

                    if (MyDropData != null)
                    {
                        // Profile and surface tool data both end in SetNewToolDataID; only the row
                        // type and the format name differ.
                        SetNewToolDataID(iRowIndex, MyDropData);
                    }
                }
                else if ((MyCanDropTDSurfUni || MyCanDropTDSurfNonUni) && (GocatorDataSourceType)dataGridViewTable.Rows[iRowIndex].Tag == GocatorDataSourceType.gds_ToolData_Surface)
                {
                    MyJobData.ToolData MyDropData = null;
                    // As with profiles, the uniform surface format takes precedence when both
                    // surface formats are present.
                    if (MyCanDropTDSurfUni)
                    {
                        MyDropData = (MyJobData.ToolData)Clipboard.GetData("ToolData uniform surface");
                    }
                    else
                    {
                        MyDropData = (MyJobData.ToolData)Clipboard.GetData("ToolData non-uniform surface");
                    }

                    if (MyDropData != null)
                    {
                        SetNewToolDataID(iRowIndex, MyDropData);
                    }
                }
            }
        }

        //-----------------------------------------------------
        // Get table cell from drag and drop operations
        //-----------------------------------------------------
        private int GetRowIndexFromMousePosition(int MouseX, int MouseY)
        {
            // convert screen-based x and y 
            Point tableLocalCoordinates = dataGridViewTable.PointToClient(new Point(MouseX, MouseY));
            // HitTest returns a RowIndex of -1 when the converted point is not over a data row,
            // which callers treat as "no valid target".
            return dataGridViewTable.HitTest(tableLocalCoordinates.X, tableLocalCoordinates.Y).RowIndex;
        }

        //-----------------------------------------------------
        // Get table cell from mouse event
        //-----------------------------------------------------
        private int GetDataGridViewRowIndexFromMousePosition(int MouseX, int MouseY)
        {
            // The coordinates are passed to HitTest unchanged, so they must already be relative to
            // dataGridViewTable, as in mouse events raised by it.
            var hitTestInfo = dataGridViewTable.HitTest(MouseX , MouseY);

            // Only the row is used; the column under the pointer is ignored by every caller in
            // this file.
            return hitTestInfo.RowIndex;
        }
    }
}
