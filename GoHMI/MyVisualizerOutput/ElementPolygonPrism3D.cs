/*
 * Models a 3D prism element. Its base polygon is a list of ElementPoint3D vertices, each sourced
 * from a point feature ID or from X, Y and Z measurement IDs, plus a separate measurement ID for
 * the height, a size and a color. Callers fill it through the Set_ methods or through the attach,
 * insert and per-point set methods. IsValid then checks that there are at least three points and a
 * non-negative height ID, and that every point fits the definition mode. The Get*List methods
 * report which measurement and feature IDs the element depends on, and only return data once
 * IsValid passes. WriteXML and ReadXML round-trip the same fields under a node named
 * PolygonPrism3D, with each point nested as Point_N/<point node name>, and each empties the node
 * or resets the element when any step fails.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using System.Xml.XPath;

//
//      ElementPolygonPrism3D  )          A height plus multiple points defined by feature points or XYZ measurements
//      
namespace GoHMI
{
    namespace MyVisualizerOutput
    {

        #region ElementPolygonPrism3D*******************************************************

        /// <summary>
        /// Keeps its vertices in _pointList, whose index order is the order serialized as Point_1,
        /// Point_2 and so on.
        /// </summary>
        public class ElementPolygonPrism3D : ElementBase
        {

            #region Data Members

            List<ElementPoint3D> _pointList;        // feature IDs or x-y-z measurement triples

            /// <summary>
            /// Measurement ID that supplies the prism height. Clear sets it to -1 and IsValid
            /// rejects any negative value, so a newly built element stays invalid until this is
            /// set.
            /// </summary>
            int _dataSource_HeightMeasID;

            #endregion

            #region Properties

            /// <summary>
            /// Returns the elem_PolygonPrism3D value stored by the constructor; AssignFromBase
            /// compares a source against it before copying.
            /// </summary>
            public override Types.ElementType Type { get { return _type; } }                                // ReadOnly

            public override Types.ElementDefinitionMethod Definition
            {
                // Any value other than the three polygon-prism methods is ignored without error
                // and the previous definition stays in place. For example, assigning a point
                // definition to a new element leaves edm_PolygonPrism_AllPointsFeat unchanged.
                set                     // these are the only types this element can have
                {
                    if (value == Types.ElementDefinitionMethod.edm_PolygonPrism_AllPointsFeat
                     || value == Types.ElementDefinitionMethod.edm_PolygonPrism_AllPointsMeas
                     || value == Types.ElementDefinitionMethod.edm_PolygonPrism_Mixed)
                        _definition = value;
                }
                get { return _definition; }
            }

            public override double Transparency { get; set; }

            public override double Size                                                             // used for "thickness of prism".
            {
                // Values below 0.1 are raised to 0.1, so 0.05 or a negative value stores 0.1 while
                // 0.25 stores 0.25. Clear, AssignFrom and ReadXML write _size directly and bypass
                // this floor.
                set { if (value < 0.1) _size = .1; else _size = value; }
                get { return _size; }
            }

            public override Color MyColor { set { _myColor = value; } get { return _myColor; } }

            /// <summary>
            /// Not range-checked here; a negative ID is stored but makes IsValid return false.
            /// </summary>
            public int DataSource_HeightMeasID { set { _dataSource_HeightMeasID = value; } get { return _dataSource_HeightMeasID; } }

            /// <summary>
            /// Reports 0 when the list is null. The get, set and remove methods compare indexes
            /// against this count, so in that state they reject every index.
            /// </summary>
            public int PointCount { get { if (_pointList == null) return 0; return _pointList.Count; } }
            
            #endregion

            #region Constructor and Destructor

            /// <summary>
            /// Starts in all-feature-points mode with an empty list. Clear then sets the height ID
            /// to -1, the size to 0.5 and the color to yellow, so the new element fails IsValid
            /// until at least three points and a height ID are supplied.
            /// </summary>
            public ElementPolygonPrism3D()
            {
                _type = Types.ElementType.elem_PolygonPrism3D;
                Definition = Types.ElementDefinitionMethod.edm_PolygonPrism_AllPointsFeat;

                _pointList = new List<ElementPoint3D>();

                Clear();
            }

            /// <summary>
            /// Drops each point reference and sets the list to null, after which PointCount reports
            /// 0.
            /// </summary>
            ~ElementPolygonPrism3D()
            {
                if (_pointList != null)
                {
                    for (int i = 0; i < _pointList.Count; i++)
                        _pointList[i] = null;
                    _pointList.Clear();
                    _pointList = null;
                }
            }
            #endregion

            #region Assignment to/from other objects

            /// <summary>
            /// Empties the points and resets the height ID, size and color, but leaves Definition
            /// and Transparency as they are. ReadXML calls it both before parsing and after a
            /// failed parse.
            /// </summary>
            public void Clear()
            {
                if (_pointList != null)
                {
                    for (int i = 0; i < _pointList.Count; i++)
                        _pointList[i] = null;
                    _pointList.Clear();
                }

                _dataSource_HeightMeasID = -1;

                // Assigned directly, so the Size property's 0.1 floor plays no part here.
                _size = 0.5;

                _myColor = System.Drawing.Color.Yellow;
            }

            /// <summary>
            /// Returns false without changing anything when source reports a different element
            /// type. Otherwise it copies the definition, points, height ID, size and color, and
            /// returns true.
            /// </summary>
            public override bool AssignFromBase(ElementBase source)
            {
                if (source.Type != Types.ElementType.elem_PolygonPrism3D) return false;

                // The Type check above is what makes this cast expected to succeed.
                ElementPolygonPrism3D mySource = (ElementPolygonPrism3D)source;        // cast to local

                this.Definition = mySource.Definition;

                // The list is recreated if it was null and emptied otherwise, so the copied points
                // replace the existing ones rather than being appended to them.
                if (_pointList == null) _pointList = new List<ElementPoint3D>();
                else
                {
                    for (int i = 0; i < _pointList.Count; i++)
                        _pointList[i] = null;
                    _pointList.Clear();
                }
                if(mySource._pointList != null)
                {
                    // Each source point is copied into a fresh ElementPoint3D, so the two elements
                    // never hold the same point instance and per-point setters on one do not reach
                    // the other.
                    for(int i=0;i<mySource._pointList.Count;i++)
                    {
                        ElementPoint3D pointCopy = new ElementPoint3D();
                        pointCopy.AssignFrom(mySource._pointList[i]);
                        _pointList.Add(pointCopy);
                    }
                }

                _dataSource_HeightMeasID = mySource._dataSource_HeightMeasID;

                _size = mySource._size;

                _myColor = mySource._myColor;

                return true;
            }

            /// <summary>
            /// Performs the same copy as AssignFromBase but is typed to this class, so there is no
            /// type check and no result.
            /// </summary>
            public void AssignFrom(ElementPolygonPrism3D source)
            {
                this.Definition = source.Definition;

                if (_pointList == null) _pointList = new List<ElementPoint3D>();
                else
                {
                    for (int i = 0; i < _pointList.Count; i++)
                        _pointList[i] = null;
                    _pointList.Clear();
                }
                if (source._pointList != null)
                {
                    for (int i = 0; i < source._pointList.Count; i++)
                    {
                        ElementPoint3D pointCopy = new ElementPoint3D();
                        pointCopy.AssignFrom(source._pointList[i]);
                        _pointList.Add(pointCopy);
                    }
                }

                _dataSource_HeightMeasID = source._dataSource_HeightMeasID;

                _size = source._size;

                _myColor = source._myColor;                
                
            }

            #endregion

            #region Methods: new to this derived type


            /// <summary>
            /// Switches to all-feature-points mode and replaces the list before checking the
            /// argument. A null list therefore leaves the element with no points and its old height
            /// ID, and returns false. Otherwise each feature ID becomes one point in order, and the
            /// result is IsValid. For example, IDs {4, 5} with height 9 are stored but return false
            /// because fewer than three points exist.
            /// </summary>
            public bool Set_PointFeatureIDs_HeightMeasID(List<int> pointFeatureIDs, int heightMeasID)
            {
                _definition = Types.ElementDefinitionMethod.edm_PolygonPrism_AllPointsFeat;

                _pointList = new List<ElementPoint3D>();
                if (pointFeatureIDs == null) return false;

                _dataSource_HeightMeasID = heightMeasID;

                ElementPoint3D thePoint;
                for(int i=0;i< pointFeatureIDs.Count;i++)
                {
                    thePoint = new ElementPoint3D();
                    thePoint.Set_FeatureID(pointFeatureIDs[i]);
                    _pointList.Add(thePoint);
                }

                return this.IsValid();
            }

            /// <summary>
            /// Switches to all-measurement mode and replaces the list before any argument check.
            /// Point i takes the X, Y and Z IDs at index i of the three lists: X {1,2,3}, Y {4,5,6}
            /// and Z {7,8,9} yield points (1,4,7), (2,5,8) and (3,6,9).
            /// </summary>
            public bool Set_PointMeasIDs_HeightMeasID(List<int> pointXMeasIDs, List<int> pointYMeasIDs, List<int> pointZMeasIDs, int heightMeasID)
            {
                _definition = Types.ElementDefinitionMethod.edm_PolygonPrism_AllPointsMeas;

                _pointList = new List<ElementPoint3D>();
                if (pointXMeasIDs == null || pointYMeasIDs == null || pointZMeasIDs == null) return false;
                // A length mismatch also leaves the point list empty.
                if (pointXMeasIDs.Count != pointYMeasIDs.Count || pointXMeasIDs.Count != pointZMeasIDs.Count) return false;

                _dataSource_HeightMeasID = heightMeasID;

                ElementPoint3D thePoint;
                for(int i=0;i<pointXMeasIDs.Count;i++)
                {
                    thePoint = new ElementPoint3D();
                    thePoint.Set_MeasIDs(pointXMeasIDs[i], pointYMeasIDs[i], pointZMeasIDs[i]);
                    _pointList.Add(thePoint);
                }

                return this.IsValid();
            }

            #endregion


            #region IsValid and Get/Set methods

            /// <summary>
            /// Tests the shared conditions first, then the per-point rule for the current
            /// definition. All-feature mode needs every point defined as edm_Point_Feat, and
            /// all-measurement mode needs every point defined as edm_Point_Meas. Mixed mode accepts
            /// either kind, and every mode also requires each point's own IsValid to pass. Any
            /// other definition falls to default and fails.
            /// </summary>
            public bool IsValid()
            {
                // Three valid points with height ID -1 fail here, and so do two points with height
                // ID 5.
                if (this.PointCount < 3 || _dataSource_HeightMeasID < 0) return false;
                switch (Definition)
                {
                    case Types.ElementDefinitionMethod.edm_PolygonPrism_AllPointsFeat:
                        for(int i = 0; i < this.PointCount; i++)
                            if (_pointList[i].Definition != Types.ElementDefinitionMethod.edm_Point_Feat || !_pointList[i].IsValid())
                                return false;
                        return true;
                    case Types.ElementDefinitionMethod.edm_PolygonPrism_AllPointsMeas:
                        for (int i = 0; i < this.PointCount; i++)
                            if (_pointList[i].Definition != Types.ElementDefinitionMethod.edm_Point_Meas || !_pointList[i].IsValid())
                                return false;
                        return true;
                    case Types.ElementDefinitionMethod.edm_PolygonPrism_Mixed:
                        for (int i = 0; i < this.PointCount; i++)
                            if (!_pointList[i].IsValid())
                                return false;
                        return true;
                    default:
                        return false;
                }
            }

            /// <summary>
            /// Fills the caller's list, creating it when null and clearing it otherwise. It adds
            /// three IDs per measurement point in X, Y, Z order and puts the height ID last. An
            /// invalid element yields an empty list, not null.
            /// </summary>
            public override void GetMeasIDList(ref List<int> MeasIDs)
            {
                if (MeasIDs == null) MeasIDs = new List<int>(); else MeasIDs.Clear();
                if (!this.IsValid()) return;

                switch (Definition)
                {
                    // With three measurement points and height 7 the result has ten entries: x1,
                    // y1, z1, x2, y2, z2, x3, y3, z3, 7.
                    case Types.ElementDefinitionMethod.edm_PolygonPrism_AllPointsMeas:
                        for (int i = 0; i < this.PointCount; i++)
                        {
                            MeasIDs.Add(_pointList[i].DataSource_XMeasID);
                            MeasIDs.Add(_pointList[i].DataSource_YMeasID);
                            MeasIDs.Add(_pointList[i].DataSource_ZMeasID);
                        }
                        MeasIDs.Add(_dataSource_HeightMeasID);
                        break;
                    // Feature points add nothing here, but the height ID is still appended.
                    case Types.ElementDefinitionMethod.edm_PolygonPrism_AllPointsFeat:
                    case Types.ElementDefinitionMethod.edm_PolygonPrism_Mixed:
                        // In mixed mode, a feature point, a measurement point and a feature point
                        // with height 7 give x2, y2, z2, 7.
                        for (int i = 0; i < this.PointCount; i++)
                        {
                            if (_pointList[i].Definition == Types.ElementDefinitionMethod.edm_Point_Meas)
                            {
                                MeasIDs.Add(_pointList[i].DataSource_XMeasID);
                                MeasIDs.Add(_pointList[i].DataSource_YMeasID);
                                MeasIDs.Add(_pointList[i].DataSource_ZMeasID);
                            }
                        }
                        MeasIDs.Add(_dataSource_HeightMeasID);
                        break;
                }
            }

            /// <summary>
            /// Collects feature IDs in point order. Mixed mode skips measurement points, while
            /// all-measurement mode and an invalid element leave the list empty.
            /// </summary>
            public override void GetPointFeatureIDList(ref List<int> FeatIDs)
            {
                if (FeatIDs == null) FeatIDs = new List<int>(); else FeatIDs.Clear();
                if (!this.IsValid()) return;

                switch(Definition)
                {
                    case Types.ElementDefinitionMethod.edm_PolygonPrism_AllPointsFeat:
                        for (int i = 0; i < this.PointCount; i++)
                            FeatIDs.Add(_pointList[i].DataSource_PointFeatureID);
                        break;
                    case Types.ElementDefinitionMethod.edm_PolygonPrism_Mixed:
                        for (int i = 0; i < this.PointCount; i++)
                        {
                            if (_pointList[i].Definition == Types.ElementDefinitionMethod.edm_Point_Feat)
                                FeatIDs.Add(_pointList[i].DataSource_PointFeatureID);
                        }
                        break;
                }
            }

            /// <summary>
            /// Line, plane, circle, tool-data, surface, intensity and profile sources do not apply
            /// to this element. This method and the following list methods only hand back an empty
            /// list, and they allocate one when the argument is null.
            /// </summary>
            public override void GetLineFeatureIDList(ref List<int> FeatIDs)
            {
                if (FeatIDs == null) { FeatIDs = new List<int>(); return; }
                FeatIDs.Clear();
            }

            public override void GetPlaneFeatureIDList(ref List<int> FeatIDs)
            {
                if (FeatIDs == null) { FeatIDs = new List<int>(); return; }
                FeatIDs.Clear();
            }

            public override void GetCircleFeatureIDList(ref List<int> FeatIDs)
            {
                if (FeatIDs == null) { FeatIDs = new List<int>(); return; }
                FeatIDs.Clear();
            }

            public override void GetToolDataIDList(ref List<int> ToolDataIDs)
            {
                if (ToolDataIDs == null) { ToolDataIDs = new List<int>(); return; }
                ToolDataIDs.Clear();
            }

            public override void GetSurfaceDataSourceList(ref List<int> DataSources)
            {
                if (DataSources == null) { DataSources = new List<int>(); return; }
                DataSources.Clear();
            }

            public override void GetSurfaceIntensityDataSourceList(ref List<int> DataSources)
            {
                if (DataSources == null) { DataSources = new List<int>(); return; }
                DataSources.Clear();
            }

            public override void GetProfileDataSourceList(ref List<int> DataSources)
            {
                if (DataSources == null) { DataSources = new List<int>(); return; }
                DataSources.Clear();
            }

            #region Position Point Add, Insert, Remove, Set, and Get methods

            /// <summary>
            /// Appends to the end without an index check and leaves the element's Definition
            /// untouched. IsValid later checks each point's own definition against that mode.
            /// </summary>
            public void AttachPoint_FeatureID(int featureID)
            {
                ElementPoint3D newPoint = new ElementPoint3D();
                newPoint.DataSource_PointFeatureID = featureID;
                _pointList.Add(newPoint);
            }

            /// <summary>
            /// Like the feature variant, this sets the three IDs on a new point and appends it. The
            /// element's mode is not switched to measurements.
            /// </summary>
            public void AttachPoint_3MeasID(int xMeasID, int yMeasID, int zMeasID)
            {               
                ElementPoint3D newPoint = new ElementPoint3D();
                newPoint.DataSource_XMeasID = xMeasID;
                newPoint.DataSource_YMeasID = yMeasID;
                newPoint.DataSource_ZMeasID = zMeasID;
                _pointList.Add(newPoint);
            }

            /// <summary>
            /// The index may equal PointCount, which appends. With three points, index 3 adds a
            /// fourth point at the end, while index 4 returns false.
            /// </summary>
            public bool InsertPoint_FeatureID(int index, int featureID)
            {
                if (index < 0 || index > this.PointCount) return false;

                ElementPoint3D newPoint = new ElementPoint3D();
                newPoint.DataSource_PointFeatureID = featureID;
                _pointList.Insert(index, newPoint);
                return true;
            }

            public bool InsertPoint_3MeasID(int index,int xMeasID, int yMeasID, int zMeasID)
            {
                if (index < 0 || index > this.PointCount) return false;

                ElementPoint3D newPoint = new ElementPoint3D();
                newPoint.DataSource_XMeasID = xMeasID;
                newPoint.DataSource_YMeasID = yMeasID;
                newPoint.DataSource_ZMeasID = zMeasID;
                _pointList.Insert(index, newPoint);
                return true;
            }

            /// <summary>
            /// Valid indexes run from 0 to PointCount - 1. Later points shift down by one, so their
            /// Point_N numbers change in the next WriteXML.
            /// </summary>
            public bool RemoveAtPoint(int index)
            {
                if (index < 0 || index >= this.PointCount) return false;
                _pointList[index] = null;
                _pointList.RemoveAt(index);
                return true;
            }

            /// <summary>
            /// Unlike Clear, this removes only the points; the height ID, size, color and
            /// definition are kept.
            /// </summary>
            public void RemoveAllPoints()
            {
                if(_pointList != null)
                {
                    for(int i=0;i<_pointList.Count;i++)
                        _pointList[i] = null;
                    _pointList.Clear();
                }
            }

            /// <summary>
            /// Returns a separate ElementPoint3D filled through AssignFrom, so changing the
            /// returned object leaves the stored point untouched; SetPoint_Point writes changes
            /// back. Out-of-range indexes return null.
            /// </summary>
            public ElementPoint3D GetPoint(int index)
            {
                if (index < 0 || index >= this.PointCount) return null;
                ElementPoint3D thePoint = new ElementPoint3D();
                thePoint.AssignFrom(_pointList[index]);
                return thePoint;
            }

            /// <summary>
            /// Copies the argument's values into the stored point instead of storing the reference,
            /// so the caller keeps its own object.
            /// </summary>
            public bool SetPoint_Point(int index, ElementPoint3D point)
            {
                if (index < 0 || index >= this.PointCount || point == null) return false;
                _pointList[index].AssignFrom(point);
                return true;
            }

            /// <summary>
            /// Changes only the stored point's feature ID; its other IDs and the element's
            /// Definition stay as they are.
            /// </summary>
            public bool SetPoint_FeatureID(int index, int featureID)
            {
                if (index < 0 || index >= this.PointCount) return false;
                _pointList[index].DataSource_PointFeatureID = featureID;
                return true;
            }

            /// <summary>
            /// Each single-axis setter edits one ID of the stored point in place, and
            /// SetPoint_3MeasID sets all three in one call.
            /// </summary>
            public bool SetPoint_XMeasID(int index, int xMeasID)
            {
                if (index < 0 || index >= this.PointCount) return false;
                _pointList[index].DataSource_XMeasID = xMeasID;
                return true;
            }

            public bool SetPoint_YMeasID(int index, int yMeasID)
            {
                if (index < 0 || index >= this.PointCount) return false;
                _pointList[index].DataSource_YMeasID = yMeasID;
                return true;
            }

            public bool SetPoint_ZMeasID(int index, int zMeasID)
            {
                if (index < 0 || index >= this.PointCount) return false;
                _pointList[index].DataSource_ZMeasID = zMeasID;
                return true;
            }

            public bool SetPoint_3MeasID(int index, int xMeasID, int yMeasID, int zMeasID)
            {
                if (index < 0 || index >= this.PointCount) return false;
                _pointList[index].DataSource_XMeasID = xMeasID;
                _pointList[index].DataSource_YMeasID = yMeasID;
                _pointList[index].DataSource_ZMeasID = zMeasID;
                return true;
            }

            #endregion

            #endregion

            #region Serialization Methods

            /// <summary>
            /// This is the element name that WriteXML and ReadXML require on the node they are
            /// given.
            /// </summary>
            public override string GetNodeName() { return "PolygonPrism3D"; }

            /// <summary>
            /// Replaces the node's contents with Definition, Height_MeasID, PointCount, one Point_N
            /// element per point with N starting at 1, Size and the three color channels, in that
            /// order. Returns false and leaves the node emptied if any step fails.
            /// </summary>
            public override bool WriteXML(ref XmlNode node)
            {
                if (node == null) return false;
                bool success = true;

                if (node.Name != this.GetNodeName()) return false;
                // XmlNode.RemoveAll strips the node's attributes as well as its children.
                if (node.HasChildNodes) node.RemoveAll();

                // can't write to an XmlDocument, only a node owned by a document. So, try to get owning document of this node.
                XmlDocument doc = node.OwnerDocument;
                if (doc == null)
                {
                    if (node.NodeType == XmlNodeType.Document)
                        doc = (XmlDocument)node;
                    else
                        return false;
                }

                // build tree, attach it and all subnodes to node
                XmlElement element = null;
                XmlText text = null;

                try
                {
                    element = doc.CreateElement(string.Empty, "Definition", string.Empty);
                    text = doc.CreateTextNode(this.Definition.ToString());
                    element.AppendChild(text);
                    node.AppendChild(element);
                    element = doc.CreateElement(string.Empty, "Height_MeasID", string.Empty);
                    text = doc.CreateTextNode(_dataSource_HeightMeasID.ToString());
                    element.AppendChild(text);
                    node.AppendChild(element);

                    element = doc.CreateElement(string.Empty, "PointCount", string.Empty);
                    text = doc.CreateTextNode(this.PointCount.ToString());
                    element.AppendChild(text);
                    node.AppendChild(element);                    
                    // For each point, a Point_N wrapper is appended and fetched back through
                    // XMLTools.GetSubNode by path. It then gets a child named after the point's
                    // own node name, and that child is passed to the point's WriteXML.
                    for (int i = 0; i < this.PointCount; i++)
                    {
                        element = doc.CreateElement(string.Empty, "Point_" + (i+1).ToString(), string.Empty);
                        text = doc.CreateTextNode(this.PointCount.ToString());
                        element.AppendChild(text);
                        node.AppendChild(element);

                        XmlNode myPoint = null;
                        if(success)
                        {
                            string myPath = "Point_" + (i+1).ToString();
                            try
                            {
                                // A false lookup result and an XPathException both become success
                                // = false, which stops the remaining steps for this point.
                                success = XMLTools.GetSubNode(node, myPath, out myPoint);
                            }
                            catch (XPathException ex)
                            {
                                string s = ex.Message;
                                success = false;
                            }
                        }
                        if(success)
                        {
                            element = doc.CreateElement(string.Empty, this._pointList[i].GetNodeName(), string.Empty);
                            text = doc.CreateTextNode(this.PointCount.ToString());
                            element.AppendChild(text);
                            myPoint.AppendChild(element);
                        }

                        XmlNode pointsCore = null;
                        if(success)
                        {
                            string myPath = "Point_" + (i+1).ToString() + "/" + this._pointList[i].GetNodeName();
                            try
                            {
                                success = XMLTools.GetSubNode(node, myPath, out pointsCore);
                            }
                            catch (XPathException e)
                            {
                                string s = e.Message;
                                success = false;
                            }
                        }
                        // The short-circuit skips the point's WriteXML once an earlier lookup has
                        // failed. The loop then breaks, the remaining fields are still appended,
                        // and the RemoveAll below discards everything.
                        success = success && this._pointList[i].WriteXML(ref pointsCore);
                        if (!success)
                            break;
                    }

                    element = doc.CreateElement(string.Empty, "Size", string.Empty);
                    // Written with three decimals: a size of 0.5 becomes 0.500.
                    text = doc.CreateTextNode(_size.ToString("F3"));
                    element.AppendChild(text);
                    node.AppendChild(element);

                    // Only red, green and blue are written, each as an integer from 0 to 255; the
                    // alpha channel is not stored.
                    element = doc.CreateElement(string.Empty, "Color_Red", string.Empty);
                    text = doc.CreateTextNode(((int)_myColor.R).ToString());
                    element.AppendChild(text);
                    node.AppendChild(element);

                    element = doc.CreateElement(string.Empty, "Color_Green", string.Empty);
                    text = doc.CreateTextNode(((int)_myColor.G).ToString());
                    element.AppendChild(text);
                    node.AppendChild(element);

                    element = doc.CreateElement(string.Empty, "Color_Blue", string.Empty);
                    text = doc.CreateTextNode(((int)_myColor.B).ToString());
                    element.AppendChild(text);
                    node.AppendChild(element);
                }
                catch (InvalidOperationException ioe)   { string s = ioe.Message; success = false; }
                catch (ArgumentException are)           { string s = are.Message; success = false; }

                // Emptying the node on failure means a caller never receives a partly written
                // node.
                if (!success)
                    node.RemoveAll();
                return success;            
            }

            /// <summary>
            /// Rebuilds the element from a node named PolygonPrism3D in the layout WriteXML
            /// produces. Each field is read only while every earlier read has succeeded, and any
            /// failure resets the element through Clear and returns false.
            /// </summary>
            public override bool ReadXML(XmlNode node)
            {
                if (node == null) return false;
                bool success = true;

                if (node.Name != this.GetNodeName()) return false;
                if (node.OwnerDocument == null)
                {
                    if (node.NodeType == XmlNodeType.Document)          // get the overlying XML document
                    {
                        XmlDocument doc = (XmlDocument)node;
                    }
                    else
                        return false;
                }

                // Clear all internal data
                this.Clear();

                string partialPath = "";        // ""      can be set to search a specific node for the desired answer or GetSubnode call to expedite
                string searchString = "";       // ""      used to store all fixed strings to search for in the receiving function calls
                string stringValue = "";        // null    receiver for the value found in the node, if any
                int intValue = -1;
                double doubleValue = 0;

                //
                // retrieve the necessary data from XML nodes and parse them
                //
                searchString = partialPath + "Definition";
                // partialPath stays empty, so each search string is just the element name. The
                // Definition text must equal one of the three polygon-prism enum names exactly;
                // any other value fails the read.
                success = XMLTools.GetXMLStringValue(node, searchString, out stringValue);
                if (success)
                {
                    if (stringValue == Types.ElementDefinitionMethod.edm_PolygonPrism_AllPointsFeat.ToString()) Definition = Types.ElementDefinitionMethod.edm_PolygonPrism_AllPointsFeat;
                    else if (stringValue == Types.ElementDefinitionMethod.edm_PolygonPrism_AllPointsMeas.ToString()) Definition = Types.ElementDefinitionMethod.edm_PolygonPrism_AllPointsMeas;
                    else if (stringValue == Types.ElementDefinitionMethod.edm_PolygonPrism_Mixed.ToString()) Definition = Types.ElementDefinitionMethod.edm_PolygonPrism_Mixed;
                    else success = false;
                }
                if (success)
                {
                        searchString = partialPath + "Height_MeasID";
                        success = XMLTools.GetXMLInt32Value(node, searchString, out intValue);
                        if (success) _dataSource_HeightMeasID = intValue;
                }
                // A zero or negative PointCount skips the loop and leaves no points, and IsValid
                // then reports false.
                int numPoints = 0;
                if (success)
                {
                        searchString = partialPath + "PointCount";
                        success = XMLTools.GetXMLInt32Value(node, searchString, out intValue);
                        if (success) numPoints = intValue;
                }
                if (success)
                {
                    XmlNode subNode = null;
                    for (int i = 0; i < numPoints; i++)
                    {

                        subNode = null;
                        string myPath = "Point_" + (i + 1).ToString();
                        try
                        {
                            success = XMLTools.GetSubNode(node, myPath, out subNode);
                        }
                        catch (XPathException ex)
                        {
                            string s = ex.Message;
                            success = false;
                        }
                        if (!success) break;
                        ElementPoint3D myPoint = new ElementPoint3D();
                        // The point is added before it is read so that index i refers to it. Clear
                        // emptied the list above, so after i additions the new point sits at index
                        // i. If a later step fails, the final Clear discards it.
                        _pointList.Add(myPoint);
                        myPath = "Point_" + (i + 1).ToString() + "/" + _pointList[_pointList.Count - 1].GetNodeName();
                        try
                        {
                            success = XMLTools.GetSubNode(node, myPath, out subNode);
                        }
                        catch (XPathException e)
                        {
                            string s = e.Message;
                            success = false;
                        }
                        if (!success) break;
                        success = _pointList[i].ReadXML(subNode);
                        if (!success) break;
                    }
                }
                if (success)
                {
                        searchString = partialPath + "Size";
                        success = XMLTools.GetXMLDoubleValue(node, searchString, out doubleValue);
                        // Stored without the 0.1 floor the Size property applies.
                        if (success) _size = doubleValue;
                }
                byte rVal = 0, gVal = 0, bVal = 0;
                if (success)
                {
                    searchString = partialPath + "Color_Red";
                    success = XMLTools.GetXMLInt32Value(node, searchString, out intValue);
                    // Each channel must be 0 to 255. A value such as 256 or -1 fails the whole
                    // read rather than being clamped.
                    if (success && intValue > -1 && intValue < 256) rVal = (byte)intValue;
                    else success = false;
                }
                if (success)
                {
                    searchString = partialPath + "Color_Green";
                    success = XMLTools.GetXMLInt32Value(node, searchString, out intValue);
                    if (success && intValue > -1 && intValue < 256) gVal = (byte)intValue;
                    else success = false;
                }
                if (success)
                {
                    searchString = partialPath + "Color_Blue";
                    success = XMLTools.GetXMLInt32Value(node, searchString, out intValue);
                    if (success && intValue > -1 && intValue < 256) bVal = (byte)intValue;
                    else success = false;
                }
                if (success)
                    _myColor = Color.FromArgb(rVal, gVal, bVal);

                if (!success)
                    this.Clear();

                return success;
            }
            #endregion
        }
        #endregion
    }
}
