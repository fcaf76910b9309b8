// Stand-in for the sensor's SDK: the enumerations the sensor code uses (values that the project's
// own constants mirror are kept equal to them, see GoHMI/GoSDK_Constants.cs).
namespace Lmi3d.GoSdk
{
    /// <summary>Sensor state; an int-like struct, since callers use its members as ints and set Value.</summary>
    public struct GoState
    {
        public const int Online = 0, Offline = 1, Resetting = 2, Connected = 3, Incompatible = 4, Inconsistent = 5, Unresponsive = 6,
            Cancelled = 7, Incomplete = 8, Busy = 9, Ready = 10, Running = 11, Upgrading = 12;
        static readonly string[] names = { "Online", "Offline", "Resetting", "Connected", "Incompatible", "Inconsistent", "Unresponsive",
            "Cancelled", "Incomplete", "Busy", "Ready", "Running", "Upgrading" };
        public int Value;
        public static implicit operator int(GoState s) { return s.Value; }
        public static implicit operator GoState(int v) { return new GoState { Value = v }; }
        public override string ToString() { return Value >= 0 && Value < names.Length ? names[Value] : Value.ToString(); }
    }

    /// <summary>Exposure mode; an int-like struct, since callers use its members as case labels.</summary>
    public struct GoExposureMode
    {
        public const int Single = 0, Multiple = 1, Dynamic = 2;
        public int Value;
        public static implicit operator int(GoExposureMode m) { return m.Value; }
        public static implicit operator GoExposureMode(int v) { return new GoExposureMode { Value = v }; }
        public override string ToString() { return Value == Single ? "Single" : Value == Multiple ? "Multiple" : Value == Dynamic ? "Dynamic" : Value.ToString(); }
    }

    public enum GoRole { Main = 0, Buddy = 1 }
    public enum GoMode { Video = 0, Profile = 1, Surface = 2 }
    public enum GoFamily { GoCategoryA = 0, GoCategoryB = 1, GoCategoryC = 2 }
    public enum GoAlignmentState { NotAligned = 0, Aligned = 1 }
    public enum GoBuddyState { }
    public enum GoDataSource { None = -1, Top = 0, Bottom = 1, Left = 2, Right = 3, TopBottom = 4, LeftRight = 5 }
    public enum GoDataStep { None = 0, Profile = 1, Surface = 2, ToolDataOutputs = 3 }
    public enum GoDataType { None = 1, ProfileUniform = 3, ProfilePointCloud = 4, ProfileNonUniform = 4, SurfaceUniform = 5, SurfacePointCloud = 6, SurfaceNonUniform = 6 }
    public enum GoDecision : byte { Fail = 0, Pass = 1 }
    public enum GoDecisionCode : byte { Ok = 0, InvalidValue = 1, InvalidAnchor = 2 }
    /// <summary>Measurement, feature and tool types are numbers given in the job file.</summary>
    public enum GoMeasurementType { }
    public enum GoFeatureType { }
    public enum GoFeatureDataType { Point = 0, Line = 1, Circle = 2, Plane = 3 }
}

namespace Lmi3d.GoSdk.Tools
{
    public enum GoToolType { CalibrationArm = 0, Custom = 1 }
}

namespace Lmi3d.GoSdk.Outputs
{
    public enum GoOutputSource { None = 0, Profile = 3, Surface = 4, ProfileIntensity = 6, SurfaceIntensity = 7, Measurement = 8, Feature = 9, ToolData = 10 }
    public enum GoEthernetProtocol { Gocator = 0 }
}

namespace Lmi3d.GoSdk.Messages
{
    /// <summary>Message kind; an int-like struct, since callers use its members as case labels.</summary>
    public struct GoDataMessageType
    {
        public const int Stamp = 0, Health = 1, Video = 2, Range = 3, RangeIntensity = 4, ProfileIntensity = 5, Generic = 6, Alignment = 7,
            UniformSurface = 8, SurfaceIntensity = 9, SurfacePointCloud = 10, UniformProfile = 11, ProfilePointCloud = 12, Measurement = 13,
            FeaturePoint = 14, FeatureLine = 15, FeaturePlane = 16, FeatureCircle = 17;
        public int Value;
        public static implicit operator int(GoDataMessageType t) { return t.Value; }
        public static implicit operator GoDataMessageType(int v) { return new GoDataMessageType { Value = v }; }
    }
}
