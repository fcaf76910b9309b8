/*
 * Models a 2D rectangle element as data-source IDs, not as geometry. The rectangle's center comes
 * from either one point feature ID or an X and Z measurement ID pair, and its extent comes from a
 * corner feature, a corner measurement pair, or a size pair with an optional angle. The Definition
 * value picks which of these six combinations is active. The ID property setters reset conflicting
 * sources to -1, and the Set_* methods store a whole combination at once and report it through
 * IsValid. The ID-list getters and the XML writer and reader all depend on that same Definition
 * and IsValid pair.
 */
using System.Collections.Generic;
using System.Xml;

namespace GoHMI.MyVisualizerOutput
{
    /// <summary>
    /// Every ID field uses -1 to mean "no source". Any value above -1 counts as assigned, so 0 is a
    /// usable ID.
    /// </summary>
    public class ElementRectangle2D : ElementBase
    {
        public override Types.ElementType Type => _type;

        /// <summary>
        /// The setter accepts only the six rectangle methods. Any other value is dropped without an
        /// error, and the previous method stays. For example, assigning a non-rectangle method to
        /// an element set to CenterMeasWH leaves it at CenterMeasWH.
        /// </summary>
        public override Types.ElementDefinitionMethod Definition
        {
            get { return _definition; }
            set
            {
                if (value == Types.ElementDefinitionMethod.edm_Rectangle_CenterFeatCornerFeat
                    || value == Types.ElementDefinitionMethod.edm_Rectangle_CenterFeatCornerMeas
                    || value == Types.ElementDefinitionMethod.edm_Rectangle_CenterMeasCornerFeat
                    || value == Types.ElementDefinitionMethod.edm_Rectangle_CenterMeasCornerMeas
                    || value == Types.ElementDefinitionMethod.edm_Rectangle_CenterFeatWH
                    || value == Types.ElementDefinitionMethod.edm_Rectangle_CenterMeasWH)
                    _definition = value;
            }
        }
        public override double Transparency { get; set; }
        /// <summary>
        /// Values below 0.1 are clamped rather than rejected. For example, 0.05 or -3 both store
        /// 0.1, and 0.1 itself is stored unchanged.
        /// </summary>
        public override double Size
        {
            get { return _size; }
            set
            {
                if (value < 0.1)
                {
                    _size = 0.1;
                    return;
                }
                _size = value;
            }
        }
        public override System.Drawing.Color MyColor
        {
            get { return _myColor; }
            set { _myColor = value; }
        }

        /// <summary>
        /// This ID is the point feature that supplies the center. It is mutually exclusive with the
        /// center X and Z measurement IDs.
        /// </summary>
        private int _dataSource_CenterPointFeatureID;
        /// <summary>
        /// Assigning a real ID (above -1) resets both center measurement IDs to -1, so the center
        /// has a single source. Assigning -1 only clears this field and leaves the measurement IDs
        /// untouched.
        /// </summary>
        public int DataSource_CenterPointFeatureID
        {
            get { return _dataSource_CenterPointFeatureID; }
            set
            {
                if (value > -1)
                {
                    _dataSource_CenterPointXMeasID = -1;
                    _dataSource_CenterPointZMeasID = -1;
                }
                _dataSource_CenterPointFeatureID = value;
            }
        }
        private int _dataSource_CenterPointXMeasID;
        /// <summary>
        /// A real ID here resets only the center feature ID. The Z measurement is kept, because X
        /// and Z are meant to be filled in together as a pair.
        /// </summary>
        public int DataSource_CenterPointXMeasID
        {
            get { return _dataSource_CenterPointXMeasID; }
            set
            {
                if (value > -1)
                    _dataSource_CenterPointFeatureID = -1;
                _dataSource_CenterPointXMeasID = value;
            }
        }
        private int _dataSource_CenterPointZMeasID;
        /// <summary>
        /// This setter mirrors the X setter: a real ID drops the center feature ID, and the X
        /// measurement ID stays as it is.
        /// </summary>
        public int DataSource_CenterPointZMeasID
        {
            get { return _dataSource_CenterPointZMeasID; }
            set
            {
                if (value > -1)
                    _dataSource_CenterPointFeatureID = -1;
                _dataSource_CenterPointZMeasID = value;
            }
        }

