// Stand-in for the sensor's SDK: the simulated sensor device. It reads $GOSDK_STUB_DIR/sensors.txt and
// the job files of each sensor (format: README.md), keeps state, loaded job and alignment per serial
// (all handles of one serial share them) and plays the job's frames as data sets.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Lmi3d.Zen;
using Lmi3d.GoSdk.Messages;

namespace Lmi3d.GoSdk.StandIn
{
    internal class Device
    {
        static readonly Dictionary<string, Device> devices = new Dictionary<string, Device>();   // by sensor folder
        static readonly List<GoSystem> healthListeners = new List<GoSystem>();
        static Timer healthTimer;

        internal uint Serial;
        internal string Model;
        internal KVersion Firmware;
        internal GoFamily Family;
        internal GoRole Role;
        internal int PeriodMs = 100;
        internal GoIndicator[] Health = new GoIndicator[0];
        internal string Loaded = "";
        internal bool Connected, Aligned;
        readonly List<string> names = new List<string>();
        readonly Dictionary<string, string> files = new Dictionary<string, string>();
        readonly List<GoSensor> handles = new List<GoSensor>();
        readonly object sync = new object();
        readonly Stopwatch clock = Stopwatch.StartNew();
        int state = GoState.Online, generation, cursor;
        ulong frameIndex;
        Job live;

        /// <summary>The sensors of sensors.txt; a sensor folder seen before keeps its device object.</summary>
        internal static List<Device> Discover()
        {
            List<Device> found = new List<Device>();
            string dir = Environment.GetEnvironmentVariable("GOSDK_STUB_DIR");
            if (string.IsNullOrEmpty(dir) || !File.Exists(Path.Combine(dir, "sensors.txt")))
            {
                return found;
            }
            lock (devices)
            {
                Device d = null;
                List<GoIndicator> health = null;
                foreach (string[] t in JobFile.Lines(Path.Combine(dir, "sensors.txt")))
                try
                {
                    if (t[0] == "sensor")
                    {
                        uint serial = uint.Parse(t[1]);
                        string folder = Path.GetFullPath(Path.Combine(dir, t[1]));
                        if (devices.TryGetValue(folder, out d)) { found.Add(d); d = null; continue; }
                        string[] v = t[3].Split('.');
                        d = new Device { Serial = serial, Model = t[2], Family = (GoFamily)Enum.Parse(typeof(GoFamily), "GoCategory" + t[4]),
                            Role = t.Length > 5 && t[5] == "buddy" ? GoRole.Buddy : GoRole.Main,
                            Firmware = new KVersion { Major = int.Parse(v[0]), Minor = int.Parse(v[1]), Release = int.Parse(v[2]), Build = int.Parse(v[3]) } };
                        health = new List<GoIndicator>();
                        string[] jobs = Directory.GetFiles(folder, "*.job");
                        Array.Sort(jobs, StringComparer.Ordinal);
                        foreach (string f in jobs)
                        {
                            d.Put(Path.GetFileName(f), File.ReadAllText(f));
                        }
                        devices[folder] = d;
                        found.Add(d);
                    }
                    else if (d == null) continue;
                    else if (t[0] == "job") { d.Put("_live.job", d.files[t[1]]); d.Loaded = t[1]; }
                    else if (t[0] == "period") d.PeriodMs = int.Parse(t[1]);
                    else if (t[0] == "health")
                    {
                        health.Add(new GoIndicator { id = uint.Parse(t[1]), value = long.Parse(t[2]), instance = t.Length > 3 ? uint.Parse(t[3]) : 0 });
                        d.Health = health.ToArray();
                    }
                    else throw new FormatException("unknown key " + t[0]);
                }
                catch (Exception e) when (!(e is KException))
                {
                    throw new KException("sensors.txt (" + string.Join(" ", t) + "): " + e.Message);
                }
            }
            return found;
        }

        internal static void AddHealthListener(GoSystem system)
        {
            lock (healthListeners)
            {
                if (!healthListeners.Contains(system)) healthListeners.Add(system);
                if (healthTimer == null) healthTimer = new Timer(HealthTick, null, 1000, 1000);
            }
        }

        static void HealthTick(object o)
        {
            List<Device> all;
            List<GoSystem> systems;
            lock (devices) all = new List<Device>(devices.Values);
            lock (healthListeners) systems = new List<GoSystem>(healthListeners);
            foreach (Device d in all)
            {
                if (!d.Connected || d.Health.Length == 0) continue;
                GoDataSet set = new GoDataSet { SenderId = d.Serial };
                set.Items.Add(new GoHealthMsg { Indicators = d.Health });
                foreach (GoSystem s in systems) s.HealthHandler?.Invoke(set);
            }
        }

