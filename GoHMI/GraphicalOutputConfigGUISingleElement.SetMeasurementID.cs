/*
 * Stores the ID of a chosen measurement in one data-source field of the element being edited,
 * picking the field from the grid row that was clicked. The method first branches on
 * `_element.Type` and casts `_element` to the matching element class. It then branches on that
 * element's `Definition`, and finally on `RowIndex`, which selects one field by its position in
 * the grid. Each matched row compares, writes the field, mirrors the ID into column 1 of
 * `dataGridViewTable`, and sets `_changed`. The shared state is `_element`, `dataGridViewTable`,
 * `_changed` and `changedElement_EventHandler`, and the row numbers only work if the grid lists
 * fields in the fixed order each case assumes.
 */
using System;
using System.Reflection.Emit;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Collections.Concurrent;

namespace GoHMI
{
    public partial class GraphicalOutputConfigGUISingleElement : UserControl
    {
        #region Methods

        /// <summary>
        /// Add new measurement or replace measurement by given measurement
        /// </summary>
        /// <param name="RowIndex">Index of current clicked element</param>
        /// <param name="meas">new Measurement</param>
        private void SetNewMeasurementID(int RowIndex, MyJobData.Measurement meas)
        {
            // The first level of dispatch is on the element's kind. Each kind has its own class
            // and its own set of data-source fields, so the later switches can only be chosen
            // after the cast that each case performs. A kind with no case falls to the final
            // default and changes nothing.
            switch (_element.Type)
            {
                // A 3D point has only one definition handled here, and in it all three coordinates
                // come from measurements, so rows 0 to 2 map directly onto X, Y and Z.
                case Types.ElementType.elem_Point3D:
                    // The cast throws an InvalidCastException if the runtime class of `_element`
                    // does not match its `Type` value. The method therefore requires that `Type`
                    // and the actual object always agree.
                    MyVisualizerOutput.ElementPoint3D point3D = (MyVisualizerOutput.ElementPoint3D)_element;

                    // Only `edm_Point_Meas` is handled for a 3D point. Any other definition
                    // reaches the inner default, so no field is written and the grid is left as it
                    // was.
                    switch (point3D.Definition)
                    {
                        // In this definition the grid rows are the three coordinates in order. For
                        // example, RowIndex 1 writes the Y source and RowIndex 2 writes the Z
                        // source.
                        case Types.ElementDefinitionMethod.edm_Point_Meas:
                            // RowIndex is a zero-based position in `dataGridViewTable`, and it is
                            // also used below to address the row whose column 1 is updated. The
                            // row therefore has to exist in the grid whenever a case matches it.
                            switch (RowIndex)
                            {
                                // Row 0 holds the X coordinate source.
                                case 0:
                                    // The comparison skips the write when the same measurement is
                                    // picked again. If X already holds ID 5 and ID 5 is chosen,
                                    // the field, the cell and `_changed` are all left untouched.
                                    if (point3D.DataSource_XMeasID != meas.ID)
                                    {
                                        // The element object is updated first, so the model holds
                                        // the new source even before the grid shows it.
                                        point3D.DataSource_XMeasID = meas.ID;    
                                        // Column 1 of the clicked row shows the ID as text, so
                                        // what the user sees matches the field just written. The
                                        // write indexes `Rows[RowIndex]`, and DataGridView throws
                                        // ArgumentOutOfRangeException if that row does not exist.
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        // The flag records that the element now differs from its
                                        // earlier state, and the event at the end of the method
                                        // depends on it. The flag is only set here, never cleared,
                                        // so a value of true left over from before the call also
                                        // counts.
                                        _changed = true;
                                    }
                                    // Each case ends with `break` because C# does not let one case
                                    // fall through into the next. Without it the code would not
                                    // compile, and a case cannot silently write two fields.
                                    break;
                                // Row 1 holds the Y coordinate source. Choosing ID 12 here while Y
                                // holds 7 stores 12, shows "12" in the cell, and sets `_changed`.
                                case 1:
                                    if(point3D.DataSource_YMeasID != meas.ID)
                                    {
                                        point3D.DataSource_YMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                // Row 2 holds the Z coordinate source, which is the last measured
                                // row of a 3D point.
                                case 2:
                                    if(point3D.DataSource_ZMeasID != meas.ID)
                                    {
                                        point3D.DataSource_ZMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                // Any row beyond 2 has no field in this definition, so clicking it
                                // leaves the element and the grid as they were.
                                default:
                                    break;
                            }
                            break;
                        // A 3D point definition other than `edm_Point_Meas` takes no measurements
                        // in this method.
                        default:
                            break;
                    }
                    break;
                // A 3D line has five handled definitions. They differ in which parts are taken
                // from measurements, and that decides both which rows are accepted and which field
                // each row writes.
                case Types.ElementType.elem_Line3D:
                    // Like every cast in this method, this one requires `_element` to really be an
                    // `ElementLine3D` when `Type` says `elem_Line3D`.
                    MyVisualizerOutput.ElementLine3D line3D = (MyVisualizerOutput.ElementLine3D)_element;

                    // Each definition lays out the grid differently. The same RowIndex can
                    // therefore write different fields: row 1 is Point2 X under `P1FeatP2Meas` but
                    // Point1 Y under `P1MeasP2Meas`.
                    switch (line3D.Definition)
                    {
                        // Only point 2 is measured in this definition. Row 0 has no case, so the
                        // measured coordinates sit at rows 1 to 3, one place after row 0.
                        case Types.ElementDefinitionMethod.edm_Line3D_P1FeatP2Meas:
                            // Rows 1, 2 and 3 map to Point2 X, Y and Z. Rows 0 and 4 or higher
                            // change nothing.
                            switch (RowIndex)
                            {
                                // Row 1 is Point2 X here. For example, choosing ID 3 while the
                                // field holds 8 stores 3 and shows "3" in the clicked row.
                                case 1:
                                    if (line3D.DataSource_Point2XMeasID != meas.ID)
                                    {
                                        line3D.DataSource_Point2XMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                // Row 2 writes the Y coordinate of point 2.
                                case 2:
                                    if (line3D.DataSource_Point2YMeasID != meas.ID)
                                    {
                                        line3D.DataSource_Point2YMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                // Row 3 writes the Z coordinate of point 2 and is the last row
                                // this definition accepts.
                                case 3:
                                    if (line3D.DataSource_Point2ZMeasID != meas.ID)
                                    {
                                        line3D.DataSource_Point2ZMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;
                        // Only point 1 is measured in this definition. Its three coordinates fill
                        // rows 0 to 2, and the rows after them have no case.
                        case Types.ElementDefinitionMethod.edm_Line3D_P1MeasP2Feat:
                            // Rows 0, 1 and 2 map to Point1 X, Y and Z. Clicking row 3 or later
                            // does nothing in this definition.
                            switch (RowIndex)
                            {
                                case 0:
                                    if (line3D.DataSource_Point1XMeasID != meas.ID)
                                    {
                                        line3D.DataSource_Point1XMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 1:
                                    if (line3D.DataSource_Point1YMeasID != meas.ID)
                                    {
                                        line3D.DataSource_Point1YMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 2:
                                    if (line3D.DataSource_Point1ZMeasID != meas.ID)
                                    {
                                        line3D.DataSource_Point1ZMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;
                        // Both points are measured in this definition, so six rows are handled.
                        // Rows 0 to 2 are Point1 X, Y, Z and rows 3 to 5 are Point2 X, Y, Z.
                        case Types.ElementDefinitionMethod.edm_Line3D_P1MeasP2Meas:
                            // A worked case: RowIndex 4 with ID 21 while Point2 Y holds 9 lands on
                            // case 4, stores 21, shows "21" in row 4, and sets `_changed`.
                            switch (RowIndex)
                            {
                                case 0:
                                    if (line3D.DataSource_Point1XMeasID != meas.ID)
                                    {
                                        line3D.DataSource_Point1XMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 1:
                                    if (line3D.DataSource_Point1YMeasID != meas.ID)
                                    {
                                        line3D.DataSource_Point1YMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 2:
                                    if (line3D.DataSource_Point1ZMeasID != meas.ID)
                                    {
                                        line3D.DataSource_Point1ZMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                // Row 3 starts the second point. It writes the same
                                // `DataSource_Point2XMeasID` that row 1 writes under
                                // `P1FeatP2Meas`, because the three Point1 rows come before it.
                                case 3:
                                    if (line3D.DataSource_Point2XMeasID != meas.ID)
                                    {
                                        line3D.DataSource_Point2XMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 4:
                                    if (line3D.DataSource_Point2YMeasID != meas.ID)
                                    {
                                        line3D.DataSource_Point2YMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                // Row 5 is the last handled row for a line measured at both ends.
                                case 5:
                                    if (line3D.DataSource_Point2ZMeasID != meas.ID)
                                    {
                                        line3D.DataSource_Point2ZMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;
                        // Only the direction is measured in this definition. Row 0 has no case,
                        // and rows 1 to 3 carry the direction's X, Y and Z sources.
                        case Types.ElementDefinitionMethod.edm_Line3D_P1FeatDirMeas:
                            switch (RowIndex)
                            {
                                // Row 1 is the X part of the direction. Selecting ID 4 here while
                                // the field holds 0 writes 4 and marks the element changed.
                                case 1:
                                    if (line3D.DataSource_DirectionXMeasID != meas.ID)
                                    {
                                        line3D.DataSource_DirectionXMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 2:
                                    if (line3D.DataSource_DirectionYMeasID != meas.ID)
                                    {
                                        line3D.DataSource_DirectionYMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                // Row 3 holds the Z part of the direction, and any row after it is
                                // ignored in this definition.
                                case 3:
                                    if (line3D.DataSource_DirectionZMeasID != meas.ID)
                                    {
                                        line3D.DataSource_DirectionZMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;
                        // Point 1 and the direction are both measured here. Rows 0 to 2 are Point1
                        // X, Y, Z and rows 3 to 5 are direction X, Y, Z.
                        case Types.ElementDefinitionMethod.edm_Line3D_P1MeasDirMeas:
                            switch (RowIndex)
                            {
                                case 0:
                                    if (line3D.DataSource_Point1XMeasID != meas.ID)
                                    {
                                        line3D.DataSource_Point1XMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 1:
                                    if (line3D.DataSource_Point1YMeasID != meas.ID)
                                    {
                                        line3D.DataSource_Point1YMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 2:
                                    if (line3D.DataSource_Point1ZMeasID != meas.ID)
                                    {
                                        line3D.DataSource_Point1ZMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                // Row 3 switches from the point to the direction, so it writes
                                // `DataSource_DirectionXMeasID`. Under `P1FeatDirMeas` the same
                                // field sits at row 1.
                                case 3:
                                    if (line3D.DataSource_DirectionXMeasID != meas.ID)
                                    {
                                        line3D.DataSource_DirectionXMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 4:
                                    if (line3D.DataSource_DirectionYMeasID != meas.ID)
                                    {
                                        line3D.DataSource_DirectionYMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                // Row 5 is the Z part of the direction and the last row this
                                // definition accepts.
                                case 5:
                                    if (line3D.DataSource_DirectionZMeasID != meas.ID)
                                    {
                                        line3D.DataSource_DirectionZMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;
                        // A 3D line definition not listed above, such as one with both points
                        // taken from features, accepts no row here.
                        default:
                            break;
                    }

                    break;
                // A 3D circle has two handled definitions. In both, the radius and the normal
                // direction come from measurements; only the centre varies.
                case Types.ElementType.elem_Circle3D:
                    // The cast requires an `ElementCircle3D` whenever `Type` is `elem_Circle3D`.
                    MyVisualizerOutput.ElementCircle3D circle3D = (MyVisualizerOutput.ElementCircle3D)_element;

                    switch (circle3D.Definition)
                    {
                        // The centre is not measured in this definition, and row 0 has no case.
                        // Row 1 is the radius and rows 2 to 4 are the normal's X, Y and Z.
                        case Types.ElementDefinitionMethod.edm_Circle3D_CenterFeatNormalMeas:
                            switch (RowIndex)
                            {
                                // Row 1 writes the radius source. For example, choosing ID 30
                                // while the radius holds 2 stores 30, shows "30", and sets
                                // `_changed`.
                                case 1:
                                    if (circle3D.DataSource_RadiusMeasID != meas.ID)
                                    {
                                        circle3D.DataSource_RadiusMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                // Rows 2 to 4 are the normal direction. The radius row comes
                                // before them, so normal X is at row 2 here but at row 4 when the
                                // centre is also measured.
                                case 2:
                                    if (circle3D.DataSource_NormalDirectionXMeasID != meas.ID)
                                    {
                                        circle3D.DataSource_NormalDirectionXMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                // Row 3 writes the Y part of the normal.
                                case 3:
                                    if (circle3D.DataSource_NormalDirectionYMeasID != meas.ID)
                                    {
                                        circle3D.DataSource_NormalDirectionYMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                // Row 4 writes the Z part of the normal and is the last row this
                                // definition accepts.
                                case 4:
                                    if (circle3D.DataSource_NormalDirectionZMeasID != meas.ID)
                                    {
                                        circle3D.DataSource_NormalDirectionZMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;
                        // The centre is measured here as well, which adds three rows in front.
                        // Rows 0 to 2 are centre X, Y, Z, row 3 is the radius, and rows 4 to 6 are
                        // the normal's X, Y, Z.
                        case Types.ElementDefinitionMethod.edm_Circle3D_CenterMeasNormalMeas:
                            switch (RowIndex)
                            {
                                case 0:
                                    if (circle3D.DataSource_CenterPointXMeasID != meas.ID)
                                    {
                                        circle3D.DataSource_CenterPointXMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 1:
                                    if (circle3D.DataSource_CenterPointYMeasID != meas.ID)
                                    {
                                        circle3D.DataSource_CenterPointYMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 2:
                                    if (circle3D.DataSource_CenterPointZMeasID != meas.ID)
                                    {
                                        circle3D.DataSource_CenterPointZMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                // Row 3 is the radius here. It is the same field that row 1 writes
                                // in `CenterFeatNormalMeas`, moved down by the three centre rows.
                                case 3:
                                    if (circle3D.DataSource_RadiusMeasID != meas.ID)
                                    {
                                        circle3D.DataSource_RadiusMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                // Row 4 starts the normal direction.
                                case 4:
                                    if (circle3D.DataSource_NormalDirectionXMeasID != meas.ID)
                                    {
                                        circle3D.DataSource_NormalDirectionXMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 5:
                                    if (circle3D.DataSource_NormalDirectionYMeasID != meas.ID)
                                    {
                                        circle3D.DataSource_NormalDirectionYMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                // Row 6 is the Z part of the normal and the last row handled for
                                // this circle.
                                case 6:
                                    if (circle3D.DataSource_NormalDirectionZMeasID != meas.ID)
                                    {
                                        circle3D.DataSource_NormalDirectionZMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;

                        // Any other 3D circle definition leaves the element untouched in this
                        // method.
                        default:
                            break;
                    }
                    break;
                // A 3D plane has nine handled definitions: one built from a distance and a normal,
                // two built from a point and a normal, and six built from three points. The rows
                // each definition accepts depend on which of its parts are measured.
                case Types.ElementType.elem_Plane3D:
                    // The cast requires an `ElementPlane3D` whenever `Type` is `elem_Plane3D`.
                    MyVisualizerOutput.ElementPlane3D plane3D = (MyVisualizerOutput.ElementPlane3D)_element;

                    switch (plane3D.Definition)
                    {
                        // In this definition row 0 is the distance source and rows 1 to 3 are the
                        // normal's X, Y and Z, so four rows are handled.
                        case Types.ElementDefinitionMethod.edm_Plane_DistNormalMeas:
                            switch (RowIndex)
                            {
                                // Row 0 writes the distance source. For example, choosing ID 11
                                // while the field holds 6 stores 11 and shows "11" in row 0.
                                case 0:
                                    if (plane3D.DataSource_DistanceMeasID != meas.ID)
                                    {
                                        plane3D.DataSource_DistanceMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                // Row 1 starts the normal direction, directly after the distance
                                // row.
                                case 1:
                                    if (plane3D.DataSource_NormalDirectionXMeasID != meas.ID)
                                    {
                                        plane3D.DataSource_NormalDirectionXMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 2:
                                    if (plane3D.DataSource_NormalDirectionYMeasID != meas.ID)
                                    {
                                        plane3D.DataSource_NormalDirectionYMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                // Row 3 is the Z part of the normal and the last row this
                                // definition accepts.
                                case 3:
                                    if (plane3D.DataSource_NormalDirectionZMeasID != meas.ID)
                                    {
                                        plane3D.DataSource_NormalDirectionZMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;
                        // Point 1 is not measured here, and row 0 has no case. Rows 1 to 3 are the
                        // normal's X, Y and Z, the same fields that the distance definition puts
                        // at the same rows.
                        case Types.ElementDefinitionMethod.edm_Plane_P1FeatNormalMeas:
                            switch (RowIndex)
                            {
                                case 1:
                                    if (plane3D.DataSource_NormalDirectionXMeasID != meas.ID)
                                    {
                                        plane3D.DataSource_NormalDirectionXMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 2:
                                    if (plane3D.DataSource_NormalDirectionYMeasID != meas.ID)
                                    {
                                        plane3D.DataSource_NormalDirectionYMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 3:
                                    if (plane3D.DataSource_NormalDirectionZMeasID != meas.ID)
                                    {
                                        plane3D.DataSource_NormalDirectionZMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;
                        // Both point 1 and the normal are measured here. Rows 0 to 2 are Point1 X,
                        // Y, Z and rows 3 to 5 are normal X, Y, Z.
                        case Types.ElementDefinitionMethod.edm_Plane_P1MeasNormalMeas:
                            switch (RowIndex)
                            {
                                case 0:
                                    if (plane3D.DataSource_Point1XMeasID != meas.ID)
                                    {
                                        plane3D.DataSource_Point1XMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 1:
                                    if (plane3D.DataSource_Point1YMeasID != meas.ID)
                                    {
                                        plane3D.DataSource_Point1YMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 2:
                                    if (plane3D.DataSource_Point1ZMeasID != meas.ID)
                                    {
                                        plane3D.DataSource_Point1ZMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                // Row 3 moves from the point to the normal and writes
                                // `DataSource_NormalDirectionXMeasID`. In the two definitions
                                // above, that field sits at row 1.
                                case 3:
                                    if (plane3D.DataSource_NormalDirectionXMeasID != meas.ID)
                                    {
                                        plane3D.DataSource_NormalDirectionXMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 4:
                                    if (plane3D.DataSource_NormalDirectionYMeasID != meas.ID)
                                    {
                                        plane3D.DataSource_NormalDirectionYMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                // Row 5 is the Z part of the normal and the last handled row here.
                                case 5:
                                    if (plane3D.DataSource_NormalDirectionZMeasID != meas.ID)
                                    {
                                        plane3D.DataSource_NormalDirectionZMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;
                        // Only point 3 is measured in this three-point definition. Rows 0 and 1
                        // have no case, and rows 2 to 4 are Point3 X, Y and Z.
                        case Types.ElementDefinitionMethod.edm_Plane_P1FeatP2FeatP3Meas:
                            switch (RowIndex)
                            {
                                // Row 2 is the first row handled here and writes Point3 X. For
                                // example, ID 14 picked here while the field holds 1 stores 14.
                                case 2:
                                    if (plane3D.DataSource_Point3XMeasID != meas.ID)
                                    {
                                        plane3D.DataSource_Point3XMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 3:
                                    if (plane3D.DataSource_Point3YMeasID != meas.ID)
                                    {
                                        plane3D.DataSource_Point3YMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                // Row 4 writes Point3 Z. Rows after it change nothing in this
                                // definition.
                                case 4:
                                    if (plane3D.DataSource_Point3ZMeasID != meas.ID)
                                    {
                                        plane3D.DataSource_Point3ZMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;
                        // Only point 2 is measured here. Row 0 has no case, rows 1 to 3 are Point2
                        // X, Y and Z, and row 4 or later does nothing.
                        case Types.ElementDefinitionMethod.edm_Plane_P1FeatP2MeasP3Feat:
                            switch (RowIndex)
                            {
                                // Row 1 writes Point2 X, just after the unhandled row 0.
                                case 1:
                                    if (plane3D.DataSource_Point2XMeasID != meas.ID)
                                    {
                                        plane3D.DataSource_Point2XMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 2:
                                    if (plane3D.DataSource_Point2YMeasID != meas.ID)
                                    {
                                        plane3D.DataSource_Point2YMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                // Row 3 writes Point2 Z and is the last row this definition
                                // accepts.
                                case 3:
                                    if (plane3D.DataSource_Point2ZMeasID != meas.ID)
                                    {
                                        plane3D.DataSource_Point2ZMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;
                        // Points 2 and 3 are measured here. Row 0 has no case, rows 1 to 3 are
                        // Point2 X, Y, Z, and rows 4 to 6 are Point3 X, Y, Z.
                        case Types.ElementDefinitionMethod.edm_Plane_P1FeatP2MeasP3Meas:
                            switch (RowIndex)
                            {
                                case 1:
                                    if (plane3D.DataSource_Point2XMeasID != meas.ID)
                                    {
                                        plane3D.DataSource_Point2XMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 2:
                                    if (plane3D.DataSource_Point2YMeasID != meas.ID)
                                    {
                                        plane3D.DataSource_Point2YMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 3:
                                    if (plane3D.DataSource_Point2ZMeasID != meas.ID)
                                    {
                                        plane3D.DataSource_Point2ZMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                // Row 4 starts point 3, so it writes `DataSource_Point3XMeasID`.
                                // Under `P1FeatP2FeatP3Meas` the same field is at row 2.
                                case 4:
                                    if (plane3D.DataSource_Point3XMeasID != meas.ID)
                                    {
                                        plane3D.DataSource_Point3XMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 5:
                                    if (plane3D.DataSource_Point3YMeasID != meas.ID)
                                    {
                                        plane3D.DataSource_Point3YMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                // Row 6 is Point3 Z and the last row handled for this definition.
                                case 6:
                                    if (plane3D.DataSource_Point3ZMeasID != meas.ID)
                                    {
                                        plane3D.DataSource_Point3ZMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;
                        // Only point 1 is measured here. Rows 0 to 2 are Point1 X, Y and Z, and
                        // any later row changes nothing.
                        case Types.ElementDefinitionMethod.edm_Plane_P1MeasP2FeatP3Feat:
                            switch (RowIndex)
                            {
                                case 0:
                                    if (plane3D.DataSource_Point1XMeasID != meas.ID)
                                    {
                                        plane3D.DataSource_Point1XMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 1:
                                    if (plane3D.DataSource_Point1YMeasID != meas.ID)
                                    {
                                        plane3D.DataSource_Point1YMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 2:
                                    if (plane3D.DataSource_Point1ZMeasID != meas.ID)
                                    {
                                        plane3D.DataSource_Point1ZMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                // Rows 3 and up have no measured field in this definition, so
                                // clicking them leaves the element unchanged.
                                default:
                                    break;
                            }
                            break;
                        // Points 1 and 3 are measured here. Rows 0 to 2 are Point1, row 3 has no
                        // case, and rows 4 to 6 are Point3 X, Y and Z.
                        case Types.ElementDefinitionMethod.edm_Plane_P1MeasP2FeatP3Meas:
                            switch (RowIndex)
                            {
                                case 0:
                                    if (plane3D.DataSource_Point1XMeasID != meas.ID)
                                    {
                                        plane3D.DataSource_Point1XMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 1:
                                    if (plane3D.DataSource_Point1YMeasID != meas.ID)
                                    {
                                        plane3D.DataSource_Point1YMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 2:
                                    if (plane3D.DataSource_Point1ZMeasID != meas.ID)
                                    {
                                        plane3D.DataSource_Point1ZMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                // Row 3 is skipped in this switch, so Point3 X starts at row 4.
                                // For example, RowIndex 3 with any ID leaves the element as it
                                // was, while RowIndex 4 with ID 19 writes Point3 X.
                                case 4:
                                    if (plane3D.DataSource_Point3XMeasID != meas.ID)
                                    {
                                        plane3D.DataSource_Point3XMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 5:
                                    if (plane3D.DataSource_Point3YMeasID != meas.ID)
                                    {
                                        plane3D.DataSource_Point3YMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                // Row 6 writes Point3 Z and is the last row this definition
                                // handles.
                                case 6:
                                    if (plane3D.DataSource_Point3ZMeasID != meas.ID)
                                    {
                                        plane3D.DataSource_Point3ZMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;
                        // Points 1 and 2 are measured here. Rows 0 to 2 are Point1 X, Y, Z and
                        // rows 3 to 5 are Point2 X, Y, Z.
                        case Types.ElementDefinitionMethod.edm_Plane_P1MeasP2MeasP3Feat:
                            switch (RowIndex)
                            {
                                case 0:
                                    if (plane3D.DataSource_Point1XMeasID != meas.ID)
                                    {
                                        plane3D.DataSource_Point1XMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 1:
                                    if (plane3D.DataSource_Point1YMeasID != meas.ID)
                                    {
                                        plane3D.DataSource_Point1YMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 2:
                                    if (plane3D.DataSource_Point1ZMeasID != meas.ID)
                                    {
                                        plane3D.DataSource_Point1ZMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                // Row 3 begins point 2 and writes `DataSource_Point2XMeasID`.
                                // Under the definitions where point 1 is not measured, that field
                                // is at row 1.
                                case 3:
                                    if (plane3D.DataSource_Point2XMeasID != meas.ID)
                                    {
                                        plane3D.DataSource_Point2XMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 4:
                                    if (plane3D.DataSource_Point2YMeasID != meas.ID)
                                    {
                                        plane3D.DataSource_Point2YMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                // Row 5 is Point2 Z. Row 6 or later has no case in this
                                // definition.
                                case 5:
                                    if (plane3D.DataSource_Point2ZMeasID != meas.ID)
                                    {
                                        plane3D.DataSource_Point2ZMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;
                        // All three points are measured here, which gives nine rows: 0 to 2 for
                        // Point1, 3 to 5 for Point2, and 6 to 8 for Point3, each in X, Y, Z order.
                        case Types.ElementDefinitionMethod.edm_Plane_P1MeasP2MeasP3Meas:
                            // A worked case: RowIndex 7 points to the second row of the third
                            // point (7 − 6 = 1, the Y position), so it writes
                            // `DataSource_Point3YMeasID`.
                            switch (RowIndex)
                            {
                                case 0:
                                    if (plane3D.DataSource_Point1XMeasID != meas.ID)
                                    {
                                        plane3D.DataSource_Point1XMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 1:
                                    if (plane3D.DataSource_Point1YMeasID != meas.ID)
                                    {
                                        plane3D.DataSource_Point1YMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 2:
                                    if (plane3D.DataSource_Point1ZMeasID != meas.ID)
                                    {
                                        plane3D.DataSource_Point1ZMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                // Row 3 starts point 2.
                                case 3:
                                    if (plane3D.DataSource_Point2XMeasID != meas.ID)
                                    {
                                        plane3D.DataSource_Point2XMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 4:
                                    if (plane3D.DataSource_Point2YMeasID != meas.ID)
                                    {
                                        plane3D.DataSource_Point2YMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 5:
                                    if (plane3D.DataSource_Point2ZMeasID != meas.ID)
                                    {
                                        plane3D.DataSource_Point2ZMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                // Row 6 starts point 3. It writes Point3 X, the same field that
                                // sits at row 4 under `P1FeatP2MeasP3Meas` and
                                // `P1MeasP2FeatP3Meas`.
                                case 6:
                                    if (plane3D.DataSource_Point3XMeasID != meas.ID)
                                    {
                                        plane3D.DataSource_Point3XMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 7:
                                    if (plane3D.DataSource_Point3YMeasID != meas.ID)
                                    {
                                        plane3D.DataSource_Point3YMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                // Row 8 is Point3 Z and the highest row number this method handles
                                // for any element.
                                case 8:
                                    if (plane3D.DataSource_Point3ZMeasID != meas.ID)
                                    {
                                        plane3D.DataSource_Point3ZMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;
                        // A plane definition not listed here, such as one whose three points all
                        // come from features, accepts no row.
                        default:
                            break;
                    }


                    break;
                // A 3D sphere has two handled definitions, which differ only in whether the centre
                // is measured. The radius is measured in both.
                case Types.ElementType.elem_Sphere3D:
                    // The cast requires an `ElementSphere3D` whenever `Type` is `elem_Sphere3D`.
                    MyVisualizerOutput.ElementSphere3D sphere3D = (MyVisualizerOutput.ElementSphere3D)_element;

                    switch (sphere3D.Definition)
                    {
                        // The centre is not measured here. Row 0 has no case, and row 1 is the
                        // only row written, the radius.
                        case Types.ElementDefinitionMethod.edm_Sphere_CenterFeat:
                            switch (RowIndex)
                            {
                                // Row 1 writes the radius. For example, choosing ID 2 while the
                                // radius holds 9 stores 2 and shows "2" in row 1.
                                case 1:
                                    if (sphere3D.DataSource_RadiusMeasID != meas.ID)
                                    {
                                        sphere3D.DataSource_RadiusMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;
                        // The centre is measured here, so rows 0 to 2 are centre X, Y, Z and row 3
                        // is the radius.
                        case Types.ElementDefinitionMethod.edm_Sphere_CenterMeas:
                            switch (RowIndex)
                            {
                                case 0:
                                    if (sphere3D.DataSource_CenterPointXMeasID != meas.ID)
                                    {
                                        sphere3D.DataSource_CenterPointXMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 1:
                                    if (sphere3D.DataSource_CenterPointYMeasID != meas.ID)
                                    {
                                        sphere3D.DataSource_CenterPointYMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 2:
                                    if (sphere3D.DataSource_CenterPointZMeasID != meas.ID)
                                    {
                                        sphere3D.DataSource_CenterPointZMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                // Row 3 writes the same `DataSource_RadiusMeasID` that row 1
                                // writes in `edm_Sphere_CenterFeat`, moved down by the three
                                // centre rows.
                                case 3:
                                    if (sphere3D.DataSource_RadiusMeasID != meas.ID)
                                    {
                                        sphere3D.DataSource_RadiusMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;
                        // Any other sphere definition leaves the element untouched.
                        default:
                            break;
                    }


                    break;
                // A 3D cube has two handled definitions. Both measure the three sizes and a Z
                // angle, and they differ only in the centre.
                case Types.ElementType.elem_Cube3D:
                    // The cast requires an `ElementCube3D` whenever `Type` is `elem_Cube3D`.
                    MyVisualizerOutput.ElementCube3D cube3D = (MyVisualizerOutput.ElementCube3D)_element;

                    switch (cube3D.Definition)
                    {
                        // The centre is not measured here. Row 0 has no case, rows 1 to 3 are
                        // SizeX, SizeY and SizeZ, and row 4 is the Z angle.
                        case Types.ElementDefinitionMethod.edm_Cube_CenterFeat:
                            switch (RowIndex)
                            {
                                // Row 1 writes the X size. For example, ID 25 picked here while
                                // the field holds 3 stores 25 and marks the element changed.
                                case 1:
                                    if (cube3D.DataSource_SizeXMeasID != meas.ID)
                                    {
                                        cube3D.DataSource_SizeXMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 2:
                                    if (cube3D.DataSource_SizeYMeasID != meas.ID)
                                    {
                                        cube3D.DataSource_SizeYMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 3:
                                    if (cube3D.DataSource_SizeZMeasID != meas.ID)
                                    {
                                        cube3D.DataSource_SizeZMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                // Row 4 holds the Z angle source and is the last row handled when
                                // the centre is not measured.
                                case 4:
                                    if (cube3D.DataSource_AngleZMeasID != meas.ID)
                                    {
                                        cube3D.DataSource_AngleZMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;
                        // The centre is measured here as well. Rows 0 to 2 are centre X, Y, Z,
                        // rows 3 to 5 are the sizes, and row 6 is the Z angle.
                        case Types.ElementDefinitionMethod.edm_Cube_CenterMeas:
                            switch (RowIndex)
                            {
                                case 0:
                                    if (cube3D.DataSource_CenterPointXMeasID != meas.ID)
                                    {
                                        cube3D.DataSource_CenterPointXMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 1:
                                    if (cube3D.DataSource_CenterPointYMeasID != meas.ID)
                                    {
                                        cube3D.DataSource_CenterPointYMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 2:
                                    if (cube3D.DataSource_CenterPointZMeasID != meas.ID)
                                    {
                                        cube3D.DataSource_CenterPointZMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                // Row 3 writes SizeX, the same field that is at row 1 in
                                // `edm_Cube_CenterFeat`.
                                case 3:
                                    if (cube3D.DataSource_SizeXMeasID != meas.ID)
                                    {
                                        cube3D.DataSource_SizeXMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 4:
                                    if (cube3D.DataSource_SizeYMeasID != meas.ID)
                                    {
                                        cube3D.DataSource_SizeYMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 5:
                                    if (cube3D.DataSource_SizeZMeasID != meas.ID)
                                    {
                                        cube3D.DataSource_SizeZMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                // Row 6 writes the Z angle, three rows further down than in the
                                // other cube definition.
                                case 6:
                                    if (cube3D.DataSource_AngleZMeasID != meas.ID)
                                    {
                                        cube3D.DataSource_AngleZMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;
                        // Any other cube definition accepts no row.
                        default:
                            break;
                    }


                    break;
                // A 3D cylinder has six handled definitions. Four are built from a base and a tip
                // point, and two from a centre and an axis. The radius is measured in all six, and
                // the height only in the axis-based ones.
                case Types.ElementType.elem_Cylinder3D:
                    // The cast requires an `ElementCylinder3D` whenever `Type` is
                    // `elem_Cylinder3D`.
                    MyVisualizerOutput.ElementCylinder3D cylinder3D = (MyVisualizerOutput.ElementCylinder3D)_element;

                    switch (cylinder3D.Definition)
                    {
                        // Neither point is measured here. Rows 0 and 1 have no case, and row 2 is
                        // the only row written, the radius.
                        case Types.ElementDefinitionMethod.edm_Cylinder_BaseFeatTipFeat:
                            switch (RowIndex)
                            {
                                // Row 2 writes the radius source. For example, choosing ID 13
                                // while it holds 0 stores 13 and shows "13" in row 2.
                                case 2:
                                    if (cylinder3D.DataSource_RadiusMeasID != meas.ID)
                                    {
                                        cylinder3D.DataSource_RadiusMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;
                        // Only the tip is measured here. Row 0 has no case, rows 1 to 3 are tip X,
                        // Y and Z, and row 4 is the radius.
                        case Types.ElementDefinitionMethod.edm_Cylinder_BaseFeatTipMeas:
                            switch (RowIndex)
                            {
                                case 1:
                                    if (cylinder3D.DataSource_TipPointXMeasID != meas.ID)
                                    {
                                        cylinder3D.DataSource_TipPointXMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 2:
                                    if (cylinder3D.DataSource_TipPointYMeasID != meas.ID)
                                    {
                                        cylinder3D.DataSource_TipPointYMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 3:
                                    if (cylinder3D.DataSource_TipPointZMeasID != meas.ID)
                                    {
                                        cylinder3D.DataSource_TipPointZMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                // Row 4 writes the radius, after the three tip rows.
                                case 4:
                                    if (cylinder3D.DataSource_RadiusMeasID != meas.ID)
                                    {
                                        cylinder3D.DataSource_RadiusMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;
                        // Only the base is measured here. Rows 0 to 2 are base X, Y and Z, row 3
                        // has no case, and row 4 is the radius.
                        case Types.ElementDefinitionMethod.edm_Cylinder_BaseMeasTipFeat:
                            switch (RowIndex)
                            {
                                case 0:
                                    if (cylinder3D.DataSource_BasePointXMeasID != meas.ID)
                                    {
                                        cylinder3D.DataSource_BasePointXMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 1:
                                    if (cylinder3D.DataSource_BasePointYMeasID != meas.ID)
                                    {
                                        cylinder3D.DataSource_BasePointYMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 2:
                                    if (cylinder3D.DataSource_BasePointZMeasID != meas.ID)
                                    {
                                        cylinder3D.DataSource_BasePointZMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                // Row 3 is skipped, so the radius sits at row 4. For example,
                                // RowIndex 3 with any ID does nothing, while RowIndex 4 with ID 8
                                // writes the radius.
                                case 4:
                                    if (cylinder3D.DataSource_RadiusMeasID != meas.ID)
                                    {
                                        cylinder3D.DataSource_RadiusMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;
                        // Both base and tip are measured here. Rows 0 to 2 are the base, rows 3 to
                        // 5 are the tip, and row 6 is the radius.
                        case Types.ElementDefinitionMethod.edm_Cylinder_BaseMeasTipMeas:
                            switch (RowIndex)
                            {
                                case 0:
                                    if (cylinder3D.DataSource_BasePointXMeasID != meas.ID)
                                    {
                                        cylinder3D.DataSource_BasePointXMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 1:
                                    if (cylinder3D.DataSource_BasePointYMeasID != meas.ID)
                                    {
                                        cylinder3D.DataSource_BasePointYMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 2:
                                    if (cylinder3D.DataSource_BasePointZMeasID != meas.ID)
                                    {
                                        cylinder3D.DataSource_BasePointZMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                // Row 3 starts the tip point and writes tip X, which sits at row 1
                                // when the base is not measured.
                                case 3:
                                    if (cylinder3D.DataSource_TipPointXMeasID != meas.ID)
                                    {
                                        cylinder3D.DataSource_TipPointXMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 4:
                                    if (cylinder3D.DataSource_TipPointYMeasID != meas.ID)
                                    {
                                        cylinder3D.DataSource_TipPointYMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 5:
                                    if (cylinder3D.DataSource_TipPointZMeasID != meas.ID)
                                    {
                                        cylinder3D.DataSource_TipPointZMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                // Row 6 writes the radius. It is the last row handled for a
                                // cylinder measured at both ends.
                                case 6:
                                    if (cylinder3D.DataSource_RadiusMeasID != meas.ID)
                                    {
                                        cylinder3D.DataSource_RadiusMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;
                        // The centre is not measured here. Row 0 has no case, rows 1 to 3 are the
                        // axis direction's X, Y and Z, row 4 is the radius, and row 5 is the
                        // height.
                        case Types.ElementDefinitionMethod.edm_Cylinder_CenterFeatAxisMeas:
                            switch (RowIndex)
                            {
                                // Row 1 writes the X part of the axis. For example, ID 6 picked
                                // here while the field holds 2 stores 6.
                                case 1:
                                    if (cylinder3D.DataSource_AxisDirectionXMeasID != meas.ID)
                                    {
                                        cylinder3D.DataSource_AxisDirectionXMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 2:
                                    if (cylinder3D.DataSource_AxisDirectionYMeasID != meas.ID)
                                    {
                                        cylinder3D.DataSource_AxisDirectionYMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 3:
                                    if (cylinder3D.DataSource_AxisDirectionZMeasID != meas.ID)
                                    {
                                        cylinder3D.DataSource_AxisDirectionZMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 4:
                                    if (cylinder3D.DataSource_RadiusMeasID != meas.ID)
                                    {
                                        cylinder3D.DataSource_RadiusMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                // Row 5 writes the height source, which only the two axis-based
                                // definitions use.
                                case 5:
                                    if (cylinder3D.DataSource_HeightMeasID != meas.ID)
                                    {
                                        cylinder3D.DataSource_HeightMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;
                        // The centre is measured here as well. Rows 0 to 2 are centre X, Y, Z,
                        // rows 3 to 5 are axis X, Y, Z, row 6 is the radius, and row 7 is the
                        // height.
                        case Types.ElementDefinitionMethod.edm_Cylinder_CenterMeasAxisMeas:
                            switch (RowIndex)
                            {
                                case 0:
                                    if (cylinder3D.DataSource_CenterPointXMeasID != meas.ID)
                                    {
                                        cylinder3D.DataSource_CenterPointXMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 1:
                                    if (cylinder3D.DataSource_CenterPointYMeasID != meas.ID)
                                    {
                                        cylinder3D.DataSource_CenterPointYMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 2:
                                    if (cylinder3D.DataSource_CenterPointZMeasID != meas.ID)
                                    {
                                        cylinder3D.DataSource_CenterPointZMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                // Row 3 begins the axis direction, two rows later than in
                                // `edm_Cylinder_CenterFeatAxisMeas`, because the unhandled row 0
                                // there is replaced here by three centre rows.
                                case 3:
                                    if (cylinder3D.DataSource_AxisDirectionXMeasID != meas.ID)
                                    {
                                        cylinder3D.DataSource_AxisDirectionXMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 4:
                                    if (cylinder3D.DataSource_AxisDirectionYMeasID != meas.ID)
                                    {
                                        cylinder3D.DataSource_AxisDirectionYMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 5:
                                    if (cylinder3D.DataSource_AxisDirectionZMeasID != meas.ID)
                                    {
                                        cylinder3D.DataSource_AxisDirectionZMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                // Row 6 writes the radius, which sits at row 4 when the centre is
                                // not measured.
                                case 6:
                                    if (cylinder3D.DataSource_RadiusMeasID != meas.ID)
                                    {
                                        cylinder3D.DataSource_RadiusMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                // Row 7 writes the height and is the last row handled for a
                                // cylinder.
                                case 7:
                                    if (cylinder3D.DataSource_HeightMeasID != meas.ID)
                                    {
                                        cylinder3D.DataSource_HeightMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;
                        // Any other cylinder definition accepts no row.
                        default:
                            break;
                    }
                    break;
                // A 2D point keeps only an X and a Z source and has no Y field. Its rows are
                // therefore two long instead of three.
                case Types.ElementType.elem_Point2D:
                    // The cast requires an `ElementPoint2D` whenever `Type` is `elem_Point2D`.
                    MyVisualizerOutput.ElementPoint2D point2D = (MyVisualizerOutput.ElementPoint2D)_element;

                    switch (point2D.Definition)
                    {
                        // The same `edm_Point_Meas` value used by the 3D point is handled here,
                        // but it maps only two rows.
                        case Types.ElementDefinitionMethod.edm_Point_Meas:
                            switch (RowIndex)
                            {
                                case 0:
                                    if (point2D.DataSource_XMeasID != meas.ID)
                                    {
                                        point2D.DataSource_XMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                // Row 1 writes the Z source, not a Y source. For example, ID 10
                                // picked at row 1 goes into `DataSource_ZMeasID`.
                                case 1:
                                    if (point2D.DataSource_ZMeasID != meas.ID)
                                    {
                                        point2D.DataSource_ZMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;
                        // Any other 2D point definition leaves the element untouched.
                        default:
                            break;
                    }
                    break;
                // A 2D line has nine handled definitions: two-point forms, point-and-direction
                // forms, slope forms, angle forms, and an offset-and-angle form. Every coordinate
                // pair is X then Z, with no Y.
                case Types.ElementType.elem_Line2D:
                    // The cast requires an `ElementLine2D` whenever `Type` is `elem_Line2D`.
                    MyVisualizerOutput.ElementLine2D line2D = (MyVisualizerOutput.ElementLine2D)_element;

                    switch (line2D.Definition)
                    {
                        // Only point 2 is measured here. Row 0 has no case, row 1 is Point2 X, and
                        // row 2 is Point2 Z.
                        case Types.ElementDefinitionMethod.edm_Line2D_P1FeatP2Meas:
                            switch (RowIndex)
                            {
                                // Row 1 writes Point2 X. For example, ID 5 picked here while the
                                // field holds 1 stores 5 and shows "5".
                                case 1:
                                    if (line2D.DataSource_Point2XMeasID != meas.ID)
                                    {
                                        line2D.DataSource_Point2XMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 2:
                                    if (line2D.DataSource_Point2ZMeasID != meas.ID)
                                    {
                                        line2D.DataSource_Point2ZMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;
                        // Only point 1 is measured here. Row 0 is Point1 X and row 1 is Point1 Z,
                        // and row 2 or later does nothing.
                        case Types.ElementDefinitionMethod.edm_Line2D_P1MeasP2Feat:
                            switch (RowIndex)
                            {
                                case 0:
                                    if (line2D.DataSource_Point1XMeasID != meas.ID)
                                    {
                                        line2D.DataSource_Point1XMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 1:
                                    if (line2D.DataSource_Point1ZMeasID != meas.ID)
                                    {
                                        line2D.DataSource_Point1ZMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;
                        // Both points are measured here. Rows 0 and 1 are Point1 X and Z, and rows
                        // 2 and 3 are Point2 X and Z.
                        case Types.ElementDefinitionMethod.edm_Line2D_P1MeasP2Meas:
                            switch (RowIndex)
                            {
                                case 0:
                                    if (line2D.DataSource_Point1XMeasID != meas.ID)
                                    {
                                        line2D.DataSource_Point1XMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 1:
                                    if (line2D.DataSource_Point1ZMeasID != meas.ID)
                                    {
                                        line2D.DataSource_Point1ZMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                // Row 2 starts point 2. Here that takes two rows per point, where
                                // the 3D line needs three.
                                case 2:
                                    if (line2D.DataSource_Point2XMeasID != meas.ID)
                                    {
                                        line2D.DataSource_Point2XMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 3:
                                    if (line2D.DataSource_Point2ZMeasID != meas.ID)
                                    {
                                        line2D.DataSource_Point2ZMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;
                        // Only the direction is measured here. Row 0 has no case, row 1 is
                        // direction X, and row 2 is direction Z.
                        case Types.ElementDefinitionMethod.edm_Line2D_P1FeatDirMeas:
                            switch (RowIndex)
                            {
                                case 1:
                                    if (line2D.DataSource_DirectionXMeasID != meas.ID)
                                    {
                                        line2D.DataSource_DirectionXMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 2:
                                    if (line2D.DataSource_DirectionZMeasID != meas.ID)
                                    {
                                        line2D.DataSource_DirectionZMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;
                        // Point 1 and the direction are both measured here. Rows 0 and 1 are
                        // Point1 X and Z, and rows 2 and 3 are direction X and Z.
                        case Types.ElementDefinitionMethod.edm_Line2D_P1MeasDirMeas:
                            switch (RowIndex)
                            {
                                case 0:
                                    if (line2D.DataSource_Point1XMeasID != meas.ID)
                                    {
                                        line2D.DataSource_Point1XMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 1:
                                    if (line2D.DataSource_Point1ZMeasID != meas.ID)
                                    {
                                        line2D.DataSource_Point1ZMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                // Row 2 moves from the point to the direction and writes
                                // `DataSource_DirectionXMeasID`, which is at row 1 under
                                // `P1FeatDirMeas`.
                                case 2:
                                    if (line2D.DataSource_DirectionXMeasID != meas.ID)
                                    {
                                        line2D.DataSource_DirectionXMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 3:
                                    if (line2D.DataSource_DirectionZMeasID != meas.ID)
                                    {
                                        line2D.DataSource_DirectionZMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;
                        // Only the slope is measured here. Row 0 has no case, and row 1 is the
                        // only row written.
                        case Types.ElementDefinitionMethod.edm_Line2D_P1FeatSlope:
                            switch (RowIndex)
                            {
                                // Row 1 writes the slope source. For example, ID 18 picked here
                                // while the slope holds 4 stores 18.
                                case 1:
                                    if (line2D.DataSource_SlopeMeasID != meas.ID)
                                    {
                                        line2D.DataSource_SlopeMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;
                        // Point 1 and the slope are measured here. Rows 0 and 1 are Point1 X and
                        // Z, and row 2 is the slope.
                        case Types.ElementDefinitionMethod.edm_Line2D_P1MeasSlope:
                            switch (RowIndex)
                            {
                                case 0:
                                    if (line2D.DataSource_Point1XMeasID != meas.ID)
                                    {
                                        line2D.DataSource_Point1XMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 1:
                                    if (line2D.DataSource_Point1ZMeasID != meas.ID)
                                    {
                                        line2D.DataSource_Point1ZMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                // Row 2 writes the slope, one row further down than in
                                // `P1FeatSlope` because point 1 takes two rows here.
                                case 2:
                                    if (line2D.DataSource_SlopeMeasID != meas.ID)
                                    {
                                        line2D.DataSource_SlopeMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;
                        // Only the angle is measured here. Row 0 has no case, and row 1 is the
                        // angle.
                        case Types.ElementDefinitionMethod.edm_Line2D_P1FeatAngle:
                            switch (RowIndex)
                            {
                                case 1:
                                    if (line2D.DataSource_AngleMeasID != meas.ID)
                                    {
                                        line2D.DataSource_AngleMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;
                        // Point 1 and the angle are measured here. Rows 0 and 1 are Point1 X and
                        // Z, and row 2 is the angle.
                        case Types.ElementDefinitionMethod.edm_Line2D_P1MeasAngle:
                            switch (RowIndex)
                            {
                                case 0:
                                    if (line2D.DataSource_Point1XMeasID != meas.ID)
                                    {
                                        line2D.DataSource_Point1XMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 1:
                                    if (line2D.DataSource_Point1ZMeasID != meas.ID)
                                    {
                                        line2D.DataSource_Point1ZMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                // Row 2 writes `DataSource_AngleMeasID`, which is at row 1 in both
                                // `P1FeatAngle` and `OffsetAngle`.
                                case 2:
                                    if (line2D.DataSource_AngleMeasID != meas.ID)
                                    {
                                        line2D.DataSource_AngleMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;
                        // This definition uses no point rows. Row 0 is the offset and row 1 is the
                        // angle.
                        case Types.ElementDefinitionMethod.edm_Line2D_OffsetAngle:
                            switch (RowIndex)
                            {
                                // Row 0 writes the offset source. For example, ID 7 picked here
                                // while the field holds 3 stores 7 and shows "7" in row 0.
                                case 0:
                                    if (line2D.DataSource_OffsetMeasID != meas.ID)
                                    {
                                        line2D.DataSource_OffsetMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 1:
                                    if (line2D.DataSource_AngleMeasID != meas.ID)
                                    {
                                        line2D.DataSource_AngleMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;
                        // Any other 2D line definition accepts no row.
                        default:
                            break;
                    }
                    break;
                // A 2D circle has two handled definitions. Both measure the radius, and they
                // differ only in the centre.
                case Types.ElementType.elem_Circle2D:
                    // The cast requires an `ElementCircle2D` whenever `Type` is `elem_Circle2D`.
                    MyVisualizerOutput.ElementCircle2D circle2D = (MyVisualizerOutput.ElementCircle2D)_element;

                    switch (circle2D.Definition)
                    {
                        // The centre is not measured here. Row 0 has no case, and row 1 is the
                        // radius.
                        case Types.ElementDefinitionMethod.edm_Circle2D_CenterFeat:
                            switch (RowIndex)
                            {
                                case 1:
                                    if (circle2D.DataSource_RadiusMeasID != meas.ID)
                                    {
                                        circle2D.DataSource_RadiusMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;
                        // The centre is measured here. Row 0 is centre X, row 1 is centre Z, and
                        // row 2 is the radius.
                        case Types.ElementDefinitionMethod.edm_Circle2D_CenterMeas:
                            switch (RowIndex)
                            {
                                case 0:
                                    if (circle2D.DataSource_CenterPointXMeasID != meas.ID)
                                    {
                                        circle2D.DataSource_CenterPointXMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                // Row 1 writes centre Z, because a 2D centre has no Y field.
                                case 1:
                                    if (circle2D.DataSource_CenterPointZMeasID != meas.ID)
                                    {
                                        circle2D.DataSource_CenterPointZMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                // Row 2 writes the radius, the same field that sits at row 1 in
                                // `edm_Circle2D_CenterFeat`.
                                case 2:
                                    if (circle2D.DataSource_RadiusMeasID != meas.ID)
                                    {
                                        circle2D.DataSource_RadiusMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;
                        // Any other 2D circle definition leaves the element untouched.
                        default:
                            break;
                    }
                    break;
                // A 2D rectangle has five handled definitions. Three are built from a centre and a
                // corner, and two from a centre with sizes and an angle. Each point or size pair
                // is X then Z.
                case Types.ElementType.elem_Rectangle2D:
                    // The cast requires an `ElementRectangle2D` whenever `Type` is
                    // `elem_Rectangle2D`.
                    MyVisualizerOutput.ElementRectangle2D rectangle2D = (MyVisualizerOutput.ElementRectangle2D)_element;

                    switch (rectangle2D.Definition)
                    {
                        // Only the corner is measured here. Row 0 has no case, row 1 is corner X,
                        // and row 2 is corner Z.
                        case Types.ElementDefinitionMethod.edm_Rectangle_CenterFeatCornerMeas:
                            switch (RowIndex)
                            {
                                case 1:
                                    if (rectangle2D.DataSource_CornerPointXMeasID != meas.ID)
                                    {
                                        rectangle2D.DataSource_CornerPointXMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 2:
                                    if (rectangle2D.DataSource_CornerPointZMeasID != meas.ID)
                                    {
                                        rectangle2D.DataSource_CornerPointZMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;
                        // Only the centre is measured here. Rows 0 and 1 are centre X and Z, and
                        // any later row changes nothing.
                        case Types.ElementDefinitionMethod.edm_Rectangle_CenterMeasCornerFeat:
                            switch (RowIndex)
                            {
                                case 0:
                                    if (rectangle2D.DataSource_CenterPointXMeasID != meas.ID)
                                    {
                                        rectangle2D.DataSource_CenterPointXMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 1:
                                    if (rectangle2D.DataSource_CenterPointZMeasID != meas.ID)
                                    {
                                        rectangle2D.DataSource_CenterPointZMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;
                        // Centre and corner are both measured here. Rows 0 and 1 are the centre,
                        // and rows 2 and 3 are the corner.
                        case Types.ElementDefinitionMethod.edm_Rectangle_CenterMeasCornerMeas:
                            switch (RowIndex)
                            {
                                case 0:
                                    if (rectangle2D.DataSource_CenterPointXMeasID != meas.ID)
                                    {
                                        rectangle2D.DataSource_CenterPointXMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 1:
                                    if (rectangle2D.DataSource_CenterPointZMeasID != meas.ID)
                                    {
                                        rectangle2D.DataSource_CenterPointZMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                // Row 2 writes corner X, which sits at row 1 when the centre is
                                // not measured.
                                case 2:
                                    if (rectangle2D.DataSource_CornerPointXMeasID != meas.ID)
                                    {
                                        rectangle2D.DataSource_CornerPointXMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 3:
                                    if (rectangle2D.DataSource_CornerPointZMeasID != meas.ID)
                                    {
                                        rectangle2D.DataSource_CornerPointZMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;
                        // The centre is not measured here. Row 0 has no case, rows 1 and 2 are
                        // SizeX and SizeZ, and row 3 is the angle.
                        case Types.ElementDefinitionMethod.edm_Rectangle_CenterFeatWH:
                            switch (RowIndex)
                            {
                                case 1:
                                    if (rectangle2D.DataSource_SizeXMeasID != meas.ID)
                                    {
                                        rectangle2D.DataSource_SizeXMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 2:
                                    if (rectangle2D.DataSource_SizeZMeasID != meas.ID)
                                    {
                                        rectangle2D.DataSource_SizeZMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                // Row 3 writes the angle. For example, ID 22 picked here while the
                                // angle holds 5 stores 22.
                                case 3:
                                    if (rectangle2D.DataSource_AngleMeasID != meas.ID)
                                    {
                                        rectangle2D.DataSource_AngleMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;
                        // The centre is measured here as well. Rows 0 and 1 are the centre, rows 2
                        // and 3 are the sizes, and row 4 is the angle.
                        case Types.ElementDefinitionMethod.edm_Rectangle_CenterMeasWH:
                            switch (RowIndex)
                            {
                                case 0:
                                    if (rectangle2D.DataSource_CenterPointXMeasID != meas.ID)
                                    {
                                        rectangle2D.DataSource_CenterPointXMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 1:
                                    if (rectangle2D.DataSource_CenterPointZMeasID != meas.ID)
                                    {
                                        rectangle2D.DataSource_CenterPointZMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 2:
                                    if (rectangle2D.DataSource_SizeXMeasID != meas.ID)
                                    {
                                        rectangle2D.DataSource_SizeXMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                case 3:
                                    if (rectangle2D.DataSource_SizeZMeasID != meas.ID)
                                    {
                                        rectangle2D.DataSource_SizeZMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                // Row 4 writes the angle and is the last row handled for a
                                // rectangle.
                                case 4:
                                    if (rectangle2D.DataSource_AngleMeasID != meas.ID)
                                    {
                                        rectangle2D.DataSource_AngleMeasID = meas.ID;
                                        dataGridViewTable.Rows[RowIndex].Cells[1].Value = meas.ID.ToString();
                                        _changed = true;
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;
                        // Any other rectangle definition accepts no row.
                        default:
                            break;
                    }
                    break;
                // An element type without a case here, such as a 2D kind not listed, falls through
                // to this default and no field is written. The event below can still fire if
                // `_changed` was already true on entry.
                default:
                    break;
            }


            //raise changed event if changes had been made
            if (_changed)
            {
                // Subscribers receive this control as the argument, so they can tell which
                // configuration element was edited. The null-conditional call skips the invocation
                // when nobody has subscribed. The event fires only after the field and the grid
                // cell have both been written, so a handler sees them in agreement.
                changedElement_EventHandler?.Invoke(this);
            }
        }
        #endregion
    }
}
