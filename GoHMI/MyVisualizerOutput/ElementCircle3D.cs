/*
 * Describes a 3D circle display element that can take its geometry from one of three sources: a
 * single circle feature ID, a center point feature ID plus normal and radius MeasIDs, or center
 * X/Y/Z MeasIDs plus normal and radius MeasIDs. The three Set_ methods switch the definition and
 * fill in the IDs that definition needs. IsValid checks only those IDs, with -1 meaning unset. The
 * Get...List overrides clear the caller's list and then report the IDs in use, or nothing when the
 * element is invalid. WriteXML and ReadXML store the definition, all nine IDs, size, transparency
 * and RGB color as child elements of a "Circle3D" node, and a failed read resets the data through
 * Clear.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;

using static GoHMI.Types;

namespace GoHMI.MyVisualizerOutput
{
    /// <summary>
    /// Keeps nine source IDs side by side, but only the subset named by the current Definition
    /// matters for validity and for the ID lists; the others keep whatever they last held and are
    /// still saved to XML.
    /// </summary>
    public class ElementCircle3D : ElementBase
    {
        /// <summary>
        /// Every ID field uses -1 as "unset": Clear writes -1 and IsValid accepts only values
        /// greater than -1, so 0 is a usable ID.
        /// </summary>
        private int _dataSource_CircleFeatureID;
        private int _dataSource_CenterPointFeatureID;
        private int _dataSource_CenterPointXMeasID;
        private int _dataSource_CenterPointYMeasID;
        private int _dataSource_CenterPointZMeasID;
        private int _dataSource_RadiusMeasID;
        private int _dataSource_NormalDirectionXMeasID;
        private int _dataSource_NormalDirectionYMeasID;
        private int _dataSource_NormalDirectionZMeasID;

        /// <summary>
        /// Always elem_Circle3D after construction, and AssignFromBase relies on this value to
        /// decide whether a cast to this class is allowed.
        /// </summary>
        public override ElementType Type
        {
            get { return _type; }
        }

        public override ElementDefinitionMethod Definition
        {
            get { return _definition; }
            set
            {
                // Any value other than the three circle definitions is ignored and the previous
                // definition stays, so callers cannot put this element into a foreign definition
                // through the property.
                if (value == ElementDefinitionMethod.edm_Circle3D_Feature ||
                    value == ElementDefinitionMethod.edm_Circle3D_CenterFeatNormalMeas ||
                    value == ElementDefinitionMethod.edm_Circle3D_CenterMeasNormalMeas )
                {
                    _definition = value;
                }
            }
        }

        public override double Transparency
        {
            get { return _transparency; }
            set
            {
                // Clamps to the range 0.0 to 1.0, for example 1.7 is stored as 1.0 and -0.2 as
                // 0.0; values inside the range are stored unchanged.
                if (value > 1.0)
                {
                    _transparency = 1.0;
                    return;
                }
                if (value < 0.0)
                {
                    _transparency = 0.0;
                    return;
                }
                _transparency = value;
            }
        }

        public override double Size
        {
            get { return _size; }
            set
            {
                // Only a lower bound of 0.1 is enforced, so 0.05 becomes 0.1 while any larger
                // value, however big, is kept.
                if (value < 0.1)
                {
                    _size = 0.1;
                    return;
                }
                _size = value;
            }
        }

        public override Color MyColor
        {
            get { return _myColor; }
            set
            {
                // The color is stored as given, including its alpha component, although WriteXML
                // saves only red, green and blue.
                _myColor = value;
                return;
            }
        }

        /// <summary>
        /// The ID setters accept any integer without checks; a negative value simply makes IsValid
        /// treat that ID as unset.
        /// </summary>
        public int DataSource_CircleFeatureID
        {
            get { return _dataSource_CircleFeatureID; }
            set { _dataSource_CircleFeatureID = value; }
        }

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

        public int DataSource_RadiusMeasID
        {
            get { return _dataSource_RadiusMeasID; }
            set { _dataSource_RadiusMeasID = value; }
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

        /// <summary>
        /// Sets the type before anything else, selects the single-feature definition, which the
        /// Definition setter accepts, and then lets Clear set all IDs and display values to their
        /// defaults.
        /// </summary>
        public ElementCircle3D() : base()
        {
            _type = ElementType.elem_Circle3D;
            Definition = ElementDefinitionMethod.edm_Circle3D_Feature;
            Clear();
        }

        /// <summary>
        /// Resets the nine IDs to -1, size to 0.5, color to yellow and transparency to 0.0 by
        /// writing the fields directly; Definition and Type are left untouched, so after Clear the
        /// element is invalid under any definition.
        /// </summary>
        public void Clear()
        {
            _dataSource_CircleFeatureID = -1;
            _dataSource_CenterPointFeatureID = -1;
            _dataSource_CenterPointXMeasID = -1;
            _dataSource_CenterPointYMeasID = -1;
            _dataSource_CenterPointZMeasID = -1;
            _dataSource_RadiusMeasID = -1;
            _dataSource_NormalDirectionXMeasID = -1;
            _dataSource_NormalDirectionYMeasID = -1;
            _dataSource_NormalDirectionZMeasID = -1;
            _size = 0.5;
            _myColor = Color.Yellow;
            _transparency = 0.0;
        }

        /// <summary>
        /// Returns false and changes nothing when the source does not report elem_Circle3D;
        /// otherwise it copies every field, including IDs unused by the source's definition.
        /// </summary>
        public override bool AssignFromBase(ElementBase source)
        {
            if (source.Type != ElementType.elem_Circle3D)
            {
                return false;
            }
            // The cast depends on the Type check above, because only this class sets elem_Circle3D
            // in the shown code.
            ElementCircle3D element = (ElementCircle3D)source;
            // Goes through the setter, which accepts the copied value because the source's
            // definition can only be one of the three circle definitions.
            Definition = element.Definition;
            this._dataSource_CircleFeatureID = element._dataSource_CircleFeatureID;
            this._dataSource_CenterPointFeatureID = element._dataSource_CenterPointFeatureID;
            this._dataSource_CenterPointXMeasID = element._dataSource_CenterPointXMeasID;
            this._dataSource_CenterPointYMeasID = element._dataSource_CenterPointYMeasID;
            this._dataSource_CenterPointZMeasID = element._dataSource_CenterPointZMeasID;
            this._dataSource_RadiusMeasID = element._dataSource_RadiusMeasID;
            this._dataSource_NormalDirectionXMeasID = element._dataSource_NormalDirectionXMeasID;
            this._dataSource_NormalDirectionYMeasID = element._dataSource_NormalDirectionYMeasID;
            this._dataSource_NormalDirectionZMeasID = element._dataSource_NormalDirectionZMeasID;
            // Size, color and transparency are copied from the fields rather than through the
            // properties, so the copy is exact and the setters' clamps are not applied again.
            this._size = element._size;
            this._myColor = element._myColor;
            this._transparency = element._transparency;

            return true;
        }

        /// <summary>
        /// Does the same field-for-field copy as AssignFromBase but takes the concrete type
        /// directly, so no type check or result is needed.
        /// </summary>
        public void AssignFrom(ElementCircle3D source)
        {
            Definition = source.Definition;
            this._dataSource_CircleFeatureID = source._dataSource_CircleFeatureID;
            this._dataSource_CenterPointFeatureID = source._dataSource_CenterPointFeatureID;
            this._dataSource_CenterPointXMeasID = source._dataSource_CenterPointXMeasID;
            this._dataSource_CenterPointYMeasID = source._dataSource_CenterPointYMeasID;
            this._dataSource_CenterPointZMeasID = source._dataSource_CenterPointZMeasID;
            this._dataSource_RadiusMeasID = source._dataSource_RadiusMeasID;
            this._dataSource_NormalDirectionXMeasID = source._dataSource_NormalDirectionXMeasID;
            this._dataSource_NormalDirectionYMeasID = source._dataSource_NormalDirectionYMeasID;
            this._dataSource_NormalDirectionZMeasID = source._dataSource_NormalDirectionZMeasID;
            this._size = source._size;
            this._myColor = source._myColor;
            this._transparency = source._transparency;

            return;
        }

        /// <summary>
        /// Writes _definition directly and stores the ID even when it is negative; the other IDs
        /// are left as they were. For example, Set_FeatureID(3) returns true, while
        /// Set_FeatureID(-1) stores -1 and returns false.
        /// </summary>
        public bool Set_FeatureID(int featureID)
        {
            _definition = ElementDefinitionMethod.edm_Circle3D_Feature;
            _dataSource_CircleFeatureID = featureID;
            return IsValid();
        }

        /// <summary>
        /// Switches to the center-feature definition and stores all five IDs before checking them,
        /// so the result reports whether that combination is usable. The center X/Y/Z MeasIDs and
        /// the circle feature ID keep their old values.
        /// </summary>
        public bool Set_PointFeatureID_DirMeasIDs_RadiusMeasID(int pointFeatureID, int normalXMeasID, int normalYMeasID, int normalZMeasID, int radiusMeasID)
        {
            _definition = ElementDefinitionMethod.edm_Circle3D_CenterFeatNormalMeas;
            _dataSource_CenterPointFeatureID = pointFeatureID;
            _dataSource_NormalDirectionXMeasID = normalXMeasID;
            _dataSource_NormalDirectionYMeasID = normalYMeasID;
            _dataSource_NormalDirectionZMeasID = normalZMeasID;
            _dataSource_RadiusMeasID = radiusMeasID;
            return IsValid();
        }

        /// <summary>
        /// Stores all seven IDs for the center-MeasID definition and then validates them. A single
        /// negative argument, such as normalZMeasID = -1, makes the call return false, but every
        /// value is still stored.
        /// </summary>
        public bool SetPointMeasIDs_DirMeasIDs_RadiusMeasID(int pointXMeasID, int pointYMeasID, int pointZMeasID, int normalXMeasID, int normalYMeasID,
            int normalZMeasID, int radiusMeasID)
        {
            _definition = ElementDefinitionMethod.edm_Circle3D_CenterMeasNormalMeas;
            _dataSource_CenterPointXMeasID = pointXMeasID;
            _dataSource_CenterPointYMeasID = pointYMeasID;
            _dataSource_CenterPointZMeasID = pointZMeasID;
            _dataSource_NormalDirectionXMeasID = normalXMeasID;
            _dataSource_NormalDirectionYMeasID = normalYMeasID;
            _dataSource_NormalDirectionZMeasID = normalZMeasID;
            _dataSource_RadiusMeasID = radiusMeasID;
            return IsValid();
        }

        /// <summary>
        /// Checks only the IDs that the current definition reads. For example, under
        /// CenterFeatNormalMeas with center feature 2, radius 5 and normals 6, 7, -1, the last test
        /// fails and the result is false, whatever the circle feature ID or center MeasIDs hold.
        /// </summary>
        public bool IsValid()
        {
            switch (Definition)
            {
                case ElementDefinitionMethod.edm_Circle3D_Feature:
                    return _dataSource_CircleFeatureID > -1;
                case ElementDefinitionMethod.edm_Circle3D_CenterFeatNormalMeas:
                    return _dataSource_CenterPointFeatureID > -1 &&
                        _dataSource_RadiusMeasID > -1 &&
                        _dataSource_NormalDirectionXMeasID > -1 &&
                        _dataSource_NormalDirectionYMeasID > -1 &&
                        _dataSource_NormalDirectionZMeasID > -1;
                case ElementDefinitionMethod.edm_Circle3D_CenterMeasNormalMeas:
                    return _dataSource_CenterPointXMeasID > -1 &&
                        _dataSource_CenterPointYMeasID > -1 &&
                        _dataSource_CenterPointZMeasID > -1 &&
                        _dataSource_RadiusMeasID > -1 &&
                        _dataSource_NormalDirectionXMeasID > -1 &&
                        _dataSource_NormalDirectionYMeasID > -1 &&
                        _dataSource_NormalDirectionZMeasID > -1;
                // Unreachable through the Definition setter, but _definition is a base field and
                // could hold another value, so anything else counts as invalid.
                default:
                    return false;
            }
        }

        /// <summary>
        /// The ref parameter allows a null list to be replaced by a new one; an existing list is
        /// emptied first, so its earlier contents are always discarded and never merged.
        /// </summary>
        public override void GetMeasIDList(ref List<int> MeasIDs)
        {
            if (MeasIDs == null)
            {
                MeasIDs = new List<int>();
            }
            else
            {
                MeasIDs.Clear();
            }
            // An invalid element reports no MeasIDs at all, so a partly filled definition never
            // yields a half list.
            if (!IsValid())
            {
                return;
            }

            switch (Definition)
            {
                // The single-feature definition gets its geometry from the feature alone and has
                // no MeasIDs to report.
                case ElementDefinitionMethod.edm_Circle3D_Feature:
                    break;
                case ElementDefinitionMethod.edm_Circle3D_CenterFeatNormalMeas:
                    // The order is radius first and then normal X, Y and Z, which differs from the
                    // center-MeasID case below, where the center coordinates come first.
                    MeasIDs.Add(_dataSource_RadiusMeasID);
                    MeasIDs.Add(_dataSource_NormalDirectionXMeasID);
                    MeasIDs.Add(_dataSource_NormalDirectionYMeasID);
                    MeasIDs.Add(_dataSource_NormalDirectionZMeasID);
                    break;
                case ElementDefinitionMethod.edm_Circle3D_CenterMeasNormalMeas:
                    // Yields seven entries in the order center X, Y, Z, radius, normal X, Y, Z;
                    // duplicate IDs are added as they are, without removal.
                    MeasIDs.Add(_dataSource_CenterPointXMeasID);
                    MeasIDs.Add(_dataSource_CenterPointYMeasID);
                    MeasIDs.Add(_dataSource_CenterPointZMeasID);
                    MeasIDs.Add(_dataSource_RadiusMeasID);
                    MeasIDs.Add(_dataSource_NormalDirectionXMeasID);
                    MeasIDs.Add(_dataSource_NormalDirectionYMeasID);
                    MeasIDs.Add(_dataSource_NormalDirectionZMeasID);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Only the center-feature definition uses a point feature, so the other definitions leave
        /// the list empty even when valid.
        /// </summary>
        public override void GetPointFeatureIDList(ref List<int> FeatIDs)
        {
            if (FeatIDs == null)
            {
                FeatIDs = new List<int>();
            }
            else
            {
                FeatIDs.Clear();
            }
            if (!IsValid())
            {
                return;
            }

            switch (Definition)
            {
                case ElementDefinitionMethod.edm_Circle3D_CenterFeatNormalMeas:
                    FeatIDs.Add(_dataSource_CenterPointFeatureID);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// A circle never uses line features, so this only replaces a null list or empties the
        /// given one.
        /// </summary>
        public override void GetLineFeatureIDList(ref List<int> FeatIDs)
        {
            if (FeatIDs == null)
            {
                FeatIDs = new List<int>();
            }
            else
            {
                FeatIDs.Clear();
            }
            return;
        }

        /// <summary>
        /// No plane features are used by any circle definition, so the result is always an empty
        /// list.
        /// </summary>
        public override void GetPlaneFeatureIDList(ref List<int> FeatIDs)
        {
            if (FeatIDs == null)
            {
                FeatIDs = new List<int>();
            }
            else
            {
                FeatIDs.Clear();
            }
            return;
        }

        /// <summary>
        /// Reports the circle feature ID only under the single-feature definition; the
        /// center-feature case is listed explicitly but adds nothing here because its feature is a
        /// point, reported by GetPointFeatureIDList.
        /// </summary>
        public override void GetCircleFeatureIDList(ref List<int> FeatIDs)
        {
            if (FeatIDs == null)
            {
                FeatIDs = new List<int>();
            }
            else
            {
                FeatIDs.Clear();
            }
            if (!IsValid())
            {
                return;
            }

            switch (Definition)
            {
                case ElementDefinitionMethod.edm_Circle3D_Feature:
                    FeatIDs.Add(_dataSource_CircleFeatureID);
                    break;
                case ElementDefinitionMethod.edm_Circle3D_CenterFeatNormalMeas:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Tool data IDs are never used by this element, so the list is always returned empty.
        /// </summary>
        public override void GetToolDataIDList(ref List<int> ToolDataIDs)
        {
            if (ToolDataIDs == null)
            {
                ToolDataIDs = new List<int>();
            }
            else
            {
                ToolDataIDs.Clear();
            }
            return;
        }

        /// <summary>
        /// This and the two surface and profile methods below follow the same pattern: the list is
        /// allocated or cleared and nothing is added.
        /// </summary>
        public override void GetSurfaceDataSourceList(ref List<int> DataSources)
        {
            if (DataSources == null)
            {
                DataSources = new List<int>();
            }
            else
            {
                DataSources.Clear();
            }
            return;
        }

        public override void GetSurfaceIntensityDataSourceList(ref List<int> DataSources)
        {
            if (DataSources == null)
            {
                DataSources = new List<int>();
            }
            else
            {
                DataSources.Clear();
            }
            return;
        }

        public override void GetProfileDataSourceList(ref List<int> DataSources)
        {
            if (DataSources == null)
            {
                DataSources = new List<int>();
            }
            else
            {
                DataSources.Clear();
            }
            return;
        }

        /// <summary>
        /// WriteXML and ReadXML both refuse a node whose name differs from this string, so the
        /// caller must create or select a "Circle3D" node beforehand.
        /// </summary>
        public override string GetNodeName()
        {
            return "Circle3D";
        }

        /// <summary>
        /// Returns false without writing when the node is null or has the wrong name. Otherwise
        /// existing children are removed, so repeated writes replace the content instead of adding
        /// to it.
        /// </summary>
        public override bool WriteXML(ref XmlNode node)
        {
            if (node == null)
            {
                return false;
            }
            bool success = true;

            if (node.Name != GetNodeName())
            {
                return false;
            }

            if (node.HasChildNodes)
            {
                node.RemoveAll();
            }

            // A node's OwnerDocument is null only when the node is itself an XmlDocument, in which
            // case the node is used as the factory for new elements.
            XmlDocument xmlDoc = node.OwnerDocument;
            if (xmlDoc == null)
            {
                if (node.NodeType == XmlNodeType.Document)
                {
                    xmlDoc = (XmlDocument)node;
                }
                else
                {
                    return false;
                }
            }

            XmlElement xmlElem = null;
            XmlText xmlText = null;
            // CreateElement, CreateTextNode and AppendChild can throw InvalidOperationException or
            // ArgumentException; both are caught so the method reports failure instead of
            // throwing.
            try
            {
                // Definition
                xmlElem = xmlDoc.CreateElement(string.Empty, "Definition", string.Empty);
                // The definition is stored under its enum name, which ReadXML compares against the
                // same ToString values.
                xmlText = xmlDoc.CreateTextNode(Definition.ToString());
                xmlElem.AppendChild(xmlText);
                node.AppendChild(xmlElem);

                // FeatureID
                xmlElem = xmlDoc.CreateElement(string.Empty, "FeatureID", string.Empty);
                // All nine IDs are written whatever the definition, so unused ones appear as -1
                // and a later read restores the full set.
                xmlText = xmlDoc.CreateTextNode(_dataSource_CircleFeatureID.ToString());
                xmlElem.AppendChild(xmlText);
                node.AppendChild(xmlElem);

                // Center Point FeatureID
                xmlElem = xmlDoc.CreateElement(string.Empty, "CenterPoint_FeatureID", string.Empty);
                xmlText = xmlDoc.CreateTextNode(_dataSource_CenterPointFeatureID.ToString());
                xmlElem.AppendChild(xmlText);
                node.AppendChild(xmlElem);

                // CenterPoint_MeasID_X
                xmlElem = xmlDoc.CreateElement(string.Empty, "CenterPoint_MeasID_X", string.Empty);
                xmlText = xmlDoc.CreateTextNode(_dataSource_CenterPointXMeasID.ToString());
                xmlElem.AppendChild(xmlText);
                node.AppendChild(xmlElem);

                // CenterPoint_MeasID_Y
                xmlElem = xmlDoc.CreateElement(string.Empty, "CenterPoint_MeasID_Y", string.Empty);
                xmlText = xmlDoc.CreateTextNode(_dataSource_CenterPointYMeasID.ToString());
                xmlElem.AppendChild(xmlText);
                node.AppendChild(xmlElem);

                // CenterPoint_MeasID_Z
                xmlElem = xmlDoc.CreateElement(string.Empty, "CenterPoint_MeasID_Z", string.Empty);
                xmlText = xmlDoc.CreateTextNode(_dataSource_CenterPointZMeasID.ToString());
                xmlElem.AppendChild(xmlText);
                node.AppendChild(xmlElem);

                // Radius_MeasID
                xmlElem = xmlDoc.CreateElement(string.Empty, "Radius_MeasID", string.Empty);
                xmlText = xmlDoc.CreateTextNode(_dataSource_RadiusMeasID.ToString());
                xmlElem.AppendChild(xmlText);
                node.AppendChild(xmlElem);

                // Normal_MeasID_X
                xmlElem = xmlDoc.CreateElement(string.Empty, "Normal_MeasID_X", string.Empty);
                xmlText = xmlDoc.CreateTextNode(_dataSource_NormalDirectionXMeasID.ToString());
                xmlElem.AppendChild(xmlText);
                node.AppendChild(xmlElem);

                // Normal_MeasID_Y
                xmlElem = xmlDoc.CreateElement(string.Empty, "Normal_MeasID_Y", string.Empty);
                xmlText = xmlDoc.CreateTextNode(_dataSource_NormalDirectionYMeasID.ToString());
                xmlElem.AppendChild(xmlText);
                node.AppendChild(xmlElem);

                // Normal_MeasID_Z
                xmlElem = xmlDoc.CreateElement(string.Empty, "Normal_MeasID_Z", string.Empty);
                xmlText = xmlDoc.CreateTextNode(_dataSource_NormalDirectionZMeasID.ToString());
                xmlElem.AppendChild(xmlText);
                node.AppendChild(xmlElem);

                // Size
                xmlElem = xmlDoc.CreateElement(string.Empty, "Size", string.Empty);
                // Size uses three decimals and transparency two, so 0.5 is written as "0.500" and
                // a transparency of 0.333 as "0.33", losing the digits beyond. Both use the
                // current culture's number format.
                xmlText = xmlDoc.CreateTextNode(_size.ToString("F3"));
                xmlElem.AppendChild(xmlText);
                node.AppendChild(xmlElem);

                // Transparency
                xmlElem = xmlDoc.CreateElement(string.Empty, "Transparency", string.Empty);
                xmlText = xmlDoc.CreateTextNode(_transparency.ToString("F2"));
                xmlElem.AppendChild(xmlText);
                node.AppendChild(xmlElem);

                // Color_Red
                xmlElem = xmlDoc.CreateElement(string.Empty, "Color_Red", string.Empty);
                // Only the red, green and blue bytes are written as numbers from 0 to 255; alpha
                // is not saved.
                xmlText = xmlDoc.CreateTextNode(_myColor.R.ToString());
                xmlElem.AppendChild(xmlText);
                node.AppendChild(xmlElem);

                // Color_Green
                xmlElem = xmlDoc.CreateElement(string.Empty, "Color_Green", string.Empty);
                xmlText = xmlDoc.CreateTextNode(_myColor.G.ToString());
                xmlElem.AppendChild(xmlText);
                node.AppendChild(xmlElem);

                // Color_Blue
                xmlElem = xmlDoc.CreateElement(string.Empty, "Color_Blue", string.Empty);
                xmlText = xmlDoc.CreateTextNode(_myColor.B.ToString());
                xmlElem.AppendChild(xmlText);
                node.AppendChild(xmlElem);
            }
            catch (InvalidOperationException ex)
            {
                string errMsg = ex.Message;
                success = false;
            }
            catch (ArgumentException ex)
            {
                string errMsg = ex.Message;
                success = false;
            }

            // On failure the node is emptied, so a half-written set of children is never left
            // behind.
            if (!success)
            {
                node.RemoveAll();
            }
            return success;
        }

        /// <summary>
        /// Reads the children in the same order WriteXML writes them. Each step runs only if all
        /// previous steps succeeded, so the first missing or unparsable element stops the read and
        /// the method returns false.
        /// </summary>
        public override bool ReadXML(XmlNode node)
        {
            if (node == null)
            {
                return false;
            }

            bool success = true;

            if (node.Name != GetNodeName())
            {
                return false;
            }

            // Uses the same document fallback as WriteXML; the document object itself is not used
            // further while reading.
            XmlDocument xmlDoc = node.OwnerDocument;
            if (xmlDoc == null)
            {
                if (node.NodeType == XmlNodeType.Document)
                {
                    xmlDoc = (XmlDocument)node;
                }
                else
                {
                    return false;
                }
            }

            // Clearing first makes the read start from defaults, so no value from before the call
            // is mixed with read values.
            Clear();

            // searchNode stays empty, so each path passed to XMLTools is just the child element
            // name, such as "Definition".
            string searchNode = "";
            string fullNodePath = "";
            string stringValue = "";
            int int32Value = -1;
            double dblValue = 0.0;

            byte red = 0;
            byte grn = 0;
            byte blu = 0;

            // Definition
            fullNodePath = searchNode + "Definition";
            success = XMLTools.GetXMLStringValue(node, fullNodePath, out stringValue);
            if (success)
            {
                // The text must match one of the three enum names exactly; any other text,
                // including names of non-circle definitions, sets success to false and stops the
                // read.
                if (stringValue == ElementDefinitionMethod.edm_Circle3D_Feature.ToString())
                {
                    Definition = ElementDefinitionMethod.edm_Circle3D_Feature;
                }
                else if (stringValue == ElementDefinitionMethod.edm_Circle3D_CenterFeatNormalMeas.ToString())
                {
                    Definition = ElementDefinitionMethod.edm_Circle3D_CenterFeatNormalMeas;
                }
                else if (stringValue == ElementDefinitionMethod.edm_Circle3D_CenterMeasNormalMeas.ToString())
                {
                    Definition = ElementDefinitionMethod.edm_Circle3D_CenterMeasNormalMeas;
                }
                else
                {
                    success = false;
                }
            }

            // FeatureID
            if (success)
            {
                fullNodePath = searchNode + "FeatureID";
                // GetXMLInt32Value reports success through its result, and the field is assigned
                // only then, so a failed read leaves the -1 that Clear put in.
                success = XMLTools.GetXMLInt32Value(node, fullNodePath, out int32Value);
                if (success)
                {
                    _dataSource_CircleFeatureID = int32Value;
                }
            }

            // CenterPoint_FeatureID
            if (success)
            {
                fullNodePath = searchNode + "CenterPoint_FeatureID";
                success = XMLTools.GetXMLInt32Value(node, fullNodePath, out int32Value);
                if (success)
                {
                    _dataSource_CenterPointFeatureID = int32Value;
                }
            }

            // CenterPoint_MeasID_X
            if (success)
            {
                fullNodePath = searchNode + "CenterPoint_MeasID_X";
                success = XMLTools.GetXMLInt32Value(node, fullNodePath, out int32Value);
                if (success)
                {
                    _dataSource_CenterPointXMeasID = int32Value;
                }
            }

            // CenterPoint_MeasID_Y
            if (success)
            {
                fullNodePath = searchNode + "CenterPoint_MeasID_Y";
                success = XMLTools.GetXMLInt32Value(node, fullNodePath, out int32Value);
                if (success)
                {
                    _dataSource_CenterPointYMeasID = int32Value;
                }
            }

            // CenterPoint_MeasID_Z
            if (success)
            {
                fullNodePath = searchNode + "CenterPoint_MeasID_Z";
                success = XMLTools.GetXMLInt32Value(node, fullNodePath, out int32Value);
                if (success)
                {
                    _dataSource_CenterPointZMeasID = int32Value;
                }
            }

            // Radius_MeasID
            if (success)
            {
                fullNodePath = searchNode + "Radius_MeasID";
                success = XMLTools.GetXMLInt32Value(node, fullNodePath, out int32Value);
                if (success)
                {
                    _dataSource_RadiusMeasID = int32Value;
                }
            }

            // Normal_MeasID_X
            if (success)
            {
                fullNodePath = searchNode + "Normal_MeasID_X";
                success = XMLTools.GetXMLInt32Value(node, fullNodePath, out int32Value);
                if (success)
                {
                    _dataSource_NormalDirectionXMeasID = int32Value;
                }
            }

            // Normal_MeasID_Y
            if (success)
            {
                fullNodePath = searchNode + "Normal_MeasID_Y";
                success = XMLTools.GetXMLInt32Value(node, fullNodePath, out int32Value);
                if (success)
                {
                    _dataSource_NormalDirectionYMeasID = int32Value;
                }
            }

            // Normal_MeasID_Z
            if (success)
            {
                fullNodePath = searchNode + "Normal_MeasID_Z";
                success = XMLTools.GetXMLInt32Value(node, fullNodePath, out int32Value);
                if (success)
                {
                    _dataSource_NormalDirectionZMeasID = int32Value;
                }
            }

            // Size
            if (success)
            {
                fullNodePath = searchNode + "Size";
                success = XMLTools.GetXMLDoubleValue(node, fullNodePath, out dblValue);
                if (success)
                {
                    // Size and transparency are written to the fields directly, so the 0.1 minimum
                    // and the 0 to 1 clamp of the properties do not apply to values read here.
                    _size = dblValue;
                }
            }

            // Transparency
            if (success)
            {
                fullNodePath = searchNode + "Transparency";
                success = XMLTools.GetXMLDoubleValue(node, fullNodePath, out dblValue);
                if (success)
                {
                    _transparency = dblValue;
                }
            }

            // Color_Red
            if (success)
            {
                fullNodePath = searchNode + "Color_Red";
                success = XMLTools.GetXMLInt32Value(node, fullNodePath, out int32Value);
                // A color value outside 0 to 255, such as 300 or -1, is treated like a failed read
                // and ends the whole load, since a byte cannot hold it.
                if (success && int32Value > -1 && int32Value < 256)
                {
                    red = (byte)int32Value;
                }
                else
                {
                    success = false;
                }
            }

            // Color_Green
            if (success)
            {
                fullNodePath = searchNode + "Color_Green";
                success = XMLTools.GetXMLInt32Value(node, fullNodePath, out int32Value);
                if (success && int32Value > -1 && int32Value < 256)
                {
                    grn = (byte)int32Value;
                }
                else
                {
                    success = false;
                }
            }

            // Color_Blue
            if (success)
            {
                fullNodePath = searchNode + "Color_Blue";
                success = XMLTools.GetXMLInt32Value(node, fullNodePath, out int32Value);
                if (success && int32Value > -1 && int32Value < 256)
                {
                    blu = (byte)int32Value;
                }
                else
                {
                    success = false;
                }
            }

            if (success)
            {
                // The three-argument FromArgb gives an opaque color with alpha 255, whatever alpha
                // was in effect before the read.
                MyColor = Color.FromArgb(red, grn, blu);
            }

            if (!success)
            {
                // On failure Clear restores the default IDs, size, color and transparency.
                // Definition is not reset by Clear, so a definition read before the failing
                // element stays in effect.
                Clear();
            }
            return success;
        }
    }
}
