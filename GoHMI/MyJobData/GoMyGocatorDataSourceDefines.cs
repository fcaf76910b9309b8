/*
 * Defines four serializable value holders for the data layers a Gocator job exposes: raw data,
 * measurements, features and tool data. Each one carries a name or ID, a type code from
 * GoSDK_Constants and enable flags. Each follows the same pattern: a default constructor that
 * leaves sentinel values, a full constructor, an ISerializable pair that writes and reads the
 * fields under fixed keys, Clear to restore the sentinels, and AssignFrom to copy another instance
 * field by field. Measurement, Feature and ToolData combine their output flag with their own
 * enable flag when it is read, but store and serialize the raw output flag.
 */
using System;

namespace GoHMI.MyJobData
{
    /// <summary>
    /// Describes one raw data stream by name, output source code and data type code. Unlike the
    /// other three holders here, its OutputEnabled is returned exactly as stored, since there is no
    /// separate enable flag to gate it.
    /// </summary>
    [Serializable()]
    public class RawData : System.Runtime.Serialization.ISerializable
    {
        private string _dataName = "";
        public string DataName { get { return _dataName; } set { _dataName = value; } }

        /// <summary>
        /// The defaults are the "unset" markers: no output source, data type -1 and output off.
        /// Clear restores these same values.
        /// </summary>
        private int _outputSource = GoSDK_Constants.GoOutputSource_None;
        public int OutputSource { get { return _outputSource; } set { _outputSource = value; } }

        private int _dataType = -1;
        public int DataType { get { return _dataType; } set { _dataType = value; } }

        private bool _outputEnabled = false;
        public bool OutputEnabled { get { return _outputEnabled; } set { _outputEnabled = value; } }

        public RawData()
        {
        }

        public RawData(string dataName, int outputSource, int dataType, bool outputEnabled)
        {
            _dataName = dataName;
            _outputSource = outputSource;
            _dataType = dataType;
            _outputEnabled = outputEnabled;
        }


        /// <summary>
        /// The keys written here ("Name", "Source", "DataType", "OutputEnabled") must match the
        /// ones read in the serialization constructor exactly. Renaming a key on one side only
        /// makes earlier streams unreadable.
        /// </summary>
        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue("Name", _dataName, typeof(string));
            info.AddValue("Source", _outputSource, typeof(int));
            info.AddValue("DataType", _dataType, typeof(int));
            info.AddValue("OutputEnabled", _outputEnabled, typeof(bool));
        }