        private int _dataSource_CornerPointFeatureID;
        /// <summary>
        /// The corner feature competes with both the corner measurement pair and the size/angle
        /// group. A real ID therefore resets all five of those fields. For example, setting 7 after
        /// SizeX=4, SizeZ=5 and Angle=6 leaves those three at -1.
        /// </summary>
        public int DataSource_CornerPointFeatureID
        {
            get { return _dataSource_CornerPointFeatureID; }
            set
            {
                if (value > -1)
                {
                    _dataSource_CornerPointXMeasID = -1;
                    _dataSource_CornerPointZMeasID = -1;
                    _dataSource_SizeXMeasID = -1;
                    _dataSource_SizeZMeasID = -1;
                    _dataSource_AngleMeasID = -1;
                }
                _dataSource_CornerPointFeatureID = value;
            }
        }
        private int _dataSource_CornerPointXMeasID;
        /// <summary>
        /// A real ID resets the corner feature and the whole size/angle group, but not the corner Z
        /// measurement ID. That lets X and Z be set one after the other.
        /// </summary>
        public int DataSource_CornerPointXMeasID
        {
            get { return _dataSource_CornerPointXMeasID; }
            set
            {
                if (value > -1)
                {
                    _dataSource_CornerPointFeatureID = -1;
                    _dataSource_SizeXMeasID = -1;
                    _dataSource_SizeZMeasID = -1;
                    _dataSource_AngleMeasID = -1;
                }
                _dataSource_CornerPointXMeasID = value;
            }
        }
        private int _dataSource_CornerPointZMeasID;
        /// <summary>
        /// This setter works like the corner X setter. A real ID drops the corner feature and the
        /// size/angle IDs, and the corner X measurement ID is kept.
        /// </summary>
        public int DataSource_CornerPointZMeasID
        {
            get { return _dataSource_CornerPointZMeasID; }
            set
            {
                if (value > -1)
                {
                    _dataSource_CornerPointFeatureID = -1;
                    _dataSource_SizeXMeasID = -1;
                    _dataSource_SizeZMeasID = -1;
                    _dataSource_AngleMeasID = -1;
                }
                _dataSource_CornerPointZMeasID = value;
            }
        }

        private int _dataSource_SizeXMeasID;
        /// <summary>
        /// The size X measurement switches the element toward the width/height form. A real ID
        /// resets the corner feature and both corner measurement IDs, and leaves size Z and angle
        /// in place.
        /// </summary>
        public int DataSource_SizeXMeasID
        {
            get { return _dataSource_SizeXMeasID; }
            set
            {
                if (value > -1)
                {
                    _dataSource_CornerPointFeatureID = -1;
                    _dataSource_CornerPointXMeasID = -1;
                    _dataSource_CornerPointZMeasID = -1;
                }
                _dataSource_SizeXMeasID = value;
            }
        }
        private int _dataSource_SizeZMeasID;
        /// <summary>
        /// This setter works like the size X setter: a real ID resets the corner feature and the
        /// corner measurement pair.
        /// </summary>
        public int DataSource_SizeZMeasID
        {
            get { return _dataSource_SizeZMeasID; }
            set
            {
                if (value > -1)
                {
                    _dataSource_CornerPointFeatureID = -1;
                    _dataSource_CornerPointXMeasID = -1;
                    _dataSource_CornerPointZMeasID = -1;
                }
                _dataSource_SizeZMeasID = value;
            }
        }
        private int _dataSource_AngleMeasID;
        /// <summary>
        /// The angle belongs to the size group, so a real ID resets the same three corner fields
        /// that the size setters reset.
        /// </summary>
        public int DataSource_AngleMeasID
        {
            get { return _dataSource_AngleMeasID; }
            set
            {
                if (value > -1)
                {
                    _dataSource_CornerPointFeatureID = -1;
                    _dataSource_CornerPointXMeasID = -1;
                    _dataSource_CornerPointZMeasID = -1;
                }
                _dataSource_AngleMeasID = value;
            }
        }

        /// <summary>
        /// The type is fixed before anything else. The default method then goes through the
        /// Definition setter, which accepts it. Clear does not touch the definition, so the new
        /// element starts as CenterFeatCornerFeat with every ID at -1, a size of 0.5 and the color
        /// yellow.
        /// </summary>
        public ElementRectangle2D()
        {
            _type = Types.ElementType.elem_Rectangle2D;
            // set the default method for the rectangle
            this.Definition = Types.ElementDefinitionMethod.edm_Rectangle_CenterFeatCornerFeat;
            // clear my data
            this.Clear();
        }

