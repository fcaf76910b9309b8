/*
 * Event argument classes that carry sensor-related payloads, each keyed by an integer sensor
 * serial and stamped with local DateTime.Now in every constructor. Incoming lists are copied
 * element by element or through list copy constructors, so later changes to the caller's list do
 * not reach the event. When list input is missing, empty or mismatched, the stored list stays null
 * instead of becoming empty. Consumers must therefore null-check list getters. Fields a chosen
 * constructor does not set keep sentinel defaults: an empty string, Int32.MinValue, false, NaN, or
 * -1 cast to the relevant enum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GoHMI.MyFrameData;

namespace GoHMI.MessageHandler_Data
{
    /// <summary>
    /// Carries only a serial plus the construction timestamp; both stay writable after
    /// construction.
    /// </summary>
    public class SensorSerial_EventArgs : System.EventArgs
    {
        private DateTime _timeReached = DateTime.MinValue;
        private int _serial;
        public DateTime TimeReached{get{return _timeReached;}set {_timeReached = value;}}
        public int Serial{get{return _serial;}set {_serial = value;}}
        public SensorSerial_EventArgs(int _Serial)
        {
            _timeReached = DateTime.Now;
            _serial = _Serial;
        }

    }
    /// <summary>
    /// Holds a copied list of doubles for one serial; the list is null unless the input had at
    /// least one element.
    /// </summary>
    public class DoubleList_EventArgs : System.EventArgs
    {
        private DateTime _timeReached = DateTime.MinValue;
        private int _serial;
        private List<double> _values = null;
        public DateTime TimeReached { get { return _timeReached; } set { _timeReached = value; } }
        public int Serial { get { return _serial; } }
        /// <summary>
        /// Returns the stored list itself, so a caller that modifies it changes what every other
        /// handler of the same event sees.
        /// </summary>
        public List<double> GetValues()
        {
            return _values;
        }
        public DoubleList_EventArgs(int serial, List<double> values)
        {
            _timeReached = DateTime.Now;
            _serial = serial;
            // Both null and empty input leave _values null. For example, an empty list yields
            // GetValues() == null, not an empty list.
            if (values != null && values.Count > 0)
            {
                _values = new List<double>();
                for (int a = 0; a < values.Count; a++)
                {
                    _values.Add(values[a]);
                }
            }
        }
    }
    /// <summary>
    /// Carries one request kind with optional string, int, bool and double parameters. Each
    /// constructor overload fills a different subset, and anything not passed keeps its sentinel
    /// default.
    /// </summary>
    public class SensorParams_EventArgs : System.EventArgs
    {
        private DateTime _timeReached = DateTime.MinValue;
        private int _serial;
        private Types.SensorParamRequestMessage_What _what = (Types.SensorParamRequestMessage_What)(-1);
        private string _stringParam = "";
        /// <summary>
        /// Int32.MinValue marks "no integer supplied", so a handler can tell it apart from a real
        /// 0.
        /// </summary>
        private int _intParam = Int32.MinValue;
        private bool _boolParam = false;
        /// <summary>
        /// NaN marks an unset double; compare with double.IsNaN, since NaN never equals itself.
        /// </summary>
        private double _doubleParam1 = Double.NaN;
        private double _doubleParam2 = Double.NaN;
        private double _doubleParam3 = Double.NaN;
        public DateTime TimeReached { get { return _timeReached; } set { _timeReached = value; } }
        public int Serial { get { return _serial; } }
        public Types.SensorParamRequestMessage_What What { get { return _what; } }
        public string StringParam { get { return _stringParam; } }
        public int IntParam { get { return _intParam; } }
        public bool BoolParam { get { return _boolParam; } }
        public double DoubleParam1 { get {return _doubleParam1; } }
        public double DoubleParam2 { get {return _doubleParam2; } }
        public double DoubleParam3 { get {return _doubleParam3; } }
		
		/// <summary>
		/// Omits the serial, so Serial reads 0 for arguments built this way.
		/// </summary>
		public SensorParams_EventArgs(Types.SensorParamRequestMessage_What what)
        {
            _timeReached = DateTime.Now;
            _what = what;
        }		
        public SensorParams_EventArgs(int _Serial, Types.SensorParamRequestMessage_What what)
        {
            _timeReached = DateTime.Now;
            _serial = _Serial;
            _what = what;
        }
        public SensorParams_EventArgs(int _Serial, Types.SensorParamRequestMessage_What what, int intParam)
        {
            _timeReached = DateTime.Now;
            _serial = _Serial;
            _what = what;
            _intParam = intParam;
        }
        public SensorParams_EventArgs(int _Serial, Types.SensorParamRequestMessage_What what, string stringParam)
        {
            _timeReached = DateTime.Now;
            _serial = _Serial;
            _what = what;
            _stringParam = stringParam;
        }
        public SensorParams_EventArgs(int _Serial, Types.SensorParamRequestMessage_What what, int intParam, double doubleParam1, double doubleParam2, string stringParam)
		{
            _timeReached = DateTime.Now;
            _serial = _Serial;
            _what = what;
            _intParam = intParam;
            _doubleParam1 = doubleParam1;
			_doubleParam2 = doubleParam2;
			_stringParam = stringParam;
		}
		 /// <summary>
		 /// This overload and the next two take no request kind, so What stays at the -1 cast.
		 /// </summary>
		 public SensorParams_EventArgs(int _Serial, string _StringParam)
        {
            _timeReached = DateTime.Now;
            _serial = _Serial;
            _stringParam = _StringParam;
        }
        public SensorParams_EventArgs(int _Serial, int _IntParam)
        {
            _timeReached = DateTime.Now;
            _serial = _Serial;
            _intParam = _IntParam;
        }
        public SensorParams_EventArgs(int _Serial, string _StringParam, int _IntParam)
        {
            _timeReached = DateTime.Now;
            _serial = _Serial;
            _stringParam = _StringParam;
            _intParam = _IntParam;
        }
        public SensorParams_EventArgs(int _Serial, Types.SensorParamRequestMessage_What what, int _IntParam, string _StringParam)
        {
            _timeReached = DateTime.Now;
            _serial = _Serial;
            _what = what;
            _intParam = _IntParam;
            _stringParam = _StringParam;
        }
        /// <summary>
        /// The only overload that sets BoolParam; every other overload leaves it false.
        /// </summary>
        public SensorParams_EventArgs(int _Serial, Types.SensorParamRequestMessage_What what, bool _BoolParam, string _StringParam)
        {
            _timeReached = DateTime.Now;
            _serial = _Serial;
            _what = what;
            _boolParam = _BoolParam;
            _stringParam = _StringParam;
        }

    }
	/// <summary>
	/// Carries an exposure mode and a list of exposure values for one serial. The longer
	/// constructor also supplies min, max and a string.
	/// </summary>
	public class SensorExposure_EventArgs : System.EventArgs
	{
        private DateTime _timeReached = DateTime.MinValue;
        private int _serial;
        private int _mode;
        private double _min;
        private double _max;
        private List<double> _doubleParams = null;
        private string _stringParam = "";
        public DateTime TimeReached { get { return _timeReached; } set { _timeReached = value; } }
        public int Serial { get { return _serial; } }
        public int Mode { get { return _mode; } }
        public double Min { get { return _min; } }
        public double Max { get { return _max; } }
        /// <summary>
        /// Returns the stored list, not a copy; it is null only when null was passed in.
        /// </summary>
        public List<double> GetDoubleList() { return _doubleParams; }
        public string StringParam{get{return _stringParam;}}
		
        /// <summary>
        /// Min and Max stay 0 and StringParam stays "" with this overload.
        /// </summary>
        public SensorExposure_EventArgs(int _Serial, int mode, List<double> exposures)
        {
            _timeReached = DateTime.Now;
            _serial = _Serial;
            _mode = mode;
            // Unlike DoubleList_EventArgs, only null is rejected here. An empty input list
            // produces an empty stored list.
            if(exposures != null)
            {
                _doubleParams = new List<double>();
                for (int a = 0; a < exposures.Count; a++)
                {
                    _doubleParams.Add(exposures[a]);
                }
            }
        }
        public SensorExposure_EventArgs(int _Serial, int mode, double min, double max, List<double> exposures, string stringParam)
        {
            _timeReached = DateTime.Now;
            _serial = _Serial;
            _mode = mode;
            _min = min;
            _max = max;
            _stringParam = stringParam;
            if (exposures != null)
            {
                _doubleParams = new List<double>();
                for (int a = 0; a < exposures.Count; a++)
                {
                    _doubleParams.Add(exposures[a]);
                }
            }
        }
	}
	/// <summary>
	/// Carries a request kind plus either paired serial/info lists or a current string with a list
	/// of strings. Which lists are filled depends on the constructor used.
	/// </summary>
	public class SensorListParams_EventArgs : System.EventArgs
	{
        private DateTime _timeReached = DateTime.MinValue;
        private int _serial;
        private Types.SensorParamListRequestMessage_What _what = (Types.SensorParamListRequestMessage_What)(-1);
        private string _stringParam = "";
        private List<string> _stringList = null;
        private List<int> _intList = null;
        public DateTime TimeReached { get { return _timeReached; } set { _timeReached = value; } }
        public int Serial { get { return _serial; } }
        public Types.SensorParamListRequestMessage_What What { get { return _what; } }
        public string StringParam { get { return _stringParam; } }
        public List<string> GetStringList() { return _stringList; }
        public List<int> GetIntList() { return _intList; }
		
        public SensorListParams_EventArgs(int _Serial, Types.SensorParamListRequestMessage_What what)
        {
            _timeReached = DateTime.Now;
            _serial = _Serial;
            _what = what;
        }		
        /// <summary>
        /// Stores serials and their info strings as parallel lists matched by index.
        /// GetIntList()[i] belongs to GetStringList()[i].
        /// </summary>
        public SensorListParams_EventArgs(Types.SensorParamListRequestMessage_What what, int currSerial, List<int> serials, List<string> addinfo)
        {
            _timeReached = DateTime.Now;
            _serial = currSerial;
            _what = what;
            if (serials != null && addinfo != null)
            {
                // Both lists must be non-null, non-empty and of equal length. For example, 3
                // serials with 2 info strings leave both stored lists null rather than truncating
                // to 2 pairs.
                if (serials.Count > 0 && addinfo.Count > 0 && serials.Count == addinfo.Count)
                {
                    _stringList = new List<string>();
                    _intList = new List<int>();
                    for (int a = 0; a < serials.Count; a++)
                    {
                        _stringList.Add(addinfo[a]);
                        _intList.Add(serials[a]);
                    }
                }
            }
        }
        /// <summary>
        /// Stores currJob as StringParam and copies the job names into the string list. The int
        /// list stays null.
        /// </summary>
        public SensorListParams_EventArgs(Types.SensorParamListRequestMessage_What what, int serial, string currJob, List<string> jobs)
        {
            _timeReached = DateTime.Now;
            _what = what;
            _serial = serial;
            _stringParam = currJob;
            if (jobs != null)
			{
                // The stored list is created only for a non-empty input. With an empty input the
                // loop below runs zero times, so the null list is never touched and
                // GetStringList() returns null.
                if (jobs.Count > 0)
                {
                    _stringList = new List<string>();
                }
                for (int a = 0; a < jobs.Count; a++)
                {
                    _stringList.Add(jobs[a]);
                }

            }
        }
	}
    /// <summary>
    /// Wraps a FrameData for one serial. The event holds its own FrameData object rather than the
    /// caller's reference.
    /// </summary>
    public class FrameData_EventArgs : System.EventArgs
    {
        private DateTime _timeReached = DateTime.MinValue;
        private int _serial;
        private FrameData _data;

        public DateTime TimeReached { get { return _timeReached; } set { _timeReached = value; } }
        public int Serial { get { return _serial; } set { _serial = value; } }
        public FrameData Data { get { return _data; } }
        public FrameData_EventArgs(int serial, FrameData data)
        {
            _timeReached = DateTime.Now;
            _serial = serial;
            // A new FrameData is filled through AssignFrom, so Data is a separate instance from
            // the one passed in. Whatever AssignFrom does with a null source applies here.
            _data = new FrameData();
            _data.AssignFrom(data);
        }
    }

    /// <summary>
    /// Carries, for one serial, the last frame index and per-measurement parallel lists. Index i of
    /// MeasIDs, LastValues, LastDecisionCodes and LastDecisions describe the same measurement.
    /// </summary>
    public class LastValue_EventArgs : System.EventArgs
    {
        private DateTime _timeReached = DateTime.MinValue;
        private int _serial;
        private long _lastFrameIndex = -1;
        private List<int> _measIDs = null;
        private List<double> _lastValues = null;
        private List<int> _lastDecisionCodes = null;
        private List<int> _lastDecisions = null;
        public DateTime TimeReached { get { return _timeReached; } set { _timeReached = value; } }
        public int Serial { get { return _serial; } set { _serial = value; } }
        public long LastFrameIndex { get { return _lastFrameIndex; } }
        public List<int> MeasIDs { get { return _measIDs; } }
        public List<double> LastValues { get { return _lastValues; } }
        public List<int> LastDecisionCodes { get { return _lastDecisionCodes; } }
        public List<int> LastDecisions { get { return _lastDecisions; } }
        public LastValue_EventArgs(int serial, long lastFrameIndex, List<int> measIDs, List<double> lastValues, List<int> lastDecisionCodes, List<int> lastDecisions)
        {
            _timeReached = DateTime.Now;
            _serial = serial;
            _lastFrameIndex = lastFrameIndex;
            // All four lists must be non-null, non-empty and the same length, or all four
            // properties stay null. For example, 4 IDs with 3 values drop everything, while
            // LastFrameIndex is still set.
            if (measIDs != null && lastValues != null && lastDecisionCodes != null && lastDecisions != null && measIDs.Count > 0 && measIDs.Count == lastValues.Count && measIDs.Count == lastDecisionCodes.Count && measIDs.Count == lastDecisions.Count)
            {
                // Each list is copied through the List<T> copy constructor, so the event does not
                // share the caller's list objects.
                _measIDs = new List<int>(measIDs);
                _lastValues = new List<double>(lastValues);
                _lastDecisionCodes = new List<int>(lastDecisionCodes);
                _lastDecisions = new List<int>(lastDecisions);
            }
        }
    }
}
