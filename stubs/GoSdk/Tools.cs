// Stand-in for the sensor's SDK: the tool and output classes of a job, filled from the job file.
using System.Collections.Generic;

namespace Lmi3d.GoSdk.Tools
{
    public class GoTools
    {
        internal readonly List<GoTool> List = new List<GoTool>();
        public long ToolCount => List.Count;
        public GoTool GetTool(long index) { return List[(int)index]; }
        public GoMeasurement FindMeasurementById(uint id)
        {
            foreach (GoTool t in List) { GoMeasurement m = t.Measurements.Find(x => x.Id == id); if (m != null) return m; }
            return null;
        }
    }

    public class GoTool
    {
        internal readonly List<GoMeasurement> Measurements = new List<GoMeasurement>();
        internal readonly List<GoFeature> Features = new List<GoFeature>();
        public string Name { get; internal set; }
        public int ToolId { get; internal set; }
        public GoToolType ToolType { get; internal set; }
        public long MeasurementCount => Measurements.Count;
        public GoMeasurement GetMeasurement(long index) { return Measurements[(int)index]; }
        public long FeatureCount => Features.Count;
        public GoFeature GetFeature(long index) { return Features[(int)index]; }
    }

    /// <summary>A tool working on profiles (tools of other kinds are plain GoTool objects).</summary>
    public class GoProfileTool : GoTool { }

    public class GoExtTool : GoTool
    {
        internal readonly List<GoExtToolDataOutput> Outputs = new List<GoExtToolDataOutput>();
        public string ToolTypeName { get; internal set; }
        public long ToolDataOutputCount => Outputs.Count;
        public GoExtToolDataOutput GetToolDataOutput(long index) { return Outputs[(int)index]; }
    }

    public class GoExtToolDataOutput
    {
        public int Id { get; internal set; }
        public string Name { get; internal set; }
        public bool Enabled { get; internal set; }
        public GoDataType DataType { get; internal set; }
    }
}

namespace Lmi3d.GoSdk.Outputs
{
    public class GoOutput
    {
        internal readonly List<GoEthernet> Ethernet = new List<GoEthernet>();
        public uint EthernetCount => (uint)Ethernet.Count;
        public GoEthernet GetEthernetAt(long index) { return Ethernet[(int)index]; }
    }

    /// <summary>An Ethernet output: per output source, the IDs (or data sources) it sends.</summary>
    public class GoEthernet
    {
        internal readonly Dictionary<GoOutputSource, List<uint>> Sources = new Dictionary<GoOutputSource, List<uint>>();
        public GoEthernetProtocol Protocol { get; internal set; }
        internal List<uint> List(GoOutputSource s) { List<uint> l; if (!Sources.TryGetValue(s, out l)) Sources[s] = l = new List<uint>(); return l; }
        public long GetSourceCount(GoOutputSource source) { return List(source).Count; }
        public uint GetSource(GoOutputSource source, long index) { return List(source)[(int)index]; }
    }
}
