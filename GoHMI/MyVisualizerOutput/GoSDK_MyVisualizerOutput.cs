using System;
using static GoHMI.Types;
using System.Xml;
using System.Drawing;
using System.Collections.Generic;

namespace GoHMI.MyVisualizerOutput
{
    /// <summary>
    /// Contains the settings of the labelled frame;
    /// 
    /// Properties:
    /// 
    /// bool ShowLabelledFrame
    /// LabelledFrameType RangeType
    /// double LabelledFrameFixedRangeXMin
    /// double LabelledFrameFixedRangeXMax
    /// double LabelledFrameFixedRangeYMin
    /// double LabelledFrameFixedRangeYMax
    /// double LabelledFrameFixedRangeZMin
    /// double LabelledFrameFixedRangeZMax
    /// ZScalingMethod_3D ZScaling3DMethod
    /// double ZScaling3DFixed_ZMin
    /// double ZScaling3DFixed_ZMax
    /// </summary>
    public class LabelledFrame
    {
        /// <summary>
        /// IsValid checks the fixed X, Y and Z ranges only with lft_Fixed, and the Z scaling limits
        /// only with zsm_FixedScaling.
        /// </summary>
        private bool _showLabelledFrame;                            // If true, a labelled frame is drawn
        private LabelledFrameType _rangeType;                       // Fixed or Gocator depended range
        private double _labelledFrameFixedRangeXMin;                // Fixed X minimum labelled frame range in [mm]
        private double _labelledFrameFixedRangeXMax;                // Fixed X maximum labelled frame range in [mm]
        private double _labelledFrameFixedRangeYMin;                // Fixed Y minimum labelled frame range in [mm]
        private double _labelledFrameFixedRangeYMax;                // Fixed Y maximum labelled frame range in [mm]
        private double _labelledFrameFixedRangeZMin;                // Fixed Z minimum labelled frame range in [mm]
        private double _labelledFrameFixedRangeZMax;                // Fixed Z maximum labelled frame range in [mm]
        private ZScalingMethod_3D _zScaling3DMethod;                // Scaling mode
        private double _zScaling3DFixed_ZMin;                       // Fixed Z minimum value for Z scaling in [mm]
        private double _zScaling3DFixed_ZMax;                       // Fixed Z maximum value for Z scaling in [mm]

        #region Properties

        /// <summary>
        /// If true, a labelled frame is drawn
        /// </summary>
        public bool ShowLabelledFrame
        {
            get { return _showLabelledFrame; }
            set { _showLabelledFrame = value; }
        }

        /// <summary>
        /// Fixed or Gocator depended range
        /// </summary>
        public LabelledFrameType RangeType
        {
            get { return _rangeType; }
            set { _rangeType = value; }
        }

        /// <summary>
        /// Fixed X minimum labelled frame range in [mm]
        /// </summary>
        public double LabelledFrameFixedRangeXMin
        {
            get { return _labelledFrameFixedRangeXMin; }
            set { _labelledFrameFixedRangeXMin = value; }
        }

        /// <summary>
        /// Fixed X maximum labelled frame range in [mm]
        /// </summary>
        public double LabelledFrameFixedRangeXMax
        {
            get { return _labelledFrameFixedRangeXMax; }
            set { _labelledFrameFixedRangeXMax = value; }
        }

        /// <summary>
        /// Fixed Y minimum labelled frame range in [mm]
        /// </summary>
        public double LabelledFrameFixedRangeYMin
        {
            get { return _labelledFrameFixedRangeYMin; }
            set { _labelledFrameFixedRangeYMin = value; }
        }

        /// <summary>
        /// Fixed Y maximum labelled frame range in [mm]
        /// </summary>
        public double LabelledFrameFixedRangeYMax
        {
            get { return _labelledFrameFixedRangeYMax; }
            set { _labelledFrameFixedRangeYMax = value; }
        }

        /// <summary>
        /// Fixed Z minimum labelled frame range in [mm]
        /// </summary>
        public double LabelledFrameFixedRangeZMin
        {
            get { return _labelledFrameFixedRangeZMin; }
            set { _labelledFrameFixedRangeZMin = value; }
        }

        /// <summary>
        /// Fixed Z maximum labelled frame range in [mm]
        /// </summary>
        public double LabelledFrameFixedRangeZMax
        {
            get { return _labelledFrameFixedRangeZMax; }
            set { _labelledFrameFixedRangeZMax = value; }
        }

