/*
 * Starts each program's exe under Mono with the sample folder as GOSDK_STUB_DIR and finds its
 * top-level window on the X display by title. The test then sends it the window manager's close
 * request and checks the process ends. The Xlib calls are made through P/Invoke, and FindWindow
 * walks the root window's children comparing names. The process is killed and the display closed
 * even when an assertion fails.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using Xunit;

namespace Tests
{
    /// <summary>Each program's exe, started as the README says (Mono, MONO_IOMAP=all, GOSDK_STUB_DIR), ends when its window is closed.</summary>
    public class ProgramExeTests
    {
        /// <summary>
        /// These Xlib functions are called from libX11 directly, so the test needs a running X
        /// display.
        /// </summary>
        [DllImport("libX11")] static extern IntPtr XOpenDisplay(string name);
        [DllImport("libX11")] static extern int XCloseDisplay(IntPtr display);
        [DllImport("libX11")] static extern IntPtr XDefaultRootWindow(IntPtr display);
        [DllImport("libX11")] static extern int XQueryTree(IntPtr display, IntPtr window, out IntPtr root, out IntPtr parent, out IntPtr children, out int count);
        [DllImport("libX11")] static extern int XFetchName(IntPtr display, IntPtr window, out IntPtr name);
        [DllImport("libX11")] static extern int XFree(IntPtr data);
        [DllImport("libX11")] static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);
        [DllImport("libX11")] static extern int XSendEvent(IntPtr display, IntPtr window, bool propagate, IntPtr mask, ref XClientMessageEvent e);
        [DllImport("libX11")] static extern int XFlush(IntPtr display);

        /// <summary>
        /// 192 bytes is the size of the XEvent union on 64-bit, so XSendEvent never reads past the
        /// struct.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 192)]
        struct XClientMessageEvent
        {
            public int type;
            public IntPtr serial;
            public int send_event;
            public IntPtr display, window, message_type;
            public int format;
            /// <summary>
            /// With format 32 the five data items are C longs, pointer-sized on 64-bit Linux, hence
            /// IntPtr.
            /// </summary>
            public IntPtr data0, data1, data2, data3, data4;
        }

        /// <summary>The top-level window with the title, or zero.</summary>
        static IntPtr FindWindow(IntPtr display, string title)
        {
            // XQueryTree lists only the direct children of the root window, and children must be
            // freed with XFree.
            XQueryTree(display, XDefaultRootWindow(display), out _, out _, out IntPtr children, out int count);
            IntPtr found = IntPtr.Zero;
            for (int i = 0; i < count && found == IntPtr.Zero; i++)
            {
                // The children array holds window ids of pointer size, read one by one.
                IntPtr window = Marshal.ReadIntPtr(children, i * IntPtr.Size);
                // XFetchName returns nonzero when the window has a name, and that string must be
                // freed with XFree.
                if (XFetchName(display, window, out IntPtr name) != 0 && name != IntPtr.Zero)
                {
                    if (Marshal.PtrToStringAnsi(name) == title) found = window;
                    XFree(name);
                }
            }
            if (children != IntPtr.Zero) XFree(children);
            return found;
        }

        [Theory]
        [InlineData("HMIRuntime.exe", "MainForm")]
        [InlineData("GoHMI_Example_Show2D.exe", "GoHMI_Example_Show2D")]
        [InlineData("GoHMI_Example_Statistics.exe", "GoHMI Example Statistics")]
        [InlineData("GoHMI_Example_Measurement.exe", "GoHMI Example Measurement")]
        [InlineData("HMIDesigner.exe", "MainForm")]
        public void ProgramEndsWhenItsWindowIsClosed(string exe, string title)
        {
            var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(TestTools.BuildDir, exe) + "\"") { UseShellExecute = false, WorkingDirectory = TestTools.BuildDir };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            psi.EnvironmentVariables["GOSDK_STUB_DIR"] = ProgramHost.SampleDir();
            IntPtr display = XOpenDisplay(null);
            Assert.NotEqual(IntPtr.Zero, display);
            using (Process program = Process.Start(psi))
            {
                try
                {
                    IntPtr window = IntPtr.Zero;
                    // Polls every 100 ms for up to 600 tries, about 60 s, stopping early if the
                    // program exits.
                    for (int i = 0; i < 600 && window == IntPtr.Zero && !program.HasExited; i++) { Thread.Sleep(100); window = FindWindow(display, title); }
                    Assert.NotEqual(IntPtr.Zero, window);
                    Thread.Sleep(2000);     // the program settles: the sensor list arrives
                    Assert.False(program.HasExited);

                    // the close button of the window manager: WM_PROTOCOLS / WM_DELETE_WINDOW
                    var close = new XClientMessageEvent { type = 33, send_event = 1, display = display, window = window, format = 32,
                        message_type = XInternAtom(display, "WM_PROTOCOLS", false), data0 = XInternAtom(display, "WM_DELETE_WINDOW", false) };
                    // With an empty event mask the event goes to the client that created the
                    // window.
                    XSendEvent(display, window, false, IntPtr.Zero, ref close);
                    // XFlush sends the buffered request to the server; without it the event could
                    // wait in Xlib's buffer.
                    XFlush(display);
                    Assert.True(program.WaitForExit(20000), exe + " still runs after its window was closed");
                }
                finally
                {
                    // A program still running after a failed assertion is killed so it does not
                    // outlive the test.
                    if (!program.HasExited) program.Kill();
                    XCloseDisplay(display);
                }
            }
        }
    }
}
