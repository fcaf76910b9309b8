// Stand-in for the sensor's SDK: reads a job file of the simulated sensor (format: README.md) and turns
// its frames into data sets.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using Lmi3d.Zen;
using Lmi3d.GoSdk.Messages;
using Lmi3d.GoSdk.Outputs;
using Lmi3d.GoSdk.Tools;

namespace Lmi3d.GoSdk.StandIn
{
    internal class Job
    {
        internal GoSetup Setup = new GoSetup();
        internal GoTools Tools = new GoTools();
        internal GoOutput Output = new GoOutput();
        internal GoEthernet Eth = new GoEthernet { Protocol = GoEthernetProtocol.Gocator };
        internal List<Frame> Frames = new List<Frame>();
        internal Dictionary<int, GoDataType> ToolData = new Dictionary<int, GoDataType>();
        internal double[] Res = { 1, 1, 1 }, Off = new double[3];   // mm, x y z
        internal bool PointCloud, AlignOk = true;
    }

    internal class Frame
    {
        internal long Encoder, EncoderAtZ;
        internal List<double[]> X = new List<double[]>(), Y = new List<double[]>(), Z = new List<double[]>(), I = new List<double[]>();
        internal Dictionary<int, List<double[]>> ToolData = new Dictionary<int, List<double[]>>();
        internal List<double[]> Meas = new List<double[]>();         // id, value
        internal List<KeyValuePair<string, double[]>> Features = new List<KeyValuePair<string, double[]>>();  // kind, id and geometry
    }

    internal static class JobFile
    {
        static readonly CultureInfo inv = CultureInfo.InvariantCulture;

        /// <summary>The lines of a file as tokens, without comments (#) and empty lines.</summary>
        internal static IEnumerable<string[]> Lines(string path)
        {
            return Tokens(File.ReadAllText(path));
        }

        static IEnumerable<string[]> Tokens(string text)
        {
            foreach (string line in text.Split('\n'))
            {
                int c = line.IndexOf('#');
                string[] t = (c >= 0 ? line.Substring(0, c) : line).Split(new[] { ' ', '\t', '\r' }, StringSplitOptions.RemoveEmptyEntries);
                if (t.Length > 0) yield return t;
            }
        }

        static double D(string s) { return s == "-" || s == "nan" ? double.NaN : double.Parse(s, inv); }
        static double[] Ds(string[] t, int from) { double[] v = new double[t.Length - from]; for (int i = 0; i < v.Length; i++) v[i] = D(t[from + i]); return v; }
        static bool On(string s) { return s == "1" || s == "on"; }
        static string Rest(string[] t, int from) { return string.Join(" ", t, from, t.Length - from); }
        static T E<T>(string s) { return (T)Enum.Parse(typeof(T), s, true); }

