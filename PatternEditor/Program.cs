global using GoHMI;                            // ToolFunc (linked from GoHMI) for LogToFile
global using Types = PatternEditor.Types;      // the linked GoHMI files log through these
global using Loggers = PatternEditor.Loggers;
using System;

namespace PatternEditor
{
    static class Program
    {
        /// <summary>
        /// Checks the HexSight installation; a fresh registration starts the PatternEditor anew.
        /// The main form that a good installation opens is not in the repo, so the start ends there.
        /// </summary>
        [STAThread]
        static int Main()
        {
            int result = HexSightChecker.Check();
            Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Message, DateTime.Now, "HexSightChecker.Check: " + result);
            if (result == HexSightChecker.HS_INSTALLING)
                HexSightChecker.RestartPatternEditor();
            Loggers.Instance.Dispose();
            return result;
        }
    }
}
