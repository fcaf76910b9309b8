/*
 * Holds two LogToFile writers, Health and General, behind a static instance built when the class
 * is first used. The constructor deletes old log files in the application's startup folder,
 * initialises both writers there, and queues two blank lines and start messages. Dispose disposes
 * both writers, which ends their writer threads.
 */
using System;

namespace GoHMI
{
    public class Loggers : IDisposable
    {
        private bool Disposed = false;

        protected virtual void Dispose(bool disposing)
        {
            if (Disposed)
            {
                return;
            }
            // Runs on the finalizer path as well, so both writers are disposed there too.
            _healthLogInstance.Dispose();
            _generalLogInstance.Dispose();

            Disposed = true;
        }

        
        /// <summary>
        ///デストラクタ。ファイナライザメソッドでリソースを解放。
        /// </summary>
        ~Loggers()
        {
            Dispose(false);
        }


        private LogToFile _healthLogInstance;
        public LogToFile HealthLogInstance { get { return _healthLogInstance; } }

        private LogToFile _generalLogInstance;
        public LogToFile GeneralLogInstance { get { return _generalLogInstance; } }

        /// <summary>
        /// Static initialiser. The constructor below, with its file deletion and thread starts,
        /// runs once, before the first use of the class.
        /// </summary>
        private static Loggers _Instance = new Loggers();
        public static Loggers Instance
        {
            get
            {
                return _Instance;
            }
        }

        public Loggers()
        {
            _healthLogInstance = new LogToFile();
            _generalLogInstance = new LogToFile();

            // log folder
            string logFolder = System.Windows.Forms.Application.StartupPath + "\\";

            // 10日過ぎたログファイルを削除
            ToolFunc.ClearDirectory_Ext_Log(logFolder, 10);

            // Init comes before any line is queued, so the writer thread gets a real path.
            _healthLogInstance.Init(logFolder, "Health");
            _healthLogInstance.SetLogLevel(Constants.MyLogLevel);
            _healthLogInstance.WriteIntoLogFileBlankLine();
            _healthLogInstance.WriteIntoLogFileBlankLine();
            
            // The levels are compared as integers: the start line is queued only when the
            // configured level is Message or lower in the enum order.
            if ((int)Constants.MyLogLevel <=
                (int)Types.LogLevel.Message)
                _healthLogInstance.AddMessageToLogView(
                    Types.LogLevel.Message,
                    System.DateTime.Now,
                    "Log start");

            _generalLogInstance.Init(logFolder, "General");
            _generalLogInstance.SetLogLevel(Constants.MyLogLevel);
            _generalLogInstance.WriteIntoLogFileBlankLine();
            _generalLogInstance.WriteIntoLogFileBlankLine();


            if ((int)Constants.MyLogLevel <=
                (int)Types.LogLevel.Message)
                _generalLogInstance.AddMessageToLogView(
                    Types.LogLevel.Message,
                    System.DateTime.Now,
                    "Log start");

            if ((int)Constants.MyLogLevel <=
                (int)Types.LogLevel.Message)
                _generalLogInstance.AddMessageToLogView(
                    Types.LogLevel.Message,
                    System.DateTime.Now,
                    "Loggers: Constructer: end");
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
