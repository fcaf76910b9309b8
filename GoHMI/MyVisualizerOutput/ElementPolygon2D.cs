/*
 * Models a 2D polygon display element as an ordered list of ElementPoint2D vertices, together with
 * a size and an RGB color. Each vertex takes its position either from a point feature ID or from a
 * pair of X and Z measurement IDs. The polygon's Definition decides which vertex kinds IsValid
 * accepts, and IsValid in turn gates what GetMeasIDList and GetPointFeatureIDList hand out. Points
 * enter through the bulk setters, the attach, insert and set methods, the copy methods or ReadXML,
 * and the copy and getter paths build new point objects rather than sharing references. WriteXML
 * and ReadXML mirror each other, nesting each vertex under a numbered Point_N element, and both
 * wipe partial results when a step fails.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Drawing;

namespace GoHMI.MyVisualizerOutput
{
    /// <summary>
    /// The backing fields _type, _definition, _size and _myColor are not declared here, so they
    /// come from ElementBase; this class adds only the vertex list.
    /// </summary>
    public class ElementPolygon2D : ElementBase
    {
        /// <summary>
        /// Ordered vertices of the polygon; list order is the order written to and read from XML.
        /// Copy and getter methods create fresh ElementPoint2D objects, so entries here are not
        /// handed out directly.
        /// </summary>
        private List<ElementPoint2D> _pointList;

        public override Types.ElementType Type
        {
            // Set once in the constructor to elem_Polygon2D; AssignFromBase compares against this
            // value before casting.
            get { return _type; }
        }

        public override Types.ElementDefinitionMethod Definition
        {
            get { return _definition; }
            // Any value other than the three polygon methods is dropped silently and the previous
            // Definition stays, so callers cannot detect a rejected assignment from the setter
            // itself.
            set
            {   // The only allowed values for a Polygon are edm_Polygon_AllPointsFeat, edm_Polygon_AllPointsMeas, and edm_Polygon_Mixed
                // Note that POINT elements are typically edm_Point_Meas or edm_Point_Feat
                //      while POLYGON elements use the edm_Polygon enums that do not exist for POINT elements
                if (value == Types.ElementDefinitionMethod.edm_Polygon_AllPointsFeat || value == Types.ElementDefinitionMethod.edm_Polygon_AllPointsMeas || value == Types.ElementDefinitionMethod.edm_Polygon_Mixed)
                {
                    _definition = value;
                }
            }
        }

        public override double Transparency { get; set; }

        public override double Size
        {
            get { return _size; }
            // Clamps to a minimum of 0.1 with no upper bound; for example, setting 0.05 stores
            // 0.1, while setting 2.0 stores 2.0.
            set
            {
                if (value < 0.1)
                {
                    _size = 0.1;
                }
                else
                {
                    _size = value;
                }
            }
        }

        public override Color MyColor
        {
            get { return _myColor; }
            set { _myColor = value; }
        }

        public int PointCount
        {
            // Guards against a null list so callers and the index checks below can use this
            // without their own null test; a null list counts as zero points.
            get
            {
                if (_pointList == null)
                {
                    return 0;
                }
                else
                {
                    return _pointList.Count;
                }
            }
        }

        /* CONSTRUCTORS / DESTRUCTORS ********************************************************* */
        public ElementPolygon2D()
        {
            // The Definition setter runs next, and AllPointsFeat is one of its accepted values, so
            // a new polygon always starts with a definition that IsValid recognises.
            _type = Types.ElementType.elem_Polygon2D;
            Definition = Types.ElementDefinitionMethod.edm_Polygon_AllPointsFeat;
            // The list is created before Clear runs; Clear only empties an existing list and never
            // creates one.
            _pointList = new List<ElementPoint2D>();
            Clear();
        }

        ~ElementPolygon2D()
        {
            // Finalizer: drops every point reference, empties and releases the list, then resets
            // size and color to the same defaults that Clear uses.
            if (_pointList != null)
            {
                for (int i = 0; i < _pointList.Count; i++)
                {
                    _pointList[i] = null;
                }
                _pointList.Clear();
                _pointList = null;
            }

            _size = 0.5;
            _myColor = Color.Yellow;
        }

        /* PUBLIC METHODS ********************************************************************* */

        public void Clear()
        {
            // Empties the vertex list and resets size to 0.5 and color to yellow, but leaves
            // Definition and Type untouched, so a cleared polygon keeps its vertex-kind rule.
            if (_pointList != null)
            {
                for (int i = 0; i < _pointList.Count; i++)
                {
                    _pointList[i] = null;
                }
                _pointList.Clear();
            }

            _size = 0.5;
            _myColor = Color.Yellow;
        }

        /// <summary>
        /// Returns false and changes nothing when the source is not a polygon, which also makes the
        /// cast below safe. A null source throws, because its Type is read first.
        /// </summary>
        public override bool AssignFromBase(ElementBase source)
        {
            if (source.Type != Types.ElementType.elem_Polygon2D) { return false; }
            ElementPolygon2D sourcePolygon = (ElementPolygon2D)source;

            // Goes through the Definition setter; the source's value was itself accepted by that
            // setter, so it is always one of the three polygon methods.
            Definition = sourcePolygon.Definition;

            if (_pointList == null)
            {
                _pointList = new List<ElementPoint2D>();
            }
            else
            {
                for (int i = 0; i < _pointList.Count; i++)
                {
                    _pointList[i] = null;
                }
                _pointList.Clear();
            }

            // Deep copy: each source vertex is copied into a new ElementPoint2D, so later edits to
            // either polygon do not reach the other.
            if (sourcePolygon._pointList != null)
            {
                for (int i = 0; i < sourcePolygon._pointList.Count; i++)
                {
                    ElementPoint2D tmpPoint = new ElementPoint2D();
                    tmpPoint.AssignFrom(sourcePolygon._pointList[i]);

                    _pointList.Add(tmpPoint);
                }
            }

            _size = sourcePolygon._size;
            _myColor = sourcePolygon._myColor;

            return true;
        }

        /// <summary>
        /// Same deep copy as AssignFromBase but without a type check and without a result; the
        /// source must be non-null.
        /// </summary>
        public void AssignFrom(ElementPolygon2D source)
        {
            Definition = source.Definition;

            if (_pointList == null)
            {
                _pointList = new List<ElementPoint2D>();
            }
            else
            {
                for (int i = 0; i < _pointList.Count; i++)
                {
                    _pointList[i] = null;
                }
                _pointList.Clear();
            }

            if (source._pointList != null)
            {
                for (int i = 0; i < source._pointList.Count; i++)
                {
                    ElementPoint2D tmpPoint = new ElementPoint2D();
                    tmpPoint.AssignFrom(source._pointList[i]);

                    _pointList.Add(tmpPoint);
                }
            }

            _size = source._size;
            _myColor = source._myColor;
        }

        public bool Set_PointFeatureIDs(List<int> featureIDs)
        {
            // Definition and list are replaced before the argument check, so a null list leaves
            // the polygon empty with AllPointsFeat and returns false. The old vertex objects are
            // simply dropped, not nulled out one by one as in Clear.
            _definition = Types.ElementDefinitionMethod.edm_Polygon_AllPointsFeat;
            _pointList = new List<ElementPoint2D>();

            if (featureIDs == null) { return false; }
            for (int i = 0; i < featureIDs.Count; i++)
            {
                ElementPoint2D tmpPoint = new ElementPoint2D();
                tmpPoint.Set_FeatureID(featureIDs[i]);
                _pointList.Add(tmpPoint);
            }

            // The points stay stored even when validation fails; for example, feature IDs [4, 7]
            // leave two vertices in place and return false, because IsValid needs at least three.
            return IsValid();
        }

        /// <summary>
        /// Pairs xMeasIDs[i] with zMeasIDs[i] into one vertex. A null list or unequal lengths
        /// return false and leave the polygon empty with AllPointsMeas.
        /// </summary>
        public bool Set_PointMeasIDs(List<int> xMeasIDs, List<int> zMeasIDs)
        {
            _definition = Types.ElementDefinitionMethod.edm_Polygon_AllPointsMeas;
            _pointList = new List<ElementPoint2D>();

            if (xMeasIDs == null || zMeasIDs == null) { return false; }
            if (xMeasIDs.Count != zMeasIDs.Count) { return false; }
            for (int i = 0; i < xMeasIDs.Count; i++)
            {
                ElementPoint2D tmpPoint = new ElementPoint2D();
                tmpPoint.Set_MeasIDs(xMeasIDs[i], zMeasIDs[i]);
                _pointList.Add(tmpPoint);
            }

            return IsValid();
        }

        public bool IsValid()
        {
            // A polygon needs at least three vertices, whatever its definition.
            if(PointCount < 3) { return false; }

            // AllPointsFeat and AllPointsMeas require every vertex to carry the matching point
            // definition and be valid itself; Mixed only requires each vertex to be valid. Any
            // other definition fails.
            switch(Definition)
            {
                case Types.ElementDefinitionMethod.edm_Polygon_AllPointsFeat:
                    for(int i = 0; i < PointCount; i++)
                    {
                        if(_pointList[i].Definition != Types.ElementDefinitionMethod.edm_Point_Feat) { return false; }
                        if (!_pointList[i].IsValid()) { return false; }
                    }
                    return true;
                case Types.ElementDefinitionMethod.edm_Polygon_AllPointsMeas:
                    for (int i = 0; i < PointCount; i++)
                    {
                        if (_pointList[i].Definition != Types.ElementDefinitionMethod.edm_Point_Meas) { return false; }
                        if (!_pointList[i].IsValid()) { return false; }
                    }
                    return true;
                case Types.ElementDefinitionMethod.edm_Polygon_Mixed:
                    for (int i = 0; i < PointCount; i++)
                    {
                        if (!_pointList[i].IsValid()) { return false; }
                    }
                    return true;
                default: return false;
            }
        }

        /// <summary>
        /// The ref list is reused and cleared, or created when null, so callers always get a
        /// non-null list holding only this polygon's IDs.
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

            // An invalid polygon yields an empty list rather than a partial one.
            if (!IsValid()) { return; }

            // IDs are interleaved X then Z per vertex. For example, vertices (10, 11), (12, 13)
            // and (14, 15) give [10, 11, 12, 13, 14, 15]. AllPointsFeat adds nothing, and Mixed
            // adds pairs only for measurement vertices.
            switch(Definition)
            {
                case Types.ElementDefinitionMethod.edm_Polygon_AllPointsMeas:
                    for (int i = 0; i < PointCount; i++)
                    {
                        MeasIDs.Add(_pointList[i].DataSource_XMeasID);
                        MeasIDs.Add(_pointList[i].DataSource_ZMeasID);
                    }
                    break;
                case Types.ElementDefinitionMethod.edm_Polygon_Mixed:
                    for (int i = 0; i < PointCount; i++)
                    {
                        if (_pointList[i].Definition == Types.ElementDefinitionMethod.edm_Point_Meas)
                        {
                            MeasIDs.Add(_pointList[i].DataSource_XMeasID);
                            MeasIDs.Add(_pointList[i].DataSource_ZMeasID);
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Same list handling as GetMeasIDList: the list is reused or created, always cleared, and
        /// stays empty for an invalid polygon.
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

            if (!IsValid()) { return; }

            // One feature ID per vertex, in list order; under Mixed, only vertices defined as
            // edm_Point_Feat contribute, and AllPointsMeas adds nothing.
            switch (Definition)
            {
                case Types.ElementDefinitionMethod.edm_Polygon_AllPointsFeat:
                    for (int i = 0; i < PointCount; i++)
                    {
                        FeatIDs.Add(_pointList[i].DataSource_PointFeatureID);
                    }
                    break;
                case Types.ElementDefinitionMethod.edm_Polygon_Mixed:
                    for (int i = 0; i < PointCount; i++)
                    {
                        if (_pointList[i].Definition == Types.ElementDefinitionMethod.edm_Point_Feat)
                        {
                            FeatIDs.Add(_pointList[i].DataSource_PointFeatureID);
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Like the other ID getters, this still clears or creates the list, so a caller's previous
        /// contents never leak through.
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
            // Not Used by POLYGON objects
            return;
        }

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
            // Not Used by POLYGON objects
            return;
        }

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
            // Not Used by POLYGON objects
            return;
        }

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
            // Not Used by POLYGON objects
            return;
        }

        /// <summary>
        /// Clears or creates the list and adds nothing, matching the other unused getters.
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
            // Not Used by POLYGON objects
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
            // Not Used by POLYGON objects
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
            // Not Used by POLYGON objects
            return;
        }

        /// <summary>
        /// The point's definition is left to ElementPoint2D's own defaults.
        /// </summary>
        public void AttachPoint_FeatureID(int featureID)
        {
            ElementPoint2D newPoint = new ElementPoint2D();
            newPoint.DataSource_PointFeatureID = featureID;
            // Appends at the end with no count limit or validation; whether the result is usable
            // is decided later by IsValid.
            _pointList.Add(newPoint);
            return;
        }

        public void AttachPoint_3MeasID(int xMeasID, int zMeasID)
        {
            ElementPoint2D newPoint = new ElementPoint2D();
            newPoint.DataSource_XMeasID = xMeasID;
            newPoint.DataSource_ZMeasID = zMeasID;
            // Only the X and Z measurement IDs are set before appending; no feature ID is assigned
            // here.
            _pointList.Add(newPoint);
            return;
        }

        public bool InsertPoint_FeatureID(int index, int featureID)
        {
            // Allows index == PointCount, which appends; for example, with 3 points, index 3
            // inserts as the fourth vertex, while index 4 returns false.
            if(index < 0 || index > PointCount) { return false; }
            ElementPoint2D newPoint = new ElementPoint2D();
            newPoint.DataSource_PointFeatureID = featureID;
            _pointList.Insert(index, newPoint);
            return true;
        }

        public bool InsertPoint_3MeasID(int index, int xMeasID, int zMeasID)
        {
            // Same bounds rule as InsertPoint_FeatureID: 0 through PointCount inclusive.
            if (index < 0 || index > PointCount) { return false; }
            ElementPoint2D newPoint = new ElementPoint2D();
            newPoint.DataSource_XMeasID = xMeasID;
            newPoint.DataSource_ZMeasID = zMeasID;
            _pointList.Insert(index, newPoint);
            return true;
        }

        public bool RemoveAtPoint(int index)
        {
            // Unlike insertion, the index must name an existing vertex. Later vertices shift down
            // by one, so their Point_N numbers in the next XML write shift as well.
            if (index < 0 || index >= PointCount) { return false; }
            _pointList[index] = null;
            _pointList.RemoveAt(index);
            return true;
        }

        /// <summary>
        /// Same emptying as Clear, but size, color and Definition are left as they are.
        /// </summary>
        public void RemoveAllPoints()
        {
            if (_pointList != null)
            {
                for (int i = 0; i < _pointList.Count; i++)
                {
                    _pointList[i] = null;
                }
                _pointList.Clear();
            }
        }

        public ElementPoint2D GetPoint(int index)
        {
            // Returns a new copy, so changes to it do not affect the polygon until they are passed
            // back through SetPoint_Point. An out-of-range index gives null.
            if (index < 0 || index >= PointCount) { return null; }
            ElementPoint2D retVal = new ElementPoint2D();
            retVal.AssignFrom(_pointList[index]);
            return retVal;
        }

        public bool SetPoint_Point(int index, ElementPoint2D point)
        {
            if (index < 0 || index >= PointCount || point == null) { return false; }
            // Copies into the vertex object already in the list instead of storing the caller's
            // object, so the caller keeps no reference into this polygon.
            _pointList[index].AssignFrom(point);
            return true;
        }

        public bool SetPoint_FeatureID(int index, int featureID)
        {
            if (index < 0 || index >= PointCount) { return false; }
            // Only the data source ID changes; whether the vertex still fits the polygon's
            // Definition is checked only by IsValid.
            _pointList[index].DataSource_PointFeatureID = featureID;
            return true;
        }

        public bool SetPoint_XMeasID(int index, int xMeasID)
        {
            if (index < 0 || index >= PointCount) { return false; }
            _pointList[index].DataSource_XMeasID = xMeasID;
            return true;
        }

        public bool SetPoint_ZMeasID(int index, int zMeasID)
        {
            // As with the other single-field setters, the index must name an existing vertex, and
            // the other ID is left unchanged.
            if (index < 0 || index >= PointCount) { return false; }
            _pointList[index].DataSource_ZMeasID = zMeasID;
            return true;
        }

        public bool SetPoint_2MeasID(int index, int xMeasID, int zMeasID)
        {
            if (index < 0 || index >= PointCount) { return false; }
            _pointList[index].DataSource_XMeasID = xMeasID;
            _pointList[index].DataSource_ZMeasID = zMeasID;
            return true;
        }

        // ---- XML Read / Write ----
        public override string GetNodeName()
        {
            // Both WriteXML and ReadXML refuse any node whose name differs from this value.
            return "Polygon2D";
        }

        public override bool WriteXML(ref XmlNode node)
        {
            // The target must already be a Polygon2D node; its existing children are removed so
            // that the output replaces the old content rather than adding to it.
            if (node == null) { return false; }
            bool retVal = true;

            // Verify target node is correct
            if (node.Name != GetNodeName())
            {
                return false;
            }

            // Clear anything already in the node
            if (node.HasChildNodes)
            {
                node.RemoveAll();
            }

            // New elements must be created by the owning document. A node with no owner is
            // accepted only when it is itself the XmlDocument.
            XmlDocument tmpDoc = node.OwnerDocument;
            if (tmpDoc == null)
            {
                if (node.NodeType == XmlNodeType.Document)
                {
                    tmpDoc = (XmlDocument)node;
                }
                else
                {
                    return false;
                }
            }

            XmlElement tmpEle = null;
            XmlText tmpText = null;

            // InvalidOperationException and ArgumentException raised while building nodes are
            // turned into a false result, which triggers the cleanup below.
            try
            {
                // Write the Definition Type
                tmpEle = tmpDoc.CreateElement(string.Empty, "Definition", string.Empty);
                // Written as the enum name; ReadXML matches this exact text against the three
                // polygon definitions.
                tmpText = tmpDoc.CreateTextNode(Definition.ToString());
                tmpEle.AppendChild(tmpText);
                node.AppendChild(tmpEle);

                // Write the Point Count
                tmpEle = tmpDoc.CreateElement(string.Empty, "PointCount", string.Empty);
                // ReadXML loops on this count to look for Point_1 through Point_N, so it must
                // match the number of Point_ elements written below.
                tmpText = tmpDoc.CreateTextNode(PointCount.ToString());
                tmpEle.AppendChild(tmpText);
                node.AppendChild(tmpEle);

                // Write each Polygon Point
                for (int i = 0; i < PointCount; i++)
                {
                    // First write the counter
                    tmpEle = tmpDoc.CreateElement(string.Empty, "Point_" + (i + 1).ToString(), string.Empty);
                    tmpText = tmpDoc.CreateTextNode(PointCount.ToString());
                    tmpEle.AppendChild(tmpText);
                    node.AppendChild(tmpEle);

                    // Then append the Polygon Point sub-node
                    XmlNode pointNode = null;
                    // Looks up the Point_N element just appended, by a relative path, to get the
                    // parent for the vertex's own element. An XPath error counts as a failure.
                    if (retVal)
                    {
                        string sPath = "Point_" + (i + 1).ToString();
                        try
                        {
                            retVal = XMLTools.GetSubNode(node, sPath, out pointNode);
                        }
                        catch (System.Xml.XPath.XPathException xE)
                        {
                            string tmp = xE.Message;
                            retVal = false;
                        }
                    }

                    if (retVal)
                    {
                        // The child element takes the vertex's own node name, which the vertex's
                        // WriteXML checks against when it fills that element.
                        tmpEle = tmpDoc.CreateElement(string.Empty, _pointList[i].GetNodeName(), string.Empty);
                        tmpText = tmpDoc.CreateTextNode(PointCount.ToString());
                        tmpEle.AppendChild(tmpText);
                        pointNode.AppendChild(tmpEle);
                    }

                    // Then write the Polygon Point element itself
                    XmlNode pointEleNode = null;
                    // The relative path Point_N/<point node name> finds the child element just
                    // created.
                    if (retVal)
                    {
                        string sPath = "Point_" + (i + 1).ToString() + "/" + _pointList[i].GetNodeName();
                        try
                        {
                            retVal = XMLTools.GetSubNode(node, sPath, out pointEleNode);
                            pointEleNode = node.SelectSingleNode(sPath);
                        }
                        catch (System.Xml.XPath.XPathException xE)
                        {
                            string tmp = xE.Message;
                            retVal = false;
                        }
                    }

                    // The && operator skips the vertex write once a lookup has failed, so WriteXML
                    // is never called with an unresolved node. The first failure ends the loop.
                    retVal = retVal && (_pointList[i].WriteXML(ref pointEleNode));
                    if (!retVal)
                    {
                        break;
                    }
                }

                // Write the Data Size (line or vector width)
                tmpEle = tmpDoc.CreateElement(string.Empty, "Size", string.Empty);
                // Fixed to three decimals; for example, a size of 0.5 is written as "0.500".
                tmpText = tmpDoc.CreateTextNode(_size.ToString("F3"));
                tmpEle.AppendChild(tmpText);
                node.AppendChild(tmpEle);

                // Write the Display Color
                tmpEle = tmpDoc.CreateElement(string.Empty, "Color_Red", string.Empty);
                // Each channel is written as a whole number from 0 to 255; alpha is not stored.
                tmpText = tmpDoc.CreateTextNode(_myColor.R.ToString());
                tmpEle.AppendChild(tmpText);
                node.AppendChild(tmpEle);

                tmpEle = tmpDoc.CreateElement(string.Empty, "Color_Green", string.Empty);
                tmpText = tmpDoc.CreateTextNode(_myColor.G.ToString());
                tmpEle.AppendChild(tmpText);
                node.AppendChild(tmpEle);

                tmpEle = tmpDoc.CreateElement(string.Empty, "Color_Blue", string.Empty);
                tmpText = tmpDoc.CreateTextNode(_myColor.B.ToString());
                tmpEle.AppendChild(tmpText);
                node.AppendChild(tmpEle);
            }
            catch (System.InvalidOperationException ioE)
            {
                string tmp = ioE.Message;
                retVal = false;
            }
            catch (System.ArgumentException argE)
            {
                string tmp = argE.Message;
                retVal = false;
            }

            // If the write operation fails, delete anything written so far
            if (!retVal)
            {
                // On any failure the node is left with no children rather than with a partial
                // polygon.
                node.RemoveAll();
            }
            return retVal;
        }

        public override bool ReadXML(XmlNode node)
        {
            // Like WriteXML, this accepts only a Polygon2D node, and a node without an owner
            // document only when it is the document itself.
            if (node == null) { return false; }
            bool retVal = true;

            // Verify source node is correct
            if (node.Name != GetNodeName())
            {
                return false;
            }

            if (node.OwnerDocument == null)
            {
                if (node.NodeType == XmlNodeType.Document)
                {
                    XmlDocument tmpDoc = (XmlDocument)node;
                }
                else
                {
                    return false;
                }
            }

            // Clear storage to prepare for new values
            Clear();

            // declare local variables used to extract XML node data
            string subPath = "";
            // subPath is empty, so every lookup is a child path relative to the given node.
            string sPath = "";
            string sValue = "";
            int iValue = -1;
            double dValue = 0.0;

            // Read the Definition Type
            sPath = subPath + "Definition";
            // The text must exactly match one of the three polygon enum names; any other value,
            // including a point definition, fails the whole read.
            retVal = XMLTools.GetXMLStringValue(node, sPath, out sValue);
            if (retVal)
            {
                if (sValue == Types.ElementDefinitionMethod.edm_Polygon_AllPointsFeat.ToString())
                {
                    Definition = Types.ElementDefinitionMethod.edm_Polygon_AllPointsFeat;
                }
                else if (sValue == Types.ElementDefinitionMethod.edm_Polygon_AllPointsMeas.ToString())
                {
                    Definition = Types.ElementDefinitionMethod.edm_Polygon_AllPointsMeas;
                }
                else if (sValue == Types.ElementDefinitionMethod.edm_Polygon_Mixed.ToString())
                {
                    Definition = Types.ElementDefinitionMethod.edm_Polygon_Mixed;
                }
                else
                { // Definition value does not match any of the expected values
                    retVal = false;
                }
            }

            // Read the Point Count
            int ptCount = 0;
            if (retVal)
            {
                sPath = subPath + "PointCount";
                // A zero or negative count makes the vertex loop below run no times.
                retVal = XMLTools.GetXMLInt32Value(node, sPath, out iValue);
                if (retVal)
                {
                    ptCount = iValue;
                }
            }

            // Read each Polygon Point
            if (retVal)
            {
                XmlNode tmpNode = null;
                for(int i = 0; i < ptCount; i++)
                {
                    // First find the node for the root of the Polygon Point
                    tmpNode = null;
                    // Point_ numbering is 1-based, matching WriteXML; for example, index 0 reads
                    // Point_1.
                    string subNodePath = "Point_" + (i + 1).ToString();
                    try
                    {
                        retVal = XMLTools.GetSubNode(node, subNodePath, out tmpNode);
                    }
                    catch (System.Xml.XPath.XPathException xE)
                    {
                        string tmp = xE.Message;
                        retVal = false;
                    }
                    if (!retVal) { break; }

                    ElementPoint2D newPoint = new ElementPoint2D();
                    // The new vertex is appended before its XML is read, so a failure leaves a
                    // partly read vertex in the list until the Clear at the end removes it.
                    _pointList.Add(newPoint);

                    // Then read in the Polygon Point
                    subNodePath = "Point_" + (i + 1).ToString() + "/" + _pointList[i].GetNodeName();
                    try
                    {
                        retVal = XMLTools.GetSubNode(node, subNodePath, out tmpNode);
                    }
                    catch (System.Xml.XPath.XPathException xE)
                    {
                        string tmp = xE.Message;
                        retVal = false;
                    }
                    if (!retVal) { break; }

                    retVal = _pointList[_pointList.Count - 1].ReadXML(tmpNode);
                    if (!retVal) { break; }

                }   // end for-loop
            }

            // Read Data Size (line or vector width)
            if(retVal)
            {
                sPath = subPath + "Size";
                // Stored straight into the field, so a value below 0.1 is kept as read instead of
                // being raised to 0.1 by the Size setter.
                retVal = XMLTools.GetXMLDoubleValue(node, sPath, out dValue);
                if (retVal)
                {
                    _size = dValue;
                }
            }

            // Read Display Color
            byte cRed = 0;
            byte cGreen = 0;
            byte cBlue = 0;

            if (retVal)
            {
                sPath = subPath + "Color_Red";
                retVal = XMLTools.GetXMLInt32Value(node, sPath, out iValue);
                // Each channel must lie in 0 through 255 inclusive; for example, 300 or -1 fails
                // the read instead of being truncated to a byte.
                if (retVal && (iValue > -1 && iValue < 256))
                {
                    cRed = (byte)iValue;
                }
                else
                {
                    retVal = false;
                }
            }

            if (retVal)
            {
                sPath = subPath + "Color_Green";
                retVal = XMLTools.GetXMLInt32Value(node, sPath, out iValue);
                if (retVal && (iValue > -1 && iValue < 256))
                {
                    cGreen = (byte)iValue;
                }
                else
                {
                    retVal = false;
                }
            }

            if (retVal)
            {
                sPath = subPath + "Color_Blue";
                retVal = XMLTools.GetXMLInt32Value(node, sPath, out iValue);
                if (retVal && (iValue > -1 && iValue < 256))
                {
                    cBlue = (byte)iValue;
                }
                else
                {
                    retVal = false;
                }
            }

            if (retVal)
            {
                // Color.FromArgb with three components gives a fully opaque color, matching the
                // alpha-free values that WriteXML stores.
                this.MyColor = Color.FromArgb(cRed, cGreen, cBlue);
            }

            // Clear anything read so far if a read operation fails
            if (!retVal)
            {
                // Any failed step resets vertices, size and color. Definition keeps whatever value
                // was read before the failure.
                Clear();
            }
            return retVal;
        }
    }
}
