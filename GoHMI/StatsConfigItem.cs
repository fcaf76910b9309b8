/*
 * Holds one statistics configuration and saves it to or loads it from XML. The configuration gives
 * the statistics to compute for a measurement ID, a limit type with user limits and optional warn
 * limits, and a name, serial and job name. The chosen statistics live in a single integer bitmask,
 * _calcWhat, which the Calc properties, GetStats, SetStats and the add and remove helpers all read
 * or rewrite. Clear holds the defaults; ReadXML and ReadFromXMLFile call it on failure, so a
 * failed load never leaves a half-filled item. WriteXML and ReadXML work on a node named by
 * GetNodeName, and the file methods wrap them with the XMLDoc helper.
 */
using System;
using System.Linq;
using System.Xml;

namespace GoHMI
{
    public class StatsConfigItem
    {
        private string _name = "";
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        private int _serial = 0;
        public int Serial
        {
            get { return _serial; }
            set { _serial = value; }
        }
        private string _jobName = "";
        public string Jobname
        {
            get { return _jobName; }
            set { _jobName = value; }
        }
        /// <summary>
        /// Bitmask of Types.StatsCalc flags, stored and written to XML as a plain integer; each
        /// Calc property tests one flag with a bitwise AND.
        /// </summary>
        private int _calcWhat = 0;
        public int CalcWhat
        {
            get { return _calcWhat; }
            set { _calcWhat = value; }
        }
        /// <summary>
        /// Each of the simple Calc properties is true as soon as any bit of its flag is set in
        /// _calcWhat.
        /// </summary>
        public bool CalcAverage
        {
            get
            {
                return (((_calcWhat & (int)Types.StatsCalc.sc_Average) != 0) ? true : false);
            }
        }
        public bool CalcMinimum
        {
            get
            {
                return (((_calcWhat & (int)Types.StatsCalc.sc_Minimum) != 0) ? true : false);
            }
        }
        public bool CalcMaximum
        {
            get
            {
                return (((_calcWhat & (int)Types.StatsCalc.sc_Maximum) != 0) ? true : false);
            }
        }
        public bool CalcRange
        {
            get
            {
                return (((_calcWhat & (int)Types.StatsCalc.sc_Range) != 0) ? true : false);
            }
        }
        public bool CalcStdDev
        {
            get
            {
                return (((_calcWhat & (int)Types.StatsCalc.sc_StdDev) != 0) ? true : false);
            }
        }
        /// <summary>
        /// Pass, like Fail and Warn, also needs a limit type other than lc_None, so a set bit alone
        /// is not enough; e.g. with sc_Pass set and _limitType lc_None this returns false.
        /// </summary>
        public bool CalcPass
        {
            get
            {
                return (((_calcWhat & (int)Types.StatsCalc.sc_Pass) != 0) && _limitType != Types.LimitConfig.lc_None) ? true : false;
            }
        }
        public bool CalcFail
        {
            get
            {
                return (((_calcWhat & (int)Types.StatsCalc.sc_Fail) != 0) && _limitType != Types.LimitConfig.lc_None) ? true : false;
            }
        }
        /// <summary>
        /// Warn also needs _useWarnLimit, so three conditions must hold at once: the flag is set,
        /// limits are configured and warn limits are switched on.
        /// </summary>
        public bool CalcWarn
        {
            get
            {
                return (((_calcWhat & (int)Types.StatsCalc.sc_Warn) != 0) && _limitType != Types.LimitConfig.lc_None && _useWarnLimit) ? true : false;
            }
        }
        public bool CalcInvalid
        {
            get
            {
                return (((_calcWhat & (int)Types.StatsCalc.sc_Invalid) != 0) ? true : false);
            }
        }
        public bool CalcOverflow
        {
            get
            {
                return (((_calcWhat & (int)Types.StatsCalc.sc_Overflow) != 0) ? true : false);
            }
        }
        /// <summary>
        /// The default -1 means no measurement is chosen, which IsValid rejects.
        /// </summary>
        private int _measID = -1;
        public int MeasID
        {
            get { return _measID; }
            set { _measID = value; }
        }
        /// <summary>
        /// While this is lc_None, CalcPass, CalcFail and CalcWarn all report false whatever
        /// _calcWhat holds.
        /// </summary>
        private Types.LimitConfig _limitType = Types.LimitConfig.lc_None;
        public Types.LimitConfig LimitType
        {
            get { return _limitType; }
            set { _limitType = value; }
        }
        /// <summary>
        /// The defaults -1000/1000 for the user limits and -800/800 for the warn limits are
        /// repeated in Clear, and the two places have to stay equal.
        /// </summary>
        private double _userLimitMin = -1000;
        public double UserLimitMin
        {
            get { return _userLimitMin; }
            set { _userLimitMin = value; }
        }
        private double _userLimitMax = 1000;
        public double UserLimitMax
        {
            get { return _userLimitMax; }
            set { _userLimitMax = value; }
        }
        private bool _useWarnLimit = false;     // Warn limits or Ignore for stats calc
        public bool UseWarnLimit
        {
            get { return _useWarnLimit; }
            set { _useWarnLimit = value; }
        }
        private double _warnLimitMin = -800;
        public double WarnLimitMin
        {
            get { return _warnLimitMin; }
            set { _warnLimitMin = value; }
        }
        private double _warnLimitMax = 800;
        public double WarnLimitMax
        {
            get { return _warnLimitMax; }
            set { _warnLimitMax = value; }
        }
        /// <summary>
        /// Runs Clear, so a new item equals a cleared one.
        /// </summary>
        public StatsConfigItem()
        {
            Clear();
        }
        /// <summary>
        /// Copies every argument as given without any check, so calcWhat may carry any bits.
        /// </summary>
        public StatsConfigItem(string name, int serial, string jobName, int calcWhat, int measID, Types.LimitConfig limitType, double userLimitMin,
            double userLimitMax, bool useWarnLimit, double warnLimitMin, double warnLimitMax)
        {
            _name = name;
            _serial = serial;
            _jobName = jobName;
            _calcWhat = calcWhat;
            _measID = measID;
            _limitType = limitType;
            _userLimitMin = userLimitMin;
            _userLimitMax = userLimitMax;
            _useWarnLimit = useWarnLimit;
            _warnLimitMin = warnLimitMin;
            _warnLimitMax = warnLimitMax;
        }
        /// <summary>
        /// Resets every field to its initial value; ReadXML calls this first and again on any
        /// failure so that partly read values are dropped.
        /// </summary>
        public void Clear()
        {
            _name = "";
            _serial = 0;
            _jobName = "";
            _calcWhat = 0;
            _measID = -1;
            _limitType = Types.LimitConfig.lc_None;
            _userLimitMin = -1000;
            _userLimitMax = 1000;
            _useWarnLimit = false;
            _warnLimitMin = -800;
            _warnLimitMax = 800;
        }
        /// <summary>
        /// Only the measurement ID is checked: any value of 1 or more passes, while the default -1
        /// and 0 fail; the name, limits and calcWhat are not looked at.
        /// </summary>
        public bool IsValid()
        {
            // What must be valid
            if (_measID <= 0)
                return (false);

            return (true);
        }
        /// <summary>
        /// Reports the raw bits of _calcWhat; unlike CalcPass, CalcFail and CalcWarn, the pass,
        /// fail and warn outputs here ignore the limit type and the warn-limit switch.
        /// </summary>
        public void GetStats(out bool average, out bool minimum, out bool maximum, out bool range, out bool stdDev,
            out bool pass, out bool fail, out bool warn, out bool invalid, out bool overflow)
        {
            average = ((_calcWhat & (int)Types.StatsCalc.sc_Average) != 0) ? true : false;
            minimum = ((_calcWhat & (int)Types.StatsCalc.sc_Minimum) != 0) ? true : false;
            maximum = ((_calcWhat & (int)Types.StatsCalc.sc_Maximum) != 0) ? true : false;
            range = ((_calcWhat & (int)Types.StatsCalc.sc_Range) != 0) ? true : false;
            stdDev = ((_calcWhat & (int)Types.StatsCalc.sc_StdDev) != 0) ? true : false;
            pass = ((_calcWhat & (int)Types.StatsCalc.sc_Pass) != 0) ? true : false;
            fail = ((_calcWhat & (int)Types.StatsCalc.sc_Fail) != 0) ? true : false;
            warn = ((_calcWhat & (int)Types.StatsCalc.sc_Warn) != 0) ? true : false;
            invalid = ((_calcWhat & (int)Types.StatsCalc.sc_Invalid) != 0) ? true : false;
            overflow = ((_calcWhat & (int)Types.StatsCalc.sc_Overflow) != 0) ? true : false;
        }
        /// <summary>
        /// Rebuilds _calcWhat from zero, so any bit outside the ten flags is dropped. The flag
        /// values are summed rather than OR-ed, so each value may be added only once; a value added
        /// twice would carry into the next higher bit instead of staying set.
        /// </summary>
        public void SetStats(bool average, bool minimum, bool maximum, bool range, bool stdDev, bool pass, bool fail, bool warn,
            bool invalid, bool overflow)
        {
            _calcWhat = 0;
            if (average)
                _calcWhat += (int)Types.StatsCalc.sc_Average;
            if (minimum)
                _calcWhat += (int)Types.StatsCalc.sc_Minimum;
            if (maximum)
                _calcWhat += (int)Types.StatsCalc.sc_Maximum;
            if (range)
                _calcWhat += (int)Types.StatsCalc.sc_Range;
            if (stdDev)
                _calcWhat += (int)Types.StatsCalc.sc_StdDev;
            // Pass shares bit 16 with std dev (Types.StatsCalc), so it is added once.
            if (pass && !stdDev)
                _calcWhat += (int)Types.StatsCalc.sc_Pass;
            if (fail)
                _calcWhat += (int)Types.StatsCalc.sc_Fail;
            if (warn)
                _calcWhat += (int)Types.StatsCalc.sc_Warn;
            if (invalid)
                _calcWhat += (int)Types.StatsCalc.sc_Invalid;
            if (overflow)
                _calcWhat += (int)Types.StatsCalc.sc_Overflow;
        }
        /// <summary>
        /// Sets the flag with OR, so calling it for a flag that is already set changes nothing.
        /// </summary>
        public void AddSingleStat(Types.StatsCalc addThis)
        {
            _calcWhat |= (int)addThis;
        }
        /// <summary>
        /// Clears every bit of the given flag and keeps the rest; removing a flag that is not set
        /// is harmless.
        /// </summary>
        public void RemoveSingleStat(Types.StatsCalc removeThis)
        {
            _calcWhat &= ~((int)removeThis);
        }
        /// <summary>
        /// Copies every field from source, including the name and serial; when source is null it
        /// returns false and leaves this item unchanged.
        /// </summary>
        public bool AssignFrom(StatsConfigItem source)
        {
            if (source == null)
                return (false);

            _name = source._name;
            _serial = source._serial;
            _jobName = source._jobName;
            _calcWhat = source._calcWhat;
            _measID = source._measID;
            _limitType = source._limitType;
            _userLimitMin = source._userLimitMin;
            _userLimitMax = source._userLimitMax;
            _useWarnLimit = source._useWarnLimit;
            _warnLimitMin = source._warnLimitMin;
            _warnLimitMax = source._warnLimitMax;

            return (true);
        }
        // XML
        public string GetNodeName()
        {
            // This name serves both as the root element of files written by WriteToXMLFile and as
            // the required name of any node passed to WriteXML or ReadXML.
            return ("StatsConfigItem");
        }
        /// <summary>
        /// Replaces the children of node with one element per field, written in the same order in
        /// which ReadXML reads them; node must already carry the name from GetNodeName, or nothing
        /// is written.
        /// </summary>
        public bool WriteXML(ref XmlNode node)
        {
            if (node == null)
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "StatsConfigItem: WriteXML: Missing node");
                return (false);
            }
            bool success = true;
            if (node.Name != GetNodeName())
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "StatsConfigItem: WriteXML: Wrong node name");
                return (false);
            }
            // Existing children are removed first so that writing twice into the same node does
            // not duplicate the elements; on an element, RemoveAll also drops its attributes.
            if (node.HasChildNodes)
                node.RemoveAll();
            // Elements must be created by the document that owns node; a document node has no
            // owner, so in that case the node itself is used.
            XmlDocument doc = node.OwnerDocument;
            if (doc == null)
            {
                if (node.NodeType == XmlNodeType.Document)
                    doc = (XmlDocument)node;
                else
                {
                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "StatsConfigItem: WriteXML: Node owner is not a XML document");
                    return (false);
                }
            }
            XmlElement element = null;
            XmlText text = null;
            try
            {
                // Each element gets an empty prefix and namespace, so it carries no namespace.
                element = doc.CreateElement(string.Empty, "Name", string.Empty);
                text = doc.CreateTextNode(_name);
                element.AppendChild(text);
                node.AppendChild(element);

                element = doc.CreateElement(string.Empty, "Serial", string.Empty);
                text = doc.CreateTextNode(_serial.ToString());
                element.AppendChild(text);
                node.AppendChild(element);

                element = doc.CreateElement(string.Empty, "JobName", string.Empty);
                text = doc.CreateTextNode(_jobName);
                element.AppendChild(text);
                node.AppendChild(element);

                element = doc.CreateElement(string.Empty, "Calculate_What", string.Empty);
                // The bitmask is written as its decimal integer value, which ReadXML reads back as
                // an Int32.
                text = doc.CreateTextNode(_calcWhat.ToString());
                element.AppendChild(text);
                node.AppendChild(element);

                element = doc.CreateElement(string.Empty, "Measurement_ID", string.Empty);
                text = doc.CreateTextNode(_measID.ToString());
                element.AppendChild(text);
                node.AppendChild(element);

                element = doc.CreateElement(string.Empty, "Limit_type", string.Empty);
                // The limit type is written as its enum name, which ReadXML matches by exact
                // string comparison.
                text = doc.CreateTextNode(_limitType.ToString());
                element.AppendChild(text);
                node.AppendChild(element);

                element = doc.CreateElement(string.Empty, "MinUserLimit", string.Empty);
                // F3 keeps three decimals and uses the current culture's decimal separator, so
                // e.g. 12.34567 is saved as 12.346 and the extra digits are lost on reload.
                text = doc.CreateTextNode(_userLimitMin.ToString("F3"));
                element.AppendChild(text);
                node.AppendChild(element);

                element = doc.CreateElement(string.Empty, "MaxUserLimit", string.Empty);
                text = doc.CreateTextNode(_userLimitMax.ToString("F3"));
                element.AppendChild(text);
                node.AppendChild(element);

                element = doc.CreateElement(string.Empty, "UseWarnLimit", string.Empty);
                // bool.ToString writes True or False.
                text = doc.CreateTextNode(_useWarnLimit.ToString());
                element.AppendChild(text);
                node.AppendChild(element);

                element = doc.CreateElement(string.Empty, "MinWarnLimit", string.Empty);
                text = doc.CreateTextNode(_warnLimitMin.ToString("F3"));
                element.AppendChild(text);
                node.AppendChild(element);

                element = doc.CreateElement(string.Empty, "MaxWarnLimit", string.Empty);
                text = doc.CreateTextNode(_warnLimitMax.ToString("F3"));
                element.AppendChild(text);
                node.AppendChild(element);
            }
            catch (System.InvalidOperationException err1)
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "StatsConfigItem: WriteXML: Exception: " + err1.Message);
                success = false;
            }
            catch (System.ArgumentException err2)
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "StatsConfigItem: WriteXML: Exception: " + err2.Message);
                success = false;
            }

            // False if creating or appending an element threw; any elements appended before the
            // exception remain in node.
            return (success);
        }
        /// <summary>
        /// Builds a new document whose root is created with the name from GetNodeName, fills that
        /// root through WriteXML, and saves only if writing succeeded, since the &amp;&amp; skips
        /// SaveXMLDoc after a failure.
        /// </summary>
        public bool WriteToXMLFile(string filename)
        {
            XMLDoc doc = new XMLDoc();
            bool success = doc.CreateEmptyXMLDoc(GetNodeName());
            if (success)
            {
                XmlNode rootNode = doc.GetRootNode();
                success = WriteXML(ref rootNode);
                success = success && doc.SaveXMLDoc(filename);
            }
            else
            {
                // Only a failure to create the document is logged here; a failed WriteXML logs
                // inside WriteXML, and a failed save gets no message from this method.
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "StatsConfigItem: WriteXMLFile: Failure on writing of " + filename);
            }
            return (success);
        }
        /// <summary>
        /// Loads all fields from child elements of node: it clears the item, reads each tag in the
        /// order WriteXML writes them, and on any failure clears the item again and returns false,
        /// so the item is either fully loaded or left at its defaults.
        /// </summary>
        public bool ReadXML(XmlNode node)
        {
            if (node == null)
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "StatsConfigItem: ReadXML: Missing node");
                return (false);
            }
            bool success = true;
            if (node.Name != GetNodeName())
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "StatsConfigItem: ReadXML: Wrong node name");
                return (false);
            }
            // A node without an owner document is only accepted when it is itself a document.
            if (node.OwnerDocument == null)
            {
                if (node.NodeType == XmlNodeType.Document)
                    _ = (XmlDocument)node;
                else
                {
                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "StatsConfigItem: ReadXML: Node owner is not a XML document");
                    return (false);
                }
            }
            // Start by clearing everything
            Clear();

            // Readout into local variables
            string parentName = "";
            // parentName is empty, so each tag looked up is the plain element name, such as Name
            // or Serial.
            string tagName = "";

            string tempStr = "";
            double tempDbl = 0;
            int tempInt = 0;
            bool tempBool = false;

            // Each read is chained on success with &&. After the first failure no further tag is
            // read, yet every later else branch still logs its own error, so one missing tag
            // yields a run of messages.
            tagName = parentName + "Name";
            success = success && XMLTools.GetXMLStringValue(node, tagName, out tempStr);
            if (success)
                _name = tempStr;
            else
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "StatsConfigItem: ReadXML: Error on reading from \"Name\"");
            }
            tagName = parentName + "Serial";
            success = success && XMLTools.GetXMLInt32Value(node, tagName, out tempInt);
            if (success)
                _serial = tempInt;
            else
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "StatsConfigItem: ReadXML: Error on reading from \"Serial\"");
            }
            tagName = parentName + "JobName";
            success = success && XMLTools.GetXMLStringValue(node, tagName, out tempStr);
            if (success)
                _jobName = tempStr;
            else
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "StatsConfigItem: ReadXML: Error on reading from \"JobName\"");
            }
            tagName = parentName + "Calculate_What";
            success = success && XMLTools.GetXMLInt32Value(node, tagName, out tempInt);
            if (success)
                _calcWhat = tempInt;
            else
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "StatsConfigItem: ReadXML: Error on reading from \"Calculate_What\"");
            }
            tagName = parentName + "Measurement_ID";
            success = success && XMLTools.GetXMLInt32Value(node, tagName, out tempInt);
            if (success)
                _measID = tempInt;
            else
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "StatsConfigItem: ReadXML: Error on reading from \"Measurement_ID\"");
            }
            // Limit_type is only tried while success holds, so unlike the other tags it adds no
            // message after an earlier failure.
            if (success)
            {
                tagName = parentName + "Limit_type";
                success = success && XMLTools.GetXMLStringValue(node, tagName, out tempStr);
                if (success)
                {
                    // Matching is exact and case-sensitive against the three enum names; any other
                    // text fails the read.
                    if (tempStr == Types.LimitConfig.lc_None.ToString())
                        _limitType = Types.LimitConfig.lc_None;
                    else if (tempStr == Types.LimitConfig.lc_Gocator.ToString())
                        _limitType = Types.LimitConfig.lc_Gocator;
                    else if (tempStr == Types.LimitConfig.lc_UserValues.ToString())
                        _limitType = Types.LimitConfig.lc_UserValues;
                    else
                    {
                        // Failing here stops the remaining limit reads and makes the whole item be
                        // cleared at the end.
                        success = false;
                        if (Constants.MyLogLevel <= Types.LogLevel.Error)
                            Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "StatsConfigItem: ReadXML: Unknown limit type");
                    }
                }
                else
                {
                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "StatsConfigItem: ReadXML: Error on reading from \"Limit_type\"");
                }
            }
            // The four limit values are read as doubles; values saved by WriteXML come back with
            // at most three decimals.
            tagName = parentName + "MinUserLimit";
            success = success && XMLTools.GetXMLDoubleValue(node, tagName, out tempDbl);
            if (success)
                _userLimitMin = tempDbl;
            else
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "StatsConfigItem: ReadXML: Error on reading from \"MinUserLimit\"");
            }
            tagName = parentName + "MaxUserLimit";
            success = success && XMLTools.GetXMLDoubleValue(node, tagName, out tempDbl);
            if (success)
                _userLimitMax = tempDbl;
            else
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "StatsConfigItem: ReadXML: Error on reading from \"MaxUserLimit\"");
            }
            tagName = parentName + "UseWarnLimit";
            success = success && XMLTools.GetXMLBoolValue(node, tagName, out tempBool);
            if (success)
                _useWarnLimit = tempBool;
            else
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "StatsConfigItem: ReadXML: Error on reading from \"UseWarnLimit\"");
            }
            tagName = parentName + "MinWarnLimit";
            success = success && XMLTools.GetXMLDoubleValue(node, tagName, out tempDbl);
            if (success)
                _warnLimitMin = tempDbl;
            else
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "StatsConfigItem: ReadXML: Error on reading from \"MinWarnLimit\"");
            }
            tagName = parentName + "MaxWarnLimit";
            success = success && XMLTools.GetXMLDoubleValue(node, tagName, out tempDbl);
            if (success)
                _warnLimitMax = tempDbl;
            else
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "StatsConfigItem: ReadXML: Error on reading from \"MaxWarnLimit\"");
            }
            // Discards the fields read before the failure, so callers never see a mix of loaded
            // values and defaults.
            if (!success)
                Clear();
            return (success);
        }
        /// <summary>
        /// Opens the file and reads its root through ReadXML. Any failure, including one to open
        /// the file, clears the item, so a failed load leaves it at the defaults rather than at its
        /// earlier values.
        /// </summary>
        public bool ReadFromXMLFile(string filename)
        {
            XMLDoc doc = new XMLDoc();
            bool success = doc.OpenXMLDoc(filename);
            if (success)
            {
                XmlNode rootNode = doc.GetRootNode();
                // A missing root node counts as a failure.
                if (rootNode != null)
                {
                    success = ReadXML(rootNode);
                    if (!success)
                    {
                        if (Constants.MyLogLevel <= Types.LogLevel.Error)
                            Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "StatsConfigItem: ReadXMLFromFile: Error on reading the file " + filename);
                    }
                }
                else
                {
                    success = false;
                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "StatsConfigItem: ReadXMLFromFile: Did not get the root node from the file " + filename);
                }
            }
            else
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, DateTime.Now, "StatsConfigItem: ReadXMLFromFile: Error on opening the file " + filename);
            }
            if (!success)
                Clear();
            return (success);
        }
    }
}