        /// <summary>
        /// Resets every data-source ID to -1 and restores the default size and color. Definition
        /// and Transparency are left as they are. The fields are written directly, so no setter
        /// side effects run, and 0.5 is above the 0.1 floor of Size anyway.
        /// </summary>
        public void Clear()
        {
            _dataSource_CenterPointFeatureID = -1;
            _dataSource_CenterPointXMeasID = -1;
            _dataSource_CenterPointZMeasID = -1;
            _dataSource_CornerPointFeatureID = -1;
            _dataSource_CornerPointXMeasID = -1;
            _dataSource_CornerPointZMeasID = -1;
            _dataSource_SizeXMeasID = -1;
            _dataSource_SizeZMeasID = -1;
            _dataSource_AngleMeasID = -1;
            _size = 0.5;
            _myColor = System.Drawing.Color.Yellow;
        }

        /// <summary>
        /// This is the polymorphic copy. It returns false without changing anything when the source
        /// reports a non-rectangle type. Otherwise it copies everything and returns true.
        /// </summary>
        public override bool AssignFromBase(ElementBase source)
        {
            // if the incoming item isn't a rectangle just cancel
            if( source.Type != Types.ElementType.elem_Rectangle2D )
            {
                return false;
            }

            // at this point, we know the incoming element is another rectangle
            ElementRectangle2D otherRect = (ElementRectangle2D)source;
            // copy everything from the incoming data..
            this.Definition = otherRect.Definition;
            // The fields are copied directly instead of through the properties. This reproduces
            // the source's IDs exactly, including inactive ones. Going through the setters would
            // let one assignment reset another, depending on the order of the lines.
            this._dataSource_CenterPointFeatureID = otherRect._dataSource_CenterPointFeatureID;
            this._dataSource_CenterPointXMeasID = otherRect._dataSource_CenterPointXMeasID;
            this._dataSource_CenterPointZMeasID = otherRect._dataSource_CenterPointZMeasID;
            this._dataSource_CornerPointFeatureID = otherRect._dataSource_CornerPointFeatureID;
            this._dataSource_CornerPointXMeasID = otherRect._dataSource_CornerPointXMeasID;
            this._dataSource_CornerPointZMeasID = otherRect._dataSource_CornerPointZMeasID;
            this._dataSource_SizeXMeasID = otherRect._dataSource_SizeXMeasID;
            this._dataSource_SizeZMeasID = otherRect._dataSource_SizeZMeasID;
            this._dataSource_AngleMeasID = otherRect._dataSource_AngleMeasID;
            this._size = otherRect._size;
            this._myColor = otherRect._myColor;
            return true;
        }

        /// <summary>
        /// Performs the same copy as AssignFromBase for a caller that already holds a rectangle,
        /// with no type check and no result. The Definition setter keeps the target's method if the
        /// source's value is not one of the six rectangle methods.
        /// </summary>
        public void AssignFrom( ElementRectangle2D source )
        {
            // copy everything from the incoming data..
            Definition = source.Definition;
            _dataSource_CenterPointFeatureID = source._dataSource_CenterPointFeatureID;
            _dataSource_CenterPointXMeasID = source._dataSource_CenterPointXMeasID;
            _dataSource_CenterPointZMeasID = source._dataSource_CenterPointZMeasID;
            _dataSource_CornerPointFeatureID = source._dataSource_CornerPointFeatureID;
            _dataSource_CornerPointXMeasID = source._dataSource_CornerPointXMeasID;
            _dataSource_CornerPointZMeasID = source._dataSource_CornerPointZMeasID;
            _dataSource_SizeXMeasID = source._dataSource_SizeXMeasID;
            _dataSource_SizeZMeasID = source._dataSource_SizeZMeasID;
            _dataSource_AngleMeasID = source._dataSource_AngleMeasID;
            _size = source._size;
            _myColor = source._myColor;
        }

