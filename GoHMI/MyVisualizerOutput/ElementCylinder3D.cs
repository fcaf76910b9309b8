/*
 * Holds the setup of a cylinder for a 3D visualizer. A definition method picks which integer IDs
 * describe the cylinder: feature IDs and measurement IDs, where -1 means unset. The element also
 * carries a size, a color and a transparency. The Set_ methods choose a definition and fill its
 * IDs in one call, and IsValid checks that every ID that definition needs is zero or more.
 * GetMeasIDList and GetPointFeatureIDList report only the current definition's IDs, and give empty
 * lists while the element is invalid. WriteXML stores every field whatever the definition, and
 * ReadXML reads them back in the same order, falling back to Clear when any value is missing or
 * rejected.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Xml;

namespace GoHMI.MyVisualizerOutput
{
    /// <summary>
    /// 3D Visualizer Cylinder
    /// </summary>
    public class ElementCylinder3D : ElementBase
    {
        /// <summary>
        /// The base point comes from one feature ID in the BaseFeat definitions, or from three
        /// measurement IDs for X, Y and Z in the BaseMeas definitions. Clear sets each of these to
        /// -1, which IsValid treats as unset.
        /// </summary>
        private int _dataSource_BasePointFeatureID;
        private int _dataSource_BasePointXMeasID;
        private int _dataSource_BasePointYMeasID;
        private int _dataSource_BasePointZMeasID;

        /// <summary>
        /// The tip point is chosen the same way as the base point: the feature ID serves the
        /// TipFeat definitions and the three measurement IDs serve the TipMeas definitions.
        /// </summary>
        private int _dataSource_TipPointFeatureID;
        private int _dataSource_TipPointXMeasID;
        private int _dataSource_TipPointYMeasID;
        private int _dataSource_TipPointZMeasID;

        /// <summary>
        /// Every one of the six definitions requires the radius measurement ID, so IsValid fails
        /// for all of them while it is below zero.
        /// </summary>
        private int _dataSource_RadiusMeasID;

        /// <summary>
        /// The center point serves only the two Center definitions: the feature ID for
        /// CenterFeatAxisMeas, and the X, Y and Z measurement IDs for CenterMeasAxisMeas.
        /// </summary>
        private int _dataSource_CenterPointFeatureID;
        private int _dataSource_CenterPointXMeasID;
        private int _dataSource_CenterPointYMeasID;
        private int _dataSource_CenterPointZMeasID;

        /// <summary>
        /// Both Center definitions require the axis direction components as measurement IDs;
        /// neither of them uses a base or tip point.
        /// </summary>
        private int _dataSource_AxisDirectionXMeasID;
        private int _dataSource_AxisDirectionYMeasID;
        private int _dataSource_AxisDirectionZMeasID;

        /// <summary>
        /// Only the two Center definitions need the height measurement ID; the base/tip definitions
        /// ignore it even when it is set.
        /// </summary>
        private int _dataSource_HeightMeasID;


        /// <summary>
        /// The constructor fixes this to elem_Cylinder3D, and AssignFromBase compares against this
        /// value before it casts.
        /// </summary>
        public override Types.ElementType Type
        {
            get { return _type; }
        }
        /// <summary>
        /// Decides which data-source fields IsValid checks and which IDs the list getters return.
        /// </summary>
        public override Types.ElementDefinitionMethod Definition
        {
            get { return _definition; }
            set
            {
                // Only the six cylinder methods are accepted. Any other value is dropped without
                // notice and the previous definition stays, so a caller must read Definition back
                // to know whether the assignment took effect.
                if (value == Types.ElementDefinitionMethod.edm_Cylinder_BaseFeatTipFeat ||
                    value == Types.ElementDefinitionMethod.edm_Cylinder_BaseFeatTipMeas ||
                    value == Types.ElementDefinitionMethod.edm_Cylinder_BaseMeasTipFeat ||
                    value == Types.ElementDefinitionMethod.edm_Cylinder_BaseMeasTipMeas ||
                    value == Types.ElementDefinitionMethod.edm_Cylinder_CenterFeatAxisMeas ||
                    value == Types.ElementDefinitionMethod.edm_Cylinder_CenterMeasAxisMeas)
                    _definition = value;
            }
        }

        public override double Transparency
        {
            get { return _transparency; }
            set
            {
                // Out-of-range input is clamped rather than rejected, so the value always lies
                // between 0 and 1 inclusive: 1.5 is stored as 1.0 and -0.2 as 0.0.
                if (value > 1.0d)
                    _transparency = 1.0d;
                else if (value < 0.0d)
                    _transparency = 0.0d;
                else
                    _transparency = value;
            }
        }
        public override double Size
        {
            get { return _size; }
            set
            {
                // The lower bound is 0.1 and there is no upper bound. For example, 0.05 or any
                // negative value is stored as 0.1, while 0.1 itself and anything larger pass
                // unchanged.
                if (value < 0.1)
                    _size = 0.1;
                else
                    _size = value;
            }
        }
        public override Color MyColor
        {
            get { return _myColor; }
            // Any color is accepted, alpha included, but WriteXML stores only its red, green and
            // blue parts.
            set { _myColor = value; }
        }
        /// <summary>
        /// These data-source properties get and set their fields with no checks. A negative value
        /// simply leaves the element invalid for any definition that needs it, and setting an ID
        /// never changes Definition.
        /// </summary>
        public int DataSource_BasePointFeatureID
        {
            get { return _dataSource_BasePointFeatureID; }
            set { _dataSource_BasePointFeatureID = value; }
        }

        public int DataSource_BasePointXMeasID
        {
            get { return _dataSource_BasePointXMeasID; }
            set { _dataSource_BasePointXMeasID = value; }
        }

        public int DataSource_BasePointYMeasID
        {
            get { return _dataSource_BasePointYMeasID; }
            set { _dataSource_BasePointYMeasID = value; }
        }

        public int DataSource_BasePointZMeasID
        {
            get { return _dataSource_BasePointZMeasID; }
            set { _dataSource_BasePointZMeasID = value; }
        }

        public int DataSource_TipPointFeatureID
        {
            get { return _dataSource_TipPointFeatureID; }
            set { _dataSource_TipPointFeatureID = value; }
        }

        public int DataSource_TipPointXMeasID
        {
            get { return _dataSource_TipPointXMeasID; }
            set { _dataSource_TipPointXMeasID = value; }
        }

        public int DataSource_TipPointYMeasID
        {
            get { return _dataSource_TipPointYMeasID; }
            set { _dataSource_TipPointYMeasID = value; }
        }

        public int DataSource_TipPointZMeasID
        {
            get { return _dataSource_TipPointZMeasID; }
            set { _dataSource_TipPointZMeasID = value; }
        }

        /// <summary>
        /// All six definitions share this radius ID, so it is the one ID every valid cylinder has.
        /// </summary>
        public int DataSource_RadiusMeasID
        {
            get { return _dataSource_RadiusMeasID; }
            set { _dataSource_RadiusMeasID = value; }
        }

        /// <summary>
        /// The center ID is read by IsValid and GetPointFeatureIDList only when Definition is
        /// CenterFeatAxisMeas.
        /// </summary>
        public int DataSource_CenterPointFeatureID
        {
            get { return _dataSource_CenterPointFeatureID; }
            set { _dataSource_CenterPointFeatureID = value; }
        }

        public int DataSource_CenterPointXMeasID
        {
            get { return _dataSource_CenterPointXMeasID; }
            set { _dataSource_CenterPointXMeasID = value; }
        }

        public int DataSource_CenterPointYMeasID
        {
            get { return _dataSource_CenterPointYMeasID; }
            set { _dataSource_CenterPointYMeasID = value; }
        }

        public int DataSource_CenterPointZMeasID
        {
            get { return _dataSource_CenterPointZMeasID; }
            set { _dataSource_CenterPointZMeasID = value; }
        }

        public int DataSource_AxisDirectionXMeasID
        {
            get { return _dataSource_AxisDirectionXMeasID; }
            set { _dataSource_AxisDirectionXMeasID = value; }
        }

        public int DataSource_AxisDirectionYMeasID
        {
            get { return _dataSource_AxisDirectionYMeasID; }
            set { _dataSource_AxisDirectionYMeasID = value; }
        }

        public int DataSource_AxisDirectionZMeasID
        {
            get { return _dataSource_AxisDirectionZMeasID; }
            set { _dataSource_AxisDirectionZMeasID = value; }
        }

        /// <summary>
        /// The height ID counts only for the two Center definitions; the base/tip definitions take
        /// length from their two points.
        /// </summary>
        public int DataSource_HeightMeasID
        {
            get { return _dataSource_HeightMeasID; }
            set { _dataSource_HeightMeasID = value; }
        }




        public ElementCylinder3D()
        {
            // Type is set first. Definition then goes through its setter, which accepts this
            // cylinder method. Clear fills every ID with -1, so a new element reports IsValid
            // false until its IDs are supplied.
            _type = Types.ElementType.elem_Cylinder3D;
            Definition = Types.ElementDefinitionMethod.edm_Cylinder_BaseFeatTipFeat;
            Clear();
        }
        /// <summary>
        /// Resets every data-source ID to the -1 sentinel and restores the default appearance. It
        /// leaves Definition and the type as they were. ReadXML calls it before reading and again
        /// after any failed read.
        /// </summary>
        public void Clear()
        {
            _dataSource_BasePointFeatureID = -1;
            _dataSource_BasePointXMeasID = -1;
            _dataSource_BasePointYMeasID = -1;
            _dataSource_BasePointZMeasID = -1;

            _dataSource_TipPointFeatureID = -1;
            _dataSource_TipPointXMeasID = -1;
            _dataSource_TipPointYMeasID = -1;
            _dataSource_TipPointZMeasID = -1;

            _dataSource_RadiusMeasID = -1;

            _dataSource_CenterPointFeatureID = -1;
            _dataSource_CenterPointXMeasID = -1;
            _dataSource_CenterPointYMeasID = -1;
            _dataSource_CenterPointZMeasID = -1;

            _dataSource_AxisDirectionXMeasID = -1;
            _dataSource_AxisDirectionYMeasID = -1;
            _dataSource_AxisDirectionZMeasID = -1;

            _dataSource_HeightMeasID = -1;

            // These defaults are written straight to the fields. They already lie inside the
            // ranges the Size and Transparency setters enforce: 0.5 is at least 0.1, and 0.8 is
            // between 0 and 1.
            _size = 0.5;
            _myColor = Color.White;
            _transparency = 0.8;
        }

        /// <summary>
        /// Copies all state from another element only when its Type reports elem_Cylinder3D. For
        /// any other element type it returns false and leaves this one unchanged.
        /// </summary>
        public override bool AssignFromBase(ElementBase source)
        {
            if (source.Type != Types.ElementType.elem_Cylinder3D)
                return false;

            // The cast relies on the Type check above. Every field is copied, including the IDs
            // the current definition does not use, so this element ends up identical to the
            // source.
            ElementCylinder3D casted = (ElementCylinder3D)source;
            
            // Goes through the setter, which accepts the value because the source already held one
            // of the six cylinder methods.
            Definition = casted.Definition;
            _dataSource_BasePointFeatureID = casted._dataSource_BasePointFeatureID;
            _dataSource_BasePointXMeasID = casted._dataSource_BasePointXMeasID;
            _dataSource_BasePointYMeasID = casted._dataSource_BasePointYMeasID;
            _dataSource_BasePointZMeasID = casted._dataSource_BasePointZMeasID;
                                       
            _dataSource_TipPointFeatureID = casted._dataSource_TipPointFeatureID;
            _dataSource_TipPointXMeasID = casted._dataSource_TipPointXMeasID;
            _dataSource_TipPointYMeasID = casted._dataSource_TipPointYMeasID;
            _dataSource_TipPointZMeasID = casted._dataSource_TipPointZMeasID;
                                       
            _dataSource_RadiusMeasID = casted._dataSource_RadiusMeasID;
                                       
            _dataSource_CenterPointFeatureID = casted._dataSource_CenterPointFeatureID;
            _dataSource_CenterPointXMeasID = casted._dataSource_CenterPointXMeasID;
            _dataSource_CenterPointYMeasID = casted._dataSource_CenterPointYMeasID;
            _dataSource_CenterPointZMeasID = casted._dataSource_CenterPointZMeasID;
                                       
            _dataSource_AxisDirectionXMeasID = casted._dataSource_AxisDirectionXMeasID;
            _dataSource_AxisDirectionYMeasID = casted._dataSource_AxisDirectionYMeasID;
            _dataSource_AxisDirectionZMeasID = casted._dataSource_AxisDirectionZMeasID;

            _dataSource_HeightMeasID = casted._dataSource_HeightMeasID;

            // Appearance values are copied straight into the fields; they already passed the
            // source's setters or defaults.
            _size = casted._size;
            _myColor = casted._myColor;
            _transparency = casted._transparency;

            return true;
        }
        /// <summary>
        /// Performs the same full copy as AssignFromBase for a caller that already holds an
        /// ElementCylinder3D, without the type test and without a result.
        /// </summary>
        public void AssignFrom(ElementCylinder3D source)
        {
            Definition = source.Definition;
            _dataSource_BasePointFeatureID = source._dataSource_BasePointFeatureID;
            _dataSource_BasePointXMeasID = source._dataSource_BasePointXMeasID;
            _dataSource_BasePointYMeasID = source._dataSource_BasePointYMeasID;
            _dataSource_BasePointZMeasID = source._dataSource_BasePointZMeasID;
                                        
            _dataSource_TipPointFeatureID = source._dataSource_TipPointFeatureID;
            _dataSource_TipPointXMeasID = source._dataSource_TipPointXMeasID;
            _dataSource_TipPointYMeasID = source._dataSource_TipPointYMeasID;
            _dataSource_TipPointZMeasID = source._dataSource_TipPointZMeasID;
                                        
            _dataSource_RadiusMeasID = source._dataSource_RadiusMeasID;
                                        
            _dataSource_CenterPointFeatureID = source._dataSource_CenterPointFeatureID;
            _dataSource_CenterPointXMeasID = source._dataSource_CenterPointXMeasID;
            _dataSource_CenterPointYMeasID = source._dataSource_CenterPointYMeasID;
            _dataSource_CenterPointZMeasID = source._dataSource_CenterPointZMeasID;
                                        
            _dataSource_AxisDirectionXMeasID = source._dataSource_AxisDirectionXMeasID;
            _dataSource_AxisDirectionYMeasID = source._dataSource_AxisDirectionYMeasID;
            _dataSource_AxisDirectionZMeasID = source._dataSource_AxisDirectionZMeasID;

            _dataSource_HeightMeasID = source._dataSource_HeightMeasID;

            _size = source._size;
            _myColor = source._myColor;
            _transparency = source._transparency;
        }

        /// <summary>
        /// Each Set_ method assigns _definition directly, writes only the IDs its definition uses,
        /// and returns IsValid. IDs of other definitions keep their old values. For example, (2, 5,
        /// -1) stores base 2, tip 5 and radius -1 and returns false, with those values left in
        /// place.
        /// </summary>
        public bool Set_BasePointFeatureID_TipPointFeatureID_RadiusMeasID(
            int basePointFeatureID, int tipPointFeatureID, int radiusMeasID)
        {
            _definition = Types.ElementDefinitionMethod.edm_Cylinder_BaseFeatTipFeat;

            _dataSource_BasePointFeatureID = basePointFeatureID;
            _dataSource_TipPointFeatureID = tipPointFeatureID; 
            _dataSource_RadiusMeasID = radiusMeasID;

            return IsValid();
        }
        /// <summary>
        /// Takes the base point from a feature and the tip point from three measurement IDs. The
        /// base measurement IDs and the tip feature ID are left untouched.
        /// </summary>
        public bool Set_BasePointFeatureID_TipPointMeasIDs_RadiusMeasID(
                int basePointFeatureID, int tipPointXMeasID, int tipPointYMeasID, int tipPointZMeasID, int radiusMeasID)
        {
            _definition = Types.ElementDefinitionMethod.edm_Cylinder_BaseFeatTipMeas;

            _dataSource_BasePointFeatureID = basePointFeatureID;
            _dataSource_TipPointXMeasID = tipPointXMeasID;
            _dataSource_TipPointYMeasID = tipPointYMeasID;
            _dataSource_TipPointZMeasID = tipPointZMeasID; 
            _dataSource_RadiusMeasID = radiusMeasID;

            return IsValid();
        }
        /// <summary>
        /// Mirrors the method above: the base comes from X, Y and Z measurements and the tip from a
        /// feature.
        /// </summary>
        public bool Set_BasePointMeasIDs_TipPointFeatureID_RadiusMeasID(
                int basePointXMeasID, int basePointYMeasID, int basePointZMeasID, int tipPointFeatureID, int radiusMeasID)
        {
            _definition = Types.ElementDefinitionMethod.edm_Cylinder_BaseMeasTipFeat;

            _dataSource_BasePointXMeasID = basePointXMeasID;
            _dataSource_BasePointYMeasID = basePointYMeasID;
            _dataSource_BasePointZMeasID = basePointZMeasID;
            _dataSource_TipPointFeatureID = tipPointFeatureID; 
            _dataSource_RadiusMeasID = radiusMeasID;

            return IsValid();
        }
        /// <summary>
        /// Both points come from measurements, so this definition uses no feature IDs at all and
        /// GetPointFeatureIDList returns an empty list for it.
        /// </summary>
        public bool Set_BasePointMeasIDs_TipPointMeasIDs_RadiusMeasID(
                int basePointXMeasID, int basePointYMeasID, int basePointZMeasID, 
                int tipPointXMeasID, int tipPointYMeasID, int tipPointZMeasID, int radiusMeasID)
        {
            _definition = Types.ElementDefinitionMethod.edm_Cylinder_BaseMeasTipMeas;

            _dataSource_BasePointXMeasID = basePointXMeasID;
            _dataSource_BasePointYMeasID = basePointYMeasID;
            _dataSource_BasePointZMeasID = basePointZMeasID;
            _dataSource_TipPointXMeasID = tipPointXMeasID;
            _dataSource_TipPointYMeasID = tipPointYMeasID;
            _dataSource_TipPointZMeasID = tipPointZMeasID; 
            _dataSource_RadiusMeasID = radiusMeasID;

            return IsValid();
        }
        /// <summary>
        /// Center-based form: the center comes from a feature, while the axis direction, radius and
        /// height come from measurements. Base and tip fields are not touched.
        /// </summary>
        public bool Set_CenterPointFeatureID_AxisMeasIDs_RadiusMeasID_HeightMeasID(
                int centerPointFeatureID, int axisDirXMeasID, int axisDirYMeasID, int axisDirZMeasID, int radiusMeasID, int heightMeasID)
        {
            _definition = Types.ElementDefinitionMethod.edm_Cylinder_CenterFeatAxisMeas;

            _dataSource_CenterPointFeatureID = centerPointFeatureID;
            _dataSource_AxisDirectionXMeasID = axisDirXMeasID;
            _dataSource_AxisDirectionYMeasID = axisDirYMeasID;
            _dataSource_AxisDirectionZMeasID = axisDirZMeasID; 
            _dataSource_RadiusMeasID = radiusMeasID; 
            _dataSource_HeightMeasID = heightMeasID;

            return IsValid();
        }
        /// <summary>
        /// All eight IDs come from measurements, the largest set any definition needs.
        /// </summary>
        public bool Set_CenterPointMeasIDs_AxisMeasIDs_RadiusMeasID_HeightMeasID(
                int centerPointXMeasID, int centerPointYMeasID, int centerPointZMeasID,
                int axisDirXMeasID, int axisDirYMeasID, int axisDirZMeasID, int radiusMeasID, int heightMeasID)
        {
            _definition = Types.ElementDefinitionMethod.edm_Cylinder_CenterMeasAxisMeas;

            _dataSource_CenterPointXMeasID = centerPointXMeasID;
            _dataSource_CenterPointYMeasID = centerPointYMeasID;
            _dataSource_CenterPointZMeasID = centerPointZMeasID;
            _dataSource_AxisDirectionXMeasID = axisDirXMeasID;
            _dataSource_AxisDirectionYMeasID = axisDirYMeasID;
            _dataSource_AxisDirectionZMeasID = axisDirZMeasID; 
            _dataSource_RadiusMeasID = radiusMeasID; 
            _dataSource_HeightMeasID = heightMeasID;

            return IsValid();
        }


        /// <summary>
        /// An element is valid when every ID its current definition uses is zero or more (&gt; -1);
        /// IDs that belong to other definitions are ignored. For example, BaseFeatTipFeat with base
        /// 0, tip 3 and radius 7 passes. The same setup with radius -1 fails, even if the center
        /// and axis fields hold good values.
        /// </summary>
        public bool IsValid()
        {
            switch (Definition)
            {
                case Types.ElementDefinitionMethod.edm_Cylinder_BaseFeatTipFeat:
                    {
                        return (_dataSource_BasePointFeatureID > -1) && (_dataSource_TipPointFeatureID > -1) && (_dataSource_RadiusMeasID > -1);
                    }
                case Types.ElementDefinitionMethod.edm_Cylinder_BaseFeatTipMeas:
                    {
                        return (_dataSource_BasePointFeatureID > -1) && (_dataSource_TipPointXMeasID > -1) && (_dataSource_TipPointYMeasID > -1) && (_dataSource_TipPointZMeasID > -1) && (_dataSource_RadiusMeasID > -1);
                    }
                case Types.ElementDefinitionMethod.edm_Cylinder_BaseMeasTipFeat:
                    {
                        return (_dataSource_BasePointXMeasID > -1) && (_dataSource_BasePointYMeasID > -1) && (_dataSource_BasePointZMeasID > -1) && (_dataSource_TipPointFeatureID > -1) && (_dataSource_RadiusMeasID > -1);
                    }
                case Types.ElementDefinitionMethod.edm_Cylinder_BaseMeasTipMeas:
                    {
                        return (_dataSource_BasePointXMeasID > -1) && (_dataSource_BasePointYMeasID > -1) && (_dataSource_BasePointZMeasID > -1) && (_dataSource_TipPointXMeasID > -1) && (_dataSource_TipPointYMeasID > -1) && (_dataSource_TipPointZMeasID > -1) && (_dataSource_RadiusMeasID > -1);
                    }
                case Types.ElementDefinitionMethod.edm_Cylinder_CenterFeatAxisMeas:
                    {
                        return (_dataSource_CenterPointFeatureID > -1) && (_dataSource_AxisDirectionXMeasID > -1) && (_dataSource_AxisDirectionYMeasID > -1) && (_dataSource_AxisDirectionZMeasID > -1) && (_dataSource_RadiusMeasID > -1) && (_dataSource_HeightMeasID > -1);
                    }
                case Types.ElementDefinitionMethod.edm_Cylinder_CenterMeasAxisMeas:
                    {
                        return (_dataSource_CenterPointXMeasID > -1) && (_dataSource_CenterPointYMeasID > -1) && (_dataSource_CenterPointZMeasID > -1) && (_dataSource_AxisDirectionXMeasID > -1) && (_dataSource_AxisDirectionYMeasID > -1) && (_dataSource_AxisDirectionZMeasID > -1) && (_dataSource_RadiusMeasID > -1) && (_dataSource_HeightMeasID > -1);
                    }
                // Reached only if Definition holds none of the six cylinder methods.
                default:
                    return false;
            }
        }


        /// <summary>
        /// Fills the caller's list with the measurement IDs the current definition reads, in a
        /// fixed order: point X, Y, Z first, then radius, then height. An existing list is emptied
        /// and reused, and a null one is replaced through the ref parameter. For example,
        /// BaseFeatTipMeas with tip IDs 4, 5, 6 and radius 7 yields [4, 5, 6, 7].
        /// </summary>
        public override void GetMeasIDList(ref List<int> MeasIDs)
        {
            if (MeasIDs == null)
                MeasIDs = new List<int>();
            else
                MeasIDs.Clear();

            // An invalid element returns the emptied list, so callers never receive -1
            // placeholders.
            if (!IsValid())
            {
                return;
            }

            switch(Definition)
            {
                // Both points come from features, so the radius is the only measurement here.
                case Types.ElementDefinitionMethod.edm_Cylinder_BaseFeatTipFeat:
                    {
                        MeasIDs.Add(_dataSource_RadiusMeasID);
                        break;
                    }
                case Types.ElementDefinitionMethod.edm_Cylinder_BaseFeatTipMeas:
                    {
                        MeasIDs.Add(_dataSource_TipPointXMeasID);
                        MeasIDs.Add(_dataSource_TipPointYMeasID);
                        MeasIDs.Add(_dataSource_TipPointZMeasID);
                        MeasIDs.Add(_dataSource_RadiusMeasID);
                        break;
                    }
                case Types.ElementDefinitionMethod.edm_Cylinder_BaseMeasTipFeat:
                    {
                        MeasIDs.Add(_dataSource_BasePointXMeasID);
                        MeasIDs.Add(_dataSource_BasePointYMeasID);
                        MeasIDs.Add(_dataSource_BasePointZMeasID);
                        MeasIDs.Add(_dataSource_RadiusMeasID);
                        break;
                    }
                // Seven IDs: base X, Y, Z, then tip X, Y, Z, then radius.
                case Types.ElementDefinitionMethod.edm_Cylinder_BaseMeasTipMeas:
                    {
                        MeasIDs.Add(_dataSource_BasePointXMeasID);
                        MeasIDs.Add(_dataSource_BasePointYMeasID);
                        MeasIDs.Add(_dataSource_BasePointZMeasID);
                        MeasIDs.Add(_dataSource_TipPointXMeasID);
                        MeasIDs.Add(_dataSource_TipPointYMeasID);
                        MeasIDs.Add(_dataSource_TipPointZMeasID);
                        MeasIDs.Add(_dataSource_RadiusMeasID);                        
                        break;
                    }
                // The center feature ID is not a measurement; GetPointFeatureIDList reports it
                // instead.
                case Types.ElementDefinitionMethod.edm_Cylinder_CenterFeatAxisMeas:
                    {
                        MeasIDs.Add(_dataSource_AxisDirectionXMeasID);
                        MeasIDs.Add(_dataSource_AxisDirectionYMeasID);
                        MeasIDs.Add(_dataSource_AxisDirectionZMeasID);
                        MeasIDs.Add(_dataSource_RadiusMeasID);
                        MeasIDs.Add(_dataSource_HeightMeasID);
                        break;
                    }
                // Eight IDs: center X, Y, Z, axis X, Y, Z, radius, height.
                case Types.ElementDefinitionMethod.edm_Cylinder_CenterMeasAxisMeas:
                    {
                        MeasIDs.Add(_dataSource_CenterPointXMeasID);
                        MeasIDs.Add(_dataSource_CenterPointYMeasID);
                        MeasIDs.Add(_dataSource_CenterPointZMeasID);
                        MeasIDs.Add(_dataSource_AxisDirectionXMeasID);
                        MeasIDs.Add(_dataSource_AxisDirectionYMeasID);
                        MeasIDs.Add(_dataSource_AxisDirectionZMeasID);
                        MeasIDs.Add(_dataSource_RadiusMeasID);
                        MeasIDs.Add(_dataSource_HeightMeasID);
                        break;
                    }
            }
        }
        /// <summary>
        /// Returns the point feature IDs of the current definition, with the base before the tip.
        /// It follows the same reuse-or-create and empty-when-invalid rules as GetMeasIDList.
        /// </summary>
        public override void GetPointFeatureIDList(ref List<int> FeatIDs)
        {
            if (FeatIDs == null)
                FeatIDs = new List<int>();
            else
                FeatIDs.Clear();

            if (!IsValid())
            {
                return;
            }

            switch (Definition)
            {
                // Two features, so the list is [base, tip]; with base 2 and tip 5 it becomes [2,
                // 5].
                case Types.ElementDefinitionMethod.edm_Cylinder_BaseFeatTipFeat:
                    {
                        FeatIDs.Add(_dataSource_BasePointFeatureID);
                        FeatIDs.Add(_dataSource_TipPointFeatureID);
                        break;
                    }
                case Types.ElementDefinitionMethod.edm_Cylinder_BaseFeatTipMeas:
                    {
                        FeatIDs.Add(_dataSource_BasePointFeatureID);
                        break;
                    }
                case Types.ElementDefinitionMethod.edm_Cylinder_BaseMeasTipFeat:
                    {
                        FeatIDs.Add(_dataSource_TipPointFeatureID);
                        break;
                    }
                // This definition has no feature points, so the list stays empty even though the
                // element is valid.
                case Types.ElementDefinitionMethod.edm_Cylinder_BaseMeasTipMeas:
                    {
                        break;
                    }
                case Types.ElementDefinitionMethod.edm_Cylinder_CenterFeatAxisMeas:
                    {
                        // The center is the only point feature in this definition.
                        FeatIDs.Add(_dataSource_CenterPointFeatureID);
                        break;
                    }
                case Types.ElementDefinitionMethod.edm_Cylinder_CenterMeasAxisMeas:
                    {
                        break;
                    }
            }
        }
        /// <summary>
        /// A cylinder uses no line feature sources, so this getter only returns an empty list,
        /// creating it when the caller passed null.
        /// </summary>
        public override void GetLineFeatureIDList(ref List<int> FeatIDs)
        {
            if (FeatIDs == null)
                FeatIDs = new List<int>();
            else
                FeatIDs.Clear();
        }
        /// <summary>
        /// No plane features either; the list comes back empty.
        /// </summary>
        public override void GetPlaneFeatureIDList(ref List<int> FeatIDs)
        {
            if (FeatIDs == null)
                FeatIDs = new List<int>();
            else
                FeatIDs.Clear();
        }
        /// <summary>
        /// No circle features; the list comes back empty.
        /// </summary>
        public override void GetCircleFeatureIDList(ref List<int> FeatIDs)
        {
            if (FeatIDs == null)
                FeatIDs = new List<int>();
            else
                FeatIDs.Clear();
        }
        /// <summary>
        /// No tool data is used; the list comes back empty.
        /// </summary>
        public override void GetToolDataIDList(ref List<int> ToolDataIDs)
        {
            if (ToolDataIDs == null)
                ToolDataIDs = new List<int>();
            else
                ToolDataIDs.Clear();
        }

        /// <summary>
        /// The surface, surface intensity and profile getters likewise return only an empty list.
        /// </summary>
        public override void GetSurfaceDataSourceList(ref List<int> DataSources)
        {
            if (DataSources == null)
                DataSources = new List<int>();
            else
                DataSources.Clear();
        }
        public override void GetSurfaceIntensityDataSourceList(ref List<int> DataSources)
        {
            if (DataSources == null)
                DataSources = new List<int>();
            else
                DataSources.Clear();
        }
        public override void GetProfileDataSourceList(ref List<int> DataSources)
        {
            if (DataSources == null)
                DataSources = new List<int>();
            else
                DataSources.Clear();
        }


        /// <summary>
        /// This is the element name WriteXML and ReadXML require on the node they are given.
        /// </summary>
        public override string GetNodeName()
        {
            return "Cylinder3D";
        }
        /// <summary>
        /// Replaces the content of a node named Cylinder3D with one child element per field, in the
        /// fixed order ReadXML reads back. Every ID is written whatever the definition, so unused
        /// IDs round-trip too. Returns false without touching the node when it is null or has a
        /// different name.
        /// </summary>
        public override bool WriteXML(ref XmlNode node)
        {
            if (node == null)
                return false;
            bool retVal = true;
            if (node.Name != GetNodeName())
                return false;

            // Old children are removed first so that repeated writes do not pile up duplicate
            // elements. XmlNode.RemoveAll also drops the node's attributes.
            if (node.HasChildNodes)
                node.RemoveAll();

            // Child elements must be created by the owning document. A node that is itself the
            // document has no OwnerDocument, so it serves as its own factory. Any other node
            // without an owner makes the write fail.
            XmlDocument ownerDoc = node.OwnerDocument;
            if (ownerDoc == null)
            {
                if (node.NodeType == XmlNodeType.Document)
                    ownerDoc = (XmlDocument)node;
                else
                    return false;
            }

            // Reused for each field: one element holding one text node.
            XmlElement xelem = null;
            XmlText xtext = null;

            try
            {
                // Definition is stored as the enum member's name, which is the text ReadXML
                // compares against.
                xelem = ownerDoc.CreateElement(string.Empty, "Definition", string.Empty);
                xtext = ownerDoc.CreateTextNode(Definition.ToString());
                xelem.AppendChild(xtext);
                node.AppendChild(xelem);


                // Base point group: feature ID, then the X, Y and Z measurement IDs, each as a
                // plain integer.
                xelem = ownerDoc.CreateElement(string.Empty, "BasePoint_FeatureID", string.Empty);
                xtext = ownerDoc.CreateTextNode(_dataSource_BasePointFeatureID.ToString());
                xelem.AppendChild(xtext);
                node.AppendChild(xelem);

                xelem = ownerDoc.CreateElement(string.Empty, "BasePoint_MeasID_X", string.Empty);
                xtext = ownerDoc.CreateTextNode(_dataSource_BasePointXMeasID.ToString());
                xelem.AppendChild(xtext);
                node.AppendChild(xelem);

                xelem = ownerDoc.CreateElement(string.Empty, "BasePoint_MeasID_Y", string.Empty);
                xtext = ownerDoc.CreateTextNode(_dataSource_BasePointYMeasID.ToString());
                xelem.AppendChild(xtext);
                node.AppendChild(xelem);

                xelem = ownerDoc.CreateElement(string.Empty, "BasePoint_MeasID_Z", string.Empty);
                xtext = ownerDoc.CreateTextNode(_dataSource_BasePointZMeasID.ToString());
                xelem.AppendChild(xtext);
                node.AppendChild(xelem);


                // Tip point group, in the same layout as the base point.
                xelem = ownerDoc.CreateElement(string.Empty, "TipPoint_FeatureID", string.Empty);
                xtext = ownerDoc.CreateTextNode(_dataSource_TipPointFeatureID.ToString());
                xelem.AppendChild(xtext);
                node.AppendChild(xelem);

                xelem = ownerDoc.CreateElement(string.Empty, "TipPoint_MeasID_X", string.Empty);
                xtext = ownerDoc.CreateTextNode(_dataSource_TipPointXMeasID.ToString());
                xelem.AppendChild(xtext);
                node.AppendChild(xelem);

                xelem = ownerDoc.CreateElement(string.Empty, "TipPoint_MeasID_Y", string.Empty);
                xtext = ownerDoc.CreateTextNode(_dataSource_TipPointYMeasID.ToString());
                xelem.AppendChild(xtext);
                node.AppendChild(xelem);

                xelem = ownerDoc.CreateElement(string.Empty, "TipPoint_MeasID_Z", string.Empty);
                xtext = ownerDoc.CreateTextNode(_dataSource_TipPointZMeasID.ToString());
                xelem.AppendChild(xtext);
                node.AppendChild(xelem);


                // The element names here must match the paths in ReadXML exactly, since reading
                // locates each value by name and stops at the first one it cannot find.
                xelem = ownerDoc.CreateElement(string.Empty, "Radius_MeasID", string.Empty);
                xtext = ownerDoc.CreateTextNode(_dataSource_RadiusMeasID.ToString());
                xelem.AppendChild(xtext);
                node.AppendChild(xelem);


                // Center point group: feature ID, then X, Y and Z measurement IDs.
                xelem = ownerDoc.CreateElement(string.Empty, "CenterPoint_FeatureID", string.Empty);
                xtext = ownerDoc.CreateTextNode(_dataSource_CenterPointFeatureID.ToString());
                xelem.AppendChild(xtext);
                node.AppendChild(xelem);

                xelem = ownerDoc.CreateElement(string.Empty, "CenterPoint_MeasID_X", string.Empty);
                xtext = ownerDoc.CreateTextNode(_dataSource_CenterPointXMeasID.ToString());
                xelem.AppendChild(xtext);
                node.AppendChild(xelem);

                xelem = ownerDoc.CreateElement(string.Empty, "CenterPoint_MeasID_Y", string.Empty);
                xtext = ownerDoc.CreateTextNode(_dataSource_CenterPointYMeasID.ToString());
                xelem.AppendChild(xtext);
                node.AppendChild(xelem);

                xelem = ownerDoc.CreateElement(string.Empty, "CenterPoint_MeasID_Z", string.Empty);
                xtext = ownerDoc.CreateTextNode(_dataSource_CenterPointZMeasID.ToString());
                xelem.AppendChild(xtext);
                node.AppendChild(xelem);


                // Axis direction components are written as three measurement IDs.
                xelem = ownerDoc.CreateElement(string.Empty, "Axis_MeasID_X", string.Empty);
                xtext = ownerDoc.CreateTextNode(_dataSource_AxisDirectionXMeasID.ToString());
                xelem.AppendChild(xtext);
                node.AppendChild(xelem);

                xelem = ownerDoc.CreateElement(string.Empty, "Axis_MeasID_Y", string.Empty);
                xtext = ownerDoc.CreateTextNode(_dataSource_AxisDirectionYMeasID.ToString());
                xelem.AppendChild(xtext);
                node.AppendChild(xelem);

                xelem = ownerDoc.CreateElement(string.Empty, "Axis_MeasID_Z", string.Empty);
                xtext = ownerDoc.CreateTextNode(_dataSource_AxisDirectionZMeasID.ToString());
                xelem.AppendChild(xtext);
                node.AppendChild(xelem);


                xelem = ownerDoc.CreateElement(string.Empty, "Height_MeasID", string.Empty);
                xtext = ownerDoc.CreateTextNode(_dataSource_HeightMeasID.ToString());
                xelem.AppendChild(xtext);
                node.AppendChild(xelem);


                xelem = ownerDoc.CreateElement(string.Empty, "Size", string.Empty);
                // Size is written with three decimals, so 0.12345 becomes "0.123" and reads back
                // as the rounded value.
                xtext = ownerDoc.CreateTextNode(_size.ToString("F3"));
                xelem.AppendChild(xtext);
                node.AppendChild(xelem);

                xelem = ownerDoc.CreateElement(string.Empty, "Transparency", string.Empty);
                // Transparency is written with two decimals, so 0.8 becomes "0.80" and any finer
                // fraction is rounded away.
                xtext = ownerDoc.CreateTextNode(_transparency.ToString("F2"));
                xelem.AppendChild(xtext);
                node.AppendChild(xelem);

                // Color is stored as three components from 0 to 255. Alpha is not written, and
                // ReadXML rebuilds an opaque color from these three.
                xelem = ownerDoc.CreateElement(string.Empty, "Color_Red", string.Empty);
                xtext = ownerDoc.CreateTextNode(_myColor.R.ToString());
                xelem.AppendChild(xtext);
                node.AppendChild(xelem);

                xelem = ownerDoc.CreateElement(string.Empty, "Color_Green", string.Empty);
                xtext = ownerDoc.CreateTextNode(_myColor.G.ToString());
                xelem.AppendChild(xtext);
                node.AppendChild(xelem);

                xelem = ownerDoc.CreateElement(string.Empty, "Color_Blue", string.Empty);
                xtext = ownerDoc.CreateTextNode(_myColor.B.ToString());
                xelem.AppendChild(xtext);
                node.AppendChild(xelem);
            }
            catch(InvalidOperationException ioex)
            {
                string message = ioex.Message;
                // An exception from creating or appending nodes marks the whole write as failed.
                retVal = false;
            }
            catch(ArgumentException argex)
            {
                string message = argex.Message;
                retVal = false;
            }

            // On failure the partly written children are removed, leaving the node empty rather
            // than half filled.
            if (!retVal)
                node.RemoveAll();

            return retVal;
        }
        /// <summary>
        /// Reads the children that WriteXML produces, in the same order, and stops at the first
        /// value that is missing or cannot be parsed. Returns false for a null node or one with a
        /// different name, before any field changes.
        /// </summary>
        public override bool ReadXML(XmlNode node)
        {
            if (node == null)
                return false;
            bool retVal = true;
            if (node.Name != GetNodeName())
                return false;

            // Applies the same owner-document rule as WriteXML. A node with no owner that is not a
            // document is rejected before Clear runs, so the element keeps its current values.
            XmlDocument ownerDoc = node.OwnerDocument;
            if (ownerDoc == null)
            {
                if (node.NodeType == XmlNodeType.Document)
                    ownerDoc = (XmlDocument)node;
                else
                    return false;
            }

            // Reset first, so every field not yet read holds its default while reading is in
            // progress.
            Clear();

            // With an empty prefix, each path is just the bare child element name.
            string prefix = "";
            string path = "";
            string strVal = "";
            int intVal = -1;
            double dblVal = 0.0d;

            path = prefix + "Definition";
            // Definition must be present. If it is missing, the whole read fails, because every
            // later step runs only while retVal is true.
            retVal = XMLTools.GetXMLStringValue(node, path, out strVal);
            if (retVal)
            {
                // The text is matched against each cylinder method's enum name, the same text
                // WriteXML produced. For example, "edm_Cylinder_BaseMeasTipMeas" selects that
                // method, while any other string fails the read.
                if (strVal == Types.ElementDefinitionMethod.edm_Cylinder_BaseFeatTipFeat.ToString())
                {
                    Definition = Types.ElementDefinitionMethod.edm_Cylinder_BaseFeatTipFeat;
                }
                else if (strVal == Types.ElementDefinitionMethod.edm_Cylinder_BaseFeatTipMeas.ToString())
                {
                    Definition = Types.ElementDefinitionMethod.edm_Cylinder_BaseFeatTipMeas;
                }
                else if (strVal == Types.ElementDefinitionMethod.edm_Cylinder_BaseMeasTipFeat.ToString())
                {
                    Definition = Types.ElementDefinitionMethod.edm_Cylinder_BaseMeasTipFeat;
                }
                else if (strVal == Types.ElementDefinitionMethod.edm_Cylinder_BaseMeasTipMeas.ToString())
                {
                    Definition = Types.ElementDefinitionMethod.edm_Cylinder_BaseMeasTipMeas;
                }
                else if (strVal == Types.ElementDefinitionMethod.edm_Cylinder_CenterFeatAxisMeas.ToString())
                {
                    Definition = Types.ElementDefinitionMethod.edm_Cylinder_CenterFeatAxisMeas;
                }
                else if (strVal == Types.ElementDefinitionMethod.edm_Cylinder_CenterMeasAxisMeas.ToString())
                {
                    Definition = Types.ElementDefinitionMethod.edm_Cylinder_CenterMeasAxisMeas;
                }
                else
                {
                    retVal = false;
                }
            }

            // From here on, each field is read only if all earlier reads succeeded. One missing or
            // unparsable element skips the rest and leads to the Clear at the end.
            if (retVal)
            {
                path = prefix + "BasePoint_FeatureID";
                retVal = XMLTools.GetXMLInt32Value(node, path, out intVal);
                if (retVal)
                {
                    _dataSource_BasePointFeatureID = intVal;
                }
            }

            if (retVal)
            {
                path = prefix + "BasePoint_MeasID_X";
                retVal = XMLTools.GetXMLInt32Value(node, path, out intVal);
                if (retVal)
                {
                    _dataSource_BasePointXMeasID = intVal;
                }
            }

            if (retVal)
            {
                path = prefix + "BasePoint_MeasID_Y";
                retVal = XMLTools.GetXMLInt32Value(node, path, out intVal);
                if (retVal)
                {
                    _dataSource_BasePointYMeasID = intVal;
                }
            }

            if (retVal)
            {
                path = prefix + "BasePoint_MeasID_Z";
                retVal = XMLTools.GetXMLInt32Value(node, path, out intVal);
                if (retVal)
                {
                    _dataSource_BasePointZMeasID = intVal;
                }
            }

            if (retVal)
            {
                // The tip group is read in the same order WriteXML wrote it: feature ID, then X, Y
                // and Z.
                path = prefix + "TipPoint_FeatureID";
                retVal = XMLTools.GetXMLInt32Value(node, path, out intVal);
                if (retVal)
                {
                    _dataSource_TipPointFeatureID = intVal;
                }
            }

            if (retVal)
            {
                path = prefix + "TipPoint_MeasID_X";
                retVal = XMLTools.GetXMLInt32Value(node, path, out intVal);
                if (retVal)
                {
                    _dataSource_TipPointXMeasID = intVal;
                }
            }

            if (retVal)
            {
                path = prefix + "TipPoint_MeasID_Y";
                retVal = XMLTools.GetXMLInt32Value(node, path, out intVal);
                if (retVal)
                {
                    _dataSource_TipPointYMeasID = intVal;
                }
            }

            if (retVal)
            {
                path = prefix + "TipPoint_MeasID_Z";
                retVal = XMLTools.GetXMLInt32Value(node, path, out intVal);
                if (retVal)
                {
                    _dataSource_TipPointZMeasID = intVal;
                }
            }

            if (retVal)
            {
                path = prefix + "Radius_MeasID";
                retVal = XMLTools.GetXMLInt32Value(node, path, out intVal);
                if (retVal)
                {
                    _dataSource_RadiusMeasID = intVal;
                }
            }

            // Center, axis and height IDs are read even for base/tip definitions, matching
            // WriteXML, which always writes them.
            if (retVal)
            {
                path = prefix + "CenterPoint_FeatureID";
                retVal = XMLTools.GetXMLInt32Value(node, path, out intVal);
                if (retVal)
                {
                    _dataSource_CenterPointFeatureID = intVal;
                }
            }

            if (retVal)
            {
                path = prefix + "CenterPoint_MeasID_X";
                retVal = XMLTools.GetXMLInt32Value(node, path, out intVal);
                if (retVal)
                {
                    _dataSource_CenterPointXMeasID = intVal;
                }
            }

            if (retVal)
            {
                path = prefix + "CenterPoint_MeasID_Y";
                retVal = XMLTools.GetXMLInt32Value(node, path, out intVal);
                if (retVal)
                {
                    _dataSource_CenterPointYMeasID = intVal;
                }
            }

            if (retVal)
            {
                path = prefix + "CenterPoint_MeasID_Z";
                retVal = XMLTools.GetXMLInt32Value(node, path, out intVal);
                if (retVal)
                {
                    _dataSource_CenterPointZMeasID = intVal;
                }
            }

            if (retVal)
            {
                path = prefix + "Axis_MeasID_X";
                retVal = XMLTools.GetXMLInt32Value(node, path, out intVal);
                if (retVal)
                {
                    _dataSource_AxisDirectionXMeasID = intVal;
                }
            }

            if (retVal)
            {
                path = prefix + "Axis_MeasID_Y";
                retVal = XMLTools.GetXMLInt32Value(node, path, out intVal);
                if (retVal)
                {
                    _dataSource_AxisDirectionYMeasID = intVal;
                }
            }

            if (retVal)
            {
                path = prefix + "Axis_MeasID_Z";
                retVal = XMLTools.GetXMLInt32Value(node, path, out intVal);
                if (retVal)
                {
                    _dataSource_AxisDirectionZMeasID = intVal;
                }
            }

            if (retVal)
            {
                path = prefix + "Height_MeasID";
                retVal = XMLTools.GetXMLInt32Value(node, path, out intVal);
                if (retVal)
                {
                    _dataSource_HeightMeasID = intVal;
                }
            }


            if (retVal)
            {
                path = prefix + "Size";
                // Size and Transparency are parsed as doubles from the text WriteXML formatted
                // with three and two decimals.
                retVal = XMLTools.GetXMLDoubleValue(node, path, out dblVal);
                if (retVal)
                {
                    _size = dblVal;
                }
            }
            if (retVal)
            {
                path = prefix + "Transparency";
                retVal = XMLTools.GetXMLDoubleValue(node, path, out dblVal);
                if (retVal)
                {
                    _transparency = dblVal;
                }
            }
            // The color components are collected first, and the color is built only after all
            // three pass.
            byte clR = 0;
            byte clG = 0;
            byte clB = 0;
            if (retVal)
            {
                path = prefix + "Color_Red";
                retVal = XMLTools.GetXMLInt32Value(node, path, out intVal);
                // A component must both parse and lie between 0 and 255. For example, 300 or -1
                // fails the read here, while 255 is accepted and cast to a byte without loss.
                if (retVal && intVal > -1 && intVal < 256)
                {
                    clR = (byte)intVal;
                }
                else
                {
                    retVal = false;
                }
            }
            if (retVal)
            {
                path = prefix + "Color_Green";
                retVal = XMLTools.GetXMLInt32Value(node, path, out intVal);
                if (retVal && intVal > -1 && intVal < 256)
                {
                    clG = (byte)intVal;
                }
                else
                {
                    retVal = false;
                }
            }
            if (retVal)
            {
                path = prefix + "Color_Blue";
                retVal = XMLTools.GetXMLInt32Value(node, path, out intVal);
                if (retVal && intVal > -1 && intVal < 256)
                {
                    clB = (byte)intVal;
                }
                else
                {
                    retVal = false;
                }
            }
            if (retVal)
            {
                // The three-argument FromArgb gives an opaque color, so any alpha the element had
                // before the read is not restored.
                MyColor = Color.FromArgb((int)clR, (int)clG, (int)clB);
            }


            // Any failure resets the partly read IDs and appearance values back to the Clear
            // defaults.
            if (!retVal)
                Clear();

            // True only if every element from Definition through Color_Blue was present and
            // accepted.
            return retVal;
        }
    }
}
