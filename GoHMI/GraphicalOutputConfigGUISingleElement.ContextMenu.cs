/*
 * Builds the context menu and the type icon shown for one graphical output element, both chosen by
 * _element.Type. InitContextMenu rebuilds contextMenuStrip1 in two steps. First it adds one item
 * for each way the element can be defined, storing the matching ElementDefinitionMethod in that
 * item's Tag. Then it checks the item whose Tag equals _element.Definition. SetIcon clears
 * pictureBoxWhat and then loads a PNG from imageList1 by a key picked for the same type. Neither
 * method changes _element, so after the element's type or definition changes, each must run again
 * for the menu and icon to follow.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using GoHMI.MyVisualizerOutput;

namespace GoHMI
{
    public partial class GraphicalOutputConfigGUISingleElement : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// The Tag on each item is the only link between a menu entry and _element.Definition, and
        /// the checking loop at the end casts every Tag back to ElementDefinitionMethod. Any item
        /// added here without a Tag would make that cast fail.
        /// </summary>
        private void InitContextMenu()
        {
            // Clearing first makes the method safe to call again. A second call replaces the items
            // instead of appending another set. The new items also start unchecked, so the only
            // check mark is the one the loop below sets.
            this.contextMenuStrip1.Items.Clear();
            // An element type with no case here adds nothing, so the menu stays empty after the
            // Clear above. Polygon2D and PolygonPrism3D have cases, but those cases add nothing
            // either.
            switch (_element.Type)
            {
                case Types.ElementType.elem_Surface3D:
                {
                    // Each item is created with its display text only; its Tag is set on the next
                    // step through Items[Count - 1]. That index is always the item just added,
                    // because Add appends to the end. Example: the strip was just cleared, so
                    // after this Add, Count is 1 and index 0 receives edm_Surface_RawData.
                    ToolStripMenuItem item1 = new ToolStripMenuItem("Surface and intensity from raw data");
                    contextMenuStrip1.Items.Add(item1);
                    contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_Surface_RawData;

                    // Continuing the example: after this Add, Count is 2, so index 1 receives
                    // edm_Surface_ToolData. This tag is what must equal _element.Definition for
                    // this entry to be checked.
                    item1 = new ToolStripMenuItem("Surface from tool data");
                    contextMenuStrip1.Items.Add(item1);
                    contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_Surface_ToolData;

                    item1 = new ToolStripMenuItem("Remove element");
                    contextMenuStrip1.Items.Add(item1);
                    // "Remove element" is tagged with ElementDefinitionMethod.edm_RemoveElement. When
                    // _element.Definition is None, this is the item that shows as checked. Each
                    // element type with a menu ends with this item, so removal is always the last
                    // entry.
                    contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_RemoveElement;
                    break;
                }
                // Point3D and Point2D use the same two tags, edm_Point_Feat and edm_Point_Meas,
                // and differ only in their display text. So one Definition value selects the
                // matching entry in either menu.
                case Types.ElementType.elem_Point3D:
                {
                    ToolStripMenuItem item1 = new ToolStripMenuItem("Point from a point feature");
                    contextMenuStrip1.Items.Add(item1);
                    contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_Point_Feat;

                    // The text says three measurements here, while the Point2D case says two for
                    // the same edm_Point_Meas tag. The tag itself carries no dimension.
                    item1 = new ToolStripMenuItem("Point from 3 measurements");
                    contextMenuStrip1.Items.Add(item1);
                    contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_Point_Meas;

                    item1 = new ToolStripMenuItem("Remove element");
                    contextMenuStrip1.Items.Add(item1);
                    contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_RemoveElement;
                    break;
                }
                // The inner block only limits the scope of item1. The break inside it still exits
                // the whole switch, which C# requires at the end of each non-empty section, so
                // control never reaches the Circle3D case.
                case Types.ElementType.elem_Line3D:
                {
                    {
                        // Line3D offers seven definitions before removal. The first uses one line
                        // feature. The next four build the line from two points, each point taken
                        // from a feature or from three measurements. The last two pair a start
                        // point with a direction from three measurements.
                        ToolStripMenuItem item1 = new ToolStripMenuItem("Line from a line feature");
                        contextMenuStrip1.Items.Add(item1);
                        contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_Line3D_Feature;

                        // The four two-point entries run in the order Feat/Feat, Feat/Meas,
                        // Meas/Feat, Meas/Meas for P1/P2. Each tag name spells out that choice.
                        item1 = new ToolStripMenuItem("Line from 2 point features");
                        contextMenuStrip1.Items.Add(item1);
                        contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_Line3D_P1FeatP2Feat;

                        item1 = new ToolStripMenuItem("Line from a point feature and a point with 3 measurements");
                        contextMenuStrip1.Items.Add(item1);
                        contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_Line3D_P1FeatP2Meas;

                        item1 = new ToolStripMenuItem("Line from point with 3 measurements and a point feature");
                        contextMenuStrip1.Items.Add(item1);
                        contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_Line3D_P1MeasP2Feat;

                        item1 = new ToolStripMenuItem("Line from 2 point with 3 measurements");
                        contextMenuStrip1.Items.Add(item1);
                        contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_Line3D_P1MeasP2Meas;

                        // The direction-based entries keep the same order: the start point from a
                        // feature first, then from three measurements.
                        item1 = new ToolStripMenuItem("Line from a point feature and a direction with 3 measurements");
                        contextMenuStrip1.Items.Add(item1);
                        contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_Line3D_P1FeatDirMeas;

                        item1 = new ToolStripMenuItem("Line from a point with 3 measurementsand a direction with 3 measurements");
                        contextMenuStrip1.Items.Add(item1);
                        contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_Line3D_P1MeasDirMeas;
                        
                        item1 = new ToolStripMenuItem("Remove element");
                        contextMenuStrip1.Items.Add(item1);
                        contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_RemoveElement;
                        break;
                    }
                }
                // Circle3D offers three definitions before removal. The last two share a radius
                // measurement and a normal from three measurements, and differ only in whether the
                // center comes from a feature or from three measurements.
                case Types.ElementType.elem_Circle3D:
                {
                    ToolStripMenuItem item1 = new ToolStripMenuItem("Circle from a circle feature");
                    contextMenuStrip1.Items.Add(item1);
                    contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_Circle3D_Feature;

                    item1 = new ToolStripMenuItem("Circle from center point feature, radius measurement and a normal with 3 measurements");
                    contextMenuStrip1.Items.Add(item1);
                    contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_Circle3D_CenterFeatNormalMeas;

                    item1 = new ToolStripMenuItem("Circle from center point with 3 measurements, radius measurement and a normal with 3 measurements");
                    contextMenuStrip1.Items.Add(item1);
                    contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_Circle3D_CenterMeasNormalMeas;

                    item1 = new ToolStripMenuItem("Remove element");
                    contextMenuStrip1.Items.Add(item1);
                    contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_RemoveElement;
                    break;
                }
                // Plane3D builds thirteen items. Four single-source methods come first. Then come
                // all eight feature/measurement combinations for P1, P2 and P3, ordered like a
                // binary count with feature before measurement in each position: FeatFeatFeat,
                // FeatFeatMeas, FeatMeasFeat, FeatMeasMeas, MeasFeatFeat, and so on. The last item
                // is removal.
                case Types.ElementType.elem_Plane3D:
                {
                    {
                        ToolStripMenuItem item1 = new ToolStripMenuItem("Plane from a plane feature");
                        contextMenuStrip1.Items.Add(item1);
                        contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_Plane_Feature;

                        // This is the only plane definition here that needs no point at all. It
                        // uses a distance measurement plus a normal from three measurements.
                        item1 = new ToolStripMenuItem("Plane from the measurement shortest distance to origin and a normal with 3 measurements");
                        contextMenuStrip1.Items.Add(item1);
                        contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_Plane_DistNormalMeas;

                        item1 = new ToolStripMenuItem("Plane from a feature point and a normal with 3 measurements");
                        contextMenuStrip1.Items.Add(item1);
                        contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_Plane_P1FeatNormalMeas;

                        item1 = new ToolStripMenuItem("Plane from a point with 3 measurements and a normal with 3 measurements");
                        contextMenuStrip1.Items.Add(item1);
                        contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_Plane_P1MeasNormalMeas;

                        // The eight three-point entries below differ from one another only in
                        // which of P1, P2 and P3 come from features and which from three
                        // measurements.
                        item1 = new ToolStripMenuItem("Plane from a P1 (feature), P2 (feature) and P3 (feature)");
                        contextMenuStrip1.Items.Add(item1);
                        contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_Plane_P1FeatP2FeatP3Feat;

                        item1 = new ToolStripMenuItem("Plane from a P1 (feature), P2 (feature) and P3 (3 measurements)");
                        contextMenuStrip1.Items.Add(item1);
                        contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_Plane_P1FeatP2FeatP3Meas;

                        item1 = new ToolStripMenuItem("Plane from a P1 (feature), P2 (3 measurements) and P3 (feature)");
                        contextMenuStrip1.Items.Add(item1);
                        contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_Plane_P1FeatP2MeasP3Feat;

                        item1 = new ToolStripMenuItem("Plane from a P1 (feature), P2(3 measurements) and P3(3 measurements)");
                        contextMenuStrip1.Items.Add(item1);
                        contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_Plane_P1FeatP2MeasP3Meas;

                        item1 = new ToolStripMenuItem("Plane from a P1 (3 measurements), P2 (feature) and P3 (feature)");
                        contextMenuStrip1.Items.Add(item1);
                        contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_Plane_P1MeasP2FeatP3Feat;

                        item1 = new ToolStripMenuItem("Plane from a P1 (3 measurements), P2 (feature) and P3 (3 measurements)");
                        contextMenuStrip1.Items.Add(item1);
                        contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_Plane_P1MeasP2FeatP3Meas;

                        item1 = new ToolStripMenuItem("Plane from a P1 (3 measurements), P2 (3 measurements) and P3 (feature)");
                        contextMenuStrip1.Items.Add(item1);
                        contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_Plane_P1MeasP2MeasP3Feat;

                        item1 = new ToolStripMenuItem("Plane from a P1 (3 measurements), P2 (3 measurements) and P3 (3 measurements)");
                        contextMenuStrip1.Items.Add(item1);
                        contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_Plane_P1MeasP2MeasP3Meas;

                        item1 = new ToolStripMenuItem("Remove element");
                        contextMenuStrip1.Items.Add(item1);
                        contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_RemoveElement;
                        break;
                    }
                }
                // Sphere3D offers three definitions before removal. The two center-based ones
                // share a radius measurement and differ only in where the center comes from.
                case Types.ElementType.elem_Sphere3D:
                {
                    ToolStripMenuItem item1 = new ToolStripMenuItem("Sphere from a circle feature");
                    contextMenuStrip1.Items.Add(item1);
                    contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_Sphere_Feature;

                    item1 = new ToolStripMenuItem("Sphere from a center point feature and a radius measurement");
                    contextMenuStrip1.Items.Add(item1);
                    contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_Sphere_CenterFeat;

                    item1 = new ToolStripMenuItem("Sphere from a center point with 3 measurements and a radius measurement");
                    contextMenuStrip1.Items.Add(item1);
                    contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_Sphere_CenterMeas;

                    item1 = new ToolStripMenuItem("Remove element");
                    contextMenuStrip1.Items.Add(item1);
                    contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_RemoveElement;
                    break;
                }
                // Cube3D offers two definitions. Both take height, width, length and z angle from
                // measurements, and differ only in whether the center is a feature or a point from
                // three measurements.
                case Types.ElementType.elem_Cube3D:
                {
                    ToolStripMenuItem item1 = new ToolStripMenuItem("Cube from a center point feature and the measurements height, width, length and z angle");
                    contextMenuStrip1.Items.Add(item1);
                    contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_Cube_CenterFeat;

                    item1 = new ToolStripMenuItem("Cube from a point with 3 measurements and the measurements height, width, length and z angle");
                    contextMenuStrip1.Items.Add(item1);
                    contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_Cube_CenterMeas;

                    item1 = new ToolStripMenuItem("Remove element");
                    contextMenuStrip1.Items.Add(item1);
                    contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_RemoveElement;
                    break;
                }
                // Cylinder3D offers six definitions before removal. The first four combine a base
                // point and a tip point, each from a feature or from three measurements, with a
                // radius measurement. The last two use a center point, an axis from three
                // measurements, and radius and height measurements.
                case Types.ElementType.elem_Cylinder3D:
                {
                    {
                        // The base/tip entries follow the same feature-before-measurement order as
                        // the two-point entries in the Line and Plane cases: Feat/Feat, Feat/Meas,
                        // Meas/Feat, Meas/Meas.
                        ToolStripMenuItem item1 = new ToolStripMenuItem("Cylinder from a base point feature and a tip point feature and the measurement radius");
                        contextMenuStrip1.Items.Add(item1);
                        contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_Cylinder_BaseFeatTipFeat;

                        item1 = new ToolStripMenuItem("Cylinder from a base point feature and a tip point with 3 measurements and the measurement radius");
                        contextMenuStrip1.Items.Add(item1);
                        contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_Cylinder_BaseFeatTipMeas;

                        item1 = new ToolStripMenuItem("Cylinder from a base point with 3 measurements and a tip point feature and the measurement radius");
                        contextMenuStrip1.Items.Add(item1);
                        contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_Cylinder_BaseMeasTipFeat;

                        item1 = new ToolStripMenuItem("Cylinder from a base point with 3 measurements and a tip point with 3 measurements and the measurement radius");
                        contextMenuStrip1.Items.Add(item1);
                        contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_Cylinder_BaseMeasTipMeas;

                        // The center/axis entries need a height measurement, which the base/tip
                        // entries do not. That is because the base and tip points already fix the
                        // length.
                        item1 = new ToolStripMenuItem("Cylinder from a center point feature, an axis direction from 3 measurements and the measurements radius and height");
                        contextMenuStrip1.Items.Add(item1);
                        contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_Cylinder_CenterFeatAxisMeas;

                        item1 = new ToolStripMenuItem("Cylinder from a center point with 3 measurements, an axis direction from 3 measurements and the measurements radius and height");
                        contextMenuStrip1.Items.Add(item1);
                        contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_Cylinder_CenterMeasAxisMeas;

                        item1 = new ToolStripMenuItem("Remove element");
                        contextMenuStrip1.Items.Add(item1);
                        contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_RemoveElement;
                        break;
                    }
                }
                

                // Profile2D mirrors the Surface3D pair, raw data or tool data, but uses its own
                // edm_Profile_* tags. A surface definition therefore never checks an entry in a
                // profile menu.
                case Types.ElementType.elem_Profile2D:
                {
                    ToolStripMenuItem item1 = new ToolStripMenuItem("Profile from raw data");
                    contextMenuStrip1.Items.Add(item1);
                    contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_Profile_RawData;

                    item1 = new ToolStripMenuItem("Profile from tool data");
                    contextMenuStrip1.Items.Add(item1);
                    contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_Profile_ToolData;

                    item1 = new ToolStripMenuItem("Remove element");
                    contextMenuStrip1.Items.Add(item1);
                    contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_RemoveElement;
                    break;
                }
                // Point2D uses the same tags as Point3D; see the Point3D case. Only the text
                // changes, to two measurements per point.
                case Types.ElementType.elem_Point2D:
                {
                    ToolStripMenuItem item1 = new ToolStripMenuItem("Point from a point feature");
                    contextMenuStrip1.Items.Add(item1);
                    contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_Point_Feat;

                    item1 = new ToolStripMenuItem("Point from 2 measurements");
                    contextMenuStrip1.Items.Add(item1);
                    contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_Point_Meas;

                    item1 = new ToolStripMenuItem("Remove element");
                    contextMenuStrip1.Items.Add(item1);
                    contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_RemoveElement;
                    break;
                }
                // Line2D builds thirteen items. Twelve are definitions with 2D-specific
                // edm_Line2D_* tags, not the Line3D ones. The last is removal. Beyond the 3D set,
                // this list adds slope-based and angle-based forms, plus one form that needs no
                // point at all.
                case Types.ElementType.elem_Line2D:
                {
                    {
                        ToolStripMenuItem item1 = new ToolStripMenuItem("Line from a line feature");
                        contextMenuStrip1.Items.Add(item1);
                        contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_Line2D_Feature;

                        item1 = new ToolStripMenuItem("Line from 2 feature points");
                        contextMenuStrip1.Items.Add(item1);
                        contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_Line2D_P1FeatP2Feat;

                        item1 = new ToolStripMenuItem("Line from a feature point and a point with 2 measurements");
                        contextMenuStrip1.Items.Add(item1);
                        contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_Line2D_P1FeatP2Meas;

                        item1 = new ToolStripMenuItem("Line from a point with 2 measurements and a feature point");
                        contextMenuStrip1.Items.Add(item1);
                        contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_Line2D_P1MeasP2Feat;

                        item1 = new ToolStripMenuItem("Line from 2 point with 2 measurements");
                        contextMenuStrip1.Items.Add(item1);
                        contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_Line2D_P1MeasP2Meas;

                        item1 = new ToolStripMenuItem("Line from a feature point and a direction with 2 measurements");
                        contextMenuStrip1.Items.Add(item1);
                        contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_Line2D_P1FeatDirMeas;

                        item1 = new ToolStripMenuItem("Line from a point with 2 measurements and a direction with 2 measurements");
                        contextMenuStrip1.Items.Add(item1);
                        contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_Line2D_P1MeasDirMeas;

                        // Slope and angle forms come in pairs. Each pair takes the start point
                        // from a feature first and from two measurements second.
                        item1 = new ToolStripMenuItem("Line from a feature point and a slope measurement");
                        contextMenuStrip1.Items.Add(item1);
                        contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_Line2D_P1FeatSlope;

                        item1 = new ToolStripMenuItem("Line from a point with 2 measurements and a slope measurement");
                        contextMenuStrip1.Items.Add(item1);
                        contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_Line2D_P1MeasSlope;

                        item1 = new ToolStripMenuItem("Line from a feature point and a angle measurement");
                        contextMenuStrip1.Items.Add(item1);
                        contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_Line2D_P1FeatAngle;

                        item1 = new ToolStripMenuItem("Line from a point with 2 measurements and a angle measurement");
                        contextMenuStrip1.Items.Add(item1);
                        contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_Line2D_P1MeasAngle;

                        // This is the only Line2D definition without a start point. It uses a
                        // zero-offset measurement and an angle measurement.
                        item1 = new ToolStripMenuItem("Line from the measurement zero offset and a angle measurement");
                        contextMenuStrip1.Items.Add(item1);
                        contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_Line2D_OffsetAngle;

                        item1 = new ToolStripMenuItem("Remove element");
                        contextMenuStrip1.Items.Add(item1);
                        contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_RemoveElement;
                        break;
                    }
                }
                // Circle2D has the same three-option layout as Circle3D, but uses separate
                // edm_Circle2D_* tags and no normal. Its measured center needs two values instead
                // of three.
                case Types.ElementType.elem_Circle2D:
                {
                    ToolStripMenuItem item1 = new ToolStripMenuItem("Circle from a circle feature");
                    contextMenuStrip1.Items.Add(item1);
                    contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_Circle2D_Feature;

                    item1 = new ToolStripMenuItem("Circle from a center point feature and a radius measurement");
                    contextMenuStrip1.Items.Add(item1);
                    contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_Circle2D_CenterFeat;

                    item1 = new ToolStripMenuItem("Circle from a center point with 2 measurements and a radius measurement");
                    contextMenuStrip1.Items.Add(item1);
                    contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_Circle2D_CenterMeas;

                    item1 = new ToolStripMenuItem("Remove element");
                    contextMenuStrip1.Items.Add(item1);
                    contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_RemoveElement;
                    break;
                }
                // Rectangle2D offers six definitions before removal. First come the four
                // center/corner combinations in feature-before-measurement order. Then come two
                // center-based forms that take width, height and an optional angle from
                // measurements.
                case Types.ElementType.elem_Rectangle2D:
                {
                    {
                        ToolStripMenuItem item1 = new ToolStripMenuItem("Rectangle from a center point feature and a corner point feature");
                        contextMenuStrip1.Items.Add(item1);
                        contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_Rectangle_CenterFeatCornerFeat;

                        item1 = new ToolStripMenuItem("Rectangle from a center point feature and a corner point with 2 measurements");
                        contextMenuStrip1.Items.Add(item1);
                        contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_Rectangle_CenterFeatCornerMeas;

                        item1 = new ToolStripMenuItem("Rectangle from a center point with 2 measurements and a corner point feature");
                        contextMenuStrip1.Items.Add(item1);
                        contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_Rectangle_CenterMeasCornerFeat;

                        item1 = new ToolStripMenuItem("Rectangle from a center point with 2 measurements and a corner point with 2 measurements");
                        contextMenuStrip1.Items.Add(item1);
                        contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_Rectangle_CenterMeasCornerMeas;

                        // The width/height forms differ from each other only in the source of the
                        // center point. Here that is a feature; in the next entry it is a point
                        // from two measurements.
                        item1 = new ToolStripMenuItem("Rectangle from a center point feature and the measurements width, height and an optional angle");
                        contextMenuStrip1.Items.Add(item1);
                        contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_Rectangle_CenterFeatWH;

                        item1 = new ToolStripMenuItem("Rectangle from a center point with 2 measurements and the measurements width, height and an optional angle");
                        contextMenuStrip1.Items.Add(item1);
                        contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_Rectangle_CenterMeasWH;

                        item1 = new ToolStripMenuItem("Remove element");
                        contextMenuStrip1.Items.Add(item1);
                        contextMenuStrip1.Items[contextMenuStrip1.Items.Count - 1].Tag = Types.ElementDefinitionMethod.edm_RemoveElement;
                        break;
                    }
                }
                // Polygon2D adds no items, so the menu stays empty and the checking loop below
                // runs zero times. This type still gets an icon in SetIcon.
                case Types.ElementType.elem_Polygon2D:
                {
                    break;
                }
                 // PolygonPrism3D behaves like Polygon2D here: no menu items and no checked entry,
                 // but SetIcon still finds an icon for it.
                 case Types.ElementType.elem_PolygonPrism3D:
                {
                    break;
                }
            }            

            //set checked
            for (int i = 0; i < this.contextMenuStrip1.Items.Count; i++)
            {
                // The loop walks the items in insertion order and checks the first one whose Tag
                // equals _element.Definition. Each type's list uses a given tag at most once, so
                // at most one item can match. If Definition is not among this type's tags, nothing
                // is checked.
                if (_element.Definition == (Types.ElementDefinitionMethod)this.contextMenuStrip1.Items[i].Tag)
                {
                    ((ToolStripMenuItem)this.contextMenuStrip1.Items[i]).Checked = true;
                    // Stopping at the first match leaves the remaining items unchecked, as Clear
                    // created them. Without the break, the loop would only make extra comparisons.
                    break;
                }
            }
        }

        /// <summary>
        /// Shows the icon for _element.Type in pictureBoxWhat. It uses the image in imageList1
        /// stored under the PNG key listed for that type. If the type has no case or the key is
        /// absent, the box stays empty.
        /// </summary>
        private void SetIcon()
        {            
            // Clearing first means the box goes blank, rather than keeping the previous type's
            // image, when the new type has no case or its key is missing from imageList1.
            pictureBoxWhat.Image = null;
            // The starting value of 0 is never read. Every case overwrites index before testing
            // it, and a type with no case skips the test entirely.
            int index = 0;
            switch (_element.Type)
            {
                case Types.ElementType.elem_Surface3D:
                {
                    // IndexOfKey returns -1 when no image has that key. The check below skips the
                    // indexer in that case, so a missing PNG leaves the box empty instead of
                    // throwing.
                    index = imageList1.Images.IndexOfKey("Surface.png");
                    if (index > -1)
                    {
                        pictureBoxWhat.Image = imageList1.Images[index];
                    }
                    break;
                }
                case Types.ElementType.elem_Point3D:
                {
                    // Point3D and Point2D share the "Point.png" key. The same is true for
                    // "Line.png" (Line3D and Line2D) and "Circle.png" (Circle3D and Circle2D).
                    // Changing one of these keys changes the icon for both dimensions.
                    index = imageList1.Images.IndexOfKey("Point.png");
                    if (index > -1)
                    {
                        pictureBoxWhat.Image = imageList1.Images[index];
                    }
                    break;
                }
                case Types.ElementType.elem_Line3D:
                {
                    index = imageList1.Images.IndexOfKey("Line.png");
                    if (index > -1)
                    {
                        pictureBoxWhat.Image = imageList1.Images[index];
                    }
                    break;
                }
                case Types.ElementType.elem_Circle3D:
                {
                    index = imageList1.Images.IndexOfKey("Circle.png");
                    if (index > -1)
                    {
                        pictureBoxWhat.Image = imageList1.Images[index];
                    }
                    break;
                }
                case Types.ElementType.elem_Plane3D:
                {
                    index = imageList1.Images.IndexOfKey("Plane.png");
                    if (index > -1)
                    {
                        pictureBoxWhat.Image = imageList1.Images[index];
                    }
                    break;
                }
                case Types.ElementType.elem_Sphere3D:
                {
                    index = imageList1.Images.IndexOfKey("Sphere.png");
                    if (index > -1)
                    {
                        pictureBoxWhat.Image = imageList1.Images[index];
                    }
                    break;
                }
                case Types.ElementType.elem_Cube3D:
                {
                    index = imageList1.Images.IndexOfKey("Cube.png");
                    if (index > -1)
                    {
                        pictureBoxWhat.Image = imageList1.Images[index];
                    }
                    break;
                }
                case Types.ElementType.elem_Cylinder3D:
                {
                    index = imageList1.Images.IndexOfKey("Cylinder.png");
                    if (index > -1)
                    {
                        pictureBoxWhat.Image = imageList1.Images[index];
                    }
                    break;
                }
                // PolygonPrism3D has an icon even though InitContextMenu gives it no menu items.
                case Types.ElementType.elem_PolygonPrism3D:
                {
                    index = imageList1.Images.IndexOfKey("PolygonPrism.png");
                    if (index > -1)
                    {
                        pictureBoxWhat.Image = imageList1.Images[index];
                    }
                    break;
                }

                // Profile2D uses its own key. Surface3D, its counterpart in the menu, uses
                // "Surface.png".
                case Types.ElementType.elem_Profile2D:
                {
                    index = imageList1.Images.IndexOfKey("Profile.png");
                    if (index > -1)
                    {
                        pictureBoxWhat.Image = imageList1.Images[index];
                    }
                    break;
                }
                // Uses the same key as the Point3D case, so both point types show the same image.
                case Types.ElementType.elem_Point2D:
                {
                    index = imageList1.Images.IndexOfKey("Point.png");
                    if (index > -1)
                    {
                        pictureBoxWhat.Image = imageList1.Images[index];
                    }
                    break;
                }
                // Uses the same key as the Line3D case, so both line types show the same image.
                case Types.ElementType.elem_Line2D:
                {
                    index = imageList1.Images.IndexOfKey("Line.png");
                    if (index > -1)
                    {
                        pictureBoxWhat.Image = imageList1.Images[index];
                    }
                    break;
                }
                // Uses the same key as the Circle3D case, so both circle types show the same
                // image.
                case Types.ElementType.elem_Circle2D:
                {
                    index = imageList1.Images.IndexOfKey("Circle.png");
                    if (index > -1)
                    {
                        pictureBoxWhat.Image = imageList1.Images[index];
                    }
                    break;
                }
                case Types.ElementType.elem_Rectangle2D:
                {
                    index = imageList1.Images.IndexOfKey("Rectangle.png");
                    if (index > -1)
                    {
                        pictureBoxWhat.Image = imageList1.Images[index];
                    }
                    break;
                }
                // Polygon2D gets an icon here even though its context menu stays empty.
                case Types.ElementType.elem_Polygon2D:
                {
                    index = imageList1.Images.IndexOfKey("Polygon.png");
                    if (index > -1)
                    {
                        pictureBoxWhat.Image = imageList1.Images[index];
                    }
                    break;
                }
            }            
        }
    }    
}
