using System;
using System.Drawing;
using System.Windows.Forms;
using GoHMI.MyVisualizerOutput;
using Lmi3d.GoSdk;

namespace GoHMI
{
    public partial class GraphicalOutputConfigGUISingleElement : UserControl
    {      
      
        #region Event handling
        /// <summary>
        /// Handles an edit in the value column of the grid and writes the new value into the
        /// element being configured. There are two kinds of row. The data-source combo boxes of
        /// literal surfaces and literal profiles are mapped to a GoDataSource. Every other row is
        /// parsed as a number, clamped, and then routed by element type, definition method and row
        /// index to exactly one property of the element. The change event is raised at the end if
        /// _changed is true.
        /// </summary>
        private void dataGridViewTable_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Only column 1 holds editable values. This return comes before the handler is
            // detached, so the early exit needs no matching reattach.
            if (e.ColumnIndex != 1)
            {
                return;
            }
            // Several branches below write cell.Value themselves: reverting a combo box, clamping
            // a number, or restoring a stored value. Each such write raises CellValueChanged
            // again, so the handler is detached here to keep those writes from re-entering it. It
            // is attached again just before the change notification at the end of the method.
            dataGridViewTable.CellValueChanged -= dataGridViewTable_CellValueChanged;
            // Literal surfaces show two data-source combo boxes. Row 0 feeds DataSource_RawData
            // and row 1 feeds DataSource_IntensityRawData. The surface's row 2, its transparency,
            // fails the row test and goes to the numeric path, where case 2 of the LITERAL
            // definition handles it.
            if (_element.Type == Types.ElementType.elem_Surface3D && _element.Definition == Types.ElementDefinitionMethod.edm_Surface_RawData && e.RowIndex < 2)
            {
                // This cast expects an element whose Type is SURFACE to be an ElementSurface3D.
                // Any other runtime type makes it throw InvalidCastException.
                ElementSurface3D surface = (ElementSurface3D)_element;
                // Column 1 of these rows must be a DataGridViewComboBoxCell; any other cell type
                // makes this cast throw.
                DataGridViewComboBoxCell comboBoxCell = (DataGridViewComboBoxCell)dataGridViewTable.Rows[e.RowIndex].Cells[1];
                // Null means "no recognised entry". GoDataSource.None is a real selection and is
                // stored like any other source.
                GoDataSource? dataSource = null;
                // The text must match one of the names exactly, including case, so "top" is not
                // recognised. A value that is not a string gives null from "as", matches no case,
                // and leaves dataSource null just like unknown text.
                switch (comboBoxCell.Value as string)
                {
                    case "None":
                        dataSource = GoDataSource.None;
                        break;
                    case "Top":
                        dataSource = GoDataSource.Top;
                        break;
                    case "Bottom":
                        dataSource = GoDataSource.Bottom;
                        break;
                    case "Left":
                        dataSource = GoDataSource.Left;
                        break;
                    case "Right":
                        dataSource = GoDataSource.Right;
                        break;
                    case "TopBottom":
                        dataSource = GoDataSource.TopBottom;
                        break;
                    case "LeftRight":
                        dataSource = GoDataSource.LeftRight;
                        break;
                }
                // An unrecognised selection is not stored. Instead the cell is set back to the
                // name of the source the element holds now: the intensity source for row 1, the
                // raw-data source for row 0.
                if (dataSource == null)
                {
                    GoDataSource currentValue = e.RowIndex == 1 ? (GoDataSource)surface.DataSource_IntensityRawData : (GoDataSource)surface.DataSource_RawData;
                    // A stored value outside these seven members matches no case, and the cell
                    // then keeps its unrecognised content.
                    switch (currentValue)
                    {
                        case GoDataSource.None:
                            comboBoxCell.Value = "None";
                            comboBoxCell.DisplayMember = "None";
                            break;
                        case GoDataSource.Top:
                            comboBoxCell.Value = "Top";
                            comboBoxCell.DisplayMember = "Top";
                            break;
                        case GoDataSource.Bottom:
                            comboBoxCell.Value = "Bottom";
                            comboBoxCell.DisplayMember = "Bottom";
                            break;
                        case GoDataSource.Left:
                            comboBoxCell.Value = "Left";
                            comboBoxCell.DisplayMember = "Left";
                            break;
                        case GoDataSource.Right:
                            comboBoxCell.Value = "Right";
                            comboBoxCell.DisplayMember = "Right";
                            break;
                        case GoDataSource.TopBottom:
                            comboBoxCell.Value = "TopBottom";
                            comboBoxCell.DisplayMember = "TopBottom";
                            break;
                        case GoDataSource.LeftRight:
                            comboBoxCell.Value = "LeftRight";
                            comboBoxCell.DisplayMember = "LeftRight";
                            break;
                    }
                }
                else
                {
                    // The outer test admits only rows below 2, so rows 0 and 1 are the only ones
                    // acted on here.
                    if (e.RowIndex == 0)
                    {
                        // Only a different source is written. Re-selecting the entry already shown
                        // leaves the element and _changed untouched.
                        if (dataSource != (GoDataSource)surface.DataSource_RawData)
                        {
                            // The element keeps its data sources as int, so the enum is cast back
                            // for storage. The comparison above relies on the same int-to-enum
                            // mapping.
                            surface.DataSource_RawData = (int)dataSource;
                            _changed = true;
                        }
                    }
                    else if (e.RowIndex == 1)
                    {
                        if (dataSource != (GoDataSource)surface.DataSource_IntensityRawData)
                        {
                            surface.DataSource_IntensityRawData = (int)dataSource;
                            _changed = true;
                        }
                    }
                }
            }
            else if (_element.Type == Types.ElementType.elem_Profile2D && _element.Definition == Types.ElementDefinitionMethod.edm_Profile_RawData && e.RowIndex < 1)
            {
                // This cast expects an element whose Type is PROFILE to be an ElementProfile2D.
                ElementProfile2D profile = (ElementProfile2D)_element;
                DataGridViewComboBoxCell comboBoxCell = (DataGridViewComboBoxCell)dataGridViewTable.Rows[e.RowIndex].Cells[1];
                GoDataSource? dataSource = null;
                // This list of names must stay in step with the reverse mapping below. Any entry
                // the combo box offers that is not listed here is treated as unrecognised and
                // reverted.
                switch (comboBoxCell.Value as string)
                {
                    case "None":
                        dataSource = GoDataSource.None;
                        break;
                    case "Top":
                        dataSource = GoDataSource.Top;
                        break;
                    case "Bottom":
                        dataSource = GoDataSource.Bottom;
                        break;
                    case "Left":
                        dataSource = GoDataSource.Left;
                        break;
                    case "Right":
                        dataSource = GoDataSource.Right;
                        break;
                    case "TopBottom":
                        dataSource = GoDataSource.TopBottom;
                        break;
                    case "LeftRight":
                        dataSource = GoDataSource.LeftRight;
                        break;
                }
                // Unrecognised text reverts to the profile's current raw-data source. Profiles
                // have no intensity row.
                if (dataSource == null)
                {
                    GoDataSource currentValue = (GoDataSource)profile.DataSource_RawData;
                    switch (currentValue)
                    {
                        case GoDataSource.None:
                            comboBoxCell.Value = "None";
                            comboBoxCell.DisplayMember = "None";
                            break;
                        case GoDataSource.Top:
                            comboBoxCell.Value = "Top";
                            comboBoxCell.DisplayMember = "Top";
                            break;
                        case GoDataSource.Bottom:
                            comboBoxCell.Value = "Bottom";
                            comboBoxCell.DisplayMember = "Bottom";
                            break;
                        case GoDataSource.Left:
                            comboBoxCell.Value = "Left";
                            comboBoxCell.DisplayMember = "Left";
                            break;
                        case GoDataSource.Right:
                            comboBoxCell.Value = "Right";
                            comboBoxCell.DisplayMember = "Right";
                            break;
                        case GoDataSource.TopBottom:
                            comboBoxCell.Value = "TopBottom";
                            comboBoxCell.DisplayMember = "TopBottom";
                            break;
                        case GoDataSource.LeftRight:
                            comboBoxCell.Value = "LeftRight";
                            comboBoxCell.DisplayMember = "LeftRight";
                            break;
                    }
                }
                else
                {
                    // The row test repeats the guard above, which already limits this branch to
                    // row 0.
                    if (e.RowIndex == 0 && dataSource != (GoDataSource)profile.DataSource_RawData)
                    {
                        profile.DataSource_RawData = (int)dataSource;
                        _changed = true;
                    }
                }
            }
            else
            {
            // Every row reaching this point must carry a GocatorDataSourceType in its Tag; a null
            // Tag makes the unboxing cast throw. The tag only decides how the text is parsed and
            // clamped. Which property receives the value is decided separately, by element type,
            // definition and row index in the switch further down.
            switch ((Types.GocatorDataSourceType)dataGridViewTable.Rows[e.RowIndex].Tag)
            {
                /* special cases */
                case Types.GocatorDataSourceType.gds_Invalid:
                    // Rows with this tag are skipped entirely: nothing is parsed, clamped or
                    // stored, and _changed is left as it was.
                    break;
                default:
                { 
                    /* general case */
                    bool validInput = true;
                    DataGridViewCell cell = dataGridViewTable.Rows[e.RowIndex].Cells[1];
                    // Value must be non-null here, since ToString is called on it directly.
                    string str = cell.Value.ToString();
                    // The start value lies below the lower limit applied further down. A failed
                    // integer parse leaves -9999, and the clamp turns it into -1 and writes "-1"
                    // back to the cell before the per-row code runs.
                    int valueInt = -9999;
                    // The start value lies below both double limits. A failed parse of a line
                    // width leaves -1.0, which the clamp raises to 0.1. A failed parse of a
                    // transparency leaves -1.0, which the clamp raises to 0.0.
                    double valueDouble = -1.0;

                    // The tag is read from the row again for each test. The kind of parse depends
                    // only on the tag, never on the element type or definition.
                    if ((Types.GocatorDataSourceType)dataGridViewTable.Rows[e.RowIndex].Tag == 
                        Types.GocatorDataSourceType.gds_Size)
                    {
                        try
                        {
                            // Under .NET Framework, a number beyond the double range such as
                            // "1e400" throws OverflowException rather than giving infinity. Both
                            // caught exceptions only mark the input invalid and leave valueDouble
                            // at its start value.
                            valueDouble = Convert.ToDouble(str);
                        }
                        catch (System.FormatException)
                        {
                            validInput = false;
                        }
                        catch (System.OverflowException)
                        {
                            validInput = false;
                        }

                        // Line widths under 0.1 are raised to 0.1, and no upper limit is applied.
                        // Example: "0.02" and "-3" both become 0.1, and the cell then shows
                        // "0.100". Three decimals is also the format used when a Size is restored
                        // further down.
                        if (valueDouble < 0.1)
                        {
                            valueDouble = 0.1;
                            // This write raises CellValueChanged again; the detach at the top of
                            // the method keeps it from re-entering the handler.
                            cell.Value = valueDouble.ToString("F3");
                        }
                    }
                    else if ((Types.GocatorDataSourceType)dataGridViewTable.Rows[e.RowIndex].Tag ==
                        Types.GocatorDataSourceType.gds_Transparency)
                    {
                        try
                        {
                            // The parsing here is culture-dependent and its exceptions are handled
                            // as they are for line widths.
                            valueDouble = Convert.ToDouble(str);
                        }
                        catch (System.FormatException)
                        {
                            validInput = false;
                        }
                        catch (System.OverflowException)
                        {
                            validInput = false;
                        }

                        // Transparency is held in the closed range 0.0 to 1.0. Example: "-0.3"
                        // becomes 0.0 and the cell shows "0.00"; "1.7" becomes 1.0 and the cell
                        // shows "1.00". A value inside the range, such as "0.25", is kept and its
                        // cell text is not rewritten.
                        if (valueDouble < 0.0)
                        {
                            valueDouble = 0.0;
                            cell.Value = valueDouble.ToString("F2");
                        }

                        // The two bounds are checked one after the other. A value already raised
                        // to 0.0 cannot also trigger this test.
                        if (valueDouble > 1.0)
                        {
                            valueDouble = 1.0;
                            cell.Value = valueDouble.ToString("F2");
                        }
                    }
                    else
                    {
                        // Any tag other than line width or transparency is parsed as an integer
                        // ID. Only valueInt is filled, so valueDouble keeps its start value for
                        // these rows.
                        try
                        {
                            // Convert.ToInt32(string) accepts an optional sign and surrounding
                            // white space, but no decimal point, exponent or group separator.
                            // "3.0" and "1e2" therefore fail with FormatException. A value outside
                            // the Int32 range, such as "3000000000", fails with OverflowException.
                            valueInt = Convert.ToInt32(str);
                        }
                        catch (System.FormatException)
                        {
                            validInput = false;
                        }
                        catch (System.OverflowException)
                        {
                            validInput = false;
                        }

                        // -1 is the smallest accepted ID, and there is no upper limit. Example:
                        // "-5" becomes -1 and the cell shows "-1", while "0" and "42" pass
                        // unchanged.
                        if (valueInt < -1)
                        {
                            valueInt = -1;
                            // The clamped value is written back at once. When the input was
                            // invalid and a row case below handles this row, that case overwrites
                            // the cell again with the value the element currently holds.
                            cell.Value = valueInt.ToString();
                        }
                    }

                    // Dispatch runs on element type, then definition method, then row index. Each
                    // row index maps to one property, so the indices below must follow the row
                    // order of the grid for that definition. A type, definition or row index with
                    // no case here stores nothing; only the parse and clamp above will have taken
                    // effect.
                    switch (_element.Type)
                    {
                        /* --- 3D elements --- */
                        case Types.ElementType.elem_Surface3D:
                        {
                            // As in the combo-box branch, this expects a SURFACE element to be an
                            // ElementSurface3D. The same pattern holds for each element type
                            // below: the cast expects the class that matches the type.
                            ElementSurface3D surface = (ElementSurface3D)_element;
                            switch (surface.Definition)
                            {
                                // Rows 0 and 1 of a literal surface never reach this point,
                                // because the combo-box branch above takes them. Only row 2, the
                                // transparency, is handled here.
                                case Types.ElementDefinitionMethod.edm_Surface_RawData:
                                {
                                    switch (e.RowIndex)
                                    {
                                        case 2:
                                        {
                                            // For an invalid entry, the stored transparency is put
                                            // back with two decimals, the same format the
                                            // transparency clamp writes. Nothing is written to the
                                            // element.
                                            if (!validInput)
                                            {
                                                cell.Value = surface.Transparency.ToString("F2");
                                            }
                                            else
                                            {
                                                // The comparison is exact. Re-entering the same
                                                // number, for example "0.50" when 0.5 is stored,
                                                // parses to an equal double and does not set
                                                // _changed.
                                                if (valueDouble != surface.Transparency)
                                                {
                                                    surface.Transparency = valueDouble;
                                                    _changed = true;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                }
                                // Row layout for surfaces defined by tool data: 0 =
                                // DataSource_ToolDataID, 1 = Transparency. Surfaces have no size
                                // row in either definition.
                                case Types.ElementDefinitionMethod.edm_Surface_ToolData:
                                {
                                    switch (e.RowIndex)
                                    {
                                        case 0:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = surface.DataSource_ToolDataID.ToString();
                                            }
                                            else
                                            {
                                                // A valid ID is written only when it differs from
                                                // the stored one. Re-typing the same number, even
                                                // with a leading "+" or surrounding spaces, leaves
                                                // _changed untouched.
                                                if (valueInt != surface.DataSource_ToolDataID)
                                                {
                                                    surface.DataSource_ToolDataID = valueInt;
                                                    _changed = true;
                                                }
                                            }
                                            break;
                                        }
                                        case 1:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = surface.Transparency.ToString("F2");
                                            }
                                            else
                                            {
                                                if (valueDouble != surface.Transparency)
                                                {
                                                    surface.Transparency = valueDouble;
                                                    _changed = true;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                }
                            }
                            break;
                        }
                        // 3D points have two definitions. In both, Transparency and Size are the
                        // last two rows.
                        case Types.ElementType.elem_Point3D:
                        {
                            ElementPoint3D point = (ElementPoint3D)_element;
                            switch (point.Definition)
                            {
                                // Row layout for POINT_TOOL: 0 = DataSource_PointFeatureID, 1 =
                                // Transparency, 2 = Size.
                                case Types.ElementDefinitionMethod.edm_Point_Feat:
                                {
                                    switch (e.RowIndex)
                                    {
                                        case 0:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = point.DataSource_PointFeatureID.ToString();
                                            }
                                            else
                                            {
                                                if (valueInt != point.DataSource_PointFeatureID)
                                                {
                                                    point.DataSource_PointFeatureID = valueInt;
                                                    _changed = true;
                                                }
                                            }
                                            break;
                                        }
                                        case 1:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = point.Transparency.ToString("F2");
                                            }
                                            if (valueDouble != point.Transparency)
                                            {
                                                point.Transparency = valueDouble;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 2:
                                        {
                                            if (!validInput)
                                            {
                                                // The Size is restored with three decimals, the same
                                                // format the line-width clamp writes. Restoring
                                                // happens after that clamp, so the stored value is
                                                // what remains visible.
                                                cell.Value = point.Size.ToString("F3");
                                            }
                                            else
                                            {
                                                if (valueDouble != point.Size)
                                                {
                                                    point.Size = valueDouble;
                                                    _changed = true;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                }
                                // Row layout for POINT_XYZ_MEAS: 0 = DataSource_XMeasID, 1 =
                                // DataSource_YMeasID, 2 = DataSource_ZMeasID, 3 = Transparency, 4
                                // = Size. The 2D point further down uses the same property names
                                // but has no Y row, so its row 1 is the Z ID.
                                case Types.ElementDefinitionMethod.edm_Point_Meas:
                                {
                                    switch (e.RowIndex)
                                    {
                                        case 0:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = point.DataSource_XMeasID.ToString();
                                            }
                                            if (valueInt != point.DataSource_XMeasID) 
                                            {
                                                point.DataSource_XMeasID = valueInt;
                                                _changed = true;
                                            }
                                        break;
                                        }
                                        case 1:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = point.DataSource_YMeasID.ToString();
                                            }
                                            if (valueInt != point.DataSource_YMeasID)
                                            {
                                                point.DataSource_YMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 2:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = point.DataSource_ZMeasID.ToString();
                                            }
                                            if (valueInt != point.DataSource_ZMeasID)
                                            {
                                                point.DataSource_ZMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 3:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = point.Transparency.ToString("F2");
                                            }
                                            if (valueDouble != point.Transparency)
                                            {
                                                point.Transparency = valueDouble;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 4:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = point.Size.ToString("F3");
                                            }
                                            else
                                            {
                                                if (valueDouble != point.Size)
                                                {
                                                    point.Size = valueDouble;
                                                    _changed = true;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                }
                            }
                            break;
                        }
                        // 3D lines have seven definitions. In every one of them, Transparency and
                        // Size are the last two rows, so the row numbers of those two shift with
                        // the count of data-source rows in front of them.
                        case Types.ElementType.elem_Line3D:
                        {
                            ElementLine3D line = (ElementLine3D)_element;
                            switch (line.Definition)
                            {
                                // Row layout for LINE_TOOL: 0 = DataSource_LineFeatureID, 1 =
                                // Transparency, 2 = Size.
                                case Types.ElementDefinitionMethod.edm_Line3D_Feature:
                                {
                                    switch (e.RowIndex)
                                    {
                                        case 0:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.DataSource_LineFeatureID.ToString();
                                            }
                                            else
                                            {
                                                if (valueInt != line.DataSource_LineFeatureID)
                                                {
                                                    line.DataSource_LineFeatureID = valueInt;
                                                    _changed = true;
                                                }
                                            }
                                            break;
                                        }
                                        case 1:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.Transparency.ToString("F2");
                                            }
                                            if (valueDouble != line.Transparency)
                                            {
                                                line.Transparency = valueDouble;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 2:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.Size.ToString("F3");
                                            }
                                            else
                                            {
                                                if (valueDouble != line.Size)
                                                {
                                                    line.Size = valueDouble;
                                                    _changed = true;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                }
                                // Row layout for LINE_POINT_TOOL_POINT_TOOL: 0 =
                                // DataSource_Point1FeatureID, 1 = DataSource_Point2FeatureID, 2 =
                                // Transparency, 3 = Size.
                                case Types.ElementDefinitionMethod.edm_Line3D_P1FeatP2Feat:
                                {
                                    switch (e.RowIndex)
                                    {
                                        case 0:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.DataSource_Point1FeatureID.ToString();
                                            }
                                            if (valueInt != line.DataSource_Point1FeatureID)
                                            {
                                                line.DataSource_Point1FeatureID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 1:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.DataSource_Point2FeatureID.ToString();
                                            }
                                            if (valueInt != line.DataSource_Point2FeatureID)
                                            {
                                                line.DataSource_Point2FeatureID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 2:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.Transparency.ToString("F2");
                                            }
                                            if (valueDouble != line.Transparency)
                                            {
                                                line.Transparency = valueDouble;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 3:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.Size.ToString("F3");
                                            }
                                            else
                                            {
                                                if (valueDouble != line.Size)
                                                {
                                                    line.Size = valueDouble;
                                                    _changed = true;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                }
                                // Row layout for LINE_POINT_TOOL_POINT_XYZ_MEAS: 0 =
                                // DataSource_Point1FeatureID, 1 to 3 = DataSource_Point2XMeasID,
                                // Point2YMeasID and Point2ZMeasID, 4 = Transparency, 5 = Size.
                                case Types.ElementDefinitionMethod.edm_Line3D_P1FeatP2Meas:
                                {
                                    switch (e.RowIndex)
                                    {
                                        case 0:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.DataSource_Point1FeatureID.ToString();
                                            }
                                            if (valueInt != line.DataSource_Point1FeatureID)
                                            {
                                                line.DataSource_Point1FeatureID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 1:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.DataSource_Point2XMeasID.ToString();
                                            }
                                            if (valueInt != line.DataSource_Point2XMeasID)
                                            {
                                                line.DataSource_Point2XMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 2:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.DataSource_Point2YMeasID.ToString();
                                            }
                                            if (valueInt != line.DataSource_Point2YMeasID)
                                            {
                                                line.DataSource_Point2YMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 3:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.DataSource_Point2ZMeasID.ToString();
                                            }
                                            if (valueInt != line.DataSource_Point2ZMeasID)
                                            {
                                                line.DataSource_Point2ZMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 4:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.Transparency.ToString("F2");
                                            }
                                            if (valueDouble != line.Transparency)
                                            {
                                                line.Transparency = valueDouble;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 5:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.Size.ToString("F3");
                                            }
                                            else
                                            {
                                                if (valueDouble != line.Size)
                                                {
                                                    line.Size = valueDouble;
                                                    _changed = true;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                }
                                // Row layout for LINE_XYZ_MEAS_POINT_TOOL: 0 to 2 =
                                // DataSource_Point1XMeasID, Point1YMeasID and Point1ZMeasID, 3 =
                                // DataSource_Point2FeatureID, 4 = Transparency, 5 = Size. This is
                                // the mirror of the layout above: the measured point comes first
                                // and the feature point second.
                                case Types.ElementDefinitionMethod.edm_Line3D_P1MeasP2Feat:
                                {
                                    switch (e.RowIndex)
                                    {
                                        case 0:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.DataSource_Point1XMeasID.ToString();
                                            }
                                            if (valueInt != line.DataSource_Point1XMeasID)
                                            {
                                                line.DataSource_Point1XMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 1:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.DataSource_Point1YMeasID.ToString();
                                            }
                                            if (valueInt != line.DataSource_Point1YMeasID)
                                            {
                                                line.DataSource_Point1YMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 2:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.DataSource_Point1ZMeasID.ToString();
                                            }
                                            if (valueInt != line.DataSource_Point1ZMeasID)
                                            {
                                                line.DataSource_Point1ZMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 3:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.DataSource_Point2FeatureID.ToString();
                                            }
                                            if (valueInt != line.DataSource_Point2FeatureID)
                                            {
                                                line.DataSource_Point2FeatureID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 4:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.Transparency.ToString("F2");
                                            }
                                            if (valueDouble != line.Transparency)
                                            {
                                                line.Transparency = valueDouble;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 5:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.Size.ToString("F3");
                                            }
                                            else
                                            {
                                                if (valueDouble != line.Size)
                                                {
                                                    line.Size = valueDouble;
                                                    _changed = true;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                }
                                // Row layout for LINE_XYZ_MEAS_XYZ_MEAS: 0 to 2 = Point1 X, Y and
                                // Z measurement IDs, 3 to 5 = Point2 X, Y and Z measurement IDs, 6
                                // = Transparency, 7 = Size.
                                case Types.ElementDefinitionMethod.edm_Line3D_P1MeasP2Meas:
                                {
                                    switch (e.RowIndex)
                                    {
                                        case 0:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.DataSource_Point1XMeasID.ToString();
                                            }
                                            if (valueInt != line.DataSource_Point1XMeasID)
                                            {
                                                line.DataSource_Point1XMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 1:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.DataSource_Point1YMeasID.ToString();
                                            }
                                            if (valueInt != line.DataSource_Point1YMeasID)
                                            {
                                                line.DataSource_Point1YMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 2:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.DataSource_Point1ZMeasID.ToString();
                                            }
                                            if (valueInt != line.DataSource_Point1ZMeasID)
                                            {
                                                line.DataSource_Point1ZMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 3:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.DataSource_Point2XMeasID.ToString();
                                            }
                                            if (valueInt != line.DataSource_Point2XMeasID)
                                            {
                                                line.DataSource_Point2XMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 4:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.DataSource_Point2YMeasID.ToString();
                                            }
                                            if (valueInt != line.DataSource_Point2YMeasID)
                                            {
                                                line.DataSource_Point2YMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 5:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.DataSource_Point2ZMeasID.ToString();
                                            }
                                            if (valueInt != line.DataSource_Point2ZMeasID)
                                            {
                                                line.DataSource_Point2ZMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 6:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.Transparency.ToString("F2");
                                            }
                                            if (valueDouble != line.Transparency)
                                            {
                                                line.Transparency = valueDouble;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 7:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.Size.ToString("F3");
                                            }
                                            else
                                            {
                                                if (valueDouble != line.Size)
                                                {
                                                    line.Size = valueDouble;
                                                    _changed = true;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                }
                                // Row layout for LINE_POINT_TOOL_DIRECTION_XYZ_MEAS: 0 =
                                // DataSource_Point1FeatureID, 1 to 3 =
                                // DataSource_DirectionXMeasID, DirectionYMeasID and
                                // DirectionZMeasID, 4 = Transparency, 5 = Size.
                                case Types.ElementDefinitionMethod.edm_Line3D_P1FeatDirMeas:
                                {
                                    switch (e.RowIndex)
                                    {
                                        case 0:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.DataSource_Point1FeatureID.ToString();
                                            }
                                            if (valueInt != line.DataSource_Point1FeatureID)
                                            {
                                                line.DataSource_Point1FeatureID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 1:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.DataSource_DirectionXMeasID.ToString();
                                            }
                                            if (valueInt != line.DataSource_DirectionXMeasID)
                                            {
                                                line.DataSource_DirectionXMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 2:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.DataSource_DirectionYMeasID.ToString();
                                            }
                                            if (valueInt != line.DataSource_DirectionYMeasID)
                                            {
                                                line.DataSource_DirectionYMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 3:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.DataSource_DirectionZMeasID.ToString();
                                            }
                                            if (valueInt != line.DataSource_DirectionZMeasID)
                                            {
                                                line.DataSource_DirectionZMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 4:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.Transparency.ToString("F2");
                                            }
                                            if (valueDouble != line.Transparency)
                                            {
                                                line.Transparency = valueDouble;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 5:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.Size.ToString("F3");
                                            }
                                            else
                                            {
                                                if (valueDouble != line.Size)
                                                {
                                                    line.Size = valueDouble;
                                                    _changed = true;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                }
                                // Row layout for LINE_POINT_XYZ_MEAS_DIRECTION_XYZ_MEAS: 0 to 2 =
                                // Point1 X, Y and Z measurement IDs, 3 to 5 = Direction X, Y and Z
                                // measurement IDs, 6 = Transparency, 7 = Size.
                                case Types.ElementDefinitionMethod.edm_Line3D_P1MeasDirMeas:
                                {
                                    switch (e.RowIndex)
                                    {
                                        case 0:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.DataSource_Point1XMeasID.ToString();
                                            }
                                            if (valueInt != line.DataSource_Point1XMeasID)
                                            {
                                                line.DataSource_Point1XMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 1:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.DataSource_Point1YMeasID.ToString();
                                            }
                                            if (valueInt != line.DataSource_Point1YMeasID)
                                            {
                                                line.DataSource_Point1YMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 2:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.DataSource_Point1ZMeasID.ToString();
                                            }
                                            if (valueInt != line.DataSource_Point1ZMeasID)
                                            {
                                                line.DataSource_Point1ZMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 3:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.DataSource_DirectionXMeasID.ToString();
                                            }
                                            if (valueInt != line.DataSource_DirectionXMeasID)
                                            {
                                                line.DataSource_DirectionXMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 4:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.DataSource_DirectionYMeasID.ToString();
                                            }
                                            if (valueInt != line.DataSource_DirectionYMeasID)
                                            {
                                                line.DataSource_DirectionYMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 5:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.DataSource_DirectionZMeasID.ToString();
                                            }
                                            if (valueInt != line.DataSource_DirectionZMeasID)
                                            {
                                                line.DataSource_DirectionZMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 6:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.Transparency.ToString("F2");
                                            }
                                            if (valueDouble != line.Transparency)
                                            {
                                                line.Transparency = valueDouble;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 7:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.Size.ToString("F3");
                                            }
                                            else
                                            {
                                                if (valueDouble != line.Size)
                                                {
                                                    line.Size = valueDouble;
                                                    _changed = true;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                }
                            }
                            break;
                        }
                        // 3D circles have three definitions. In each, Transparency and Size are
                        // the last two rows.
                        case Types.ElementType.elem_Circle3D:
                        {
                            ElementCircle3D circle = (ElementCircle3D)_element;
                            switch (circle.Definition)
                            {
                                // Row layout for CIRCLE_TOOL: 0 = DataSource_CircleFeatureID, 1 =
                                // Transparency, 2 = Size.
                                case Types.ElementDefinitionMethod.edm_Circle3D_Feature:
                                {
                                    switch (e.RowIndex)
                                    {
                                        case 0:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = circle.DataSource_CircleFeatureID.ToString();
                                            }
                                            if (valueInt != circle.DataSource_CircleFeatureID)
                                            {
                                                circle.DataSource_CircleFeatureID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 1:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = circle.Transparency.ToString("F2");
                                            }
                                            if (valueDouble != circle.Transparency)
                                            {
                                                circle.Transparency = valueDouble;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 2:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = circle.Size.ToString("F3");
                                            }
                                            else
                                            {
                                                if (valueDouble != circle.Size)
                                                {
                                                    circle.Size = valueDouble;
                                                    _changed = true;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                }
                                // Row layout for this definition: 0 =
                                // DataSource_CenterPointFeatureID, 1 = DataSource_RadiusMeasID, 2
                                // to 4 = DataSource_NormalDirectionXMeasID, NormalDirectionYMeasID
                                // and NormalDirectionZMeasID, 5 = Transparency, 6 = Size. The
                                // radius row comes before the direction rows, even though the
                                // definition name lists the direction first.
                                case Types.ElementDefinitionMethod.edm_Circle3D_CenterFeatNormalMeas:
                                {
                                    switch (e.RowIndex)
                                    {
                                        case 0:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = circle.DataSource_CenterPointFeatureID.ToString();
                                            }
                                            if (valueInt != circle.DataSource_CenterPointFeatureID)
                                            {
                                                circle.DataSource_CenterPointFeatureID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 1:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = circle.DataSource_RadiusMeasID.ToString();
                                            }
                                            if (valueInt != circle.DataSource_RadiusMeasID)
                                            {
                                                circle.DataSource_RadiusMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 2:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = circle.DataSource_NormalDirectionXMeasID.ToString();
                                            }
                                            if (valueInt != circle.DataSource_NormalDirectionXMeasID)
                                            {
                                                circle.DataSource_NormalDirectionXMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 3:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = circle.DataSource_NormalDirectionYMeasID.ToString();
                                            }
                                            if (valueInt != circle.DataSource_NormalDirectionYMeasID)
                                            {
                                                circle.DataSource_NormalDirectionYMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 4:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = circle.DataSource_NormalDirectionZMeasID.ToString();
                                            }
                                            if (valueInt != circle.DataSource_NormalDirectionZMeasID)
                                            {
                                                circle.DataSource_NormalDirectionZMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 5:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = circle.Transparency.ToString("F2");
                                            }
                                            if (valueDouble != circle.Transparency)
                                            {
                                                circle.Transparency = valueDouble;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 6:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = circle.Size.ToString("F3");
                                            }
                                            else
                                            {
                                                if (valueDouble != circle.Size)
                                                {
                                                    circle.Size = valueDouble;
                                                    _changed = true;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                }
                                // Row layout for this definition: 0 to 2 =
                                // DataSource_CenterPointXMeasID, CenterPointYMeasID and
                                // CenterPointZMeasID, 3 = DataSource_RadiusMeasID, 4 to 6 =
                                // NormalDirection X, Y and Z measurement IDs, 7 = Transparency, 8
                                // = Size. As in the definition above, the radius precedes the
                                // direction.
                                case Types.ElementDefinitionMethod.edm_Circle3D_CenterMeasNormalMeas:
                                {
                                    switch (e.RowIndex)
                                    {
                                        case 0:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = circle.DataSource_CenterPointXMeasID.ToString();
                                            }
                                            if (valueInt != circle.DataSource_CenterPointXMeasID)
                                            {
                                                circle.DataSource_CenterPointXMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 1:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = circle.DataSource_CenterPointYMeasID.ToString();
                                            }
                                            if (valueInt != circle.DataSource_CenterPointYMeasID)
                                            {
                                                circle.DataSource_CenterPointYMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 2:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = circle.DataSource_CenterPointZMeasID.ToString();
                                            }
                                            if (valueInt != circle.DataSource_CenterPointZMeasID)
                                            {
                                                circle.DataSource_CenterPointZMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 3:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = circle.DataSource_RadiusMeasID.ToString();
                                            }
                                            if (valueInt != circle.DataSource_RadiusMeasID)
                                            {
                                                circle.DataSource_RadiusMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 4:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = circle.DataSource_NormalDirectionXMeasID.ToString();
                                            }
                                            if (valueInt != circle.DataSource_NormalDirectionXMeasID)
                                            {
                                                circle.DataSource_NormalDirectionXMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 5:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = circle.DataSource_NormalDirectionYMeasID.ToString();
                                            }
                                            if (valueInt != circle.DataSource_NormalDirectionYMeasID)
                                            {
                                                circle.DataSource_NormalDirectionYMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 6:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = circle.DataSource_NormalDirectionZMeasID.ToString();
                                            }
                                            if (valueInt != circle.DataSource_NormalDirectionZMeasID)
                                            {
                                                circle.DataSource_NormalDirectionZMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 7:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = circle.Transparency.ToString("F2");
                                            }
                                            if (valueDouble != circle.Transparency)
                                            {
                                                circle.Transparency = valueDouble;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 8:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = circle.Size.ToString("F3");
                                            }
                                            else
                                            {
                                                if (valueDouble != circle.Size)
                                                {
                                                    circle.Size = valueDouble;
                                                    _changed = true;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                }
                            }
                            break;
                        }
                        // 3D planes have eleven definitions. In each, Transparency and Size are
                        // the last two rows. The definitions built from three points share the
                        // Point1, Point2 and Point3 properties, so the same property can sit at a
                        // different row index from one definition to the next.
                        case Types.ElementType.elem_Plane3D:
                        {
                            ElementPlane3D plane = (ElementPlane3D)_element;
                            switch (plane.Definition)
                            {
                                // Row layout for PLANE_TOOL: 0 = DataSource_PlaneFeatureID, 1 =
                                // Transparency, 2 = Size.
                                case Types.ElementDefinitionMethod.edm_Plane_Feature:
                                {
                                    switch (e.RowIndex)
                                    {
                                        case 0:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.DataSource_PlaneFeatureID.ToString();
                                            }
                                            if (valueInt != plane.DataSource_PlaneFeatureID)
                                            {
                                                plane.DataSource_PlaneFeatureID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 1:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.Transparency.ToString("F2");
                                            }
                                            if (valueDouble != plane.Transparency)
                                            {
                                                plane.Transparency = valueDouble;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 2:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.Size.ToString("F3");
                                            }
                                            else
                                            {
                                                if (valueDouble != plane.Size)
                                                {
                                                    plane.Size = valueDouble;
                                                    _changed = true;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                }
                                // Row layout for PLANE_POINT_TOOL_DIRECTION_XYZ_MEAS: 0 =
                                // DataSource_DistanceMeasID, 1 to 3 =
                                // DataSource_NormalDirectionXMeasID, NormalDirectionYMeasID and
                                // NormalDirectionZMeasID, 4 = Transparency, 5 = Size. Row 0 of
                                // this definition stores a distance measurement ID.
                                case Types.ElementDefinitionMethod.edm_Plane_DistNormalMeas:
                                {
                                    switch (e.RowIndex)
                                    {
                                        case 0:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.DataSource_DistanceMeasID.ToString();
                                            }
                                            if (valueInt != plane.DataSource_DistanceMeasID)
                                            {
                                                plane.DataSource_DistanceMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 1:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.DataSource_NormalDirectionXMeasID.ToString();
                                            }
                                            if (valueInt != plane.DataSource_NormalDirectionXMeasID)
                                            {
                                                plane.DataSource_NormalDirectionXMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 2:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.DataSource_NormalDirectionYMeasID.ToString();
                                            }
                                            if (valueInt != plane.DataSource_NormalDirectionYMeasID)
                                            {
                                                plane.DataSource_NormalDirectionYMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 3:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.DataSource_NormalDirectionZMeasID.ToString();
                                            }
                                            if (valueInt != plane.DataSource_NormalDirectionZMeasID)
                                            {
                                                plane.DataSource_NormalDirectionZMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 4:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.Transparency.ToString("F2");
                                            }
                                            if (valueDouble != plane.Transparency)
                                            {
                                                plane.Transparency = valueDouble;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 5:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.Size.ToString("F3");
                                            }
                                            else
                                            {
                                                if (valueDouble != plane.Size)
                                                {
                                                    plane.Size = valueDouble;
                                                    _changed = true;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                }
                                // Row layout for PLANE_POINT_TOOL_DIRECTION_POINT_TOOL: 0 =
                                // DataSource_Point1FeatureID, 1 to 3 = NormalDirection X, Y and Z
                                // measurement IDs, 4 = Transparency, 5 = Size.
                                case Types.ElementDefinitionMethod.edm_Plane_P1FeatNormalMeas:
                                {
                                    switch (e.RowIndex)
                                    {
                                        case 0:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.DataSource_Point1FeatureID.ToString();
                                            }
                                            if (valueInt != plane.DataSource_Point1FeatureID)
                                            {
                                                plane.DataSource_Point1FeatureID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 1:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.DataSource_NormalDirectionXMeasID.ToString();
                                            }
                                            if (valueInt != plane.DataSource_NormalDirectionXMeasID)
                                            {
                                                plane.DataSource_NormalDirectionXMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 2:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.DataSource_NormalDirectionYMeasID.ToString();
                                            }
                                            if (valueInt != plane.DataSource_NormalDirectionYMeasID)
                                            {
                                                plane.DataSource_NormalDirectionYMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 3:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.DataSource_NormalDirectionZMeasID.ToString();
                                            }
                                            if (valueInt != plane.DataSource_NormalDirectionZMeasID)
                                            {
                                                plane.DataSource_NormalDirectionZMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 4:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.Transparency.ToString("F2");
                                            }
                                            if (valueDouble != plane.Transparency)
                                            {
                                                plane.Transparency = valueDouble;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 5:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.Size.ToString("F3");
                                            }
                                            else
                                            {
                                                if (valueDouble != plane.Size)
                                                {
                                                    plane.Size = valueDouble;
                                                    _changed = true;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                }
                                // Row layout for PLANE_POINT_XYZ_MEAS_DIRECTION_XYZ_MEAS: 0 to 2 =
                                // Point1 X, Y and Z measurement IDs, 3 to 5 = NormalDirection X, Y
                                // and Z measurement IDs, 6 = Transparency, 7 = Size.
                                case Types.ElementDefinitionMethod.edm_Plane_P1MeasNormalMeas:
                                {
                                    switch (e.RowIndex)
                                    {
                                        case 0:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.DataSource_Point1XMeasID.ToString();
                                            }
                                            if (valueInt != plane.DataSource_Point1XMeasID)
                                            {
                                                plane.DataSource_Point1XMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 1:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.DataSource_Point1YMeasID.ToString();
                                            }
                                            if (valueInt != plane.DataSource_Point1YMeasID)
                                            {
                                                plane.DataSource_Point1YMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 2:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.DataSource_Point1ZMeasID.ToString();
                                            }
                                            if (valueInt != plane.DataSource_Point1ZMeasID)
                                            {
                                                plane.DataSource_Point1ZMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 3:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.DataSource_NormalDirectionXMeasID.ToString();
                                            }
                                            if (valueInt != plane.DataSource_NormalDirectionXMeasID)
                                            {
                                                plane.DataSource_NormalDirectionXMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 4:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.DataSource_NormalDirectionYMeasID.ToString();
                                            }
                                            if (valueInt != plane.DataSource_NormalDirectionYMeasID)
                                            {
                                                plane.DataSource_NormalDirectionYMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 5:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.DataSource_NormalDirectionZMeasID.ToString();
                                            }
                                            if (valueInt != plane.DataSource_NormalDirectionZMeasID)
                                            {
                                                plane.DataSource_NormalDirectionZMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 6:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.Transparency.ToString("F2");
                                            }
                                            if (valueDouble != plane.Transparency)
                                            {
                                                plane.Transparency = valueDouble;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 7:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.Size.ToString("F3");
                                            }
                                            else
                                            {
                                                if (valueDouble != plane.Size)
                                                {
                                                    plane.Size = valueDouble;
                                                    _changed = true;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                }
                                // Row layout for PLANE_POINT_TOOL_POINT_TOOL_POINT_TOOL: 0 to 2 =
                                // DataSource_Point1FeatureID, Point2FeatureID and Point3FeatureID,
                                // 3 = Transparency, 4 = Size.
                                case Types.ElementDefinitionMethod.edm_Plane_P1FeatP2FeatP3Feat:
                                {
                                    switch (e.RowIndex)
                                    {
                                        case 0:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.DataSource_Point1FeatureID.ToString();
                                            }
                                            if (valueInt != plane.DataSource_Point1FeatureID)
                                            {
                                                plane.DataSource_Point1FeatureID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 1:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.DataSource_Point2FeatureID.ToString();
                                            }
                                            if (valueInt != plane.DataSource_Point2FeatureID)
                                            {
                                                plane.DataSource_Point2FeatureID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 2:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.DataSource_Point3FeatureID.ToString();
                                            }
                                            if (valueInt != plane.DataSource_Point3FeatureID)
                                            {
                                                plane.DataSource_Point3FeatureID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 3:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.Transparency.ToString("F2");
                                            }
                                            if (valueDouble != plane.Transparency)
                                            {
                                                plane.Transparency = valueDouble;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 4:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.Size.ToString("F3");
                                            }
                                            else
                                            {
                                                if (valueDouble != plane.Size)
                                                {
                                                    plane.Size = valueDouble;
                                                    _changed = true;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                }
                                // Row layout for PLANE_POINT_TOOL_POINT_TOOL_POINT_XYZ_MEAS: 0 =
                                // Point1 feature ID, 1 = Point2 feature ID, 2 to 4 =
                                // DataSource_Point3XMeasID, Point3YMeasID and Point3ZMeasID, 5 =
                                // Transparency, 6 = Size.
                                case Types.ElementDefinitionMethod.edm_Plane_P1FeatP2FeatP3Meas:
                                {
                                    switch (e.RowIndex)
                                    {
                                        case 0:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.DataSource_Point1FeatureID.ToString();
                                            }
                                            if (valueInt != plane.DataSource_Point1FeatureID)
                                            {
                                                plane.DataSource_Point1FeatureID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 1:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.DataSource_Point2FeatureID.ToString();
                                            }
                                            if (valueInt != plane.DataSource_Point2FeatureID)
                                            {
                                                plane.DataSource_Point2FeatureID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 2:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.DataSource_Point3XMeasID.ToString();
                                            }
                                            if (valueInt != plane.DataSource_Point3XMeasID)
                                            {
                                                plane.DataSource_Point3XMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 3:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.DataSource_Point3YMeasID.ToString();
                                            }
                                            if (valueInt != plane.DataSource_Point3YMeasID)
                                            {
                                                plane.DataSource_Point3YMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 4:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.DataSource_Point3ZMeasID.ToString();
                                            }
                                            if (valueInt != plane.DataSource_Point3ZMeasID)
                                            {
                                                plane.DataSource_Point3ZMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 5:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.Transparency.ToString("F2");
                                            }
                                            if (valueDouble != plane.Transparency)
                                            {
                                                plane.Transparency = valueDouble;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 6:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.Size.ToString("F3");
                                            }
                                            else
                                            {
                                                if (valueDouble != plane.Size)
                                                {
                                                    plane.Size = valueDouble;
                                                    _changed = true;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                }
                                // Row layout for PLANE_POINT_TOOL_POINT_XYZ_MEAS_POINT_XYZ_MEAS: 0
                                // = Point1 feature ID, 1 to 3 = Point2 X, Y and Z measurement IDs,
                                // 4 = DataSource_Point3FeatureID, 5 = Transparency, 6 = Size. Row
                                // 4 takes the third point from a feature ID.
                                case Types.ElementDefinitionMethod.edm_Plane_P1FeatP2MeasP3Feat:
                                {
                                    switch (e.RowIndex)
                                    {
                                        case 0:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.DataSource_Point1FeatureID.ToString();
                                            }
                                            if (valueInt != plane.DataSource_Point1FeatureID)
                                            {
                                                plane.DataSource_Point1FeatureID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 1:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.DataSource_Point2XMeasID.ToString();
                                            }
                                            if (valueInt != plane.DataSource_Point2XMeasID)
                                            {
                                                plane.DataSource_Point2XMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 2:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.DataSource_Point2YMeasID.ToString();
                                            }
                                            if (valueInt != plane.DataSource_Point2YMeasID)
                                            {
                                                plane.DataSource_Point2YMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 3:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.DataSource_Point2ZMeasID.ToString();
                                            }
                                            if (valueInt != plane.DataSource_Point2ZMeasID)
                                            {
                                                plane.DataSource_Point2ZMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 4:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.DataSource_Point3FeatureID.ToString();
                                            }
                                            if (valueInt != plane.DataSource_Point3FeatureID)
                                            {
                                                plane.DataSource_Point3FeatureID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 5:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.Transparency.ToString("F2");
                                            }
                                            if (valueDouble != plane.Transparency)
                                            {
                                                plane.Transparency = valueDouble;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 6:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.Size.ToString("F3");
                                            }
                                            else
                                            {
                                                if (valueDouble != plane.Size)
                                                {
                                                    plane.Size = valueDouble;
                                                    _changed = true;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                }
                                // Row layout for
                                // PLANE_POINT_TOOL_POINT_XYZ_MEAS_POINT_XYZ_MEAS_POINT_XYZ_MEAS: 0
                                // = Point1 feature ID, 1 to 3 = Point2 X, Y and Z measurement IDs,
                                // 4 to 6 = Point3 X, Y and Z measurement IDs, 7 = Transparency, 8
                                // = Size.
                                case Types.ElementDefinitionMethod.edm_Plane_P1FeatP2MeasP3Meas:
                                {
                                    switch (e.RowIndex)
                                    {
                                        case 0:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.DataSource_Point1FeatureID.ToString();
                                            }
                                            if (valueInt != plane.DataSource_Point1FeatureID)
                                            {
                                                plane.DataSource_Point1FeatureID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 1:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.DataSource_Point2XMeasID.ToString();
                                            }
                                            if (valueInt != plane.DataSource_Point2XMeasID)
                                            {
                                                plane.DataSource_Point2XMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 2:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.DataSource_Point2YMeasID.ToString();
                                            }
                                            if (valueInt != plane.DataSource_Point2YMeasID)
                                            {
                                                plane.DataSource_Point2YMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 3:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.DataSource_Point2ZMeasID.ToString();
                                            }
                                            if (valueInt != plane.DataSource_Point2ZMeasID)
                                            {
                                                plane.DataSource_Point2ZMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 4:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.DataSource_Point3XMeasID.ToString();
                                            }
                                            if (valueInt != plane.DataSource_Point3XMeasID)
                                            {
                                                plane.DataSource_Point3XMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 5:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.DataSource_Point3YMeasID.ToString();
                                            }
                                            if (valueInt != plane.DataSource_Point3YMeasID)
                                            {
                                                plane.DataSource_Point3YMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 6:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.DataSource_Point3ZMeasID.ToString();
                                            }
                                            if (valueInt != plane.DataSource_Point3ZMeasID)
                                            {
                                                plane.DataSource_Point3ZMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 7:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.Transparency.ToString("F2");
                                            }
                                            if (valueDouble != plane.Transparency)
                                            {
                                                plane.Transparency = valueDouble;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 8:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.Size.ToString("F3");
                                            }
                                            else
                                            {
                                                if (valueDouble != plane.Size)
                                                {
                                                    plane.Size = valueDouble;
                                                    _changed = true;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                }
                                // Row layout for PLANE_POINT_XYZ_MEAS_POINT_TOOL_POINT_TOOL: 0 to
                                // 2 = Point1 X, Y and Z measurement IDs, 3 =
                                // DataSource_Point2FeatureID, 4 = DataSource_Point3FeatureID, 5 =
                                // Transparency, 6 = Size.
                                case Types.ElementDefinitionMethod.edm_Plane_P1MeasP2FeatP3Feat:
                                {
                                    switch (e.RowIndex)
                                    {
                                        case 0:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.DataSource_Point1XMeasID.ToString();
                                            }
                                            if (valueInt != plane.DataSource_Point1XMeasID)
                                            {
                                                plane.DataSource_Point1XMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 1:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.DataSource_Point1YMeasID.ToString();
                                            }
                                            if (valueInt != plane.DataSource_Point1YMeasID)
                                            {
                                                plane.DataSource_Point1YMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 2:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.DataSource_Point1ZMeasID.ToString();
                                            }
                                            if (valueInt != plane.DataSource_Point1ZMeasID)
                                            {
                                                plane.DataSource_Point1ZMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 3:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.DataSource_Point2FeatureID.ToString();
                                            }
                                            if (valueInt != plane.DataSource_Point2FeatureID)
                                            {
                                                plane.DataSource_Point2FeatureID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 4:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.DataSource_Point3FeatureID.ToString();
                                            }
                                            if (valueInt != plane.DataSource_Point3FeatureID)
                                            {
                                                plane.DataSource_Point3FeatureID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 5:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.Transparency.ToString("F2");
                                            }
                                            if (valueDouble != plane.Transparency)
                                            {
                                                plane.Transparency = valueDouble;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 6:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.Size.ToString("F3");
                                            }
                                            else
                                            {
                                                if (valueDouble != plane.Size)
                                                {
                                                    plane.Size = valueDouble;
                                                    _changed = true;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                }
                                // Row layout for PLANE_POINT_XYZ_MEAS_POINT_TOOL_POINT_XYZ_MEAS: 0
                                // to 2 = Point1 X, Y and Z measurement IDs, 3 = Point2 feature ID,
                                // 4 to 6 = Point3 X, Y and Z measurement IDs, 7 = Transparency, 8
                                // = Size.
                                case Types.ElementDefinitionMethod.edm_Plane_P1MeasP2FeatP3Meas:
                                {
                                    switch (e.RowIndex)
                                    {
                                        case 0:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.DataSource_Point1XMeasID.ToString();
                                            }
                                            if (valueInt != plane.DataSource_Point1XMeasID)
                                            {
                                                plane.DataSource_Point1XMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 1:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.DataSource_Point1YMeasID.ToString();
                                            }
                                            if (valueInt != plane.DataSource_Point1YMeasID)
                                            {
                                                plane.DataSource_Point1YMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 2:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.DataSource_Point1ZMeasID.ToString();
                                            }
                                            if (valueInt != plane.DataSource_Point1ZMeasID)
                                            {
                                                plane.DataSource_Point1ZMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 3:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.DataSource_Point2FeatureID.ToString();
                                            }
                                            if (valueInt != plane.DataSource_Point2FeatureID)
                                            {
                                                plane.DataSource_Point2FeatureID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 4:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.DataSource_Point3XMeasID.ToString();
                                            }
                                            if (valueInt != plane.DataSource_Point3XMeasID)
                                            {
                                                plane.DataSource_Point3XMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 5:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.DataSource_Point3YMeasID.ToString();
                                            }
                                            if (valueInt != plane.DataSource_Point3YMeasID)
                                            {
                                                plane.DataSource_Point3YMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 6:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.DataSource_Point3ZMeasID.ToString();
                                            }
                                            if (valueInt != plane.DataSource_Point3ZMeasID)
                                            {
                                                plane.DataSource_Point3ZMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 7:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.Transparency.ToString("F2");
                                            }
                                            if (valueDouble != plane.Transparency)
                                            {
                                                plane.Transparency = valueDouble;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 8:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.Size.ToString("F3");
                                            }
                                            else
                                            {
                                                if (valueDouble != plane.Size)
                                                {
                                                    plane.Size = valueDouble;
                                                    _changed = true;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                }
                                // Row layout for PLANE_POINT_XYZ_MEAS_POINT_XYZ_MEAS_POINT_TOOL: 0
                                // to 2 = Point1 X, Y and Z measurement IDs, 3 to 5 = Point2 X, Y
                                // and Z measurement IDs, 6 = Point3 feature ID, 7 = Transparency,
                                // 8 = Size.
                                case Types.ElementDefinitionMethod.edm_Plane_P1MeasP2MeasP3Feat:
                                {
                                    switch (e.RowIndex)
                                    {
                                        case 0:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.DataSource_Point1XMeasID.ToString();
                                            }
                                            if (valueInt != plane.DataSource_Point1XMeasID)
                                            {
                                                plane.DataSource_Point1XMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 1:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.DataSource_Point1YMeasID.ToString();
                                            }
                                            if (valueInt != plane.DataSource_Point1YMeasID)
                                            {
                                                plane.DataSource_Point1YMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 2:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.DataSource_Point1ZMeasID.ToString();
                                            }
                                            if (valueInt != plane.DataSource_Point1ZMeasID)
                                            {
                                                plane.DataSource_Point1ZMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 3:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.DataSource_Point2XMeasID.ToString();
                                            }
                                            if (valueInt != plane.DataSource_Point2XMeasID)
                                            {
                                                plane.DataSource_Point2XMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 4:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.DataSource_Point2YMeasID.ToString();
                                            }
                                            if (valueInt != plane.DataSource_Point2YMeasID)
                                            {
                                                plane.DataSource_Point2YMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 5:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.DataSource_Point2ZMeasID.ToString();
                                            }
                                            if (valueInt != plane.DataSource_Point2ZMeasID)
                                            {
                                                plane.DataSource_Point2ZMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 6:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.DataSource_Point3FeatureID.ToString();
                                            }
                                            if (valueInt != plane.DataSource_Point3FeatureID)
                                            {
                                                plane.DataSource_Point3FeatureID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 7:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.Transparency.ToString("F2");
                                            }
                                            if (valueDouble != plane.Transparency)
                                            {
                                                plane.Transparency = valueDouble;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 8:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.Size.ToString("F3");
                                            }
                                            else
                                            {
                                                if (valueDouble != plane.Size)
                                                {
                                                    plane.Size = valueDouble;
                                                    _changed = true;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                }
                                // Row layout for
                                // PLANE_POINT_XYZ_MEAS_POINT_XYZ_MEAS_POINT_XYZ_MEAS: 0 to 2, 3 to
                                // 5 and 6 to 8 = X, Y and Z measurement IDs of Point1, Point2 and
                                // Point3, 9 = Transparency, 10 = Size. At eleven rows this is the
                                // longest layout in the method.
                                case Types.ElementDefinitionMethod.edm_Plane_P1MeasP2MeasP3Meas:
                                {
                                    switch (e.RowIndex)
                                    {
                                        case 0:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.DataSource_Point1XMeasID.ToString();
                                            }
                                            if (valueInt != plane.DataSource_Point1XMeasID)
                                            {
                                                plane.DataSource_Point1XMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 1:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.DataSource_Point1YMeasID.ToString();
                                            }
                                            if (valueInt != plane.DataSource_Point1YMeasID)
                                            {
                                                plane.DataSource_Point1YMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 2:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.DataSource_Point1ZMeasID.ToString();
                                            }
                                            if (valueInt != plane.DataSource_Point1ZMeasID)
                                            {
                                                plane.DataSource_Point1ZMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 3:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.DataSource_Point2XMeasID.ToString();
                                            }
                                            if (valueInt != plane.DataSource_Point2XMeasID)
                                            {
                                                plane.DataSource_Point2XMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 4:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.DataSource_Point2YMeasID.ToString();
                                            }
                                            if (valueInt != plane.DataSource_Point2YMeasID)
                                            {
                                                plane.DataSource_Point2YMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 5:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.DataSource_Point2ZMeasID.ToString();
                                            }
                                            if (valueInt != plane.DataSource_Point2ZMeasID)
                                            {
                                                plane.DataSource_Point2ZMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 6:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.DataSource_Point3XMeasID.ToString();
                                            }
                                            if (valueInt != plane.DataSource_Point3XMeasID)
                                            {
                                                plane.DataSource_Point3XMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 7:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.DataSource_Point3YMeasID.ToString();
                                            }
                                            if (valueInt != plane.DataSource_Point3YMeasID)
                                            {
                                                plane.DataSource_Point3YMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 8:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.DataSource_Point3ZMeasID.ToString();
                                            }
                                            if (valueInt != plane.DataSource_Point3ZMeasID)
                                            {
                                                plane.DataSource_Point3ZMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 9:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.Transparency.ToString("F2");
                                            }
                                            if (valueDouble != plane.Transparency)
                                            {
                                                plane.Transparency = valueDouble;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 10:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = plane.Size.ToString("F3");
                                            }
                                            else
                                            {
                                                if (valueDouble != plane.Size)
                                                {
                                                    plane.Size = valueDouble;
                                                    _changed = true;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                }
                            }
                            break;
                        }
                        // Spheres have no size row in any definition; their last handled row is
                        // the transparency. Any row index past it stores nothing.
                        case Types.ElementType.elem_Sphere3D:
                        {
                            ElementSphere3D sphere = (ElementSphere3D)_element;
                            switch (sphere.Definition)
                            {
                                // Row layout for SPHERE_TOOL: 0 = DataSource_CircleFeatureID, 1 =
                                // Transparency. The sphere keeps its feature in a property named
                                // CircleFeatureID.
                                case Types.ElementDefinitionMethod.edm_Sphere_Feature:
                                {
                                    switch (e.RowIndex)
                                    {
                                        case 0:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = sphere.DataSource_CircleFeatureID.ToString();
                                            }
                                            if (valueInt != sphere.DataSource_CircleFeatureID)
                                            {
                                                sphere.DataSource_CircleFeatureID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 1:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = sphere.Transparency.ToString("F2");
                                            }
                                            if (valueDouble != sphere.Transparency)
                                            {
                                                sphere.Transparency = valueDouble;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                }
                                // Row layout for SPHERE_POINT_TOOL_RADIUS_XYZ_MEAS: 0 =
                                // DataSource_CenterPointFeatureID, 1 = DataSource_RadiusMeasID, 2
                                // = Transparency.
                                case Types.ElementDefinitionMethod.edm_Sphere_CenterFeat:
                                {
                                    switch (e.RowIndex)
                                    {
                                        case 0:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = sphere.DataSource_CenterPointFeatureID.ToString();
                                            }
                                            if (valueInt != sphere.DataSource_CenterPointFeatureID)
                                            {
                                                sphere.DataSource_CenterPointFeatureID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 1:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = sphere.DataSource_RadiusMeasID.ToString();
                                            }
                                            if (valueInt != sphere.DataSource_RadiusMeasID)
                                            {
                                                sphere.DataSource_RadiusMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 2:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = sphere.Transparency.ToString("F2");
                                            }
                                            if (valueDouble != sphere.Transparency)
                                            {
                                                sphere.Transparency = valueDouble;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                }
                                // Row layout for SPHERE_XYZ_MEAS_RADIUS_XYZ_MEAS: 0 to 2 =
                                // DataSource_CenterPointXMeasID, CenterPointYMeasID and
                                // CenterPointZMeasID, 3 = DataSource_RadiusMeasID, 4 =
                                // Transparency.
                                case Types.ElementDefinitionMethod.edm_Sphere_CenterMeas:
                                {
                                    switch (e.RowIndex)
                                    {
                                        case 0:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = sphere.DataSource_CenterPointXMeasID.ToString();
                                            }
                                            if (valueInt != sphere.DataSource_CenterPointXMeasID)
                                            {
                                                sphere.DataSource_CenterPointXMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 1:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = sphere.DataSource_CenterPointYMeasID.ToString();
                                            }
                                            if (valueInt != sphere.DataSource_CenterPointYMeasID)
                                            {
                                                sphere.DataSource_CenterPointYMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 2:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = sphere.DataSource_CenterPointZMeasID.ToString();
                                            }
                                            if (valueInt != sphere.DataSource_CenterPointZMeasID)
                                            {
                                                sphere.DataSource_CenterPointZMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 3:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = sphere.DataSource_RadiusMeasID.ToString();
                                            }
                                            if (valueInt != sphere.DataSource_RadiusMeasID)
                                            {
                                                sphere.DataSource_RadiusMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 4:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = sphere.Transparency.ToString("F2");
                                            }
                                            if (valueDouble != sphere.Transparency)
                                            {
                                                sphere.Transparency = valueDouble;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                }
                            }
                            break;
                        }
                        // Cubes carry two separate kinds of size. The SizeX, SizeY and SizeZ
                        // measurement IDs name data sources. The Size property is the value typed
                        // in the last row. Each definition sets only one angle ID,
                        // DataSource_AngleZMeasID.
                        case Types.ElementType.elem_Cube3D:
                        {
                            ElementCube3D cube = (ElementCube3D)_element;
                            switch (cube.Definition)
                            {
                                // Row layout for CUBE_TOOL: 0 = DataSource_CenterPointFeatureID, 1
                                // to 3 = DataSource_SizeXMeasID, SizeYMeasID and SizeZMeasID, 4 =
                                // DataSource_AngleZMeasID, 5 = Transparency, 6 = Size.
                                case Types.ElementDefinitionMethod.edm_Cube_CenterFeat:
                                {
                                    switch (e.RowIndex)
                                    {
                                        case 0:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = cube.DataSource_CenterPointFeatureID.ToString();
                                            }
                                            if (valueInt != cube.DataSource_CenterPointFeatureID)
                                            {
                                                cube.DataSource_CenterPointFeatureID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 1:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = cube.DataSource_SizeXMeasID.ToString();
                                            }
                                            if (valueInt != cube.DataSource_SizeXMeasID)
                                            {
                                                cube.DataSource_SizeXMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 2:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = cube.DataSource_SizeYMeasID.ToString();
                                            }
                                            if (valueInt != cube.DataSource_SizeYMeasID)
                                            {
                                                cube.DataSource_SizeYMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 3:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = cube.DataSource_SizeZMeasID.ToString();
                                            }
                                            if (valueInt != cube.DataSource_SizeZMeasID)
                                            {
                                                cube.DataSource_SizeZMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 4:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = cube.DataSource_AngleZMeasID.ToString();
                                            }
                                            if (valueInt != cube.DataSource_AngleZMeasID)
                                            {
                                                cube.DataSource_AngleZMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 5:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = cube.Transparency.ToString("F2");
                                            }
                                            if (valueDouble != cube.Transparency)
                                            {
                                                cube.Transparency = valueDouble;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 6:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = cube.Size.ToString("F3");
                                            }
                                            else
                                            {
                                                if (valueDouble != cube.Size)
                                                {
                                                    cube.Size = valueDouble;
                                                    _changed = true;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                }
                                // Row layout for CUBE_XYZ_MEAS_SIZE_XYZ_MEAS_ANGLE_XYZ_MEAS: 0 to
                                // 2 = CenterPoint X, Y and Z measurement IDs, 3 to 5 = Size X, Y
                                // and Z measurement IDs, 6 = DataSource_AngleZMeasID, 7 =
                                // Transparency, 8 = Size.
                                case Types.ElementDefinitionMethod.edm_Cube_CenterMeas:
                                {
                                    switch (e.RowIndex)
                                    {
                                        case 0:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = cube.DataSource_CenterPointXMeasID.ToString();
                                            }
                                            if (valueInt != cube.DataSource_CenterPointXMeasID)
                                            {
                                                cube.DataSource_CenterPointXMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 1:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = cube.DataSource_CenterPointYMeasID.ToString();
                                            }
                                            if (valueInt != cube.DataSource_CenterPointYMeasID)
                                            {
                                                cube.DataSource_CenterPointYMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 2:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = cube.DataSource_CenterPointZMeasID.ToString();
                                            }
                                            if (valueInt != cube.DataSource_CenterPointZMeasID)
                                            {
                                                cube.DataSource_CenterPointZMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 3:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = cube.DataSource_SizeXMeasID.ToString();
                                            }
                                            if (valueInt != cube.DataSource_SizeXMeasID)
                                            {
                                                cube.DataSource_SizeXMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 4:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = cube.DataSource_SizeYMeasID.ToString();
                                            }
                                            if (valueInt != cube.DataSource_SizeYMeasID)
                                            {
                                                cube.DataSource_SizeYMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 5:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = cube.DataSource_SizeZMeasID.ToString();
                                            }
                                            if (valueInt != cube.DataSource_SizeZMeasID)
                                            {
                                                cube.DataSource_SizeZMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 6:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = cube.DataSource_AngleZMeasID.ToString();
                                            }
                                            if (valueInt != cube.DataSource_AngleZMeasID)
                                            {
                                                cube.DataSource_AngleZMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 7:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = cube.Transparency.ToString("F2");
                                            }
                                            if (valueDouble != cube.Transparency)
                                            {
                                                cube.Transparency = valueDouble;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 8:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = cube.Size.ToString("F3");
                                            }
                                            else
                                            {
                                                if (valueDouble != cube.Size)
                                                {
                                                    cube.Size = valueDouble;
                                                    _changed = true;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                }
                            }
                            break;
                        }
                        // Cylinders are defined in two ways. Four definitions use base and tip
                        // points plus a radius. Two use a center point, an axis direction, a
                        // radius and a height. In every cylinder definition, Transparency and Size
                        // are the last two rows.
                        case Types.ElementType.elem_Cylinder3D:
                        {
                            ElementCylinder3D cylinder = (ElementCylinder3D)_element;
                            switch (cylinder.Definition)
                            {
                                // Row layout for CYLINDER_POINT_TOOL_POINT_TOOL_RADIUS_XYZ_MEAS: 0
                                // = DataSource_BasePointFeatureID, 1 =
                                // DataSource_TipPointFeatureID, 2 = DataSource_RadiusMeasID, 3 =
                                // Transparency, 4 = Size.
                                case Types.ElementDefinitionMethod.edm_Cylinder_BaseFeatTipFeat:
                                {
                                    switch (e.RowIndex)
                                    {
                                        case 0:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = cylinder.DataSource_BasePointFeatureID.ToString();
                                            }
                                            if (valueInt != cylinder.DataSource_BasePointFeatureID)
                                            {
                                                cylinder.DataSource_BasePointFeatureID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 1:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = cylinder.DataSource_TipPointFeatureID.ToString();
                                            }
                                            if (valueInt != cylinder.DataSource_TipPointFeatureID)
                                            {
                                                cylinder.DataSource_TipPointFeatureID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 2:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = cylinder.DataSource_RadiusMeasID.ToString();
                                            }
                                            if (valueInt != cylinder.DataSource_RadiusMeasID)
                                            {
                                                cylinder.DataSource_RadiusMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 3:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = cylinder.Transparency.ToString("F2");
                                            }
                                            if (valueDouble != cylinder.Transparency)
                                            {
                                                cylinder.Transparency = valueDouble;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 4:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = cylinder.Size.ToString("F3");
                                            }
                                            else
                                            {
                                                if (valueDouble != cylinder.Size)
                                                {
                                                    cylinder.Size = valueDouble;
                                                    _changed = true;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                }
                                // Row layout for
                                // CYLINDER_POINT_TOOL_POINT_XYZ_MEAS_RADIUS_XYZ_MEAS: 0 = base
                                // point feature ID, 1 to 3 = DataSource_TipPointXMeasID,
                                // TipPointYMeasID and TipPointZMeasID, 4 = radius measurement ID,
                                // 5 = Transparency, 6 = Size.
                                case Types.ElementDefinitionMethod.edm_Cylinder_BaseFeatTipMeas:
                                {
                                    switch (e.RowIndex)
                                    {
                                        case 0:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = cylinder.DataSource_BasePointFeatureID.ToString();
                                            }
                                            if (valueInt != cylinder.DataSource_BasePointFeatureID)
                                            {
                                                cylinder.DataSource_BasePointFeatureID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 1:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = cylinder.DataSource_TipPointXMeasID.ToString();
                                            }
                                            if (valueInt != cylinder.DataSource_TipPointXMeasID)
                                            {
                                                cylinder.DataSource_TipPointXMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 2:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = cylinder.DataSource_TipPointYMeasID.ToString();
                                            }
                                            if (valueInt != cylinder.DataSource_TipPointYMeasID)
                                            {
                                                cylinder.DataSource_TipPointYMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 3:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = cylinder.DataSource_TipPointZMeasID.ToString();
                                            }
                                            if (valueInt != cylinder.DataSource_TipPointZMeasID)
                                            {
                                                cylinder.DataSource_TipPointZMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 4:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = cylinder.DataSource_RadiusMeasID.ToString();
                                            }
                                            if (valueInt != cylinder.DataSource_RadiusMeasID)
                                            {
                                                cylinder.DataSource_RadiusMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 5:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = cylinder.Transparency.ToString("F2");
                                            }
                                            if (valueDouble != cylinder.Transparency)
                                            {
                                                cylinder.Transparency = valueDouble;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 6:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = cylinder.Size.ToString("F3");
                                            }
                                            else
                                            {
                                                if (valueDouble != cylinder.Size)
                                                {
                                                    cylinder.Size = valueDouble;
                                                    _changed = true;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                }
                                // Row layout for
                                // CYLINDER_XYZ_MEAS_POINT_TOOL_POINT_TOOL_RADIUS_XYZ_MEAS: 0 to 2
                                // = DataSource_BasePointXMeasID, BasePointYMeasID and
                                // BasePointZMeasID, 3 = DataSource_TipPointFeatureID, 4 = radius
                                // measurement ID, 5 = Transparency, 6 = Size.
                                case Types.ElementDefinitionMethod.edm_Cylinder_BaseMeasTipFeat:
                                {
                                    switch (e.RowIndex)
                                    {
                                        case 0:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = cylinder.DataSource_BasePointXMeasID.ToString();
                                            }
                                            if (valueInt != cylinder.DataSource_BasePointXMeasID)
                                            {
                                                cylinder.DataSource_BasePointXMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 1:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = cylinder.DataSource_BasePointYMeasID.ToString();
                                            }
                                            if (valueInt != cylinder.DataSource_BasePointYMeasID)
                                            {
                                                cylinder.DataSource_BasePointYMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 2:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = cylinder.DataSource_BasePointZMeasID.ToString();
                                            }
                                            if (valueInt != cylinder.DataSource_BasePointZMeasID)
                                            {
                                                cylinder.DataSource_BasePointZMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 3:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = cylinder.DataSource_TipPointFeatureID.ToString();
                                            }
                                            if (valueInt != cylinder.DataSource_TipPointFeatureID)
                                            {
                                                cylinder.DataSource_TipPointFeatureID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 4:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = cylinder.DataSource_RadiusMeasID.ToString();
                                            }
                                            if (valueInt != cylinder.DataSource_RadiusMeasID)
                                            {
                                                cylinder.DataSource_RadiusMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 5:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = cylinder.Transparency.ToString("F2");
                                            }
                                            if (valueDouble != cylinder.Transparency)
                                            {
                                                cylinder.Transparency = valueDouble;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 6:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = cylinder.Size.ToString("F3");
                                            }
                                            else
                                            {
                                                if (valueDouble != cylinder.Size)
                                                {
                                                    cylinder.Size = valueDouble;
                                                    _changed = true;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                }
                                // Row layout for CYLINDER_XYZ_MEAS_POINT_XYZ_MEAS_RADIUS_XYZ_MEAS:
                                // 0 to 2 = BasePoint X, Y and Z measurement IDs, 3 to 5 = TipPoint
                                // X, Y and Z measurement IDs, 6 = radius measurement ID, 7 =
                                // Transparency, 8 = Size.
                                case Types.ElementDefinitionMethod.edm_Cylinder_BaseMeasTipMeas:
                                {
                                    switch (e.RowIndex)
                                    {
                                        case 0:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = cylinder.DataSource_BasePointXMeasID.ToString();
                                            }
                                            if (valueInt != cylinder.DataSource_BasePointXMeasID)
                                            {
                                                cylinder.DataSource_BasePointXMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 1:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = cylinder.DataSource_BasePointYMeasID.ToString();
                                            }
                                            if (valueInt != cylinder.DataSource_BasePointYMeasID)
                                            {
                                                cylinder.DataSource_BasePointYMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 2:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = cylinder.DataSource_BasePointZMeasID.ToString();
                                            }
                                            if (valueInt != cylinder.DataSource_BasePointZMeasID)
                                            {
                                                cylinder.DataSource_BasePointZMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 3:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = cylinder.DataSource_TipPointXMeasID.ToString();
                                            }
                                            if (valueInt != cylinder.DataSource_TipPointXMeasID)
                                            {
                                                cylinder.DataSource_TipPointXMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 4:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = cylinder.DataSource_TipPointYMeasID.ToString();
                                            }
                                            if (valueInt != cylinder.DataSource_TipPointYMeasID)
                                            {
                                                cylinder.DataSource_TipPointYMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 5:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = cylinder.DataSource_TipPointZMeasID.ToString();
                                            }
                                            if (valueInt != cylinder.DataSource_TipPointZMeasID)
                                            {
                                                cylinder.DataSource_TipPointZMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 6:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = cylinder.DataSource_RadiusMeasID.ToString();
                                            }
                                            if (valueInt != cylinder.DataSource_RadiusMeasID)
                                            {
                                                cylinder.DataSource_RadiusMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 7:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = cylinder.Transparency.ToString("F2");
                                            }
                                            if (valueDouble != cylinder.Transparency)
                                            {
                                                cylinder.Transparency = valueDouble;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 8:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = cylinder.Size.ToString("F3");
                                            }
                                            else
                                            {
                                                if (valueDouble != cylinder.Size)
                                                {
                                                    cylinder.Size = valueDouble;
                                                    _changed = true;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                }
                                // Row layout for this definition: 0 =
                                // DataSource_CenterPointFeatureID, 1 to 3 =
                                // DataSource_AxisDirectionXMeasID, AxisDirectionYMeasID and
                                // AxisDirectionZMeasID, 4 = DataSource_RadiusMeasID, 5 =
                                // DataSource_HeightMeasID, 6 = Transparency, 7 = Size.
                                case Types.ElementDefinitionMethod.edm_Cylinder_CenterFeatAxisMeas:
                                {
                                    switch (e.RowIndex)
                                    {
                                        case 0:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = cylinder.DataSource_CenterPointFeatureID.ToString();
                                            }
                                            if (valueInt != cylinder.DataSource_CenterPointFeatureID)
                                            {
                                                cylinder.DataSource_CenterPointFeatureID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 1:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = cylinder.DataSource_AxisDirectionXMeasID.ToString();
                                            }
                                            if (valueInt != cylinder.DataSource_AxisDirectionXMeasID)
                                            {
                                                cylinder.DataSource_AxisDirectionXMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 2:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = cylinder.DataSource_AxisDirectionYMeasID.ToString();
                                            }
                                            if (valueInt != cylinder.DataSource_AxisDirectionYMeasID)
                                            {
                                                cylinder.DataSource_AxisDirectionYMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 3:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = cylinder.DataSource_AxisDirectionZMeasID.ToString();
                                            }
                                            if (valueInt != cylinder.DataSource_AxisDirectionZMeasID)
                                            {
                                                cylinder.DataSource_AxisDirectionZMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 4:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = cylinder.DataSource_RadiusMeasID.ToString();
                                            }
                                            if (valueInt != cylinder.DataSource_RadiusMeasID)
                                            {
                                                cylinder.DataSource_RadiusMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 5:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = cylinder.DataSource_HeightMeasID.ToString();
                                            }
                                            if (valueInt != cylinder.DataSource_HeightMeasID)
                                            {
                                                cylinder.DataSource_HeightMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 6:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = cylinder.Transparency.ToString("F2");
                                            }
                                            if (valueDouble != cylinder.Transparency)
                                            {
                                                cylinder.Transparency = valueDouble;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 7:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = cylinder.Size.ToString("F3");
                                            }
                                            else
                                            {
                                                if (valueDouble != cylinder.Size)
                                                {
                                                    cylinder.Size = valueDouble;
                                                    _changed = true;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                }
                                // Row layout for this definition: 0 to 2 = CenterPoint X, Y and Z
                                // measurement IDs, 3 to 5 = AxisDirection X, Y and Z measurement
                                // IDs, 6 = radius measurement ID, 7 = height measurement ID, 8 =
                                // Transparency, 9 = Size.
                                case Types.ElementDefinitionMethod.edm_Cylinder_CenterMeasAxisMeas:
                                {
                                    switch (e.RowIndex)
                                    {
                                        case 0:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = cylinder.DataSource_CenterPointXMeasID.ToString();
                                            }
                                            if (valueInt != cylinder.DataSource_CenterPointXMeasID)
                                            {
                                                cylinder.DataSource_CenterPointXMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 1:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = cylinder.DataSource_CenterPointYMeasID.ToString();
                                            }
                                            if (valueInt != cylinder.DataSource_CenterPointYMeasID)
                                            {
                                                cylinder.DataSource_CenterPointYMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 2:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = cylinder.DataSource_CenterPointZMeasID.ToString();
                                            }
                                            if (valueInt != cylinder.DataSource_CenterPointZMeasID)
                                            {
                                                cylinder.DataSource_CenterPointZMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 3:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = cylinder.DataSource_AxisDirectionXMeasID.ToString();
                                            }
                                            if (valueInt != cylinder.DataSource_AxisDirectionXMeasID)
                                            {
                                                cylinder.DataSource_AxisDirectionXMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 4:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = cylinder.DataSource_AxisDirectionYMeasID.ToString();
                                            }
                                            if (valueInt != cylinder.DataSource_AxisDirectionYMeasID)
                                            {
                                                cylinder.DataSource_AxisDirectionYMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 5:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = cylinder.DataSource_AxisDirectionZMeasID.ToString();
                                            }
                                            if (valueInt != cylinder.DataSource_AxisDirectionZMeasID)
                                            {
                                                cylinder.DataSource_AxisDirectionZMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 6:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = cylinder.DataSource_RadiusMeasID.ToString();
                                            }
                                            if (valueInt != cylinder.DataSource_RadiusMeasID)
                                            {
                                                cylinder.DataSource_RadiusMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 7:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = cylinder.DataSource_HeightMeasID.ToString();
                                            }
                                            if (valueInt != cylinder.DataSource_HeightMeasID)
                                            {
                                                cylinder.DataSource_HeightMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 8:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = cylinder.Transparency.ToString("F2");
                                            }
                                            if (valueDouble != cylinder.Transparency)
                                            {
                                                cylinder.Transparency = valueDouble;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 9:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = cylinder.Size.ToString("F3");
                                            }
                                            else
                                            {
                                                if (valueDouble != cylinder.Size)
                                                {
                                                    cylinder.Size = valueDouble;
                                                    _changed = true;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                }
                            }
                            break;
                        }
                        /* --- 2D elements --- */
                        case Types.ElementType.elem_Profile2D:
                        {
                            // From here on the elements are 2D. None of them has a transparency
                            // row; the last handled row of each definition is the Size.
                            // Coordinates come in X and Z pairs, with no Y.
                            ElementProfile2D profile = (ElementProfile2D)_element;
                            switch (profile.Definition)
                            {
                                // Row layout for PROFILE_TOOL: 0 = DataSource_ToolDataID, 1 =
                                // Size.
                                case Types.ElementDefinitionMethod.edm_Profile_ToolData:
                                {
                                    switch (e.RowIndex)
                                    {
                                        case 0:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = profile.DataSource_ToolDataID.ToString();
                                            }
                                            if (valueInt != profile.DataSource_ToolDataID)
                                            {
                                                profile.DataSource_ToolDataID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 1:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = profile.Size.ToString("F3");
                                            }
                                            else
                                            {
                                                if (valueDouble != profile.Size)
                                                {
                                                    profile.Size = valueDouble;
                                                    _changed = true;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                }
                                // Row 0 of a literal profile is the data-source combo box handled
                                // above, so only row 1, the Size, is handled here.
                                case Types.ElementDefinitionMethod.edm_Profile_RawData:
                                {
                                    switch (e.RowIndex)
                                    {
                                        case 1:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = profile.Size.ToString("F3");
                                            }
                                            else
                                            {
                                                if (valueDouble != profile.Size)
                                                {
                                                    profile.Size = valueDouble;
                                                    _changed = true;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                }
                            }
                            break;
                        }
                        // 2D points have two definitions. Both end with the Size row.
                        case Types.ElementType.elem_Point2D:
                        {
                            ElementPoint2D point = (ElementPoint2D)_element;
                            switch (point.Definition)
                            {
                                // Row layout for POINT_TOOL on a 2D point: 0 =
                                // DataSource_PointFeatureID, 1 = Size.
                                case Types.ElementDefinitionMethod.edm_Point_Feat:
                                {
                                    switch (e.RowIndex)
                                    {
                                        case 0:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = point.DataSource_PointFeatureID.ToString();
                                            }
                                            if (valueInt != point.DataSource_PointFeatureID)
                                            {
                                                point.DataSource_PointFeatureID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 1:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = point.Size.ToString("F3");
                                            }
                                            else
                                            {
                                                if (valueDouble != point.Size)
                                                {
                                                    point.Size = valueDouble;
                                                    _changed = true;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                }
                                // Row layout for POINT_XYZ_MEAS on a 2D point: 0 =
                                // DataSource_XMeasID, 1 = DataSource_ZMeasID, 2 = Size. Row 1 here
                                // is the Z ID, whereas row 1 of the 3D point is the Y ID.
                                case Types.ElementDefinitionMethod.edm_Point_Meas:
                                {
                                    switch (e.RowIndex)
                                    {
                                        case 0:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = point.DataSource_XMeasID.ToString();
                                            }
                                            if (valueInt != point.DataSource_XMeasID)
                                            {
                                                point.DataSource_XMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 1:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = point.DataSource_ZMeasID.ToString();
                                            }
                                            if (valueInt != point.DataSource_ZMeasID)
                                            {
                                                point.DataSource_ZMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 2:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = point.Size.ToString("F3");
                                            }
                                            else
                                            {
                                                if (valueDouble != point.Size)
                                                {
                                                    point.Size = valueDouble;
                                                    _changed = true;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                }
                            }
                            break;
                        }
                        // 2D lines have eleven definitions. They reuse the property names of the
                        // 3D line (Point1/Point2 feature and measurement IDs, direction IDs), but
                        // only the X and Z variants, and they add slope, angle and offset sources.
                        case Types.ElementType.elem_Line2D:
                        {
                            ElementLine2D line = (ElementLine2D)_element;
                            switch (line.Definition)
                            {
                                // Row layout for LINE_2D_TOOL: 0 = DataSource_LineFeatureID, 1 =
                                // Size.
                                case Types.ElementDefinitionMethod.edm_Line2D_Feature:
                                {
                                    switch (e.RowIndex)
                                    {
                                        case 0:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.DataSource_LineFeatureID.ToString();
                                            }
                                            if (valueInt != line.DataSource_LineFeatureID)
                                            {
                                                line.DataSource_LineFeatureID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 1:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.Size.ToString("F3");
                                            }
                                            else
                                            {
                                                if (valueDouble != line.Size)
                                                {
                                                    line.Size = valueDouble;
                                                    _changed = true;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                }
                                // Row layout for LINE_2D_POINT_TOOL_POINT_TOOL: 0 =
                                // DataSource_Point1FeatureID, 1 = DataSource_Point2FeatureID, 2 =
                                // Size.
                                case Types.ElementDefinitionMethod.edm_Line2D_P1FeatP2Feat:
                                {
                                    switch (e.RowIndex)
                                    {
                                        case 0:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.DataSource_Point1FeatureID.ToString();
                                            }
                                            if (valueInt != line.DataSource_Point1FeatureID)
                                            {
                                                line.DataSource_Point1FeatureID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 1:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.DataSource_Point2FeatureID.ToString();
                                            }
                                            if (valueInt != line.DataSource_Point2FeatureID)
                                            {
                                                line.DataSource_Point2FeatureID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 2:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.Size.ToString("F3");
                                            }
                                            else
                                            {
                                                if (valueDouble != line.Size)
                                                {
                                                    line.Size = valueDouble;
                                                    _changed = true;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                }
                                // Row layout for LINE_POINT_TOOL_POINT_XZ_MEAS: 0 = Point1 feature
                                // ID, 1 = DataSource_Point2XMeasID, 2 = DataSource_Point2ZMeasID,
                                // 3 = Size.
                                case Types.ElementDefinitionMethod.edm_Line2D_P1FeatP2Meas:
                                {
                                    switch (e.RowIndex)
                                    {
                                        case 0:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.DataSource_Point1FeatureID.ToString();
                                            }
                                            if (valueInt != line.DataSource_Point1FeatureID)
                                            {
                                                line.DataSource_Point1FeatureID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 1:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.DataSource_Point2XMeasID.ToString();
                                            }
                                            if (valueInt != line.DataSource_Point2XMeasID)
                                            {
                                                line.DataSource_Point2XMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 2:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.DataSource_Point2ZMeasID.ToString();
                                            }
                                            if (valueInt != line.DataSource_Point2ZMeasID)
                                            {
                                                line.DataSource_Point2ZMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 3:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.Size.ToString("F3");
                                            }
                                            else
                                            {
                                                if (valueDouble != line.Size)
                                                {
                                                    line.Size = valueDouble;
                                                    _changed = true;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                }
                                // Row layout for LINE_POINT_XZ_MEAS_POINT_TOOL: 0 =
                                // DataSource_Point1XMeasID, 1 = DataSource_Point1ZMeasID, 2 =
                                // Point2 feature ID, 3 = Size.
                                case Types.ElementDefinitionMethod.edm_Line2D_P1MeasP2Feat:
                                {
                                    switch (e.RowIndex)
                                    {
                                        case 0:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.DataSource_Point1XMeasID.ToString();
                                            }
                                            if (valueInt != line.DataSource_Point1XMeasID)
                                            {
                                                line.DataSource_Point1XMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 1:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.DataSource_Point1ZMeasID.ToString();
                                            }
                                            if (valueInt != line.DataSource_Point1ZMeasID)
                                            {
                                                line.DataSource_Point1ZMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 2:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.DataSource_Point2FeatureID.ToString();
                                            }
                                            if (valueInt != line.DataSource_Point2FeatureID)
                                            {
                                                line.DataSource_Point2FeatureID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 3:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.Size.ToString("F3");
                                            }
                                            else
                                            {
                                                if (valueDouble != line.Size)
                                                {
                                                    line.Size = valueDouble;
                                                    _changed = true;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                }
                                // Row layout for LINE_POINT_XZ_MEAS_POINT_XZ_MEAS: 0 and 1 =
                                // Point1 X and Z measurement IDs, 2 and 3 = Point2 X and Z
                                // measurement IDs, 4 = Size.
                                case Types.ElementDefinitionMethod.edm_Line2D_P1MeasP2Meas:
                                {
                                    switch (e.RowIndex)
                                    {
                                        case 0:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.DataSource_Point1XMeasID.ToString();
                                            }
                                            if (valueInt != line.DataSource_Point1XMeasID)
                                            {
                                                line.DataSource_Point1XMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 1:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.DataSource_Point1ZMeasID.ToString();
                                            }
                                            if (valueInt != line.DataSource_Point1ZMeasID)
                                            {
                                                line.DataSource_Point1ZMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 2:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.DataSource_Point2XMeasID.ToString();
                                            }
                                            if (valueInt != line.DataSource_Point2XMeasID)
                                            {
                                                line.DataSource_Point2XMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 3:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.DataSource_Point2ZMeasID.ToString();
                                            }
                                            if (valueInt != line.DataSource_Point2ZMeasID)
                                            {
                                                line.DataSource_Point2ZMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 4:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.Size.ToString("F3");
                                            }
                                            else
                                            {
                                                if (valueDouble != line.Size)
                                                {
                                                    line.Size = valueDouble;
                                                    _changed = true;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                }
                                // Row layout for LINE_POINT_TOOL_DIRECTION_XZ_MEAS: 0 = Point1
                                // feature ID, 1 = DataSource_DirectionXMeasID, 2 =
                                // DataSource_DirectionZMeasID, 3 = Size.
                                case Types.ElementDefinitionMethod.edm_Line2D_P1FeatDirMeas:
                                {
                                    switch (e.RowIndex)
                                    {
                                        case 0:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.DataSource_Point1FeatureID.ToString();
                                            }
                                            if (valueInt != line.DataSource_Point1FeatureID)
                                            {
                                                line.DataSource_Point1FeatureID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 1:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.DataSource_DirectionXMeasID.ToString();
                                            }
                                            if (valueInt != line.DataSource_DirectionXMeasID)
                                            {
                                                line.DataSource_DirectionXMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 2:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.DataSource_DirectionZMeasID.ToString();
                                            }
                                            if (valueInt != line.DataSource_DirectionZMeasID)
                                            {
                                                line.DataSource_DirectionZMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 3:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.Size.ToString("F3");
                                            }
                                            else
                                            {
                                                if (valueDouble != line.Size)
                                                {
                                                    line.Size = valueDouble;
                                                    _changed = true;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                }
                                // Row layout for LINE_POINT_XZ_MEAS_DIRECTION_XZ_MEAS: 0 and 1 =
                                // Point1 X and Z measurement IDs, 2 and 3 = Direction X and Z
                                // measurement IDs, 4 = Size.
                                case Types.ElementDefinitionMethod.edm_Line2D_P1MeasDirMeas:
                                {
                                    switch (e.RowIndex)
                                    {
                                        case 0:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.DataSource_Point1XMeasID.ToString();
                                            }
                                            if (valueInt != line.DataSource_Point1XMeasID)
                                            {
                                                line.DataSource_Point1XMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 1:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.DataSource_Point1ZMeasID.ToString();
                                            }
                                            if (valueInt != line.DataSource_Point1ZMeasID)
                                            {
                                                line.DataSource_Point1ZMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 2:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.DataSource_DirectionXMeasID.ToString();
                                            }
                                            if (valueInt != line.DataSource_DirectionXMeasID)
                                            {
                                                line.DataSource_DirectionXMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 3:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.DataSource_DirectionZMeasID.ToString();
                                            }
                                            if (valueInt != line.DataSource_DirectionZMeasID)
                                            {
                                                line.DataSource_DirectionZMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 4:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.Size.ToString("F3");
                                            }
                                            else
                                            {
                                                if (valueDouble != line.Size)
                                                {
                                                    line.Size = valueDouble;
                                                    _changed = true;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                }
                                // Row layout for LINE_POINT_TOOL_SLOPE_XZ_MEAS: 0 = Point1 feature
                                // ID, 1 = DataSource_SlopeMeasID, 2 = Size. The slope comes from a
                                // single measurement ID.
                                case Types.ElementDefinitionMethod.edm_Line2D_P1FeatSlope:
                                {
                                    switch (e.RowIndex)
                                    {
                                        case 0:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.DataSource_Point1FeatureID.ToString();
                                            }
                                            if (valueInt != line.DataSource_Point1FeatureID)
                                            {
                                                line.DataSource_Point1FeatureID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 1:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.DataSource_SlopeMeasID.ToString();
                                            }
                                            if (valueInt != line.DataSource_SlopeMeasID)
                                            {
                                                line.DataSource_SlopeMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 2:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.Size.ToString("F3");
                                            }
                                            else
                                            {
                                                if (valueDouble != line.Size)
                                                {
                                                    line.Size = valueDouble;
                                                    _changed = true;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                }
                                // Row layout for LINE_POINT_XZ_MEAS_SLOPE_XZ_MEAS: 0 and 1 =
                                // Point1 X and Z measurement IDs, 2 = DataSource_SlopeMeasID, 3 =
                                // Size.
                                case Types.ElementDefinitionMethod.edm_Line2D_P1MeasSlope:
                                {
                                    switch (e.RowIndex)
                                    {
                                        case 0:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.DataSource_Point1XMeasID.ToString();
                                            }
                                            if (valueInt != line.DataSource_Point1XMeasID)
                                            {
                                                line.DataSource_Point1XMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 1:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.DataSource_Point1ZMeasID.ToString();
                                            }
                                            if (valueInt != line.DataSource_Point1ZMeasID)
                                            {
                                                line.DataSource_Point1ZMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 2:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.DataSource_SlopeMeasID.ToString();
                                            }
                                            if (valueInt != line.DataSource_SlopeMeasID)
                                            {
                                                line.DataSource_SlopeMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 3:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.Size.ToString("F3");
                                            }
                                            else
                                            {
                                                if (valueDouble != line.Size)
                                                {
                                                    line.Size = valueDouble;
                                                    _changed = true;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                }
                                // Row layout for LINE_POINT_TOOL_ANGLE_MEAS: 0 = Point1 feature
                                // ID, 1 = DataSource_AngleMeasID, 2 = Size.
                                case Types.ElementDefinitionMethod.edm_Line2D_P1FeatAngle:
                                {
                                    switch (e.RowIndex)
                                    {
                                        case 0:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.DataSource_Point1FeatureID.ToString();
                                            }
                                            if (valueInt != line.DataSource_Point1FeatureID)
                                            {
                                                line.DataSource_Point1FeatureID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 1:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.DataSource_AngleMeasID.ToString();
                                            }
                                            if (valueInt != line.DataSource_AngleMeasID)
                                            {
                                                line.DataSource_AngleMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 2:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.Size.ToString("F3");
                                            }
                                            else
                                            {
                                                if (valueDouble != line.Size)
                                                {
                                                    line.Size = valueDouble;
                                                    _changed = true;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                }
                                // Row layout for LINE_POINT_XZ_MEAS_ANGLE_MEAS: 0 and 1 = Point1 X
                                // and Z measurement IDs, 2 = DataSource_AngleMeasID, 3 = Size.
                                case Types.ElementDefinitionMethod.edm_Line2D_P1MeasAngle:
                                {
                                    switch (e.RowIndex)
                                    {
                                        case 0:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.DataSource_Point1XMeasID.ToString();
                                            }
                                            if (valueInt != line.DataSource_Point1XMeasID)
                                            {
                                                line.DataSource_Point1XMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 1:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.DataSource_Point1ZMeasID.ToString();
                                            }
                                            if (valueInt != line.DataSource_Point1ZMeasID)
                                            {
                                                line.DataSource_Point1ZMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 2:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.DataSource_AngleMeasID.ToString();
                                            }
                                            if (valueInt != line.DataSource_AngleMeasID)
                                            {
                                                line.DataSource_AngleMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 3:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.Size.ToString("F3");
                                            }
                                            else
                                            {
                                                if (valueDouble != line.Size)
                                                {
                                                    line.Size = valueDouble;
                                                    _changed = true;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                }
                                // Row layout for LINE_OFFSET_MEAS_ANGLE_MEAS: 0 =
                                // DataSource_OffsetMeasID, 1 = DataSource_AngleMeasID, 2 = Size.
                                // The angle is stored in the same property used by the two angle
                                // definitions above.
                                case Types.ElementDefinitionMethod.edm_Line2D_OffsetAngle:
                                {
                                    switch (e.RowIndex)
                                    {
                                        case 0:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.DataSource_OffsetMeasID.ToString();
                                            }
                                            if (valueInt != line.DataSource_OffsetMeasID)
                                            {
                                                line.DataSource_OffsetMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 1:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.DataSource_AngleMeasID.ToString();
                                            }
                                            if (valueInt != line.DataSource_AngleMeasID)
                                            {
                                                line.DataSource_AngleMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 2:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = line.Size.ToString("F3");
                                            }
                                            else
                                            {
                                                if (valueDouble != line.Size)
                                                {
                                                    line.Size = valueDouble;
                                                    _changed = true;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                }
                            }
                            break;
                        }
                        // 2D circles have three definitions, each ending with the Size row.
                        case Types.ElementType.elem_Circle2D:
                        {
                            ElementCircle2D circle = (ElementCircle2D)_element;
                            switch (circle.Definition)
                            {
                                // Row layout for CIRCLE_2D_TOOL: 0 = DataSource_CircleFeatureID, 1
                                // = Size.
                                case Types.ElementDefinitionMethod.edm_Circle2D_Feature:
                                {
                                    switch (e.RowIndex)
                                    {
                                        case 0:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = circle.DataSource_CircleFeatureID.ToString();
                                            }
                                            if (valueInt != circle.DataSource_CircleFeatureID)
                                            {
                                                circle.DataSource_CircleFeatureID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 1:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = circle.Size.ToString("F3");
                                            }
                                            else
                                            {
                                                if (valueDouble != circle.Size) 
                                                {
                                                    circle.Size = valueDouble;
                                                    _changed = true;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                }
                                // Row layout for CIRCLE_POINT_TOOL_RADIUS_XYZ_MEAS on a 2D circle:
                                // 0 = DataSource_CenterPointFeatureID, 1 =
                                // DataSource_RadiusMeasID, 2 = Size.
                                case Types.ElementDefinitionMethod.edm_Circle2D_CenterFeat:
                                {
                                    switch (e.RowIndex)
                                    {
                                        case 0:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = circle.DataSource_CenterPointFeatureID.ToString();
                                            }
                                            if (valueInt != circle.DataSource_CenterPointFeatureID)
                                            {
                                                circle.DataSource_CenterPointFeatureID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 1:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = circle.DataSource_RadiusMeasID.ToString();
                                            }
                                            if (valueInt != circle.DataSource_RadiusMeasID)
                                            {
                                                circle.DataSource_RadiusMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 2:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = circle.Size.ToString("F3");
                                            }
                                            else
                                            {
                                                if (valueDouble != circle.Size)
                                                {
                                                    circle.Size = valueDouble;
                                                    _changed = true;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                }
                                // Row layout for CIRCLE_XYZ_MEAS_RADIUS_XYZ_MEAS on a 2D circle: 0
                                // = DataSource_CenterPointXMeasID, 1 =
                                // DataSource_CenterPointZMeasID, 2 = DataSource_RadiusMeasID, 3 =
                                // Size. Only X and Z are set, whatever the definition name says.
                                case Types.ElementDefinitionMethod.edm_Circle2D_CenterMeas:
                                {
                                    switch (e.RowIndex)
                                    {
                                        case 0:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = circle.DataSource_CenterPointXMeasID.ToString();
                                            }
                                            if (valueInt != circle.DataSource_CenterPointXMeasID)
                                            {
                                                circle.DataSource_CenterPointXMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 1:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = circle.DataSource_CenterPointZMeasID.ToString();
                                            }
                                            if (valueInt != circle.DataSource_CenterPointZMeasID)
                                            {
                                                circle.DataSource_CenterPointZMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 2:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = circle.DataSource_RadiusMeasID.ToString();
                                            }
                                            if (valueInt != circle.DataSource_RadiusMeasID)
                                            {
                                                circle.DataSource_RadiusMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 3:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = circle.Size.ToString("F3");
                                            }
                                            else
                                            {
                                                if (valueDouble != circle.Size)
                                                {
                                                    circle.Size = valueDouble;
                                                    _changed = true;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                }
                            }
                            break;
                        }
                        // 2D rectangles have six definitions. Each ends with the Size row, which
                        // is separate from the SizeX and SizeZ measurement IDs some of them use.
                        case Types.ElementType.elem_Rectangle2D:
                        {
                            ElementRectangle2D rectangle = (ElementRectangle2D)_element;
                            switch (rectangle.Definition)
                            {
                                // Row layout for RECTANGLE_POINT_TOOL_POINT_TOOL: 0 =
                                // DataSource_CenterPointFeatureID, 1 =
                                // DataSource_CornerPointFeatureID, 2 = Size.
                                case Types.ElementDefinitionMethod.edm_Rectangle_CenterFeatCornerFeat:
                                {
                                    switch (e.RowIndex)
                                    {
                                        case 0:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = rectangle.DataSource_CenterPointFeatureID.ToString();
                                            }
                                            if (valueInt != rectangle.DataSource_CenterPointFeatureID)
                                            {
                                                rectangle.DataSource_CenterPointFeatureID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 1:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = rectangle.DataSource_CornerPointFeatureID.ToString();
                                            }
                                            if (valueInt != rectangle.DataSource_CornerPointFeatureID)
                                            {
                                                rectangle.DataSource_CornerPointFeatureID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 2:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = rectangle.Size.ToString("F3");
                                            }
                                            else
                                            {
                                                if (valueDouble != rectangle.Size)
                                                {
                                                    rectangle.Size = valueDouble;
                                                    _changed = true;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                }
                                // Row layout for RECTANGLE_POINT_TOOL_POINT_XZ_MEAS: 0 = center
                                // point feature ID, 1 = DataSource_CornerPointXMeasID, 2 =
                                // DataSource_CornerPointZMeasID, 3 = Size.
                                case Types.ElementDefinitionMethod.edm_Rectangle_CenterFeatCornerMeas:
                                {
                                    switch (e.RowIndex)
                                    {
                                        case 0:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = rectangle.DataSource_CenterPointFeatureID.ToString();
                                            }
                                            if (valueInt != rectangle.DataSource_CenterPointFeatureID)
                                            {
                                                rectangle.DataSource_CenterPointFeatureID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 1:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = rectangle.DataSource_CornerPointXMeasID.ToString();
                                            }
                                            if (valueInt != rectangle.DataSource_CornerPointXMeasID)
                                            {
                                                rectangle.DataSource_CornerPointXMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 2:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = rectangle.DataSource_CornerPointZMeasID.ToString();
                                            }
                                            if (valueInt != rectangle.DataSource_CornerPointZMeasID)
                                            {
                                                rectangle.DataSource_CornerPointZMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 3:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = rectangle.Size.ToString("F3");
                                            }
                                            else
                                            {
                                                if (valueDouble != rectangle.Size)
                                                {
                                                    rectangle.Size = valueDouble;
                                                    _changed = true;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                }
                                // Row layout for RECTANGLE_XZ_MEAS_POINT_XZ_MEAS: 0 =
                                // DataSource_CenterPointXMeasID, 1 =
                                // DataSource_CenterPointZMeasID, 2 =
                                // DataSource_CornerPointFeatureID, 3 = Size. Here the corner comes
                                // from a single feature ID; the _2 variant below takes it from two
                                // measurement IDs instead.
                                case Types.ElementDefinitionMethod.edm_Rectangle_CenterMeasCornerFeat:
                                {
                                    switch (e.RowIndex)
                                    {
                                        case 0:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = rectangle.DataSource_CenterPointXMeasID.ToString();
                                            }
                                            if (valueInt != rectangle.DataSource_CenterPointXMeasID)
                                            {
                                                rectangle.DataSource_CenterPointXMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 1:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = rectangle.DataSource_CenterPointZMeasID.ToString();
                                            }
                                            if (valueInt != rectangle.DataSource_CenterPointZMeasID)
                                            {
                                                rectangle.DataSource_CenterPointZMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 2:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = rectangle.DataSource_CornerPointFeatureID.ToString();
                                            }
                                            if (valueInt != rectangle.DataSource_CornerPointFeatureID)
                                            {
                                                rectangle.DataSource_CornerPointFeatureID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 3:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = rectangle.Size.ToString("F3");
                                            }
                                            else
                                            {
                                                if (valueDouble != rectangle.Size)
                                                {
                                                    rectangle.Size = valueDouble;
                                                    _changed = true;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                }
                                // Row layout for RECTANGLE_XZ_MEAS_POINT_XZ_MEAS_2: 0 and 1 =
                                // CenterPoint X and Z measurement IDs, 2 and 3 = CornerPoint X and
                                // Z measurement IDs, 4 = Size.
                                case Types.ElementDefinitionMethod.edm_Rectangle_CenterMeasCornerMeas:
                                {
                                    switch (e.RowIndex)
                                    {
                                        case 0:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = rectangle.DataSource_CenterPointXMeasID.ToString();
                                            }
                                            if (valueInt != rectangle.DataSource_CenterPointXMeasID)
                                            {
                                                rectangle.DataSource_CenterPointXMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 1:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = rectangle.DataSource_CenterPointZMeasID.ToString();
                                            }
                                            if (valueInt != rectangle.DataSource_CenterPointZMeasID)
                                            {
                                                rectangle.DataSource_CenterPointZMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 2:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = rectangle.DataSource_CornerPointXMeasID.ToString();
                                            }
                                            if (valueInt != rectangle.DataSource_CornerPointXMeasID)
                                            {
                                                rectangle.DataSource_CornerPointXMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 3:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = rectangle.DataSource_CornerPointZMeasID.ToString();
                                            }
                                            if (valueInt != rectangle.DataSource_CornerPointZMeasID)
                                            {
                                                rectangle.DataSource_CornerPointZMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 4:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = rectangle.Size.ToString("F3");
                                            }
                                            else
                                            {
                                                if (valueDouble != rectangle.Size)
                                                {
                                                    rectangle.Size = valueDouble;
                                                    _changed = true;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                }
                                // Row layout for RECTANGLE_POINT_TOOL_SIZE_XZ_MEAS_ANGLE_MEAS: 0 =
                                // center point feature ID, 1 = DataSource_SizeXMeasID, 2 =
                                // DataSource_SizeZMeasID, 3 = DataSource_AngleMeasID, 4 = Size.
                                case Types.ElementDefinitionMethod.edm_Rectangle_CenterFeatWH:
                                {
                                    switch (e.RowIndex)
                                    {
                                        case 0:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = rectangle.DataSource_CenterPointFeatureID.ToString();
                                            }
                                            if (valueInt != rectangle.DataSource_CenterPointFeatureID)
                                            {
                                                rectangle.DataSource_CenterPointFeatureID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 1:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = rectangle.DataSource_SizeXMeasID.ToString();
                                            }
                                            if (valueInt != rectangle.DataSource_SizeXMeasID)
                                            {
                                                rectangle.DataSource_SizeXMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 2:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = rectangle.DataSource_SizeZMeasID.ToString();
                                            }
                                            if (valueInt != rectangle.DataSource_SizeZMeasID)
                                            {
                                                rectangle.DataSource_SizeZMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 3:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = rectangle.DataSource_AngleMeasID.ToString();
                                            }
                                            if (valueInt != rectangle.DataSource_AngleMeasID)
                                            {
                                                rectangle.DataSource_AngleMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 4:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = rectangle.Size.ToString("F3");
                                            }
                                            else
                                            {
                                                if (valueDouble != rectangle.Size)
                                                {
                                                    rectangle.Size = valueDouble;
                                                    _changed = true;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                }
                                // Row layout for RECTANGLE_XZ_MEAS_SIZE_XZ_MEAS_ANGLE_MEAS: 0 and
                                // 1 = CenterPoint X and Z measurement IDs, 2 and 3 = Size X and Z
                                // measurement IDs, 4 = DataSource_AngleMeasID, 5 = Size.
                                case Types.ElementDefinitionMethod.edm_Rectangle_CenterMeasWH:
                                {
                                    switch (e.RowIndex)
                                    {
                                        case 0:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = rectangle.DataSource_CenterPointXMeasID.ToString();
                                            }
                                            if (valueInt != rectangle.DataSource_CenterPointXMeasID)
                                            {
                                                rectangle.DataSource_CenterPointXMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 1:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = rectangle.DataSource_CenterPointZMeasID.ToString();
                                            }
                                            if (valueInt != rectangle.DataSource_CenterPointZMeasID)
                                            {
                                                rectangle.DataSource_CenterPointZMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 2:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = rectangle.DataSource_SizeXMeasID.ToString();
                                            }
                                            if (valueInt != rectangle.DataSource_SizeXMeasID)
                                            {
                                                rectangle.DataSource_SizeXMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 3:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = rectangle.DataSource_SizeZMeasID.ToString();
                                            }
                                            if (valueInt != rectangle.DataSource_SizeZMeasID)
                                            {
                                                rectangle.DataSource_SizeZMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 4:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = rectangle.DataSource_AngleMeasID.ToString();
                                            }
                                            if (valueInt != rectangle.DataSource_AngleMeasID)
                                            {
                                                rectangle.DataSource_AngleMeasID = valueInt;
                                                _changed = true;
                                            }
                                            break;
                                        }
                                        case 5:
                                        {
                                            if (!validInput)
                                            {
                                                cell.Value = rectangle.Size.ToString("F3");
                                            }
                                            else
                                            {
                                                if (valueDouble != rectangle.Size)
                                                {
                                                    rectangle.Size = valueDouble;
                                                    _changed = true;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                }
                            }
                            break;
                        }
                        // Any other element type stores nothing. For it, only the parse and clamp
                        // above take effect, and any clamped text stays in the cell.
                        default:
                        {
                            break;
                        }
                    }
                    break;
                }
            }
            }
            // The handler is attached again before the change event is raised. Any grid writes
            // made by subscribers of that event therefore go through this handler like user edits.
            dataGridViewTable.CellValueChanged += dataGridViewTable_CellValueChanged;
            // This method only ever sets _changed to true and never clears it. While it stays
            // true, the event is raised after every later edit that gets this far.
            if (_changed)
            {
                // With no subscriber nothing is notified, but the element has already been updated
                // in place.
                if (changedElement_EventHandler != null)
                {
                    changedElement_EventHandler(this);
                }
            }
        }
        #endregion
    }
}
