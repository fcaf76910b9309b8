using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Tests
{
    /// <summary>Starter and the PatternEditor's HexSight check, on a scratch registry, the files of build/HS and the stand-ins in build/ (on PATH).</summary>
    public class HexSightTests
    {
        /// <summary>
        /// The version and install folder that the HexSight 5 tests write.
        /// </summary>
        const string HexSightKey = @"SOFTWARE\WOW6432Node\LMI Technologies\HexSight";
        /// <summary>
        /// The in-process server path of this class id is where Install registers
        /// HSApplication.ocx.
        /// </summary>
        const string InprocKey = @"SOFTWARE\Classes\CLSID\{9B5AF073-AA1F-11D2-A0EE-00105A1CF0EF}\InprocServer32";
        /// <summary>
        /// The log file is named after today's date and sits in the build folder.
        /// </summary>
        static string Log => Path.Combine(TestTools.BuildDir, DateTime.Now.ToString("yyyyMMdd") + "_General.log");

        static Dictionary<string, string> Env(ScratchRegistry reg)
        {
            var env = reg.Environment();
            // The build folder comes first on PATH, with ':' as the Unix separator, so its
            // programs are found before any of the same name.
            env["PATH"] = TestTools.BuildDir + ":" + Environment.GetEnvironmentVariable("PATH");
            return env;
        }

        static string ReadLog()
        {
            // FileShare.ReadWrite lets the log be read while the program still holds it open for
            // writing, and a missing or locked file reads as empty.
            try { using (var r = new StreamReader(new FileStream(Log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))) return r.ReadToEnd(); }
            catch (IOException) { return ""; }
        }

        /// <summary>Starter in a pty; Enter goes once the PatternEditor it starts has logged its check (or after 20 s).</summary>
        static string RunStarter(ScratchRegistry reg)
        {
            // The old log is deleted so the check line found later comes from this run.
            File.Delete(Log);
            var until = DateTime.Now.AddSeconds(20);
            // The predicate is polled by RunInPty, and either the check line or the 20 s deadline
            // lets Enter go.
            return TestTools.RunInPty("Starter.exe", Env(reg), enterWhen: () => ReadLog().Contains("HexSightChecker.Check: ") || DateTime.Now > until);
        }

        /// <summary>The PatternEditor (from build/ or a copy), run in its folder; returns its exit code, the result of the check.</summary>
        static int RunPatternEditor(ScratchRegistry reg, string exe)
        {
            var psi = new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false, RedirectStandardOutput = true, WorkingDirectory = Path.GetDirectoryName(exe) };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            foreach (var kv in Env(reg))
                psi.EnvironmentVariables[kv.Key] = kv.Value;
            using (var p = Process.Start(psi))
            {
                // ends when a restarted PatternEditor has ended too
                Assert.True(p.StandardOutput.ReadToEndAsync().Wait(60000), "the PatternEditor did not end");
                // WaitForExit is needed before ExitCode can be read.
                p.WaitForExit();
                return p.ExitCode;
            }
        }

        /// <summary>A registered HexSight folder with the 14 files: copies of build/HS, or empty files (no product version).</summary>
        static void Install(ScratchRegistry reg, bool bundled, string leftOut = null)
        {
            string dir = Directory.CreateDirectory(Path.Combine(reg.Dir, "HexSight")).FullName;
            foreach (string file in Directory.GetFiles(Path.Combine(TestTools.BuildDir, "HS")))
            {
                string name = Path.GetFileName(file);
                // Only .ocx and .dll files are placed, and leftOut lets a test omit one of them.
                if (name == leftOut || !(name.EndsWith(".ocx") || name.EndsWith(".dll"))) continue;
                if (bundled) File.Copy(file, Path.Combine(dir, name));
                else File.WriteAllText(Path.Combine(dir, name), "");
            }
            // An empty value name sets the key's default value, the registered server path.
            reg.SetValue(InprocKey, "", Path.Combine(dir, "HSApplication.ocx"));
        }

        [Fact]
        public void StarterStartsThePatternEditorForHexSight5()
        {
            using (var reg = new ScratchRegistry())
            {
                reg.SetValue(HexSightKey, "Version", "5.1.2.51");
                reg.SetValue(HexSightKey, "InstallDir", reg.Dir);
                Assert.Contains("HexSight 5 or higher is installed", RunStarter(reg));
                Assert.Contains("HexSightChecker.Check: 1", ReadLog());
            }
        }

        [Fact]
        public void StarterRegistersTheBundledControlsAndStartsThePatternEditor()
        {
            using (var reg = new ScratchRegistry())
            {
                Install(reg, bundled: false);
                string output = RunStarter(reg);
                Assert.Contains("HSClassLibrary.ocx has a an not suitable product file version", output);
                Assert.Contains("HSApplication.ocx is unregistered!", output);
                Assert.Contains("All neccessary ActiveX are registered. Starting the PatternEditor!", output);
                Assert.Contains("HexSightChecker.Check: 1", ReadLog());   // it found HSApplication.ocx registered from build/HS
            }
        }

        [Fact]
        public void StarterReportsAMissingFileAndRegistersAgain()
        {
            using (var reg = new ScratchRegistry())
            {
                Install(reg, bundled: true, leftOut: "HSIPL.dll");
                string output = RunStarter(reg);
                Assert.Contains("The necessary file HSIPL.dll does not exist!", output);
                Assert.Contains("HSApplication.ocx is registered!", output);
            }
        }

        [Fact]
        public void CheckRefusesAnOlderHexSight()
        {
            using (var reg = new ScratchRegistry())
            {
                reg.SetValue(HexSightKey, "Version", "5.1.2.50");
                reg.SetValue(HexSightKey, "InstallDir", reg.Dir);
                Assert.Equal(0, RunPatternEditor(reg, Path.Combine(TestTools.BuildDir, "PatternEditor.exe")));
            }
        }

        [Fact]
        public void CheckRegistersTheBundledControlsAndRestartsThePatternEditor()
        {
            using (var reg = new ScratchRegistry())
            {
                File.Delete(Log);
                // With no HexSight registered at all, the editor registers the controls from
                // build/HS and restarts, exiting with 2.
                Assert.Equal(2, RunPatternEditor(reg, Path.Combine(TestTools.BuildDir, "PatternEditor.exe")));
                Assert.Contains("HexSightChecker.Check: 1", ReadLog());   // the restarted one
            }
        }

        [Fact]
        public void CheckFailsWithoutTheBundledControls()
        {
            using (var reg = new ScratchRegistry())
            {
                // The copy runs from the scratch folder, away from build/HS, so the bundled
                // controls cannot be found and it exits with 3.
                string exe = Path.Combine(reg.Dir, "PatternEditor.exe");
                File.Copy(Path.Combine(TestTools.BuildDir, "PatternEditor.exe"), exe);
                Assert.Equal(3, RunPatternEditor(reg, exe));
            }
        }
    }
}
