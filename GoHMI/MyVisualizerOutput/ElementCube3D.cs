/*
 * Describes one cube element for 3D display. Its center comes either from one point feature ID or
 * from three separate measurement IDs, its X, Y and Z sizes come from measurement IDs, and an
 * optional Z angle measurement can be attached. The Set_ methods pick the definition method and
 * fill the matching IDs, and IsValid then checks that every ID the current method needs is above
 * -1, the value that marks an unset ID. The Get...List methods report those IDs through a caller's
 * list, which they refresh on each call. WriteXML and ReadXML store and restore the full state as
 * child elements of a Cube3D node, and ReadXML calls Clear to reset defaults before reading and
 * again after a failed read.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Drawing;

namespace GoHMI.MyVisualizerOutput
{
    public class ElementCube3D : ElementBase
    {
        public override Types.ElementType Type { get { return _type; } }
        #region Property Definition Method
        public override Types.ElementDefinitionMethod Definition
        {
            get { return _definition; }
            // Only the two cube methods are accepted. Any other value is silently ignored, so
            // Definition keeps its previous value instead of taking one that would fall into the
            // default branch of IsValid.
            set { if(value == Types.ElementDefinitionMethod.edm_Cube_CenterFeat || value == Types.ElementDefinitionMethod.edm_Cube_CenterMeas) { _definition = value; } }
        }
        #endregion

        #region Data Sources

        /// <summary>
        /// Each ID is -1 when unset (see Clear), and IsValid and the list getters treat any value
        /// above -1 as a real ID. The feature ID is used only by the CenterFeat method, and the
        /// three center meas IDs only by CenterMeas.
        /// </summary>
        private int _dataSource_CenterPointFeatureID;
        private int _dataSource_CenterPointXMeasID;
        private int _dataSource_CenterPointYMeasID;
        private int _dataSource_CenterPointZMeasID;
        private int _dataSource_SizeXMeasID;
        private int _dataSource_SizeYMeasID;
        private int _dataSource_SizeZMeasID;
        /// <summary>
        /// The Z angle ID is optional: IsValid never checks it, and the getters report it only when
        /// it is above -1.
        /// </summary>
        private int _dataSource_AngleZMeasID;

        #endregion

        #region Properties
        public override double Transparency
        {
            get { return _transparency; }
            // Clamps into 0.0..1.0, e.g. 1.4 is stored as 1.0 and -0.2 as 0.0.
            set { if(value > 1.0) { _transparency = 1.0; } else if(value < 0.0) { _transparency = 0.0; } else { _transparency = value; } }
        }
        public override double Size
        {
            get { return _size; }
            // Has a lower bound only: 0.05 becomes 0.1, while large values pass unchanged.
            set { if(value < 0.1) { _size = 0.1; } else { _size = value; } }
        }
        public override System.Drawing.Color MyColor
        {
            get { return _myColor; }
            set { _myColor = value; }
        }

        public int DataSource_CenterPointFeatureID { get { return _dataSource_CenterPointFeatureID; } set { _dataSource_CenterPointFeatureID = value; } }
        public int DataSource_CenterPointXMeasID { get { return _dataSource_CenterPointXMeasID; } set { _dataSource_CenterPointXMeasID = value; } }
        public int DataSource_CenterPointYMeasID { get { return _dataSource_CenterPointYMeasID; } set { _dataSource_CenterPointYMeasID = value; } }
        public int DataSource_CenterPointZMeasID { get { return _dataSource_CenterPointZMeasID; } set { _dataSource_CenterPointZMeasID = value; } }
        public int DataSource_SizeXMeasID { get { return _dataSource_SizeXMeasID; } set { _dataSource_SizeXMeasID = value; } }
        public int DataSource_SizeYMeasID { get { return _dataSource_SizeYMeasID; } set { _dataSource_SizeYMeasID = value; } }
        public int DataSource_SizeZMeasID { get { return _dataSource_SizeZMeasID; } set { _dataSource_SizeZMeasID = value; } }
        public int DataSource_AngleZMeasID { get { return _dataSource_AngleZMeasID; } set { _dataSource_AngleZMeasID = value; } }

        #endregion

        /// <summary>
        /// The type is fixed here and Definition defaults to the center-feature method. Clear then
        /// puts every ID at -1 and sets the default size, color and transparency, so a new cube is
        /// not valid until its IDs are set.
        /// </summary>
        public ElementCube3D()
        {
            _type = Types.ElementType.elem_Cube3D;
            Definition = Types.ElementDefinitionMethod.edm_Cube_CenterFeat;
            Clear();
        }

        /// <summary>
        /// Resets IDs and appearance but leaves Definition unchanged. After Clear the object keeps
        /// its definition method with no IDs, so IsValid returns false for either method.
        /// </summary>
        public void Clear()
        {
            _dataSource_CenterPointFeatureID = -1;
            _dataSource_CenterPointXMeasID = -1;
            _dataSource_CenterPointYMeasID = -1;
            _dataSource_CenterPointZMeasID = -1;
            _dataSource_SizeXMeasID = -1;
            _dataSource_SizeYMeasID = -1;
            _dataSource_SizeZMeasID = -1;
            _dataSource_AngleZMeasID = -1;
            _size = 0.5;
            _myColor = Color.Yellow;
            _transparency = 0.0;
        }

        #region Assignment Methods

        /// <summary>
        /// Copies only when the source reports the Cube3D type, which is what lets the cast below
        /// succeed; for any other type nothing changes and false is returned. Every ID is copied,
        /// including those the source's definition method does not use.
        /// </summary>
        public override bool AssignFromBase(ElementBase source)
        {
            if(source.Type != Types.ElementType.elem_Cube3D) { return false; }
            ElementCube3D convertedSource = (ElementCube3D)source;
            this.Definition = convertedSource.Definition;
            this._dataSource_CenterPointFeatureID = convertedSource._dataSource_CenterPointFeatureID;
            this._dataSource_CenterPointXMeasID = convertedSource._dataSource_CenterPointXMeasID;
            this._dataSource_CenterPointYMeasID = convertedSource._dataSource_CenterPointYMeasID;
            this._dataSource_CenterPointZMeasID = convertedSource._dataSource_CenterPointZMeasID;
            this._dataSource_SizeXMeasID = convertedSource._dataSource_SizeXMeasID;
            this._dataSource_SizeYMeasID = convertedSource._dataSource_SizeYMeasID;
            this._dataSource_SizeZMeasID = convertedSource._dataSource_SizeZMeasID;
            this._dataSource_AngleZMeasID = convertedSource._dataSource_AngleZMeasID;
            this._size = convertedSource._size;
            this._myColor = convertedSource._myColor;
            this._transparency = convertedSource._transparency;
            return true;
        }

        /// <summary>
        /// Performs the same copy as AssignFromBase without the type check, for callers that
        /// already hold a cube, and reports no result.
        /// </summary>
        public void AssignFrom(ElementCube3D source)
        {
            this.Definition = source.Definition;
            this._dataSource_CenterPointFeatureID = source._dataSource_CenterPointFeatureID;
            this._dataSource_CenterPointXMeasID = source._dataSource_CenterPointXMeasID;
            this._dataSource_CenterPointYMeasID = source._dataSource_CenterPointYMeasID;
            this._dataSource_CenterPointZMeasID = source._dataSource_CenterPointZMeasID;
            this._dataSource_SizeXMeasID = source._dataSource_SizeXMeasID;
            this._dataSource_SizeYMeasID = source._dataSource_SizeYMeasID;
            this._dataSource_SizeZMeasID = source._dataSource_SizeZMeasID;
            this._dataSource_AngleZMeasID = source._dataSource_AngleZMeasID;
            this._size = source._size;
            this._myColor = source._myColor;
            this._transparency = source._transparency;
        }

        #endregion

        #region Setting Data Sources
        /// <summary>
        /// Switches to the center-feature method and stores its IDs, leaving the three center meas
        /// IDs as they were. Returns IsValid, so (5, 1, 2, 3, -1) gives true because the angle is
        /// optional, while (5, -1, 2, 3, 4) gives false; the IDs are stored either way.
        /// </summary>
        public bool Set_PointFeatureID_SizeMeasIDs_AngleZMeasID(int pointFeatureID, int sizeXMeasID, int sizeYMeasID, int sizeZMeasID, int angleZMeasID)
        {
            _definition = Types.ElementDefinitionMethod.edm_Cube_CenterFeat;
            _dataSource_CenterPointFeatureID = pointFeatureID;
            _dataSource_SizeXMeasID = sizeXMeasID;
            _dataSource_SizeYMeasID = sizeYMeasID;
            _dataSource_SizeZMeasID = sizeZMeasID;
            _dataSource_AngleZMeasID = angleZMeasID;
            return IsValid();
        }
        /// <summary>
        /// Switches to the center-measurement method and leaves the center feature ID untouched.
        /// The return rule is the same: all three center IDs and all three size IDs must be above
        /// -1, while the angle may be -1.
        /// </summary>
        public bool Set_PointMeasIDs_SizeMeasIDs_AngleZMeasID(int pointXMeasID, int pointYMeasID, int pointZMeasID, int sizeXMeasID, int sizeYMeasID, int sizeZMeasID, int angleZMeasID)
        {
            _definition = Types.ElementDefinitionMethod.edm_Cube_CenterMeas;
            _dataSource_CenterPointXMeasID = pointXMeasID;
            _dataSource_CenterPointYMeasID = pointYMeasID;
            _dataSource_CenterPointZMeasID = pointZMeasID;
            _dataSource_SizeXMeasID = sizeXMeasID;
            _dataSource_SizeYMeasID = sizeYMeasID;
            _dataSource_SizeZMeasID = sizeZMeasID;
            _dataSource_AngleZMeasID = angleZMeasID;
            return IsValid();
        }
        #endregion

        #region Main Methods
        /// <summary>
        /// Counts as valid when every ID the current method needs is above -1; the angle ID never
        /// matters. The default branch returns false for any definition not handled here.
        /// </summary>
        public bool IsValid()
        {
            switch(Definition)
            {
                case Types.ElementDefinitionMethod.edm_Cube_CenterFeat:
                    return ((_dataSource_CenterPointFeatureID > -1) && (_dataSource_SizeXMeasID > -1) && (_dataSource_SizeYMeasID > -1) && (_dataSource_SizeZMeasID > -1));
                case Types.ElementDefinitionMethod.edm_Cube_CenterMeas:
                    return ((_dataSource_CenterPointXMeasID > -1) && (_dataSource_CenterPointYMeasID > -1) && (_dataSource_CenterPointZMeasID > -1) && (_dataSource_SizeXMeasID > -1) && (_dataSource_SizeYMeasID > -1) && (_dataSource_SizeZMeasID > -1));
                default:
                    return false;
            }
        }
        #endregion

        #region Accessor Methods

        /// <summary>
        /// The caller's list is reused: it is created if null and cleared otherwise, so it never
        /// keeps entries from a previous call. An invalid cube yields an empty list. Entries come
        /// in the order center X, Y, Z (CenterMeas only), then size X, Y, Z, then the angle if set;
        /// e.g. CenterFeat with sizes 1, 2, 3 and angle -1 gives [1, 2, 3].
        /// </summary>
        public override void GetMeasIDList(ref List<int> MeasIDs)
        {
            if (MeasIDs == null) { MeasIDs = new List<int>(); }
            else { MeasIDs.Clear(); }
            if (!IsValid()) { return; }
            switch (Definition)
            {
                case Types.ElementDefinitionMethod.edm_Cube_CenterFeat:
                    MeasIDs.Add(_dataSource_SizeXMeasID);
                    MeasIDs.Add(_dataSource_SizeYMeasID);
                    MeasIDs.Add(_dataSource_SizeZMeasID);
                    if (_dataSource_AngleZMeasID > -1) { MeasIDs.Add(_dataSource_AngleZMeasID); }
                    break;
                case Types.ElementDefinitionMethod.edm_Cube_CenterMeas:
                    MeasIDs.Add(_dataSource_CenterPointXMeasID);
                    MeasIDs.Add(_dataSource_CenterPointYMeasID);
                    MeasIDs.Add(_dataSource_CenterPointZMeasID);
                    MeasIDs.Add(_dataSource_SizeXMeasID);
                    MeasIDs.Add(_dataSource_SizeYMeasID);
                    MeasIDs.Add(_dataSource_SizeZMeasID);
                    if (_dataSource_AngleZMeasID > -1) { MeasIDs.Add(_dataSource_AngleZMeasID); }
                    break;
            }
        }
        /// <summary>
        /// Only the center-feature method contributes a point feature, giving exactly one entry.
        /// Under CenterMeas, or when the cube is invalid, the list ends up empty.
        /// </summary>
        public override void GetPointFeatureIDList(ref List<int> FeatIDs)
        {
            if (FeatIDs == null) { FeatIDs = new List<int>(); }
            else { FeatIDs.Clear(); }
            if (!IsValid()) { return; }
            switch (Definition)
			{
				case Types.ElementDefinitionMethod.edm_Cube_CenterFeat:
					FeatIDs.Add(_dataSource_CenterPointFeatureID);
					break;
			}
		}
		/// <summary>
		/// A cube uses no line features, so this only creates or empties the list.
		/// </summary>
		public override void GetLineFeatureIDList(ref List<int> FeatIDs)
		{
			if (FeatIDs == null) { FeatIDs = new List<int>(); }
			else { FeatIDs.Clear(); }
		}
		public override void GetPlaneFeatureIDList(ref List<int> FeatIDs)
		{
			if (FeatIDs == null) { FeatIDs = new List<int>(); }
			else { FeatIDs.Clear(); }
		}
		public override void GetCircleFeatureIDList(ref List<int> FeatIDs)
		{
			if (FeatIDs == null) { FeatIDs = new List<int>(); }
			else { FeatIDs.Clear(); }
		}
		public override void GetToolDataIDList(ref List<int> ToolDataIDs)
		{
			if (ToolDataIDs == null) { ToolDataIDs = new List<int>(); }
			else { ToolDataIDs.Clear(); }
		}
        /// <summary>
        /// As with the other getters for sources a cube does not use, the result is an empty list.
        /// </summary>
        public override void GetSurfaceDataSourceList(ref List<int> DataSources)
        {
            if (DataSources == null) { DataSources = new List<int>(); }
            else { DataSources.Clear(); }

        }
        public override void GetSurfaceIntensityDataSourceList(ref List<int> DataSources)
        {
            if (DataSources == null) { DataSources = new List<int>(); }
            else { DataSources.Clear(); }
        }
        public override void GetProfileDataSourceList(ref List<int> DataSources)
        {
            if (DataSources == null) { DataSources = new List<int>(); }
            else { DataSources.Clear(); }
        }
        #endregion

        #region XML Methods
        public override string GetNodeName()
        {
            // WriteXML and ReadXML both require the node's name to equal this string.
            return "Cube3D";
        }

        /// <summary>
        /// Replaces the node's children with one child element per field. The node must already
        /// carry the Cube3D name, and a node without an owner document is accepted only if it is
        /// itself the document.
        /// </summary>
        public override bool WriteXML(ref XmlNode node)
        {
            // Returns false without touching the node when it is null or has another name.
            if (node == null) { return false; }
            bool success = true;
            if (node.Name != GetNodeName()) { return false; }
            // Existing children are removed so that repeated writes do not append duplicates.
            if (node.HasChildNodes) { node.RemoveAll(); }

            XmlDocument xmlDoc = node.OwnerDocument;
            // An XmlDocument has no OwnerDocument, so in that case the document itself is used to
            // create the new elements.
            if (xmlDoc == null)
            {
                if (node.NodeType == XmlNodeType.Document) { xmlDoc = (XmlDocument)node; }
                else { return false; }
            }

            XmlElement xmlElement1 = null;
            XmlText xmlText1 = null;
            try
            {
                // Definition
                xmlElement1 = xmlDoc.CreateElement(string.Empty, @"Definition", string.Empty);
                // Written as the enum name, which ReadXML compares against the two accepted names.
                xmlText1 = xmlDoc.CreateTextNode(Definition.ToString());
                xmlElement1.AppendChild(xmlText1);
                node.AppendChild(xmlElement1);

                // Center Point Feature ID
                xmlElement1 = xmlDoc.CreateElement(string.Empty, @"CenterPoint_FeatureID", string.Empty);
                // Every ID is written whatever the definition method, unset ones as -1, so a read
                // restores all of them exactly.
                xmlText1 = xmlDoc.CreateTextNode(_dataSource_CenterPointFeatureID.ToString());
                xmlElement1.AppendChild(xmlText1);
                node.AppendChild(xmlElement1);

                // Center Point Meas ID X
                xmlElement1 = xmlDoc.CreateElement(string.Empty, @"CenterPoint_MeasID_X", string.Empty);
                xmlText1 = xmlDoc.CreateTextNode(_dataSource_CenterPointXMeasID.ToString());
                xmlElement1.AppendChild(xmlText1);
                node.AppendChild(xmlElement1);

                // Center Point Meas ID Y
                xmlElement1 = xmlDoc.CreateElement(string.Empty, @"CenterPoint_MeasID_Y", string.Empty);
                xmlText1 = xmlDoc.CreateTextNode(_dataSource_CenterPointYMeasID.ToString());
                xmlElement1.AppendChild(xmlText1);
                node.AppendChild(xmlElement1);

                // Center Point Meas ID Z
                xmlElement1 = xmlDoc.CreateElement(string.Empty, @"CenterPoint_MeasID_Z", string.Empty);
                xmlText1 = xmlDoc.CreateTextNode(_dataSource_CenterPointZMeasID.ToString());
                xmlElement1.AppendChild(xmlText1);
                node.AppendChild(xmlElement1);

                // Size Meas ID X
                xmlElement1 = xmlDoc.CreateElement(string.Empty, @"Size_MeasID_X", string.Empty);
                xmlText1 = xmlDoc.CreateTextNode(_dataSource_SizeXMeasID.ToString());
                xmlElement1.AppendChild(xmlText1);
                node.AppendChild(xmlElement1);

                // Size Meas ID Y
                xmlElement1 = xmlDoc.CreateElement(string.Empty, @"Size_MeasID_Y", string.Empty);
                xmlText1 = xmlDoc.CreateTextNode(_dataSource_SizeYMeasID.ToString());
                xmlElement1.AppendChild(xmlText1);
                node.AppendChild(xmlElement1);

                // Size Meas ID Z
                xmlElement1 = xmlDoc.CreateElement(string.Empty, @"Size_MeasID_Z", string.Empty);
                xmlText1 = xmlDoc.CreateTextNode(_dataSource_SizeZMeasID.ToString());
                xmlElement1.AppendChild(xmlText1);
                node.AppendChild(xmlElement1);

                // Angle Meas ID Z
                xmlElement1 = xmlDoc.CreateElement(string.Empty, @"Angle_MeasID_Z", string.Empty);
                xmlText1 = xmlDoc.CreateTextNode(_dataSource_AngleZMeasID.ToString());
                xmlElement1.AppendChild(xmlText1);
                node.AppendChild(xmlElement1);

                // Size
                xmlElement1 = xmlDoc.CreateElement(string.Empty, @"Size", string.Empty);
                // Uses three decimals, so 0.5 becomes 0.500, and a size of 0.12345 is written as
                // 0.123 and reads back that way.
                xmlText1 = xmlDoc.CreateTextNode(_size.ToString(@"F3"));
                xmlElement1.AppendChild(xmlText1);
                node.AppendChild(xmlElement1);

                // Transparency
                xmlElement1 = xmlDoc.CreateElement(string.Empty, @"Transparency", string.Empty);
                // Uses two decimals, so 0.25 stays 0.25 and 0.333 is written as 0.33.
                xmlText1 = xmlDoc.CreateTextNode(_transparency.ToString(@"F2"));
                xmlElement1.AppendChild(xmlText1);
                node.AppendChild(xmlElement1);

                // Color Red
                xmlElement1 = xmlDoc.CreateElement(string.Empty, @"Color_Red", string.Empty);
                // Only red, green and blue are written, each as a number from 0 to 255. Alpha is
                // not stored, and ReadXML rebuilds the color as fully opaque.
                xmlText1 = xmlDoc.CreateTextNode(_myColor.R.ToString());
                xmlElement1.AppendChild(xmlText1);
                node.AppendChild(xmlElement1);

                // Color Green
                xmlElement1 = xmlDoc.CreateElement(string.Empty, @"Color_Green", string.Empty);
                xmlText1 = xmlDoc.CreateTextNode(_myColor.G.ToString());
                xmlElement1.AppendChild(xmlText1);
                node.AppendChild(xmlElement1);

                // Color Blue
                xmlElement1 = xmlDoc.CreateElement(string.Empty, @"Color_Blue", string.Empty);
                xmlText1 = xmlDoc.CreateTextNode(_myColor.B.ToString());
                xmlElement1.AppendChild(xmlText1);
                node.AppendChild(xmlElement1);
            }
            catch (InvalidOperationException ioex) { string xx = ioex.Message; success = false; }
            catch (ArgumentException ex) { string xx = ex.Message; success = false; }
            // On either caught exception the partly written children are removed, so the node is
            // left empty rather than half filled. Other exception types are not caught here.
            if (!success) { node.RemoveAll(); }
            return (success);
        }
        /// <summary>
        /// Fills the object from the child elements that WriteXML produces. The reads run in a
        /// fixed order, and each step runs only while every earlier one succeeded, so the first
        /// missing or unparsable value stops the rest.
        /// </summary>
        public override bool ReadXML(XmlNode node)
        {
            if (node == null) { return false; }
            bool success = true;
            if (node.Name != GetNodeName()) { return false; }
            // Uses the same acceptance rule as WriteXML and is checked before Clear, so a rejected
            // node leaves the object unchanged.
            if ((node.OwnerDocument == null) && (node.NodeType != XmlNodeType.Document)) { return false; }
            // Starting from defaults means the fields are never a mix of old and new values.
            Clear();
            string currNodeString = "";
            string testString = "";
            string stringValue = "";
            int intValue = -1;
            double doubleValue = 0.0;
            // Definition
            testString = currNodeString + @"Definition";
            success = XMLTools.GetXMLStringValue(node,testString,out stringValue);
            if (success)
            {
                // The text must match one of the two cube method names exactly; anything else
                // fails the read.
                if (stringValue == Types.ElementDefinitionMethod.edm_Cube_CenterFeat.ToString()) { Definition = Types.ElementDefinitionMethod.edm_Cube_CenterFeat; }
                else if (stringValue == Types.ElementDefinitionMethod.edm_Cube_CenterMeas.ToString()) { Definition = Types.ElementDefinitionMethod.edm_Cube_CenterMeas; }
                else { success = false; }
            }

            // Center Point Feature ID
            if (success)
            {
                testString = currNodeString + @"CenterPoint_FeatureID";
                // Each ID is stored as read, so -1 in the XML restores an unset ID.
                success = XMLTools.GetXMLInt32Value(node, testString, out intValue);
                if (success) { _dataSource_CenterPointFeatureID = intValue; }
            }

            // Center Point Meas ID X
            if (success)
            {
                testString = currNodeString + @"CenterPoint_MeasID_X";
                success = XMLTools.GetXMLInt32Value(node, testString, out intValue);
                if (success) { _dataSource_CenterPointXMeasID = intValue; }
            }

            // Center Point Meas ID Y
            if (success)
            {
                testString = currNodeString + @"CenterPoint_MeasID_Y";
                success = XMLTools.GetXMLInt32Value(node, testString, out intValue);
                if (success) { _dataSource_CenterPointYMeasID = intValue; }
            }

            // Center Point Meas ID Z
            if (success)
            {
                testString = currNodeString + @"CenterPoint_MeasID_Z";
                success = XMLTools.GetXMLInt32Value(node, testString, out intValue);
                if (success) { _dataSource_CenterPointZMeasID = intValue; }
            }

            // Size Meas ID X
            if (success)
            {
                testString = currNodeString + @"Size_MeasID_X";
                success = XMLTools.GetXMLInt32Value(node, testString, out intValue);
                if (success) { _dataSource_SizeXMeasID = intValue; }
            }

            // Size Meas ID Y
            if (success)
            {
                testString = currNodeString + @"Size_MeasID_Y";
                success = XMLTools.GetXMLInt32Value(node, testString, out intValue);
                if (success) { _dataSource_SizeYMeasID = intValue; }
            }

            // Size Meas ID Z
            if (success)
            {
                testString = currNodeString + @"Size_MeasID_Z";
                success = XMLTools.GetXMLInt32Value(node, testString, out intValue);
                if (success) { _dataSource_SizeZMeasID = intValue; }
            }

            // Angle Meas ID Z
            if (success)
            {
                testString = currNodeString + @"Angle_MeasID_Z";
                success = XMLTools.GetXMLInt32Value(node, testString, out intValue);
                if (success) { _dataSource_AngleZMeasID = intValue; }
            }

            // Size
            if (success)
            {
                testString = currNodeString + @"Size";
                success = XMLTools.GetXMLDoubleValue(node, testString, out doubleValue);
                if (success) { _size = doubleValue; }
            }

            // Transparency
            if (success)
            {
                testString = currNodeString + @"Transparency";
                success = XMLTools.GetXMLDoubleValue(node, testString, out doubleValue);
                if (success) { _transparency = doubleValue; }
            }

            // Color
            byte redByte = 0x00;
            // The channels are collected here first and combined into a color only after all three
            // are read.
            byte greenByte = 0x00;
            byte blueByte = 0x00;

            // Color Red Value
            if (success)
            {
                testString = currNodeString + @"Color_Red";
                success = XMLTools.GetXMLInt32Value(node, testString, out intValue);
                // Each channel must parse and lie in 0..255 before the byte cast, so a value such
                // as 300 fails the read instead of being truncated to a byte.
                if (success && (intValue > -1) && (intValue < 256)) { redByte = (byte)intValue; }
                else { success = false; }
            }

            // Color Green Value
            if (success)
            {
                testString = currNodeString + @"Color_Green";
                success = XMLTools.GetXMLInt32Value(node, testString, out intValue);
                if (success && (intValue > -1) && (intValue < 256)) { greenByte = (byte)intValue; }
                else { success = false; }
            }

            // Color Blue Value
            if (success)
            {
                testString = currNodeString + @"Color_Blue";
                success = XMLTools.GetXMLInt32Value(node, testString, out intValue);
                if (success && (intValue > -1) && (intValue < 256)) { blueByte = (byte)intValue; }
                else { success = false; }
            }

            // FromArgb with three arguments gives an alpha of 255.
            if (success) { MyColor = Color.FromArgb(redByte, greenByte, blueByte); }
            // Any failure resets the IDs, size, color and transparency through Clear. Definition
            // keeps whatever it held, including a value read before the failure.
            if (!success) { Clear(); }
            return (success);
        }

        #endregion

    }
}
