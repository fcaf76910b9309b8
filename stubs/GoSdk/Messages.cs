// Stand-in for the sensor's SDK: the messages of a data set. Data buffers are unmanaged memory,
// owned by the data set's sender and freed after the data handlers return.
using System;
using Lmi3d.Zen;

namespace Lmi3d.GoSdk.Messages
{
    public class GoDataMsg : KObject
    {
        public GoDataMessageType MessageType { get; internal set; }
    }

    public struct GoStamp
    {
        public uint Id;
        public ulong FrameIndex, Timestamp;
        public long Encoder, EncoderAtZ;
    }

    public class GoStampMsg : GoDataMsg
    {
        internal GoStamp[] Stamps;
        public long Count => Stamps.Length;
        public GoStamp Get(long index) { return Stamps[index]; }
    }

    public struct GoIndicator
    {
        public uint id, instance;
        public long value;
    }

    public class GoHealthMsg : KObject
    {
        internal GoIndicator[] Indicators;
        public long Count => Indicators.Length;
        public GoIndicator Get(long index) { return Indicators[index]; }
    }

    public class GoAlignMsg : GoDataMsg
    {
        public KStatus Status { get; internal set; }
    }

    /// <summary>Common members of the profile and surface messages (resolutions in nm, offsets in µm).</summary>
    public class GoRangeMsg : GoDataMsg
    {
        public GoDataStep StreamStep { get; internal set; }
        public GoDataSource Source { get; internal set; }
        public int StreamStepId { get; internal set; }
        public long Width { get; internal set; }
        public long Length { get; internal set; }
        public IntPtr Data { get; internal set; }
        public int XResolution { get; internal set; }
        public int YResolution { get; internal set; }
        public int ZResolution { get; internal set; }
        public int XOffset { get; internal set; }
        public int YOffset { get; internal set; }
        public int ZOffset { get; internal set; }
    }

    public class GoUniformProfileMsg : GoRangeMsg { }
    public class GoProfilePointCloudMsg : GoRangeMsg { }
    public class GoUniformSurfaceMsg : GoRangeMsg { }
    public class GoSurfacePointCloudMsg : GoRangeMsg { }
    public class GoSurfaceIntensityMsg : GoRangeMsg { }

    public struct GoMeasurementData
    {
        public double Value;
        public GoDecision Decision;
        public GoDecisionCode DecisionCode;
    }

    public class GoMeasurementMsg : GoDataMsg
    {
        internal GoMeasurementData[] Values;
        public ushort Id { get; internal set; }
        public long Count => Values.Length;
        public GoMeasurementData Get(long index) { return Values[index]; }
    }

    public class GoPointFeatureMsg : GoDataMsg
    {
        public ushort Id { get; internal set; }
        public KPoint3d64f Position { get; internal set; }
    }

    public class GoLineFeatureMsg : GoPointFeatureMsg
    {
        public KPoint3d64f Direction { get; internal set; }
    }

    public class GoCircleFeatureMsg : GoPointFeatureMsg
    {
        public double Radius { get; internal set; }
        public KPoint3d64f Normal { get; internal set; }
    }

    public class GoPlaneFeatureMsg : GoDataMsg
    {
        public ushort Id { get; internal set; }
        public double DistanceToOrigin { get; internal set; }
        public KPoint3d64f Normal { get; internal set; }
    }
}