        /// <summary>
        /// Each Set_* method writes the method and its own IDs straight into the fields. It
        /// bypasses the property setters, so IDs left over from other combinations are not reset.
        /// Those leftovers are harmless to IsValid and the list getters, which only read the fields
        /// of the active method. WriteXML still writes them.
        /// </summary>
        public bool Set_CenterFeatureID_CornerFeatureID(int centerFeatureID, int cornerFeatureID)
        {
            _definition = Types.ElementDefinitionMethod.edm_Rectangle_CenterFeatCornerFeat;

            _dataSource_CenterPointFeatureID = centerFeatureID;
            _dataSource_CornerPointFeatureID = cornerFeatureID;

            // The values are stored even when invalid. For example,
            // Set_CenterFeatureID_CornerFeatureID(3, -1) leaves the method switched and the center
            // set to 3, and returns false.
            return this.IsValid();
        }
        public bool Set_CenterFeatureID_CornerMeasIDs(int centerFeatureID, int cornerXMeasID, int cornerZMeasID)
        {
            _definition = Types.ElementDefinitionMethod.edm_Rectangle_CenterFeatCornerMeas;

            _dataSource_CenterPointFeatureID = centerFeatureID;
            _dataSource_CornerPointXMeasID = cornerXMeasID;
            _dataSource_CornerPointZMeasID = cornerZMeasID;

            return this.IsValid();
        }
        public bool Set_CenterMeasIDs_CornerFeatureID(int centerXMeasID, int centerZMeasID, int cornerFeatureID)
        {
            _definition = Types.ElementDefinitionMethod.edm_Rectangle_CenterMeasCornerFeat;

            _dataSource_CenterPointXMeasID = centerXMeasID;
            _dataSource_CenterPointZMeasID = centerZMeasID;
            _dataSource_CornerPointFeatureID = cornerFeatureID;

            return this.IsValid();
        }
        public bool Set_CenterMeasIDs_CornerMeasIDs(int centerXMeasID, int centerZMeasID, int cornerXMeasID, int cornerZMeasID)
        {
            _definition = Types.ElementDefinitionMethod.edm_Rectangle_CenterMeasCornerMeas;

            _dataSource_CenterPointXMeasID = centerXMeasID;
            _dataSource_CenterPointZMeasID = centerZMeasID;
            _dataSource_CornerPointXMeasID = cornerXMeasID;
            _dataSource_CornerPointZMeasID = cornerZMeasID;

            return this.IsValid();
        }

        /// <summary>
        /// The angle is stored here but is not required. Passing -1 still gives true as long as the
        /// center feature and both size IDs are real.
        /// </summary>
        public bool Set_CenterFeatureID_SizeMeasIDs(int centerFeatureID, int sizeXMeasID, int sizeZMeasID, int angleMeasID)
        {
            _definition = Types.ElementDefinitionMethod.edm_Rectangle_CenterFeatWH;

            _dataSource_CenterPointFeatureID = centerFeatureID;
            _dataSource_SizeXMeasID = sizeXMeasID;
            _dataSource_SizeZMeasID = sizeZMeasID;
            _dataSource_AngleMeasID = angleMeasID;

            return this.IsValid();
        }
        public bool Set_CenterMeasIDs_SizeMeasIDs(int centerXMeasID, int centerZMeasID, int sizeXMeasID, int sizeZMeasID, int angleMeasID)
        {
            _definition = Types.ElementDefinitionMethod.edm_Rectangle_CenterMeasWH;

            _dataSource_CenterPointXMeasID = centerXMeasID;
            _dataSource_CenterPointZMeasID = centerZMeasID;
            _dataSource_SizeXMeasID = sizeXMeasID;
            _dataSource_SizeZMeasID = sizeZMeasID;
            _dataSource_AngleMeasID = angleMeasID;

            return this.IsValid();
        }

        /// <summary>
        /// The result is true only when every source that the current method needs is above -1. IDs
        /// belonging to other methods are ignored.
        /// </summary>
        public bool IsValid()
        {
            switch (Definition)
            {
                case Types.ElementDefinitionMethod.edm_Rectangle_CenterFeatCornerFeat:
                    return _dataSource_CenterPointFeatureID > -1
                        && _dataSource_CornerPointFeatureID > -1;

                case Types.ElementDefinitionMethod.edm_Rectangle_CenterFeatCornerMeas:
                    return _dataSource_CenterPointFeatureID > -1
                        && _dataSource_CornerPointXMeasID > -1 && _dataSource_CornerPointZMeasID > -1;

                case Types.ElementDefinitionMethod.edm_Rectangle_CenterMeasCornerFeat:
                    return _dataSource_CenterPointXMeasID > -1 && _dataSource_CenterPointZMeasID > -1
                        && _dataSource_CornerPointFeatureID > -1;

                case Types.ElementDefinitionMethod.edm_Rectangle_CenterMeasCornerMeas:
                    return    _dataSource_CenterPointXMeasID > -1 && _dataSource_CenterPointZMeasID > -1
                           && _dataSource_CornerPointXMeasID > -1 && _dataSource_CornerPointZMeasID > -1;

                // The angle is not checked in either width/height form. A rectangle with no angle
                // source is still valid, and the list getter simply leaves the angle out.
                case Types.ElementDefinitionMethod.edm_Rectangle_CenterFeatWH:
                    return _dataSource_CenterPointFeatureID > -1
                        && _dataSource_SizeXMeasID > -1 && _dataSource_SizeZMeasID > -1;

                case Types.ElementDefinitionMethod.edm_Rectangle_CenterMeasWH:
                    return    _dataSource_CenterPointXMeasID > -1 && _dataSource_CenterPointZMeasID > -1
                        && _dataSource_SizeXMeasID > -1 && _dataSource_SizeZMeasID > -1;
            }
            // This return is reached only if Definition holds something other than the six
            // rectangle methods.
            return false;
        }

