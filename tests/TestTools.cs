using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace Tests
{
    /// <summary>Helpers shared by the tests: the output folder, a scratch Mono registry and a run of a console program in a pty.</summary>
    public static class TestTools
    {
        /// <summary>The output folder (build/) where every program and stand-in lies.</summary>
        public static string BuildDir => Path.GetDirectoryName(typeof(TestTools).Assembly.Location);

        /// <summary>A new empty scratch folder.</summary>
        public static string NewScratchDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "gohmi-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Runs a program of build/ with Mono in a pseudo terminal (script), sends Enter now and then
        /// (the program waits for a key after its messages; with enterWhen, only once it is true) and returns what it printed.
        /// </summary>
        public static string RunInPty(string exe, IDictionary<string, string> env, string workDir = null, string args = "", Func<bool> enterWhen = null)
        {
            var psi = new ProcessStartInfo("script", "-qfec \"mono '" + Path.Combine(BuildDir, exe) + "' " + args + "\" /dev/null")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                WorkingDirectory = workDir ?? BuildDir,
            };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            foreach (var kv in env)
                psi.EnvironmentVariables[kv.Key] = kv.Value;
            using (var p = Process.Start(psi))
            {
                var output = new StringBuilder();
                p.OutputDataReceived += (s, e) => { if (e.Data != null) lock (output) output.AppendLine(e.Data); };
                p.BeginOutputReadLine();
                var end = DateTime.Now.AddSeconds(60);
                while (!p.WaitForExit(500))
                {
                    if (DateTime.Now > end) { p.Kill(); throw new TimeoutException(exe + " did not end:\n" + output); }
                    if (enterWhen == null || enterWhen())
                        try { p.StandardInput.Write("\r"); p.StandardInput.Flush(); } catch (IOException) { }
                }
                p.WaitForExit();
                lock (output) return output.ToString();
            }
        }
    }

    /// <summary>A scratch Mono registry (MONO_REGISTRY_PATH), seeded by the test as Mono stores its keys.</summary>
    public sealed class ScratchRegistry : IDisposable
    {
        public readonly string Dir = TestTools.NewScratchDir();

        /// <summary>Sets a string value under HKEY_LOCAL_MACHINE.</summary>
        public void SetValue(string key, string name, string value)
        {
            string dir = Path.Combine(Dir, "LocalMachine", key.Replace('\\', '/').ToLowerInvariant());
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "values.xml");
            var values = File.Exists(file) ? File.ReadAllText(file).Replace("</values>", "") : "<values>\n";
            File.WriteAllText(file, values + "<value name=\"" + System.Security.SecurityElement.Escape(name) + "\" type=\"string\">"
                + System.Security.SecurityElement.Escape(value) + "</value>\n</values>");
        }

        public Dictionary<string, string> Environment() => new Dictionary<string, string> { ["MONO_REGISTRY_PATH"] = Dir };

        public void Dispose() { try { Directory.Delete(Dir, true); } catch (IOException) { } }
    }
}
