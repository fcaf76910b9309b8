/*
 * Holds the settings of a two-dimensional line element: which of twelve construction methods
 * defines the line, the feature and measurement IDs that feed it, and its drawn size and colour. A
 * caller picks a method through one of the Set_ methods. The chosen method stores its method and
 * IDs and reports through IsValid whether every ID that method needs is set. The Get...IDList
 * overrides then hand the needed IDs to the caller, sorted into measurement, point-feature and
 * line-feature lists, and they return empty lists while the element is invalid. WriteXML and
 * ReadXML store and restore the state as child elements of a node named Line2D, and Clear puts the
 * IDs, size and colour back to their defaults.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using GoHMI;

namespace GoHMI.MyVisualizerOutput
{
    /// <summary>
    /// The twelve ID fields below are storage shared by all definition methods. A given method
    /// reads only a subset of them, and the rest keep whatever they last held.
    /// </summary>
    public class ElementLine2D: ElementBase
    {
        /// <summary>
        /// IsValid counts any value above -1 as set. Clear resets all twelve of these IDs to -1,
        /// including the Direction, Slope, Offset and Angle ones whose comments do not say so.
        /// </summary>
        private int _dataSource_Point1FeatureID;      // data source Point1 Feature ID (-1 if none);
        private int _dataSource_Point1XMeasID;     // data source Point1 X Measurement ID (-1 if none);
        private int _dataSource_Point1ZMeasID;     // data source Point 1 Z Measurement ID (-1 if none);
        private int _dataSource_Point2FeatureID;   // data source Point2 Feature ID (-1 if none);
        private int _dataSource_Point2XMeasID;     // data source Point2 X Measurement ID (-1 if none);
        private int _dataSource_Point2ZMeasID;     // data source Point 2 Z Measurement ID (-1 if none);
        private int _dataSource_DirectionXMeasID;  // data source Direction X Measurement ID;
        private int _dataSource_DirectionZMeasID;  // data source Direction Z Measurement ID;
        private int _dataSource_SlopeMeasID;       // data source Slope Measurement ID;
        private int _dataSource_OffsetMeasID;      // data source Offset Measurement ID;
        private int _dataSource_AngleMeasID;       // data source Angle Measurement ID;
        private int _dataSource_LineFeatureID;     // data source Line Feature ID (-1 if none);

        /// <summary>
        /// _type is assigned elem_Line2D in the constructor. AssignFromBase checks this value on
        /// the source before casting it to ElementLine2D.
        /// </summary>
        public override Types.ElementType Type { get { return _type; } }

        /// <summary>
        /// IsValid and the Get...IDList methods switch on this value to decide which IDs matter.
        /// </summary>
        public override  Types.ElementDefinitionMethod Definition
        {
            get { return _definition; }
            set
            {
                // Only the twelve edm_Line2D_ methods are accepted, and any other value is ignored
                // without error, so the previous definition stays. Example: after
                // edm_Line2D_P1FeatSlope, assigning a method not in this list leaves
                // edm_Line2D_P1FeatSlope in place.
                if( (value == Types.ElementDefinitionMethod.edm_Line2D_Feature)
                   || (value == Types.ElementDefinitionMethod.edm_Line2D_P1FeatP2Feat)
                   || (value == Types.ElementDefinitionMethod.edm_Line2D_P1FeatP2Meas)
                   || (value == Types.ElementDefinitionMethod.edm_Line2D_P1MeasP2Feat)
                   || (value == Types.ElementDefinitionMethod.edm_Line2D_P1MeasP2Meas)
                   || (value == Types.ElementDefinitionMethod.edm_Line2D_P1FeatDirMeas)
                   || (value == Types.ElementDefinitionMethod.edm_Line2D_P1MeasDirMeas)
                   || (value == Types.ElementDefinitionMethod.edm_Line2D_P1FeatSlope)
                   || (value == Types.ElementDefinitionMethod.edm_Line2D_P1MeasSlope)
                   || (value == Types.ElementDefinitionMethod.edm_Line2D_P1FeatAngle)
                   || (value == Types.ElementDefinitionMethod.edm_Line2D_P1MeasAngle)
                   || (value == Types.ElementDefinitionMethod.edm_Line2D_OffsetAngle)
                   )
                {
                    _definition = value;
                }
                return;
            }
        }

        /// <summary>
        /// Plain auto-property: Clear, AssignFromBase, AssignFrom, WriteXML and ReadXML leave it
        /// untouched.
        /// </summary>
        public override double Transparency { get; set; }

        /// <summary>
        /// Floors the size at 0.1: setting 0.05 or a negative number stores 0.1, while 0.1 and
        /// above are kept as given. Clear, AssignFrom, AssignFromBase and ReadXML write _size
        /// directly and do not pass through this floor.
        /// </summary>
        public override double Size
        {
            get { return _size; }
            set
            {
                if (value < 0.1) { _size = 0.1; }
                else { _size = value; }
            }
        }
        /// <summary>
        /// Clear sets the backing field to yellow. ReadXML assigns it through this property once
        /// all three colour channels have been read.
        /// </summary>
        public override System.Drawing.Color MyColor { get { return _myColor; } set { _myColor = value; } } 

        /// <summary>
        /// These twelve properties read and write the ID fields with no check. Unlike the Set_
        /// methods they do not change Definition, so IsValid has to be called afterwards to learn
        /// whether the current definition is satisfied.
        /// </summary>
        public int DataSource_Point1FeatureID { get { return _dataSource_Point1FeatureID; } set { _dataSource_Point1FeatureID = value; } }
        public int DataSource_Point1XMeasID { get { return _dataSource_Point1XMeasID; } set { _dataSource_Point1XMeasID = value; } }
        public int DataSource_Point1ZMeasID { get { return _dataSource_Point1ZMeasID; } set { _dataSource_Point1ZMeasID = value; } }
        public int DataSource_Point2FeatureID { get { return _dataSource_Point2FeatureID; } set { _dataSource_Point2FeatureID = value; } }
        public int DataSource_Point2XMeasID { get { return _dataSource_Point2XMeasID; } set { _dataSource_Point2XMeasID = value; } }
        public int DataSource_Point2ZMeasID { get { return _dataSource_Point2ZMeasID; } set { _dataSource_Point2ZMeasID = value; } }
        public int DataSource_DirectionXMeasID { get { return _dataSource_DirectionXMeasID; } set { _dataSource_DirectionXMeasID = value; } }
        public int DataSource_DirectionZMeasID { get { return _dataSource_DirectionZMeasID; } set { _dataSource_DirectionZMeasID = value; } }
        public int DataSource_SlopeMeasID { get { return _dataSource_SlopeMeasID; } set { _dataSource_SlopeMeasID = value; } }
        public int DataSource_OffsetMeasID { get { return _dataSource_OffsetMeasID; } set { _dataSource_OffsetMeasID = value; } }
        public int DataSource_AngleMeasID { get { return _dataSource_AngleMeasID; } set { _dataSource_AngleMeasID = value; } }
        public int DataSource_LineFeatureID { get { return _dataSource_LineFeatureID; } set { _dataSource_LineFeatureID = value; } }

        //
        // constructor
        //
        public ElementLine2D():base()
        {
            // Type returns this inherited field, so it is set before anything else in the
            // constructor.
            _type = Types.ElementType.elem_Line2D;
            // The property setter accepts edm_Line2D_Feature. Clear then sets the line feature ID
            // to -1, so a new element starts invalid until a line feature ID is given.
            this.Definition = Types.ElementDefinitionMethod.edm_Line2D_Feature;
            this.Clear();
        }
        //
        // clear
        //
        public void Clear()
        {
            // Definition is not touched here. After Clear the element keeps its method but IsValid
            // returns false, because every case in IsValid needs at least one ID above -1.
            _dataSource_Point1FeatureID = -1;     
            _dataSource_Point1XMeasID = -1;     
            _dataSource_Point1ZMeasID = -1;     
            _dataSource_Point2FeatureID = -1;     
            _dataSource_Point2XMeasID = -1;        
            _dataSource_Point2ZMeasID = -1;    
            _dataSource_DirectionXMeasID = -1;     
            _dataSource_DirectionZMeasID = -1;     
            _dataSource_SlopeMeasID = -1;  
            _dataSource_OffsetMeasID = -1;   
            _dataSource_AngleMeasID = -1;
            _dataSource_LineFeatureID = -1;

            // Written straight to the field; 0.5 is already above the 0.1 floor of Size.
            this._size = 0.5; 
            this._myColor = System.Drawing.Color.Yellow;
        }

        //
        // Assign From Base
        //
        public override bool AssignFromBase(ElementBase source)
        {
            // A source whose Type is not elem_Line2D returns false before the cast and leaves this
            // element unchanged.
            if (source.Type != Types.ElementType.elem_Line2D) { return false; }
            ElementLine2D sourceLine = (ElementLine2D)source;


            // Definition, all twelve IDs, size and colour are copied, so afterwards both elements
            // give the same IsValid result and the same ID lists.
            this.Definition = sourceLine.Definition;

            this._dataSource_Point1FeatureID = sourceLine._dataSource_Point1FeatureID;     // data source Point1 Feature ID (-1 if none);
            this._dataSource_Point1XMeasID = sourceLine._dataSource_Point1XMeasID;     // data source Point1 X Measurement ID (-1 if none);
            this._dataSource_Point1ZMeasID = sourceLine._dataSource_Point1ZMeasID;     // data source Point 1 Z Measurement ID (-1 if none);
            this._dataSource_Point2FeatureID = sourceLine._dataSource_Point2FeatureID;   // data source Point2 Feature ID (-1 if none);
            this._dataSource_Point2XMeasID = sourceLine._dataSource_Point2XMeasID;     // data source Point2 X Measurement ID (-1 if none);
            this._dataSource_Point2ZMeasID = sourceLine._dataSource_Point2ZMeasID;     // data source Point 2 Z Measurement ID (-1 if none);
            this._dataSource_DirectionXMeasID = sourceLine._dataSource_DirectionXMeasID;  // data source Direction X Measurement ID;
            this._dataSource_DirectionZMeasID = sourceLine._dataSource_DirectionZMeasID;  // data source Direction Z Measurement ID;
            this._dataSource_SlopeMeasID = sourceLine._dataSource_SlopeMeasID;       // data source Slope Measurement ID;
            this._dataSource_OffsetMeasID = sourceLine._dataSource_OffsetMeasID;      // data source Offset Measurement ID;
            this._dataSource_AngleMeasID = sourceLine._dataSource_AngleMeasID;       // data source Angle Measurement ID;
            this._dataSource_LineFeatureID = sourceLine._dataSource_LineFeatureID;     // data source Line Feature ID (-1 if none);

            // Size and colour are copied field to field, so the Size setter's floor is not applied
            // here.
            this._size = sourceLine._size;                      
            this._myColor = sourceLine._myColor;

            return true;
        }

        //
        // Assign From
        //
        public void AssignFrom(ElementLine2D source)
        {
            // Same copy as AssignFromBase, but typed to ElementLine2D, so there is no type check
            // and no result to return.
            this.Definition = source.Definition;

            this._dataSource_Point1FeatureID = source._dataSource_Point1FeatureID;     // data source Point1 Feature ID (-1 if none);
            this._dataSource_Point1XMeasID = source._dataSource_Point1XMeasID;     // data source Point1 X Measurement ID (-1 if none);
            this._dataSource_Point1ZMeasID = source._dataSource_Point1ZMeasID;     // data source Point 1 Z Measurement ID (-1 if none);
            this._dataSource_Point2FeatureID = source._dataSource_Point2FeatureID;   // data source Point2 Feature ID (-1 if none);
            this._dataSource_Point2XMeasID = source._dataSource_Point2XMeasID;     // data source Point2 X Measurement ID (-1 if none);
            this._dataSource_Point2ZMeasID = source._dataSource_Point2ZMeasID;     // data source Point 2 Z Measurement ID (-1 if none);
            this._dataSource_DirectionXMeasID = source._dataSource_DirectionXMeasID;  // data source Direction X Measurement ID;
            this._dataSource_DirectionZMeasID = source._dataSource_DirectionZMeasID;  // data source Direction Z Measurement ID;
            this._dataSource_SlopeMeasID = source._dataSource_SlopeMeasID;       // data source Slope Measurement ID;
            this._dataSource_OffsetMeasID = source._dataSource_OffsetMeasID;      // data source Offset Measurement ID;
            this._dataSource_AngleMeasID = source._dataSource_AngleMeasID;       // data source Angle Measurement ID;
            this._dataSource_LineFeatureID = source._dataSource_LineFeatureID;     // data source Line Feature ID (-1 if none);

            this._size = source._size;                      
            this._myColor = source._myColor;
        }
        //
        // Setters
        //
        public bool Set_FeatureID( int featureID)
        {
            // Each Set_ method writes _definition directly and assigns only the IDs its method
            // uses. IDs belonging to other methods keep their old values, but IsValid and the list
            // methods ignore them. Example: Set_FeatureID(-1) stores the definition yet returns
            // false.
            _definition = Types.ElementDefinitionMethod.edm_Line2D_Feature;
            _dataSource_LineFeatureID = featureID;
            return IsValid();
        }
        /// <summary>
        /// Example: (4, 7) returns true. (4, -1) stores both values and returns false, because the
        /// second point feature is unset.
        /// </summary>
        public bool Set_Point1FeatureID_Point2FeatureID(int point1FeatureID, int point2FeatureID)
        {
            _definition = Types.ElementDefinitionMethod.edm_Line2D_P1FeatP2Feat;
            _dataSource_Point1FeatureID = point1FeatureID;
            _dataSource_Point2FeatureID = point2FeatureID;
            return IsValid();
        }
        /// <summary>
        /// Point 2 comes from an X and a Z measurement ID. All three arguments must be above -1 for
        /// a true result.
        /// </summary>
        public bool Set_Point1FeatureID_Point2MeasIDs(int point1FeatureID, int point2XMeasID, int point2ZMeasID)
        {
            _definition = Types.ElementDefinitionMethod.edm_Line2D_P1FeatP2Meas;
            _dataSource_Point1FeatureID = point1FeatureID;
            _dataSource_Point2XMeasID = point2XMeasID;
            _dataSource_Point2ZMeasID = point2ZMeasID;
            return IsValid();
        }
        /// <summary>
        /// Mirror of the previous setter: point 1 comes from X and Z measurements, and point 2 from
        /// a feature.
        /// </summary>
        public bool Set_Point1MeasIDs_Point2FeatureID(int point1XMeasID, int point1ZMeasID, int point2FeatureID)
        {
            _definition = Types.ElementDefinitionMethod.edm_Line2D_P1MeasP2Feat;
            _dataSource_Point1XMeasID = point1XMeasID;
            _dataSource_Point1ZMeasID = point1ZMeasID;
            _dataSource_Point2FeatureID = point2FeatureID;
            return IsValid();
        }
        /// <summary>
        /// Four measurement IDs. GetMeasIDList returns them in the order P1 X, P1 Z, P2 X, P2 Z.
        /// </summary>
        public bool Set_Point1MeasIDs_Point2MeasIDs(int point1XMeasID, int point1ZMeasID, int point2XMeasID, int point2ZMeasID)
        {
            _definition = Types.ElementDefinitionMethod.edm_Line2D_P1MeasP2Meas;
            _dataSource_Point1XMeasID = point1XMeasID;
            _dataSource_Point1ZMeasID = point1ZMeasID;
            _dataSource_Point2XMeasID = point2XMeasID;
            _dataSource_Point2ZMeasID = point2ZMeasID;
            return IsValid();
        }
        /// <summary>
        /// The single point goes into the Point1 feature field. The slope and angle methods use the
        /// same field for their point.
        /// </summary>
        public bool Set_PointFeatureID_DirectionMeasIDs(int pointFeatureID, int directionXMeasID, int directionZMeasID)
        {
            _definition = Types.ElementDefinitionMethod.edm_Line2D_P1FeatDirMeas;
            _dataSource_Point1FeatureID = pointFeatureID;
            _dataSource_DirectionXMeasID = directionXMeasID;
            _dataSource_DirectionZMeasID = directionZMeasID;
            return IsValid();
        }
        /// <summary>
        /// A point built from measurements goes into the Point1 X and Z fields, the same fields the
        /// P1Meas two-point methods use.
        /// </summary>
        public bool Set_PointMeasIDs_DirectionMeasIDs(int pointXMeasID, int pointZMeasID, int directionXMeasID, int directionZMeasID)
        {
            _definition = Types.ElementDefinitionMethod.edm_Line2D_P1MeasDirMeas;
            _dataSource_Point1XMeasID = pointXMeasID;
            _dataSource_Point1ZMeasID = pointZMeasID;
            _dataSource_DirectionXMeasID = directionXMeasID;
            _dataSource_DirectionZMeasID = directionZMeasID;
            return IsValid();
        }
        /// <summary>
        /// A point feature plus one slope measurement; the result is true only if both IDs are
        /// above -1.
        /// </summary>
        public bool Set_PointFeatureID_SlopeMeasID(int pointFeatureID, int slopeMeasID)
        {
            _definition = Types.ElementDefinitionMethod.edm_Line2D_P1FeatSlope;
            _dataSource_Point1FeatureID = pointFeatureID;
            _dataSource_SlopeMeasID = slopeMeasID;
            return IsValid();
        }
        /// <summary>
        /// Point from X and Z measurements plus a slope measurement. GetMeasIDList later returns
        /// the three IDs in the order X, Z, slope.
        /// </summary>
        public bool Set_PointMeasIDs_SlopeMeasID(int pointXMeasID, int pointZMeasID, int slopeMeasID)
        {
            _definition = Types.ElementDefinitionMethod.edm_Line2D_P1MeasSlope;
            _dataSource_Point1XMeasID = pointXMeasID;
            _dataSource_Point1ZMeasID = pointZMeasID;
            _dataSource_SlopeMeasID = slopeMeasID;
            return IsValid();
        }
        /// <summary>
        /// Point feature plus angle measurement, selecting edm_Line2D_P1FeatAngle.
        /// </summary>
        public bool Set_PointFeatureID_AngleMeasID(int pointFeatureID, int angleMeasID)
        {
            _definition = Types.ElementDefinitionMethod.edm_Line2D_P1FeatAngle;
            _dataSource_Point1FeatureID = pointFeatureID;
            _dataSource_AngleMeasID = angleMeasID;
            return IsValid();
        }
        /// <summary>
        /// This three-argument overload shares its name with the two-argument one. It takes X and Z
        /// measurement IDs for the point and selects edm_Line2D_P1MeasAngle, so the argument count
        /// decides which definition is stored.
        /// </summary>
        public bool Set_PointFeatureID_AngleMeasID(int pointXMeasID, int pointZMeasID, int angleMeasID)
        {
            _definition = Types.ElementDefinitionMethod.edm_Line2D_P1MeasAngle;
            _dataSource_Point1XMeasID = pointXMeasID;
            _dataSource_Point1ZMeasID = pointZMeasID;
            _dataSource_AngleMeasID = angleMeasID;
            return IsValid();
        }
        /// <summary>
        /// Uses no point at all; only the offset and angle measurements count.
        /// </summary>
        public bool Set_OffsetMeasID_AngleMeasID(int offsetMeasID, int angleMeasID)
        {
            _definition = Types.ElementDefinitionMethod.edm_Line2D_OffsetAngle;
            _dataSource_OffsetMeasID = offsetMeasID;
            _dataSource_AngleMeasID = angleMeasID;
            return IsValid();
        }

        //
        // Check Is Valid
        //
        public bool IsValid()
        {
            // Starts false so that a definition reaching the default branch reports invalid.
            bool ret = false;

            // Each case requires exactly the IDs that its Set_ method assigns, and it treats 0 as
            // a valid ID. Example: edm_Line2D_P1MeasSlope with X=2, Z=3, slope=-1 gives false;
            // with slope=0 it gives true.
            switch (Definition)
            {
                case Types.ElementDefinitionMethod.edm_Line2D_Feature:
                    ret = (this._dataSource_LineFeatureID > -1);
                    break;
                case Types.ElementDefinitionMethod.edm_Line2D_P1FeatP2Feat:
                    ret = (this._dataSource_Point1FeatureID > -1) && (this._dataSource_Point2FeatureID > -1);
                    break;
                case Types.ElementDefinitionMethod.edm_Line2D_P1FeatP2Meas:
                    ret = (this._dataSource_Point1FeatureID > -1)
                        && (this._dataSource_Point2XMeasID > -1) && (this._dataSource_Point2ZMeasID > -1);
                    break;
                case Types.ElementDefinitionMethod.edm_Line2D_P1MeasP2Feat:
                    ret = (this._dataSource_Point1XMeasID > -1) && (this._dataSource_Point1ZMeasID > -1)
                        && (this._dataSource_Point2FeatureID > -1);
                    break;
                case Types.ElementDefinitionMethod.edm_Line2D_P1MeasP2Meas:
                    ret = (this._dataSource_Point1XMeasID > -1) && (this._dataSource_Point1ZMeasID > -1)
                        && (this._dataSource_Point2XMeasID > -1) && (this._dataSource_Point2ZMeasID > -1);
                    break;
                case Types.ElementDefinitionMethod.edm_Line2D_P1FeatDirMeas:
                    ret = (this._dataSource_Point1FeatureID > -1)
                        && (this._dataSource_DirectionXMeasID > -1) && (this._dataSource_DirectionZMeasID > -1);
                    break;
                case Types.ElementDefinitionMethod.edm_Line2D_P1MeasDirMeas:
                    ret = (this._dataSource_Point1XMeasID > -1) && (this._dataSource_Point1ZMeasID > -1)
                        && (this._dataSource_DirectionXMeasID > -1) && (this._dataSource_DirectionZMeasID > -1);
                    break;
                case Types.ElementDefinitionMethod.edm_Line2D_P1FeatSlope:
                    ret = (this._dataSource_Point1FeatureID > -1) && (this._dataSource_SlopeMeasID > -1);
                    break;
                case Types.ElementDefinitionMethod.edm_Line2D_P1MeasSlope:
                    ret = (this._dataSource_Point1XMeasID > -1) && (this._dataSource_Point1ZMeasID > -1)
                        && (this._dataSource_SlopeMeasID > -1);
                    break;
                case Types.ElementDefinitionMethod.edm_Line2D_P1FeatAngle:
                    ret = (this._dataSource_Point1FeatureID > -1)
                        && (this._dataSource_AngleMeasID > -1);
                    break;
                case Types.ElementDefinitionMethod.edm_Line2D_P1MeasAngle:
                    ret = (this._dataSource_Point1XMeasID > -1) && (this._dataSource_Point1ZMeasID > -1)
                        && (this._dataSource_AngleMeasID > -1);
                    break;
                case Types.ElementDefinitionMethod.edm_Line2D_OffsetAngle:
                    ret = (this._dataSource_OffsetMeasID > -1)
                        && (this._dataSource_AngleMeasID > -1);
                    break;
                default:
                    break;
            }

            return ret;
        }

        //
        // Get Measurement ID List
        //
        public override void GetMeasIDList(ref List<int> MeasIDs)
        {
            // The ref list is created when null and emptied otherwise, so IDs from an earlier call
            // do not remain. Every Get...List method below opens the same way.
            if (MeasIDs == null) { MeasIDs = new List<int>(); } else { MeasIDs.Clear(); }

            // An invalid element returns the empty list, so a partly set definition contributes no
            // IDs.
            if (!IsValid()) { return; }
            // Only measurement IDs are added here; feature IDs of the same definition go to
            // GetPointFeatureIDList or GetLineFeatureIDList. edm_Line2D_Feature and
            // edm_Line2D_P1FeatP2Feat have no case and leave the list empty. Example: P1FeatP2Meas
            // with P1 feature 5, P2 X 8 and P2 Z 9 yields [8, 9].
            switch (Definition)
            {
                case Types.ElementDefinitionMethod.edm_Line2D_P1FeatP2Meas:
                    MeasIDs.Add(_dataSource_Point2XMeasID);
                    MeasIDs.Add(_dataSource_Point2ZMeasID);
                    break;
                case Types.ElementDefinitionMethod.edm_Line2D_P1MeasP2Feat:
                    MeasIDs.Add(_dataSource_Point1XMeasID);
                    MeasIDs.Add(_dataSource_Point1ZMeasID);
                    break;
                case Types.ElementDefinitionMethod.edm_Line2D_P1MeasP2Meas:
                    MeasIDs.Add(_dataSource_Point1XMeasID);
                    MeasIDs.Add(_dataSource_Point1ZMeasID);
                    MeasIDs.Add(_dataSource_Point2XMeasID);
                    MeasIDs.Add(_dataSource_Point2ZMeasID);
                    break;
                case Types.ElementDefinitionMethod.edm_Line2D_P1FeatDirMeas:
                    MeasIDs.Add(_dataSource_DirectionXMeasID);
                    MeasIDs.Add(_dataSource_DirectionZMeasID);
                    break;
                case Types.ElementDefinitionMethod.edm_Line2D_P1MeasDirMeas:
                    MeasIDs.Add(_dataSource_Point1XMeasID);
                    MeasIDs.Add(_dataSource_Point1ZMeasID);
                    MeasIDs.Add(_dataSource_DirectionXMeasID);
                    MeasIDs.Add(_dataSource_DirectionZMeasID);
                    break;
                case Types.ElementDefinitionMethod.edm_Line2D_P1FeatSlope:
                    MeasIDs.Add(_dataSource_SlopeMeasID);
                    break;
                case Types.ElementDefinitionMethod.edm_Line2D_P1MeasSlope:
                    MeasIDs.Add(_dataSource_Point1XMeasID);
                    MeasIDs.Add(_dataSource_Point1ZMeasID);
                    MeasIDs.Add(_dataSource_SlopeMeasID);
                    break;
                case Types.ElementDefinitionMethod.edm_Line2D_P1FeatAngle:
                    MeasIDs.Add(_dataSource_AngleMeasID);
                    break;
                case Types.ElementDefinitionMethod.edm_Line2D_P1MeasAngle:
                    MeasIDs.Add(_dataSource_Point1XMeasID);
                    MeasIDs.Add(_dataSource_Point1ZMeasID);
                    MeasIDs.Add(_dataSource_AngleMeasID);
                    break;
                case Types.ElementDefinitionMethod.edm_Line2D_OffsetAngle:
                    MeasIDs.Add(_dataSource_OffsetMeasID);
                    MeasIDs.Add(_dataSource_AngleMeasID);
                    break;
                default:
                    break;
            }


            return;
        }
        //
        // Get Point Feature ID List
        //
        public override void GetPointFeatureIDList(ref List<int> FeatIDs)
        {
            if (FeatIDs == null) { FeatIDs = new List<int>(); } else { FeatIDs.Clear(); }

            // As in GetMeasIDList, an invalid element leaves the list empty.
            if (!IsValid()) { return; }
            // Point feature IDs only. P1MeasP2Meas, P1MeasDirMeas, P1MeasSlope, P1MeasAngle,
            // OffsetAngle and edm_Line2D_Feature fall to default and return empty. P1FeatP2Feat
            // returns point 1, then point 2.
            switch (Definition)
            {
                case Types.ElementDefinitionMethod.edm_Line2D_P1FeatP2Feat:
                    FeatIDs.Add(_dataSource_Point1FeatureID);
                    FeatIDs.Add(_dataSource_Point2FeatureID);
                    break;
                case Types.ElementDefinitionMethod.edm_Line2D_P1FeatP2Meas:
                    FeatIDs.Add(_dataSource_Point1FeatureID);
                    break;
                case Types.ElementDefinitionMethod.edm_Line2D_P1MeasP2Feat:
                    FeatIDs.Add(_dataSource_Point2FeatureID);
                    break;
                case Types.ElementDefinitionMethod.edm_Line2D_P1FeatDirMeas:
                    FeatIDs.Add(_dataSource_Point1FeatureID);
                    break;
                case Types.ElementDefinitionMethod.edm_Line2D_P1FeatSlope:
                    FeatIDs.Add(_dataSource_Point1FeatureID);
                    break;
                case Types.ElementDefinitionMethod.edm_Line2D_P1FeatAngle:
                    FeatIDs.Add(_dataSource_Point1FeatureID);
                    break;
                default:
                    break;
            }


            return;
        }
        //
        // Get Line Feature ID List
        //
        public override void GetLineFeatureIDList(ref List<int> FeatIDs)
        {
            if (FeatIDs == null) { FeatIDs = new List<int>(); } else { FeatIDs.Clear(); }
            if (!IsValid()) { return; }
            // edm_Line2D_Feature is the only definition that draws on a line feature, so every
            // other valid definition yields an empty list here.
            if (Definition == Types.ElementDefinitionMethod.edm_Line2D_Feature)
            {
                FeatIDs.Add(_dataSource_LineFeatureID);
            }
            return;
        }
        //
        // Get Plane Feature ID List
        //
        public override void GetPlaneFeatureIDList(ref List<int> FeatIDs)
        {
            // A 2D line uses no plane features, so the list stays empty after the null-or-clear
            // step.
            if (FeatIDs == null) { FeatIDs = new List<int>(); } else { FeatIDs.Clear(); }
            return;
        }
        //
        // Get Circle Feature ID List
        //
        public override void GetCircleFeatureIDList(ref List<int> FeatIDs)
        {
            // Circle features are not a source for this element; the list is returned empty.
            if (FeatIDs == null) { FeatIDs = new List<int>(); } else { FeatIDs.Clear(); }
            return;
        }
        //
        // Get Tool Data ID List
        //
        public override void GetToolDataIDList(ref List<int> ToolDataIDs)
        {
            // No tool data IDs are used by this element; the list is returned empty.
            if (ToolDataIDs == null) { ToolDataIDs = new List<int>(); } else { ToolDataIDs.Clear(); }
            return;
        }
        //
        // Get Surface Data Source List
        //
        public override void GetSurfaceDataSourceList(ref List<int> DataSources)
        {
            // The list is returned empty; this element takes no surface data source.
            if (DataSources == null) { DataSources = new List<int>(); } else { DataSources.Clear(); }
            return;
        }
        //
        // Get Surface Intensity Data Source List
        //
        public override void GetSurfaceIntensityDataSourceList(ref List<int> DataSources)
        {
            // The list is returned empty; no surface intensity source is used.
            if (DataSources == null) { DataSources = new List<int>(); } else { DataSources.Clear(); }
            return;
        }
        //
        // Get Profile Data Source List
        //
        public override void GetProfileDataSourceList(ref List<int> DataSources)
        {
            // The list is returned empty; no profile data source is used.
            if (DataSources == null) { DataSources = new List<int>(); } else { DataSources.Clear(); }
            return;
        }
        //
        // Get Node Name
        //
        public override string GetNodeName()
        {
            // WriteXML and ReadXML compare the node's name with this value and return false for
            // any other name.
            return "Line2D";
        }
        //
        // Write Settings to XML
        //
        public override bool WriteXML(ref XmlNode node)
        {
            // A null node, or one whose name is not Line2D, gets false and nothing is written.
            if (node == null) { return false; }
            bool bRes = true;

            if (node.Name != GetNodeName())
            {
                return false;
            }
            // Old children are removed first so that repeated writes do not pile up duplicate
            // elements. RemoveAll on an element also drops its attributes.
            if (node.HasChildNodes)
            {
                node.RemoveAll();
            }

            // New elements must be created by the document that owns the node. A document node has
            // no OwnerDocument, so it serves as its own factory; any other node without an owner
            // makes the write fail.
            XmlDocument doc = node.OwnerDocument;
            if (doc == null)
            {
                if (node.NodeType == XmlNodeType.Document)
                {
                    doc = (XmlDocument)node;
                }
                else
                {
                    return false;
                }
            }
            XmlElement elem = null;
            XmlText text = null;

            try
            {
                // Definition is written as the enum name, and ReadXML matches it by comparing
                // strings with the same ToString result.
                elem = doc.CreateElement(string.Empty, "Definition", string.Empty);
                text = doc.CreateTextNode(Definition.ToString());
                elem.AppendChild(text);
                node.AppendChild(elem);

                // All twelve IDs are written whatever the definition, including unused ones that
                // hold -1 or earlier values, so ReadXML restores every ID field.
                elem = doc.CreateElement(string.Empty, "FeatureID", string.Empty);
                text = doc.CreateTextNode( this._dataSource_LineFeatureID.ToString());
                elem.AppendChild(text);
                node.AppendChild(elem);
                elem = doc.CreateElement(string.Empty, "P1_FeatureID", string.Empty);
                text = doc.CreateTextNode(this._dataSource_Point1FeatureID.ToString());
                elem.AppendChild(text);
                node.AppendChild(elem);
                elem = doc.CreateElement(string.Empty, "P1_MeasID_X", string.Empty);
                text = doc.CreateTextNode(this._dataSource_Point1XMeasID.ToString());
                elem.AppendChild(text);
                node.AppendChild(elem);
                elem = doc.CreateElement(string.Empty, "P1_MeasID_Z", string.Empty);
                text = doc.CreateTextNode(this._dataSource_Point1ZMeasID.ToString());
                elem.AppendChild(text);
                node.AppendChild(elem);
                elem = doc.CreateElement(string.Empty, "P2_FeatureID", string.Empty);
                text = doc.CreateTextNode(this._dataSource_Point2FeatureID.ToString());
                elem.AppendChild(text);
                node.AppendChild(elem);
                elem = doc.CreateElement(string.Empty, "P2_MeasID_X", string.Empty);
                text = doc.CreateTextNode(this._dataSource_Point2XMeasID.ToString());
                elem.AppendChild(text);
                node.AppendChild(elem);
                elem = doc.CreateElement(string.Empty, "P2_MeasID_Z", string.Empty);
                text = doc.CreateTextNode(this._dataSource_Point2ZMeasID.ToString());
                elem.AppendChild(text);
                node.AppendChild(elem);

                elem = doc.CreateElement(string.Empty, "Direction_MeasID_X", string.Empty);
                text = doc.CreateTextNode(this._dataSource_DirectionXMeasID.ToString());
                elem.AppendChild(text);
                node.AppendChild(elem);
                elem = doc.CreateElement(string.Empty, "Direction_MeasID_Z", string.Empty);
                text = doc.CreateTextNode(this._dataSource_DirectionZMeasID.ToString());
                elem.AppendChild(text);
                node.AppendChild(elem);
                elem = doc.CreateElement(string.Empty, "Slope_MeasID", string.Empty);
                text = doc.CreateTextNode(this._dataSource_SlopeMeasID.ToString());
                elem.AppendChild(text);
                node.AppendChild(elem);
                elem = doc.CreateElement(string.Empty, "Offset_MeasID", string.Empty);
                text = doc.CreateTextNode(this._dataSource_OffsetMeasID.ToString());
                elem.AppendChild(text);
                node.AppendChild(elem);
                elem = doc.CreateElement(string.Empty, "Angle_MeasID", string.Empty);
                text = doc.CreateTextNode(this._dataSource_AngleMeasID.ToString());
                elem.AppendChild(text);
                node.AppendChild(elem);

                // Size is written with three decimals; for example, 0.5 becomes 0.500 and 1.23456
                // becomes 1.235.
                elem = doc.CreateElement(string.Empty, "Size", string.Empty);
                text = doc.CreateTextNode(this._size.ToString("F3"));
                elem.AppendChild(text);
                node.AppendChild(elem);
                // Only the red, green and blue bytes are stored. Alpha is not written, and ReadXML
                // rebuilds the colour fully opaque.
                elem = doc.CreateElement(string.Empty, "Color_Red", string.Empty);
                text = doc.CreateTextNode(this._myColor.R.ToString());
                elem.AppendChild(text);
                node.AppendChild(elem);
                elem = doc.CreateElement(string.Empty, "Color_Green", string.Empty);
                text = doc.CreateTextNode(this._myColor.G.ToString());
                elem.AppendChild(text);
                node.AppendChild(elem);
                elem = doc.CreateElement(string.Empty, "Color_Blue", string.Empty);
                text = doc.CreateTextNode(this._myColor.B.ToString());
                elem.AppendChild(text);
                node.AppendChild(elem);

            }
            catch (System.InvalidOperationException ex)
            {
                string s = ex.Message;
                bRes = false;
            }
            catch (System.ArgumentException ex)
            {
                string s = ex.Message;
                bRes = false;
            }

            // A failed write removes whatever was appended before the exception, so the node is
            // left empty rather than half-filled.
            if (bRes == false)
            {
                node.RemoveAll();
            }
            return bRes;
        }

        //
        // Read Settings From XML
        // returns true if data could be read correctly, false otherwise
        //
        public override bool ReadXML(XmlNode node)
        {
            // A null node, or one named anything other than Line2D, returns false before any state
            // changes, so the element keeps its settings in those cases.
            if (node == null) { return false; }
            bool bRes = true;

            if (node.Name != GetNodeName())
            {
                return false;
            }
            // Detached nodes that are not themselves documents return false here, before Clear
            // runs.
            if (node.OwnerDocument == null)
            {
                if (node.NodeType == XmlNodeType.Document)
                {
                    XmlDocument doc = (XmlDocument)node;
                }
                else
                {
                    return false;
                }
            }

         

            // Clear runs before reading, so the IDs, size and colour come either from the XML or
            // from their defaults. Clear does not reset Definition, which keeps its value unless
            // the XML replaces it.
            this.Clear();

            string s = "";
            string sNodeName;
            string sAttribValue = "";
            int intValue = -1;
            double dblValue = 0;

            sNodeName = s + "Definition";
            // Reading continues only while these XMLTools helpers return true; a false result here
            // also stops every later read.
            bRes = XMLTools.GetXMLStringValue(node, sNodeName, out sAttribValue);
            if (bRes == true)
            {
                // The text must equal one of the twelve edm_Line2D_ enum names exactly, as
                // WriteXML produces them. Any other text sets bRes to false and stops the reads
                // below.
                if (sAttribValue == GoHMI.Types.ElementDefinitionMethod.edm_Line2D_Feature.ToString())
                {
                    Definition = GoHMI.Types.ElementDefinitionMethod.edm_Line2D_Feature;
                }
                else if (sAttribValue == GoHMI.Types.ElementDefinitionMethod.edm_Line2D_P1FeatP2Feat.ToString())
                {
                    Definition = GoHMI.Types.ElementDefinitionMethod.edm_Line2D_P1FeatP2Feat;
                }
                else if (sAttribValue == GoHMI.Types.ElementDefinitionMethod.edm_Line2D_P1FeatP2Meas.ToString())
                {
                    Definition = GoHMI.Types.ElementDefinitionMethod.edm_Line2D_P1FeatP2Meas;
                }
                else if (sAttribValue == GoHMI.Types.ElementDefinitionMethod.edm_Line2D_P1MeasP2Feat.ToString())
                {
                    Definition = GoHMI.Types.ElementDefinitionMethod.edm_Line2D_P1MeasP2Feat;
                }
                else if (sAttribValue == GoHMI.Types.ElementDefinitionMethod.edm_Line2D_P1MeasP2Meas.ToString())
                {
                    Definition = GoHMI.Types.ElementDefinitionMethod.edm_Line2D_P1MeasP2Meas;
                }
                else if (sAttribValue == GoHMI.Types.ElementDefinitionMethod.edm_Line2D_P1FeatDirMeas.ToString())
                {
                    Definition = GoHMI.Types.ElementDefinitionMethod.edm_Line2D_P1FeatDirMeas;
                }
                else if (sAttribValue == GoHMI.Types.ElementDefinitionMethod.edm_Line2D_P1MeasDirMeas.ToString())
                {
                    Definition = GoHMI.Types.ElementDefinitionMethod.edm_Line2D_P1MeasDirMeas;
                }
                else if (sAttribValue == GoHMI.Types.ElementDefinitionMethod.edm_Line2D_P1FeatSlope.ToString())
                {
                    Definition = GoHMI.Types.ElementDefinitionMethod.edm_Line2D_P1FeatSlope;
                }
                else if (sAttribValue == GoHMI.Types.ElementDefinitionMethod.edm_Line2D_P1MeasSlope.ToString())
                {
                    Definition = GoHMI.Types.ElementDefinitionMethod.edm_Line2D_P1MeasSlope;
                }
                else if (sAttribValue == GoHMI.Types.ElementDefinitionMethod.edm_Line2D_P1FeatAngle.ToString())
                {
                    Definition = GoHMI.Types.ElementDefinitionMethod.edm_Line2D_P1FeatAngle;
                }
                else if (sAttribValue == GoHMI.Types.ElementDefinitionMethod.edm_Line2D_P1MeasAngle.ToString())
                {
                    Definition = GoHMI.Types.ElementDefinitionMethod.edm_Line2D_P1MeasAngle;
                }
                else if (sAttribValue == GoHMI.Types.ElementDefinitionMethod.edm_Line2D_OffsetAngle.ToString())
                {
                    Definition = GoHMI.Types.ElementDefinitionMethod.edm_Line2D_OffsetAngle;
                }
                else
                {
                    // no valid Definition found
                    bRes = false;
                }
            }
            // Each later field is read only while bRes is still true, so the first missing or
            // unreadable element ends the chain. Example: a missing P2_FeatureID leaves
            // P2_MeasID_X and everything after it unread, and the final Clear then applies.
            if (bRes == true)
            {
                sNodeName = s + "FeatureID";
                bRes = XMLTools.GetXMLInt32Value(node, sNodeName, out intValue);
                if (bRes == true)
                {
                    // The FeatureID element fills the line feature field, matching what WriteXML
                    // stores under that name.
                    this._dataSource_LineFeatureID = intValue;
                }
            }
            if (bRes == true)
            {
                sNodeName = s + "P1_FeatureID";
                bRes = XMLTools.GetXMLInt32Value(node, sNodeName, out intValue);
                if (bRes == true)
                {
                    this._dataSource_Point1FeatureID = intValue;
                }
            }
            if (bRes == true)
            {
                sNodeName = s + "P1_MeasID_X";
                bRes = XMLTools.GetXMLInt32Value(node, sNodeName, out intValue);
                if (bRes == true)
                {
                    this._dataSource_Point1XMeasID = intValue;
                }
            }
            if (bRes == true)
            {
                sNodeName = s + "P1_MeasID_Z";
                bRes = XMLTools.GetXMLInt32Value(node, sNodeName, out intValue);
                if (bRes == true)
                {
                    this._dataSource_Point1ZMeasID = intValue;
                }
            }
            if (bRes == true)
            {
                sNodeName = s + "P2_FeatureID";
                bRes = XMLTools.GetXMLInt32Value(node, sNodeName, out intValue);
                if (bRes == true)
                {
                    this._dataSource_Point2FeatureID = intValue;
                }
            }
            if (bRes == true)
            {
                sNodeName = s + "P2_MeasID_X";
                bRes = XMLTools.GetXMLInt32Value(node, sNodeName, out intValue);
                if (bRes == true)
                {
                    this._dataSource_Point2XMeasID = intValue;
                }
            }
            if (bRes == true)
            {
                sNodeName = s + "P2_MeasID_Z";
                bRes = XMLTools.GetXMLInt32Value(node, sNodeName, out intValue);
                if (bRes == true)
                {
                    this._dataSource_Point2ZMeasID = intValue;
                }
            }
            if (bRes == true)
            {
                sNodeName = s + "Direction_MeasID_X";
                bRes = XMLTools.GetXMLInt32Value(node, sNodeName, out intValue);
                if (bRes == true)
                {
                    this._dataSource_DirectionXMeasID = intValue;
                }
            }
            if (bRes == true)
            {
                sNodeName = s + "Direction_MeasID_Z";
                bRes = XMLTools.GetXMLInt32Value(node, sNodeName, out intValue);
                if (bRes == true)
                {
                    this._dataSource_DirectionZMeasID = intValue;
                }
            }
            if (bRes == true)
            {
                sNodeName = s + "Slope_MeasID";
                bRes = XMLTools.GetXMLInt32Value(node, sNodeName, out intValue);
                if (bRes == true)
                {
                    this._dataSource_SlopeMeasID = intValue;
                }
            }
            if (bRes == true)
            {
                sNodeName = s + "Offset_MeasID";
                bRes = XMLTools.GetXMLInt32Value(node, sNodeName, out intValue);
                if (bRes == true)
                {
                    this._dataSource_OffsetMeasID = intValue;
                }
            }
            if (bRes == true)
            {
                sNodeName = s + "Angle_MeasID";
                bRes = XMLTools.GetXMLInt32Value(node, sNodeName, out intValue);
                if (bRes == true)
                {
                    this._dataSource_AngleMeasID = intValue;
                }
            }

            if (bRes == true)
            {
                sNodeName = s + "Size";
                bRes = XMLTools.GetXMLDoubleValue(node, sNodeName, out dblValue);
                if (bRes == true)
                {
                    // The value goes straight into _size, so the 0.1 floor of the Size property
                    // does not apply to sizes read here.
                    this._size = dblValue;
                }
            }
            // Channels are gathered first and applied together once all three have passed the
            // range check.
            byte red=0, green =0, blue=0;

            if (bRes == true)
            {
                sNodeName = s + "Color_Red";
                bRes = XMLTools.GetXMLInt32Value(node, sNodeName, out intValue);
                // A channel outside 0 to 255 fails the read rather than being cast to a byte; for
                // example, Color_Red 300 returns false.
                if (bRes == true) { if ((intValue>=0) && (intValue <= 255)) { red = (byte)intValue; } else { bRes = false; } }
            }
            if (bRes == true)
            {
                sNodeName = s + "Color_Green";
                bRes = XMLTools.GetXMLInt32Value(node, sNodeName, out intValue);
                if (bRes == true) { if ((intValue >= 0) && (intValue <= 255)) { green = (byte)intValue; } else { bRes = false; } }
            }
            if (bRes == true)
            {
                sNodeName = s + "Color_Blue";
                bRes = XMLTools.GetXMLInt32Value(node, sNodeName, out intValue);
                if (bRes == true) { if ((intValue >= 0) && (intValue <= 255)) { blue = (byte)intValue; } else { bRes = false; } }
            }
            if (bRes == true)
            {
                // FromArgb with three arguments gives an opaque colour with alpha 255.
                this.MyColor = System.Drawing.Color.FromArgb(red, green, blue);
            }


            // Any failure resets the IDs, size and colour to defaults and discards fields read
            // before the failure. Definition is not reset, so it may hold the value read from the
            // XML while the IDs are back at -1, and IsValid then reports invalid.
            if (bRes == false) { this.Clear(); }

            return bRes;
        }

    }
}