        internal static Job Parse(string text, string name)
        {
            Job j = new Job();
            j.Output.Ethernet.Add(j.Eth);
            GoSetup s = j.Setup;
            GoTool tool = null;
            Frame f = null;
            int n = 0;
            foreach (string[] t in Tokens(text))
            {
                n++;
                try
                {
                    switch (t[0])
                    {
                        case "mode": s.ScanMode = E<GoMode>(t[1]); break;
                        case "intensity": s.IntensityEnabled = On(t[1]); break;
                        case "pointcloud": j.PointCloud = On(t[1]); break;
                        case "align": j.AlignOk = t[1] == "ok"; break;
                        case "resolution": j.Res = Ds(t, 1); break;
                        case "offset": j.Off = Ds(t, 1); break;
                        case "exposure_mode": s.ExposureMode = (int)E<ExposureModes>(t[1]); break;
                        case "exposure_options": for (int i = 1; i < t.Length; i++) s.ModeOptions.Add((int)E<ExposureModes>(t[i])); break;
                        case "exposure": s.Exposure = D(t[1]); break;
                        case "exposure_limits": s.ExposureMin = D(t[1]); s.ExposureMax = D(t[2]); break;
                        case "exposure_steps": s.Steps.AddRange(Ds(t, 1)); break;
                        case "exposure_dynamic": s.DynamicMin = D(t[1]); s.DynamicMax = D(t[2]); break;
                        case "area": s.Area = Ds(t, 1); break;
                        case "area_min": s.AreaMin = Ds(t, 1); break;
                        case "area_max": s.AreaMax = Ds(t, 1); break;
                        case "output":
                            j.Eth.List(t[1] == "profile" ? GoOutputSource.Profile : t[1] == "surface" ? GoOutputSource.Surface : GoOutputSource.SurfaceIntensity)
                                .Add((uint)E<GoDataSource>(t[2]));
                            break;
                        case "tool":
                            if (t[2] == "ext") tool = new GoExtTool { ToolType = GoToolType.Custom, ToolTypeName = t[3] };
                            else if (t[2] == "profile") tool = new GoProfileTool { ToolType = E<GoToolType>(t[3]) };
                            else if (t[2] == "surface") tool = new GoTool { ToolType = E<GoToolType>(t[3]) };
                            else throw new FormatException("tool kind must be profile, surface or ext");
                            tool.ToolId = int.Parse(t[1]);
                            tool.Name = Rest(t, 4);
                            j.Tools.List.Add(tool);
                            break;
                        case "meas":
                            tool.Measurements.Add(new GoMeasurement { Id = int.Parse(t[1]), MeasurementType = (GoMeasurementType)int.Parse(t[2]), Enabled = On(t[3]),
                                DecisionMin = D(t[5]), DecisionMax = D(t[6]), Name = Rest(t, 7) });
                            if (On(t[4])) j.Eth.List(GoOutputSource.Measurement).Add(uint.Parse(t[1]));
                            break;
                        case "feat":
                            tool.Features.Add(new GoFeature { Id = int.Parse(t[1]), DataType = E<GoFeatureDataType>(t[2]), FeatureType = (GoFeatureType)int.Parse(t[3]),
                                Enabled = On(t[4]), Name = Rest(t, 6) });
                            if (On(t[5])) j.Eth.List(GoOutputSource.Feature).Add(uint.Parse(t[1]));
                            break;
                        case "tooldata":
                            GoExtToolDataOutput o = new GoExtToolDataOutput { Id = int.Parse(t[1]), DataType = E<GoDataType>(t[2]), Enabled = On(t[3]), Name = Rest(t, 5) };
                            ((GoExtTool)tool).Outputs.Add(o);
                            j.ToolData[o.Id] = o.DataType;
                            if (On(t[4])) j.Eth.List(GoOutputSource.ToolData).Add(uint.Parse(t[1]));
                            break;
                        case "frame":
                            j.Frames.Add(f = new Frame());
                            if (t.Length > 1) f.Encoder = long.Parse(t[1]);
                            if (t.Length > 2) f.EncoderAtZ = long.Parse(t[2]);
                            break;
                        case "x": f.X.Add(Ds(t, 1)); break;
                        case "y": f.Y.Add(Ds(t, 1)); break;
                        case "z": f.Z.Add(Ds(t, 1)); break;
                        case "i": f.I.Add(Ds(t, 1)); break;
                        case "td":
                            int id = int.Parse(t[1]);
                            if (!f.ToolData.ContainsKey(id)) f.ToolData[id] = new List<double[]>();
                            f.ToolData[id].Add(Ds(t, 2));
                            break;
                        case "m": f.Meas.Add(Ds(t, 1)); break;
                        case "point": case "line": case "circle": case "plane": f.Features.Add(new KeyValuePair<string, double[]>(t[0], Ds(t, 1))); break;
                        default: throw new FormatException("unknown key " + t[0]);
                    }
                }
                catch (Exception e) when (!(e is KException))
                {
                    throw new KException(name + ": line " + n + " (" + string.Join(" ", t) + "): " + e.Message);
                }
            }
            if (s.ModeOptions.Count == 0) s.ModeOptions.Add(s.ExposureMode);
            s.Changed = false;
            return j;
        }