        /// <summary>
        /// Scaling mode
        /// </summary>
        public ZScalingMethod_3D ZScaling3DMethod
        {
            get { return _zScaling3DMethod; }
            set { _zScaling3DMethod = value; }
        }

        /// <summary>
        /// Fixed Z minimum value for Z scaling in [mm]
        /// </summary>
        public double ZScaling3DFixed_ZMin
        {
            get { return _zScaling3DFixed_ZMin; }
            set { _zScaling3DFixed_ZMin = value; }
        }

        /// <summary>
        /// Fixed Z maximum value for Z scaling in [mm]
        /// </summary>
        public double ZScaling3DFixed_ZMax
        {
            get { return _zScaling3DFixed_ZMax; }
            set { _zScaling3DFixed_ZMax = value; }
        }
        #endregion

        /// <summary>
        /// Default constructor.
        /// </summary>
        public LabelledFrame()
        {
            Clear();
        }

        /// <summary>
        /// Clears all parameter.
        /// </summary>
        public void Clear()
        {
            // These defaults are also what ReadXML leaves behind whenever a read fails. Each fixed
            // range spans 100 mm, so the values pass IsValid even after switching to lft_Fixed or
            // zsm_FixedScaling.
            _showLabelledFrame = true;
            _rangeType = LabelledFrameType.lft_Gocator;
            _labelledFrameFixedRangeXMin = -50.0;
            _labelledFrameFixedRangeXMax = +50.0;
            _labelledFrameFixedRangeYMin = -50.0;
            _labelledFrameFixedRangeYMax = +50.0;
            _labelledFrameFixedRangeZMin = -50.0;
            _labelledFrameFixedRangeZMax = +50.0;

            _zScaling3DMethod = ZScalingMethod_3D.zsm_Separated;
            _zScaling3DFixed_ZMin = -50.0;
            _zScaling3DFixed_ZMax = +50.0;
        }

        /// <summary>
        /// Assigns all parameters from the source labelled frame settings to this instance.
        /// </summary>
        /// <param name="source">Source LabelledFrame</param>
        public void AssignFrom(LabelledFrame source)
        {
            // Every field is overwritten, so no Clear is needed first. A null source throws at
            // this first line, before any field changes.
            _showLabelledFrame = source._showLabelledFrame;
            _rangeType = source._rangeType;
            _labelledFrameFixedRangeXMin = source._labelledFrameFixedRangeXMin;
            _labelledFrameFixedRangeXMax = source._labelledFrameFixedRangeXMax;
            _labelledFrameFixedRangeYMin = source._labelledFrameFixedRangeYMin;
            _labelledFrameFixedRangeYMax = source._labelledFrameFixedRangeYMax;
            _labelledFrameFixedRangeZMin = source._labelledFrameFixedRangeZMin;
            _labelledFrameFixedRangeZMax = source._labelledFrameFixedRangeZMax;

            _zScaling3DMethod = source._zScaling3DMethod;
            _zScaling3DFixed_ZMin = source._zScaling3DFixed_ZMin;
            _zScaling3DFixed_ZMax = source._zScaling3DFixed_ZMax;
        }

        /// <summary>
        /// Checks the content of the class on correctness.
        /// </summary>
        /// <returns>Is true if valid; False if there are errors</returns>
        public bool IsValid()
        {
            // Starts valid; only the checks for the selected range type and scaling method can
            // turn it false.
            bool result = true;

            // check labelled frame range
            if(RangeType == LabelledFrameType.lft_Fixed)
            {
                // Each axis needs its maximum strictly more than 0.1 mm above its minimum. XMin 0
                // with XMax 0.1 fails, while XMax 0.2 passes. One failing axis fails the whole
                // check.
                result = (_labelledFrameFixedRangeXMin + 0.1 < _labelledFrameFixedRangeXMax) &&
                            (_labelledFrameFixedRangeYMin + 0.1 < _labelledFrameFixedRangeYMax) &&
                            (_labelledFrameFixedRangeZMin + 0.1 < _labelledFrameFixedRangeZMax);
            }

            // Z scaling is checked only when the frame range passed, so the first failing check
            // decides the result.
            if(result)
            {
                // check z scaling
                if(_zScaling3DMethod == ZScalingMethod_3D.zsm_FixedScaling)
                {
                    // Unlike the frame range, equality is allowed here: the gap must be at least
                    // 0.01 mm. ZMin 0 with ZMax 0.01 passes, and ZMax 0.005 fails.
                    result = _zScaling3DFixed_ZMin <= (_zScaling3DFixed_ZMax - 0.01);
                }
            }

            return result;
        }


