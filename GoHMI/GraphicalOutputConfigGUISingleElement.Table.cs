/*
 * Rebuilds the two-column property grid that shows the data-source settings of one visualizer
 * element, one row per setting. The single method first clears the grid and detaches its
 * value-changed handler. It then switches on the element's Type, casts the shared _element field
 * to the matching class, and adds rows chosen by the element's Definition. Each row is followed by
 * the common transparency, size and color rows for that type. Finally it unlocks the rows, resizes
 * the control to fit, resets the column widths and reattaches the handler. Other code must set
 * _element before calling, since every branch reads it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GoHMI;
namespace GoHMI
{
    public partial class GraphicalOutputConfigGUISingleElement : UserControl
    {

        /// <summary>
        /// Rebuilds dataGridViewTable from scratch for the current _element, so it can be called
        /// again whenever the element or its Definition changes. Nothing is carried over from the
        /// previous contents. The row labels, their order, their Tags and the combo-box cells all
        /// come from the Type and Definition switches below. Afterwards the control's height is
        /// adjusted against the row count and _minHeight, and ReinitTableColWidth runs. The method
        /// has no return value; its results are the grid contents, the control size and the
        /// restored event subscription.
        /// </summary>
        private void ReadjustTable()
        {
            // The value-changed handler is detached first, so it does not run while the rows below
            // are cleared, filled and given initial values. Removing a handler that is not
            // subscribed is a no-op in C#, so this is harmless on the first call. Because the
            // handler is added back as the last step, each call leaves exactly one subscription in
            // place if there was one before. An exception thrown in between would leave it
            // detached.
            dataGridViewTable.CellValueChanged -= dataGridViewTable_CellValueChanged;
            // Rows are cleared before columns so that no rows are left referring to the columns
            // that are about to be removed. Together these two calls discard any combo-box cell,
            // color cell or Tag placed by an earlier call. As a result, the indexes 0 and 1 used
            // later for the combo-box rows always refer to rows added in this call.
            dataGridViewTable.Rows.Clear();
            dataGridViewTable.Columns.Clear();
            // Both headers are hidden, so the grid looks like a plain two-column property list.
            // The first column carries the visible label of each row instead of a header.
            dataGridViewTable.RowHeadersVisible = false;
            dataGridViewTable.ColumnHeadersVisible = false;
            // Setting ColumnCount to 2 creates two default text-box columns. Column 0 holds the
            // label and column 1 holds the value the user can edit. Every string[] added as a row
            // below maps element 0 to the label and element 1, if present, to the value. A
            // one-element array leaves the value cell empty.
            dataGridViewTable.ColumnCount = 2;
            dataGridViewTable.Columns[0].Name = "Name";
            dataGridViewTable.Columns[1].Name = "ID";
            // The label column gets a beige background, which sets it apart from the editable
            // value column. Column 0 is also made read-only near the end of the method.
            dataGridViewTable.Columns[0].DefaultCellStyle.BackColor = System.Drawing.Color.Beige;

            // Filled only after all rows exist: the header allowance plus one RowTemplate height
            // per row. It decides whether the control must grow or fall back to _minHeight.
            int height_tmp;

            // Each case casts _element to its concrete class and adds that type's source rows
            // followed by its shared appearance rows. If Type matches no case, no rows are added.
            // The control then ends up with height_tmp equal to just the fixed allowance, and the
            // _minHeight branch below decides its size.
            switch (_element.Type)
            {
                //Surface type
                case Types.ElementType.elem_Surface3D:
                    {
                        // The cast relies on _element's runtime class agreeing with its Type
                        // value. If they disagree, the cast throws InvalidCastException before any
                        // row has been added.
                        MyVisualizerOutput.ElementSurface3D MyElementSurface3D = (MyVisualizerOutput.ElementSurface3D)_element;

                        // The inner switch picks the source rows from how the element is defined.
                        // A Definition that matches neither case adds no source rows, so only the
                        // Transparency row follows.
                        switch (_element.Definition)
                        {
                            // Raw-data surfaces get two combo-box rows: the surface source first
                            // and the optional intensity source second. Their fixed positions at
                            // index 0 and 1 depend on the grid having been cleared and on these
                            // being the first two rows added.
                            case Types.ElementDefinitionMethod.edm_Surface_RawData:
                                // Only the label is supplied here. The value cell of this row is
                                // replaced by a combo-box cell a few statements later, so an
                                // initial value would be discarded anyway.
                                string[] ds = { "Surface source" };
                                dataGridViewTable.Rows.Add(ds);
                                // The Tag marks the row's kind of source, so code that reads the
                                // row back can tell it apart from the intensity row. The tag is
                                // set on the row at index RowCount - 1, the last row in the
                                // collection.
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_RawData_Surface;
                                // A fresh combo-box cell is built for each call rather than
                                // shared. A cell instance can belong to only one grid position,
                                // which is why cb2 below is a separate object.
                                DataGridViewComboBoxCell cb = new DataGridViewComboBoxCell();
                                // ComboBox display style draws the drop-down button at all times,
                                // not only while the cell is being edited, so the user can see the
                                // value is picked from a list.
                                cb.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
                                // The seven item strings form the fixed list of choices. The
                                // switch below must produce one of exactly these strings, since
                                // the cell's Value is compared against its Items.
                                cb.Items.Add("None");
                                cb.Items.Add("Top");
                                cb.Items.Add("Bottom");
                                cb.Items.Add("Left");
                                cb.Items.Add("Right");
                                cb.Items.Add("TopBottom");
                                cb.Items.Add("LeftRight");
                                // If DataSource_RawData matches none of the listed
                                // GoDataSource values, Value stays unset and the cell shows
                                // no selection.
                                switch (MyElementSurface3D.DataSource_RawData)
                                {
                                    // Each GoDataSource constant maps to the item string of the
                                    // same name. For example, a DataSource_RawData equal to
                                    // GoDataSource_Bottom selects "Bottom". DisplayMember is given
                                    // the same string as Value in every case.
                                    case GoSDK_Constants.GoDataSource_None:
                                        cb.Value = "None";
                                        cb.DisplayMember = "None";
                                        break;
                                    case GoSDK_Constants.GoDataSource_Top:
                                        cb.Value = "Top";
                                        cb.DisplayMember = "Top";
                                        break;
                                    case GoSDK_Constants.GoDataSource_Bottom:
                                        cb.Value = "Bottom";
                                        cb.DisplayMember = "Bottom";
                                        break;
                                    case GoSDK_Constants.GoDataSource_Left:
                                        cb.Value = "Left";
                                        cb.DisplayMember = "Left";
                                        break;
                                    case GoSDK_Constants.GoDataSource_Right:
                                        cb.Value = "Right";
                                        cb.DisplayMember = "Right";
                                        break;
                                    case GoSDK_Constants.GoDataSource_TopBottom:
                                        cb.Value = "TopBottom";
                                        cb.DisplayMember = "TopBottom";
                                        break;
                                    case GoSDK_Constants.GoDataSource_LeftRight:
                                        cb.Value = "LeftRight";
                                        cb.DisplayMember = "LeftRight";
                                        break;

                                }
                                // The combo-box cell replaces the plain text cell at column 1 of
                                // row 0. Index 0 is the surface-source row because it was the
                                // first row added since the clear.
                                dataGridViewTable.Rows[0].Cells[1] = cb;


                                // The second row repeats the same pattern for the intensity
                                // source. The label itself marks the intensity source as optional;
                                // this code does not check whether None is chosen.
                                string[] ds2 = { "Intensity source (optional)" };
                                dataGridViewTable.Rows.Add(ds2);
                                // This tag differs from the surface row's tag. The two combo-box
                                // rows can therefore be told apart by Tag as well as by their
                                // fixed index.
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_RawData_Intensity;
                                // cb2 has the same seven items in the same order as cb. Any change
                                // to one item list needs the same change to the other and to the
                                // Profile2D list further down.
                                DataGridViewComboBoxCell cb2 = new DataGridViewComboBoxCell();
                                cb2.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
                                cb2.Items.Add("None");
                                cb2.Items.Add("Top");
                                cb2.Items.Add("Bottom");
                                cb2.Items.Add("Left");
                                cb2.Items.Add("Right");
                                cb2.Items.Add("TopBottom");
                                cb2.Items.Add("LeftRight");
                                // The mapping is the same as for the surface source, but reads
                                // DataSource_IntensityRawData. A value outside the seven constants
                                // leaves cb2 with no selection.
                                switch (MyElementSurface3D.DataSource_IntensityRawData)
                                {
                                    case GoSDK_Constants.GoDataSource_None:
                                        cb2.Value = "None";
                                        cb2.DisplayMember = "None";
                                        break;

                                    case GoSDK_Constants.GoDataSource_Top:
                                        cb2.Value = "Top";
                                        cb2.DisplayMember = "Top";
                                        break;
                                    case GoSDK_Constants.GoDataSource_Bottom:
                                        cb2.Value = "Bottom";
                                        cb2.DisplayMember = "Bottom";
                                        break;
                                    case GoSDK_Constants.GoDataSource_Left:
                                        cb2.Value = "Left";
                                        cb2.DisplayMember = "Left";
                                        break;
                                    case GoSDK_Constants.GoDataSource_Right:
                                        cb2.Value = "Right";
                                        cb2.DisplayMember = "Right";
                                        break;
                                    case GoSDK_Constants.GoDataSource_TopBottom:
                                        cb2.Value = "TopBottom";
                                        cb2.DisplayMember = "TopBottom";
                                        break;
                                    case GoSDK_Constants.GoDataSource_LeftRight:
                                        cb2.Value = "LeftRight";
                                        cb2.DisplayMember = "LeftRight";
                                        break;

                                }
                                // Row 1 is the intensity row only because exactly one row, the
                                // surface source, was added before it in this branch.
                                dataGridViewTable.Rows[1].Cells[1] = cb2;

                                break;
                            // Tool-data surfaces show a single editable text row holding the
                            // numeric tool data ID. No combo box is used here, so the user types
                            // the ID directly.
                            case Types.ElementDefinitionMethod.edm_Surface_ToolData:
                                // The ID is turned into text with ToString(). What the user edits
                                // here is that text, not the number itself.
                                string[] ds3 = { "Tool data ID", MyElementSurface3D.DataSource_ToolDataID.ToString() };
                                dataGridViewTable.Rows.Add(ds3);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_ToolData_Surface;
                                break;
                        }

                        //Transparency    
                        string[] tmp2 = { "Transparency", MyElementSurface3D.Transparency.ToString("F2") };
                        // Transparency is formatted with two decimals in the current culture. For
                        // example, 0.5 becomes "0.50"; in a culture that uses a comma separator it
                        // shows "0,50".
                        dataGridViewTable.Rows.Add(tmp2);
                        dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Transparency;

                        // Surface elements get no Size or Color rows. A raw-data surface shows 3
                        // rows (surface source, intensity source, transparency), and a tool-data
                        // surface shows 2 (tool data ID, transparency).
                        break;
                    }


                //Point Type
                case Types.ElementType.elem_Point3D:
                    {
                        // Same cast precondition as above: a point element whose runtime class is
                        // not ElementPoint3D throws here.
                        MyVisualizerOutput.ElementPoint3D MyElementPoint3D = (MyVisualizerOutput.ElementPoint3D)_element;

                        // Both Point3D definitions add their ID rows ahead of the shared
                        // transparency, size and color rows. Any other Definition adds only those
                        // shared rows.
                        switch (_element.Definition)
                        {
                            // A feature-based point needs only one row: the ID of a point feature,
                            // tagged gds_Feature_Point.
                            case Types.ElementDefinitionMethod.edm_Point_Feat:

                                string[] tmp = { "Feature ID", MyElementPoint3D.DataSource_PointFeatureID.ToString() };
                                dataGridViewTable.Rows.Add(tmp);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Feature_Point;

                                break;

                            // A measurement-based point takes its X, Y and Z from three separate
                            // measurement IDs. All three rows share the gds_Measurement tag, so
                            // their order (X, then Y, then Z) is the only thing that tells them
                            // apart.
                            case Types.ElementDefinitionMethod.edm_Point_Meas:

                                string[] tmp2 = { "X-Measurement ID", MyElementPoint3D.DataSource_XMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp2);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;

                                string[] tmp3 = { "Y-Measurement ID", MyElementPoint3D.DataSource_YMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp3);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;

                                string[] tmp4 = { "Z-Measurement ID", MyElementPoint3D.DataSource_ZMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp4);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;

                                break;
                        }

                        //Transparency    
                        string[] tmp5 = { "Transparency", MyElementPoint3D.Transparency.ToString("F2") };
                        // Transparency appears after the definition rows, so its index depends on
                        // how many ID rows were added: index 1 after one feature row, index 3
                        // after three measurement rows.
                        dataGridViewTable.Rows.Add(tmp5);
                        dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Transparency;

                        //Size
                        string[] tmp6 = { "Size", MyElementPoint3D.Size.ToString("F3") };
                        // Size uses three decimals, one more than transparency. For example, 2
                        // becomes "2.000".
                        dataGridViewTable.Rows.Add(tmp6);
                        dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Size;

                        //Color
                        string[] tmp7 = { "Color", "" };
                        // The color row is added with an empty value. Its cell shows the color as
                        // a background fill, not as text.
                        dataGridViewTable.Rows.Add(tmp7);
                        dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Color;
                        // The color cell is made read-only, so the color cannot be typed in. It is
                        // shown only through the BackColor set next.
                        dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Cells[1].ReadOnly = true;
                        // The cell's style background is set directly from the element's MyColor,
                        // making the cell act as a color swatch. Changing MyColor later does not
                        // repaint this cell until the table is rebuilt.
                        dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Cells[1].Style.BackColor = MyElementPoint3D.MyColor;

                        // A measurement-based point ends with 6 rows: X, Y and Z IDs followed by
                        // transparency, size and color. A feature-based point ends with 4.
                        break;
                    }

                //Line Type
                case Types.ElementType.elem_Line3D:
                    {
                        // Line3D offers seven definitions. Each adds its ID rows before the shared
                        // transparency, size and color rows.
                        MyVisualizerOutput.ElementLine3D MyElementLine3D = (MyVisualizerOutput.ElementLine3D)_element;

                        switch (_element.Definition)
                        {
                            // A line taken directly from a line feature needs one row, tagged
                            // gds_Feature_Line rather than gds_Feature_Point.
                            case Types.ElementDefinitionMethod.edm_Line3D_Feature:
                                string[] tmp = { "Feature ID", MyElementLine3D.DataSource_LineFeatureID.ToString() };
                                dataGridViewTable.Rows.Add(tmp);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Feature_Line;
                                break;
                            // Both end points come from point features. The two rows share the
                            // same tag and differ only in label and order.
                            case Types.ElementDefinitionMethod.edm_Line3D_P1FeatP2Feat:
                                string[] tmp1a = { "Point1-Feature ID", MyElementLine3D.DataSource_Point1FeatureID.ToString() };
                                dataGridViewTable.Rows.Add(tmp1a);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Feature_Point;
                                string[] tmp1b = { "Point2-Feature ID", MyElementLine3D.DataSource_Point2FeatureID.ToString() };
                                dataGridViewTable.Rows.Add(tmp1b);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Feature_Point;

                                break;
                            // Point 1 comes from a feature and point 2 from three coordinate
                            // measurements. This gives 4 ID rows, and 7 rows in total with the
                            // shared ones.
                            case Types.ElementDefinitionMethod.edm_Line3D_P1FeatP2Meas:
                                string[] tmp1c = { "Point1-Feature ID", MyElementLine3D.DataSource_Point1FeatureID.ToString() };
                                dataGridViewTable.Rows.Add(tmp1c);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Feature_Point;
                                string[] tmp1d = { "Point2 X-Measurement ID", MyElementLine3D.DataSource_Point2XMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp1d);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp1e = { "Point2 Y-Measurement ID", MyElementLine3D.DataSource_Point2YMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp1e);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp1f = { "Point2 Z-Measurement ID", MyElementLine3D.DataSource_Point2ZMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp1f);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;

                                break;
                            // This mirrors the previous case: point 1 is built from X, Y and Z
                            // measurement IDs and point 2 from a feature. The measurement rows now
                            // come first.
                            case Types.ElementDefinitionMethod.edm_Line3D_P1MeasP2Feat:
                                string[] tmp1g = { "Point1 X-Measurement ID", MyElementLine3D.DataSource_Point1XMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp1g);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp1h = { "Point1 Y-Measurement ID", MyElementLine3D.DataSource_Point1YMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp1h);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp1i = { "Point1 Z-Measurement ID", MyElementLine3D.DataSource_Point1ZMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp1i);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp1j = { "Point2-Feature ID", MyElementLine3D.DataSource_Point2FeatureID.ToString() };
                                dataGridViewTable.Rows.Add(tmp1j);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Feature_Point;

                                break;
                            // Both points come from measurements, so six measurement rows appear
                            // in the order P1 X, Y, Z then P2 X, Y, Z. Together with the shared
                            // rows the table has 9 rows.
                            case Types.ElementDefinitionMethod.edm_Line3D_P1MeasP2Meas:
                                string[] tmp1k = { "Point1 X-Measurement ID", MyElementLine3D.DataSource_Point1XMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp1k);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp1l = { "Point1 Y-Measurement ID", MyElementLine3D.DataSource_Point1YMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp1l);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp1m = { "Point1 Z-Measurement ID", MyElementLine3D.DataSource_Point1ZMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp1m);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp1n = { "Point2 X-Measurement ID", MyElementLine3D.DataSource_Point2XMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp1n);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp1o = { "Point2 Y-Measurement ID", MyElementLine3D.DataSource_Point2YMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp1o);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp1p = { "Point2 Z-Measurement ID", MyElementLine3D.DataSource_Point2ZMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp1p);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;

                                break;
                            // A point feature plus a direction vector given by three measurement
                            // IDs. The point value is read from DataSource_Point1FeatureID even
                            // though the label says just "Point".
                            case Types.ElementDefinitionMethod.edm_Line3D_P1FeatDirMeas:
                                string[] tmp2a = { "Point-Feature ID", MyElementLine3D.DataSource_Point1FeatureID.ToString() };
                                dataGridViewTable.Rows.Add(tmp2a);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Feature_Point;
                                string[] tmp2b = { "Direction X-Measurement ID", MyElementLine3D.DataSource_DirectionXMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp2b);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp2c = { "Direction Y-Measurement ID", MyElementLine3D.DataSource_DirectionYMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp2c);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp2d = { "Direction Z-Measurement ID", MyElementLine3D.DataSource_DirectionZMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp2d);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                break;
                            // Point and direction are both built from measurements, giving six
                            // measurement rows. The point's coordinates are read from the Point1
                            // X, Y and Z properties.
                            case Types.ElementDefinitionMethod.edm_Line3D_P1MeasDirMeas:
                                string[] tmp2e = { "Point X-Measurement ID", MyElementLine3D.DataSource_Point1XMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp2e);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp2f = { "Point Y-Measurement ID", MyElementLine3D.DataSource_Point1YMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp2f);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp2g = { "Point Z-Measurement ID", MyElementLine3D.DataSource_Point1ZMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp2g);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp2h = { "Direction X-Measurement ID", MyElementLine3D.DataSource_DirectionXMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp2h);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp2i = { "Direction Y-Measurement ID", MyElementLine3D.DataSource_DirectionYMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp2i);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp2j = { "Direction Z-Measurement ID", MyElementLine3D.DataSource_DirectionZMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp2j);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                break;
                        }

                        //Transparency    
                        string[] tmp8 = { "Transparency", MyElementLine3D.Transparency.ToString("F2") };
                        // Transparency follows the definition rows, formatted with two decimals as
                        // in the other 3D branches.
                        dataGridViewTable.Rows.Add(tmp8);
                        dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Transparency;

                        //Size
                        string[] tmp9 = { "Size", MyElementLine3D.Size.ToString("F3") };
                        // Size follows transparency and uses three decimals. For example, 0.1
                        // becomes "0.100".
                        dataGridViewTable.Rows.Add(tmp9);
                        dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Size;

                        //Color
                        string[] tmp10 = { "Color", "" };
                        // The color row again has an empty value, a read-only cell and a
                        // background taken from MyColor.
                        dataGridViewTable.Rows.Add(tmp10);
                        dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Color;
                        dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Cells[1].ReadOnly = true;
                        dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Cells[1].Style.BackColor = MyElementLine3D.MyColor;

                        // The shared block adds 3 rows, so a Line3D table has between 4 (feature
                        // line) and 9 (both points measured) rows.
                        break;
                    }


                //Circle Type
                case Types.ElementType.elem_Circle3D:
                    {
                        // Circle3D supports three definitions: a circle feature, or a center plus
                        // radius plus normal direction.
                        MyVisualizerOutput.ElementCircle3D MyElementCircle3D = (MyVisualizerOutput.ElementCircle3D)_element;

                        switch (_element.Definition)
                        {
                            // A direct circle feature uses one row tagged gds_Feature_Circle.
                            case Types.ElementDefinitionMethod.edm_Circle3D_Feature:
                                string[] tmp = { "Feature ID", MyElementCircle3D.DataSource_CircleFeatureID.ToString() };
                                dataGridViewTable.Rows.Add(tmp);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Feature_Circle;
                                break;
                            // Center from a point feature, then one radius measurement, then the
                            // normal direction as three measurements. This makes 5 ID rows, all
                            // tagged gds_Measurement after the first.
                            case Types.ElementDefinitionMethod.edm_Circle3D_CenterFeatNormalMeas:
                                string[] tmp1a = { "Center-Feature ID", MyElementCircle3D.DataSource_CenterPointFeatureID.ToString() };
                                dataGridViewTable.Rows.Add(tmp1a);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Feature_Point;
                                string[] tmp1b = { "Radius-Measurement ID", MyElementCircle3D.DataSource_RadiusMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp1b);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp1c = { "Normal X-Measurement ID", MyElementCircle3D.DataSource_NormalDirectionXMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp1c);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp1d = { "Normal Y-Measurement ID", MyElementCircle3D.DataSource_NormalDirectionYMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp1d);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp1e = { "Normal Z-Measurement ID", MyElementCircle3D.DataSource_NormalDirectionZMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp1e);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;

                                break;
                            // The center is given by X, Y and Z measurements, followed by the
                            // radius and the normal's X, Y and Z. That is seven measurement rows
                            // in a fixed order, and 10 rows with the shared ones.
                            case Types.ElementDefinitionMethod.edm_Circle3D_CenterMeasNormalMeas:
                                string[] tmp2a = { "Center X-Measurement ID", MyElementCircle3D.DataSource_CenterPointXMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp2a);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp2b = { "Center Y-Measurement ID", MyElementCircle3D.DataSource_CenterPointYMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp2b);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp2ba1 = { "Center Z-Measurement  ID", MyElementCircle3D.DataSource_CenterPointZMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp2ba1);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp2c = { "Radius-Measurement ID", MyElementCircle3D.DataSource_RadiusMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp2c);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp2d = { "Normal X-Measurement ID", MyElementCircle3D.DataSource_NormalDirectionXMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp2d);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp2e = { "Normal Y-Measurement ID", MyElementCircle3D.DataSource_NormalDirectionYMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp2e);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp2f = { "Normal Z-Measurement ID", MyElementCircle3D.DataSource_NormalDirectionZMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp2f);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;

                                break;

                        }
                        //Transparency    
                        string[] tmp3 = { "Transparency", MyElementCircle3D.Transparency.ToString("F2") };
                        // Circle3D uses the same shared rows as points and lines: transparency
                        // with two decimals, then size with three.
                        dataGridViewTable.Rows.Add(tmp3);
                        dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Transparency;
                        //Size
                        string[] tmp4 = { "Size", MyElementCircle3D.Size.ToString("F3") };
                        dataGridViewTable.Rows.Add(tmp4);
                        dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Size;

                        //Color
                        string[] tmp5 = { "Color", "" };
                        // The color swatch row comes last, so its index is the table's row count
                        // minus one.
                        dataGridViewTable.Rows.Add(tmp5);
                        dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Color;
                        dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Cells[1].ReadOnly = true;
                        dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Cells[1].Style.BackColor = MyElementCircle3D.MyColor;

                        // A feature circle gives 4 rows, a feature-centered circle 8, and a
                        // measured circle 10.
                        break;
                    }


                //Plane Type
                case Types.ElementType.elem_Plane3D:
                    {
                        // Plane3D has the most definitions. They combine up to three points, each
                        // coming from a feature or from three coordinate measurements, or a point
                        // or distance plus a normal.
                        MyVisualizerOutput.ElementPlane3D MyElementPlane3D = (MyVisualizerOutput.ElementPlane3D)_element;

                        switch (_element.Definition)
                        {
                            // A plane feature uses a single row tagged gds_Feature_Plane.
                            case Types.ElementDefinitionMethod.edm_Plane_Feature:
                                string[] tmp = { "Feature ID", MyElementPlane3D.DataSource_PlaneFeatureID.ToString() };
                                dataGridViewTable.Rows.Add(tmp);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Feature_Plane;
                                break;
                            // The plane is given by its distance to the origin plus three
                            // normal-component measurements, giving four gds_Measurement rows.
                            case Types.ElementDefinitionMethod.edm_Plane_DistNormalMeas:

                                string[] tmp1b = { "Distance to origin-Measurement ID", MyElementPlane3D.DataSource_DistanceMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp1b);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp1c = { "Normal X-Measurement ID", MyElementPlane3D.DataSource_NormalDirectionXMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp1c);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp1d = { "Normal Y-Measurement ID", MyElementPlane3D.DataSource_NormalDirectionYMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp1d);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp1e = { "Normal Z-Measurement ID", MyElementPlane3D.DataSource_NormalDirectionZMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp1e);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                break;
                            // One point feature plus a normal from three measurements, giving 4 ID
                            // rows and 7 in total.
                            case Types.ElementDefinitionMethod.edm_Plane_P1FeatNormalMeas:
                                string[] tmp2a = { "Point-Feature ID", MyElementPlane3D.DataSource_Point1FeatureID.ToString() };
                                dataGridViewTable.Rows.Add(tmp2a);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Feature_Point;
                                string[] tmp2b = { "Normal X-Measurement ID", MyElementPlane3D.DataSource_NormalDirectionXMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp2b);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp2c = { "Normal Y-Measurement ID", MyElementPlane3D.DataSource_NormalDirectionYMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp2c);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp2d = { "Normal Z-Measurement ID", MyElementPlane3D.DataSource_NormalDirectionZMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp2d);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                break;
                            // The point and the normal both come from measurements, giving six
                            // measurement rows in the order point X, Y, Z then normal X, Y, Z.
                            case Types.ElementDefinitionMethod.edm_Plane_P1MeasNormalMeas:
                                string[] tmp3a = { "Point X-Measurement ID", MyElementPlane3D.DataSource_Point1XMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp3a);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp3b = { "Point Y-Measurement ID", MyElementPlane3D.DataSource_Point1YMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp3b);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp3c = { "Point Z-Measurement ID", MyElementPlane3D.DataSource_Point1ZMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp3c);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp3d = { "Normal X-Measurement ID", MyElementPlane3D.DataSource_NormalDirectionXMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp3d);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp3e = { "Normal Y-Measurement ID", MyElementPlane3D.DataSource_NormalDirectionYMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp3e);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp3f = { "Normal Z-Measurement ID", MyElementPlane3D.DataSource_NormalDirectionZMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp3f);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                break;
                            // Three point features define the plane, giving three
                            // gds_Feature_Point rows that differ only in label and position.
                            case Types.ElementDefinitionMethod.edm_Plane_P1FeatP2FeatP3Feat:
                                string[] tmp4a = { "Point 1-Feature ID", MyElementPlane3D.DataSource_Point1FeatureID.ToString() };
                                dataGridViewTable.Rows.Add(tmp4a);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Feature_Point;
                                string[] tmp4b = { "Point 2-Feature ID", MyElementPlane3D.DataSource_Point2FeatureID.ToString() };
                                dataGridViewTable.Rows.Add(tmp4b);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Feature_Point;
                                string[] tmp4c = { "Point 3-Feature ID", MyElementPlane3D.DataSource_Point3FeatureID.ToString() };
                                dataGridViewTable.Rows.Add(tmp4c);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Feature_Point;
                                break;

                            // Points 1 and 2 come from features, and point 3 from X, Y and Z
                            // measurements. This gives 5 ID rows and 8 in total.
                            case Types.ElementDefinitionMethod.edm_Plane_P1FeatP2FeatP3Meas:
                                string[] tmp5a = { "Point 1-Feature ID", MyElementPlane3D.DataSource_Point1FeatureID.ToString() };
                                dataGridViewTable.Rows.Add(tmp5a);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Feature_Point;
                                string[] tmp5b = { "Point 2-Feature ID", MyElementPlane3D.DataSource_Point2FeatureID.ToString() };
                                dataGridViewTable.Rows.Add(tmp5b);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Feature_Point;
                                string[] tmp5c = { "Point 3 X-Measurement ID", MyElementPlane3D.DataSource_Point3XMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp5c);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp5d = { "Point 3 Y-Measurement ID", MyElementPlane3D.DataSource_Point3YMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp5d);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp5ca = { "Point 3 Z-Measurement ID", MyElementPlane3D.DataSource_Point3ZMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp5ca);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;

                                break;
                            // Point 2 is the measured one here, so its three measurement rows sit
                            // between the two feature rows.
                            case Types.ElementDefinitionMethod.edm_Plane_P1FeatP2MeasP3Feat:
                                string[] tmp6a = { "Point 1-Feature ID", MyElementPlane3D.DataSource_Point1FeatureID.ToString() };
                                dataGridViewTable.Rows.Add(tmp6a);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Feature_Point;

                                string[] tmp6ba = { "Point 2 X-Measurement ID", MyElementPlane3D.DataSource_Point2XMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp6ba);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp6bb = { "Point 2 Y-Measurement ID", MyElementPlane3D.DataSource_Point2YMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp6bb);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp6bc = { "Point 2 Z-Measurement ID", MyElementPlane3D.DataSource_Point2ZMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp6bc);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;

                                string[] tmp6c = { "Point 3-Feature ID", MyElementPlane3D.DataSource_Point3FeatureID.ToString() };
                                dataGridViewTable.Rows.Add(tmp6c);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Feature_Point;
                                break;

                            // Only point 1 comes from a feature; points 2 and 3 add three
                            // measurement rows each, giving 7 ID rows.
                            case Types.ElementDefinitionMethod.edm_Plane_P1FeatP2MeasP3Meas:
                                string[] tmp7a = { "Point 1-Feature ID", MyElementPlane3D.DataSource_Point1FeatureID.ToString() };
                                dataGridViewTable.Rows.Add(tmp7a);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Feature_Point;

                                string[] tmp7ba1 = { "Point 2 X-Measurement ID", MyElementPlane3D.DataSource_Point2XMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp7ba1);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp7bb = { "Point 2 Y-Measurement ID", MyElementPlane3D.DataSource_Point2YMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp7bb);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp7bc = { "Point 2 Z-Measurement ID", MyElementPlane3D.DataSource_Point2ZMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp7bc);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;

                                string[] tmp7ca = { "Point 3 X-Measurement ID", MyElementPlane3D.DataSource_Point3XMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp7ca);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp7cb = { "Point 3 Y-Measurement ID", MyElementPlane3D.DataSource_Point3YMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp7cb);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp7cc = { "Point 3 Z-Measurement ID", MyElementPlane3D.DataSource_Point3ZMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp7cc);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;

                                break;
                            // Point 1 is measured and points 2 and 3 come from features. The three
                            // measurement rows come first, then the two feature rows.
                            case Types.ElementDefinitionMethod.edm_Plane_P1MeasP2FeatP3Feat:
                                string[] tmp8a = { "Point 1 X-Measurement ID", MyElementPlane3D.DataSource_Point1XMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp8a);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp8b = { "Point 1 Y-Measurement ID", MyElementPlane3D.DataSource_Point1YMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp8b);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp8c = { "Point 1 Z-Measurement ID", MyElementPlane3D.DataSource_Point1ZMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp8c);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp8d = { "Point 2-Feature ID", MyElementPlane3D.DataSource_Point2FeatureID.ToString() };
                                dataGridViewTable.Rows.Add(tmp8d);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Feature_Point;
                                string[] tmp8e = { "Point 3-Feature ID", MyElementPlane3D.DataSource_Point3FeatureID.ToString() };
                                dataGridViewTable.Rows.Add(tmp8e);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Feature_Point;

                                break;
                            // Points 1 and 3 are measured and point 2 comes from a feature. The
                            // feature row sits between two groups of three measurement rows.
                            case Types.ElementDefinitionMethod.edm_Plane_P1MeasP2FeatP3Meas:
                                string[] tmp9a = { "Point 1 X-Measurement ID", MyElementPlane3D.DataSource_Point1XMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp9a);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp9b = { "Point 1 Y-Measurement ID", MyElementPlane3D.DataSource_Point1YMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp9b);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp9c = { "Point 1 Z-Measurement ID", MyElementPlane3D.DataSource_Point1ZMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp9c);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp9d = { "Point 2-Feature ID", MyElementPlane3D.DataSource_Point2FeatureID.ToString() };
                                dataGridViewTable.Rows.Add(tmp9d);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Feature_Point;

                                string[] tmp9e = { "Point 3 X-Measurement ID", MyElementPlane3D.DataSource_Point3XMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp9e);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp9f = { "Point 3 Y-Measurement ID", MyElementPlane3D.DataSource_Point3YMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp9f);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp9g = { "Point 3 Z-Measurement ID", MyElementPlane3D.DataSource_Point3ZMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp9g);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;

                                break;
                            // Points 1 and 2 are measured and point 3 comes from a feature. Six
                            // measurement rows are followed by one feature row.
                            case Types.ElementDefinitionMethod.edm_Plane_P1MeasP2MeasP3Feat:
                                string[] tmp10a = { "Point 1 X-Measurement ID", MyElementPlane3D.DataSource_Point1XMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp10a);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp10b = { "Point 1 Y-Measurement ID", MyElementPlane3D.DataSource_Point1YMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp10b);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp10c = { "Point 1 Z-Measurement ID", MyElementPlane3D.DataSource_Point1ZMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp10c);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp10d = { "Point 2 X-Measurement ID", MyElementPlane3D.DataSource_Point2XMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp10d);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp10e = { "Point 2 Y-Measurement ID", MyElementPlane3D.DataSource_Point2YMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp10e);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp10f = { "Point 2 Z-Measurement ID", MyElementPlane3D.DataSource_Point2ZMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp10f);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp10g = { "Point 3-Feature ID", MyElementPlane3D.DataSource_Point3FeatureID.ToString() };
                                dataGridViewTable.Rows.Add(tmp10g);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Feature_Point;

                                break;
                            // All three points are measured, giving nine measurement rows. With
                            // the shared rows the table has 12, the largest Plane3D table.
                            case Types.ElementDefinitionMethod.edm_Plane_P1MeasP2MeasP3Meas:
                                string[] tmp11a = { "Point 1 X-Measurement ID", MyElementPlane3D.DataSource_Point1XMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp11a);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp11b = { "Point 1 Y-Measurement ID", MyElementPlane3D.DataSource_Point1YMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp11b);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp11c = { "Point 1 Z-Measurement ID", MyElementPlane3D.DataSource_Point1ZMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp11c);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp11d = { "Point 2 X-Measurement ID", MyElementPlane3D.DataSource_Point2XMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp11d);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp11e = { "Point 2 Y-Measurement ID", MyElementPlane3D.DataSource_Point2YMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp11e);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp11f = { "Point 2 Z-Measurement ID", MyElementPlane3D.DataSource_Point2ZMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp11f);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp11g = { "Point 3 X-Measurement ID", MyElementPlane3D.DataSource_Point3XMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp11g);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp11h = { "Point 3 Y-Measurement ID", MyElementPlane3D.DataSource_Point3YMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp11h);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp11i = { "Point 3 Z-Measurement ID", MyElementPlane3D.DataSource_Point3ZMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp11i);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;

                                break;
                        }
                        //Transparency    
                        string[] tmp12 = { "Transparency", MyElementPlane3D.Transparency.ToString("F2") };
                        // The shared Plane3D rows follow in the same order as for the other 3D
                        // shapes: transparency, size, color.
                        dataGridViewTable.Rows.Add(tmp12);
                        dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Transparency;

                        //Size
                        string[] tmp13 = { "Size", MyElementPlane3D.Size.ToString("F3") };
                        dataGridViewTable.Rows.Add(tmp13);
                        dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Size;

                        //Color
                        string[] tmp14 = { "Color", "" };
                        dataGridViewTable.Rows.Add(tmp14);
                        dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Color;
                        dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Cells[1].ReadOnly = true;
                        dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Cells[1].Style.BackColor = MyElementPlane3D.MyColor;

                        // Plane3D tables range from 4 rows (plane feature) to 12 rows (three
                        // measured points). The height check at the end accounts for this.
                        break;
                    }


                //Sphere
                case Types.ElementType.elem_Sphere3D:
                    {
                        // Sphere3D has three definitions. Unlike most 3D branches, it adds no Size
                        // row after them.
                        MyVisualizerOutput.ElementSphere3D MyElementSphere3D = (MyVisualizerOutput.ElementSphere3D)_element;

                        switch (_element.Definition)
                        {
                            // A sphere taken directly from a feature reads
                            // DataSource_CircleFeatureID and tags the row gds_Feature_Circle.
                            case Types.ElementDefinitionMethod.edm_Sphere_Feature:
                                string[] tmp = { "Feature ID", MyElementSphere3D.DataSource_CircleFeatureID.ToString() };
                                dataGridViewTable.Rows.Add(tmp);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Feature_Circle;
                                break;
                            // Center from a point feature plus a radius measurement, giving two ID
                            // rows.
                            case Types.ElementDefinitionMethod.edm_Sphere_CenterFeat:
                                string[] tmp1a = { "Center-Feature ID", MyElementSphere3D.DataSource_CenterPointFeatureID.ToString() };
                                dataGridViewTable.Rows.Add(tmp1a);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Feature_Point;
                                string[] tmp1b = { "Radius-Measurement ID", MyElementSphere3D.DataSource_RadiusMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp1b);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;

                                break;
                            // Center from X, Y and Z measurements plus a radius measurement,
                            // giving four measurement rows.
                            case Types.ElementDefinitionMethod.edm_Sphere_CenterMeas:
                                string[] tmp2a = { "Center X-Measurement ID", MyElementSphere3D.DataSource_CenterPointXMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp2a);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp2b = { "Center Y-Measurement ID", MyElementSphere3D.DataSource_CenterPointYMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp2b);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp2ba1 = { "Center Z-Measurement ID", MyElementSphere3D.DataSource_CenterPointZMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp2ba1);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp2c = { "Radius-Measurement ID", MyElementSphere3D.DataSource_RadiusMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp2c);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;


                                break;

                        }

                        //Transparency    
                        string[] tmp3 = { "Transparency", MyElementSphere3D.Transparency.ToString("F2") };
                        // Transparency is the only numeric shared row here. The Color row follows
                        // it directly, with no Size row in between.
                        dataGridViewTable.Rows.Add(tmp3);
                        dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Transparency;

                        //Color
                        string[] tmp5 = { "Color", "" };
                        // Same read-only swatch as the other branches, filled from the sphere's
                        // MyColor.
                        dataGridViewTable.Rows.Add(tmp5);
                        dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Color;
                        dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Cells[1].ReadOnly = true;
                        dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Cells[1].Style.BackColor = MyElementSphere3D.MyColor;

                        // Sphere tables have 3, 4 or 6 rows depending on the definition.
                        break;
                    }

                //Cube
                case Types.ElementType.elem_Cube3D:
                    {
                        // Cube3D offers two definitions that differ only in whether the center
                        // comes from a feature or from measurements.
                        MyVisualizerOutput.ElementCube3D MyElementCube3D = (MyVisualizerOutput.ElementCube3D)_element;

                        switch (_element.Definition)
                        {
                            // The center comes from a point feature, followed by width, length and
                            // height measurements and an optional Z-angle measurement. That is 5
                            // ID rows.
                            case Types.ElementDefinitionMethod.edm_Cube_CenterFeat:
                                string[] tmp0 = { "Center-Feature ID", MyElementCube3D.DataSource_CenterPointFeatureID.ToString() };
                                dataGridViewTable.Rows.Add(tmp0);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Feature_Point;
                                string[] tmp0a = { "X size (width)-Measurement ID", MyElementCube3D.DataSource_SizeXMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp0a);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp0b = { "Y size (length)-Measurement ID", MyElementCube3D.DataSource_SizeYMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp0b);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp0c = { "Z size (height)-Measurement ID", MyElementCube3D.DataSource_SizeZMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp0c);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp0d = { "Z angle (optional)-Measurement ID", MyElementCube3D.DataSource_AngleZMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp0d);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                break;
                            // The center comes from three coordinate measurements, followed by the
                            // same four size and angle rows. That is 7 measurement rows in total.
                            case Types.ElementDefinitionMethod.edm_Cube_CenterMeas:
                                string[] tmp1a = { "Center X-Measurement ID", MyElementCube3D.DataSource_CenterPointXMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp1a);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp1b = { "Center Y-Measurement ID", MyElementCube3D.DataSource_CenterPointYMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp1b);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp1c = { "Center Z-Measurement ID", MyElementCube3D.DataSource_CenterPointZMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp1c);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp1d = { "X size (width)-Measurement ID", MyElementCube3D.DataSource_SizeXMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp1d);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp1e = { "Y size (length)-Measurement ID", MyElementCube3D.DataSource_SizeYMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp1e);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp1f = { "Z size (height)-Measurement ID", MyElementCube3D.DataSource_SizeZMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp1f);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp1g = { "Z angle (optional)-Measurement ID", MyElementCube3D.DataSource_AngleZMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp1g);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                break;

                        }

                        //Transparency    
                        string[] tmp30 = { "Transparency", MyElementCube3D.Transparency.ToString("F2") };
                        // Shared Cube3D rows: transparency with two decimals, size with three,
                        // then the color swatch.
                        dataGridViewTable.Rows.Add(tmp30);
                        dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Transparency;

                        //Size
                        string[] tmp40 = { "Size", MyElementCube3D.Size.ToString("F3") };
                        dataGridViewTable.Rows.Add(tmp40);
                        dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Size;

                        //Color
                        string[] tmp50 = { "Color", "" };
                        dataGridViewTable.Rows.Add(tmp50);
                        dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Color;
                        dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Cells[1].ReadOnly = true;
                        dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Cells[1].Style.BackColor = MyElementCube3D.MyColor;

                        // Cube tables have 8 or 10 rows.
                        break;
                    }

                //Cylinder
                case Types.ElementType.elem_Cylinder3D:
                    {
                        // Cylinder3D is defined either by base and tip points plus a radius, or by
                        // a center, an axis direction, a radius and a height.
                        MyVisualizerOutput.ElementCylinder3D MyElementCylinder3D = (MyVisualizerOutput.ElementCylinder3D)_element;

                        switch (_element.Definition)
                        {
                            // Base and tip both come from point features, followed by the radius
                            // measurement, giving 3 ID rows.
                            case Types.ElementDefinitionMethod.edm_Cylinder_BaseFeatTipFeat:
                                string[] tmp0a = { "Base point-Feature ID", MyElementCylinder3D.DataSource_BasePointFeatureID.ToString() };
                                dataGridViewTable.Rows.Add(tmp0a);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Feature_Point;
                                string[] tmp0b = { "Tip point-Feature ID", MyElementCylinder3D.DataSource_TipPointFeatureID.ToString() };
                                dataGridViewTable.Rows.Add(tmp0b);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Feature_Point;
                                string[] tmp0c = { "Radius-Measurement ID", MyElementCylinder3D.DataSource_RadiusMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp0c);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                break;
                            // The base comes from a feature and the tip from three measurements.
                            // The radius row comes last, giving 5 ID rows.
                            case Types.ElementDefinitionMethod.edm_Cylinder_BaseFeatTipMeas:
                                string[] tmp0d = { "Base point-Feature ID", MyElementCylinder3D.DataSource_BasePointFeatureID.ToString() };
                                dataGridViewTable.Rows.Add(tmp0d);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Feature_Point;
                                string[] tmp0e = { "Tip point X-Measurement ID", MyElementCylinder3D.DataSource_TipPointXMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp0e);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp0f = { "Tip point Y-Measurement ID", MyElementCylinder3D.DataSource_TipPointYMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp0f);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp0g = { "Tip point Z-Measurement ID", MyElementCylinder3D.DataSource_TipPointZMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp0g);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp0h = { "Radius-Measurement ID", MyElementCylinder3D.DataSource_RadiusMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp0h);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                break;
                            // The base is measured and the tip comes from a feature. The base's
                            // three rows come first and the radius is again last.
                            case Types.ElementDefinitionMethod.edm_Cylinder_BaseMeasTipFeat:
                                string[] tmp0i = { "Base point X-Measurement ID", MyElementCylinder3D.DataSource_BasePointXMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp0i);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp0j = { "Base point Y-Measurement ID", MyElementCylinder3D.DataSource_BasePointYMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp0j);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp0k = { "Base point Z-Measurement ID", MyElementCylinder3D.DataSource_BasePointZMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp0k);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp0l = { "Tip point-Feature ID", MyElementCylinder3D.DataSource_TipPointFeatureID.ToString() };
                                dataGridViewTable.Rows.Add(tmp0l);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Feature_Point;
                                string[] tmp0m = { "Radius-Measurement ID", MyElementCylinder3D.DataSource_RadiusMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp0m);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                break;
                            // Base and tip are both measured, giving seven measurement rows with
                            // the radius at the end.
                            case Types.ElementDefinitionMethod.edm_Cylinder_BaseMeasTipMeas:
                                string[] tmp1a = { "Base point X-Measurement ID", MyElementCylinder3D.DataSource_BasePointXMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp1a);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp1b = { "Base point Y-Measurement ID", MyElementCylinder3D.DataSource_BasePointYMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp1b);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp1c = { "Base point Z-Measurement ID", MyElementCylinder3D.DataSource_BasePointZMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp1c);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp1d = { "Tip point X-Measurement ID", MyElementCylinder3D.DataSource_TipPointXMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp1d);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp1e = { "Tip point Y-Measurement ID", MyElementCylinder3D.DataSource_TipPointYMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp1e);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp1f = { "Tip point Z-Measurement ID", MyElementCylinder3D.DataSource_TipPointZMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp1f);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp1g = { "Radius-Measurement ID", MyElementCylinder3D.DataSource_RadiusMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp1g);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                break;
                            // The center comes from a point feature, followed by the three axis
                            // components, the radius and the height. That is 6 ID rows.
                            case Types.ElementDefinitionMethod.edm_Cylinder_CenterFeatAxisMeas:
                                string[] tmp2a = { "Center point-Feature ID", MyElementCylinder3D.DataSource_CenterPointFeatureID.ToString() };
                                dataGridViewTable.Rows.Add(tmp2a);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Feature_Point;
                                string[] tmp2b = { "Axis X-Measurement ID", MyElementCylinder3D.DataSource_AxisDirectionXMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp2b);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp2c = { "Axis Y-Measurement ID", MyElementCylinder3D.DataSource_AxisDirectionYMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp2c);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp2d = { "Axis Z-Measurement ID", MyElementCylinder3D.DataSource_AxisDirectionZMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp2d);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp2e = { "Radius-Measurement ID", MyElementCylinder3D.DataSource_RadiusMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp2e);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp2f = { "Height-Measurement ID", MyElementCylinder3D.DataSource_HeightMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp2f);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                break;
                            // The center is measured as well, so all eight ID rows are
                            // gds_Measurement, in the order center X, Y, Z, axis X, Y, Z, radius,
                            // height.
                            case Types.ElementDefinitionMethod.edm_Cylinder_CenterMeasAxisMeas:
                                string[] tmp3a = { "Center point X-Measurement ID", MyElementCylinder3D.DataSource_CenterPointXMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp3a);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp3b = { "Center point Y-Measurement ID", MyElementCylinder3D.DataSource_CenterPointYMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp3b);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp3c = { "Center point Z-Measurement ID", MyElementCylinder3D.DataSource_CenterPointZMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp3c);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp3d = { "Axis X-Measurement ID", MyElementCylinder3D.DataSource_AxisDirectionXMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp3d);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp3e = { "Axis Y-Measurement ID", MyElementCylinder3D.DataSource_AxisDirectionYMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp3e);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp3f = { "Axis Z-Measurement ID", MyElementCylinder3D.DataSource_AxisDirectionZMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp3f);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp3g = { "Radius-Measurement ID", MyElementCylinder3D.DataSource_RadiusMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp3g);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                string[] tmp3h = { "Height-Measurement ID", MyElementCylinder3D.DataSource_HeightMeasID.ToString() };
                                dataGridViewTable.Rows.Add(tmp3h);
                                dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                break;

                        }

                        //Transparency    
                        string[] tmp60 = { "Transparency", MyElementCylinder3D.Transparency.ToString("F2") };
                        // Shared Cylinder3D rows follow the definition rows in the usual order.
                        dataGridViewTable.Rows.Add(tmp60);
                        dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Transparency;

                        //Size
                        string[] tmp70 = { "Size", MyElementCylinder3D.Size.ToString("F3") };
                        dataGridViewTable.Rows.Add(tmp70);
                        dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Size;

                        //Color
                        string[] tmp80 = { "Color", "" };
                        dataGridViewTable.Rows.Add(tmp80);
                        dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Color;
                        dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Cells[1].ReadOnly = true;
                        dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Cells[1].Style.BackColor = MyElementCylinder3D.MyColor;

                        // Cylinder tables range from 6 rows (two feature points) to 11 rows
                        // (measured center and axis).
                        break;
                    }



                //Profile 2D Type
                case Types.ElementType.elem_Profile2D:
                    {
                        // Profile2D mirrors the surface branch with one source combo box or one
                        // tool data ID. It has no transparency row.
                        MyVisualizerOutput.ElementProfile2D MyElementProfile2D = (MyVisualizerOutput.ElementProfile2D)_element;

                        switch (_element.Definition)
                        {
                            // A profile built from raw data gets a single combo-box row tagged
                            // gds_RawData_Profile.
                            case Types.ElementDefinitionMethod.edm_Profile_RawData:
                                {
                                    // The label-only row is added first, then its value cell is
                                    // replaced by the combo box below.
                                    string[] tmp = { "Source" };
                                    dataGridViewTable.Rows.Add(tmp);
                                    dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_RawData_Profile;
                                    DataGridViewComboBoxCell cb = new DataGridViewComboBoxCell();
                                    cb.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
                                    cb.Items.Add("None");
                                    cb.Items.Add("Top");
                                    cb.Items.Add("Bottom");
                                    cb.Items.Add("Left");
                                    cb.Items.Add("Right");
                                    cb.Items.Add("TopBottom");
                                    cb.Items.Add("LeftRight");
                                    // Same seven-way mapping as for surfaces, reading
                                    // DataSource_RawData of the profile. An unlisted value leaves
                                    // the combo box with no selection.
                                    switch (MyElementProfile2D.DataSource_RawData)
                                    {
                                        case GoSDK_Constants.GoDataSource_None:
                                            cb.Value = "None";
                                            cb.DisplayMember = "None";
                                            break;
                                        case GoSDK_Constants.GoDataSource_Top:
                                            cb.Value = "Top";
                                            cb.DisplayMember = "Top";
                                            break;
                                        case GoSDK_Constants.GoDataSource_Bottom:
                                            cb.Value = "Bottom";
                                            cb.DisplayMember = "Bottom";
                                            break;
                                        case GoSDK_Constants.GoDataSource_Left:
                                            cb.Value = "Left";
                                            cb.DisplayMember = "Left";
                                            break;
                                        case GoSDK_Constants.GoDataSource_Right:
                                            cb.Value = "Right";
                                            cb.DisplayMember = "Right";
                                            break;
                                        case GoSDK_Constants.GoDataSource_TopBottom:
                                            cb.Value = "TopBottom";
                                            cb.DisplayMember = "TopBottom";
                                            break;
                                        case GoSDK_Constants.GoDataSource_LeftRight:
                                            cb.Value = "LeftRight";
                                            cb.DisplayMember = "LeftRight";
                                            break;
                                    }
                                    // Row 0 is the source row because it is the first row added
                                    // since the clear, just as in the surface branch.
                                    dataGridViewTable.Rows[0].Cells[1] = cb;
                                    break;
                                }
                            // A profile from tool data shows an editable text row with the tool
                            // data ID, tagged gds_ToolData_Profile.
                            case Types.ElementDefinitionMethod.edm_Profile_ToolData:
                                {
                                    string[] tmp = { "Tool data ID", MyElementProfile2D.DataSource_ToolDataID.ToString() };
                                    dataGridViewTable.Rows.Add(tmp);
                                    dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_ToolData_Profile;
                                    break;
                                }

                        }
                        //Size
                        string[] tmp2 = { "Size", MyElementProfile2D.Size.ToString("F3") };
                        // Profile2D starts its shared rows with Size, as there is no transparency
                        // row. Size is formatted with three decimals.
                        dataGridViewTable.Rows.Add(tmp2);
                        dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Size;

                        //Color
                        string[] tmp3 = { "Color", "" };
                        // The color swatch row follows, read-only, with the profile's MyColor as
                        // its background.
                        dataGridViewTable.Rows.Add(tmp3);
                        dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Color;
                        dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Cells[1].ReadOnly = true;
                        dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Cells[1].Style.BackColor = MyElementProfile2D.MyColor;

                        break;
                    }

                //Point2D Type
                case Types.ElementType.elem_Point2D:
                    {
                        // Point2D reuses the edm_Point_Feat and edm_Point_Meas definitions that
                        // Point3D uses. The outer Type switch decides which branch handles them.
                        MyVisualizerOutput.ElementPoint2D MyElementPoint2D = (MyVisualizerOutput.ElementPoint2D)_element;

                        switch (_element.Definition)
                        {
                            // A feature-based 2D point needs one point-feature row.
                            case Types.ElementDefinitionMethod.edm_Point_Feat:
                                {
                                    string[] tmp = { "Feature ID", MyElementPoint2D.DataSource_PointFeatureID.ToString() };
                                    dataGridViewTable.Rows.Add(tmp);
                                    dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Feature_Point;
                                    break;
                                }
                            // A 2D point has only X and Z measurement rows. There is no Y row,
                            // unlike the Point3D branch.
                            case Types.ElementDefinitionMethod.edm_Point_Meas:
                                {
                                    string[] tmp1 = { "X-Measurement ID", MyElementPoint2D.DataSource_XMeasID.ToString() };
                                    dataGridViewTable.Rows.Add(tmp1);
                                    dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;

                                    string[] tmp2 = { "Z-Measurement ID", MyElementPoint2D.DataSource_ZMeasID.ToString() };
                                    dataGridViewTable.Rows.Add(tmp2);
                                    dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                    break;
                                }
                        }

                        //Size
                        string[] tmp3 = { "Size", MyElementPoint2D.Size.ToString("F3") };
                        // 2D branches have no transparency row, so Size comes directly after the
                        // definition rows.
                        dataGridViewTable.Rows.Add(tmp3);
                        dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Size;

                        //Color
                        string[] tmp4 = { "Color", "" };
                        // The color swatch is last, so a measured 2D point shows 4 rows and a
                        // feature point shows 3.
                        dataGridViewTable.Rows.Add(tmp4);
                        dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Color;
                        dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Cells[1].ReadOnly = true;
                        dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Cells[1].Style.BackColor = MyElementPoint2D.MyColor;

                        break;
                    }

                //Line2D TYpe
                case Types.ElementType.elem_Line2D:
                    {
                        // Line2D has ten definitions. Each ends before the shared size and color
                        // rows.
                        MyVisualizerOutput.ElementLine2D MyElementLine2D = (MyVisualizerOutput.ElementLine2D)_element;

                        switch (_element.Definition)
                        {
                            // A line feature gives one row tagged gds_Feature_Line.
                            case Types.ElementDefinitionMethod.edm_Line2D_Feature:
                                {
                                    string[] tmp = { "Feature ID", MyElementLine2D.DataSource_LineFeatureID.ToString() };
                                    dataGridViewTable.Rows.Add(tmp);
                                    dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Feature_Line;
                                    break;
                                }
                            // Two point features give two gds_Feature_Point rows in point order.
                            case Types.ElementDefinitionMethod.edm_Line2D_P1FeatP2Feat:
                                {
                                    string[] tmp1a = { "Point1-Feature ID", MyElementLine2D.DataSource_Point1FeatureID.ToString() };
                                    dataGridViewTable.Rows.Add(tmp1a);
                                    dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Feature_Point;
                                    string[] tmp1b = { "Point2-Feature ID", MyElementLine2D.DataSource_Point2FeatureID.ToString() };
                                    dataGridViewTable.Rows.Add(tmp1b);
                                    dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Feature_Point;

                                    break;
                                }
                            // Point 1 comes from a feature and point 2 from X and Z measurements,
                            // giving 3 ID rows.
                            case Types.ElementDefinitionMethod.edm_Line2D_P1FeatP2Meas:
                                {
                                    string[] tmp1a = { "Point1-Feature ID", MyElementLine2D.DataSource_Point1FeatureID.ToString() };
                                    dataGridViewTable.Rows.Add(tmp1a);
                                    dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Feature_Point;
                                    string[] tmp1b = { "Point2 X-Measurement ID", MyElementLine2D.DataSource_Point2XMeasID.ToString() };
                                    dataGridViewTable.Rows.Add(tmp1b);
                                    dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                    string[] tmp1c = { "Point2 Z-Measurement ID", MyElementLine2D.DataSource_Point2ZMeasID.ToString() };
                                    dataGridViewTable.Rows.Add(tmp1c);
                                    dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;

                                    break;
                                }
                            // Point 1 comes from X and Z measurements and point 2 from a feature.
                            // The measurement rows come first.
                            case Types.ElementDefinitionMethod.edm_Line2D_P1MeasP2Feat:
                                {
                                    string[] tmp1a = { "Point1 X-Measurement ID", MyElementLine2D.DataSource_Point1XMeasID.ToString() };
                                    dataGridViewTable.Rows.Add(tmp1a);
                                    dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                    string[] tmp1b = { "Point1 Z-Measurement ID", MyElementLine2D.DataSource_Point1ZMeasID.ToString() };
                                    dataGridViewTable.Rows.Add(tmp1b);
                                    dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                    string[] tmp1c = { "Point2-Feature ID", MyElementLine2D.DataSource_Point2FeatureID.ToString() };
                                    dataGridViewTable.Rows.Add(tmp1c);
                                    dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Feature_Point;
                                    break;
                                }
                            // Both points are measured, giving four measurement rows in the order
                            // P1 X, P1 Z, P2 X, P2 Z.
                            case Types.ElementDefinitionMethod.edm_Line2D_P1MeasP2Meas:
                                {
                                    string[] tmp1a = { "Point1 X-Measurement ID", MyElementLine2D.DataSource_Point1XMeasID.ToString() };
                                    dataGridViewTable.Rows.Add(tmp1a);
                                    dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                    string[] tmp1b = { "Point1 Z-Measurement ID", MyElementLine2D.DataSource_Point1ZMeasID.ToString() };
                                    dataGridViewTable.Rows.Add(tmp1b);
                                    dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                    string[] tmp1c = { "Point2 X-Measurement ID", MyElementLine2D.DataSource_Point2XMeasID.ToString() };
                                    dataGridViewTable.Rows.Add(tmp1c);
                                    dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                    string[] tmp1d = { "Point2 Z-Measurement ID", MyElementLine2D.DataSource_Point2ZMeasID.ToString() };
                                    dataGridViewTable.Rows.Add(tmp1d);
                                    dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                    break;
                                }
                            // A point feature plus a direction given by X and Z measurements.
                            case Types.ElementDefinitionMethod.edm_Line2D_P1FeatDirMeas:
                                {
                                    string[] tmp2a = { "Point-Feature ID", MyElementLine2D.DataSource_Point1FeatureID.ToString() };
                                    dataGridViewTable.Rows.Add(tmp2a);
                                    dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Feature_Point;
                                    string[] tmp2b = { "Direction X-Measurement ID", MyElementLine2D.DataSource_DirectionXMeasID.ToString() };
                                    dataGridViewTable.Rows.Add(tmp2b);
                                    dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                    string[] tmp2c = { "Direction Z-Measurement ID", MyElementLine2D.DataSource_DirectionZMeasID.ToString() };
                                    dataGridViewTable.Rows.Add(tmp2c);
                                    dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                    break;
                                }
                            // A measured point plus a measured direction, giving four
                            // gds_Measurement rows. The point reads the Point1 X and Z properties.
                            case Types.ElementDefinitionMethod.edm_Line2D_P1MeasDirMeas:
                                {
                                    string[] tmp2a = { "Point X-Measurement ID", MyElementLine2D.DataSource_Point1XMeasID.ToString() };
                                    dataGridViewTable.Rows.Add(tmp2a);
                                    dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                    string[] tmp2b = { "Point Z-Measurement ID", MyElementLine2D.DataSource_Point1ZMeasID.ToString() };
                                    dataGridViewTable.Rows.Add(tmp2b);
                                    dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                    string[] tmp2c = { "Direction X-Measurement ID", MyElementLine2D.DataSource_DirectionXMeasID.ToString() };
                                    dataGridViewTable.Rows.Add(tmp2c);
                                    dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                    string[] tmp2d = { "Direction Z-Measurement ID", MyElementLine2D.DataSource_DirectionZMeasID.ToString() };
                                    dataGridViewTable.Rows.Add(tmp2d);
                                    dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                    break;
                                }
                            // A point feature plus one slope measurement, giving two ID rows.
                            case Types.ElementDefinitionMethod.edm_Line2D_P1FeatSlope:
                                {
                                    string[] tmp2a = { "Point-Feature ID", MyElementLine2D.DataSource_Point1FeatureID.ToString() };
                                    dataGridViewTable.Rows.Add(tmp2a);
                                    dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Feature_Point;
                                    string[] tmp2b = { "Slope-Measurement ID", MyElementLine2D.DataSource_SlopeMeasID.ToString() };
                                    dataGridViewTable.Rows.Add(tmp2b);
                                    dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                    break;
                                }
                            // The point comes from X and Z measurements, followed by the slope
                            // measurement row.
                            case Types.ElementDefinitionMethod.edm_Line2D_P1MeasSlope:
                                {
                                    string[] tmp2a = { "Point X-Measurement ID", MyElementLine2D.DataSource_Point1XMeasID.ToString() };
                                    dataGridViewTable.Rows.Add(tmp2a);
                                    dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                    string[] tmp2b = { "Point Z-Measurement ID", MyElementLine2D.DataSource_Point1ZMeasID.ToString() };
                                    dataGridViewTable.Rows.Add(tmp2b);
                                    dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                    string[] tmp2c = { "Slope-Measurement ID", MyElementLine2D.DataSource_SlopeMeasID.ToString() };
                                    dataGridViewTable.Rows.Add(tmp2c);
                                    dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                    break;
                                }
                            // A point feature plus one angle measurement. It reads
                            // DataSource_AngleMeasID, the same property used by the other angle
                            // definitions.
                            case Types.ElementDefinitionMethod.edm_Line2D_P1FeatAngle:
                                {
                                    string[] tmp2a = { "Point-Feature ID", MyElementLine2D.DataSource_Point1FeatureID.ToString() };
                                    dataGridViewTable.Rows.Add(tmp2a);
                                    dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Feature_Point;
                                    string[] tmp2b = { "Angle-Measurement ID", MyElementLine2D.DataSource_AngleMeasID.ToString() };
                                    dataGridViewTable.Rows.Add(tmp2b);
                                    dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                    break;
                                }
                            // The point comes from X and Z measurements, followed by the angle
                            // measurement row.
                            case Types.ElementDefinitionMethod.edm_Line2D_P1MeasAngle:
                                {
                                    string[] tmp2a = { "Point X-Measurement ID", MyElementLine2D.DataSource_Point1XMeasID.ToString() };
                                    dataGridViewTable.Rows.Add(tmp2a);
                                    dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                    string[] tmp2b = { "Point Z-Measurement ID", MyElementLine2D.DataSource_Point1ZMeasID.ToString() };
                                    dataGridViewTable.Rows.Add(tmp2b);
                                    dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                    string[] tmp2c = { "Angle-Measurement ID", MyElementLine2D.DataSource_AngleMeasID.ToString() };
                                    dataGridViewTable.Rows.Add(tmp2c);
                                    dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                    break;
                                }
                            // The line is given by an offset measurement labelled as the X=0
                            // offset plus an angle measurement. No point row is added.
                            case Types.ElementDefinitionMethod.edm_Line2D_OffsetAngle:
                                {
                                    string[] tmp2a = { "X=0 offset-Measurement ID", MyElementLine2D.DataSource_OffsetMeasID.ToString() };
                                    dataGridViewTable.Rows.Add(tmp2a);
                                    dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                    string[] tmp2b = { "Angle-Measurement ID", MyElementLine2D.DataSource_AngleMeasID.ToString() };
                                    dataGridViewTable.Rows.Add(tmp2b);
                                    dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                    break;
                                }
                        }

                        //Size
                        string[] tmp3 = { "Size", MyElementLine2D.Size.ToString("F3") };
                        // Size follows the Line2D definition rows with three decimals.
                        dataGridViewTable.Rows.Add(tmp3);
                        dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Size;

                        //Color
                        string[] tmp4 = { "Color", "" };
                        // The color swatch is last. Line2D tables range from 3 rows (line feature)
                        // to 6 rows (four measured coordinates).
                        dataGridViewTable.Rows.Add(tmp4);
                        dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Color;
                        dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Cells[1].ReadOnly = true;
                        dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Cells[1].Style.BackColor = MyElementLine2D.MyColor;

                        break;
                    }


                // Circle2D accepts a circle feature, or a center plus a radius measurement.
                case Types.ElementType.elem_Circle2D:
                    {
                        MyVisualizerOutput.ElementCircle2D MyElementCircle2D = (MyVisualizerOutput.ElementCircle2D)_element;

                        switch (_element.Definition)
                        {
                            // A circle feature gives one row tagged gds_Feature_Circle.
                            case Types.ElementDefinitionMethod.edm_Circle2D_Feature:
                                {

                                    string[] tmp = { "Feature ID", MyElementCircle2D.DataSource_CircleFeatureID.ToString() };
                                    dataGridViewTable.Rows.Add(tmp);
                                    dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Feature_Circle;
                                    break;
                                }
                            // The center comes from a point feature, followed by one radius
                            // measurement.
                            case Types.ElementDefinitionMethod.edm_Circle2D_CenterFeat:
                                {
                                    string[] tmp1a = { "Center-Feature ID", MyElementCircle2D.DataSource_CenterPointFeatureID.ToString() };
                                    dataGridViewTable.Rows.Add(tmp1a);
                                    dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Feature_Point;
                                    string[] tmp1b = { "Radius-Measurement ID", MyElementCircle2D.DataSource_RadiusMeasID.ToString() };
                                    dataGridViewTable.Rows.Add(tmp1b);
                                    dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                    break;
                                }
                            // The center comes from X and Z measurements, followed by the radius
                            // measurement, giving three gds_Measurement rows.
                            case Types.ElementDefinitionMethod.edm_Circle2D_CenterMeas:
                                {
                                    string[] tmp2a = { "Center X-Measurement ID", MyElementCircle2D.DataSource_CenterPointXMeasID.ToString() };
                                    dataGridViewTable.Rows.Add(tmp2a);
                                    dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                    string[] tmp2b = { "Center Z-Measurement ID", MyElementCircle2D.DataSource_CenterPointZMeasID.ToString() };
                                    dataGridViewTable.Rows.Add(tmp2b);
                                    dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                    string[] tmp2c = { "Radius-Measurement ID", MyElementCircle2D.DataSource_RadiusMeasID.ToString() };
                                    dataGridViewTable.Rows.Add(tmp2c);
                                    dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                    break;


                                }
                        }
                        //Size
                        string[] tmp3 = { "Size", MyElementCircle2D.Size.ToString("F3") };
                        // Shared Circle2D rows are size and color only, giving 3, 4 or 5 rows in
                        // total.
                        dataGridViewTable.Rows.Add(tmp3);
                        dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Size;

                        //Color
                        string[] tmp5 = { "Color", "" };
                        dataGridViewTable.Rows.Add(tmp5);
                        dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Color;
                        dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Cells[1].ReadOnly = true;
                        dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Cells[1].Style.BackColor = MyElementCircle2D.MyColor;

                        break;
                    }
                //Rectangle2d
                case Types.ElementType.elem_Rectangle2D:
                    {
                        // Rectangle2D is defined by a center plus a corner point, or by a center
                        // plus width, height and an optional angle.
                        MyVisualizerOutput.ElementRectangle2D MyElementRectangle2D = (MyVisualizerOutput.ElementRectangle2D)_element;

                        switch (_element.Definition)
                        {
                            // Center and corner both come from point features, giving two
                            // gds_Feature_Point rows.
                            case Types.ElementDefinitionMethod.edm_Rectangle_CenterFeatCornerFeat:
                                {

                                    string[] tmp1 = { "Center-Feature ID", MyElementRectangle2D.DataSource_CenterPointFeatureID.ToString() };
                                    dataGridViewTable.Rows.Add(tmp1);
                                    dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Feature_Point;
                                    string[] tmp2 = { "Corner point-Feature ID", MyElementRectangle2D.DataSource_CornerPointFeatureID.ToString() };
                                    dataGridViewTable.Rows.Add(tmp2);
                                    dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Feature_Point;

                                    break;
                                }
                            // The center comes from a feature and the corner from X and Z
                            // measurements, giving 3 ID rows.
                            case Types.ElementDefinitionMethod.edm_Rectangle_CenterFeatCornerMeas:
                                {
                                    string[] tmp1a = { "Center-Feature ID", MyElementRectangle2D.DataSource_CenterPointFeatureID.ToString() };
                                    dataGridViewTable.Rows.Add(tmp1a);
                                    dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Feature_Point;
                                    string[] tmp1b = { "Corner point X-Measurement ID", MyElementRectangle2D.DataSource_CornerPointXMeasID.ToString() };
                                    dataGridViewTable.Rows.Add(tmp1b);
                                    dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                    string[] tmp1c = { "Corner point Z-Measurement ID", MyElementRectangle2D.DataSource_CornerPointZMeasID.ToString() };
                                    dataGridViewTable.Rows.Add(tmp1c);
                                    dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                    break;
                                }
                            // The center comes from X and Z measurements and the corner from a
                            // feature. The measurement rows come first.
                            case Types.ElementDefinitionMethod.edm_Rectangle_CenterMeasCornerFeat:
                                {
                                    string[] tmp2a = { "Center X-Measurement ID", MyElementRectangle2D.DataSource_CenterPointXMeasID.ToString() };
                                    dataGridViewTable.Rows.Add(tmp2a);
                                    dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                    string[] tmp2b = { "Center Z-Measurement ID", MyElementRectangle2D.DataSource_CenterPointZMeasID.ToString() };
                                    dataGridViewTable.Rows.Add(tmp2b);
                                    dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                    string[] tmp2c = { "Corner point-Feature ID", MyElementRectangle2D.DataSource_CornerPointFeatureID.ToString() };
                                    dataGridViewTable.Rows.Add(tmp2c);
                                    dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Feature_Point;

                                    break;
                                }
                            // Center and corner are both measured, giving four gds_Measurement
                            // rows.
                            case Types.ElementDefinitionMethod.edm_Rectangle_CenterMeasCornerMeas:
                                {
                                    string[] tmp2a = { "Center X-Measurement ID", MyElementRectangle2D.DataSource_CenterPointXMeasID.ToString() };
                                    dataGridViewTable.Rows.Add(tmp2a);
                                    dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                    string[] tmp2b = { "Center Z-Measurement ID", MyElementRectangle2D.DataSource_CenterPointZMeasID.ToString() };
                                    dataGridViewTable.Rows.Add(tmp2b);
                                    dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                    string[] tmp2ca = { "Corner point X-Measurement ID", MyElementRectangle2D.DataSource_CornerPointXMeasID.ToString() };
                                    dataGridViewTable.Rows.Add(tmp2ca);
                                    dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                    string[] tmp2cb = { "Corner point Z-Measurement ID", MyElementRectangle2D.DataSource_CornerPointZMeasID.ToString() };
                                    dataGridViewTable.Rows.Add(tmp2cb);
                                    dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;

                                    break;
                                }
                            // A center feature, followed by width, height and an optional angle
                            // measurement, giving 4 ID rows.
                            case Types.ElementDefinitionMethod.edm_Rectangle_CenterFeatWH:
                                {
                                    string[] tmp3a = { "Center-Feature ID", MyElementRectangle2D.DataSource_CenterPointFeatureID.ToString() };
                                    dataGridViewTable.Rows.Add(tmp3a);
                                    dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Feature_Point;
                                    string[] tmp3b = { "Size X (width)-Measurement ID", MyElementRectangle2D.DataSource_SizeXMeasID.ToString() };
                                    dataGridViewTable.Rows.Add(tmp3b);
                                    dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                    string[] tmp3c = { "Size Z (height)-Measurement ID", MyElementRectangle2D.DataSource_SizeZMeasID.ToString() };
                                    dataGridViewTable.Rows.Add(tmp3c);
                                    dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                    string[] tmp3d = { "Angle (optional)-Measurement ID", MyElementRectangle2D.DataSource_AngleMeasID.ToString() };
                                    dataGridViewTable.Rows.Add(tmp3d);
                                    dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                    break;
                                }
                            // The center comes from X and Z measurements, followed by width,
                            // height and optional angle, giving five measurement rows.
                            case Types.ElementDefinitionMethod.edm_Rectangle_CenterMeasWH:
                                {
                                    string[] tmp4a = { "Center X-Measurement ID", MyElementRectangle2D.DataSource_CenterPointXMeasID.ToString() };
                                    dataGridViewTable.Rows.Add(tmp4a);
                                    dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                    string[] tmp4b = { "Center Z-Measurment ID", MyElementRectangle2D.DataSource_CenterPointZMeasID.ToString() };
                                    dataGridViewTable.Rows.Add(tmp4b);
                                    dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                    string[] tmp4c = { "Size X (width)-Measurement ID", MyElementRectangle2D.DataSource_SizeXMeasID.ToString() };
                                    dataGridViewTable.Rows.Add(tmp4c);
                                    dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                    string[] tmp4d = { "Size Z (height)-Measurement ID", MyElementRectangle2D.DataSource_SizeZMeasID.ToString() };
                                    dataGridViewTable.Rows.Add(tmp4d);
                                    dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                    string[] tmp4e = { "Angle (optional)-Measurement ID", MyElementRectangle2D.DataSource_AngleMeasID.ToString() };
                                    dataGridViewTable.Rows.Add(tmp4e);
                                    dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Measurement;
                                    break;
                                }

                        }
                        //Size
                        string[] tmp5 = { "Size", MyElementRectangle2D.Size.ToString("F3") };
                        // Size uses three decimals here, as in the other 2D branches.
                        dataGridViewTable.Rows.Add(tmp5);
                        dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Size;

                        //Color
                        string[] tmp6 = { "Color", "" };
                        // The color swatch is the last row. Rectangle tables range from 4 to 7
                        // rows.
                        dataGridViewTable.Rows.Add(tmp6);
                        dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Tag = Types.GocatorDataSourceType.gds_Color;
                        dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Cells[1].ReadOnly = true;
                        dataGridViewTable.Rows[dataGridViewTable.RowCount - 1].Cells[1].Style.BackColor = MyElementRectangle2D.MyColor;
                        break;
                    }
            }

            // This loop clears the row-level read-only flag on every row now in the grid, so the
            // column settings below decide which cells can be edited.
            for (int i = 0; i < dataGridViewTable.Rows.Count; i++)
            {
                dataGridViewTable.Rows[i].ReadOnly = false;
                
            }
            // The label column is locked, so the user can edit only values, never labels.
            dataGridViewTable.Columns[0].ReadOnly = true;
            // The value column is opened for editing. The text ID, transparency and size cells and
            // the combo-box cells are changed in this column.
            dataGridViewTable.Columns[1].ReadOnly = false;

            // The needed height is the fixed allowance of 4 plus one row-template height per row.
            // For example, 6 rows with a RowTemplate.Height of 22 give 4 + 132 = 136.
            height_tmp = 1 * 4 + dataGridViewTable.Rows.Count * dataGridViewTable.RowTemplate.Height;

            // If the rows need more height than the control has, the control grows to fit them.
            // Only the height changes; the width is kept.
            if (this.Height < height_tmp)
            {
                this.Size = new System.Drawing.Size(this.Width, height_tmp);
            }
            else if (height_tmp < _minHeight)
            {
                // Otherwise, if the rows need less than _minHeight, the control is set to
                // _minHeight. For example, with height_tmp 70, _minHeight 150 and a current height
                // of 300, the control shrinks to 150. With height_tmp 200 and the same values,
                // neither branch runs and the height stays 300.
                this.Size = new System.Drawing.Size(this.Width, _minHeight);
            }
            // Column widths are recalculated only after the rows and the control size are final,
            // so they are based on the finished layout.
            ReinitTableColWidth();

            // The handler is reattached last, so only edits made after the table is built reach
            // it. This balances the removal at the start of the method.
            dataGridViewTable.CellValueChanged += dataGridViewTable_CellValueChanged;

        }
    }   
}
