/*
 * Gathers the program's shared enumerations under Types and provides two XML helpers. XMLDoc owns
 * one XmlDocument that can be created empty, loaded from a file, saved to a file and queried by
 * XPath. XMLTools reads typed values from child elements addressed by slash-separated name paths:
 * each value reader first locates the element with GetSubNode and then converts its inner text.
 * Caught failures are reported through a false return or a null node, after an entry is written to
 * the general log when Constants.MyLogLevel is at or below Error.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;

namespace GoHMI
{
    /// <summary>
    /// Acts only as a container, so the enums are referenced as Types.VisType, Types.LogLevel and
    /// so on.
    /// </summary>
    public class Types
    {
        //type of visualizers
        public enum VisType
        {
            vis_Invalid = -1,
            vis_2D = 0,
            vis_3D = 1
        }

        //type of elements
        public enum ElementType
        {
            elem_Invalid = -1,
            //3D:
            elem_Surface3D = 0,
            elem_Point3D = 1,
            elem_Line3D = 2,
            elem_Circle3D = 3,
            elem_Plane3D = 4,
            elem_Sphere3D = 5,
            elem_Cube3D = 6,
            elem_Cylinder3D = 7,
            elem_PolygonPrism3D = 8,

            //2D:
            elem_Profile2D = 100,
            elem_Point2D = 101,
            elem_Line2D = 102,
            elem_Circle2D = 103,
            elem_Rectangle2D = 104,
            elem_Polygon2D = 105,
        }

        //how should we define the element?
        public enum ElementDefinitionMethod
        {
            //undefined
            edm_Undefined = -1,

            //remove element
            edm_RemoveElement = -9999,

            //surface
            edm_Surface_RawData = 0,
            edm_Surface_ToolData = 1,

            //point
            edm_Point_Feat = 10,
            edm_Point_Meas = 11,

            //line 3d
            edm_Line3D_Feature = 20,
            edm_Line3D_P1FeatP2Feat = 21,
            edm_Line3D_P1FeatP2Meas = 22,
            edm_Line3D_P1MeasP2Feat = 23,
            edm_Line3D_P1MeasP2Meas = 24,
            edm_Line3D_P1FeatDirMeas = 25,
            edm_Line3D_P1MeasDirMeas = 26,

            //circle 3d
            edm_Circle3D_Feature = 40,
            edm_Circle3D_CenterFeatNormalMeas = 41,
            edm_Circle3D_CenterMeasNormalMeas = 42,

            //plane
            edm_Plane_Feature = 50,
            edm_Plane_DistNormalMeas = 51,
            edm_Plane_P1FeatNormalMeas = 52,
            edm_Plane_P1MeasNormalMeas = 53,

            /// <summary>
            /// Values 54-61 list all eight combinations of Feat and Meas across P1, P2 and P3, in
            /// the order a three-bit count would give with Feat first.
            /// </summary>
            edm_Plane_P1FeatP2FeatP3Feat = 54,
            edm_Plane_P1FeatP2FeatP3Meas = 55,
            edm_Plane_P1FeatP2MeasP3Feat = 56,
            edm_Plane_P1FeatP2MeasP3Meas = 57,
            edm_Plane_P1MeasP2FeatP3Feat = 58,
            edm_Plane_P1MeasP2FeatP3Meas = 59,
            edm_Plane_P1MeasP2MeasP3Feat = 60,
            edm_Plane_P1MeasP2MeasP3Meas = 61,

            //sphere
            edm_Sphere_Feature = 80,
            edm_Sphere_CenterFeat = 81,
            edm_Sphere_CenterMeas = 82,

            //cube
            edm_Cube_CenterFeat = 90,
            edm_Cube_CenterMeas = 91,

            //cylinder
            edm_Cylinder_BaseFeatTipFeat = 100,
            edm_Cylinder_BaseFeatTipMeas = 101,
            edm_Cylinder_BaseMeasTipFeat = 102,
            edm_Cylinder_BaseMeasTipMeas = 103,
            edm_Cylinder_CenterFeatAxisMeas = 104,
            edm_Cylinder_CenterMeasAxisMeas = 105,

            //polygon prism
            edm_PolygonPrism_AllPointsFeat = 120,
            edm_PolygonPrism_AllPointsMeas = 121,
            edm_PolygonPrism_Mixed = 122,

            //profile
            edm_Profile_ToolData = 140,
            edm_Profile_RawData = 141,

            //line 2d
            edm_Line2D_Feature = 150,
            edm_Line2D_P1FeatP2Feat = 151,
            edm_Line2D_P1FeatP2Meas = 152,
            edm_Line2D_P1MeasP2Feat = 153,
            edm_Line2D_P1MeasP2Meas = 154,
            edm_Line2D_P1FeatDirMeas = 155,
            edm_Line2D_P1MeasDirMeas = 156,
            edm_Line2D_P1FeatSlope = 157,
            edm_Line2D_P1MeasSlope = 158,
            edm_Line2D_P1FeatAngle = 159,
            edm_Line2D_P1MeasAngle = 160,
            edm_Line2D_OffsetAngle = 161,

            //circle 2d
            edm_Circle2D_Feature = 180,
            edm_Circle2D_CenterFeat = 181,
            edm_Circle2D_CenterMeas = 182,

            //rectangle
            edm_Rectangle_CenterFeatCornerFeat = 190,
            edm_Rectangle_CenterFeatCornerMeas = 191,
            edm_Rectangle_CenterMeasCornerFeat = 192,
            edm_Rectangle_CenterMeasCornerMeas = 193,
            edm_Rectangle_CenterFeatWH = 194,
            edm_Rectangle_CenterMeasWH = 195,

            //polygon 2d
            edm_Polygon_AllPointsFeat = 210,
            edm_Polygon_AllPointsMeas = 211,
            edm_Polygon_Mixed = 212,
        }

        //send message type (general)
        public enum SensorSystem_MessageType
        {
            /// <summary>
            /// Requests sit on multiples of ten and their matching notice one above, for example
            /// ChangeJob 10 with JobIsChanged 11, and StopSensor 40 with SensorIsStopped 41.
            /// </summary>
            ChangeSensor = 0,
            SensorIsChanged = 1,

            ChangeJob = 10,
            JobIsChanged = 11,

            SensorStateIsChanged = 21,

            StartSensor = 30,
            SensorIsStarted = 31,

            StopSensor = 40,
            SensorIsStopped = 41,

            StartSnapshot = 50,
            SnapshotIsFinished = 51,

            /// <summary>
            /// StartAlignment, ClearAlignment and the three Request values have no paired notice
            /// value.
            /// </summary>
            StartAlignment = 60,

            ClearAlignment = 70,

            RequestSensorType = 80,
            RequestSensorExposure = 90,
            RequestActiveArea = 100,
        }

        //launch the additional dialog
        public enum GeneralMessage_What
        {
            /// <summary>
            /// Nothing (-1) means no extra dialog is to be launched.
            /// </summary>
            Nothing = -1,
            CreateNewVisualizerConfiguration = 0,
        }

        //request message what to request
        public enum SensorParamRequestMessage_What
        {
            /// <summary>
            /// Nothing (-1) is the "no request" value; the requestable items are numbered 0 to 7.
            /// </summary>
            Nothing = -1,

            Aligned = 0,
            SensorGroup = 1,
            Exposure = 2,
            ActiveArea = 3,
            DecisionLimits = 4,

            CurrSerial = 5,
            CurrJobName = 6,
            CurrSensorState = 7,
        }

        //request message what to request
        public enum SensorParamListRequestMessage_What
        {
            /// <summary>
            /// List requests start at 1, and Nothing is -1.
            /// </summary>
            Nothing = -1,

            SensorList = 1,
            JobList = 2,
        }

        //for saving and loading XML files
        public enum MyFileWriteMode
        {
            fwm_Create = 0,
            fwm_Append = 1,
        }

        //list of changed items in the show 3D window form
        public enum ChangedWhat
        {
            /// <summary>
            /// Has no explicit values, so the members are numbered 0 to 5 in declaration order;
            /// reordering them changes their numbers.
            /// </summary>
            cw_Name,
            cw_2D3D,
            cw_LabelRangeMethod,
            cw_FixedLabelRange,
            cw_LabelZScalingMethod,
            cw_FixedZScalingRange,
        }

        //for 3D vista controller form
        public enum ZScalingMethod_3D
        {
            /// <summary>
            /// zsm_Invalid (-1) is the unset marker; the valid scaling methods are 0 to 2.
            /// </summary>
            zsm_Invalid = -1,
            zsm_Separated = 0,
            zsm_FixedScaling = 1,
            zsm_MinMaxAll = 2,
        }

        //to start ShowSimpleSensorButton message types
        public enum SimpleSensorButtonType
        {
            /// <summary>
            /// The start and stop buttons are 0 and 1, snapshot is 2, and the two alignment actions
            /// are 3 and 4.
            /// </summary>
            ssb_Start = 0,
            ssb_Stop = 1,

            ssb_Snapshot = 2,

            ssb_AlignmentExecute = 3,
            ssb_AlignmentClear = 4,
        }

        //show simple sensor info message types
        public enum SimpleSensorInfoType
        {
            ssi_State = 0,
        }

        //show bool value types
        public enum SimpleSensorShowBoolValueType
        {
            sss_AlignmentState = 0,
        }

        //what to show into the combobox
        public enum SimpleSensorComboBoxType
        {
            ssc_Sensors = 0,
            ssc_Jobs = 1
        }

        //gocator data source type
        public enum GocatorDataSourceType
        {
            //invalid
            gds_Invalid = -1,

            //RawData Layer
            gds_RawData_Surface = 0,
            /// <summary>
            /// Data sources are grouped in bands of ten by layer: raw data 0-2, measurement 10,
            /// feature 20-23, tool data 30-31. The values from 40 are the virtual states size,
            /// transparency and colour, which are not data layers.
            /// </summary>
            gds_RawData_Intensity = 1,
            gds_RawData_Profile = 2,

            //Measurement Layer
            gds_Measurement = 10,

            //Feature Layer
            gds_Feature_Point = 20,
            gds_Feature_Line = 21,
            gds_Feature_Circle = 22,
            gds_Feature_Plane = 23,

            //ToolData Layer
            gds_ToolData_Profile = 30,
            gds_ToolData_Surface = 31,

            //virtual states
            gds_Size = 40,
            gds_Transparency = 41,
            gds_Color = 42,
        }

        //labelled frame type
        public enum LabelledFrameType
        {
            lft_Gocator = 0,
            lft_Fixed = 1,
        }

        //label type
        public enum LabelType
        {
            lt_FrameIndex = 0,
            lt_Measurement = 1,
        }

        //statistical calculation
        [FlagsAttribute]
        public enum StatsCalc
        {
            /// <summary>
            /// As a Flags enum, the values combine with bitwise OR; for example, sc_Average |
            /// sc_Maximum is 0x05. sc_All is -1, which has every bit set in two's complement, so
            /// (sc_All &amp; flag) == flag holds for any flag.
            /// </summary>
            sc_Empty = 0x00,
            sc_Average = 0x01,
            sc_Minimum = 0x02,
            sc_Maximum = 0x04,
            sc_Range = 0x08,
            sc_StdDev = 0x10,
            sc_Pass = 0x10,
            sc_Fail = 0x20,
            sc_Warn = 0x40,
            sc_Invalid = 0x80,
            sc_Overflow = 0x100,
            sc_All = -1
        };

        //show analysis label
        public enum StatsLabelType
        {
            /// <summary>
            /// Numbered 0 to 9 in sequence, in the same order as the label kinds listed.
            /// </summary>
            slt_Average = 0,
            slt_Minimum = 1,
            slt_Maximum = 2,
            slt_Range = 3,
            slt_StdDev = 4,
            slt_TotalCount = 5,
            slt_PassCount = 6,
            slt_FailCount = 7,
            slt_InvalidCount = 8,
            slt_OverflowCount = 9
        }

        //show 2d reset view
        public enum Show2DResetView
        {
            /// <summary>
            /// The four values pair the XY1To1/NoXY1To1 choice with the Data/Frame choice, one
            /// value for each combination.
            /// </summary>
            XY1To1_Data = 0,
            XY1To1_Frame = 1,

            NoXY1To1_Data = 2,
            NoXY1To1_Frame = 3
        }

        //log level
        public enum LogLevel
        {
            /// <summary>
            /// Levels rise with severity from Debug 1 to Error 4. The XML helpers log only when
            /// Constants.MyLogLevel &lt;= Error, and since Error is the highest value, every
            /// defined level passes that test.
            /// </summary>
            Debug = 1,
            Message = 2,
            Warning = 3,
            Error = 4
        }

        //limit config
        public enum LimitConfig
        {
            /// <summary>
            /// lc_None is 0, so a default-initialized LimitConfig field means no limits are
            /// configured.
            /// </summary>
            lc_None = 0,
            lc_Gocator = 1,
            lc_UserValues = 2
        }
    }

    /// <summary>
    /// Holds at most one XmlDocument. CreateEmptyXMLDoc and OpenXMLDoc drop the current document
    /// before trying, so a failed call leaves Doc null rather than the previous document.
    /// </summary>
    public class XMLDoc
    {
        private XmlDocument _doc;

        public XmlDocument Doc { get { return _doc; } }

        /// <summary>
        /// Set by the first Dispose(bool) call so that repeated calls, or a later finalizer run,
        /// return at once.
        /// </summary>
        private bool Disposed;

        public XMLDoc()
        {
            _doc = null;
        }

        /// <summary>
        /// Performs the managed cleanup and then suppresses finalization, because nothing is left
        /// for the finalizer to do.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The document reference is released only when disposing is true, meaning the call came
        /// from Dispose(). On the finalizer path, disposing is false and only the flag is set,
        /// because other managed objects may already have been finalized.
        /// </summary>
        protected virtual void Dispose(Boolean disposing)
        {
            if (Disposed)
            {
                return;
            }

            if (disposing == true && _doc != null)
            {
                _doc = null;
            }

            Disposed = true;
        }

        /// <summary>
        /// Runs only if Dispose() was never called, and passes false so that no managed objects are
        /// touched.
        /// </summary>
        ~XMLDoc()
        {
            Dispose(false);
        }


        /// <summary>
        /// Replaces any current document with a new one that holds only an empty root element. An
        /// empty root name returns false before a document is allocated. InvalidOperationException
        /// and ArgumentException from creating the root are logged and give false with Doc left
        /// null.
        /// </summary>
        public bool CreateEmptyXMLDoc(string rootNodeName)
        {
            bool retval = true;
            _doc = null;

            if (rootNodeName == "") { return false; }

            _doc = new XmlDocument();

            try
            {
                // Passes empty strings for both the prefix and the namespace URI, so the root
                // carries no namespace. For example, "Settings" produces a bare <Settings/>
                // element.
                XmlElement root = _doc.CreateElement(string.Empty, rootNodeName, string.Empty);
                _doc.AppendChild(root);
            }
            catch (System.InvalidOperationException ex)
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, string.Format("XMLDoc: CreateEmptyDoc: Exception: {0}", ex.Message));
                }

                retval = false;
            }
            catch (System.ArgumentException ex)
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, string.Format("XMLDoc: CreateEmptyDoc: Exception: {0}", ex.Message));
                }

                retval = false;
            }

            // Drops the partly built document so that callers never see a document without its
            // root.
            if (retval == false)
            {
                _doc = null;
            }

            return retval;
        }

        /// <summary>
        /// Checks that the file exists before calling Load, so that a missing file is logged with
        /// its name instead of as an exception. Any exception from Load, such as malformed XML or a
        /// read error, is logged and turns the result into false with Doc null.
        /// </summary>
        public bool OpenXMLDoc(string FileName)
        {
            bool retval = true;
            _doc = null;

            //check if file existst at all?
            if (!File.Exists(FileName))
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, string.Format("XMLDoc: OpenXmlFile: File does not exists. File name: {0}", FileName));
                }

                return false;
            }

            _doc = new XmlDocument();

            try
            {
                _doc.Load(FileName);
            }
            catch (Exception ex)
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, string.Format("XMLDoc: OpenXmlFile: Exception: {0}", ex.Message));
                }

                retval = false;
            }

            if (retval == false)
            {
                _doc = null;
            }

            return retval;
        }

        /// <summary>
        /// Returns false without logging when there is no document or the name is empty. Otherwise
        /// XmlDocument.Save writes to the file, replacing its contents if it already exists. Any
        /// exception from Save is logged together with the file name.
        /// </summary>
        public bool SaveXMLDoc(string FileName)
        {
            //check obj
            if (_doc == null || FileName == "")
            {
                return false;
            }

            //return value
            bool retval = true;

            //try/catch
            try
            {
                _doc.Save(FileName);
            }
            catch (System.Exception ex)
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, string.Format("XMLDoc: SaveXmlFile: Exception: {0};    File name: {1}", ex.Message, FileName));
                }

                retval = false;
            }

            return retval;
        }

        /// <summary>
        /// Drops the document reference without touching any file; until the next create or open
        /// call, the getters return null.
        /// </summary>
        public void Clear()
        {
            _doc = null;
        }

        /// <summary>
        /// Returns XmlDocument.DocumentElement, which is null for a document that has no root
        /// element, as well as returning null when no document is loaded.
        /// </summary>
        public XmlNode GetRootNode()
        {
            if (_doc == null) { return null; }

            return _doc.DocumentElement;
        }

        /// <summary>
        /// Evaluates id as an XPath expression against the whole document and returns the first
        /// match, or null when nothing matches. For example, "/Settings/Visualizer" returns the
        /// first Visualizer child of the Settings root. An invalid expression throws, is logged and
        /// also gives null.
        /// </summary>
        public XmlNode GetNode(string id)
        {
            if (_doc == null) { return null; }

            try { return _doc.SelectSingleNode(id); }
            catch (System.Exception ex)
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, string.Format("XMLDoc: GetNode: NodeID: {0}    Exception: {1} || {2}", id, ex.Message, ex.ToString()));
                }
            }

            return null;
        }
    }

    /// <summary>
    /// Static helpers that read settings from elements below a given node; they do not depend on an
    /// XMLDoc instance.
    /// </summary>
    public class XMLTools
    {
        /// <summary>
        /// Walks down from node one level per path segment, taking at each level the first child
        /// whose Name equals the segment exactly, which is case-sensitive and includes any prefix.
        /// For example, "Visualizer/Name" finds node's first Visualizer child and then that child's
        /// first Name child. On success it returns true with subnode set; any failure is logged and
        /// gives false with subnode null.
        /// </summary>
        public static bool GetSubNode(XmlNode node, string ID, out XmlNode subnode)
        {
            bool retval = true;
            subnode = null;

            try
            {
                List<string> lns;
                // The path is split on '/' by ToolFunc.SplitString, and a false result from it is
                // turned into an exception so that it goes through the same logging and failure
                // path.
                retval = ToolFunc.SplitString(ID, '/', out lns);
                if (retval == false) { throw new System.Exception(string.Format("Could not split following node name: {0}", ID)); }

                int cnt = lns.Count;
                // An ID that yields no segments is rejected, so the method never returns the
                // starting node itself.
                if (cnt == 0) { throw new System.Exception(string.Format("Node ID is empty: {0}", ID)); }

                XmlNode act = node;
                for (int i = 0; i < cnt; i++)
                {
                    XmlNode subn = null;

                    // A node without children fails at that level; the level in the message is
                    // 1-based, so a miss on the second segment reports Level: 2.
                    if (act.HasChildNodes == true)
                    {
                        int chn_cnt = act.ChildNodes.Count;
                        for (int j = 0; j < chn_cnt; j++)
                        {
                            // The break keeps the first matching child, so later siblings with the
                            // same name are never reached by this lookup.
                            if (act.ChildNodes[j].Name == lns[i])
                            {
                                subn = act.ChildNodes[j];
                                break;
                            }
                        }

                        if (subn == null)
                        {
                            throw new System.Exception(string.Format("Could nod find the sub node {0}. Level: {1}", ID, i + 1));
                        }
                        else
                        {
                            act = subn;
                        }
                    }
                    else
                    {
                        throw new System.Exception(string.Format("Could nod find the sub node {0}. Level: {1}", ID, i + 1));
                    }
                }

                subnode = act;
            }
            catch (System.Exception ex)
            {
                retval = false;
                subnode = null;
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, string.Format("GetSubNode: Exception: {0}", ex.Message));
                }
            }

            return retval;
        }

        //read values from the stream
        public static bool GetXMLStringValue(XmlNode node, string ID, out string value)
        {
            value = "";
            bool retval = true;

            //get node
            XmlNode Node = null;
            try
            {
                retval = XMLTools.GetSubNode(node, ID, out Node);
                if (!retval || Node == null)
                {
                    throw new System.Exception(string.Format("Could not find the sub node: {0}", ID));
                }
            }
            catch (System.Exception ex)
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, string.Format("GetXMLStringValue: Exception: {0}", ex.Message));
                }

                retval = false;
            }

            //get value
            if (Node == null) { return false; }
            if (retval)
            {
                value = Node.InnerText;
            }

            return retval;
        }

        /// <summary>
        /// value stays -1 when the node is missing or the text does not convert, so callers must
        /// check the return value rather than rely on -1.
        /// </summary>
        public static bool GetXMLInt32Value(XmlNode node, string ID, out Int32 value)
        {
            value = -1;
            bool retval = true;

            //get node
            XmlNode Node = null;
            try
            {
                retval = XMLTools.GetSubNode(node, ID, out Node);
                if (!retval || Node == null)
                {
                    throw new System.Exception(string.Format("Could not find the sub node: {0}", ID));
                }
            }
            catch (System.Exception ex)
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, string.Format("GetXMLIntValue: Exception: {0}", ex.Message));
                }

                retval = false;
            }

            //get value
            if (Node == null) { return false; }
            if (retval)
            {
                // Convert.ToInt32 parses using the current culture and throws on text such as
                // "abc" or on a number beyond the Int32 range, for example "3000000000"; both
                // cases are logged and return false.
                try { value = Convert.ToInt32(Node.InnerText); }
                catch (System.Exception ex)
                {
                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, string.Format("GetXMLIntValue: Exception: {0}", ex.Message));
                    }

                    retval = false;
                }
            }

            return retval;
        }

        /// <summary>
        /// Accepts either '.' or ',' as the decimal mark, whatever the current culture uses, by
        /// rewriting the other character to the culture's separator before conversion; value stays
        /// 0.0 on failure.
        /// </summary>
        public static bool GetXMLDoubleValue(XmlNode node, string ID, out double value)
        {
            value = 0.0;
            bool retval = true;

            //get node
            XmlNode Node = null;
            try
            {
                retval = XMLTools.GetSubNode(node, ID, out Node);
                if (!retval || Node == null)
                {
                    throw new System.Exception(string.Format("Could not find the sub node: {0}", ID));
                }
            }
            catch (System.Exception ex)
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, string.Format("GetXMLDoubleValue: Exception: {0}", ex.Message));
                }

                retval = false;
            }

            if (Node == null) { return false; }

            // These placeholders are overwritten by the culture lookup below before they are used;
            // if that lookup fails, retval is false and the replacement step is skipped.
            char CS = '1';
            char CS_ALT = '1';
            string val = Node.InnerText;

            if (retval)
            {
                try
                {
                    // Convert.ToChar needs a string of exactly one character. A culture whose
                    // decimal separator is longer throws here, and the read then fails with false.
                    CS = Convert.ToChar(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                    if (CS == '.') { CS_ALT = ','; }
                    else { CS_ALT = '.'; }
                }
                catch (System.Exception ex)
                {
                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, string.Format("GetXMLDoubleValue: Exception: {0}", ex.Message));
                    }

                    retval = false;
                }
            }

            if (retval)
            {
                try
                {
                    // For example, under a culture that uses ',', CS is ',' and CS_ALT is '.', so
                    // "2.5" becomes "2,5" and converts to 2.5. The text should carry no grouping
                    // character, because that character would also be rewritten.
                    if (val.IndexOf(CS_ALT, 0) > -1)
                    {
                        val = val.Replace(CS_ALT, CS);
                    }
                }
                catch (System.Exception ex)
                {
                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, string.Format("GetXMLDoubleValue: Exception: {0}", ex.Message));
                    }

                    retval = false;
                }
            }

            if (retval)
            {
                try { value = Convert.ToDouble(val); }
                catch (System.Exception ex)
                {
                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, string.Format("GetXMLDoubleValue: Exception: {0}", ex.Message));
                    }

                    retval = false;
                }
            }

            return retval;
        }

        /// <summary>
        /// Only the exact strings "True" and "False", as produced by Boolean.ToString, are
        /// accepted. Text such as "true" or "1" is logged as unknown and returns false, with value
        /// left false.
        /// </summary>
        public static bool GetXMLBoolValue(XmlNode node, string ID, out bool value)
        {
            value = false;
            bool retval = true;

            //get node
            XmlNode Node = null;
            try
            {
                retval = XMLTools.GetSubNode(node, ID, out Node);
                if (!retval || Node == null)
                {
                    throw new System.Exception(string.Format("Could not find the sub node: {0}", ID));
                }
            }
            catch (System.Exception ex)
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, string.Format("GetXMLBoolValue: Exception: {0}", ex.Message));
                }

                retval = false;
            }

            //get value
            if (Node == null) { return false; }
            if (retval)
            {
                try
                {
                    if (Node.InnerText == "True") { value = true; }
                    else if (Node.InnerText == "False") { value = false; }
                    else
                    {
                        throw new System.Exception(string.Format("Unknown bool value: {0}", Node.InnerText));
                    }
                }
                catch (System.Exception ex)
                {
                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, string.Format("GetXMLBoolValue: Exception: {0}", ex.Message));
                    }

                    retval = false;
                }
            }

            return retval;
        }
    }
}