        /// <summary>
        /// Gets the node name of the LabelledFrame class.
        /// </summary>
        /// <returns>Node name</returns>
        public string GetNodeName()
        {
            // WriteXML and ReadXML reject every node with another name, so changing this string
            // makes them refuse nodes written under the old name.
            return "General_settings";
        }

        /// <summary>
        /// Writes the labelled frame settings to the parent node
        /// </summary>
        /// <param name="node">Parent node ref</param>
        /// <returns>Is true if successful</returns>
        public bool WriteXML(ref XmlNode node)
        {
            // The caller must supply an existing node named General_settings; this method fills it
            // but does not create it.
            if(node == null)
            {
                // Logged only when the Error level is at or above Constants.MyLogLevel; the false
                // return signals the failure either way.
                if ((int)LogLevel.Error >= (int)Constants.MyLogLevel)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(LogLevel.Error, DateTime.Now, "LabelledFrame: WriteXML: Missing node!");
                }
                return false;
            }

            bool result = true;

            if(node.Name != GetNodeName())
            {
                if ((int)LogLevel.Error >= (int)Constants.MyLogLevel)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(LogLevel.Error, DateTime.Now, "LabelledFrame: WriteXML: Wrong node name!");
                }
                return false;
            }
            // Old content is removed first, so writing twice into the same node does not duplicate
            // the elements. RemoveAll also drops the node's attributes.
            if(node.HasChildNodes)
            {
                node.RemoveAll();
            }
            // New elements must come from the document that owns the node, because AppendChild
            // throws ArgumentException for nodes created by another document.
            XmlDocument oParentXMLDocument = node.OwnerDocument;
            if(oParentXMLDocument == null)
            {
                if (node.NodeType == XmlNodeType.Document)
                {
                    oParentXMLDocument = (XmlDocument)(node);
                }
                else
                {
                    if ((int)LogLevel.Error >= (int)Constants.MyLogLevel)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(LogLevel.Error, DateTime.Now, "LabelledFrame: WriteXML: Node owner is not a XML document");
                    }
                    return false;
                }
            }

            XmlElement OneElement = null;                   // will be the current element
            XmlText OneText = null;                         // will be the current text

            // Element names and value formats here must match what ReadXML looks for. Renaming an
            // element here means ReadXML can no longer read it back.
            try
            {
                // create new element "ShowLabelledFrame"
                OneElement = oParentXMLDocument.CreateElement(string.Empty, "ShowLabelledFrame", string.Empty);
                // bool.ToString writes "True" or "False".
                OneText = oParentXMLDocument.CreateTextNode(_showLabelledFrame.ToString());
                OneElement.AppendChild(OneText);
                node.AppendChild(OneElement);

                // create new element "RangeType"
                OneElement = oParentXMLDocument.CreateElement(string.Empty, "RangeType", string.Empty);
                // The enum member name is written, such as lft_Fixed. ReadXML compares against
                // these names, so renaming a member makes stored values fail to load.
                OneText = oParentXMLDocument.CreateTextNode(_rangeType.ToString());
                OneElement.AppendChild(OneText);
                node.AppendChild(OneElement);

                // create new element "Range-XMin"
                OneElement = oParentXMLDocument.CreateElement(string.Empty, "Range-XMin", string.Empty);
                // F3 keeps three decimals and rounds the rest, so 12.34567 is stored as 12.346 and
                // finer values are lost on a round trip. It formats with the current culture, so
                // the decimal separator follows the system settings.
                OneText = oParentXMLDocument.CreateTextNode(_labelledFrameFixedRangeXMin.ToString("F3"));
                OneElement.AppendChild(OneText);
                node.AppendChild(OneElement);

                // create new element "Range-XMax"
                OneElement = oParentXMLDocument.CreateElement(string.Empty, "Range-XMax", string.Empty);
                OneText = oParentXMLDocument.CreateTextNode(_labelledFrameFixedRangeXMax.ToString("F3"));
                OneElement.AppendChild(OneText);
                node.AppendChild(OneElement);

                // create new element "Range-YMin"
                OneElement = oParentXMLDocument.CreateElement(string.Empty, "Range-YMin", string.Empty);
                OneText = oParentXMLDocument.CreateTextNode(_labelledFrameFixedRangeYMin.ToString("F3"));
                OneElement.AppendChild(OneText);
                node.AppendChild(OneElement);

                // create new element "Range-YMax"
                OneElement = oParentXMLDocument.CreateElement(string.Empty, "Range-YMax", string.Empty);
                OneText = oParentXMLDocument.CreateTextNode(_labelledFrameFixedRangeYMax.ToString("F3"));
                OneElement.AppendChild(OneText);
                node.AppendChild(OneElement);

                // create new element "Range-ZMin"
                OneElement = oParentXMLDocument.CreateElement(string.Empty, "Range-ZMin", string.Empty);
                OneText = oParentXMLDocument.CreateTextNode(_labelledFrameFixedRangeZMin.ToString("F3"));
                OneElement.AppendChild(OneText);
                node.AppendChild(OneElement);

                // create new element "Range-ZMax"
                OneElement = oParentXMLDocument.CreateElement(string.Empty, "Range-ZMax", string.Empty);
                OneText = oParentXMLDocument.CreateTextNode(_labelledFrameFixedRangeZMax.ToString("F3"));
                OneElement.AppendChild(OneText);
                node.AppendChild(OneElement);

                // create new element "ZScaling_3D"
                OneElement = oParentXMLDocument.CreateElement(string.Empty, "ZScaling_3D", string.Empty);
                // As with RangeType, the member name of ZScalingMethod_3D is written.
                OneText = oParentXMLDocument.CreateTextNode(_zScaling3DMethod.ToString());
                OneElement.AppendChild(OneText);
                node.AppendChild(OneElement);

                // create new element "ZScaling-ZMin"
                OneElement = oParentXMLDocument.CreateElement(string.Empty, "ZScaling-ZMin", string.Empty);
                OneText = oParentXMLDocument.CreateTextNode(_zScaling3DFixed_ZMin.ToString("F3"));
                OneElement.AppendChild(OneText);
                node.AppendChild(OneElement);

                // create new element "ZScaling-ZMax"
                OneElement = oParentXMLDocument.CreateElement(string.Empty, "ZScaling-ZMax", string.Empty);
                OneText = oParentXMLDocument.CreateTextNode(_zScaling3DFixed_ZMax.ToString("F3"));
                OneElement.AppendChild(OneText);
                node.AppendChild(OneElement);
            }

            catch (System.InvalidOperationException exc)
            {
                string debugStr = exc.Message;
                // Elements appended before the exception stay in the node, so a failed write can
                // leave only part of the settings behind.
                result = false;
                if ((int)LogLevel.Error >= (int)Constants.MyLogLevel)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(LogLevel.Error, DateTime.Now, "LabelledFrame: WriteXML: Exception: " + exc.Message);
                }
            }

            catch (System.ArgumentException exc)
            {
                string debugStr = exc.Message;
                result = false;
                if ((int)LogLevel.Error >= (int)Constants.MyLogLevel)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(LogLevel.Error, DateTime.Now, "LabelledFrame: WriteXML: Exception: " + exc.Message);
                }
            }

            return result;
        }

        /// <summary>
        /// Reads the labelled frame settings from the parent node
        /// </summary>
        /// <param name="node">node which contains the labelled frame setting tag</param>
        /// <returns>Is true if successful</returns>
        public bool ReadXML(XmlNode node)
        {
            if(node == null)
            {
                if ((int)LogLevel.Error >= (int)Constants.MyLogLevel)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(LogLevel.Error, DateTime.Now, "LabelledFrame: ReadXML: Missing node");
                }
                return false;
            }

            bool result = true;

            if (node.Name != GetNodeName())
            {
                if ((int)LogLevel.Error >= (int)Constants.MyLogLevel)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(LogLevel.Error, DateTime.Now, "LabelledFrame: ReadXML: Wrong node name");
                }
                return false;
            }

            if(node.OwnerDocument == null)
            {
                if (node.NodeType == XmlNodeType.Document)
                {
                    XmlDocument oParentXMLDocument = (XmlDocument)(node);
                }
                else
                {
                    if ((int)LogLevel.Error >= (int)Constants.MyLogLevel)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(LogLevel.Error, DateTime.Now, "LabelledFrame: ReadXML: Node owner is not a XML document");
                    }
                    return false;
                }
            }

            // Checks that fail above return before this point and leave the current values
            // untouched. From here on the instance starts from the defaults. Together with the
            // final Clear, a failed read never leaves a mix of read and default values.
            Clear();

            string sOneName;
            string sElementName = "";                                   // will be part of the element string of each element
            double oneDblValue;
            bool oneBoolValue;
            string oneStringValue;

            // Each following element is read only if every earlier one succeeded. The first
            // failure is logged, and all remaining reads are skipped.
            sOneName = sElementName + "ShowLabelledFrame";
            result = XMLTools.GetXMLBoolValue(node, sOneName, out oneBoolValue);
            if (result)
            {
                _showLabelledFrame = oneBoolValue;
            }
            else
            {
                if ((int)LogLevel.Error >= (int)Constants.MyLogLevel)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(LogLevel.Error, DateTime.Now, "LabelledFrame: ReadXML: Error on reading from \"ShowLabelledFrame\"");
                }
            }


            if (result)
            {
                sOneName = sElementName + "RangeType";
                result = XMLTools.GetXMLStringValue(node, sOneName, out oneStringValue);
                if (result)
                {
                    // The comparison is exact and case-sensitive against the names WriteXML
                    // stores. Any other text, including a different case, fails the whole read.
                    if(oneStringValue == LabelledFrameType.lft_Fixed.ToString())
                    {
                        _rangeType = LabelledFrameType.lft_Fixed;
                    }
                    else if(oneStringValue == LabelledFrameType.lft_Gocator.ToString())
                    {
                        _rangeType = LabelledFrameType.lft_Gocator;
                    }
                    else
                    {
                        result = false;
                        if ((int)LogLevel.Error >= (int)Constants.MyLogLevel)
                        {
                            Loggers.Instance.GeneralLogInstance.AddMessageToLogView(LogLevel.Error, DateTime.Now, "LabelledFrame: ReadXML: Unknown  \"RangeType\"");
                        }
                    }
                }
                else
                {
                    if ((int)LogLevel.Error >= (int)Constants.MyLogLevel)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(LogLevel.Error, DateTime.Now, "LabelledFrame: ReadXML: Error on reading from \"RangeType\"");
                    }
                }
            }

            // Values are stored as read; whether each minimum lies below its maximum is checked
            // only by IsValid, not here.
            if (result)
            {
                sOneName = sElementName + "Range-XMin";
                result = XMLTools.GetXMLDoubleValue(node, sOneName, out oneDblValue);
                if (result)
                {
                    _labelledFrameFixedRangeXMin = oneDblValue;
                }
                else
                {
                    if ((int)LogLevel.Error >= (int)Constants.MyLogLevel)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(LogLevel.Error, DateTime.Now, "LabelledFrame: ReadXML: Error on reading from \"Range-XMin\"");
                    }
                }
            }

            if (result)
            {
                sOneName = sElementName + "Range-XMax";
                result = XMLTools.GetXMLDoubleValue(node, sOneName, out oneDblValue);
                if (result)
                {
                    _labelledFrameFixedRangeXMax = oneDblValue;
                }
                else
                {
                    if ((int)LogLevel.Error >= (int)Constants.MyLogLevel)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(LogLevel.Error, DateTime.Now, "LabelledFrame: ReadXML: Error on reading from \"Range-XMax\"");
                    }
                }
            }

            if (result)
            {
                sOneName = sElementName + "Range-YMin";
                result = XMLTools.GetXMLDoubleValue(node, sOneName, out oneDblValue);
                if (result)
                {
                    _labelledFrameFixedRangeYMin = oneDblValue;
                }
                else
                {
                    if ((int)LogLevel.Error >= (int)Constants.MyLogLevel)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(LogLevel.Error, DateTime.Now, "LabelledFrame: ReadXML: Error on reading from \"Range-YMin\"");
                    }
                }
            }

            if (result)
            {
                sOneName = sElementName + "Range-YMax";
                result = XMLTools.GetXMLDoubleValue(node, sOneName, out oneDblValue);
                if (result)
                {
                    _labelledFrameFixedRangeYMax = oneDblValue;
                }
                else
                {
                    if ((int)LogLevel.Error >= (int)Constants.MyLogLevel)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(LogLevel.Error, DateTime.Now, "LabelledFrame: ReadXML: Error on reading from \"Range-YMax\"");
                    }
                }
            }

            if (result)
            {
                sOneName = sElementName + "Range-ZMin";
                result = XMLTools.GetXMLDoubleValue(node, sOneName, out oneDblValue);
                if (result)
                {
                    _labelledFrameFixedRangeZMin = oneDblValue;
                }
                else
                {
                    if ((int)LogLevel.Error >= (int)Constants.MyLogLevel)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(LogLevel.Error, DateTime.Now, "LabelledFrame: ReadXML: Error on reading from \"Range-ZMin\"");
                    }
                }
            }

            if (result)
            {
                sOneName = sElementName + "Range-ZMax";
                result = XMLTools.GetXMLDoubleValue(node, sOneName, out oneDblValue);
                if (result)
                {
                    _labelledFrameFixedRangeZMax = oneDblValue;
                }
                else
                {
                    if ((int)LogLevel.Error >= (int)Constants.MyLogLevel)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(LogLevel.Error, DateTime.Now, "LabelledFrame: ReadXML: Error on reading from \"Range-ZMax\"");
                    }
                }
            }

            if (result)
            {
                sOneName = sElementName + "ZScaling_3D";
                result = XMLTools.GetXMLStringValue(node, sOneName, out oneStringValue);
                if (result)
                {
                    // Only these three member names are accepted; any other text fails the read.
                    if(oneStringValue == ZScalingMethod_3D.zsm_FixedScaling.ToString())
                    {
                        _zScaling3DMethod = ZScalingMethod_3D.zsm_FixedScaling;
                    }
                    else if(oneStringValue == ZScalingMethod_3D.zsm_MinMaxAll.ToString())
                    {
                        _zScaling3DMethod = ZScalingMethod_3D.zsm_MinMaxAll;
                    }
                    else if(oneStringValue == ZScalingMethod_3D.zsm_Separated.ToString())
                    {
                        _zScaling3DMethod = ZScalingMethod_3D.zsm_Separated;
                    }
                    else
                    {
                        result = false;
                        if ((int)LogLevel.Error >= (int)Constants.MyLogLevel)
                        {
                            Loggers.Instance.GeneralLogInstance.AddMessageToLogView(LogLevel.Error, DateTime.Now, "LabelledFrame: ReadXML: Unknown mode for \"ZScaling_3D\"");
                        }
                    }
                }
                else
                {
                    if ((int)LogLevel.Error >= (int)Constants.MyLogLevel)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(LogLevel.Error, DateTime.Now, "LabelledFrame: ReadXML: Error on reading from \"ZScaling_3D\"");
                    }
                }
            }

            if (result)
            {
                sOneName = sElementName + "ZScaling-ZMin";
                result = XMLTools.GetXMLDoubleValue(node, sOneName, out oneDblValue);
                if (result)
                {
                    _zScaling3DFixed_ZMin = oneDblValue;
                }
                else
                {
                    if ((int)LogLevel.Error >= (int)Constants.MyLogLevel)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(LogLevel.Error, DateTime.Now, "LabelledFrame: ReadXML: Error on reading from \"ZScaling-ZMin\"");
                    }
                }
            }

            if (result)
            {
                sOneName = sElementName + "ZScaling-ZMax";
                result = XMLTools.GetXMLDoubleValue(node, sOneName, out oneDblValue);
                if (result)
                {
                    _zScaling3DFixed_ZMax = oneDblValue;
                }
                else
                {
                    if ((int)LogLevel.Error >= (int)Constants.MyLogLevel)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(LogLevel.Error, DateTime.Now, "LabelledFrame: ReadXML: Error on reading from \"ZScaling-ZMax\"");
                    }
                }
            }

            // Any failure discards everything read so far, so the caller sees either all stored
            // values or the defaults.
            if (!result)
            {
                Clear();
            }

            return result;
        }
    }

    /// <summary>
    /// This base class is used to do all common visualizer element tasks.
    /// </summary>
    public abstract class ElementBase
    {
        protected ElementType _type;
        protected ElementDefinitionMethod _definition;
        protected double _transparency;
        protected double _size;
        protected Color _myColor;

        #region Properties

        /// <summary>
        /// Type of element
        /// </summary>
        public abstract ElementType Type
        {
            // Type has no setter, so a derived class can only set it through _type.
            get;
        }

        /// <summary>
        /// Element definition method
        /// </summary>
        public abstract ElementDefinitionMethod Definition
        {
            get;
            set;
        }

        /// <summary>
        /// Transparency value 0 .. 1
        /// </summary>
        public abstract double Transparency
        {
            get;
            set;
        }

        /// <summary>
        /// Element size
        /// </summary>
        public abstract double Size
        {
            get;
            set;
        }

        /// <summary>
        /// Mapping color
        /// </summary>
        public abstract Color MyColor
        {
            get;
            set;
        }
        #endregion

        /// <summary>
        /// Default Constructor
        /// </summary>
        public ElementBase()
        {
            // Only type and definition get start values here. _transparency and _size start at 0
            // and _myColor at default(Color), the empty color, until a derived class sets them.
            // Derived constructors run after this one and can override both defaults.
            _type = ElementType.elem_Invalid;
            _definition = ElementDefinitionMethod.edm_Undefined;
        }

        /// <summary>
        /// Assigns all visualizer element parameters from the source object
        /// </summary>
        /// <param name="source">Source ElementBase</param>
        /// <returns>Is true if successful</returns>
        public abstract bool AssignFromBase(ElementBase source);

        /// <summary>
        /// Returns the measurements IDs used by the element
        /// </summary>
        /// <param name="MeasIDs">Return Measurements ID list</param>
        public abstract void GetMeasIDList(ref List<int> MeasIDs);

        /// <summary>
        /// Returns the point feature IDs used by the element
        /// </summary>
        /// <param name="FeatIDs">Return a Feature ID list</param>
        public abstract void GetPointFeatureIDList(ref List<int> FeatIDs);

        /// <summary>
        /// Returns the line feature IDs used by the element
        /// </summary>
        /// <param name="FeatIDs">Return a Feature ID list</param>
        public abstract void GetLineFeatureIDList(ref List<int> FeatIDs);

        /// <summary>
        /// Returns the plane feature IDs used by the element
        /// </summary>
        /// <param name="FeatIDs">Return a Feature ID list</param>
        public abstract void GetPlaneFeatureIDList(ref List<int> FeatIDs);

        /// <summary>
        /// Returns the circle feature IDs used by the element
        /// </summary>
        /// <param name="FeatIDs">Return a Feature ID list</param>
        public abstract void GetCircleFeatureIDList(ref List<int> FeatIDs);

        /// <summary>
        /// Returns the tool ids used by the element
        /// </summary>
        /// <param name="ToolDataIDs">Retun a ToolData ID list</param>
        public abstract void GetToolDataIDList(ref List<int> ToolDataIDs);

        /// <summary>
        /// Returns the surface data sources used by the element
        /// </summary>
        /// <param name="DataSources">List of surface data sources</param>
        public abstract void GetSurfaceDataSourceList(ref List<int> DataSources);

        /// <summary>
        /// Returns the surface intensity data sources used by the element
        /// </summary>
        /// <param name="DataSources">List of surface intensity data sources</param>
        public abstract void GetSurfaceIntensityDataSourceList(ref List<int> DataSources);

        /// <summary>
        /// Returns the profile data sources used by the element
        /// </summary>
        /// <param name="DataSources">List of profile data sources</param>
        public abstract void GetProfileDataSourceList(ref List<int> DataSources);

        /// <summary>
        /// Gets the node name of the ElementBase class
        /// </summary>
        /// <returns>Node name</returns>
        public abstract string GetNodeName();

        /// <summary>
        /// Writes the visualizer element properties to the parent node
        /// </summary>
        /// <param name="node">Parent node ref</param>
        /// <returns>Is true if successful</returns>
        public abstract bool WriteXML(ref XmlNode node);

        /// <summary>
        /// Read the visualizer element properties from the parent node
        /// </summary>
        /// <param name="node">node which contains the visualizer element properties</param>
        /// <returns>Is true if successful</returns>
        public abstract bool ReadXML(XmlNode node);
    }

}