        enum ExposureModes { Single = GoExposureMode.Single, Multiple = GoExposureMode.Multiple, Dynamic = GoExposureMode.Dynamic }

        /// <summary>The data set of one frame: stamp, raw data, tool data, measurements, features, each as the job's output lists say.</summary>
        internal static GoDataSet Build(Job j, Frame f, uint serial, ulong index, ulong micros)
        {
            GoDataSet set = new GoDataSet { SenderId = serial };
            set.Items.Add(new GoStampMsg { MessageType = GoDataMessageType.Stamp,
                Stamps = new[] { new GoStamp { Id = serial, FrameIndex = index, Timestamp = micros, Encoder = f.Encoder, EncoderAtZ = f.EncoderAtZ } } });
            bool surface = j.Setup.ScanMode == GoMode.Surface;
            foreach (uint src in j.Eth.List(surface ? GoOutputSource.Surface : GoOutputSource.Profile))
            {
                if (f.Z.Count > 0) set.Items.Add(Range(j, f.Z, f.X, f.Y, surface, j.PointCloud, surface ? GoDataStep.Surface : GoDataStep.Profile, (GoDataSource)src, -1));
            }
            if (surface && j.Setup.IntensityEnabled)
            {
                foreach (uint src in j.Eth.List(GoOutputSource.SurfaceIntensity))
                {
                    if (f.I.Count == 0) continue;
                    GoRangeMsg m = Grid(j, new GoSurfaceIntensityMsg { MessageType = GoDataMessageType.SurfaceIntensity, Source = (GoDataSource)src }, f.I);
                    byte[] b = new byte[m.Width * m.Length];
                    for (int k = 0; k < b.Length; k++) b[k] = (byte)Math.Max(0, Math.Min(255, f.I[k / (int)m.Width][k % (int)m.Width]));
                    m.Data = Marshal.AllocHGlobal(b.Length);
                    Marshal.Copy(b, 0, m.Data, b.Length);
                    set.Items.Add(m);
                }
            }
            foreach (uint id in j.Eth.List(GoOutputSource.ToolData))
            {
                List<double[]> rows;
                if (!f.ToolData.TryGetValue((int)id, out rows)) continue;
                GoDataType type = j.ToolData[(int)id];
                bool s = type == GoDataType.SurfaceUniform || type == GoDataType.SurfacePointCloud;
                set.Items.Add(Range(j, rows, new List<double[]>(), new List<double[]>(), s, type == GoDataType.ProfilePointCloud || type == GoDataType.SurfacePointCloud,
                    GoDataStep.ToolDataOutputs, GoDataSource.None, (int)id));
            }
            List<uint> outMeas = j.Eth.List(GoOutputSource.Measurement);
            foreach (double[] m in f.Meas)
            {
                GoMeasurement def = j.Tools.FindMeasurementById((uint)m[0]);
                if (def == null || !outMeas.Contains((uint)m[0])) continue;
                bool valid = !double.IsNaN(m[1]);
                set.Items.Add(new GoMeasurementMsg { MessageType = GoDataMessageType.Measurement, Id = (ushort)m[0], Values = new[] { new GoMeasurementData { Value = m[1],
                    Decision = valid && m[1] >= def.DecisionMin && m[1] <= def.DecisionMax ? GoDecision.Pass : GoDecision.Fail,
                    DecisionCode = valid ? GoDecisionCode.Ok : GoDecisionCode.InvalidValue } } });
            }
            List<uint> outFeat = j.Eth.List(GoOutputSource.Feature);
            foreach (KeyValuePair<string, double[]> p in f.Features)
            {
                double[] v = p.Value;
                if (!outFeat.Contains((uint)v[0])) continue;
                ushort id = (ushort)v[0];
                if (p.Key == "point") set.Items.Add(new GoPointFeatureMsg { MessageType = GoDataMessageType.FeaturePoint, Id = id, Position = P(v, 1) });
                else if (p.Key == "line") set.Items.Add(new GoLineFeatureMsg { MessageType = GoDataMessageType.FeatureLine, Id = id, Position = P(v, 1), Direction = P(v, 4) });
                else if (p.Key == "circle") set.Items.Add(new GoCircleFeatureMsg { MessageType = GoDataMessageType.FeatureCircle, Id = id, Radius = v[1], Position = P(v, 2), Normal = P(v, 5) });
                else set.Items.Add(new GoPlaneFeatureMsg { MessageType = GoDataMessageType.FeaturePlane, Id = id, DistanceToOrigin = v[1], Normal = P(v, 2) });
            }
            return set;
        }

