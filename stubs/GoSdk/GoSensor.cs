// Stand-in for the sensor's SDK: system, sensor, setup and data-set classes the sensor code calls.
// The device behind them (input files, state, frame player) is StandIn.Device.
using System;
using System.Collections.Generic;
using Lmi3d.Zen;
using Lmi3d.GoSdk.Outputs;
using Lmi3d.GoSdk.StandIn;
using Lmi3d.GoSdk.Tools;

namespace Lmi3d.GoSdk
{
    public delegate void GoDataSetHandler(GoDataSet data);

    public static class GoSdkLib
    {
        /// <summary>
        /// Does nothing here; in the library this call initializes the SDK.
        /// </summary>
        public static void Construct() { }
    }

    /// <summary>Finds the sensors described in $GOSDK_STUB_DIR.</summary>
    public class GoSystem
    {
        readonly List<GoSensor> _sensors = new List<GoSensor>();
        internal GoDataSetHandler HealthHandler;

        public void SetHealthHandler(GoDataSetHandler handler) { HealthHandler = handler; Device.AddHealthListener(this); }

        public void Refresh()
        {
            List<Device> found = Device.Discover();
            lock (_sensors)
            {
                _sensors.RemoveAll(s => !found.Contains(s.Dev));
                foreach (Device d in found)
                {
                    if (!_sensors.Exists(s => s.Dev == d)) _sensors.Add(new GoSensor(d));
                }
            }
        }

        public long SensorCount { get { lock (_sensors) return _sensors.Count; } }
        public GoSensor GetSensor(long index) { lock (_sensors) return _sensors[(int)index]; }
        public GoSensor FindSensorById(uint id) { lock (_sensors) return _sensors.Find(s => s.Id == id); }
    }

    public class GoSensorInfo
    {
        public uint Id { get; internal set; }
        public GoBuddyState BuddyableStatus { get; internal set; }
    }

    /// <summary>A handle on one stand-in device; several handles may share a device.</summary>
    public class GoSensor
    {
        internal readonly Device Dev;
        internal GoDataSetHandler DataHandler;
        internal bool DataEnabled;

        internal GoSensor(Device dev) { Dev = dev; dev.AddHandle(this); }

        public uint Id => Dev.Serial;
        public GoRole Role => Dev.Role;
        public string Model => Dev.Model;
        public KVersion FirmwareVersion => Dev.Firmware;
        public GoFamily Family => Dev.Family;
        public GoState State => Dev.State;
        public GoMode ScanMode => Dev.Live.Setup.ScanMode;
        public GoAlignmentState AlignmentState => Dev.Aligned ? GoAlignmentState.Aligned : GoAlignmentState.NotAligned;
        public GoSetup Setup => Dev.Live.Setup;
        public GoTools Tools => Dev.Live.Tools;
        public GoOutput Output => Dev.Live.Output;

        public bool IsConnected() { return Dev.Connected; }
        /// <summary>
        /// Always true here; the library checks whether the sensor's protocol fits the SDK.
        /// </summary>
        public bool IsCompatible() { return true; }
        public void Connect() { Dev.Connect(); }
        public void Disconnect() { Dev.Disconnect(); }
        /// <summary>
        /// Empty here; the library re-reads the sensor's state from the device. The properties of
        /// this handle read Device directly instead.
        /// </summary>
        public void Refresh() { }
        public void EnableData(bool enable) { DataEnabled = enable; }
        public void SetDataHandler(GoDataSetHandler handler) { DataHandler = handler; }
        public void Start() { Dev.Start(); }
        public void Stop() { Dev.Stop(); }
        public void Cancel() { Dev.Stop(); }
        public void Snapshot() { Dev.Snapshot(); }
        public void Align() { Dev.Align(); }
        public void ClearAlignment() { Dev.ClearAlignment(); }
        /// <summary>
        /// No buddy sensors are ever reported here, and BuddiesAt always throws; in the library
        /// these give the sensors paired as buddies.
        /// </summary>
        public long BuddiesCount() { return 0; }
        public GoSensorInfo BuddiesAt(long index) { throw new KException("no buddy sensor"); }

        public void LoadedJob(ref string name, ref bool changed) { name = Dev.Loaded; changed = Dev.Connected && Dev.Loaded != "" && Dev.Live.Setup.Changed; }
        /// <summary>
        /// The path and recursive arguments are ignored: every stored file with the extension
        /// counts, from one flat list.
        /// </summary>
        public long DirectoryFileCount(string extension, string path, bool recursive) { return Dev.FileNames(extension).Count; }
        public string GetDirectoryFileName(string extension, string path, bool recursive, long index) { return Dev.FileNames(extension)[(int)index]; }
        public bool FileExists(string name) { return Dev.FileNames("").Contains(name); }
        public void CopyFile(string source, string destination) { Dev.CopyFile(source, destination); }
    }