        /// <summary>
        /// Reuses the caller's list or creates one when it is null, so the list is always non-null
        /// and holds only this call's IDs. An invalid element returns the empty list. The order is
        /// center before corner or size, and X before Z.
        /// </summary>
        public override void GetMeasIDList(ref List<int> MeasIDs)
        {
            // make sure the output parameter is valid and empty
            if (MeasIDs == null)
                MeasIDs = new List<int>();
            else
                MeasIDs.Clear();

            if (IsValid() == false)
                return;

            switch (this.Definition)
            {
                // CenterFeatCornerFeat has no case because both of its sources are point features.
                // For that method this list stays empty.
                case Types.ElementDefinitionMethod.edm_Rectangle_CenterFeatCornerMeas:
                    MeasIDs.Add(_dataSource_CornerPointXMeasID);
                    MeasIDs.Add(_dataSource_CornerPointZMeasID);
                    break;
                case Types.ElementDefinitionMethod.edm_Rectangle_CenterMeasCornerFeat:
                    MeasIDs.Add(_dataSource_CenterPointXMeasID);
                    MeasIDs.Add(_dataSource_CenterPointZMeasID);
                    break;
                case Types.ElementDefinitionMethod.edm_Rectangle_CenterMeasCornerMeas:
                    MeasIDs.Add(_dataSource_CenterPointXMeasID);
                    MeasIDs.Add(_dataSource_CenterPointZMeasID);
                    MeasIDs.Add(_dataSource_CornerPointXMeasID);
                    MeasIDs.Add(_dataSource_CornerPointZMeasID);
                    break;

                case Types.ElementDefinitionMethod.edm_Rectangle_CenterFeatWH:
                    MeasIDs.Add(_dataSource_SizeXMeasID);
                    MeasIDs.Add(_dataSource_SizeZMeasID);
                    // The angle is appended only when it is set. For example, CenterMeasWH with
                    // center 1,2, size 5,6 and angle -1 yields [1, 2, 5, 6], and angle 8 yields
                    // [1, 2, 5, 6, 8].
                    if (_dataSource_AngleMeasID > -1)
                        MeasIDs.Add(_dataSource_AngleMeasID);
                    break;

                case Types.ElementDefinitionMethod.edm_Rectangle_CenterMeasWH:
                    MeasIDs.Add(_dataSource_CenterPointXMeasID);
                    MeasIDs.Add(_dataSource_CenterPointZMeasID);
                    MeasIDs.Add(_dataSource_SizeXMeasID);
                    MeasIDs.Add(_dataSource_SizeZMeasID);
                    if (_dataSource_AngleMeasID > -1)
                        MeasIDs.Add(_dataSource_AngleMeasID);
                    break;
            }
        }

        /// <summary>
        /// Lists the point-feature IDs used by the active method, with the same null-or-clear
        /// handling and the same empty result for an invalid element as GetMeasIDList.
        /// </summary>
        public override void GetPointFeatureIDList(ref List<int> FeatIDs)
        {
            // make sure the output parameter is valid and empty
            if (FeatIDs == null)
                FeatIDs = new List<int>();
            else
                FeatIDs.Clear();

            if (IsValid() == false)
                return;

            // CenterMeasCornerMeas and CenterMeasWH use no point features, so they have no case
            // and return an empty list.
            switch (this.Definition)
            {
                case Types.ElementDefinitionMethod.edm_Rectangle_CenterFeatCornerFeat:
                    FeatIDs.Add(_dataSource_CenterPointFeatureID);
                    FeatIDs.Add(_dataSource_CornerPointFeatureID);
                    break;
                case Types.ElementDefinitionMethod.edm_Rectangle_CenterFeatCornerMeas:
                    FeatIDs.Add(_dataSource_CenterPointFeatureID);
                    break;
                case Types.ElementDefinitionMethod.edm_Rectangle_CenterMeasCornerFeat:
                    FeatIDs.Add(_dataSource_CornerPointFeatureID);
                    break;

                case Types.ElementDefinitionMethod.edm_Rectangle_CenterFeatWH:
                    FeatIDs.Add(_dataSource_CenterPointFeatureID);
                    break;
            }
        }
        /// <summary>
        /// The rectangle uses no line, plane, circle, tool-data, surface or profile sources. This
        /// method and the ones below only ensure the caller receives a non-null, empty list.
        /// </summary>
        public override void GetLineFeatureIDList(ref List<int> FeatIDs)
        {
            if (FeatIDs == null)
                FeatIDs = new List<int>();
            else
                FeatIDs.Clear();
        }
        public override void GetPlaneFeatureIDList(ref List<int> FeatIDs)
        {
            if (FeatIDs == null)
                FeatIDs = new List<int>();
            else
                FeatIDs.Clear();
        }
        public override void GetCircleFeatureIDList(ref List<int> FeatIDs)
        {
            if (FeatIDs == null)
                FeatIDs = new List<int>();
            else
                FeatIDs.Clear();
        }
        public override void GetToolDataIDList(ref List<int> ToolDataIDs)
        {
            if (ToolDataIDs == null)
                ToolDataIDs = new List<int>();
            else
                ToolDataIDs.Clear();
        }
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
        /// Both WriteXML and ReadXML compare the node's name against this value and refuse any
        /// other node.
        /// </summary>
        public override string GetNodeName() { return ("Rectangle2D"); }

