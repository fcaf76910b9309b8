/*
 * Describes a 3D line element whose geometry comes from a single line feature ID or from point
 * feature IDs and per-axis measurement IDs, chosen by one of seven Line3D definition methods. A
 * Set_ method, or Definition plus the DataSource properties, picks the method and fills the IDs it
 * uses. IsValid then requires each of those IDs to be 0 or above, with -1 meaning unset. The
 * Get...IDList methods report, for a valid element only, which IDs the chosen method draws on.
 * WriteXML and ReadXML store every ID plus size, transparency and RGB colour as children of a
 * Line3D node.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Drawing;

namespace GoHMI.MyVisualizerOutput
{
    /// <summary>
    /// Holds twelve ID slots, but only the ones named by the current Definition matter. The others
    /// keep whatever they last held, so switching methods never clears them.
    /// </summary>
    public class ElementLine3D : ElementBase
    {
        /// <summary>
        /// The type is fixed to elem_Line3D by the constructor. AssignFromBase relies on it to
        /// decide whether a cast to ElementLine3D is allowed.
        /// </summary>
        public override Types.ElementType Type => _type;

        /// <summary>
        /// Each source ID defaults to -1 through Clear. IsValid treats any value of -1 or below as
        /// not set.
        /// </summary>
        private int _dataSource_Point1FeatureID;
        private int _dataSource_Point1XMeasID;
        private int _dataSource_Point1YMeasID;
        private int _dataSource_Point1ZMeasID;
        private int _dataSource_Point2FeatureID;
        private int _dataSource_Point2XMeasID;
        private int _dataSource_Point2YMeasID;
        private int _dataSource_Point2ZMeasID;
        private int _dataSource_DirectionXMeasID;
        private int _dataSource_DirectionYMeasID;
        private int _dataSource_DirectionZMeasID;
        private int _dataSource_LineFeatureID;

        /// <summary>
        /// Only the seven Line3D methods are accepted. Any other value is ignored without error, so
        /// the previous definition stays in place.
        /// </summary>
        public override Types.ElementDefinitionMethod Definition
        {
            get { return _definition;  }
            set
            {
                // A value that matches none of these leaves _definition unchanged. The setter
                // neither returns nor reports anything, so callers cannot tell the assignment was
                // dropped.
                if ((value == Types.ElementDefinitionMethod.edm_Line3D_Feature)         ||
                    (value == Types.ElementDefinitionMethod.edm_Line3D_P1FeatP2Feat)    ||
                    (value == Types.ElementDefinitionMethod.edm_Line3D_P1FeatP2Meas)    ||
                    (value == Types.ElementDefinitionMethod.edm_Line3D_P1MeasP2Feat)    ||
                    (value == Types.ElementDefinitionMethod.edm_Line3D_P1MeasP2Meas)    ||
                    (value == Types.ElementDefinitionMethod.edm_Line3D_P1FeatDirMeas)   ||
                    (value == Types.ElementDefinitionMethod.edm_Line3D_P1MeasDirMeas))
                    _definition = value;
            }
        }

        /// <summary>
        /// Transparency is held in the closed range 0.0 to 1.0.
        /// </summary>
        public override double Transparency
        {
            get { return _transparency; }
            set
            {
                // Out-of-range input is clamped rather than rejected. For example, 1.5 is stored
                // as 1.0 and -0.2 is stored as 0.0.
                if (value > 1.0)
                    _transparency = 1.0;
                else if (value < 0.0)
                    _transparency = 0.0;
                else
                    _transparency = value;
            }
        }

        /// <summary>
        /// Size has a lower bound but no upper bound.
        /// </summary>
        public override double Size
        {
            get { return _size; }
            set
            {
                // Anything under 0.1 becomes 0.1. For example, 0.05 is stored as 0.1, while 0.1
                // and 7.0 are kept as given.
                if (value < 0.1)
                    _size = 0.1;
                else
                    _size = value;
            }
        }
        /// <summary>
        /// The colour is stored as given, with no range check. WriteXML writes only its red, green
        /// and blue parts.
        /// </summary>
        public override Color MyColor
        {
            get { return _myColor; }
            set
            {
                _myColor = value;
            }
        }
        /// <summary>
        /// These accessors read and write the raw IDs with no checks and do not change Definition.
        /// After setting them, call IsValid to see whether the current method has everything it
        /// needs.
        /// </summary>
        public Int32 DataSource_Point1FeatureID { get { return _dataSource_Point1FeatureID; } set { _dataSource_Point1FeatureID = value; } }
        public Int32 DataSource_Point1XMeasID { get { return _dataSource_Point1XMeasID; } set { _dataSource_Point1XMeasID = value; } }
        public Int32 DataSource_Point1YMeasID { get { return _dataSource_Point1YMeasID; } set { _dataSource_Point1YMeasID = value; } }
        public Int32 DataSource_Point1ZMeasID { get { return _dataSource_Point1ZMeasID; } set { _dataSource_Point1ZMeasID = value; } }
        public Int32 DataSource_Point2FeatureID { get { return _dataSource_Point2FeatureID; } set { _dataSource_Point2FeatureID = value; } }
        public Int32 DataSource_Point2XMeasID { get { return _dataSource_Point2XMeasID; } set { _dataSource_Point2XMeasID = value; } }
        public Int32 DataSource_Point2YMeasID { get { return _dataSource_Point2YMeasID; } set { _dataSource_Point2YMeasID = value; } }
        public Int32 DataSource_Point2ZMeasID { get { return _dataSource_Point2ZMeasID; } set { _dataSource_Point2ZMeasID = value; } }
        public Int32 DataSource_DirectionXMeasID { get { return _dataSource_DirectionXMeasID; } set { _dataSource_DirectionXMeasID = value; } }
        public Int32 DataSource_DirectionYMeasID { get { return _dataSource_DirectionYMeasID; } set { _dataSource_DirectionYMeasID = value; } }
        public Int32 DataSource_DirectionZMeasID { get { return _dataSource_DirectionZMeasID; } set { _dataSource_DirectionZMeasID = value; } }
        public Int32 DataSource_LineFeatureID { get { return _dataSource_LineFeatureID; } set { _dataSource_LineFeatureID = value; } }

        /// <summary>
        /// Starts as a single-line-feature element with every ID unset. IsValid is therefore false
        /// until a feature ID is supplied.
        /// </summary>
        public ElementLine3D()
        {
            // Defaults//
            _type = Types.ElementType.elem_Line3D;
            // Goes through the property setter. This value is one of the seven accepted methods,
            // so it is always stored.
            Definition = Types.ElementDefinitionMethod.edm_Line3D_Feature;
            // Resets all IDs to -1 and restores the default size, colour and transparency.
            this.Clear();
        }

        /// <summary>
        /// Resets data sources and appearance but leaves Definition and the element type untouched.
        /// After Clear, the element keeps its method but IsValid returns false.
        /// </summary>
        public void Clear()
        {
            // -1 is the unset marker that IsValid and the list getters check against.
            _dataSource_Point1FeatureID = -1;
            _dataSource_Point1XMeasID = -1;
            _dataSource_Point1YMeasID = -1;
            _dataSource_Point1ZMeasID = -1;
            _dataSource_Point2FeatureID = -1;
            _dataSource_Point2XMeasID = -1;
            _dataSource_Point2YMeasID = -1;
            _dataSource_Point2ZMeasID = -1;
            _dataSource_DirectionXMeasID = -1;
            _dataSource_DirectionYMeasID = -1;
            _dataSource_DirectionZMeasID = -1;
            _dataSource_LineFeatureID = -1;

            // These defaults bypass the Size and Transparency setters. Both are inside the ranges
            // those setters enforce.
            _size = 0.5;
            _myColor = System.Drawing.Color.Yellow;
            _transparency = 0.0;
        }

        /// <summary>
        /// Copies another element's full state only when it is also a Line3D. It returns false and
        /// changes nothing for any other element type.
        /// </summary>
        public override bool AssignFromBase(ElementBase source)
        {
            // The Type check guards the cast below. Without it, a different element type would
            // make the cast throw InvalidCastException.
            if (source.Type != Types.ElementType.elem_Line3D)
                return false;
            // This downcast is valid only because the element type check above has passed.
            ElementLine3D sourceL3D = (ElementLine3D)source;

            // Definition goes through the setter. The source's value was itself accepted by that
            // setter or assigned directly by a Set_ method, so it is one of the seven Line3D
            // methods.
            this.Definition = sourceL3D.Definition;
            this._dataSource_Point1FeatureID = sourceL3D._dataSource_Point1FeatureID;
            this._dataSource_Point1XMeasID = sourceL3D._dataSource_Point1XMeasID;
            this._dataSource_Point1YMeasID = sourceL3D._dataSource_Point1YMeasID;
            this._dataSource_Point1ZMeasID = sourceL3D._dataSource_Point1ZMeasID;
            this._dataSource_Point2FeatureID = sourceL3D._dataSource_Point2FeatureID;
            this._dataSource_Point2XMeasID = sourceL3D._dataSource_Point2XMeasID;
            this._dataSource_Point2YMeasID = sourceL3D._dataSource_Point2YMeasID;
            this._dataSource_Point2ZMeasID = sourceL3D._dataSource_Point2ZMeasID;
            this._dataSource_DirectionXMeasID = sourceL3D._dataSource_DirectionXMeasID;
            this._dataSource_DirectionYMeasID = sourceL3D._dataSource_DirectionYMeasID;
            this._dataSource_DirectionZMeasID = sourceL3D._dataSource_DirectionZMeasID;
            this._dataSource_LineFeatureID = sourceL3D._dataSource_LineFeatureID;

            // Appearance fields are copied directly, bypassing the clamping setters. The target
            // ends up with exactly the source's stored values.
            this._size = sourceL3D._size;
            this._myColor = sourceL3D._myColor;
            this._transparency = sourceL3D._transparency;

            return true;
        }

        /// <summary>
        /// Copies every ID and appearance field from another Line3D without a type check or a
        /// return value. Unlike AssignFromBase it cannot fail on type, and it always copies all
        /// twelve IDs, including unused ones.
        /// </summary>
        public void AssignFrom(ElementLine3D source)
        {
            // Set through the property setter, so a definition outside the Line3D set would be
            // ignored and the old one kept.
            this.Definition = source.Definition;
            this._dataSource_Point1FeatureID = source._dataSource_Point1FeatureID;
            this._dataSource_Point1XMeasID = source._dataSource_Point1XMeasID;
            this._dataSource_Point1YMeasID = source._dataSource_Point1YMeasID;
            this._dataSource_Point1ZMeasID = source._dataSource_Point1ZMeasID;
            this._dataSource_Point2FeatureID = source._dataSource_Point2FeatureID;
            this._dataSource_Point2XMeasID = source._dataSource_Point2XMeasID;
            this._dataSource_Point2YMeasID = source._dataSource_Point2YMeasID;
            this._dataSource_Point2ZMeasID = source._dataSource_Point2ZMeasID;
            this._dataSource_DirectionXMeasID = source._dataSource_DirectionXMeasID;
            this._dataSource_DirectionYMeasID = source._dataSource_DirectionYMeasID;
            this._dataSource_DirectionZMeasID = source._dataSource_DirectionZMeasID;
            this._dataSource_LineFeatureID = source._dataSource_LineFeatureID;
            this._size = source._size;
            this._myColor = source._myColor;
            this._transparency = source._transparency;
        }

        /// <summary>
        /// Switches to the single-line-feature method and stores its ID. The returned value is
        /// IsValid for the new method, so passing -1 switches the method but returns false.
        /// </summary>
        public bool Set_FeatureID(Int32 featureID)
        {
            _definition = Types.ElementDefinitionMethod.edm_Line3D_Feature;
            _dataSource_LineFeatureID = featureID;
            return this.IsValid();
        }

        /// <summary>
        /// Switches to the two-point-feature method. Definition changes even when the result is
        /// invalid; for example (3, -1) stores both IDs and returns false because point 2 is unset.
        /// </summary>
        public bool Set_2PointFeatureIDs(Int32 featureID1, Int32 featureID2)
        {
            _definition = Types.ElementDefinitionMethod.edm_Line3D_P1FeatP2Feat;
            _dataSource_Point1FeatureID = featureID1;
            _dataSource_Point2FeatureID = featureID2;
            return this.IsValid();
        }

        /// <summary>
        /// Point 1 comes from a feature and point 2 from three measurement IDs, one per axis.
        /// Direction and line-feature IDs are left as they were.
        /// </summary>
        public bool Set_Point1FeatureID_Point2MeasIDs(Int32 featureID1, Int32 measIDX2, Int32 measIDY2, Int32 measIDZ2)
        {
            _definition = Types.ElementDefinitionMethod.edm_Line3D_P1FeatP2Meas;
            _dataSource_Point1FeatureID = featureID1;
            _dataSource_Point2XMeasID = measIDX2;
            _dataSource_Point2YMeasID = measIDY2;
            _dataSource_Point2ZMeasID = measIDZ2;
            return this.IsValid();
        }

        /// <summary>
        /// The mirror image of the previous method: point 1 comes from three per-axis measurement
        /// IDs and point 2 from a feature.
        /// </summary>
        public bool Set_Point1MeasIDs_Point2FeatureID(Int32 measIDX1, Int32 measIDY1, Int32 measIDZ1, Int32 featureID2)
        {
            _definition = Types.ElementDefinitionMethod.edm_Line3D_P1MeasP2Feat;
            _dataSource_Point1XMeasID = measIDX1;
            _dataSource_Point1YMeasID = measIDY1;
            _dataSource_Point1ZMeasID = measIDZ1;
            _dataSource_Point2FeatureID = featureID2;
            return this.IsValid();
        }

        /// <summary>
        /// Both points are built from measurements, so all six measurement IDs must be 0 or more
        /// for the call to return true.
        /// </summary>
        public bool Set_Point1MeasIDs_Point2MeasIDs(Int32 measIDX1, Int32 measIDY1, Int32 measIDZ1, Int32 measIDX2, Int32 measIDY2, Int32 measIDZ2)
        {
            _definition = Types.ElementDefinitionMethod.edm_Line3D_P1MeasP2Meas;
            _dataSource_Point1XMeasID = measIDX1;
            _dataSource_Point1YMeasID = measIDY1;
            _dataSource_Point1ZMeasID = measIDZ1;
            _dataSource_Point2XMeasID = measIDX2;
            _dataSource_Point2YMeasID = measIDY2;
            _dataSource_Point2ZMeasID = measIDZ2;
            return this.IsValid();
        }

        /// <summary>
        /// Defines the line by a point feature and a direction given by three measurement IDs. It
        /// stores the feature in the Point1 slot, so the point-feature list reports it there.
        /// </summary>
        public bool Set_PointFeatureID_DirectionMeasIDs(Int32 featureID, Int32 dirmeasIDX, Int32 dirmeasIDY, Int32 dirmeasIDZ)
        {
            _definition = Types.ElementDefinitionMethod.edm_Line3D_P1FeatDirMeas;
            _dataSource_Point1FeatureID = featureID;
            _dataSource_DirectionXMeasID = dirmeasIDX;
            _dataSource_DirectionYMeasID = dirmeasIDY;
            _dataSource_DirectionZMeasID = dirmeasIDZ;
            return this.IsValid();
        }

        /// <summary>
        /// Defines the line by a measured point and a measured direction. It fills the Point1
        /// measurement slots and the direction slots, six IDs in all.
        /// </summary>
        public bool Set_PointMeasIDs_DirectionMeasIDs(Int32 pointmeasIDX, Int32 pointmeasIDY, Int32 pointmeasIDZ, Int32 dirmeasIDX, Int32 dirmeasIDY, Int32 dirmeasIDZ)
        {
            _definition = Types.ElementDefinitionMethod.edm_Line3D_P1MeasDirMeas;
            _dataSource_Point1XMeasID = pointmeasIDX;
            _dataSource_Point1YMeasID = pointmeasIDY;
            _dataSource_Point1ZMeasID = pointmeasIDZ;
            _dataSource_DirectionXMeasID = dirmeasIDX;
            _dataSource_DirectionYMeasID = dirmeasIDY;
            _dataSource_DirectionZMeasID = dirmeasIDZ;
            return this.IsValid();
        }

        /// <summary>
        /// Validity depends only on the IDs the current method uses. For example, P1FeatP2Meas with
        /// point 1 feature 4 and point 2 measurements 7, 8 and 9 is valid, even though the
        /// direction IDs are still -1.
        /// </summary>
        public bool IsValid()
        {
            switch (this.Definition)
            {
                case Types.ElementDefinitionMethod.edm_Line3D_Feature:
                    // The test is > -1, so ID 0 counts as set. Any negative value counts as unset.
                    return (_dataSource_LineFeatureID > -1) ? true : false;
                case Types.ElementDefinitionMethod.edm_Line3D_P1FeatP2Feat:
                    return (_dataSource_Point1FeatureID > -1 && _dataSource_Point2FeatureID > -1) ? true : false;
                case Types.ElementDefinitionMethod.edm_Line3D_P1FeatP2Meas:
                    return (_dataSource_Point1FeatureID > -1 && _dataSource_Point2XMeasID > -1 && _dataSource_Point2YMeasID > -1 && _dataSource_Point2ZMeasID > -1) ? true : false;
                case Types.ElementDefinitionMethod.edm_Line3D_P1MeasP2Feat:
                    return (_dataSource_Point1XMeasID > -1 && _dataSource_Point1YMeasID > -1 && _dataSource_Point1ZMeasID > -1 && _dataSource_Point2FeatureID > -1) ? true : false;
                case Types.ElementDefinitionMethod.edm_Line3D_P1MeasP2Meas:
                    return (_dataSource_Point1XMeasID > -1 && _dataSource_Point1YMeasID > -1 && _dataSource_Point1ZMeasID > -1 && _dataSource_Point2XMeasID > -1 && _dataSource_Point2YMeasID > -1 && _dataSource_Point2ZMeasID > -1) ? true : false;
                case Types.ElementDefinitionMethod.edm_Line3D_P1FeatDirMeas:
                    return (_dataSource_Point1FeatureID > -1 && _dataSource_DirectionXMeasID > -1 && _dataSource_DirectionYMeasID > -1 && _dataSource_DirectionZMeasID > -1) ? true : false;
                case Types.ElementDefinitionMethod.edm_Line3D_P1MeasDirMeas:
                    return (_dataSource_Point1XMeasID > -1 && _dataSource_Point1YMeasID > -1 && _dataSource_Point1ZMeasID > -1 && _dataSource_DirectionXMeasID > -1 && _dataSource_DirectionYMeasID > -1 && _dataSource_DirectionZMeasID > -1) ? true : false;
                // Reached only if _definition holds a non-Line3D value. The Definition setter
                // never stores one, so this case guards values assigned by other means.
                default:
                    return false;
            }
        }

        /// <summary>
        /// Fills the caller's list with the measurement IDs the current method reads, in X, Y, Z
        /// order, with point 1 before point 2 or the direction. A null list is replaced with a new
        /// one, and an existing list is cleared and reused.
        /// </summary>
        public override void GetMeasIDList(ref List<Int32> MeasIDs)
        {
            // The list is always emptied first, so stale IDs from a previous call never survive.
            if (MeasIDs == null)
                MeasIDs = new List<Int32>();
            else
                MeasIDs.Clear();

            // An invalid element yields an empty list rather than a partial one containing -1
            // entries.
            if (!this.IsValid())
                return;

            switch (this.Definition)
            {
                case Types.ElementDefinitionMethod.edm_Line3D_Feature:                  break;
                case Types.ElementDefinitionMethod.edm_Line3D_P1FeatP2Feat:             break;
                // Only point 2 is measured here. Example: measurement IDs 7, 8 and 9 produce [7,
                // 8, 9].
                case Types.ElementDefinitionMethod.edm_Line3D_P1FeatP2Meas:
                    MeasIDs.Add(_dataSource_Point2XMeasID);
                    MeasIDs.Add(_dataSource_Point2YMeasID);
                    MeasIDs.Add(_dataSource_Point2ZMeasID);
                    break;
                case Types.ElementDefinitionMethod.edm_Line3D_P1MeasP2Feat:
                    MeasIDs.Add(_dataSource_Point1XMeasID);
                    MeasIDs.Add(_dataSource_Point1YMeasID);
                    MeasIDs.Add(_dataSource_Point1ZMeasID);
                    break;
                case Types.ElementDefinitionMethod.edm_Line3D_P1MeasP2Meas:
                    MeasIDs.Add(_dataSource_Point1XMeasID);
                    MeasIDs.Add(_dataSource_Point1YMeasID);
                    MeasIDs.Add(_dataSource_Point1ZMeasID);
                    MeasIDs.Add(_dataSource_Point2XMeasID);
                    MeasIDs.Add(_dataSource_Point2YMeasID);
                    MeasIDs.Add(_dataSource_Point2ZMeasID);
                    break;
                // The point comes from a feature, so only the three direction measurement IDs are
                // listed.
                case Types.ElementDefinitionMethod.edm_Line3D_P1FeatDirMeas:
                    MeasIDs.Add(_dataSource_DirectionXMeasID);
                    MeasIDs.Add(_dataSource_DirectionYMeasID);
                    MeasIDs.Add(_dataSource_DirectionZMeasID);
                    break;
                case Types.ElementDefinitionMethod.edm_Line3D_P1MeasDirMeas:
                    MeasIDs.Add(_dataSource_Point1XMeasID);
                    MeasIDs.Add(_dataSource_Point1YMeasID);
                    MeasIDs.Add(_dataSource_Point1ZMeasID);
                    MeasIDs.Add(_dataSource_DirectionXMeasID);
                    MeasIDs.Add(_dataSource_DirectionYMeasID);
                    MeasIDs.Add(_dataSource_DirectionZMeasID);
                    break;
                // Unreachable for a valid element, because IsValid already returned false for any
                // non-Line3D method.
                default:
                    return;
            }
        }

        /// <summary>
        /// Lists point feature IDs, in point 1 then point 2 order, only for methods that take a
        /// point from a feature. The list is reset the same way as in GetMeasIDList.
        /// </summary>
        public override void GetPointFeatureIDList(ref List<Int32> FeatIDs)
        {
            if (FeatIDs == null)
                FeatIDs = new List<Int32>();
            else
                FeatIDs.Clear();

            if (!this.IsValid())
                return;

            switch (this.Definition)
            {
                // The line-feature method and the purely measured methods contribute no point
                // features, so the list stays empty for them.
                case Types.ElementDefinitionMethod.edm_Line3D_Feature:                  break;
                case Types.ElementDefinitionMethod.edm_Line3D_P1FeatP2Feat:
                    FeatIDs.Add(_dataSource_Point1FeatureID);
                    FeatIDs.Add(_dataSource_Point2FeatureID);
                    break;
                case Types.ElementDefinitionMethod.edm_Line3D_P1FeatP2Meas:
                    FeatIDs.Add(_dataSource_Point1FeatureID);
                    break;
                case Types.ElementDefinitionMethod.edm_Line3D_P1MeasP2Feat:
                    FeatIDs.Add(_dataSource_Point2FeatureID);
                    break;
                case Types.ElementDefinitionMethod.edm_Line3D_P1MeasP2Meas:             break;
                case Types.ElementDefinitionMethod.edm_Line3D_P1FeatDirMeas:
                    FeatIDs.Add(_dataSource_Point1FeatureID);
                    break;
                case Types.ElementDefinitionMethod.edm_Line3D_P1MeasDirMeas:            break;
                default:
                    return;
            }
        }

        /// <summary>
        /// Returns a single ID only for the line-feature method. Every other method, or an invalid
        /// element, gives an empty list.
        /// </summary>
        public override void GetLineFeatureIDList(ref List<Int32> FeatIDs)
        {
            if (FeatIDs == null)
                FeatIDs = new List<Int32>();
            else
                FeatIDs.Clear();

            if (!this.IsValid())
                return;

            // The switch has no other cases, so the six point-based methods fall through and add
            // nothing.
            switch (this.Definition)
            {
                case Types.ElementDefinitionMethod.edm_Line3D_Feature:
                    FeatIDs.Add(_dataSource_LineFeatureID);
                    break;
            }
        }

        /// <summary>
        /// A 3D line never uses plane features, so this only allocates or clears the list.
        /// </summary>
        public override void GetPlaneFeatureIDList(ref List<Int32> FeatIDs)
        {
            if (FeatIDs == null)
                FeatIDs = new List<Int32>();
            else
                FeatIDs.Clear();
        }

        /// <summary>
        /// Circle features are not used either; the result is always an empty list.
        /// </summary>
        public override void GetCircleFeatureIDList(ref List<Int32> FeatIDs)
        {
            if (FeatIDs == null)
                FeatIDs = new List<Int32>();
            else
                FeatIDs.Clear();
        }

        /// <summary>
        /// No tool data is used; the list is always returned empty.
        /// </summary>
        public override void GetToolDataIDList(ref List<Int32> ToolDataIDs)
        {
            if (ToolDataIDs == null)
                ToolDataIDs = new List<Int32>();
            else
                ToolDataIDs.Clear();
        }

        /// <summary>
        /// There are no surface data sources; the list is always empty on return.
        /// </summary>
        public override void GetSurfaceDataSourceList(ref List<int> DataSources)
        {
            if (DataSources == null)
                DataSources = new List<int>();
            else
                DataSources.Clear();
        }

        /// <summary>
        /// There are no surface intensity sources; the list is always emptied or allocated.
        /// </summary>
        public override void GetSurfaceIntensityDataSourceList(ref List<int> DataSources)
        {
            if (DataSources == null)
                DataSources = new List<int>();
            else
                DataSources.Clear();
        }

        /// <summary>
        /// There are no profile sources; the list is always emptied or allocated.
        /// </summary>
        public override void GetProfileDataSourceList(ref List<int> DataSources)
        {
            if (DataSources == null)
                DataSources = new List<int>();
            else
                DataSources.Clear();
        }
        /// <summary>
        /// The element name that WriteXML and ReadXML require on the node they are given.
        /// </summary>
        public override string GetNodeName()
        {
            return "Line3D";
        }

        /// <summary>
        /// Writes the whole element as child elements of a node named Line3D, replacing its
        /// existing content. It returns false on a null or wrongly named node, or when DOM calls
        /// throw. Every ID is written whatever the definition, so unused slots appear as -1.
        /// </summary>
        public override bool WriteXML(ref XmlNode node)
        {
            if (node == null)
                return false;

            bool retVal = true;
            // A name mismatch returns before any change is made to the node.
            if (node.Name != this.GetNodeName())
                return false;

            // Clears old content so that repeated writes do not append duplicate children.
            if (node.HasChildNodes)
                node.RemoveAll();

            // New children must be created by the document that owns the node, or AppendChild
            // would reject them.
            XmlDocument linkedDoc = node.OwnerDocument;
            if (linkedDoc == null)
            {
                // Only an XmlDocument has a null OwnerDocument, so the node itself is used as the
                // factory in that case.
                if (node.NodeType == XmlNodeType.Document)
                    linkedDoc = (XmlDocument)node;
                else
                    return false;
            }

            // Both variables are reused for every field, each one becoming a new element with one
            // text child.
            XmlElement childElement = null;
            XmlText childText = null;
            // The element order below is the same order ReadXML reads them in.
            try
            {
                //---- Add line other stuff ----//
                childElement = linkedDoc.CreateElement(string.Empty, "Definition", string.Empty);
                // Written as the enum member name, which ReadXML compares against each Line3D
                // method name.
                childText = linkedDoc.CreateTextNode(this.Definition.ToString());
                childElement.AppendChild(childText);
                node.AppendChild(childElement);

                // The line feature ID is stored under FeatureID, while the point feature IDs use
                // P1_ and P2_ prefixes.
                childElement = linkedDoc.CreateElement(string.Empty, "FeatureID", string.Empty);
                childText = linkedDoc.CreateTextNode(this._dataSource_LineFeatureID.ToString());
                childElement.AppendChild(childText);
                node.AppendChild(childElement);

                childElement = linkedDoc.CreateElement(string.Empty, "P1_FeatureID", string.Empty);
                childText = linkedDoc.CreateTextNode(this._dataSource_Point1FeatureID.ToString());
                childElement.AppendChild(childText);
                node.AppendChild(childElement);

                childElement = linkedDoc.CreateElement(string.Empty, "P2_FeatureID", string.Empty);
                childText = linkedDoc.CreateTextNode(this._dataSource_Point2FeatureID.ToString());
                childElement.AppendChild(childText);
                node.AppendChild(childElement);

                childElement = linkedDoc.CreateElement(string.Empty, "P1_MeasID_X", string.Empty);
                childText = linkedDoc.CreateTextNode(this._dataSource_Point1XMeasID.ToString());
                childElement.AppendChild(childText);
                node.AppendChild(childElement);

                childElement = linkedDoc.CreateElement(string.Empty, "P1_MeasID_Y", string.Empty);
                childText = linkedDoc.CreateTextNode(this._dataSource_Point1YMeasID.ToString());
                childElement.AppendChild(childText);
                node.AppendChild(childElement);

                childElement = linkedDoc.CreateElement(string.Empty, "P1_MeasID_Z", string.Empty);
                childText = linkedDoc.CreateTextNode(this._dataSource_Point1ZMeasID.ToString());
                childElement.AppendChild(childText);
                node.AppendChild(childElement);

                childElement = linkedDoc.CreateElement(string.Empty, "P2_MeasID_X", string.Empty);
                childText = linkedDoc.CreateTextNode(this._dataSource_Point2XMeasID.ToString());
                childElement.AppendChild(childText);
                node.AppendChild(childElement);

                childElement = linkedDoc.CreateElement(string.Empty, "P2_MeasID_Y", string.Empty);
                childText = linkedDoc.CreateTextNode(this._dataSource_Point2YMeasID.ToString());
                childElement.AppendChild(childText);
                node.AppendChild(childElement);

                childElement = linkedDoc.CreateElement(string.Empty, "P2_MeasID_Z", string.Empty);
                childText = linkedDoc.CreateTextNode(this._dataSource_Point2ZMeasID.ToString());
                childElement.AppendChild(childText);
                node.AppendChild(childElement);

                childElement = linkedDoc.CreateElement(string.Empty, "Direction_MeasID_X", string.Empty);
                childText = linkedDoc.CreateTextNode(this._dataSource_DirectionXMeasID.ToString());
                childElement.AppendChild(childText);
                node.AppendChild(childElement);

                childElement = linkedDoc.CreateElement(string.Empty, "Direction_MeasID_Y", string.Empty);
                childText = linkedDoc.CreateTextNode(this._dataSource_DirectionYMeasID.ToString());
                childElement.AppendChild(childText);
                node.AppendChild(childElement);

                childElement = linkedDoc.CreateElement(string.Empty, "Direction_MeasID_Z", string.Empty);
                childText = linkedDoc.CreateTextNode(this._dataSource_DirectionZMeasID.ToString());
                childElement.AppendChild(childText);
                node.AppendChild(childElement);

                childElement = linkedDoc.CreateElement(string.Empty, "Size", string.Empty);
                // Uses three decimals, so 0.5 becomes "0.500". The decimal separator follows the
                // current culture.
                childText = linkedDoc.CreateTextNode(this._size.ToString("F3"));
                childElement.AppendChild(childText);
                node.AppendChild(childElement);

                childElement = linkedDoc.CreateElement(string.Empty, "Transparency", string.Empty);
                // Uses two decimals, so a transparency of 0.125 is written with two digits after
                // the separator.
                childText = linkedDoc.CreateTextNode(this._transparency.ToString("F2"));
                childElement.AppendChild(childText);
                node.AppendChild(childElement);

                // Only red, green and blue are written. The alpha channel is not saved, so ReadXML
                // rebuilds the colour as opaque.
                childElement = linkedDoc.CreateElement(string.Empty, "Color_Red", string.Empty);
                childText = linkedDoc.CreateTextNode(this._myColor.R.ToString());
                childElement.AppendChild(childText);
                node.AppendChild(childElement);

                childElement = linkedDoc.CreateElement(string.Empty, "Color_Green", string.Empty);
                childText = linkedDoc.CreateTextNode(this._myColor.G.ToString());
                childElement.AppendChild(childText);
                node.AppendChild(childElement);

                childElement = linkedDoc.CreateElement(string.Empty, "Color_Blue", string.Empty);
                childText = linkedDoc.CreateTextNode(this._myColor.B.ToString());
                childElement.AppendChild(childText);
                node.AppendChild(childElement);
            }
            catch (InvalidOperationException e) { string s = e.Message; retVal = false; }
            catch (ArgumentException e) { string s = e.Message; retVal = false; }

            // On an exception the partly written children are removed, leaving the node without
            // children instead of a half-written element.
            if (!retVal)
                node.RemoveAll();

            return retVal;
        }

        /// <summary>
        /// Restores the element from a Line3D node written by WriteXML. It stops at the first
        /// missing or bad value and then calls Clear, so a failed read leaves default IDs and
        /// appearance but not necessarily the old definition.
        /// </summary>
        public override bool ReadXML(XmlNode node)
        {
            if (node == null)
                return false;

            bool retVal = true;
            // A node with a different name is rejected before any state is changed.
            if (node.Name != this.GetNodeName())
                return false;

            // Applies the same owner-document rule as WriteXML: a detached node is accepted only
            // if it is the document itself.
            if (node.OwnerDocument == null)
                if (node.NodeType == XmlNodeType.Document)
                {
                    XmlDocument linkedDoc = (XmlDocument)node;
                }
                else
                {
                    return false;
                }

            // Reset first, so fields not reached because of an early failure hold defaults rather
            // than old values.
            this.Clear();

            // The prefix is empty, so each path is just the child element name.
            string prefix = "";
            string sValue = "";
            string sNodePath = "";
            Int32 iValue = -1;
            double dValue = 0.0;

            // A missing Definition element makes retVal false, which skips every later read and
            // ends in Clear.
            sNodePath = prefix + "Definition";
            retVal = XMLTools.GetXMLStringValue(node, sNodePath, out sValue);
            if (retVal)
            {
                // Compares against the enum member names exactly as WriteXML writes them. A name
                // outside the seven Line3D methods fails the read.
                if (sValue == (Types.ElementDefinitionMethod.edm_Line3D_Feature).ToString())
                    this.Definition = Types.ElementDefinitionMethod.edm_Line3D_Feature;
                else if (sValue == (Types.ElementDefinitionMethod.edm_Line3D_P1FeatP2Feat).ToString())
                    this.Definition = Types.ElementDefinitionMethod.edm_Line3D_P1FeatP2Feat;
                else if (sValue == (Types.ElementDefinitionMethod.edm_Line3D_P1FeatP2Meas).ToString())
                    this.Definition = Types.ElementDefinitionMethod.edm_Line3D_P1FeatP2Meas;
                else if (sValue == (Types.ElementDefinitionMethod.edm_Line3D_P1MeasP2Feat).ToString())
                    this.Definition = Types.ElementDefinitionMethod.edm_Line3D_P1MeasP2Feat;
                else if (sValue == (Types.ElementDefinitionMethod.edm_Line3D_P1MeasP2Meas).ToString())
                    this.Definition = Types.ElementDefinitionMethod.edm_Line3D_P1MeasP2Meas;
                else if (sValue == (Types.ElementDefinitionMethod.edm_Line3D_P1FeatDirMeas).ToString())
                    this.Definition = Types.ElementDefinitionMethod.edm_Line3D_P1FeatDirMeas;
                else if (sValue == (Types.ElementDefinitionMethod.edm_Line3D_P1MeasDirMeas).ToString())
                    this.Definition = Types.ElementDefinitionMethod.edm_Line3D_P1MeasDirMeas;
                else
                    retVal = false;
            }

            // Each block runs only if all earlier ones succeeded. One missing element stops the
            // chain, and the final Clear discards what was read.
            if (retVal)
            {
                sNodePath = prefix + "FeatureID";
                retVal = XMLTools.GetXMLInt32Value(node, sNodePath, out iValue);
                if (retVal)
                    this._dataSource_LineFeatureID = iValue;
            }


            // Point feature IDs are read as Int32, so a value that does not parse fails the read
            // the same way a missing element does.
            if (retVal)
            {
                sNodePath = prefix + "P1_FeatureID";
                retVal = XMLTools.GetXMLInt32Value(node, sNodePath, out iValue);
                if (retVal)
                    this._dataSource_Point1FeatureID = iValue;
            }

            if (retVal)
            {
                sNodePath = prefix + "P2_FeatureID";
                retVal = XMLTools.GetXMLInt32Value(node, sNodePath, out iValue);
                if (retVal)
                    this._dataSource_Point2FeatureID = iValue;
            }

            if (retVal)
            {
                sNodePath = prefix + "P1_MeasID_X";
                retVal = XMLTools.GetXMLInt32Value(node, sNodePath, out iValue);
                if (retVal)
                    this._dataSource_Point1XMeasID = iValue;
            }

            if (retVal)
            {
                sNodePath = prefix + "P1_MeasID_Y";
                retVal = XMLTools.GetXMLInt32Value(node, sNodePath, out iValue);
                if (retVal)
                    this._dataSource_Point1YMeasID = iValue;
            }

            if (retVal)
            {
                sNodePath = prefix + "P1_MeasID_Z";
                retVal = XMLTools.GetXMLInt32Value(node, sNodePath, out iValue);
                if (retVal)
                    this._dataSource_Point1ZMeasID = iValue;
            }

            if (retVal)
            {
                sNodePath = prefix + "P2_MeasID_X";
                retVal = XMLTools.GetXMLInt32Value(node, sNodePath, out iValue);
                if (retVal)
                    this._dataSource_Point2XMeasID = iValue;
            }

            if (retVal)
            {
                sNodePath = prefix + "P2_MeasID_Y";
                retVal = XMLTools.GetXMLInt32Value(node, sNodePath, out iValue);
                if (retVal)
                    this._dataSource_Point2YMeasID = iValue;
            }

            if (retVal)
            {
                sNodePath = prefix + "P2_MeasID_Z";
                retVal = XMLTools.GetXMLInt32Value(node, sNodePath, out iValue);
                if (retVal)
                    this._dataSource_Point2ZMeasID = iValue;
            }

            if (retVal)
            {
                sNodePath = prefix + "Direction_MeasID_X";
                retVal = XMLTools.GetXMLInt32Value(node, sNodePath, out iValue);
                if (retVal)
                    this._dataSource_DirectionXMeasID = iValue;
            }

            if (retVal)
            {
                sNodePath = prefix + "Direction_MeasID_Y";
                retVal = XMLTools.GetXMLInt32Value(node, sNodePath, out iValue);
                if (retVal)
                    this._dataSource_DirectionYMeasID = iValue;
            }

            if (retVal)
            {
                sNodePath = prefix + "Direction_MeasID_Z";
                retVal = XMLTools.GetXMLInt32Value(node, sNodePath, out iValue);
                if (retVal)
                    this._dataSource_DirectionZMeasID = iValue;
            }

            // Size is assigned to the field directly, so the stored value is the parsed number as
            // read, without the 0.1 minimum the Size setter applies.
            if (retVal)
            {
                sNodePath = prefix + "Size";
                retVal = XMLTools.GetXMLDoubleValue(node, sNodePath, out dValue);
                if (retVal)
                    this._size = dValue;
            }

            // Transparency is also stored directly, without the 0 to 1 clamp of the Transparency
            // setter.
            if (retVal)
            {
                sNodePath = prefix + "Transparency";
                retVal = XMLTools.GetXMLDoubleValue(node, sNodePath, out dValue);
                if (retVal)
                    this._transparency = dValue;
            }

            // Colour parts are collected first and applied together only when all three parsed and
            // were in range.
            byte rByte = 0;
            byte gByte = 0;
            byte bByte = 0;

            if (retVal)
            {
                sNodePath = prefix + "Color_Red";
                retVal = XMLTools.GetXMLInt32Value(node, sNodePath, out iValue);
                // Each part must lie between 0 and 255. A value such as 300 or -1 fails the whole
                // read rather than being clamped.
                if (retVal && iValue > -1 && iValue < 256)
                    rByte = (byte)iValue;
                else
                    retVal = false;
            }

            if (retVal)
            {
                sNodePath = prefix + "Color_Green";
                retVal = XMLTools.GetXMLInt32Value(node, sNodePath, out iValue);
                if (retVal && iValue > -1 && iValue < 256)
                    gByte = (byte)iValue;
                else
                    retVal = false;
            }

            if (retVal)
            {
                sNodePath = prefix + "Color_Blue";
                retVal = XMLTools.GetXMLInt32Value(node, sNodePath, out iValue);
                if (retVal && iValue > -1 && iValue < 256)
                    bByte = (byte)iValue;
                else
                    retVal = false;
            }

            // FromArgb with three arguments yields a fully opaque colour.
            if (retVal)
                this.MyColor = Color.FromArgb(rByte, gByte, bByte);

            // Any failure ends with a reset of IDs and appearance. Definition is not reset, so it
            // may already hold the value read from the node.
            if (!retVal)
                this.Clear();

            return retVal;
        }
    }
}