        static KPoint3d64f P(double[] v, int i) { return new KPoint3d64f(v[i], v[i + 1], v[i + 2]); }

        /// <summary>Size, resolution (nm) and offset (µm) of a message for the given rows.</summary>
        static GoRangeMsg Grid(Job j, GoRangeMsg m, List<double[]> rows)
        {
            m.Width = rows[0].Length;
            m.Length = rows.Count;
            m.XResolution = (int)Math.Round(j.Res[0] * 1e6); m.YResolution = (int)Math.Round(j.Res[1] * 1e6); m.ZResolution = (int)Math.Round(j.Res[2] * 1e6);
            m.XOffset = (int)Math.Round(j.Off[0] * 1e3); m.YOffset = (int)Math.Round(j.Off[1] * 1e3); m.ZOffset = (int)Math.Round(j.Off[2] * 1e3);
            return m;
        }

        /// <summary>A profile or surface message; values in mm become raw shorts (no data: short.MinValue).</summary>
        static GoRangeMsg Range(Job j, List<double[]> z, List<double[]> x, List<double[]> y, bool surface, bool cloud, GoDataStep step, GoDataSource source, int id)
        {
            GoRangeMsg m = surface
                ? (cloud ? (GoRangeMsg)new GoSurfacePointCloudMsg { MessageType = GoDataMessageType.SurfacePointCloud } : new GoUniformSurfaceMsg { MessageType = GoDataMessageType.UniformSurface })
                : (cloud ? (GoRangeMsg)new GoProfilePointCloudMsg { MessageType = GoDataMessageType.ProfilePointCloud } : new GoUniformProfileMsg { MessageType = GoDataMessageType.UniformProfile });
            m.StreamStep = step; m.Source = source; m.StreamStepId = id;
            if (!surface) z = z.GetRange(0, 1);
            Grid(j, m, z);
            int w = (int)m.Width, per = cloud ? (surface ? 3 : 2) : 1;
            short[] d = new short[w * z.Count * per];
            for (int r = 0; r < z.Count; r++)
            {
                for (int c = 0; c < w; c++)
                {
                    int k = (r * w + c) * per;
                    if (cloud) d[k] = Raw(x.Count > r ? x[r][c] : j.Off[0] + c * j.Res[0], j, 0);
                    if (cloud && surface) d[k + 1] = Raw(y.Count > r ? y[r][c] : j.Off[1] + r * j.Res[1], j, 1);
                    d[k + per - 1] = Raw(z[r][c], j, 2);
                }
            }
            m.Data = Marshal.AllocHGlobal(d.Length * 2);
            Marshal.Copy(d, 0, m.Data, d.Length);
            return m;
        }

        static short Raw(double v, Job j, int axis)
        {
            return double.IsNaN(v) ? short.MinValue : (short)Math.Round((v - j.Off[axis]) / j.Res[axis]);
        }

        internal static void Free(GoDataSet set)
        {
            foreach (KObject o in set.Items)
            {
                GoRangeMsg m = o as GoRangeMsg;
                if (m != null && m.Data != IntPtr.Zero) { Marshal.FreeHGlobal(m.Data); m.Data = IntPtr.Zero; }
            }
        }
    }
}