        void Put(string name, string text)
        {
            if (!files.ContainsKey(name)) names.Add(name);
            files[name] = text;
        }

        internal void AddHandle(GoSensor h) { lock (sync) handles.Add(h); }

        internal GoState State { get { lock (sync) return state; } }

        /// <summary>The loaded job (_live.job), read when first asked for.</summary>
        internal Job Live
        {
            get
            {
                lock (sync)
                {
                    Check(false);
                    if (live == null)
                    {
                        if (!files.ContainsKey("_live.job")) throw new KException("no job is loaded");
                        live = JobFile.Parse(files["_live.job"], Loaded);
                    }
                    return live;
                }
            }
        }

        void Check(bool ready)
        {
            if (!Connected) throw new KException("sensor " + Serial + " is not connected");
            if (ready && state != GoState.Ready) throw new KException("sensor " + Serial + " is not ready");
        }

        internal List<string> FileNames(string extension)
        {
            lock (sync) { Check(false); return names.FindAll(n => extension == "" || n.EndsWith("." + extension)); }
        }

        internal void CopyFile(string source, string destination)
        {
            lock (sync)
            {
                Check(false);
                if (!files.ContainsKey(source)) throw new KException("file " + source + " does not exist");
                if (destination == "_live.job")
                {
                    if (state == GoState.Running) throw new KException("sensor is running");
                    live = JobFile.Parse(files[source], source);
                    Loaded = source;
                    cursor = 0;
                }
                Put(destination, files[source]);
            }
        }

        internal void Connect()
        {
            lock (sync)
            {
                Connected = true;
                if (state != GoState.Running) state = GoState.Ready;
            }
        }

        internal void Disconnect()
        {
            lock (sync)
            {
                generation++;
                Connected = false;
                state = GoState.Online;
            }
        }

        internal void Start()
        {
            int gen;
            lock (sync)
            {
                Check(true);
                if (Live.Frames.Count == 0) throw new KException("the job has no frames");
                state = GoState.Running;
                gen = ++generation;
            }
            new Thread(() => Play(gen)) { IsBackground = true, Name = "GoSdk stand-in " + Serial }.Start();
        }

        /// <summary>Returns at once (callers hold locks the data handler waits for).</summary>
        internal void Stop()
        {
            lock (sync)
            {
                generation++;
                if (state == GoState.Running) state = GoState.Ready;
            }
        }

        /// <summary>One frame, delivered on the caller's thread.</summary>
        internal void Snapshot()
        {
            lock (sync)
            {
                Check(true);
                if (Live.Frames.Count == 0) throw new KException("the job has no frames");
            }
            Deliver(NextFrame(-1));
        }

        internal void Align()
        {
            bool ok;
            lock (sync)
            {
                Check(true);
                ok = Live.AlignOk;
                Aligned = ok;
            }
            GoDataSet set = new GoDataSet { SenderId = Serial };
            set.Items.Add(new GoAlignMsg { MessageType = GoDataMessageType.Alignment, Status = ok ? KStatus.Ok : KStatus.Error });
            new Thread(() => Send(set)) { IsBackground = true }.Start();
        }

        internal void ClearAlignment()
        {
            lock (sync) { Check(false); Aligned = false; }
        }

        void Play(int gen)
        {
            while (true)
            {
                GoDataSet set = NextFrame(gen);
                if (set == null) return;
                Deliver(set);
                // The pause is PeriodMs from sensors.txt (100 unless set) and comes after each
                // delivery, so frames are spaced by the period plus the handlers' time.
                Thread.Sleep(PeriodMs);
            }
        }

        /// <summary>The next frame of the job as a data set (null when the run of generation gen is over).</summary>
        GoDataSet NextFrame(int gen)
        {
            lock (sync)
            {
                if (gen >= 0 && (gen != generation || state != GoState.Running)) return null;
                // Frames are replayed from the job in order, wrapping from the last back to the
                // first. Snapshot and a running Play advance the same cursor, and copying a job to
                // _live.job resets it to zero. A real sensor delivers new measurements instead.
                Frame f = live.Frames[cursor++ % live.Frames.Count];
                return JobFile.Build(live, f, Serial, ++frameIndex, (ulong)(clock.ElapsedTicks * 1000000 / Stopwatch.Frequency));
            }
        }

        void Deliver(GoDataSet set)
        {
            try { Send(set); }
            finally { JobFile.Free(set); }
        }

        void Send(GoDataSet set)
        {
            List<GoSensor> to;
            lock (sync) to = handles.FindAll(h => h.DataEnabled && h.DataHandler != null);
            foreach (GoSensor h in to) h.DataHandler(set);
        }
    }
}
