/*
 * Compiles a small program against GoHMI.dll that takes Main.Instance, prints whether it has a
 * sensor and disposes it. The program runs under Mono in a scratch folder, and the test checks
 * that it ends within 30 s, printed True and wrote its constructor and end lines to the general
 * log there.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Tests
{
    /// <summary>GoHMI.Main in a program of its own: its end decides whether the program ends.</summary>
    public class MainLifecycleTests
    {
        [Fact]
        public void MainStartsTheLibraryAndItsDisposeEndsEveryThread()
        {
            // a program as the library's programs use it: Main.Instance first, Main.Dispose last
            string dir = TestTools.NewScratchDir(), exe = Path.Combine(dir, "MainRun.exe");
            // CodeDom compiles the source into an executable referencing System.dll and the built
            // GoHMI.dll.
            var options = new CompilerParameters(new[] { "System.dll", Path.Combine(TestTools.BuildDir, "GoHMI.dll") }, exe) { GenerateExecutable = true };
            CompilerResults built = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(options,
                "static class P { static void Main() { GoHMI.Main main = GoHMI.Main.Instance; System.Console.WriteLine(main.sensor != null); main.Dispose(); } }");
            Assert.False(built.Errors.HasErrors);

            // The program runs as a separate process because a thread left running after Dispose
            // keeps that process alive, and only a separate process can show it.
            var psi = new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false, RedirectStandardOutput = true, WorkingDirectory = dir };
            // MONO_PATH lets the runtime find GoHMI.dll in the build folder without copying it
            // next to the exe.
            psi.EnvironmentVariables["MONO_PATH"] = TestTools.BuildDir;
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process p = Process.Start(psi))
            {
                bool ended = p.WaitForExit(30000);
                // The process is killed on timeout so it cannot outlive the test.
                if (!ended) p.Kill();
                Assert.True(ended, "threads left running after Main.Dispose");
                Assert.Equal("True", p.StandardOutput.ReadToEnd().Trim());
            }
            // The log is the first file ending in _General.log in the working folder, and indexing
            // throws if none was written.
            string log = File.ReadAllText(Directory.GetFiles(dir, "*_General.log")[0]);
            Assert.Contains("Main: Constructer: end", log);
            Assert.Contains("Log end", log);
        }
    }
}
