namespace GoHMI {
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;

    using static GoHMI.Types;
    using GoHMI.MessageHandler_Data;


    public class Main : IDisposable {
        public Queue<General_EventArgs> queueBufferedMessages_CreateWindow;
        private Object _lockMessage;
        private Thread ProcessMessagesThread;
        private bool processMessages_Finished;
        private List<GraphicalOutputConfigGUI> _openConfigs;

        private static Main _instance = new Main();
        private bool Disposed;

        public static LogToFile HealthLogInstance {
            get { return Loggers.Instance.HealthLogInstance; }
        }


        public static LogToFile GeneralLogInstance {
            get{ return Loggers.Instance.GeneralLogInstance; }
        }


        public SensorSystem sensorSystem {
            get{ return SensorSystem.Instance; }
        }


        public Sensor sensor {
            get{ return Sensor.Instance; }
        }


        public MessageHandler messageHandler {
            get{ return MessageHandler.Instance; }
        }


        public static Main Instance {
            get{ return _instance; }
        }


        public Main() {
            // Declaration necessary for the right order of the constructor calls
            Loggers loggers = Loggers.Instance;
            MessageHandler msgHandler = MessageHandler.Instance;
            SensorSystem sensorSys = SensorSystem.Instance;
            Sensor sens = Sensor.Instance;

            // delete files in the folder Data/Ext_Log
            ToolFunc.ClearDirectory_Ext_Log(Application.StartupPath + "\\", 10);

            // create queue for messages, which should be processed later
            this.queueBufferedMessages_CreateWindow = new Queue<General_EventArgs>();
            this._lockMessage = new Object();

            // create and start thread for processing the buffered messages
            this.ProcessMessagesThread = new Thread(new ThreadStart(ProcessMessages_ThreadProc));
            this.ProcessMessagesThread.Priority = ThreadPriority.Lowest;
            this.ProcessMessagesThread.SetApartmentState(ApartmentState.MTA);
            this.ProcessMessagesThread.IsBackground = false;
            this.ProcessMessagesThread.Start();

            // subscribe to requests for creating a visualizer output config window
            this.messageHandler.CreateConfigVis_Send += new MessageHandler.General_EventHandler(OnCreateConfigVis);

            // List for the open dialog windows
            this._openConfigs = new List<GraphicalOutputConfigGUI>();

            // write into the GeneralLogInstance
            if (LogLevel.Message >= Constants.MyLogLevel) {
                GeneralLogInstance.AddMessageToLogView(LogLevel.Message, DateTime.Now, "Main: Constructer: end");
            }
        }


        public void Dispose() {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }


        protected virtual void Dispose(bool disposing) {
            if (this.Disposed == true)
                return;

            // unsubscribe from requests for creating a visualizer output config window
            this.messageHandler.CreateConfigVis_Send -= new MessageHandler.General_EventHandler(OnCreateConfigVis);

            // stop Process-message thread (queue)
            if ((this.ProcessMessagesThread != null) && ((this.ProcessMessagesThread.ThreadState & (System.Threading.ThreadState.Unstarted | System.Threading.ThreadState.Stopped)) == (System.Threading.ThreadState) 0)) {
                this.processMessages_Finished = true;
                this.ProcessMessagesThread.Join(1000);
                if ((this.ProcessMessagesThread.ThreadState & (System.Threading.ThreadState.Unstarted | System.Threading.ThreadState.Stopped)) == (System.Threading.ThreadState) 0) {
                    this.ProcessMessagesThread.Abort();
                    this.ProcessMessagesThread.Join(1000);
                }
            }
            this.ProcessMessagesThread = null;

            // discard remaining buffered messages here
            while (this.queueBufferedMessages_CreateWindow.Count > 0) {
                General_EventArgs e = this.queueBufferedMessages_CreateWindow.Dequeue();
            }
            this.queueBufferedMessages_CreateWindow = null;
            this._lockMessage = null;

            // close the open configs
            for (int i = 0; i < this._openConfigs.Count; i++) {
                this._openConfigs[i].Dispose();
                this._openConfigs[i] = null;
            }
            this._openConfigs.Clear();
            this._openConfigs = null;

            // release
            Sensor.Instance.Dispose();
            Sensor.Instance = null;

            SensorSystem.Instance.Dispose();
            SensorSystem.Instance = null;

            MessageHandler.Instance.Dispose();
            MessageHandler.Instance = null;

            // write into the HealthLogInstance
            if (LogLevel.Message >= Constants.MyLogLevel) {
                HealthLogInstance.AddMessageToLogView(LogLevel.Message, DateTime.Now, "Log end");
            }

            // write into the GeneralLogInstance
            if (LogLevel.Message >= Constants.MyLogLevel) {
                GeneralLogInstance.AddMessageToLogView(LogLevel.Message, DateTime.Now, "Log end");
            }

            // release loggers
            Loggers.Instance.Dispose();

            this.Disposed = true;
        }