    /// <summary>The settings of the loaded job; the setters store what they are given.</summary>
    public class GoSetup
    {
        GoMode _mode;
        public GoMode ScanMode { get { return _mode; } set { _mode = value; Changed = true; } }
        public bool IntensityEnabled { get; internal set; }
        internal bool Changed;
        internal int ExposureMode;
        internal double Exposure, ExposureMin, ExposureMax, DynamicMin, DynamicMax;
        internal List<double> Steps = new List<double>();
        internal List<int> ModeOptions = new List<int>();
        internal double[] Area = new double[6], AreaMin = new double[6], AreaMax = new double[6]; // x y z width length height

        /// <summary>
        /// Every getter and setter of this class ignores the role argument, so main and buddy share
        /// one value, where the library keeps separate settings per role.
        /// </summary>
        public GoExposureMode GetExposureMode(GoRole role) { return ExposureMode; }
        public void SetExposureMode(GoRole role, GoExposureMode mode) { ExposureMode = mode; Changed = true; }
        public long GetExposureModeOptionCount(GoRole role) { return ModeOptions.Count; }
        public GoExposureMode GetExposureModeOption(GoRole role, long index) { return ModeOptions[(int)index]; }
        public double GetExposureLimitMin(GoRole role) { return ExposureMin; }
        public double GetExposureLimitMax(GoRole role) { return ExposureMax; }
        public double GetExposure(GoRole role) { return Exposure; }
        public void SetExposure(GoRole role, double value) { Exposure = value; Changed = true; }
        public long GetExposureStepCount(GoRole role) { return Steps.Count; }
        public double GetExposureStep(GoRole role, long index) { return Steps[(int)index]; }
        public void ClearExposureSteps(GoRole role) { Steps.Clear(); Changed = true; }
        public void AddExposureStep(GoRole role, double value) { Steps.Add(value); Changed = true; }
        public double GetDynamicExposureMin(GoRole role) { return DynamicMin; }
        public void SetDynamicExposureMin(GoRole role, double value) { DynamicMin = value; Changed = true; }
        public double GetDynamicExposureMax(GoRole role) { return DynamicMax; }
        public void SetDynamicExposureMax(GoRole role, double value) { DynamicMax = value; Changed = true; }

        public double GetActiveAreaX(GoRole role) { return Area[0]; }
        public double GetActiveAreaY(GoRole role) { return Area[1]; }
        public double GetActiveAreaZ(GoRole role) { return Area[2]; }
        public double GetActiveAreaWidth(GoRole role) { return Area[3]; }
        public double GetActiveAreaLength(GoRole role) { return Area[4]; }
        public double GetActiveAreaHeight(GoRole role) { return Area[5]; }
        public double GetActiveAreaXLimitMin(GoRole role) { return AreaMin[0]; }
        public double GetActiveAreaYLimitMin(GoRole role) { return AreaMin[1]; }
        public double GetActiveAreaZLimitMin(GoRole role) { return AreaMin[2]; }
        public double GetActiveAreaWidthLimitMin(GoRole role) { return AreaMin[3]; }
        public double GetActiveAreaLengthLimitMin(GoRole role) { return AreaMin[4]; }
        public double GetActiveAreaHeightLimitMin(GoRole role) { return AreaMin[5]; }
        public double GetActiveAreaXLimitMax(GoRole role) { return AreaMax[0]; }
        public double GetActiveAreaYLimitMax(GoRole role) { return AreaMax[1]; }
        public double GetActiveAreaZLimitMax(GoRole role) { return AreaMax[2]; }
        public double GetActiveAreaWidthLimitMax(GoRole role) { return AreaMax[3]; }
        public double GetActiveAreaLengthLimitMax(GoRole role) { return AreaMax[4]; }
        public double GetActiveAreaHeightLimitMax(GoRole role) { return AreaMax[5]; }
    }

    /// <summary>One delivery of the sensor: a list of messages.</summary>
    public class GoDataSet : KObject
    {
        internal readonly List<KObject> Items = new List<KObject>();
        public uint SenderId { get; internal set; }
        public long Count => Items.Count;
        public KObject Get(long index) { return Items[(int)index]; }
    }

    public class GoMeasurement
    {
        public int Id { get; internal set; }
        public string Name { get; internal set; }
        public bool Enabled { get; internal set; }
        public GoMeasurementType MeasurementType { get; internal set; }
        public double DecisionMin { get; internal set; }
        public double DecisionMax { get; internal set; }
    }

    public class GoFeature
    {
        public int Id { get; internal set; }
        public string Name { get; internal set; }
        public bool Enabled { get; internal set; }
        public GoFeatureDataType DataType { get; internal set; }
        public GoFeatureType FeatureType { get; internal set; }
    }
}
