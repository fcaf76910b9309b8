/*
 * Drives the library's sensor link through MessageHandler alone, with no form, and checks its
 * answers against the sample's two jobs. SensorLinkFixture is shared by every test of the "Sensor"
 * collection: it creates the singletons once, subscribes to the announcements, and files each one
 * in an inbox under a kind name. Wait takes the oldest matching entry out of the inbox. Tests
 * mostly start with Load, which selects the sensor, loads a job and empties the inbox, then post
 * requests as the controls do. Dispose tears down the singletons and nulls the Instance fields of
 * Sensor, SensorSystem and MessageHandler.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using GoHMI;
using GoHMI.MessageHandler_Data;
using GoHMI.MyFrameData;
using GoHMI.MyJobData;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The library's singletons (Loggers, MessageHandler, SensorSystem, Sensor) on the sensor stand-in with its sample
    /// (stubs/GoSdk/sample, sensor 40123), started once for the Sensor tests and stopped at their end. It records every
    /// answer and announcement of MessageHandler that the tests wait for.
    /// </summary>
    public sealed class SensorLinkFixture : IDisposable
    {
        public const int Serial = 40123;
        /// <summary>
        /// Every announcement in arrival order, paired with its kind. Put, Clear and Wait all lock
        /// this list, so events arriving while a test waits are seen safely.
        /// </summary>
        readonly List<KeyValuePair<string, object>> inbox = new List<KeyValuePair<string, object>>();
        /// <summary>
        /// The MessageHandler singleton that the tests post their requests to.
        /// </summary>
        public MessageHandler MH;

        public SensorLinkFixture()
        {
            // Climbs from the build folder to the first ancestor holding stubs/GoSdk/sample, as
            // ProgramHost.SampleDir does, but with no environment fallback.
            string dir = TestTools.BuildDir;
            while (dir != null && !Directory.Exists(Path.Combine(dir, "stubs", "GoSdk", "sample")))
                dir = Path.GetDirectoryName(dir);
            // Set before the singletons are first read below.
            Environment.SetEnvironmentVariable("GOSDK_STUB_DIR", Path.Combine(dir, "stubs", "GoSdk", "sample"));
            Loggers loggers = Loggers.Instance;
            MH = MessageHandler.Instance;
            SensorSystem system = SensorSystem.Instance;
            Sensor sensor = Sensor.Instance;
            // The kind names that tests pass to Wait. Each event's args are stored as received.
            MH.AnswerRequestedSensorList_Send += (s, e) => Put("SensorList", e);
            MH.SelectedSensorIsChanged_Send += (s, e) => Put("Selected", e);
            MH.AnswerRequestedJobList_Send += (s, e) => Put("JobList", e);
            MH.CurrentJobIsChanged_Send += (s, e) => Put("Job", e);
            MH.OnData_Send += (s, e) => Put("Frame", e);
            MH.SensorIsStarted_Send += (s, e) => Put("Started", e);
            MH.SensorIsStopped_Send += (s, e) => Put("Stopped", e);
            MH.SnapshotIsFinished_Send += (s, e) => Put("Snapshot", e);
            MH.AlignmentIsFinished_Send += (s, e) => Put("Aligned", e);
            MH.AnswerRequestedSensorFlag_Send += (s, e) => Put("Flag", e);
            MH.GetSensorExposure_Send += (s, e) => Put("Exposure", e);
            MH.SensorStateIsChanged_Send += (s, e) => Put("State", e);
            MH.SendLastValues_Send += (s, e) => Put("LastValues", e);
        }

        void Put(string kind, object e)
        {
            // PulseAll wakes every thread blocked in Wait so that it rescans the inbox.
            lock (inbox) { inbox.Add(new KeyValuePair<string, object>(kind, e)); Monitor.PulseAll(inbox); }
        }

        public void Clear()
        {
            lock (inbox) inbox.Clear();
        }

        /// <summary>Takes the first message of the kind that matches, waiting up to a few seconds for it.</summary>
        public T Wait<T>(string kind, Func<T, bool> match = null, int ms = 5000)
        {
            // The deadline is fixed once, so all rescans after pulses share the same total, 5000
            // ms by default.
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            lock (inbox)
            {
                while (true)
                {
                    // Searches oldest first, and entries of the kind that fail match stay for
                    // later waits. Example: with Job(profile.job) and Job(surface.job) queued, a
                    // match on surface.job returns the second and leaves the first.
                    int i = inbox.FindIndex(m => m.Key == kind && (match == null || match((T)m.Value)));
                    // The entry is removed, so each announcement is taken at most once.
                    if (i >= 0) { T e = (T)inbox[i].Value; inbox.RemoveAt(i); return e; }
                    TimeSpan left = end - DateTime.Now;
                    if (left <= TimeSpan.Zero) throw new TimeoutException("no " + kind + " message");
                    // Monitor.Wait releases the lock while waiting, letting Put add entries. It
                    // returns on a pulse or when the time left runs out, and the loop then scans
                    // again.
                    Monitor.Wait(inbox, left);
                }
            }
        }

        /// <summary>Selects the sample's sensor (if not yet selected) and loads the job, as the combo boxes do.</summary>
        public void Load(string job)
        {
            // Selection is skipped when 40123 is already selected, but the job is requested, and
            // its announcement awaited, on every call.
            if (Sensor.Instance.Serial != Serial)
            {
                MH.OnChangeSelectedSensor_Receive(this, new SensorSerial_EventArgs(Serial));
                Wait<SensorSerial_EventArgs>("Selected", e => e.Serial == Serial);
            }
            MH.OnChangeCurrentJob_Receive(this, new SensorParams_EventArgs(Serial, job));
            Wait<SensorParams_EventArgs>("Job", e => e.StringParam == job);
            // Drops everything that arrived while loading, so a test's first Wait sees only
            // answers to its own requests.
            Clear();
        }

        public void Dispose()
        {
            // as Main.Dispose does: the SDK's health handler keeps being called and returns once the instances are gone
            Sensor.Instance.Dispose();
            // Each singleton is disposed and then its Instance set to null, Sensor first and
            // MessageHandler after SensorSystem. Loggers is disposed, but its Instance is left as
            // it is.
            Sensor.Instance = null;
            SensorSystem.Instance.Dispose();
            SensorSystem.Instance = null;
            MH.Dispose();
            MessageHandler.Instance = null;
            Loggers.Instance.Dispose();
        }
    }

    /// <summary>
    /// xUnit builds one SensorLinkFixture for all classes marked [Collection("Sensor")], runs their
    /// tests one at a time, and disposes the fixture after the last one.
    /// </summary>
    [CollectionDefinition("Sensor")]
    public class SensorCollection : ICollectionFixture<SensorLinkFixture> { }

    /// <summary>The sensor jobs through MessageHandler, as the controls post and receive them.</summary>
    [Collection("Sensor")]
    public class SensorLinkTests
    {
        const int Serial = SensorLinkFixture.Serial;
        readonly SensorLinkFixture fx;
        readonly MessageHandler mh;

        /// <summary>
        /// xUnit passes the shared fixture in, so every test sees the same singletons and inbox.
        /// </summary>
        public SensorLinkTests(SensorLinkFixture fx)
        {
            this.fx = fx;
            mh = fx.MH;
        }

        void Deselect()
        {
            // Serial -1 asks for no sensor. The loop waits up to 5 seconds for
            // Sensor.Instance.Serial to become 0 and carries on without failing if it does not;
            // the inbox is then cleared.
            mh.OnChangeSelectedSensor_Receive(this, new SensorSerial_EventArgs(-1));
            DateTime end = DateTime.Now.AddSeconds(5);
            while (Sensor.Instance.Serial != 0 && DateTime.Now < end) Thread.Sleep(50);
            fx.Clear();
        }

        [Fact]
        public void DiscoverListsTheSensorsWithFirmwareAndModel()
        {
            Deselect();
            SensorListParams_EventArgs list = null;
            DateTime end = DateTime.Now.AddSeconds(6);
            // The request is repeated for up to about 6 seconds until a list arrives. Sleep comes
            // last in the condition, so by short-circuit it only runs when the list was null and
            // time remains.
            do
            {
                mh.OnRequestSensorList_Receive(this, new SensorListParams_EventArgs(0, Types.SensorParamListRequestMessage_What.SensorList));
                list = fx.Wait<SensorListParams_EventArgs>("SensorList");
            } while (list.GetIntList() == null && DateTime.Now < end && Sleep(300));   // an empty list comes as null
            // Exactly one sensor, with a "firmware | model" string for it.
            Assert.Equal(new[] { Serial }, list.GetIntList());
            Assert.Equal(new[] { "5.3.19.50 | LP-200" }, list.GetStringList());
        }

        /// <summary>
        /// Returns true so it can sit inside the &amp;&amp; chain of the loop condition.
        /// </summary>
        static bool Sleep(int ms) { Thread.Sleep(ms); return true; }

        [Fact]
        public void SelectConnectsAndAnnouncesTheSensor()
        {
            Deselect();
            mh.OnChangeSelectedSensor_Receive(this, new SensorSerial_EventArgs(Serial));
            Assert.Equal(Serial, fx.Wait<SensorSerial_EventArgs>("Selected").Serial);

            // a subscriber that throws once ends no delivery
            MessageHandler.ChangeSelectedSensor_EventHandler faulty = (s, e) => throw new InvalidOperationException("subscriber fault");
            // The throwing subscriber is attached across Deselect and then removed; selecting
            // again must still be announced to the fixture.
            mh.SelectedSensorIsChanged_Send += faulty;
            Deselect();
            mh.SelectedSensorIsChanged_Send -= faulty;
            mh.OnChangeSelectedSensor_Receive(this, new SensorSerial_EventArgs(Serial));
            Assert.Equal(Serial, fx.Wait<SensorSerial_EventArgs>("Selected").Serial);
        }

        [Fact]
        public void JobsAreListedAndALoadedJobIsAnnounced()
        {
            fx.Load("profile.job");
            mh.OnRequestJobList_Receive(this, new SensorListParams_EventArgs(Serial, Types.SensorParamListRequestMessage_What.JobList));
            SensorListParams_EventArgs jobs = fx.Wait<SensorListParams_EventArgs>("JobList");
            // Sorted, since the listing order is not checked; StringParam names the current job.
            Assert.Equal(new[] { "profile.job", "surface.job" }, jobs.GetStringList().OrderBy(j => j));
            Assert.Equal("profile.job", jobs.StringParam);

            mh.OnChangeCurrentJob_Receive(this, new SensorParams_EventArgs(Serial, "surface.job"));
            // Matched by job name, so only the announcement for surface.job is taken.
            Assert.Equal(Serial, fx.Wait<SensorParams_EventArgs>("Job", e => e.StringParam == "surface.job").Serial);
            mh.OnRequestJobList_Receive(this, new SensorListParams_EventArgs(Serial, Types.SensorParamListRequestMessage_What.JobList));
            Assert.Equal("surface.job", fx.Wait<SensorListParams_EventArgs>("JobList").StringParam);
        }

        /// <summary>A frame of profile.job: its measurement "Max Z" (10) is the highest point of its profile, "Top point" (20) lies at x -0.6.</summary>
        static void CheckProfileFrame(FrameData frame)
        {
            Assert.Equal(1, frame.UniformProfileCount);
            FrameUniformProfileData profile = frame.GetUniformProfile(0);
            Assert.Equal(10, (int)profile.XSize);
            // Points equal to short.MinValue are left out; the rest are scaled as z * ZScaling +
            // ZOffset, and the highest is kept.
            double maxZ = profile.GetData().Where(z => z != short.MinValue).Max(z => z * profile.ZScaling + profile.ZOffset);
            FrameMeasurementData max = Enumerable.Range(0, frame.MeasurementCount).Select(frame.GetMeasurement).Single(m => m.ID == 10);
            // Measurement 10 takes one of these sample values and must equal the profile's highest
            // point to 6 decimals.
            Assert.Contains(max.Value, new[] { 10.6, 10.9, 10.5 });
            Assert.Equal(max.Value, maxZ, 6);
            // Example: 10.6 is within the upper limit, so Decision is true; 10.9 exceeds 10.8, so
            // Decision is false.
            Assert.Equal(max.Value <= 10.8, max.Decision);   // decision limits 10.2 .. 10.8
            Assert.Equal(-0.6, frame.GetPointFeature(0).PointX, 6);
        }

        [Fact]
        public void SnapshotStartAndStopDeliverTheFramesOfTheJob()
        {
            fx.Load("profile.job");
            MessageHandler.OnData_EventHandler faulty = (s, e) => throw new InvalidOperationException("subscriber fault");
            mh.OnData_Send += faulty;   // throws once: later frames still come
            mh.OnStartSnapshot_Receive(this, new SensorSerial_EventArgs(Serial));
            // The fixture's own subscriber must still record the frame, and later the Snapshot
            // message, despite the throwing one.
            CheckProfileFrame(fx.Wait<FrameData_EventArgs>("Frame").Data);
            // Removed before the live run, so the rest of the test runs without it.
            mh.OnData_Send -= faulty;
            fx.Wait<SensorSerial_EventArgs>("Snapshot");

            mh.OnStartSensor_Receive(this, new SensorSerial_EventArgs(Serial));
            fx.Wait<SensorSerial_EventArgs>("Started");
            // Two frames of the run in arrival order; only the second is checked in full, and its
            // index must follow the first by exactly one.
            FrameData first = fx.Wait<FrameData_EventArgs>("Frame").Data, second = fx.Wait<FrameData_EventArgs>("Frame").Data;
            CheckProfileFrame(second);
            Assert.Equal(first.GetStamp().FrameIndex + 1, second.GetStamp().FrameIndex);
            mh.OnStopSensor_Receive(this, new SensorSerial_EventArgs(Serial));
            fx.Wait<SensorSerial_EventArgs>("Stopped");
        }

        [Fact]
        public void ASurfaceFrameBringsSurfaceIntensityToolDataAndPlane()
        {
            fx.Load("surface.job");
            mh.OnStartSnapshot_Receive(this, new SensorSerial_EventArgs(Serial));
            FrameData frame = fx.Wait<FrameData_EventArgs>("Frame").Data;
            FrameUniformSurfaceData surface = frame.GetUniformSurface(0);
            // The surface is 5 x 4, so it has 20 intensity values. The surface has DataSource 0
            // and ToolDataID -1; the section has DataSource -1 and ToolDataID 50, the ID of the
            // Section tool's data in the configuration test below.
            Assert.Equal(new object[] { 0, -1, 5u, 4u }, new object[] { surface.DataSource, surface.ToolDataID, surface.XSize, surface.YSize });
            Assert.Equal(20, frame.GetSurfaceIntensity(0).GetData().Length);
            // Rows are XSize wide, so Skip(5).Take(5) is row index 1. Both sides are scaled and
            // rounded to 6 decimals before comparing.
            FrameUniformProfileData section = frame.GetUniformProfile(0);
            Assert.Equal(new object[] { -1, 50, 5u }, new object[] { section.DataSource, section.ToolDataID, section.XSize });
            // the section of the sample is the surface's second row
            Assert.Equal(surface.GetData().Skip(5).Take(5).Select(z => Math.Round(z * surface.ZScaling + surface.ZOffset, 6)),
                section.GetData().Select(z => Math.Round(z * section.ZScaling + section.ZOffset, 6)));
            // Measurement 0, Volume, takes one of two sample values; plane feature 40 has a normal
            // Z of 1.0.
            Assert.Contains(frame.GetMeasurement(0).Value, new[] { 1.10, 2.40 });
            Assert.Equal(new object[] { (ushort)40, 1.0 }, new object[] { frame.GetPlaneFeature(0).ID, frame.GetPlaneFeature(0).NormalZ });
        }

        [Fact]
        public void AlignmentIsExecutedAndCleared()
        {
            fx.Load("profile.job");
            mh.OnAlignmentStart_Receive(this, new SensorSerial_EventArgs(Serial));
            // Aligned comes first, then the aligned flag true. Clearing sends false, and asking
            // for the flag again confirms false.
            fx.Wait<SensorSerial_EventArgs>("Aligned");
            Assert.True(fx.Wait<SensorParams_EventArgs>("Flag").BoolParam);
            mh.OnClearAlignment_Receive(this, new SensorSerial_EventArgs(Serial));
            Assert.False(fx.Wait<SensorParams_EventArgs>("Flag").BoolParam);
            mh.OnRequestSensorFlag_Receive(this, new SensorParams_EventArgs(Serial, Types.SensorParamRequestMessage_What.Aligned));
            Assert.False(fx.Wait<SensorParams_EventArgs>("Flag").BoolParam);
        }

        [Fact]
        public void ExposureIsSetAndReadBackInEachMode()
        {
            fx.Load("profile.job");
            // One setting per mode: single 300, three multiple steps, and dynamic min and max of
            // 50 and 900.
            var settings = new[] {
                new { Mode = GoSDK_Constants.GoExposureMode_Single, Values = new List<double> { 300 } },
                new { Mode = GoSDK_Constants.GoExposureMode_Multiple, Values = new List<double> { 100, 200, 400 } },
                new { Mode = GoSDK_Constants.GoExposureMode_Dynamic, Values = new List<double> { 50, 900 } } };
            foreach (var set in settings)
            {
                // Each set is answered by an Exposure message carrying the mode, values and limits
                // now in force.
                mh.OnSetSensorExposure_Receive(this, new SensorExposure_EventArgs(Serial, set.Mode, set.Values));
                SensorExposure_EventArgs got = fx.Wait<SensorExposure_EventArgs>("Exposure");
                Assert.Equal(set.Mode, got.Mode);
                Assert.Equal(set.Values, got.GetDoubleList());
                Assert.Equal(15, got.Min);
                Assert.Equal(5000, got.Max);
            }
            // Reading back returns the last setting made, the dynamic one.
            mh.OnRequestSensorExposure_Receive(this, new SensorParams_EventArgs(Serial, Types.SensorParamRequestMessage_What.Exposure));
            Assert.Equal(new List<double> { 50, 900 }, fx.Wait<SensorExposure_EventArgs>("Exposure").GetDoubleList());
        }

        [Fact]
        public void AnExposureOutsideTheRulesIsRefusedAndTheOldOneStays()
        {
            fx.Load("profile.job");   // category A sensor (at most 3 steps), limits 15 .. 5000
            // A valid single 300 is set first, so the refused settings can be seen to leave it
            // unchanged.
            mh.OnSetSensorExposure_Receive(this, new SensorExposure_EventArgs(Serial, GoSDK_Constants.GoExposureMode_Single, new List<double> { 300 }));
            fx.Wait<SensorExposure_EventArgs>("Exposure");
            // Refused: four steps, one more than allowed; 10, below the minimum of 15; and a
            // dynamic range whose min equals its max.
            var refused = new[] {
                new { Mode = GoSDK_Constants.GoExposureMode_Multiple, Values = new List<double> { 100, 200, 300, 400 } },
                new { Mode = GoSDK_Constants.GoExposureMode_Single, Values = new List<double> { 10 } },
                new { Mode = GoSDK_Constants.GoExposureMode_Dynamic, Values = new List<double> { 900, 900 } } };
            foreach (var set in refused)
            {
                mh.OnSetSensorExposure_Receive(this, new SensorExposure_EventArgs(Serial, set.Mode, set.Values));
                // Each refusal is still answered, with the unchanged single 300.
                SensorExposure_EventArgs got = fx.Wait<SensorExposure_EventArgs>("Exposure");
                Assert.Equal(GoSDK_Constants.GoExposureMode_Single, got.Mode);
                Assert.Equal(new List<double> { 300 }, got.GetDoubleList());
            }
            fx.Load("surface.job");   // offers single and multiple only
            mh.OnSetSensorExposure_Receive(this, new SensorExposure_EventArgs(Serial, GoSDK_Constants.GoExposureMode_Dynamic, new List<double> { 50, 900 }));
            // Here the answer's mode is only required not to be dynamic.
            Assert.NotEqual(GoSDK_Constants.GoExposureMode_Dynamic, fx.Wait<SensorExposure_EventArgs>("Exposure").Mode);
        }

        [Fact]
        public void TheSensorStateIsPolledAndAnnounced()
        {
            fx.Load("profile.job");
            mh.OnStartSensor_Receive(this, new SensorSerial_EventArgs(Serial));
            // The match skips other state messages until Running arrives, and later Ready.
            Assert.Equal("Running", fx.Wait<SensorParams_EventArgs>("State", e => e.IntParam == Lmi3d.GoSdk.GoState.Running).StringParam);
            mh.OnStopSensor_Receive(this, new SensorSerial_EventArgs(Serial));
            Assert.Equal("Ready", fx.Wait<SensorParams_EventArgs>("State", e => e.IntParam == Lmi3d.GoSdk.GoState.Ready).StringParam);
        }

        [Fact]
        public void TheCurrentJobConfigurationHoldsToolsMeasurementsFeaturesAndToolData()
        {
            fx.Load("surface.job");
            Job job = null;
            // These calls answer directly through ref parameters and return true on success,
            // without any message.
            Assert.True(Sensor.Instance.GetCurrentJobConfig(ref job));
            Assert.Equal("surface.job", job.JobName);
            Assert.Equal(2, job.ToolCount);

            List<string> names = null;
            List<int> ids = null;
            Assert.True(Sensor.Instance.GetToolNameList(ref names, ref ids));
            Assert.Equal(new[] { "Volume", "Section" }, names);
            // Tool IDs 1 and 3 are not consecutive, so the ID list is checked alongside the names.
            Assert.Equal(new[] { 1, 3 }, ids);

            Tool volume = null;
            Assert.True(Sensor.Instance.GetToolConfigByID(1, ref volume));
            Assert.Equal(3, volume.SourceDim);
            Measurement m = volume.GetMeasurement(0);
            // The Volume tool reads 3D data. Its first measurement, Volume, has ID 30, output on,
            // and decision limits 0.5 to 2.0.
            Assert.Equal(new object[] { "Volume", 30, true, 0.5, 2.0 }, new object[] { m.MeasName, m.ID, m.OutputEnabled, m.DecisionMin, m.DecisionMax });
            Assert.Equal(2, volume.MeasurementCount);
            // Feature 0 is the plane with ID 40, the one the surface frame carries; feature 1 has
            // its output off.
            Feature plane = volume.GetFeature(0), point = volume.GetFeature(1);
            Assert.Equal(new object[] { "Base plane", 40, (int)Lmi3d.GoSdk.GoFeatureDataType.Plane, true }, new object[] { plane.FeatName, plane.ID, plane.DataType, plane.OutputEnabled });
            Assert.False(point.OutputEnabled);

            // GetTool takes an index, so 1 is the second tool, Section.
            Tool section = job.GetTool(1);
            Assert.Equal("SurfaceSection", section.ExtToolTypeName);
            ToolData td = section.GetToolData(0);
            Assert.Equal(new object[] { "Section profile", 50, true }, new object[] { td.ToolDataName, td.ID, td.OutputEnabled });
        }

        [Fact]
        public void TheLastValuesAndTheFrameIndexAreSent()
        {
            fx.Load("profile.job");
            mh.OnStartSnapshot_Receive(this, new SensorSerial_EventArgs(Serial));
            FrameData frame = fx.Wait<FrameData_EventArgs>("Frame").Data;
            LastValue_EventArgs last = fx.Wait<LastValue_EventArgs>("LastValues");
            // The last values carry the frame's index, the IDs of profile.job's three outputs, and
            // their values in the frame's measurement order.
            Assert.Equal((long)frame.GetStamp().FrameIndex, last.LastFrameIndex);
            Assert.Equal(new[] { 10, 11, 13 }, last.MeasIDs);
            Assert.Equal(Enumerable.Range(0, frame.MeasurementCount).Select(i => frame.GetMeasurement(i).Value), last.LastValues);
        }
    }
}