        ~Main() {
            this.Dispose(false);
        }


        private void OnCreateConfigVis(object sender, General_EventArgs e) {
            // process this message later in Process-Messages Thread
            bool bSigLock = false;
            try {
                Monitor.Enter(_lockMessage, ref bSigLock);
                if (bSigLock) {
                    // use only values, because the source may be changed or invalidated by the handler
                    this.queueBufferedMessages_CreateWindow.Enqueue(new General_EventArgs(e.What, e.Parent, e.DockStyle, e.Location));

                    if (LogLevel.Message >= Constants.MyLogLevel)
                        GeneralLogInstance.AddMessageToLogView(LogLevel.Message, DateTime.Now, "Main: Notify: create window for visualizer output config: Parent used: " + ((e.Parent != null) ? "yes" : "no") + "    DockStyle:" + e.DockStyle.ToString() + "    PosX: " + e.Location.X.ToString() + "    PosY: " + e.Location.Y.ToString());

                    Monitor.Exit(_lockMessage);
                    bSigLock = false;
                }
            }
            finally {
                if (bSigLock) {
                    Monitor.Exit(_lockMessage);
                }
            }
        }


        private void ProcessMessage_CreateConfigVis(General_EventArgs e) {
            GraphicalOutputConfigGUI outputConfig = null;

            if (e.Parent != null) {
                if (e.Parent.InvokeRequired) {
                    e.Parent.BeginInvoke(new Action(() => {
                        outputConfig = new GraphicalOutputConfigGUI(e.Parent, e.DockStyle, e.Location);
                    }));
                }
                else {
                    outputConfig = new GraphicalOutputConfigGUI(e.Parent, e.DockStyle, e.Location);
                }
            }
            else {
                // create the control in a window of its own, on its own STA thread with a message loop;
                // closing the window disposes the control
                Thread configThread = new Thread(() => {
                    outputConfig = new GraphicalOutputConfigGUI(e.Parent, e.DockStyle, e.Location);
                    Form configForm = new Form();
                    configForm.ClientSize = outputConfig.Size;
                    outputConfig.Dock = DockStyle.Fill;
                    configForm.Controls.Add(outputConfig);
                    Application.Run(configForm);
                });
                configThread.SetApartmentState(ApartmentState.STA);
                configThread.IsBackground = true;
                configThread.Start();
            }
        }