        /// <summary>
        /// SerializationInfo.GetValue throws SerializationException when a key is absent, so a
        /// stream missing any of the four keys fails the whole deserialization rather than falling
        /// back to defaults.
        /// </summary>
        public RawData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            _dataName = (string)info.GetValue("Name", typeof(string));
            _outputSource = (int)info.GetValue("Source", typeof(int));
            _dataType = (int)info.GetValue("DataType", typeof(int));
            _outputEnabled = (bool)info.GetValue("OutputEnabled", typeof(bool));
        }

        /// <summary>
        /// Resets every field to the same sentinels the field initializers give a new instance, so
        /// a cleared object matches a default-constructed one.
        /// </summary>
        public void Clear()
        {
            _dataName = "";
            _outputSource = GoSDK_Constants.GoOutputSource_None;
            _dataType = -1;
            _outputEnabled = false;
        }

        /// <summary>
        /// Copies the private fields of another instance directly, so there are no property side
        /// effects. A null argument throws NullReferenceException, and passing the instance itself
        /// leaves it unchanged.
        /// </summary>
        public void AssignFrom(RawData _data)
        {
            _dataName = _data._dataName;
            _outputSource = _data._outputSource;
            _dataType = _data._dataType;
            _outputEnabled = _data._outputEnabled;
        }

    }

    /// <summary>
    /// Holds one measurement's name, ID, type code, enable flags and decision limits. ID -1 and
    /// GoMeasurementType_Unknown mark an unset entry.
    /// </summary>
    [Serializable()]
    public class Measurement : System.Runtime.Serialization.ISerializable
    {
        private string _measName = "";
        public string MeasName { get { return _measName; } set { _measName = value; } }

        private int _ID = -1;
        public int ID { get { return _ID; } set { _ID = value; } }

        private int _type = GoSDK_Constants.GoMeasurementType_Unknown;
        public int Type { get { return _type; } set { _type = value; } }

        private bool _measEnabled = false;
        public bool MeasEnabled { get { return _measEnabled; } set { _measEnabled = value; } }

        private bool _outputEnabled = false;
        /// <summary>
        /// The getter reports output only when the measurement is also enabled, while the setter
        /// stores the raw flag. For example, setting OutputEnabled true while MeasEnabled is false
        /// reads back false, and it turns true as soon as MeasEnabled is set, with no second write.
        /// </summary>
        public bool OutputEnabled { get { return _outputEnabled && _measEnabled; } set { _outputEnabled = value; } }

        /// <summary>
        /// Both decision limits start at 0.0 and are stored exactly as given; nothing here checks
        /// that DecisionMin is at most DecisionMax.
        /// </summary>
        private double _decisionMin = 0.0;
        public double DecisionMin { get { return _decisionMin; } set { _decisionMin = value; } }

        private double _decisionMax = 0.0;
        public double DecisionMax { get { return _decisionMax; } set { _decisionMax = value; } }

        public Measurement()
        {
        }

        public Measurement(string paraMeasName, int paraID, int _goMeasurementType, bool paraMeasEnabled, bool paraOutputEnabled, double decisionMin, double decisionMax)
        {
            _measName = paraMeasName;
            _ID = paraID;
            _type = _goMeasurementType;
            _measEnabled = paraMeasEnabled;
            _outputEnabled = paraOutputEnabled;
            _decisionMin = decisionMin;
            _decisionMax = decisionMax;
        }

        /// <summary>
        /// Writes the raw _outputEnabled, not the combined getter value, so a round trip keeps an
        /// output flag that was set while the measurement was disabled.
        /// </summary>
        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue("Name", _measName, typeof(string));
            info.AddValue("ID", _ID, typeof(int));
            info.AddValue("Type", _type, typeof(int));
            info.AddValue("MeasEnabled", _measEnabled, typeof(bool));
            info.AddValue("OutputEnabled", _outputEnabled, typeof(bool));
            info.AddValue("DecisionMin", _decisionMin, typeof(double));
            info.AddValue("DecisionMax", _decisionMax, typeof(double));
        }

        /// <summary>
        /// Reads the seven keys written by GetObjectData; the key names and value types must stay
        /// in step with that method.
        /// </summary>
        public Measurement(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            _measName = (string)info.GetValue("Name", typeof(string));
            _ID = (int)info.GetValue("ID", typeof(int));
            _type = (int)info.GetValue("Type", typeof(int));
            _measEnabled = (bool)info.GetValue("MeasEnabled", typeof(bool));
            _outputEnabled = (bool)info.GetValue("OutputEnabled", typeof(bool));
            _decisionMin = (double)info.GetValue("DecisionMin", typeof(double));
            _decisionMax = (double)info.GetValue("DecisionMax", typeof(double));
        }

        public void Clear()
        {
            _measName = "";
            _ID = -1;
            _type = GoSDK_Constants.GoMeasurementType_Unknown;
            _measEnabled = false;
            _outputEnabled = false;
            _decisionMin = 0;
            _decisionMax = 0;
        }

        /// <summary>
        /// Copies the raw output flag too, so the copy's OutputEnabled getter gives the same result
        /// as the source's.
        /// </summary>
        public void AssignFrom(Measurement _data)
        {
            _measName = _data._measName;
            _ID = _data._ID;
            _type = _data._type;
            _measEnabled = _data._measEnabled;
            _outputEnabled = _data._outputEnabled;
            _decisionMin = _data._decisionMin;
            _decisionMax = _data._decisionMax;
        }

    }
    
    /// <summary>
    /// Holds one feature's name, ID, an integer data type code and a separate string Type, plus
    /// enable flags. Both type fields have their own unset values: GoFeatureDataType_Unknown and
    /// the empty string.
    /// </summary>
    [Serializable()]
    public class Feature : System.Runtime.Serialization.ISerializable
    {
        private string _featName = "";
        public string FeatName { get { return _featName; } set { _featName = value; } }

        private int _ID = -1;
        public int ID { get { return _ID; } set { _ID = value; } }

        private int _dataType = GoSDK_Constants.GoFeatureDataType_Unknown;
        public int DataType { get { return _dataType; } set { _dataType = value; } }

        private string _type = "";
        public string Type { get { return _type; } set { _type = value; } }

        private bool _featEnabled = false;
        public bool FeatEnabled { get { return _featEnabled; } set { _featEnabled = value; } }

        private bool _outputEnabled = false;
        /// <summary>
        /// As with Measurement, output reads as true only when both _outputEnabled and _featEnabled
        /// are true. The setter changes only _outputEnabled.
        /// </summary>
        public bool OutputEnabled { get { return _outputEnabled && _featEnabled; } set { _outputEnabled = value; } }

        public Feature()
        {
        }

        public Feature(string paraFeatName, int paraID, int _goFeatureDataType, string paraType, bool paraFeatEnabled, bool paraOutputEnabled)
        {
            _featName = paraFeatName;
            _ID = paraID;
            _dataType = _goFeatureDataType;
            _type = paraType;
            _featEnabled = paraFeatEnabled;
            _outputEnabled = paraOutputEnabled;
        }

        /// <summary>
        /// Both "DataType" (int) and "Type" (string) are written; the serialization constructor
        /// casts each key back to the same type, so swapping their types on one side fails on read.
        /// </summary>
        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue("Name", _featName, typeof(string));
            info.AddValue("ID", _ID, typeof(int));
            info.AddValue("DataType", _dataType, typeof(int));
            info.AddValue("Type", _type, typeof(string));
            info.AddValue("FeatEnabled", _featEnabled, typeof(bool));
            info.AddValue("OutputEnabled", _outputEnabled, typeof(bool));
        }

        public Feature(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            _featName = (string)info.GetValue("Name", typeof(string));
            _ID = (int)info.GetValue("ID", typeof(int));
            _dataType = (int)info.GetValue("DataType", typeof(int));
            _type = (string)info.GetValue("Type", typeof(string));
            _featEnabled = (bool)info.GetValue("FeatEnabled", typeof(bool));
            _outputEnabled = (bool)info.GetValue("OutputEnabled", typeof(bool));
        }

        public void Clear()
        {
            _featName = "";
            _ID = -1;
            _dataType = GoSDK_Constants.GoFeatureDataType_Unknown;
            _type = "";
            _featEnabled = false;
            _outputEnabled = false;
        }

        public void AssignFrom(Feature _data)
        {
            _featName = _data._featName;
            _ID = _data._ID;
            _dataType = _data._dataType;
            _type = _data._type;
            _featEnabled = _data._featEnabled;
            _outputEnabled = _data._outputEnabled;
        }
    }

    /// <summary>
    /// Holds one tool data output's name, ID, type code and enable flags, with the same output
    /// gating as Measurement and Feature.
    /// </summary>
    [Serializable()]
    public class ToolData : System.Runtime.Serialization.ISerializable
    {
        private string _toolDataName = "";
        public string ToolDataName { get { return _toolDataName; } set { _toolDataName = value; } }

        private int _ID = -1;
        public int ID { get { return _ID; } set { _ID = value; } }

        private bool _toolDataEnabled = false;
        public bool ToolDataEnabled { get { return _toolDataEnabled; } set { _toolDataEnabled = value; } }

        private bool _outputEnabled = false;
        public bool OutputEnabled { get { return _outputEnabled && _toolDataEnabled; } set { _outputEnabled = value; } }

        /// <summary>
        /// Has no initializer, so a default-constructed instance holds 0 until it is set, while
        /// Clear sets it to GoSDK_Constants.GoDataType_None.
        /// </summary>
        private int _toolDataType;
        public int ToolDataType { get { return _toolDataType; } set { _toolDataType = value; } }

        public ToolData()
        {
        }

        public ToolData(string paraToolDataName, int paraID, bool paraToolDataEnabled, bool paraOutputEnabled, int toolDataType)
        {
            _toolDataName = paraToolDataName;
            _ID = paraID;
            _toolDataEnabled = paraToolDataEnabled;
            _outputEnabled = paraOutputEnabled;
            _toolDataType = toolDataType;
        }

        /// <summary>
        /// The "ToolDataType" key is read back as int by the serialization constructor; keep the
        /// key and the type in step with it.
        /// </summary>
        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue("Name", _toolDataName, typeof(string));
            info.AddValue("ID", _ID, typeof(int));
            info.AddValue("ToolDataEnabled", _toolDataEnabled, typeof(bool));
            info.AddValue("OutputEnabled", _outputEnabled, typeof(bool));
            info.AddValue("ToolDataType", _toolDataType, typeof(int));
        }

        public ToolData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            _toolDataName = (string)info.GetValue("Name", typeof(string));
            _ID = (int)info.GetValue("ID", typeof(int));
            _toolDataEnabled = (bool)info.GetValue("ToolDataEnabled", typeof(bool));
            _outputEnabled = (bool)info.GetValue("OutputEnabled", typeof(bool));
            _toolDataType = (int)info.GetValue("ToolDataType", typeof(int));
        }

        public void Clear()
        {
            _toolDataName = "";
            _ID = -1;
            _toolDataEnabled = false;
            _outputEnabled = false;
            _toolDataType = GoSDK_Constants.GoDataType_None;
        }

        public void AssignFrom(ToolData _data)
        {
            _toolDataName = _data._toolDataName;
            _ID = _data._ID;
            _toolDataEnabled = _data._toolDataEnabled;
            _outputEnabled = _data._outputEnabled;
            _toolDataType = _data._toolDataType;
        }
    }
}
