/*
 * Describes a 3D plane for the visualizer, defined in one of twelve ways: by a plane feature, by a
 * distance plus a normal, by a point plus a normal, or by three points, where each point comes
 * from a point feature ID or from three X/Y/Z measurement IDs. The Set_ methods choose a
 * definition and store only the IDs it uses, and IsValid checks that each ID that definition needs
 * is non-negative, with -1 marking an unset slot as Clear leaves it. The Get...IDList methods
 * report the measurement and feature IDs the current definition depends on, and only while IsValid
 * holds. WriteXML and ReadXML store every field, used or not, as child elements of a node named
 * Plane3D, and ReadXML resets all data sources and display settings when any read fails.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;

namespace GoHMI.MyVisualizerOutput
{
    /// <summary>
    /// Plane element. Each data source field holds an index into measurement or feature outputs
    /// elsewhere. Clear sets every one to -1, so -1 means "not assigned", and any value of 0 or
    /// more counts as assigned in IsValid.
    /// </summary>
    public class ElementPlane3D : ElementBase
    {
        /// <summary>
        /// Used only by the edm_Plane_Feature definition, where the plane comes whole from one
        /// plane feature.
        /// </summary>
        private int _dataSource_PlaneFeatureID;

        /// <summary>
        /// Used only by edm_Plane_DistNormalMeas, together with the three normal-direction
        /// measurement IDs.
        /// </summary>
        private int _dataSource_DistanceMeasID;

        /// <summary>
        /// Point 1 has two alternative sources: this feature ID for the P1Feat definitions, or the
        /// three X/Y/Z measurement IDs below for the P1Meas definitions. Which one is read depends
        /// on Definition.
        /// </summary>
        private int _dataSource_Point1FeatureID;
        private int _dataSource_Point1XMeasID;
        private int _dataSource_Point1YMeasID;
        private int _dataSource_Point1ZMeasID;

        /// <summary>
        /// Normal-direction components, one measurement ID per axis. All three must be set for any
        /// of the three normal-based definitions.
        /// </summary>
        private int _dataSource_NormalDirectionXMeasID;
        private int _dataSource_NormalDirectionYMeasID;
        private int _dataSource_NormalDirectionZMeasID;

        /// <summary>
        /// Point 2 follows the same feature-or-three-measurements pattern as point 1, but only the
        /// three-point definitions use it.
        /// </summary>
        private int _dataSource_Point2FeatureID;
        private int _dataSource_Point2XMeasID;
        private int _dataSource_Point2YMeasID;
        private int _dataSource_Point2ZMeasID;

        /// <summary>
        /// Point 3 works like point 2, and only the three-point definitions use it.
        /// </summary>
        private int _dataSource_Point3FeatureID;
        private int _dataSource_Point3XMeasID;
        private int _dataSource_Point3YMeasID;
        private int _dataSource_Point3ZMeasID;

        /// <summary>
        /// The element kind is fixed to elem_Plane3D by the constructor. AssignFromBase compares
        /// against it before casting a source element.
        /// </summary>
        public override Types.ElementType Type
        {
            get { return _type; }
        }

        /// <summary>
        /// Only the twelve plane definition methods are accepted. Any other value is ignored
        /// without error and the previous definition stays in place.
        /// </summary>
        public override Types.ElementDefinitionMethod Definition
        {
            get { return _definition; }
            set
            {
                // The list here must match the cases in IsValid and the string matches in ReadXML.
                // A plane method added to one place but not the others would be rejected by this
                // setter or never report as valid.
                if (
                        value == Types.ElementDefinitionMethod.edm_Plane_Feature ||

                        value == Types.ElementDefinitionMethod.edm_Plane_DistNormalMeas ||

                        value == Types.ElementDefinitionMethod.edm_Plane_P1FeatNormalMeas ||
                        value == Types.ElementDefinitionMethod.edm_Plane_P1MeasNormalMeas ||

                        value == Types.ElementDefinitionMethod.edm_Plane_P1FeatP2FeatP3Feat ||
                        value == Types.ElementDefinitionMethod.edm_Plane_P1FeatP2FeatP3Meas ||
                        value == Types.ElementDefinitionMethod.edm_Plane_P1FeatP2MeasP3Feat ||
                        value == Types.ElementDefinitionMethod.edm_Plane_P1FeatP2MeasP3Meas ||
                        value == Types.ElementDefinitionMethod.edm_Plane_P1MeasP2FeatP3Feat ||
                        value == Types.ElementDefinitionMethod.edm_Plane_P1MeasP2FeatP3Meas ||
                        value == Types.ElementDefinitionMethod.edm_Plane_P1MeasP2MeasP3Feat ||
                        value == Types.ElementDefinitionMethod.edm_Plane_P1MeasP2MeasP3Meas
                        )
                    _definition = value;
            }
        }

        /// <summary>
        /// Opacity setting kept in the range 0.0 to 1.0.
        /// </summary>
        public override double Transparency
        {
            get
            {
                return _transparency;
            }
            set
            {
                // Out-of-range input is clamped, not rejected: 1.5 is stored as 1.0 and -0.2 as
                // 0.0, while 0.35 is stored unchanged.
                if (value > 1.0)
                    _transparency = 1.0;
                else if(value < 0.0)
                    _transparency = 0.0;
                else
                _transparency = value;
            }
        }

        /// <summary>
        /// Display size with a lower bound only.
        /// </summary>
        public override double Size
        {
            get { return _size; }
            set
            {
                // Anything below 0.1 becomes 0.1, so 0.05, 0 and negative values all end up as
                // 0.1. There is no upper limit.
                if (value < 0.1)
                    _size = 0.1;
                else
                    _size = value;
            }
        }

        /// <summary>
        /// Display colour, stored as given with no checks.
        /// </summary>
        public override Color MyColor
        {
            get { return _myColor; }
            set { _myColor = value; }
        }

        /// <summary>
        /// This property and the other DataSource_ properties below are plain accessors with no
        /// range check and no effect on Definition. Whether the stored combination is usable is
        /// only decided when IsValid is called.
        /// </summary>
        public int DataSource_PlaneFeatureID
        {
            get { return _dataSource_PlaneFeatureID; }
            set { _dataSource_PlaneFeatureID = value; }
        }

        public int DataSource_DistanceMeasID
        {
            get { return _dataSource_DistanceMeasID; }
            set { _dataSource_DistanceMeasID = value; }
        }

        public int DataSource_Point1FeatureID
        {
            get { return _dataSource_Point1FeatureID; }
            set { _dataSource_Point1FeatureID = value; }
        }

        public int DataSource_Point1XMeasID
        {
            get { return _dataSource_Point1XMeasID; }
            set { _dataSource_Point1XMeasID = value; }
        }

        public int DataSource_Point1YMeasID
        {
            get { return _dataSource_Point1YMeasID; }
            set { _dataSource_Point1YMeasID = value; }
        }

        public int DataSource_Point1ZMeasID
        {
            get { return _dataSource_Point1ZMeasID; }
            set { _dataSource_Point1ZMeasID = value; }
        }

        public int DataSource_NormalDirectionXMeasID
        {
            get { return _dataSource_NormalDirectionXMeasID; }
            set { _dataSource_NormalDirectionXMeasID = value; }
        }

        public int DataSource_NormalDirectionYMeasID
        {
            get { return _dataSource_NormalDirectionYMeasID; }
            set { _dataSource_NormalDirectionYMeasID = value; }
        }

        public int DataSource_NormalDirectionZMeasID
        {
            get { return _dataSource_NormalDirectionZMeasID; }
            set { _dataSource_NormalDirectionZMeasID = value; }
        }

        public int DataSource_Point2FeatureID
        {
            get { return _dataSource_Point2FeatureID; }
            set { _dataSource_Point2FeatureID = value; }
        }

        public int DataSource_Point2XMeasID
        {
            get { return _dataSource_Point2XMeasID; }
            set { _dataSource_Point2XMeasID = value; }
        }

        public int DataSource_Point2YMeasID
        {
            get { return _dataSource_Point2YMeasID; }
            set { _dataSource_Point2YMeasID = value; }
        }

        public int DataSource_Point2ZMeasID
        {
            get { return _dataSource_Point2ZMeasID; }
            set { _dataSource_Point2ZMeasID = value; }
        }

        public int DataSource_Point3FeatureID
        {
            get { return _dataSource_Point3FeatureID; }
            set { _dataSource_Point3FeatureID = value; }
        }

        public int DataSource_Point3XMeasID
        {
            get { return _dataSource_Point3XMeasID; }
            set { _dataSource_Point3XMeasID = value; }
        }

        public int DataSource_Point3YMeasID
        {
            get { return _dataSource_Point3YMeasID; }
            set { _dataSource_Point3YMeasID = value; }
        }

        public int DataSource_Point3ZMeasID
        {
            get { return _dataSource_Point3ZMeasID; }
            set { _dataSource_Point3ZMeasID = value; }
        }

        /// <summary>
        /// A new element starts as a plane-from-feature definition with every source unset, so
        /// IsValid returns false until an ID is assigned.
        /// </summary>
        public ElementPlane3D()
            : base()
        {
            // _type is set before anything else so that Type already reports elem_Plane3D for any
            // code that runs after construction.
            _type = Types.ElementType.elem_Plane3D;
            Definition = Types.ElementDefinitionMethod.edm_Plane_Feature;
            // Clear sets the sentinels and the display defaults. Without it, the ID fields would
            // keep the int default of 0, which IsValid would accept as a real ID.
            Clear();
        }


        /// <summary>
        /// Resets every data source to -1 and restores the display defaults: size 0.5, white,
        /// transparency 0.8. Definition is not touched, so it keeps whatever value it had. The
        /// constructor calls this, and ReadXML calls it both before reading and after any failed
        /// read.
        /// </summary>
        public void Clear()
        {
            _dataSource_PlaneFeatureID = -1;

            _dataSource_DistanceMeasID = -1;

            _dataSource_Point1FeatureID = -1;
            _dataSource_Point1XMeasID = -1;
            _dataSource_Point1YMeasID = -1;
            _dataSource_Point1ZMeasID = -1;

            _dataSource_NormalDirectionXMeasID = -1;
            _dataSource_NormalDirectionYMeasID = -1;
            _dataSource_NormalDirectionZMeasID = -1;

            _dataSource_Point2FeatureID = -1;
            _dataSource_Point2XMeasID = -1;
            _dataSource_Point2YMeasID = -1;
            _dataSource_Point2ZMeasID = -1;

            _dataSource_Point3FeatureID = -1;
            _dataSource_Point3XMeasID = -1;
            _dataSource_Point3YMeasID = -1;
            _dataSource_Point3ZMeasID = -1;

            // Writes the backing fields directly, so the defaults do not pass through the Size and
            // Transparency clamps. Both values are already within range.
            _size = 0.5;
            _myColor = Color.White;
            _transparency = 0.8;
        }

        /// <summary>
        /// Polymorphic copy. It returns false and changes nothing when the source is not a plane
        /// element, and otherwise copies every field and returns true.
        /// </summary>
        public override bool AssignFromBase(ElementBase source)
        {
            // This check guards the cast on the next line. The decision rests on the Type value
            // reported by the source, not on a runtime type test.
            if (source.Type != Types.ElementType.elem_Plane3D)
                return false;

            ElementPlane3D SourceElement = (ElementPlane3D)source;
            // The definition goes through the Definition setter. A source definition is accepted
            // here only if it is one of the twelve plane methods, which the source's own setter
            // already enforces.
            Definition = SourceElement.Definition;
            // All data source fields are copied, including those the current definition does not
            // use. Switching definitions on the copy later will therefore expose the same leftover
            // IDs as on the source.
            _dataSource_PlaneFeatureID = SourceElement._dataSource_PlaneFeatureID;
            _dataSource_DistanceMeasID = SourceElement._dataSource_DistanceMeasID;
            _dataSource_Point1FeatureID = SourceElement._dataSource_Point1FeatureID;
            _dataSource_Point1XMeasID = SourceElement._dataSource_Point1XMeasID;
            _dataSource_Point1YMeasID = SourceElement._dataSource_Point1YMeasID;
            _dataSource_Point1ZMeasID = SourceElement._dataSource_Point1ZMeasID;
            _dataSource_NormalDirectionXMeasID = SourceElement._dataSource_NormalDirectionXMeasID;
            _dataSource_NormalDirectionYMeasID = SourceElement._dataSource_NormalDirectionYMeasID;
            _dataSource_NormalDirectionZMeasID = SourceElement._dataSource_NormalDirectionZMeasID;
            _dataSource_Point2FeatureID = SourceElement._dataSource_Point2FeatureID;
            _dataSource_Point2XMeasID = SourceElement._dataSource_Point2XMeasID;
            _dataSource_Point2YMeasID = SourceElement._dataSource_Point2YMeasID;
            _dataSource_Point2ZMeasID = SourceElement._dataSource_Point2ZMeasID;
            _dataSource_Point3FeatureID = SourceElement._dataSource_Point3FeatureID;
            _dataSource_Point3XMeasID = SourceElement._dataSource_Point3XMeasID;
            _dataSource_Point3YMeasID = SourceElement._dataSource_Point3YMeasID;
            _dataSource_Point3ZMeasID = SourceElement._dataSource_Point3ZMeasID;
            // Display settings are copied field to field, so the values keep whatever range the
            // source held, without re-clamping.
            _size = SourceElement._size;
            _myColor = SourceElement._myColor;
            _transparency = SourceElement._transparency;

            return true;
        }

        /// <summary>
        /// Typed counterpart of AssignFromBase that copies every field with no type check and no
        /// result.
        /// </summary>
        public void AssignFrom(ElementPlane3D source)
        {
            Definition = source.Definition;
            _dataSource_PlaneFeatureID = source._dataSource_PlaneFeatureID;
            _dataSource_DistanceMeasID = source._dataSource_DistanceMeasID;
            _dataSource_Point1FeatureID = source._dataSource_Point1FeatureID;
            _dataSource_Point1XMeasID = source._dataSource_Point1XMeasID;
            _dataSource_Point1YMeasID = source._dataSource_Point1YMeasID;
            _dataSource_Point1ZMeasID = source._dataSource_Point1ZMeasID;
            _dataSource_NormalDirectionXMeasID = source._dataSource_NormalDirectionXMeasID;
            _dataSource_NormalDirectionYMeasID = source._dataSource_NormalDirectionYMeasID;
            _dataSource_NormalDirectionZMeasID = source._dataSource_NormalDirectionZMeasID;
            _dataSource_Point2FeatureID = source._dataSource_Point2FeatureID;
            _dataSource_Point2XMeasID = source._dataSource_Point2XMeasID;
            _dataSource_Point2YMeasID = source._dataSource_Point2YMeasID;
            _dataSource_Point2ZMeasID = source._dataSource_Point2ZMeasID;
            _dataSource_Point3FeatureID = source._dataSource_Point3FeatureID;
            _dataSource_Point3XMeasID = source._dataSource_Point3XMeasID;
            _dataSource_Point3YMeasID = source._dataSource_Point3YMeasID;
            _dataSource_Point3ZMeasID = source._dataSource_Point3ZMeasID;
            _size = source._size;
            _myColor = source._myColor;
            _transparency = source._transparency;
        }

        /// <summary>
        /// Each Set_ method follows the same pattern: it writes _definition directly, stores only
        /// the IDs that definition uses, and returns IsValid. IDs that belong to other definitions
        /// keep their previous values. For example, Set_FeatureID(-1) still switches to the feature
        /// definition and stores -1, then returns false.
        /// </summary>
        public bool Set_FeatureID(int featureID)
        {
            // The backing field is assigned directly, bypassing the setter's filter. The constant
            // is one of the accepted plane methods, so the result is the same.
            _definition = Types.ElementDefinitionMethod.edm_Plane_Feature;
            _dataSource_PlaneFeatureID = featureID;
            return IsValid();
        }

        /// <summary>
        /// Plane from a distance measurement plus three normal-component measurements. It returns
        /// true only if all four IDs are 0 or more.
        /// </summary>
        public bool Set_DistanceMeasID_NormalMeasIDs(int distMeasID, int normalXMeasID, int normalYMeasID, int normalZMeasID)
        {
            _definition = Types.ElementDefinitionMethod.edm_Plane_DistNormalMeas;
            _dataSource_DistanceMeasID = distMeasID;
            _dataSource_NormalDirectionXMeasID = normalXMeasID;
            _dataSource_NormalDirectionYMeasID = normalYMeasID;
            _dataSource_NormalDirectionZMeasID = normalZMeasID;
            return IsValid();
        }

        /// <summary>
        /// Plane through a point taken from a point feature, with a normal made from three
        /// measurements. Point 1 is the slot used for that point.
        /// </summary>
        public bool Set_PointFeatureID_NormalMeasIDs(int pointFeatureID, int normalXMeasID, int normalYMeasID, int normalZMeasID)
        {
            _definition = Types.ElementDefinitionMethod.edm_Plane_P1FeatNormalMeas;
            _dataSource_Point1FeatureID = pointFeatureID;
            _dataSource_NormalDirectionXMeasID = normalXMeasID;
            _dataSource_NormalDirectionYMeasID = normalYMeasID;
            _dataSource_NormalDirectionZMeasID = normalZMeasID;
            return IsValid();
        }

        /// <summary>
        /// Plane through a point built from three coordinate measurements, with a normal made from
        /// three more measurements. All six IDs must be 0 or more for a true result.
        /// </summary>
        public bool Set_PointMeasIDs_NormalMeasIDs(int pointXMeasID, int pointYMeasID, int pointZMeasID, int normalXMeasID, int normalYMeasID, int normalZMeasID)
        {
            _definition = Types.ElementDefinitionMethod.edm_Plane_P1MeasNormalMeas;
            _dataSource_Point1XMeasID = pointXMeasID;
            _dataSource_Point1YMeasID = pointYMeasID;
            _dataSource_Point1ZMeasID = pointZMeasID;
            _dataSource_NormalDirectionXMeasID = normalXMeasID;
            _dataSource_NormalDirectionYMeasID = normalYMeasID;
            _dataSource_NormalDirectionZMeasID = normalZMeasID;
            return IsValid();
        }

        /// <summary>
        /// Plane through three points, each taken from a point feature. This is the only
        /// three-point definition that needs no measurement IDs.
        /// </summary>
        public bool Set_Point1FeatureID_Point2FeatureID_Point3FeatureID(int point1FeatureID, int point2FeatureID, int point3FeatureID)
        {
            _definition = Types.ElementDefinitionMethod.edm_Plane_P1FeatP2FeatP3Feat;
            _dataSource_Point1FeatureID = point1FeatureID;
            _dataSource_Point2FeatureID = point2FeatureID;
            _dataSource_Point3FeatureID = point3FeatureID;
            return IsValid();
        }

        /// <summary>
        /// Points 1 and 2 come from features and point 3 from X/Y/Z measurements. Any point 3
        /// feature ID left over from an earlier definition stays stored but is ignored.
        /// </summary>
        public bool Set_Point1FeatureID_Point2FeatureID_Point3MeasIDs(int point1FeatureID, int point2FeatureID, int point3XMeasID, int point3YMeasID, int point3ZMeasID)
        {
            _definition = Types.ElementDefinitionMethod.edm_Plane_P1FeatP2FeatP3Meas;
            _dataSource_Point1FeatureID = point1FeatureID;
            _dataSource_Point2FeatureID = point2FeatureID;
            _dataSource_Point3XMeasID = point3XMeasID;
            _dataSource_Point3YMeasID = point3YMeasID;
            _dataSource_Point3ZMeasID = point3ZMeasID;
            return IsValid();
        }

        /// <summary>
        /// Points 1 and 3 come from features and point 2 from X/Y/Z measurements.
        /// </summary>
        public bool Set_Point1FeatureID_Point2MeasIDs_Point3FeatureID(int point1FeatureID, int point2XMeasID, int point2YMeasID, int point2ZMeasID, int point3FeatureID)
        {
            _definition = Types.ElementDefinitionMethod.edm_Plane_P1FeatP2MeasP3Feat;
            _dataSource_Point1FeatureID = point1FeatureID;
            _dataSource_Point2XMeasID = point2XMeasID;
            _dataSource_Point2YMeasID = point2YMeasID;
            _dataSource_Point2ZMeasID = point2ZMeasID;
            _dataSource_Point3FeatureID = point3FeatureID;
            return IsValid();
        }

        /// <summary>
        /// Point 1 comes from a feature, and points 2 and 3 each come from three coordinate
        /// measurements, so seven IDs in all.
        /// </summary>
        public bool Set_Point1FeatureID_Point2MeasIDs_Point3MeasIDs(int point1FeatureID, int point2XMeasID, int point2YMeasID, int point2ZMeasID, int point3XMeasID, int point3YMeasID, int point3ZMeasID)
        {
            _definition = Types.ElementDefinitionMethod.edm_Plane_P1FeatP2MeasP3Meas;
            _dataSource_Point1FeatureID = point1FeatureID;
            _dataSource_Point2XMeasID = point2XMeasID;
            _dataSource_Point2YMeasID = point2YMeasID;
            _dataSource_Point2ZMeasID = point2ZMeasID;
            _dataSource_Point3XMeasID = point3XMeasID;
            _dataSource_Point3YMeasID = point3YMeasID;
            _dataSource_Point3ZMeasID = point3ZMeasID;
            return IsValid();
        }

        /// <summary>
        /// Point 1 comes from X/Y/Z measurements, and points 2 and 3 come from features.
        /// </summary>
        public bool Set_Point1MeasIDs_Point2FeatureID_Point3FeatureID(int point1XMeasID, int point1YMeasID, int point1ZMeasID, int point2FeatureID, int point3FeatureID)
        {
            _definition = Types.ElementDefinitionMethod.edm_Plane_P1MeasP2FeatP3Feat;
            _dataSource_Point1XMeasID = point1XMeasID;
            _dataSource_Point1YMeasID = point1YMeasID;
            _dataSource_Point1ZMeasID = point1ZMeasID;
            _dataSource_Point2FeatureID = point2FeatureID;
            _dataSource_Point3FeatureID = point3FeatureID;
            return IsValid();
        }

        /// <summary>
        /// Points 1 and 3 come from coordinate measurements, and point 2 comes from a feature.
        /// </summary>
        public bool Set_Point1MeasIDs_Point2FeatureID_Point3MeasIDs(int point1XMeasID, int point1YMeasID, int point1ZMeasID, int point2FeatureID, int point3XMeasID, int point3YMeasID, int point3ZMeasID)
        {
            _definition = Types.ElementDefinitionMethod.edm_Plane_P1MeasP2FeatP3Meas;
            _dataSource_Point1XMeasID = point1XMeasID;
            _dataSource_Point1YMeasID = point1YMeasID;
            _dataSource_Point1ZMeasID = point1ZMeasID;
            _dataSource_Point2FeatureID = point2FeatureID;
            _dataSource_Point3XMeasID = point3XMeasID;
            _dataSource_Point3YMeasID = point3YMeasID;
            _dataSource_Point3ZMeasID = point3ZMeasID;
            return IsValid();
        }


        /// <summary>
        /// Points 1 and 2 come from coordinate measurements, and point 3 comes from a feature.
        /// </summary>
        public bool Set_Point1MeasIDs_Point2MeasIDs_Point3FeatID(int point1XMeasID, int point1YMeasID, int point1ZMeasID, int point2XMeasID, int point2YMeasID, int point2ZMeasID, int point3FeatureID)
        {
            _definition = Types.ElementDefinitionMethod.edm_Plane_P1MeasP2MeasP3Feat;
            _dataSource_Point1XMeasID = point1XMeasID;
            _dataSource_Point1YMeasID = point1YMeasID;
            _dataSource_Point1ZMeasID = point1ZMeasID;
            _dataSource_Point2XMeasID = point2XMeasID;
            _dataSource_Point2YMeasID = point2YMeasID;
            _dataSource_Point2ZMeasID = point2ZMeasID;
            _dataSource_Point3FeatureID = point3FeatureID;
            return IsValid();
        }

        /// <summary>
        /// All three points come from coordinate measurements, nine measurement IDs in all. It
        /// returns false if any one of them is still -1.
        /// </summary>
        public bool Set_Point1MeasIDs_Point2MeasIDs_Point3MeasIDs(int point1XMeasID, int point1YMeasID, int point1ZMeasID, int point2XMeasID, int point2YMeasID, int point2ZMeasID, int point3XMeasID, int point3YMeasID, int point3ZMeasID)
        {
            _definition = Types.ElementDefinitionMethod.edm_Plane_P1MeasP2MeasP3Meas;
            _dataSource_Point1XMeasID = point1XMeasID;
            _dataSource_Point1YMeasID = point1YMeasID;
            _dataSource_Point1ZMeasID = point1ZMeasID;
            _dataSource_Point2XMeasID = point2XMeasID;
            _dataSource_Point2YMeasID = point2YMeasID;
            _dataSource_Point2ZMeasID = point2ZMeasID;
            _dataSource_Point3XMeasID = point3XMeasID;
            _dataSource_Point3YMeasID = point3YMeasID;
            _dataSource_Point3ZMeasID = point3ZMeasID;
            return IsValid();
        }


        /// <summary>
        /// Checks that every source the current definition reads is 0 or more. Fields the
        /// definition does not use are ignored, so leftover -1 or stale values there do not matter.
        /// The ID list methods call this first and report nothing while it is false.
        /// </summary>
        public bool IsValid()
        {
            // The switch reads the Definition property. Because the setter admits only plane
            // methods, every reachable value has a case here.
            switch (Definition)
            {
                case Types.ElementDefinitionMethod.edm_Plane_Feature:
                    // -1 is the "unset" sentinel from Clear. Any other negative value is treated
                    // as unset as well, because the test is "> -1".
                    return (_dataSource_PlaneFeatureID > -1);

                case Types.ElementDefinitionMethod.edm_Plane_DistNormalMeas:
                    // A distance-plus-normal plane needs all four IDs, for example 3, 0, 1 and 2.
                    // If any one of them is -1, the result is false.
                    return (_dataSource_DistanceMeasID > -1 &&
                            _dataSource_NormalDirectionXMeasID > -1 &&
                            _dataSource_NormalDirectionYMeasID > -1 &&
                            _dataSource_NormalDirectionZMeasID > -1);

                case Types.ElementDefinitionMethod.edm_Plane_P1FeatNormalMeas:
                    return (_dataSource_Point1FeatureID > -1 &&
                            _dataSource_NormalDirectionXMeasID > -1 &&
                            _dataSource_NormalDirectionYMeasID > -1 &&
                            _dataSource_NormalDirectionZMeasID > -1);

                case Types.ElementDefinitionMethod.edm_Plane_P1MeasNormalMeas:
                    return (_dataSource_Point1XMeasID > -1 &&
                        _dataSource_Point1YMeasID > -1 &&
                        _dataSource_Point1ZMeasID > -1 &&
                        _dataSource_NormalDirectionXMeasID > -1 &&
                        _dataSource_NormalDirectionYMeasID > -1 &&
                        _dataSource_NormalDirectionZMeasID > -1);

                // Three-point checks require every slot of each point in its chosen form: one
                // feature ID for a Feat point, or all three axis IDs for a Meas point.
                case Types.ElementDefinitionMethod.edm_Plane_P1FeatP2FeatP3Feat:
                    return (_dataSource_Point1FeatureID > -1 &&
                            _dataSource_Point2FeatureID > -1 &&
                            _dataSource_Point3FeatureID > -1);

                case Types.ElementDefinitionMethod.edm_Plane_P1FeatP2FeatP3Meas:
                    return (_dataSource_Point1FeatureID > -1 &&
                            _dataSource_Point2FeatureID > -1 &&
                            _dataSource_Point3XMeasID > -1 &&
                            _dataSource_Point3YMeasID > -1 &&
                            _dataSource_Point3ZMeasID > -1);

                case Types.ElementDefinitionMethod.edm_Plane_P1FeatP2MeasP3Feat:
                    return (_dataSource_Point1FeatureID > -1 &&
                            _dataSource_Point2XMeasID > -1 &&
                            _dataSource_Point2YMeasID > -1 &&
                            _dataSource_Point2ZMeasID > -1 &&
                            _dataSource_Point3FeatureID > -1);

                case Types.ElementDefinitionMethod.edm_Plane_P1FeatP2MeasP3Meas:
                    return (_dataSource_Point1FeatureID > -1 &&
                            _dataSource_Point2XMeasID > -1 &&
                            _dataSource_Point2YMeasID > -1 &&
                            _dataSource_Point2ZMeasID > -1 &&
                            _dataSource_Point3XMeasID > -1 &&
                            _dataSource_Point3YMeasID > -1 &&
                            _dataSource_Point3ZMeasID > -1);

                case Types.ElementDefinitionMethod.edm_Plane_P1MeasP2FeatP3Feat:
                    return (_dataSource_Point1XMeasID > -1 &&
                            _dataSource_Point1YMeasID > -1 &&
                            _dataSource_Point1ZMeasID > -1 &&
                            _dataSource_Point2FeatureID > -1 &&
                            _dataSource_Point3FeatureID > -1);

                case Types.ElementDefinitionMethod.edm_Plane_P1MeasP2FeatP3Meas:
                    return (_dataSource_Point1XMeasID > -1 &&
                            _dataSource_Point1YMeasID > -1 &&
                            _dataSource_Point1ZMeasID > -1 &&
                            _dataSource_Point2FeatureID > -1 &&
                            _dataSource_Point3XMeasID > -1 &&
                            _dataSource_Point3YMeasID > -1 &&
                            _dataSource_Point3ZMeasID > -1);

                case Types.ElementDefinitionMethod.edm_Plane_P1MeasP2MeasP3Feat:
                    return (_dataSource_Point1XMeasID > -1 &&
                            _dataSource_Point1YMeasID > -1 &&
                            _dataSource_Point1ZMeasID > -1 &&
                            _dataSource_Point2XMeasID > -1 &&
                            _dataSource_Point2YMeasID > -1 &&
                            _dataSource_Point2ZMeasID > -1 &&
                            _dataSource_Point3FeatureID > -1);

                case Types.ElementDefinitionMethod.edm_Plane_P1MeasP2MeasP3Meas:
                    return (_dataSource_Point1XMeasID > -1 &&
                            _dataSource_Point1YMeasID > -1 &&
                            _dataSource_Point1ZMeasID > -1 &&
                            _dataSource_Point2XMeasID > -1 &&
                            _dataSource_Point2YMeasID > -1 &&
                            _dataSource_Point2ZMeasID > -1 &&
                            _dataSource_Point3XMeasID > -1 &&
                            _dataSource_Point3YMeasID > -1 &&
                            _dataSource_Point3ZMeasID > -1);
            }
            // Reached only by a definition with no case above. The Definition setter keeps such
            // values out.
            return false;
        }

        /// <summary>
        /// Fills the caller's list with the measurement IDs the current definition reads, creating
        /// the list if null and emptying it otherwise. The list stays empty when the element is
        /// invalid. Feature IDs are reported by the separate feature-list methods.
        /// </summary>
        public override void GetMeasIDList(ref List<int> MeasIDs)
        {
            // The ref parameter lets a null list be replaced with a new one visible to the caller.
            // An existing list is reused and emptied, so earlier contents never leak into the
            // result.
            if (MeasIDs == null)
                MeasIDs = new List<int>();
            else
                MeasIDs.Clear();
            // Invalid elements report no dependencies at all, even if some of their IDs are set.
            if (!IsValid())
                return;

            // edm_Plane_Feature has no case here because it uses no measurements, so its list
            // stays empty.
            switch (Definition)
            {
                // The order is distance, then normal X, Y, Z. For IDs 7, 4, 5 and 6 the list
                // becomes [7, 4, 5, 6].
                case Types.ElementDefinitionMethod.edm_Plane_DistNormalMeas:
                    MeasIDs.Add(_dataSource_DistanceMeasID);
                    MeasIDs.Add(_dataSource_NormalDirectionXMeasID);
                    MeasIDs.Add(_dataSource_NormalDirectionYMeasID);
                    MeasIDs.Add(_dataSource_NormalDirectionZMeasID);
                    break;
                // The point in this definition comes from a feature, so only the three normal IDs
                // are measurements. The point's feature ID goes into GetPointFeatureIDList
                // instead.
                case Types.ElementDefinitionMethod.edm_Plane_P1FeatNormalMeas:
                    MeasIDs.Add(_dataSource_NormalDirectionXMeasID);
                    MeasIDs.Add(_dataSource_NormalDirectionYMeasID);
                    MeasIDs.Add(_dataSource_NormalDirectionZMeasID);
                    break;
                case Types.ElementDefinitionMethod.edm_Plane_P1MeasNormalMeas:
                    MeasIDs.Add(_dataSource_Point1XMeasID);
                    MeasIDs.Add(_dataSource_Point1YMeasID);
                    MeasIDs.Add(_dataSource_Point1ZMeasID);
                    MeasIDs.Add(_dataSource_NormalDirectionXMeasID);
                    MeasIDs.Add(_dataSource_NormalDirectionYMeasID);
                    MeasIDs.Add(_dataSource_NormalDirectionZMeasID);
                    break;
                // Only the measured point contributes here. Points 1 and 2 are features and are
                // reported by GetPointFeatureIDList.
                case Types.ElementDefinitionMethod.edm_Plane_P1FeatP2FeatP3Meas:
                    MeasIDs.Add(_dataSource_Point3XMeasID);
                    MeasIDs.Add(_dataSource_Point3YMeasID);
                    MeasIDs.Add(_dataSource_Point3ZMeasID);
                    break;
                case Types.ElementDefinitionMethod.edm_Plane_P1FeatP2MeasP3Feat:
                    MeasIDs.Add(_dataSource_Point2XMeasID);
                    MeasIDs.Add(_dataSource_Point2YMeasID);
                    MeasIDs.Add(_dataSource_Point2ZMeasID);
                    break;
                case Types.ElementDefinitionMethod.edm_Plane_P1FeatP2MeasP3Meas:
                    MeasIDs.Add(_dataSource_Point2XMeasID);
                    MeasIDs.Add(_dataSource_Point2YMeasID);
                    MeasIDs.Add(_dataSource_Point2ZMeasID);
                    MeasIDs.Add(_dataSource_Point3XMeasID);
                    MeasIDs.Add(_dataSource_Point3YMeasID);
                    MeasIDs.Add(_dataSource_Point3ZMeasID);
                    break;
                case Types.ElementDefinitionMethod.edm_Plane_P1MeasP2FeatP3Feat:
                    MeasIDs.Add(_dataSource_Point1XMeasID);
                    MeasIDs.Add(_dataSource_Point1YMeasID);
                    MeasIDs.Add(_dataSource_Point1ZMeasID);
                    break;
                // Points 1 and 3 are measured, so six IDs are added in X, Y, Z order for each
                // point. Point 2's feature ID is left out.
                case Types.ElementDefinitionMethod.edm_Plane_P1MeasP2FeatP3Meas:
                    MeasIDs.Add(_dataSource_Point1XMeasID);
                    MeasIDs.Add(_dataSource_Point1YMeasID);
                    MeasIDs.Add(_dataSource_Point1ZMeasID);
                    MeasIDs.Add(_dataSource_Point3XMeasID);
                    MeasIDs.Add(_dataSource_Point3YMeasID);
                    MeasIDs.Add(_dataSource_Point3ZMeasID);
                    break;
                case Types.ElementDefinitionMethod.edm_Plane_P1MeasP2MeasP3Feat:
                    MeasIDs.Add(_dataSource_Point1XMeasID);
                    MeasIDs.Add(_dataSource_Point1YMeasID);
                    MeasIDs.Add(_dataSource_Point1ZMeasID);
                    MeasIDs.Add(_dataSource_Point2XMeasID);
                    MeasIDs.Add(_dataSource_Point2YMeasID);
                    MeasIDs.Add(_dataSource_Point2ZMeasID);
                    break;
                case Types.ElementDefinitionMethod.edm_Plane_P1MeasP2MeasP3Meas:
                    MeasIDs.Add(_dataSource_Point1XMeasID);
                    MeasIDs.Add(_dataSource_Point1YMeasID);
                    MeasIDs.Add(_dataSource_Point1ZMeasID);
                    MeasIDs.Add(_dataSource_Point2XMeasID);
                    MeasIDs.Add(_dataSource_Point2YMeasID);
                    MeasIDs.Add(_dataSource_Point2ZMeasID);
                    MeasIDs.Add(_dataSource_Point3XMeasID);
                    MeasIDs.Add(_dataSource_Point3YMeasID);
                    MeasIDs.Add(_dataSource_Point3ZMeasID);
                    break;
                // The all-feature three-point plane reads no measurements, so the list stays
                // empty.
                case Types.ElementDefinitionMethod.edm_Plane_P1FeatP2FeatP3Feat:
                    break;
            }
        }

        /// <summary>
        /// Reports the point feature IDs the current definition reads, using the same list handling
        /// and validity gate as GetMeasIDList. Together the two lists cover every point-source ID
        /// the definition needs.
        /// </summary>
        public override void GetPointFeatureIDList(ref List<int> FeatIDs)
        {
            if (FeatIDs == null)
                FeatIDs = new List<int>();
            else
                FeatIDs.Clear();
            if (!IsValid())
                return;

            // The two definitions with no point feature, edm_Plane_Feature and
            // edm_Plane_DistNormalMeas, have no case and leave the list empty.
            switch (Definition)
            {
                case Types.ElementDefinitionMethod.edm_Plane_P1FeatNormalMeas:
                    FeatIDs.Add(_dataSource_Point1FeatureID);
                    break;
                case Types.ElementDefinitionMethod.edm_Plane_P1FeatP2FeatP3Feat:
                    FeatIDs.Add(_dataSource_Point1FeatureID);
                    FeatIDs.Add(_dataSource_Point2FeatureID);
                    FeatIDs.Add(_dataSource_Point3FeatureID);
                    break;
                // Points 1 and 2 are features, so they are added in point order. Point 3 is
                // measured and appears in the measurement list.
                case Types.ElementDefinitionMethod.edm_Plane_P1FeatP2FeatP3Meas:
                    FeatIDs.Add(_dataSource_Point1FeatureID);
                    FeatIDs.Add(_dataSource_Point2FeatureID);
                    break;
                case Types.ElementDefinitionMethod.edm_Plane_P1FeatP2MeasP3Feat:
                    FeatIDs.Add(_dataSource_Point1FeatureID);
                    FeatIDs.Add(_dataSource_Point3FeatureID);
                    break;
                case Types.ElementDefinitionMethod.edm_Plane_P1FeatP2MeasP3Meas:
                    FeatIDs.Add(_dataSource_Point1FeatureID);
                    break;
                // For P1MeasP2FeatP3Feat with feature IDs 2 and 9 for points 2 and 3, the list
                // becomes [2, 9].
                case Types.ElementDefinitionMethod.edm_Plane_P1MeasP2FeatP3Feat:
                    FeatIDs.Add(_dataSource_Point2FeatureID);
                    FeatIDs.Add(_dataSource_Point3FeatureID);
                    break;
                case Types.ElementDefinitionMethod.edm_Plane_P1MeasP2FeatP3Meas:
                    FeatIDs.Add(_dataSource_Point2FeatureID);
                    break;
                case Types.ElementDefinitionMethod.edm_Plane_P1MeasP2MeasP3Feat:
                    FeatIDs.Add(_dataSource_Point3FeatureID);
                    break;
                case Types.ElementDefinitionMethod.edm_Plane_P1MeasNormalMeas:
                    break;
            }
        }

        /// <summary>
        /// A plane uses no line features, so this always returns an empty list. It still creates or
        /// empties the list, so the caller never sees stale entries.
        /// </summary>
        public override void GetLineFeatureIDList(ref List<int> FeatIDs)
        {
            if (FeatIDs == null)
                FeatIDs = new List<int>();
            else
                FeatIDs.Clear();
        }

        /// <summary>
        /// Only the edm_Plane_Feature definition uses a plane feature. It is reported only when
        /// valid, so an unset -1 is never added.
        /// </summary>
        public override void GetPlaneFeatureIDList(ref List<int> FeatIDs)
        {
            if (FeatIDs == null)
                FeatIDs = new List<int>();
            else
                FeatIDs.Clear();
            if (!IsValid())
                return;

            switch (Definition)
            {
                case Types.ElementDefinitionMethod.edm_Plane_Feature:
                    FeatIDs.Add(_dataSource_PlaneFeatureID);
                    break;
            }
        }

        /// <summary>
        /// A plane uses no circle features, so the list is always left empty.
        /// </summary>
        public override void GetCircleFeatureIDList(ref List<int> FeatIDs)
        {
            if (FeatIDs == null)
                FeatIDs = new List<int>();
            else
                FeatIDs.Clear();
        }

        /// <summary>
        /// A plane uses no tool data, so the list is always left empty.
        /// </summary>
        public override void GetToolDataIDList(ref List<int> ToolDataIDs)
        {
            if (ToolDataIDs == null)
                ToolDataIDs = new List<int>();
            else
                ToolDataIDs.Clear();
        }

        /// <summary>
        /// A plane uses no surface data, so the list is always left empty.
        /// </summary>
        public override void GetSurfaceDataSourceList(ref List<int> DataSources)
        {
            if (DataSources == null)
                DataSources = new List<int>();
            else
                DataSources.Clear();
        }

        /// <summary>
        /// A plane uses no surface intensity data, so the list is always left empty.
        /// </summary>
        public override void GetSurfaceIntensityDataSourceList(ref List<int> DataSources)
        {
            if (DataSources == null)
                DataSources = new List<int>();
            else
                DataSources.Clear();
        }

        /// <summary>
        /// A plane uses no profile data, so the list is always left empty.
        /// </summary>
        public override void GetProfileDataSourceList(ref List<int> DataSources)
        {
            if (DataSources == null)
                DataSources = new List<int>();
            else
                DataSources.Clear();
        }

        /// <summary>
        /// Element name used by both WriteXML and ReadXML. Either method refuses a node with any
        /// other name, so changing this string makes previously written nodes unreadable.
        /// </summary>
        public override string GetNodeName()
        {
            return "Plane3D";
        }

        /// <summary>
        /// Replaces the children of a Plane3D node with one text element per field, in a fixed
        /// order. It returns false, with no children left, if the node is null, wrongly named, has
        /// no usable owner document, or an XML call throws one of the two caught exception types.
        /// </summary>
        public override bool WriteXML(ref XmlNode node)
        {
            if (node == null)
                return false;

            bool b = true;
            if (node.Name != GetNodeName())
                return false;
            // Existing children are removed first, so repeated writes to the same node never
            // duplicate elements.
            if (node.HasChildNodes)
                node.RemoveAll();
            // Creating elements needs a document. A detached document node has a null
            // OwnerDocument, which is why the next branch falls back to the node itself.
            XmlDocument xmlDoc = node.OwnerDocument;
            if (xmlDoc == null)
            {
                if (node.NodeType == XmlNodeType.Document)
                    xmlDoc = (XmlDocument)node;
                else
                    return false;
            }

            XmlElement eleNode = null;
            XmlText txtNode = null;

            try
            {
                // Definition
                eleNode = xmlDoc.CreateElement(string.Empty, "Definition", string.Empty);
                txtNode = xmlDoc.CreateTextNode(Definition.ToString());
                eleNode.AppendChild(txtNode);
                node.AppendChild(eleNode);

                // Plane Feature ID
                eleNode = xmlDoc.CreateElement(string.Empty, "FeatureID", string.Empty);
                // All data source IDs are written whatever the definition, with -1 for unset
                // slots, so a later read restores the full state, including leftover IDs.
                txtNode = xmlDoc.CreateTextNode(_dataSource_PlaneFeatureID.ToString());
                eleNode.AppendChild(txtNode);
                node.AppendChild(eleNode);

                eleNode = xmlDoc.CreateElement(string.Empty, "Distance_MeasID", string.Empty);
                txtNode = xmlDoc.CreateTextNode(_dataSource_DistanceMeasID.ToString());
                eleNode.AppendChild(txtNode);
                node.AppendChild(eleNode);

                eleNode = xmlDoc.CreateElement(string.Empty, "P1_FeatureID", string.Empty);
                txtNode = xmlDoc.CreateTextNode(_dataSource_Point1FeatureID.ToString());
                eleNode.AppendChild(txtNode);
                node.AppendChild(eleNode);

                eleNode = xmlDoc.CreateElement(string.Empty, "P1_MeasID_X", string.Empty);
                txtNode = xmlDoc.CreateTextNode(_dataSource_Point1XMeasID.ToString());
                eleNode.AppendChild(txtNode);
                node.AppendChild(eleNode);

                eleNode = xmlDoc.CreateElement(string.Empty, "P1_MeasID_Y", string.Empty);
                txtNode = xmlDoc.CreateTextNode(_dataSource_Point1YMeasID.ToString());
                eleNode.AppendChild(txtNode);
                node.AppendChild(eleNode);

                eleNode = xmlDoc.CreateElement(string.Empty, "P1_MeasID_Z", string.Empty);
                txtNode = xmlDoc.CreateTextNode(_dataSource_Point1ZMeasID.ToString());
                eleNode.AppendChild(txtNode);
                node.AppendChild(eleNode);

                eleNode = xmlDoc.CreateElement(string.Empty, "P2_FeatureID", string.Empty);
                txtNode = xmlDoc.CreateTextNode(_dataSource_Point2FeatureID.ToString());
                eleNode.AppendChild(txtNode);
                node.AppendChild(eleNode);

                eleNode = xmlDoc.CreateElement(string.Empty, "P2_MeasID_X", string.Empty);
                txtNode = xmlDoc.CreateTextNode(_dataSource_Point2XMeasID.ToString());
                eleNode.AppendChild(txtNode);
                node.AppendChild(eleNode);

                eleNode = xmlDoc.CreateElement(string.Empty, "P2_MeasID_Y", string.Empty);
                txtNode = xmlDoc.CreateTextNode(_dataSource_Point2YMeasID.ToString());
                eleNode.AppendChild(txtNode);
                node.AppendChild(eleNode);

                eleNode = xmlDoc.CreateElement(string.Empty, "P2_MeasID_Z", string.Empty);
                txtNode = xmlDoc.CreateTextNode(_dataSource_Point2ZMeasID.ToString());
                eleNode.AppendChild(txtNode);
                node.AppendChild(eleNode);

                eleNode = xmlDoc.CreateElement(string.Empty, "P3_FeatureID", string.Empty);
                txtNode = xmlDoc.CreateTextNode(_dataSource_Point3FeatureID.ToString());
                eleNode.AppendChild(txtNode);
                node.AppendChild(eleNode);

                eleNode = xmlDoc.CreateElement(string.Empty, "P3_MeasID_X", string.Empty);
                txtNode = xmlDoc.CreateTextNode(_dataSource_Point3XMeasID.ToString());
                eleNode.AppendChild(txtNode);
                node.AppendChild(eleNode);

                eleNode = xmlDoc.CreateElement(string.Empty, "P3_MeasID_Y", string.Empty);
                txtNode = xmlDoc.CreateTextNode(_dataSource_Point3YMeasID.ToString());
                eleNode.AppendChild(txtNode);
                node.AppendChild(eleNode);

                eleNode = xmlDoc.CreateElement(string.Empty, "P3_MeasID_Z", string.Empty);
                txtNode = xmlDoc.CreateTextNode(_dataSource_Point3ZMeasID.ToString());
                eleNode.AppendChild(txtNode);
                node.AppendChild(eleNode);

                eleNode = xmlDoc.CreateElement(string.Empty, "Normal_MeasID_X", string.Empty);
                txtNode = xmlDoc.CreateTextNode(_dataSource_NormalDirectionXMeasID.ToString());
                eleNode.AppendChild(txtNode);
                node.AppendChild(eleNode);

                eleNode = xmlDoc.CreateElement(string.Empty, "Normal_MeasID_Y", string.Empty);
                txtNode = xmlDoc.CreateTextNode(_dataSource_NormalDirectionYMeasID.ToString());
                eleNode.AppendChild(txtNode);
                node.AppendChild(eleNode);

                eleNode = xmlDoc.CreateElement(string.Empty, "Normal_MeasID_Z", string.Empty);
                txtNode = xmlDoc.CreateTextNode(_dataSource_NormalDirectionZMeasID.ToString());
                eleNode.AppendChild(txtNode);
                node.AppendChild(eleNode);

                eleNode = xmlDoc.CreateElement(string.Empty, "Size", string.Empty);
                // Size is written with three decimals, so 0.5 becomes "0.500". Finer precision is
                // rounded away when the value is read back.
                txtNode = xmlDoc.CreateTextNode(_size.ToString("F3"));
                eleNode.AppendChild(txtNode);
                node.AppendChild(eleNode);

                eleNode = xmlDoc.CreateElement(string.Empty, "Transparency", string.Empty);
                // Transparency keeps two decimals, for example 0.8 as "0.80" and 0.125 as about
                // "0.13".
                txtNode = xmlDoc.CreateTextNode(_transparency.ToString("F2"));
                eleNode.AppendChild(txtNode);
                node.AppendChild(eleNode);

                eleNode = xmlDoc.CreateElement(string.Empty, "Color_Red", string.Empty);
                // The colour is split into red, green and blue bytes of 0 to 255. Alpha is not
                // stored.
                txtNode = xmlDoc.CreateTextNode(_myColor.R.ToString());
                eleNode.AppendChild(txtNode);
                node.AppendChild(eleNode);

                eleNode = xmlDoc.CreateElement(string.Empty, "Color_Green", string.Empty);
                txtNode = xmlDoc.CreateTextNode(_myColor.G.ToString());
                eleNode.AppendChild(txtNode);
                node.AppendChild(eleNode);

                eleNode = xmlDoc.CreateElement(string.Empty, "Color_Blue", string.Empty);
                txtNode = xmlDoc.CreateTextNode(_myColor.B.ToString());
                eleNode.AppendChild(txtNode);
                node.AppendChild(eleNode);
            }
            catch (InvalidOperationException ex)
            {
                string msg = ex.Message;
                b = false;
            }
            catch (ArgumentException ex)
            {
                string msg = ex.Message;
                b = false;
            }

            // On failure, the partial output is cleared so that callers never get a half-written
            // node.
            if (!b)
                node.RemoveAll();

            return b;
        }

        /// <summary>
        /// Restores the element from a Plane3D node by reading child elements in the same order
        /// WriteXML writes them. Each read only happens if every earlier one succeeded, so the
        /// first missing or unparsable element stops the chain. On any failure Clear resets all IDs
        /// to -1 and the display values to their defaults, and the method returns false.
        /// </summary>
        public override bool ReadXML(XmlNode node)
        {
            if (node == null)
                return false;

            bool b = true;
            if (node.Name != GetNodeName())
                return false;
            // A node outside any document is accepted only if it is itself the document node.
            // Anything else returns false before the current state is touched.
            if (node.OwnerDocument == null)
            {
                if (node.NodeType == XmlNodeType.Document)
                {
                    XmlDocument xmlDoc = (XmlDocument)node;
                }
                else
                    return false;
            }

            // Clearing first means that fields with no matching element never keep values from an
            // earlier state. Definition is not reset here and changes only when a known name is
            // read.
            Clear();

            // The path prefix is empty, so each lookup uses the bare element name relative to the
            // given node.
            string sParentPath = "";
            string sNodePath = "";
            string outStr = "";
            int outInt = -1;
            double outDouble = 0.0;

            sNodePath = sParentPath + "Definition";
            // Each XMLTools call reports success through its bool result. That result becomes b,
            // which gates every later step.
            b = XMLTools.GetXMLStringValue(node, sNodePath, out outStr);
            if (b)
            {
                // The text must equal the exact enum member name of one of the twelve plane
                // methods. Any other text, such as a non-plane method name, sets b to false and
                // fails the whole read.
                if (outStr == Types.ElementDefinitionMethod.edm_Plane_Feature.ToString())
                    Definition = Types.ElementDefinitionMethod.edm_Plane_Feature;
                else if (outStr == Types.ElementDefinitionMethod.edm_Plane_DistNormalMeas.ToString())
                    Definition = Types.ElementDefinitionMethod.edm_Plane_DistNormalMeas;
                else if (outStr == Types.ElementDefinitionMethod.edm_Plane_P1FeatNormalMeas.ToString())
                    Definition = Types.ElementDefinitionMethod.edm_Plane_P1FeatNormalMeas;
                else if (outStr == Types.ElementDefinitionMethod.edm_Plane_P1MeasNormalMeas.ToString())
                    Definition = Types.ElementDefinitionMethod.edm_Plane_P1MeasNormalMeas;
                else if (outStr == Types.ElementDefinitionMethod.edm_Plane_P1FeatP2FeatP3Feat.ToString())
                    Definition = Types.ElementDefinitionMethod.edm_Plane_P1FeatP2FeatP3Feat;
                else if (outStr == Types.ElementDefinitionMethod.edm_Plane_P1FeatP2FeatP3Meas.ToString())
                    Definition = Types.ElementDefinitionMethod.edm_Plane_P1FeatP2FeatP3Meas;
                else if (outStr == Types.ElementDefinitionMethod.edm_Plane_P1FeatP2MeasP3Feat.ToString())
                    Definition = Types.ElementDefinitionMethod.edm_Plane_P1FeatP2MeasP3Feat;
                else if (outStr == Types.ElementDefinitionMethod.edm_Plane_P1FeatP2MeasP3Meas.ToString())
                    Definition = Types.ElementDefinitionMethod.edm_Plane_P1FeatP2MeasP3Meas;
                else if (outStr == Types.ElementDefinitionMethod.edm_Plane_P1MeasP2FeatP3Feat.ToString())
                    Definition = Types.ElementDefinitionMethod.edm_Plane_P1MeasP2FeatP3Feat;
                else if (outStr == Types.ElementDefinitionMethod.edm_Plane_P1MeasP2FeatP3Meas.ToString())
                    Definition = Types.ElementDefinitionMethod.edm_Plane_P1MeasP2FeatP3Meas;
                else if (outStr == Types.ElementDefinitionMethod.edm_Plane_P1MeasP2MeasP3Feat.ToString())
                    Definition = Types.ElementDefinitionMethod.edm_Plane_P1MeasP2MeasP3Feat;
                else if (outStr == Types.ElementDefinitionMethod.edm_Plane_P1MeasP2MeasP3Meas.ToString())
                    Definition = Types.ElementDefinitionMethod.edm_Plane_P1MeasP2MeasP3Meas;
                else
                    b = false;
            }

            if (b)
            {
                // Plane Feature ID
                sNodePath = sParentPath + "FeatureID";
                // Stored IDs are assigned without a range check, so a negative value other than -1
                // is loaded as is and later treated as unset by IsValid.
                b = XMLTools.GetXMLInt32Value(node, sNodePath, out outInt);
                if (b)
                    _dataSource_PlaneFeatureID = outInt;
            }
            if (b)
            {
                sNodePath = sParentPath + "Distance_MeasID";
                b = XMLTools.GetXMLInt32Value(node, sNodePath, out outInt);
                if (b)
                    _dataSource_DistanceMeasID = outInt;
            }
            if (b)
            {
                sNodePath = sParentPath + "P1_FeatureID";
                b = XMLTools.GetXMLInt32Value(node, sNodePath, out outInt);
                if (b)
                    _dataSource_Point1FeatureID = outInt;
            }
            if (b)
            {
                sNodePath = sParentPath + "P1_MeasID_X";
                b = XMLTools.GetXMLInt32Value(node, sNodePath, out outInt);
                if (b)
                    _dataSource_Point1XMeasID = outInt;
            }
            if (b)
            {
                sNodePath = sParentPath + "P1_MeasID_Y";
                b = XMLTools.GetXMLInt32Value(node, sNodePath, out outInt);
                if (b)
                    _dataSource_Point1YMeasID = outInt;
            }
            if (b)
            {
                sNodePath = sParentPath + "P1_MeasID_Z";
                b = XMLTools.GetXMLInt32Value(node, sNodePath, out outInt);
                if (b)
                    _dataSource_Point1ZMeasID = outInt;
            }
            if (b)
            {
                sNodePath = sParentPath + "P2_FeatureID";
                b = XMLTools.GetXMLInt32Value(node, sNodePath, out outInt);
                if (b)
                    _dataSource_Point2FeatureID = outInt;
            }
            if (b)
            {
                sNodePath = sParentPath + "P2_MeasID_X";
                b = XMLTools.GetXMLInt32Value(node, sNodePath, out outInt);
                if (b)
                    _dataSource_Point2XMeasID = outInt;
            }
            if (b)
            {
                sNodePath = sParentPath + "P2_MeasID_Y";
                b = XMLTools.GetXMLInt32Value(node, sNodePath, out outInt);
                if (b)
                    _dataSource_Point2YMeasID = outInt;
            }
            if (b)
            {
                sNodePath = sParentPath + "P2_MeasID_Z";
                b = XMLTools.GetXMLInt32Value(node, sNodePath, out outInt);
                if (b)
                    _dataSource_Point2ZMeasID = outInt;
            }
            if (b)
            {
                sNodePath = sParentPath + "P3_FeatureID";
                b = XMLTools.GetXMLInt32Value(node, sNodePath, out outInt);
                if (b)
                    _dataSource_Point3FeatureID = outInt;
            }
            if (b)
            {
                sNodePath = sParentPath + "P3_MeasID_X";
                b = XMLTools.GetXMLInt32Value(node, sNodePath, out outInt);
                if (b)
                    _dataSource_Point3XMeasID = outInt;
            }
            if (b)
            {
                sNodePath = sParentPath + "P3_MeasID_Y";
                b = XMLTools.GetXMLInt32Value(node, sNodePath, out outInt);
                if (b)
                    _dataSource_Point3YMeasID = outInt;
            }
            if (b)
            {
                sNodePath = sParentPath + "P3_MeasID_Z";
                b = XMLTools.GetXMLInt32Value(node, sNodePath, out outInt);
                if (b)
                    _dataSource_Point3ZMeasID = outInt;
            }
            if (b)
            {
                sNodePath = sParentPath + "Normal_MeasID_X";
                b = XMLTools.GetXMLInt32Value(node, sNodePath, out outInt);
                if (b)
                    _dataSource_NormalDirectionXMeasID = outInt;
            }
            if (b)
            {
                sNodePath = sParentPath + "Normal_MeasID_Y";
                b = XMLTools.GetXMLInt32Value(node, sNodePath, out outInt);
                if (b)
                    _dataSource_NormalDirectionYMeasID = outInt;
            }
            if (b)
            {
                sNodePath = sParentPath + "Normal_MeasID_Z";
                b = XMLTools.GetXMLInt32Value(node, sNodePath, out outInt);
                if (b)
                    _dataSource_NormalDirectionZMeasID = outInt;
            }
            if (b)
            {
                sNodePath = sParentPath + "Size";
                // Size is assigned to the field directly rather than through the Size property.
                b = XMLTools.GetXMLDoubleValue(node, sNodePath, out outDouble);
                if (b)
                    _size = outDouble;
            }
            if (b)
            {
                sNodePath = sParentPath + "Transparency";
                // Transparency is also assigned to the field directly, so the property's 0 to 1
                // clamp is not applied to the value read from the file.
                b = XMLTools.GetXMLDoubleValue(node, sNodePath, out outDouble);
                if (b)
                    _transparency = outDouble;
            }
            // The components are gathered first and combined only after all three have passed
            // their checks, so MyColor never changes from a partial read.
            UInt32 iR = 0, iG = 0, iB = 0;
            if (b)
            {
                sNodePath = sParentPath + "Color_Red";
                b = XMLTools.GetXMLInt32Value(node, sNodePath, out outInt);
                // Components must be in 0 to 255. A value such as 300 or -1 sets b to false even
                // when the integer itself parsed, so the whole read fails and the element is
                // cleared.
                if (b && outInt > -1 && outInt < 256)
                    iR = (byte)outInt;
                else
                    b = false;
            }
            if (b)
            {
                sNodePath = sParentPath + "Color_Green";
                b = XMLTools.GetXMLInt32Value(node, sNodePath, out outInt);
                if (b && outInt > -1 && outInt < 256)
                    iG = (byte)outInt;
                else
                    b = false;
            }
            if (b)
            {
                sNodePath = sParentPath + "Color_Blue";
                b = XMLTools.GetXMLInt32Value(node, sNodePath, out outInt);
                if (b && outInt > -1 && outInt < 256)
                    iB = (byte)outInt;
                else
                    b = false;
            }
            if (b)
            {
                // The colour is built from red, green and blue only, which gives a fully opaque
                // colour. Any alpha the colour had before is not kept.
                MyColor = Color.FromArgb((int)iR, (int)iG, (int)iB);
            }

            // Failure anywhere, from the definition name to the last colour component, wipes every
            // data source and display value set so far. The caller then has either a fully read
            // element or a cleared one.
            if (!b)
                Clear();

            return b;
        }
    }
}
