/*
 * Binds a value picked in the panel's grid to one data-source slot of the element being edited.
 * The value is a feature, tool data or raw data, and each kind has its own setter. Each setter
 * switches on the element's Type, casts _element to the matching element class, then switches on
 * its Definition and the grid row to find the slot that row stands for, if any. When a slot takes
 * the value, the element field and column 1 of that row change together and the shared _changed
 * flag is set. At the end of each setter, a set _changed flag raises changedElement_EventHandler
 * with the panel as argument.
 */
using GoHMI.MyVisualizerOutput;
using System;
using System.Windows.Forms;

namespace GoHMI {
    public partial class GraphicalOutputConfigGUISingleElement : UserControl {
        /// <summary>
        /// Copies a feature picked for one grid row into the data-source slot that row stands for
        /// on the current element. Only the element type, definition method and row index pairs
        /// listed below take a feature. Any other pair, or a feature whose DataType does not fit
        /// the slot, leaves the element and the grid as they were. A slot is written only when the
        /// ID differs, so picking the feature that is already bound sets nothing.
        /// </summary>
        void SetNewFeatureID(int RowIndex, MyJobData.Feature feat) {
            // Each case casts _element to the class named by its Type, so Type must agree with the
            // concrete class; if they disagree, the cast throws InvalidCastException.
            switch (this._element.Type) {
                // Point3D has one feature slot, and only under edm_Point_Feat. Any other Point3D
                // definition reaches the inner switch with no matching case, so the pick has no
                // effect.
                case Types.ElementType.elem_Point3D:
                    GoHMI.MyVisualizerOutput.ElementPoint3D elementPoint3D =
                        (GoHMI.MyVisualizerOutput.ElementPoint3D)(this._element);
                    // A definition with no case here has no feature row, so a feature picked for
                    // it changes nothing.
                    switch (elementPoint3D.Definition) {
                        // Example: RowIndex 0 and a feature with DataType 0 whose ID differs from
                        // the bound one. The slot takes the new ID, the row 0 cell shows that ID's
                        // ToString text, _changed is set and the event below fires. The same
                        // feature picked on row 1 passes no case and leaves everything as it was.
                        case Types.ElementDefinitionMethod.edm_Point_Feat:
                            if (RowIndex == 0) {
                                // A point slot accepts only a feature with DataType 0. Every point
                                // slot in this method makes the same check.
                                if (feat.DataType == 0
                                    && elementPoint3D.DataSource_PointFeatureID != feat.ID) {
                                    elementPoint3D.DataSource_PointFeatureID = feat.ID;
                                    // Column 1 shows the bound ID as text. It is updated together
                                    // with the element so the grid and the element stay in step.
                                    this.dataGridViewTable.Rows[RowIndex].Cells[1].Value = feat.ID.ToString();
                                    // Setting this flag is what triggers the change event at the
                                    // end of the method.
                                    this._changed = true;
                                }
                            }
                            break;
                    }
                    // This break leaves the Type switch, so control goes straight to the event
                    // check at the end of the method.
                    break;
                // In Line3D the row that feeds a point depends on the definition. For example,
                // Point2 is fed by row 1 under edm_Line3D_P1FeatP2Feat but by row 3 under
                // edm_Line3D_P1MeasP2Feat.
                case Types.ElementType.elem_Line3D:
                    GoHMI.MyVisualizerOutput.ElementLine3D elementLine3D =
                        (GoHMI.MyVisualizerOutput.ElementLine3D)(this._element);
                    switch (elementLine3D.Definition) {
                        // Only this Line3D definition takes a DataType 1 feature. Every other
                        // Line3D definition below takes DataType 0 features for its points.
                        case Types.ElementDefinitionMethod.edm_Line3D_Feature:
                            if (RowIndex == 0) {
                                // A line slot accepts only a feature with DataType 1.
                                if (feat.DataType == 1
                                    && elementLine3D.DataSource_LineFeatureID != feat.ID) {
                                    // Only the line slot is written. Point slots used by other
                                    // definitions are not cleared, so any IDs left in them from an
                                    // earlier definition stay on the element.
                                    elementLine3D.DataSource_LineFeatureID = feat.ID;
                                    this.dataGridViewTable.Rows[RowIndex].Cells[1].Value = feat.ID.ToString();
                                    this._changed = true;
                                }
                            }
                            break;
                        case Types.ElementDefinitionMethod.edm_Line3D_P1FeatP2Feat:
                            // Row 0 feeds Point1 and row 1 feeds Point2. Any other row is ignored.
                            switch (RowIndex) {
                                // Example: a DataType 0 feature on row 0 writes Point1 only.
                                // Point2 keeps its ID, so binding both points takes two separate
                                // calls, one per row.
                                case 0:
                                    if (feat.DataType == 0
                                    && elementLine3D.DataSource_Point1FeatureID != feat.ID) {
                                        elementLine3D.DataSource_Point1FeatureID = feat.ID;
                                        this.dataGridViewTable.Rows[RowIndex].Cells[1].Value = feat.ID.ToString();
                                        this._changed = true;
                                    }
                                    break;
                                // Row 1 compares the feature with Point2's current ID, not
                                // Point1's. The same feature can therefore be bound to both
                                // points, since nothing here compares the two slots.
                                case 1:
                                    if (feat.DataType == 0
                                    && elementLine3D.DataSource_Point2FeatureID != feat.ID) {
                                        elementLine3D.DataSource_Point2FeatureID = feat.ID;
                                        this.dataGridViewTable.Rows[RowIndex].Cells[1].Value = feat.ID.ToString();
                                        this._changed = true;
                                    }
                                    break;
                            }
                            break;
                        // Only Point1 takes a feature under this definition, from row 0. Point2
                        // has no feature case, so a feature picked on any other row changes
                        // nothing.
                        case Types.ElementDefinitionMethod.edm_Line3D_P1FeatP2Meas:
                            if (RowIndex == 0) {
                                if (feat.DataType == 0
                                    && elementLine3D.DataSource_Point1FeatureID != feat.ID) {
                                    elementLine3D.DataSource_Point1FeatureID = feat.ID;
                                    this.dataGridViewTable.Rows[RowIndex].Cells[1].Value = feat.ID.ToString();
                                    this._changed = true;
                                }
                            }
                            break;
                        case Types.ElementDefinitionMethod.edm_Line3D_P1MeasP2Feat:
                            // In this definition only row 3 takes a feature, and it feeds Point2.
                            // Rows before it are not handled here.
                            if (RowIndex == 3) {
                                // A feature with DataType 1 picked on row 3 fails this check, so
                                // Point2, the cell and _changed all stay as they were.
                                if (feat.DataType == 0
                                    && elementLine3D.DataSource_Point2FeatureID != feat.ID) {
                                    elementLine3D.DataSource_Point2FeatureID = feat.ID;
                                    this.dataGridViewTable.Rows[RowIndex].Cells[1].Value = feat.ID.ToString();
                                    this._changed = true;
                                }
                            }
                            break;
                        // As with edm_Line3D_P1FeatP2Meas, only row 0 takes a feature here, and it
                        // feeds Point1.
                        case Types.ElementDefinitionMethod.edm_Line3D_P1FeatDirMeas:
                            if (RowIndex == 0) {
                                if (feat.DataType == 0
                                    && elementLine3D.DataSource_Point1FeatureID != feat.ID) {
                                    elementLine3D.DataSource_Point1FeatureID = feat.ID;
                                    this.dataGridViewTable.Rows[RowIndex].Cells[1].Value = feat.ID.ToString();
                                    this._changed = true;
                                }
                            }
                            break;
                    }
                    break;
                // Circle3D takes features under two definitions, each on row 0. The two fill
                // different slots and expect different DataType codes.
                case Types.ElementType.elem_Circle3D:
                    GoHMI.MyVisualizerOutput.ElementCircle3D elementCircle3D =
                        (GoHMI.MyVisualizerOutput.ElementCircle3D)(this._element);
                    switch (elementCircle3D.Definition) {
                        // Under this definition a DataType 0 feature on row 0 fails the check and
                        // is ignored, though the same pick would bind under
                        // edm_Circle3D_CenterFeatNormalMeas.
                        case Types.ElementDefinitionMethod.edm_Circle3D_Feature:
                            if (RowIndex == 0) {
                                // A circle slot accepts only a feature with DataType 2.
                                if (feat.DataType == 2
                                    && elementCircle3D.DataSource_CircleFeatureID != feat.ID) {
                                    elementCircle3D.DataSource_CircleFeatureID = feat.ID;
                                    this.dataGridViewTable.Rows[RowIndex].Cells[1].Value = feat.ID.ToString();
                                    this._changed = true;
                                }
                            }
                            break;
                        case Types.ElementDefinitionMethod.edm_Circle3D_CenterFeatNormalMeas:
                            if (RowIndex == 0) {
                                // In this definition the same circle element takes a point feature
                                // as its centre instead of a circle feature.
                                if (feat.DataType == 0
                                    && elementCircle3D.DataSource_CenterPointFeatureID != feat.ID) {
                                    elementCircle3D.DataSource_CenterPointFeatureID = feat.ID;
                                    this.dataGridViewTable.Rows[RowIndex].Cells[1].Value = feat.ID.ToString();
                                    this._changed = true;
                                }
                            }
                            break;
                    }
                    break;
                // Plane3D has the most definitions. Wherever Point1 takes a feature it is on row
                // 0. Point2 is on row 1 or row 3, and Point3 is on row 2, 4 or 6, depending on the
                // definition.
                case Types.ElementType.elem_Plane3D:
                    GoHMI.MyVisualizerOutput.ElementPlane3D elementPlane3D =
                        (GoHMI.MyVisualizerOutput.ElementPlane3D)(this._element);
                    switch (elementPlane3D.Definition) {
                        // This is the only definition in the method whose slot takes a DataType 3
                        // feature.
                        case Types.ElementDefinitionMethod.edm_Plane_Feature:
                            if (RowIndex == 0) {
                                // A plane slot accepts only a feature with DataType 3.
                                if (feat.DataType == 3
                                    && elementPlane3D.DataSource_PlaneFeatureID != feat.ID) {
                                    elementPlane3D.DataSource_PlaneFeatureID = feat.ID;
                                    this.dataGridViewTable.Rows[RowIndex].Cells[1].Value = feat.ID.ToString();
                                    this._changed = true;
                                }
                            }
                            break;
                        // Only row 0 takes a feature here, and it feeds Point1. This definition
                        // has no other feature slot.
                        case Types.ElementDefinitionMethod.edm_Plane_P1FeatNormalMeas:
                            if (RowIndex == 0) {
                                if (feat.DataType == 0
                                    && elementPlane3D.DataSource_Point1FeatureID != feat.ID) {
                                    elementPlane3D.DataSource_Point1FeatureID = feat.ID;
                                    this.dataGridViewTable.Rows[RowIndex].Cells[1].Value = feat.ID.ToString();
                                    this._changed = true;
                                }
                            }
                            break;
                        case Types.ElementDefinitionMethod.edm_Plane_P1FeatP2FeatP3Feat:
                            // Rows 0, 1 and 2 feed Point1, Point2 and Point3 in that order.
                            switch (RowIndex) {
                                case 0:
                                    if (feat.DataType == 0
                                    && elementPlane3D.DataSource_Point1FeatureID != feat.ID) {
                                        elementPlane3D.DataSource_Point1FeatureID = feat.ID;
                                        this.dataGridViewTable.Rows[RowIndex].Cells[1].Value = feat.ID.ToString();
                                        this._changed = true;
                                    }
                                    break;
                                case 1:
                                    if (feat.DataType == 0
                                    && elementPlane3D.DataSource_Point2FeatureID != feat.ID) {
                                        elementPlane3D.DataSource_Point2FeatureID = feat.ID;
                                        this.dataGridViewTable.Rows[RowIndex].Cells[1].Value = feat.ID.ToString();
                                        this._changed = true;
                                    }
                                    break;
                                // Row 2 feeds Point3 only under this definition. Under
                                // edm_Plane_P1FeatP2MeasP3Feat and edm_Plane_P1MeasP2FeatP3Feat
                                // the Point3 row is 4, and under edm_Plane_P1MeasP2MeasP3Feat it
                                // is 6.
                                case 2:
                                    if (feat.DataType == 0
                                    && elementPlane3D.DataSource_Point3FeatureID != feat.ID) {
                                        elementPlane3D.DataSource_Point3FeatureID = feat.ID;
                                        this.dataGridViewTable.Rows[RowIndex].Cells[1].Value = feat.ID.ToString();
                                        this._changed = true;
                                    }
                                    break;
                            }
                            break;
                        // Rows 0 and 1 feed Point1 and Point2. Point3 has no feature case here, so
                        // a feature picked on row 2 or later changes nothing.
                        case Types.ElementDefinitionMethod.edm_Plane_P1FeatP2FeatP3Meas:
                            switch (RowIndex) {
                                case 0:
                                    if (feat.DataType == 0
                                    && elementPlane3D.DataSource_Point1FeatureID != feat.ID) {
                                        elementPlane3D.DataSource_Point1FeatureID = feat.ID;
                                        this.dataGridViewTable.Rows[RowIndex].Cells[1].Value = feat.ID.ToString();
                                        this._changed = true;
                                    }
                                    break;
                                case 1:
                                    if (feat.DataType == 0
                                    && elementPlane3D.DataSource_Point2FeatureID != feat.ID) {
                                        elementPlane3D.DataSource_Point2FeatureID = feat.ID;
                                        this.dataGridViewTable.Rows[RowIndex].Cells[1].Value = feat.ID.ToString();
                                        this._changed = true;
                                    }
                                    break;
                            }
                            break;
                        case Types.ElementDefinitionMethod.edm_Plane_P1FeatP2MeasP3Feat:
                            switch (RowIndex) {
                                // Example: a DataType 0 feature on row 0 sets Point1 and the same
                                // kind of feature on row 4 sets Point3. Rows 1 to 3 have no case
                                // and fall through with no effect.
                                case 0:
                                    if (feat.DataType == 0
                                    && elementPlane3D.DataSource_Point1FeatureID != feat.ID) {
                                        elementPlane3D.DataSource_Point1FeatureID = feat.ID;
                                        this.dataGridViewTable.Rows[RowIndex].Cells[1].Value = feat.ID.ToString();
                                        this._changed = true;
                                    }
                                    break;
                                // Row 4 feeds Point3 here. No row in this definition feeds Point2.
                                case 4:
                                    if (feat.DataType == 0
                                    && elementPlane3D.DataSource_Point3FeatureID != feat.ID) {
                                        elementPlane3D.DataSource_Point3FeatureID = feat.ID;
                                        this.dataGridViewTable.Rows[RowIndex].Cells[1].Value = feat.ID.ToString();
                                        this._changed = true;
                                    }
                                    break;
                            }
                            break;
                        // Only Point1 takes a feature here, from row 0. A feature picked on any
                        // other row is ignored.
                        case Types.ElementDefinitionMethod.edm_Plane_P1FeatP2MeasP3Meas:
                            if (RowIndex == 0) {
                                if (feat.DataType == 0
                                    && elementPlane3D.DataSource_Point1FeatureID != feat.ID) {
                                    elementPlane3D.DataSource_Point1FeatureID = feat.ID;
                                    this.dataGridViewTable.Rows[RowIndex].Cells[1].Value = feat.ID.ToString();
                                    this._changed = true;
                                }
                            }
                            break;
                        case Types.ElementDefinitionMethod.edm_Plane_P1MeasP2FeatP3Feat:
                            switch (RowIndex) {
                                // Rows 3 and 4 feed Point2 and Point3. Row 0 is not bound in this
                                // definition.
                                case 3:
                                    // Row 3 writes Point2 only when the picked feature's ID
                                    // differs from the bound one, so picking it again leaves
                                    // _changed as it was.
                                    if (feat.DataType == 0
                                    && elementPlane3D.DataSource_Point2FeatureID != feat.ID) {
                                        elementPlane3D.DataSource_Point2FeatureID = feat.ID;
                                        this.dataGridViewTable.Rows[RowIndex].Cells[1].Value = feat.ID.ToString();
                                        this._changed = true;
                                    }
                                    break;
                                case 4:
                                    if (feat.DataType == 0
                                    && elementPlane3D.DataSource_Point3FeatureID != feat.ID) {
                                        elementPlane3D.DataSource_Point3FeatureID = feat.ID;
                                        this.dataGridViewTable.Rows[RowIndex].Cells[1].Value = feat.ID.ToString();
                                        this._changed = true;
                                    }
                                    break;
                            }
                            break;
                        case Types.ElementDefinitionMethod.edm_Plane_P1MeasP2FeatP3Meas:
                            // Only row 3 takes a feature, and it feeds Point2.
                            if (RowIndex == 3) {
                                if (feat.DataType == 0
                                    && elementPlane3D.DataSource_Point2FeatureID != feat.ID) {
                                    elementPlane3D.DataSource_Point2FeatureID = feat.ID;
                                    this.dataGridViewTable.Rows[RowIndex].Cells[1].Value = feat.ID.ToString();
                                    this._changed = true;
                                }
                            }
                            break;
                        case Types.ElementDefinitionMethod.edm_Plane_P1MeasP2MeasP3Feat:
                            // Only row 6 takes a feature, and it feeds Point3.
                            if (RowIndex == 6) {
                                // Rows[6] needs the grid to have at least seven rows. With fewer
                                // rows the indexer throws ArgumentOutOfRangeException, but only
                                // after the slot on the element has been written.
                                if (feat.DataType == 0
                                    && elementPlane3D.DataSource_Point3FeatureID != feat.ID) {
                                    elementPlane3D.DataSource_Point3FeatureID = feat.ID;
                                    this.dataGridViewTable.Rows[RowIndex].Cells[1].Value = feat.ID.ToString();
                                    this._changed = true;
                                }
                            }
                            break;
                    }
                    break;
                // Sphere3D has one feature row under each of its two definitions, and in both it
                // is row 0. The definition decides which slot that row fills.
                case Types.ElementType.elem_Sphere3D:
                    GoHMI.MyVisualizerOutput.ElementSphere3D elementSphere3D =
                        (GoHMI.MyVisualizerOutput.ElementSphere3D)(this._element);
                    switch (elementSphere3D.Definition) {
                        case Types.ElementDefinitionMethod.edm_Sphere_Feature:
                            if (RowIndex == 0) {
                                // The sphere takes a circle feature (DataType 2) in this
                                // definition and a point feature as centre in Definition2.
                                if (feat.DataType == 2
                                    && elementSphere3D.DataSource_CircleFeatureID != feat.ID) {
                                    elementSphere3D.DataSource_CircleFeatureID = feat.ID;
                                    this.dataGridViewTable.Rows[RowIndex].Cells[1].Value = feat.ID.ToString();
                                    this._changed = true;
                                }
                            }
                            break;
                        // Row 0 of this definition takes a DataType 0 feature as the centre. A
                        // DataType 2 feature picked here is ignored, though edm_Sphere_Feature
                        // would take it.
                        case Types.ElementDefinitionMethod.edm_Sphere_CenterFeat:
                            if (RowIndex == 0) {
                                if (feat.DataType == 0
                                    && elementSphere3D.DataSource_CenterPointFeatureID != feat.ID) {
                                    elementSphere3D.DataSource_CenterPointFeatureID = feat.ID;
                                    this.dataGridViewTable.Rows[RowIndex].Cells[1].Value = feat.ID.ToString();
                                    this._changed = true;
                                }
                            }
                            break;
                    }
                    break;
                // Cube3D takes a feature only under edm_Cube_CenterFeat, from row 0. Any other
                // Cube3D definition leaves the element untouched.
                case Types.ElementType.elem_Cube3D:
                    GoHMI.MyVisualizerOutput.ElementCube3D elementCube3D =
                        (GoHMI.MyVisualizerOutput.ElementCube3D)(this._element);
                    switch (elementCube3D.Definition) {
                        case Types.ElementDefinitionMethod.edm_Cube_CenterFeat:
                            if (RowIndex == 0) {
                                if (feat.DataType == 0
                                    && elementCube3D.DataSource_CenterPointFeatureID != feat.ID) {
                                    elementCube3D.DataSource_CenterPointFeatureID = feat.ID;
                                    this.dataGridViewTable.Rows[RowIndex].Cells[1].Value = feat.ID.ToString();
                                    this._changed = true;
                                }
                            }
                            break;
                    }
                    break;
                // In Cylinder3D the base point is on row 0 wherever it takes a feature. The tip
                // point is on row 1 under edm_Cylinder_BaseFeatTipFeat and on row 3 under
                // edm_Cylinder_BaseMeasTipFeat. The centre point is on row 0 under
                // edm_Cylinder_CenterFeatAxisMeas.
                case Types.ElementType.elem_Cylinder3D:
                    GoHMI.MyVisualizerOutput.ElementCylinder3D elementCylinder3D =
                        (GoHMI.MyVisualizerOutput.ElementCylinder3D)(this._element);
                    switch (elementCylinder3D.Definition) {
                        case Types.ElementDefinitionMethod.edm_Cylinder_BaseFeatTipFeat:
                            // Row 0 feeds the base point and row 1 feeds the tip point.
                            switch (RowIndex) {
                                case 0:
                                    if (feat.DataType == 0
                                    && elementCylinder3D.DataSource_BasePointFeatureID != feat.ID) {
                                        elementCylinder3D.DataSource_BasePointFeatureID = feat.ID;
                                        this.dataGridViewTable.Rows[RowIndex].Cells[1].Value = feat.ID.ToString();
                                        this._changed = true;
                                    }
                                    break;
                                case 1:
                                    if (feat.DataType == 0
                                    && elementCylinder3D.DataSource_TipPointFeatureID != feat.ID) {
                                        elementCylinder3D.DataSource_TipPointFeatureID = feat.ID;
                                        this.dataGridViewTable.Rows[RowIndex].Cells[1].Value = feat.ID.ToString();
                                        this._changed = true;
                                    }
                                    break;
                            }
                            break;
                        // Only the base point takes a feature here, from row 0. The tip point has
                        // no feature case in this definition.
                        case Types.ElementDefinitionMethod.edm_Cylinder_BaseFeatTipMeas:
                            if (RowIndex == 0) {
                                if (feat.DataType == 0
                                    && elementCylinder3D.DataSource_BasePointFeatureID != feat.ID) {
                                    elementCylinder3D.DataSource_BasePointFeatureID = feat.ID;
                                    this.dataGridViewTable.Rows[RowIndex].Cells[1].Value = feat.ID.ToString();
                                    this._changed = true;
                                }
                            }
                            break;
                        case Types.ElementDefinitionMethod.edm_Cylinder_BaseMeasTipFeat:
                            // Only row 3 takes a feature here, and it feeds the tip point.
                            if (RowIndex == 3) {
                                if (feat.DataType == 0
                                    && elementCylinder3D.DataSource_TipPointFeatureID != feat.ID) {
                                    elementCylinder3D.DataSource_TipPointFeatureID = feat.ID;
                                    this.dataGridViewTable.Rows[RowIndex].Cells[1].Value = feat.ID.ToString();
                                    this._changed = true;
                                }
                            }
                            break;
                        // Row 0 feeds the centre slot here rather than the base slot. The same
                        // pick on row 0 therefore writes a different field than under
                        // edm_Cylinder_BaseFeatTipMeas.
                        case Types.ElementDefinitionMethod.edm_Cylinder_CenterFeatAxisMeas:
                            if (RowIndex == 0) {
                                if (feat.DataType == 0
                                    && elementCylinder3D.DataSource_CenterPointFeatureID != feat.ID) {
                                    elementCylinder3D.DataSource_CenterPointFeatureID = feat.ID;
                                    this.dataGridViewTable.Rows[RowIndex].Cells[1].Value = feat.ID.ToString();
                                    this._changed = true;
                                }
                            }
                            break;
                    }
                    break;
                // Point2D has the same shape as Point3D. It also uses edm_Point_Feat, with one
                // slot on row 0 and the same DataType 0 check.
                case Types.ElementType.elem_Point2D:
                    GoHMI.MyVisualizerOutput.ElementPoint2D elementPoint2D =
                        (GoHMI.MyVisualizerOutput.ElementPoint2D)(this._element);
                    switch (elementPoint2D.Definition) {
                        case Types.ElementDefinitionMethod.edm_Point_Feat:
                            if (RowIndex == 0) {
                                if (feat.DataType == 0
                                    && elementPoint2D.DataSource_PointFeatureID != feat.ID) {
                                    elementPoint2D.DataSource_PointFeatureID = feat.ID;
                                    this.dataGridViewTable.Rows[RowIndex].Cells[1].Value = feat.ID.ToString();
                                    this._changed = true;
                                }
                            }
                            break;
                    }
                    break;
                // Line2D has the same shape as Line3D for its feature and two-point definitions.
                // Under edm_Line2D_P1MeasP2Feat, though, Point2 sits on row 2 instead of row 3,
                // and Line2D adds edm_Line2D_P1FeatSlope and edm_Line2D_P1FeatAngle.
                case Types.ElementType.elem_Line2D:
                    GoHMI.MyVisualizerOutput.ElementLine2D elementLine2D =
                        (GoHMI.MyVisualizerOutput.ElementLine2D)(this._element);
                    switch (elementLine2D.Definition) {
                        // A 2D line slot uses the same DataType 1 check as the 3D one.
                        case Types.ElementDefinitionMethod.edm_Line2D_Feature:
                            if (RowIndex == 0) {
                                if (feat.DataType == 1
                                    && elementLine2D.DataSource_LineFeatureID != feat.ID) {
                                    elementLine2D.DataSource_LineFeatureID = feat.ID;
                                    this.dataGridViewTable.Rows[RowIndex].Cells[1].Value = feat.ID.ToString();
                                    this._changed = true;
                                }
                            }
                            break;
                        // Row 0 feeds Point1 and row 1 feeds Point2, as under
                        // edm_Line3D_P1FeatP2Feat. Any other row is ignored.
                        case Types.ElementDefinitionMethod.edm_Line2D_P1FeatP2Feat:
                            switch (RowIndex) {
                                case 0:
                                    if (feat.DataType == 0
                                    && elementLine2D.DataSource_Point1FeatureID != feat.ID) {
                                        elementLine2D.DataSource_Point1FeatureID = feat.ID;
                                        this.dataGridViewTable.Rows[RowIndex].Cells[1].Value = feat.ID.ToString();
                                        this._changed = true;
                                    }
                                    break;
                                case 1:
                                    if (feat.DataType == 0
                                    && elementLine2D.DataSource_Point2FeatureID != feat.ID) {
                                        elementLine2D.DataSource_Point2FeatureID = feat.ID;
                                        this.dataGridViewTable.Rows[RowIndex].Cells[1].Value = feat.ID.ToString();
                                        this._changed = true;
                                    }
                                    break;
                            }
                            break;
                        // Only Point1 takes a feature here, from row 0.
                        case Types.ElementDefinitionMethod.edm_Line2D_P1FeatP2Meas:
                            if (RowIndex == 0) {
                                if (feat.DataType == 0
                                    && elementLine2D.DataSource_Point1FeatureID != feat.ID) {
                                    elementLine2D.DataSource_Point1FeatureID = feat.ID;
                                    this.dataGridViewTable.Rows[RowIndex].Cells[1].Value = feat.ID.ToString();
                                    this._changed = true;
                                }
                            }
                            break;
                        case Types.ElementDefinitionMethod.edm_Line2D_P1MeasP2Feat:
                            // Only row 2 takes a feature here, and it feeds Point2.
                            if (RowIndex == 2) {
                                if (feat.DataType == 0
                                    && elementLine2D.DataSource_Point2FeatureID != feat.ID) {
                                    elementLine2D.DataSource_Point2FeatureID = feat.ID;
                                    this.dataGridViewTable.Rows[RowIndex].Cells[1].Value = feat.ID.ToString();
                                    this._changed = true;
                                }
                            }
                            break;
                        // In this definition and the next two, only row 0 takes a feature, and it
                        // feeds Point1.
                        case Types.ElementDefinitionMethod.edm_Line2D_P1FeatDirMeas:
                            if (RowIndex == 0) {
                                if (feat.DataType == 0
                                    && elementLine2D.DataSource_Point1FeatureID != feat.ID) {
                                    elementLine2D.DataSource_Point1FeatureID = feat.ID;
                                    this.dataGridViewTable.Rows[RowIndex].Cells[1].Value = feat.ID.ToString();
                                    this._changed = true;
                                }
                            }
                            break;
                        case Types.ElementDefinitionMethod.edm_Line2D_P1FeatSlope:
                            if (RowIndex == 0) {
                                if (feat.DataType == 0
                                    && elementLine2D.DataSource_Point1FeatureID != feat.ID) {
                                    elementLine2D.DataSource_Point1FeatureID = feat.ID;
                                    this.dataGridViewTable.Rows[RowIndex].Cells[1].Value = feat.ID.ToString();
                                    this._changed = true;
                                }
                            }
                            break;
                        case Types.ElementDefinitionMethod.edm_Line2D_P1FeatAngle:
                            if (RowIndex == 0) {
                                if (feat.DataType == 0
                                    && elementLine2D.DataSource_Point1FeatureID != feat.ID) {
                                    elementLine2D.DataSource_Point1FeatureID = feat.ID;
                                    this.dataGridViewTable.Rows[RowIndex].Cells[1].Value = feat.ID.ToString();
                                    this._changed = true;
                                }
                            }
                            break;
                    }
                    break;
                // Circle2D has the same two feature cases as Sphere3D, each on row 0. A DataType 2
                // feature goes into the circle slot under edm_Circle2D_Feature, and a DataType 0
                // feature goes into the centre slot under edm_Circle2D_CenterFeat.
                case Types.ElementType.elem_Circle2D:
                    GoHMI.MyVisualizerOutput.ElementCircle2D elementCircle2D =
                        (GoHMI.MyVisualizerOutput.ElementCircle2D)(this._element);
                    switch (elementCircle2D.Definition) {
                        case Types.ElementDefinitionMethod.edm_Circle2D_Feature:
                            if (RowIndex == 0) {
                                if (feat.DataType == 2
                                    && elementCircle2D.DataSource_CircleFeatureID != feat.ID) {
                                    elementCircle2D.DataSource_CircleFeatureID = feat.ID;
                                    this.dataGridViewTable.Rows[RowIndex].Cells[1].Value = feat.ID.ToString();
                                    this._changed = true;
                                }
                            }
                            break;
                        case Types.ElementDefinitionMethod.edm_Circle2D_CenterFeat:
                            if (RowIndex == 0) {
                                if (feat.DataType == 0
                                    && elementCircle2D.DataSource_CenterPointFeatureID != feat.ID) {
                                    elementCircle2D.DataSource_CenterPointFeatureID = feat.ID;
                                    this.dataGridViewTable.Rows[RowIndex].Cells[1].Value = feat.ID.ToString();
                                    this._changed = true;
                                }
                            }
                            break;
                    }
                    break;
                // Rectangle2D binds only DataType 0 features. Wherever the centre takes a feature
                // it is on row 0, while the corner is on row 1 or row 2 depending on the
                // definition.
                case Types.ElementType.elem_Rectangle2D:
                    GoHMI.MyVisualizerOutput.ElementRectangle2D elementRectangle2D =
                        (GoHMI.MyVisualizerOutput.ElementRectangle2D)(this._element);
                    switch (elementRectangle2D.Definition) {
                        case Types.ElementDefinitionMethod.edm_Rectangle_CenterFeatCornerFeat:
                            // Row 0 feeds the centre point and row 1 feeds the corner point.
                            switch (RowIndex) {
                                case 0:
                                    if (feat.DataType == 0
                                    && elementRectangle2D.DataSource_CenterPointFeatureID != feat.ID) {
                                        elementRectangle2D.DataSource_CenterPointFeatureID = feat.ID;
                                        this.dataGridViewTable.Rows[RowIndex].Cells[1].Value = feat.ID.ToString();
                                        this._changed = true;
                                    }
                                    break;
                                case 1:
                                    if (feat.DataType == 0
                                    && elementRectangle2D.DataSource_CornerPointFeatureID != feat.ID) {
                                        elementRectangle2D.DataSource_CornerPointFeatureID = feat.ID;
                                        this.dataGridViewTable.Rows[RowIndex].Cells[1].Value = feat.ID.ToString();
                                        this._changed = true;
                                    }
                                    break;
                            }
                            break;
                        // Only the centre takes a feature here, from row 0.
                        case Types.ElementDefinitionMethod.edm_Rectangle_CenterFeatCornerMeas:
                            if (RowIndex == 0) {
                                if (feat.DataType == 0
                                    && elementRectangle2D.DataSource_CenterPointFeatureID != feat.ID) {
                                    elementRectangle2D.DataSource_CenterPointFeatureID = feat.ID;
                                    this.dataGridViewTable.Rows[RowIndex].Cells[1].Value = feat.ID.ToString();
                                    this._changed = true;
                                }
                            }
                            break;
                        case Types.ElementDefinitionMethod.edm_Rectangle_CenterMeasCornerFeat:
                            // Only row 2 takes a feature here, and it feeds the corner point.
                            if (RowIndex == 2) {
                                if (feat.DataType == 0
                                    && elementRectangle2D.DataSource_CornerPointFeatureID != feat.ID) {
                                    elementRectangle2D.DataSource_CornerPointFeatureID = feat.ID;
                                    this.dataGridViewTable.Rows[RowIndex].Cells[1].Value = feat.ID.ToString();
                                    this._changed = true;
                                }
                            }
                            break;
                        // As with edm_Rectangle_CenterFeatCornerMeas, only row 0 takes a feature
                        // here, and it feeds the centre. The corner has no feature case.
                        case Types.ElementDefinitionMethod.edm_Rectangle_CenterFeatWH:
                            if (RowIndex == 0) {
                                if (feat.DataType == 0
                                    && elementRectangle2D.DataSource_CenterPointFeatureID != feat.ID) {
                                    elementRectangle2D.DataSource_CenterPointFeatureID = feat.ID;
                                    this.dataGridViewTable.Rows[RowIndex].Cells[1].Value = feat.ID.ToString();
                                    this._changed = true;
                                }
                            }
                            break;
                    }
                    break;
                // Surface3D and Profile2D have no feature slots. They are bound only through
                // SetNewToolDataID or SetNewRawData.
                case Types.ElementType.elem_Surface3D:
                    // A feature picked for either of these types leaves the element, the grid and
                    // _changed untouched here. The event check below still runs and fires if
                    // _changed was already set.
                    break;
                case Types.ElementType.elem_Profile2D:
                    break;
            }//switch (this._element.Type)
            // The flag is not cleared in this method. The event fires whenever the flag is set,
            // whether this call set it or an earlier one did.
            if (this._changed) {
                // This is null when nothing has subscribed. The panel passes itself so the
                // listener can read the element back from it.
                if (changedElement_EventHandler != null) {
                    // The delegate runs on the calling thread before this method returns. An
                    // exception thrown by a listener passes out through SetNewFeatureID, after the
                    // element and cell have been updated.
                    changedElement_EventHandler(this);
                }
            }
        }
        /// <summary>
        /// Binds tool data to row 0 of a Surface3D_Definition1 or Profile2D_Definition0 element. No
        /// type check is made on the tool data, so any ID is accepted. All other types, definitions
        /// and rows are ignored. As with features, the slot is written only when the ID differs.
        /// </summary>
        void SetNewToolDataID(int RowIndex, MyJobData.ToolData toolData) {
            // Only Surface3D and Profile2D take tool data. Any other Type has no case and goes
            // straight to the event check. The cast in each case throws InvalidCastException if
            // Type does not match the concrete class.
            switch (this._element.Type) {
                case Types.ElementType.elem_Surface3D:
                    GoHMI.MyVisualizerOutput.ElementSurface3D elementSurface3D =
                        (GoHMI.MyVisualizerOutput.ElementSurface3D)(this._element);
                    switch (elementSurface3D.Definition) {
                        // Example: with RowIndex 0 and tool data whose ID differs from
                        // DataSource_ToolDataID, the ID is stored, the row 0 cell shows its text
                        // and _changed is set. Under edm_Surface_RawData the same call does
                        // nothing, since that definition is bound through SetNewRawData.
                        case Types.ElementDefinitionMethod.edm_Surface_ToolData:
                            if (RowIndex == 0) {
                                // The ID is written only when it differs from the one already
                                // bound, so reselecting does not mark a change.
                                if (elementSurface3D.DataSource_ToolDataID != toolData.ID) {
                                    elementSurface3D.DataSource_ToolDataID = toolData.ID;
                                    this.dataGridViewTable.Rows[RowIndex].Cells[1].Value = toolData.ID.ToString();
                                    this._changed = true;
                                }
                            }
                            break;
                    }
                    break;
                // Profile2D follows the same rule as Surface3D: only edm_Profile_ToolData, and
                // only row 0.
                case Types.ElementType.elem_Profile2D:
                    GoHMI.MyVisualizerOutput.ElementProfile2D elementProfile2D =
                        (GoHMI.MyVisualizerOutput.ElementProfile2D)(this._element);
                    switch (elementProfile2D.Definition) {
                        case Types.ElementDefinitionMethod.edm_Profile_ToolData:
                            if (RowIndex == 0) {
                                if (elementProfile2D.DataSource_ToolDataID != toolData.ID) {
                                    elementProfile2D.DataSource_ToolDataID = toolData.ID;
                                    this.dataGridViewTable.Rows[RowIndex].Cells[1].Value = toolData.ID.ToString();
                                    this._changed = true;
                                }
                            }
                            break;
                    }
                    break;
            }//switch (this._element.Type)
            // This event step is the same in all three setters. A change to how changes are
            // reported has to be made in each of them.
            if (this._changed) {
                if (changedElement_EventHandler != null) {
                    changedElement_EventHandler(this);
                }
            }
        }
        /// <summary>
        /// Binds a raw data source to a combo-box row of a Surface3D or Profile2D element. Unlike
        /// the feature and tool data paths, there is no check against the current value. Choosing
        /// the same source again still sets _changed and raises the event.
        /// </summary>
        void SetNewRawData(int RowIndex, MyJobData.RawData rawData) {
            // Raw data is taken only by Surface3D under edm_Surface_RawData, on rows 0 and 1, and
            // by Profile2D under edm_Profile_RawData, on row 0. Each of those slots also requires
            // one particular OutputSource value.
            switch (this._element.Type) {
                case Types.ElementType.elem_Surface3D:
                    GoHMI.MyVisualizerOutput.ElementSurface3D elementSurface3D =
                        (GoHMI.MyVisualizerOutput.ElementSurface3D)(this._element);
                    switch (elementSurface3D.Definition) {
                        // Under edm_Surface_ToolData no raw data is taken, even on row 0. The call
                        // then only reaches the event check.
                        case Types.ElementDefinitionMethod.edm_Surface_RawData:
                            switch (RowIndex) {
                                case 0:
                                    // Row 0 of Surface3D_Definition0 accepts only raw data whose
                                    // OutputSource is 4. Any other source is ignored silently and
                                    // the cell keeps its old text.
                                    if (rawData.OutputSource == 4) {
                                        // The code is stored before the cell is looked up and
                                        // cast. If the cast throws, the element already holds the
                                        // new code, while the cell and _changed do not show it.
                                        elementSurface3D.DataSource_RawData = rawData.DataType;
                                        // Column 1 of this row must be a DataGridViewComboBoxCell,
                                        // or this cast throws.
                                        DataGridViewComboBoxCell comboBoxCell =
                                            (DataGridViewComboBoxCell)(this.dataGridViewTable.Rows[RowIndex].Cells[1]);
                                        // The stored code becomes a label from -1 to 5. For
                                        // example, DataType 4 shows "TopBottom" and -1 shows
                                        // "None". A code outside -1..5 is still stored on the
                                        // element and still marks the panel changed, but the cell
                                        // keeps its previous text.
                                        switch (elementSurface3D.DataSource_RawData) {
                                            case -1:
                                                // Value and DisplayMember get the same text. The
                                                // text must match an entry in the cell's item list,
                                                // or the grid raises DataError when it draws the
                                                // cell.
                                                comboBoxCell.Value = "None";
                                                comboBoxCell.DisplayMember = "None";
                                                break;
                                            // Example: DataType 0 is stored as 0 and the cell
                                            // shows Top. Choosing the same source again writes Top
                                            // again and still raises the event.
                                            case 0:
                                                comboBoxCell.Value = "Top";
                                                comboBoxCell.DisplayMember = "Top";
                                                break;
                                            case 1:
                                                comboBoxCell.Value = "Bottom";
                                                comboBoxCell.DisplayMember = "Bottom";
                                                break;
                                            case 2:
                                                comboBoxCell.Value = "Left";
                                                comboBoxCell.DisplayMember = "Left";
                                                break;
                                            case 3:
                                                comboBoxCell.Value = "Right";
                                                comboBoxCell.DisplayMember = "Right";
                                                break;
                                            case 4:
                                                comboBoxCell.Value = "TopBottom";
                                                comboBoxCell.DisplayMember = "TopBottom";
                                                break;
                                            case 5:
                                                comboBoxCell.Value = "LeftRight";
                                                comboBoxCell.DisplayMember = "LeftRight";
                                                break;
                                        }
                                        // This is set even when the stored code did not change.
                                        this._changed = true;
                                    }
                                    break;
                                // Rows 0 and 1 require different OutputSource values, so raw data
                                // that one row accepts is ignored on the other. Each row is set by
                                // its own call.
                                case 1:
                                    // Row 1 feeds the intensity slot and accepts only OutputSource
                                    // 7. The code is cast to int before it is stored.
                                    if (rawData.OutputSource == 7) {
                                        // Example: a DataType of 3 is stored as 3 after the cast,
                                        // and the cell shows Right, using the same -1 to 5 table
                                        // as row 0.
                                        elementSurface3D.DataSource_IntensityRawData = (int)rawData.DataType;
                                        DataGridViewComboBoxCell comboBoxCell =
                                            (DataGridViewComboBoxCell)(this.dataGridViewTable.Rows[RowIndex].Cells[1]);
                                        // This table is the same as the ones for row 0 and for
                                        // Profile2D. A new code has to be added to all three
                                        // tables in this method, and its text has to be added to
                                        // the cell's item list.
                                        switch (elementSurface3D.DataSource_IntensityRawData) {
                                            case -1:
                                                comboBoxCell.Value = "None";
                                                comboBoxCell.DisplayMember = "None";
                                                break;
                                            case 0:
                                                comboBoxCell.Value = "Top";
                                                comboBoxCell.DisplayMember = "Top";
                                                break;
                                            case 1:
                                                comboBoxCell.Value = "Bottom";
                                                comboBoxCell.DisplayMember = "Bottom";
                                                break;
                                            case 2:
                                                comboBoxCell.Value = "Left";
                                                comboBoxCell.DisplayMember = "Left";
                                                break;
                                            case 3:
                                                comboBoxCell.Value = "Right";
                                                comboBoxCell.DisplayMember = "Right";
                                                break;
                                            case 4:
                                                comboBoxCell.Value = "TopBottom";
                                                comboBoxCell.DisplayMember = "TopBottom";
                                                break;
                                            case 5:
                                                comboBoxCell.Value = "LeftRight";
                                                comboBoxCell.DisplayMember = "LeftRight";
                                                break;
                                        }
                                        // As on row 0, the flag is set whether or not the stored
                                        // code changed, so every accepted pick raises the event.
                                        this._changed = true;
                                    }
                                    break;
                            }
                            break;
                    }//switch (elementSurface3D.Definition)
                    break;
                case Types.ElementType.elem_Profile2D:
                    GoHMI.MyVisualizerOutput.ElementProfile2D elementProfile2D =
                        (GoHMI.MyVisualizerOutput.ElementProfile2D)(this._element);
                    // Only edm_Profile_RawData takes raw data. edm_Profile_ToolData is bound
                    // through SetNewToolDataID instead.
                    switch (elementProfile2D.Definition) {
                        case Types.ElementDefinitionMethod.edm_Profile_RawData:
                            if (RowIndex == 0) {
                                // A Profile2D_Definition1 element takes raw data only from
                                // OutputSource 3, and only on row 0.
                                if (rawData.OutputSource == 3) {
                                    // Example: OutputSource 3 with DataType 5 stores 5 and shows
                                    // LeftRight. Raw data with OutputSource 4 on the same row
                                    // changes nothing, though Surface3D row 0 would take it.
                                    elementProfile2D.DataSource_RawData = rawData.DataType;
                                    DataGridViewComboBoxCell comboBoxCell =
                                        (DataGridViewComboBoxCell)(this.dataGridViewTable.Rows[RowIndex].Cells[1]);
                                    switch (elementProfile2D.DataSource_RawData) {
                                        case -1:
                                            comboBoxCell.Value = "None";
                                            comboBoxCell.DisplayMember = "None";
                                            break;
                                        case 0:
                                            comboBoxCell.Value = "Top";
                                            comboBoxCell.DisplayMember = "Top";
                                            break;
                                        case 1:
                                            comboBoxCell.Value = "Bottom";
                                            comboBoxCell.DisplayMember = "Bottom";
                                            break;
                                        case 2:
                                            comboBoxCell.Value = "Left";
                                            comboBoxCell.DisplayMember = "Left";
                                            break;
                                        case 3:
                                            comboBoxCell.Value = "Right";
                                            comboBoxCell.DisplayMember = "Right";
                                            break;
                                        case 4:
                                            comboBoxCell.Value = "TopBottom";
                                            comboBoxCell.DisplayMember = "TopBottom";
                                            break;
                                        case 5:
                                            comboBoxCell.Value = "LeftRight";
                                            comboBoxCell.DisplayMember = "LeftRight";
                                            break;
                                    }
                                    // This is set even when the code falls outside -1..5 and the
                                    // cell kept its old text.
                                    this._changed = true;
                                }
                            }
                            break;
                    }
                    break;
            }//switch (this._element.Type)
            // As in the other setters, the flag is not cleared here, so a later call that changes
            // nothing still raises the event while the flag stays set.
            if (this._changed) {
                if (changedElement_EventHandler != null) {
                    changedElement_EventHandler(this);
                }
            }
        }

        /// <summary>
        /// The column widths are recomputed each time the control is resized.
        /// </summary>
        private void OnSizeChanged(object sender, EventArgs e) {
            // sender and e are not used, so every resize leads to the same recomputation whatever
            // raised it.
            this.ReinitTableColWidth();
        }
        /// <summary>
        /// 使用されているリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing) {
            // components is null when the designer added nothing that needs disposing.
            if (disposing && (components != null)) {
                // This runs only when disposing is true, that is from an explicit Dispose call
                // rather than from the finalizer. Managed components must not be touched during
                // finalization.
                components.Dispose();
            }
            // This releases the element reference. After disposal, any of the SetNew methods would
            // throw NullReferenceException on _element.
            this._element = null;
            // base.Dispose runs last, so the UserControl releases its own resources and child
            // controls after this class has released its fields.
            base.Dispose(disposing);
        }
    }
}