        /// <summary>
        /// Fills a node that is already named Rectangle2D with one child element per value. It
        /// returns false, leaving the node untouched, when the node is null or has a different
        /// name.
        /// </summary>
        public override bool WriteXML( ref XmlNode node )
        {
            // return FALSE if we don't have a good node to be filled in with our data.
            if (node == null)
                return false;

            bool retValue = true;

            if (node.Name != GetNodeName())
                return false;

            // we should clear destination node when writing "Rectangle2D" xml data.
            if (node.HasChildNodes)
                node.RemoveAll();

            // XmlDocument has no OwnerDocument of its own. In that case the node itself is used to
            // create the new elements, and any other node without an owner fails.
            var doc = node.OwnerDocument;
            if (doc == null)
            {
                if (node.NodeType == XmlNodeType.Document)
                    doc = (XmlDocument)node;
                else
                    return false;
            }

            XmlElement elementTree = null;
            XmlText text = null;

            try
            {
                // write the Definition method
                elementTree = doc.CreateElement(string.Empty, "Definition", string.Empty);
                text = doc.CreateTextNode(Definition.ToString());
                elementTree.AppendChild(text);
                node.AppendChild(elementTree);

                // write the center point feature datasource data
                elementTree = doc.CreateElement(string.Empty, "CenterPoint_FeatureID", string.Empty);
                // All nine IDs are written regardless of the method, inactive ones included, so
                // ReadXML can restore the element field for field.
                text = doc.CreateTextNode(_dataSource_CenterPointFeatureID.ToString());
                elementTree.AppendChild(text);
                node.AppendChild(elementTree);

                // write the center point measurements data
                elementTree = doc.CreateElement(string.Empty, "CenterPoint_MeasID_X", string.Empty);
                text = doc.CreateTextNode(_dataSource_CenterPointXMeasID.ToString());
                elementTree.AppendChild(text);
                node.AppendChild(elementTree);

                elementTree = doc.CreateElement(string.Empty, "CenterPoint_MeasID_Z", string.Empty);
                text = doc.CreateTextNode(_dataSource_CenterPointZMeasID.ToString());
                elementTree.AppendChild(text);
                node.AppendChild(elementTree);

                // write the corner point feature datasource data
                elementTree = doc.CreateElement(string.Empty, "CornerPoint_FeatureID", string.Empty);
                text = doc.CreateTextNode(_dataSource_CornerPointFeatureID.ToString());
                elementTree.AppendChild(text);
                node.AppendChild(elementTree);

                // write the corner point measurements data
                elementTree = doc.CreateElement(string.Empty, "CornerPoint_MeasID_X", string.Empty);
                text = doc.CreateTextNode(_dataSource_CornerPointXMeasID.ToString());
                elementTree.AppendChild(text);
                node.AppendChild(elementTree);

                elementTree = doc.CreateElement(string.Empty, "CornerPoint_MeasID_Z", string.Empty);
                text = doc.CreateTextNode(_dataSource_CornerPointZMeasID.ToString());
                elementTree.AppendChild(text);
                node.AppendChild(elementTree);

                // write the size measurements data
                elementTree = doc.CreateElement(string.Empty, "Size_MeasID_X", string.Empty);
                text = doc.CreateTextNode(_dataSource_SizeXMeasID.ToString());
                elementTree.AppendChild(text);
                node.AppendChild(elementTree);

                elementTree = doc.CreateElement(string.Empty, "Size_MeasID_Z", string.Empty);
                text = doc.CreateTextNode(_dataSource_SizeZMeasID.ToString());
                elementTree.AppendChild(text);
                node.AppendChild(elementTree);

                elementTree = doc.CreateElement(string.Empty, "Angle_MeasID", string.Empty);
                text = doc.CreateTextNode(_dataSource_AngleMeasID.ToString());
                elementTree.AppendChild(text);
                node.AppendChild(elementTree);

                // write the size
                elementTree = doc.CreateElement(string.Empty, "Size", string.Empty);
                // "F3" writes three decimals. For example, the default 0.5 is written as "0.500",
                // and 1.23456 as "1.235".
                text = doc.CreateTextNode(_size.ToString("F3"));
                elementTree.AppendChild(text);
                node.AppendChild(elementTree);

                // write the color
                elementTree = doc.CreateElement(string.Empty, "Color_Red", string.Empty);
                // Only red, green and blue are written, each as a number from 0 to 255. ReadXML
                // rebuilds the color as fully opaque.
                text = doc.CreateTextNode(_myColor.R.ToString());
                elementTree.AppendChild(text);
                node.AppendChild(elementTree);

                elementTree = doc.CreateElement(string.Empty, "Color_Green", string.Empty);
                text = doc.CreateTextNode(_myColor.G.ToString());
                elementTree.AppendChild(text);
                node.AppendChild(elementTree);

                elementTree = doc.CreateElement(string.Empty, "Color_Blue", string.Empty);
                text = doc.CreateTextNode(_myColor.B.ToString());
                elementTree.AppendChild(text);
                node.AppendChild(elementTree);
            }
            catch (System.InvalidOperationException IOEx)
            {
                string errorMsg = IOEx.Message;
                retValue = false;
            }
            catch (System.ArgumentException AEx)
            {
                string errorMsg = AEx.Message;
                retValue = false;
            }

            if (retValue == false)
            {
                // A failed write empties the node, so the caller never receives a half-written
                // rectangle.
                node.RemoveAll();
            }

            return retValue;
        }

