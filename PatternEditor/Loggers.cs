/*
 * Holds the application's single general log, created by the static field initializer. The
 * constructor points a LogToFile at the startup folder with the base name "General" and the
 * configured level. It then writes two blank lines and, when Message passes that level, two start
 * messages. Disposing it disposes the log, which ends its foreground writer thread.
 */
using System;
using System.Windows.Forms;

namespace PatternEditor
{
    public class Loggers : IDisposable
    {
        private static Loggers _Instance = new Loggers();
        public static Loggers Instance { get { return _Instance; } }
        private LogToFile _generalLogInstance;
        public LogToFile GeneralLogInstance { get { return _generalLogInstance; } }
        private bool Disposed = false;

        #region Singleton constructor
        public Loggers()
        {
            _generalLogInstance = new LogToFile();
            string logDir = Application.StartupPath + "\\";
            _generalLogInstance.Init(logDir, "General");
            _generalLogInstance.SetLogLevel(Constants.MyLogLevel);

            // Start with empty lines before log
            _generalLogInstance.WriteIntoLogFileBlankLine();
            _generalLogInstance.WriteIntoLogFileBlankLine();

            // The level is filtered here by the caller: a message is queued only when its level is
            // at or above Constants.MyLogLevel.
            if (Types.LogLevel.Message >= Constants.MyLogLevel)
                _generalLogInstance.AddMessageToLogView(Types.LogLevel.Message, DateTime.Now, "Log start");

            if (Types.LogLevel.Message >= Constants.MyLogLevel)
                _generalLogInstance.AddMessageToLogView(Types.LogLevel.Message, DateTime.Now, "Loggers: Constructor: end");
        }
        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!Disposed)
            {
                _generalLogInstance.Dispose();

                Disposed = true;
            }
        }

        // Destructor
        ~Loggers()
        {
            Dispose(false);
        }
        #endregion
    }
}