        /// <summary>
        /// Loads the config file and tries to create a new control for 2D data visualization. The caller is responsible to the control. If the control is not used as a parent, it has to be disposed.
        /// </summary>
        /// <param name="fileName">Full file name of the config file for the 2D object visualization.</param>
        /// <param name="parent">Transfer null if the control shouldn't know about a parent when it is created. If the control window should be the child of a parent window, insert the parent control /  window here.</param>
        /// <param name="show2D">Reference will be returned here. If the caller does not use the object (p.e. creation failed), it has to be disposed on his side. If the creation of the object was successful, this control should be used as a parent for the 2D visualization and disposed from this side, otherwise an exception will occure.</param>
        /// <returns>true if no error occured, otherwise false</returns>
        public bool LoadConfig_Create2DControl(string fileName, Control parent, DockStyle dock, Point location, out GoHMI_Show2D show2D) {
            show2D = null;
            bool _ok = true;
            try {
                // parse the file
                MyVisualizerOutput.GraphicalOutputConfig Config = new MyVisualizerOutput.GraphicalOutputConfig();
                _ok = Config.ReadXMLFromFile(fileName);
                if (!_ok) {
                    throw new Exception("Error on loading the file: " + fileName);
                }

                // check config type
                if (Config.VisualizerType != VisType.vis_2D) {
                    throw new Exception("The config file contains settings for 3D. File name: " + fileName);
                }

                // create display window
                show2D = new GoHMI_Show2D(parent, dock, location, Config);
            }
            catch (Exception ex) {
                _ok = false;
                show2D = null;
                // write into the GeneralLogInstance
                if (LogLevel.Warning >= Constants.MyLogLevel) {
                    GeneralLogInstance.AddMessageToLogView(LogLevel.Warning, DateTime.Now, "Main: LoadConfig_Create2DControl: Exception: " + ex.Message);
                }
            }
            return _ok;
        }


        /// <summary>
        /// Loads the config file and tries to create a new control for 3D data visualization. The caller is responsible to the control. If the control is not used as a parent, it has to be disposed.
        /// </summary>
        /// <param name="fileName">Full file name of the config file for the 3D object visualization.</param>
        /// <param name="parent">Transfer null if the control shouldn't know about a parent when it is created. If the control window should be the child of a parent window, insert the parent control /  window here.</param>
        /// <param name="show3D">Reference will be returned here. If the caller does not use the object (p.e. creation failed), it has to be disposed on his side. If the creation of the object was successful, this control should be used as a parent for the 3D visualization and disposed from this side, otherwise an exception will occure.</param>
        /// <returns>true if no error occured, otherwise false</returns>
        public bool LoadConfig_Create3DControl(string fileName, Control parent, DockStyle dock, Point location, out GoHMI_Show3D show3D) {
            show3D = null;
            bool _ok = true;
            try {
                // parse the file
                MyVisualizerOutput.GraphicalOutputConfig Config = new MyVisualizerOutput.GraphicalOutputConfig();
                _ok = Config.ReadXMLFromFile(fileName);
                if (!_ok) {
                    throw new Exception("Error on loading the file: " + fileName);
                }

                // check config type
                if (Config.VisualizerType != VisType.vis_3D) {
                    throw new Exception("The config file contains settings for 2D. File name: " + fileName);
                }

                // create display window
                show3D = new GoHMI_Show3D(parent, dock, location, Config);
            }
            catch (Exception ex) {
                _ok = false;
                show3D = null;
                // write into the GeneralLogInstance
                if (LogLevel.Warning >= Constants.MyLogLevel) {
                    GeneralLogInstance.AddMessageToLogView(LogLevel.Warning, DateTime.Now, "Main: LoadConfig_Create3DControl: Exception: " + ex.Message);
                }
            }
            return _ok;
        }


        private void ProcessMessages_ThreadProc() {
            bool bSigLock = false;
            try {
                while (!this.processMessages_Finished) {
                    Thread.Sleep(5);

                    // process buffered messages here
                    Monitor.TryEnter(_lockMessage, 500, ref bSigLock);
                    if (bSigLock == true) {
                        while (this.queueBufferedMessages_CreateWindow.Count > 0) {
                            General_EventArgs e = this.queueBufferedMessages_CreateWindow.Dequeue();
                            switch (e.What) {
                                case GeneralMessage_What.CreateNewVisualizerConfiguration:
                                    this.ProcessMessage_CreateConfigVis(e);
                                    break;
                            }
                        }
                        Monitor.Exit(_lockMessage);
                        bSigLock = false;
                    }
                }
            }
            catch (ThreadAbortException) {
                if (bSigLock == true) {
                    Monitor.Exit(_lockMessage);
                }
            }
        }
    }
}