        /// <summary>
        /// Reads the values in the same order WriteXML writes them. It needs a node named
        /// Rectangle2D that belongs to a document, or that is one. It returns true only when every
        /// value was found and accepted.
        /// </summary>
        public override bool ReadXML( XmlNode node )
        {
            // return FALSE if we don't have a good node to read our data from.
            if (node == null)
                return false;

            bool retValue = true;
            if (node.Name != GetNodeName())
                return false;

            // get the document data from our node
            var doc = node.OwnerDocument;
            if (doc == null)
            {
                if (XmlNodeType.Document == node.NodeType)
                    doc = (XmlDocument)node;
                else
                    return false;
            }

            // clear out current data
            Clear();

            // temp variables for reading data..
            string prefix = "";
            string cn = "";
            string strData = "";
            int intData = -1;
            double doubleData = 0.0;

            // read the Definition
            cn = prefix + "Definition";
            // The stored text is matched against the names of the six rectangle methods. Any other
            // name fails the whole read, even though the Definition setter on its own would only
            // ignore it.
            retValue = XMLTools.GetXMLStringValue(node, cn, out strData);
            if (retValue)
            {
                // check for the 6 different definition strings. 
                if (strData == Types.ElementDefinitionMethod.edm_Rectangle_CenterFeatCornerFeat.ToString())
                    this.Definition = Types.ElementDefinitionMethod.edm_Rectangle_CenterFeatCornerFeat;
                else if (strData == Types.ElementDefinitionMethod.edm_Rectangle_CenterFeatCornerMeas.ToString())
                    this.Definition = Types.ElementDefinitionMethod.edm_Rectangle_CenterFeatCornerMeas;
                else if (strData == Types.ElementDefinitionMethod.edm_Rectangle_CenterMeasCornerFeat.ToString())
                    this.Definition = Types.ElementDefinitionMethod.edm_Rectangle_CenterMeasCornerFeat;
                else if (strData == Types.ElementDefinitionMethod.edm_Rectangle_CenterMeasCornerMeas.ToString())
                    this.Definition = Types.ElementDefinitionMethod.edm_Rectangle_CenterMeasCornerMeas;
                else if (strData == Types.ElementDefinitionMethod.edm_Rectangle_CenterFeatWH.ToString())
                    this.Definition = Types.ElementDefinitionMethod.edm_Rectangle_CenterFeatWH;
                else if (strData == Types.ElementDefinitionMethod.edm_Rectangle_CenterMeasWH.ToString())
                    this.Definition = Types.ElementDefinitionMethod.edm_Rectangle_CenterMeasWH;
                else
                    retValue = false;
            }

            // Each step runs only if every earlier step succeeded. The first missing or unreadable
            // value stops all later reads, and the element is then reset at the end.
            if (retValue)
            {
                // read the center point feature datasource data
                cn = prefix + "CenterPoint_FeatureID";
                // The IDs go straight into the fields, as in WriteXML's output. This keeps
                // inactive IDs and avoids the setters resetting values read earlier. For example,
                // reading CenterPoint_MeasID_X=2 through the setter would drop a
                // CenterPoint_FeatureID of 3 that was read just before it.
                retValue = XMLTools.GetXMLInt32Value(node, cn, out intData);
                if (retValue)
                    _dataSource_CenterPointFeatureID = intData;
            }
            if (retValue)
            {
                cn = prefix + "CenterPoint_MeasID_X";
                retValue = XMLTools.GetXMLInt32Value(node, cn, out intData);
                if (retValue)
                    _dataSource_CenterPointXMeasID = intData;
            }
            if (retValue)
            {
                cn = prefix + "CenterPoint_MeasID_Z";
                retValue = XMLTools.GetXMLInt32Value(node, cn, out intData);
                if (retValue)
                    _dataSource_CenterPointZMeasID = intData;
            }
            if (retValue)
            {
                cn = prefix + "CornerPoint_FeatureID";
                retValue = XMLTools.GetXMLInt32Value(node, cn, out intData);
                if (retValue)
                    _dataSource_CornerPointFeatureID = intData;
            }
            if (retValue)
            {
                cn = prefix + "CornerPoint_MeasID_X";
                retValue = XMLTools.GetXMLInt32Value(node, cn, out intData);
                if (retValue)
                    _dataSource_CornerPointXMeasID = intData;
            }
            if (retValue)
            {
                cn = prefix + "CornerPoint_MeasID_Z";
                retValue = XMLTools.GetXMLInt32Value(node, cn, out intData);
                if (retValue)
                    _dataSource_CornerPointZMeasID = intData;
            }
            if (retValue)
            {
                cn = prefix + "Size_MeasID_X";
                retValue = XMLTools.GetXMLInt32Value(node, cn, out intData);
                if (retValue)
                    _dataSource_SizeXMeasID = intData;
            }
            if (retValue)
            {
                cn = prefix + "Size_MeasID_Z";
                retValue = XMLTools.GetXMLInt32Value(node, cn, out intData);
                if (retValue)
                    _dataSource_SizeZMeasID = intData;
            }
            if (retValue)
            {
                cn = prefix + "Angle_MeasID";
                retValue = XMLTools.GetXMLInt32Value(node, cn, out intData);
                if (retValue)
                    _dataSource_AngleMeasID = intData;
            }

            // read the size
            if (retValue)
            {
                cn = prefix + "Size";
                // The size is assigned to the field directly, so the 0.1 clamp in the Size setter
                // is not applied to the value read here.
                retValue = XMLTools.GetXMLDoubleValue(node, cn, out doubleData);
                if (retValue)
                    _size = doubleData;
            }

            // read the color
            byte red = 0;
            byte green = 0;
            byte blue = 0;
            if (retValue)
            {
                cn = prefix + "Color_Red";
                retValue = XMLTools.GetXMLInt32Value(node, cn, out intData);
                // Values outside 0 to 255 fail the read instead of being cast. For example, 300
                // would otherwise wrap to 44 in a byte.
                if (retValue && intData > -1 && intData < 256)
                    red = (byte)intData;
                else
                    retValue = false;
            }
            if (retValue)
            {
                cn = prefix + "Color_Green";
                retValue = XMLTools.GetXMLInt32Value(node, cn, out intData);
                if (retValue && intData > -1 && intData < 256)
                    green = (byte)intData;
                else
                    retValue = false;
            }
            if (retValue)
            {
                cn = prefix + "Color_Blue";
                retValue = XMLTools.GetXMLInt32Value(node, cn, out intData);
                if (retValue && intData > -1 && intData < 256)
                    blue = (byte)intData;
                else
                    retValue = false;
            }

            if (retValue)
            {
                // The color is changed only after all three channels have been read. FromArgb with
                // three components gives an alpha of 255.
                MyColor = System.Drawing.Color.FromArgb(red, green, blue);
            }

            if (retValue == false)
            {
                // A failed read resets IDs, size and color to their defaults. Definition is not
                // reset by Clear, so it keeps whatever was last assigned, possibly the value just
                // read from the node.
                Clear();
            }

            return retValue;
        }
    }
}
