/*
 * Provides a WinForms control for editing one graphical output configuration, with a left tab
 * control for general settings, save/load controls and per-element editors, and a right tab
 * control that shows the sensor's current job and a 2D or 3D visualizer. All edits flow from the
 * sub-controls through event handlers into the single _config, and UpdateVisualizerConfig then
 * pushes _config to the active visualizer and to the save control. Element editors in
 * _guiElementList are kept index-aligned with the elements of _config, so every add or remove
 * changes both at the same position. Switching between 2D and 3D, or loading a configuration,
 * removes all element editors and rebuilds the add-element menu and the visualizer. Sensor-change
 * and job-change notifications are queued under a lock and drained by a low-priority foreground
 * thread, which Dispose stops before it releases the sub-controls.
 */
using GoHMI.MessageHandler_Data;
using GoHMI.MyVisualizerOutput;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace GoHMI
{
    public class GraphicalOutputConfigGUI : UserControl
    {
        /// <summary>
        /// Singleton sensor access, read in InitEmptyConfig for the selected sensor's serial,
        /// current job name and job configuration.
        /// </summary>
        private SensorSystem _sensorSystem = SensorSystem.Instance;

        /// <summary>
        /// The one configuration this control edits; loading a new configuration copies into this
        /// same instance with AssignFrom rather than replacing it.
        /// </summary>
        private GraphicalOutputConfig _config;
        /// <summary>
        /// Filled from the sensor's current job only when a sensor is selected, shown by _jobConfig
        /// and disposed in Dispose.
        /// </summary>
        private MyJobData.Job _job;

        /// <summary>
        /// Singleton event source; its two change events are subscribed in InitOther and
        /// unsubscribed in Dispose.
        /// </summary>
        private MessageHandler _messageHandler = MessageHandler.Instance;

        /// <summary>
        /// Editor for the general settings; ConfigChanged_EventHandler copies values from its
        /// Config into _config.
        /// </summary>
        private GraphicalOutputConfigGUIGeneral _guiGeneral;

        /// <summary>
        /// Receives the current _config on every UpdateVisualizerConfig call.
        /// </summary>
        private SaveConfig _saveConfig;
        private LoadConfig _loadConfig;
        /// <summary>
        /// Position i in this list is the editor for element i of _config;
        /// RemoveElement_EventHandler and ElementChanged_EventHandler use the list position as the
        /// element index.
        /// </summary>
        List<GraphicalOutputConfigGUISingleElement> _guiElementList;

        /// <summary>
        /// Shows _job on the output tab page, filling it.
        /// </summary>
        private ToolConfig _jobConfig;

        /// <summary>
        /// After InitVisualizer only the field matching the requested mode is non-null; the other
        /// is null.
        /// </summary>
        private GoHMI_Show2D visualize2D;
        private GoHMI_Show3D visualize3D;

        /// <summary>
        /// data for threaded handling of messages
        /// </summary>
        private Thread _processMessagesThread;
        /// <summary>
        /// Stop flag set by Dispose; the worker loop tests it about every 5 ms, or after up to 500
        /// ms while waiting for the lock.
        /// </summary>
        private bool processMessageThread_Finished;
        /// <summary>
        /// Filled by the two event handlers and emptied by the worker thread; both sides touch it
        /// only while holding _lockMessage.
        /// </summary>
        private Queue<SensorSystem_MessageInfo> _queueBufferedMessages;
        private object _lockMessage;

        private LogToFile _generalLog = Main.GeneralLogInstance;

        /// <summary>
        /// Designer container; it owns the context menu strip.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Creates the control with its designer size and position; InitializeComponent must run
        /// first because InitEmptyConfig uses the tab pages and the context menu it creates.
        /// </summary>
        public GraphicalOutputConfigGUI()
        {
            InitializeComponent();

            InitEmptyConfig();

            // Handlers for changed sensor and job information
            // for automatically loading last selelcted sensor and job
            // for own GUI or selectable job.
            // Handlers are not required, when the application is an own visualizer application
            InitOther();
        }

        /// <summary>
        /// A coordinate of -1 keeps the current value on that axis; with no parent the location is
        /// still applied. Example: dock None and location (-1, 40) keep X and set Y to 40.
        /// </summary>
        public GraphicalOutputConfigGUI(Control parent, DockStyle dock, Point location)
        {
            InitializeComponent();

            if (parent != null)
            {
                this.Parent = parent;
                // A dock style other than None wins, and location is then ignored.
                if (dock != DockStyle.None)
                {
                    this.Dock = dock;
                }
                else
                {
                    // When both coordinates are -1, the location is left unchanged.
                    if ((location.X > -1) || (location.Y > -1))
                    {
                        int x = ((location.X > -1) ? (location.X) : (this.Location.X));
                        int y = ((location.Y > -1) ? (location.Y) : (this.Location.Y));
                        this.Location = new Point(x, y);
                    }
                }
            }
            else
            {
                if ((location.X > -1) || (location.Y > -1))
                {
                    int x = ((location.X > -1) ? (location.X) : (this.Location.X));
                    int y = ((location.Y > -1) ? (location.Y) : (this.Location.Y));
                    this.Location = new Point(x, y);
                }
            }

            // After placement, initialisation runs in the same order as the parameterless
            // constructor.
            InitEmptyConfig();

            // Handlers for changed sensor and job information
            // for automatically loading last selelcted sensor and job
            // for own GUI or selectable job.
            // Handlers are not required, when the application is an own visualizer application
            InitOther();
        }

        /// <summary>
        /// Unsubscribes the event sources first, then stops the worker thread and empties the
        /// queue, then disposes the visualizers, job view, general editor and element editors, and
        /// calls base.Dispose last.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            _guiGeneral.Unregister_NotifyChangeHandler(this.ConfigChanged_EventHandler);

            // Only the reference is dropped; the save control stays a child of the General tab
            // page and is disposed with the control tree in base.Dispose.
            if (_saveConfig != null)
            {
                _saveConfig = null;
            }

            if (_loadConfig != null)
            {
                _loadConfig.UnregisterNotifyNewConfig(this.ButtonLoadNewConfig_EventHandler);
                _loadConfig = null;
            }

            // Detaching from the tab page before disposing removes the visualizer from that page's
            // Controls collection.
            if(visualize2D != null)
            {
                visualize2D.Parent = null;
                visualize2D.Dispose();
                visualize2D = null;
            }

            if (visualize3D != null)
            {
                visualize3D.Parent = null;
                visualize3D.Dispose();
                visualize3D = null;
            }

            // Unregister handlers for changed states for automatically loading
            // last selelcted sensor and job
            if (_messageHandler != null)
            {
                _messageHandler.SelectedSensorIsChanged_Send -= OnSelectedSensorIsChanged;
                _messageHandler.CurrentJobIsChanged_Send -= OnCurrentJobIsChanged;
            }

            // end thread which is handled changed messages for loading last sensor and job
            if (_processMessagesThread != null)
            {
                // ThreadState is a flag set, so this bit test is true only for a thread that was
                // started and has not yet stopped.
                if ((_processMessagesThread.ThreadState & (ThreadState.Unstarted | ThreadState.Stopped)) == 0)
                {
                    // The loop exits on its next check of the flag; Join waits up to one second
                    // for that.
                    processMessageThread_Finished = true;
                    _processMessagesThread.Join(1000);
                    if ((_processMessagesThread.ThreadState & (ThreadState.Unstarted | ThreadState.Stopped)) == 0)
                    {
                        // If the thread still runs after the wait, it is aborted;
                        // ProcessMessages_ThreadProc catches the abort to release the lock if it
                        // holds it.
                        _processMessagesThread.Abort();
                        _processMessagesThread.Join(1000);
                    }
                }
            }
            _processMessagesThread = null;

            // clear buffer of to do messages
            while (_queueBufferedMessages.Count > 0)
            {
                SensorSystem_MessageInfo tmp = _queueBufferedMessages.Dequeue();
            }
            _queueBufferedMessages = null;
            _lockMessage = null;

            // The job view is disposed before _job, the job it shows.
            if (_jobConfig != null)
            {
                _jobConfig.Parent = null;
                _jobConfig.Dispose();
                _jobConfig = null;
            }

            if (_guiGeneral != null)
            {
                _guiGeneral.Parent = null;
                _guiGeneral.Dispose();
                _guiGeneral = null;
            }

            // Each editor is unsubscribed before disposal, so no remove or change event reaches
            // this control from a disposed editor.
            if (_guiElementList != null)
            {
                for (int i = 0; i < _guiElementList.Count; i++)
                {
                    if (_guiElementList[i] != null)
                    {
                        _guiElementList[i].Unregister_RemoveElementHandler(RemoveElement_EventHandler);
                        _guiElementList[i].Unregister_ElementChangedHandler(ElementChanged_EventHandler);
                        _guiElementList[i].Parent = null;
                        _guiElementList[i].Dispose();
                        _guiElementList[i] = null;
                    }
                }
                _guiElementList.Clear();
                _guiElementList = null;
            }

            // _job is created in InitEmptyConfig, and it is disposed here.
            if (_job != null)
            {
                _job.Dispose();
                _job = null;
            }

            if (_config != null)
            {
                _config = null;
            }

            // The base call disposes the remaining child controls, including the designer tab
            // controls and the save and load controls.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes GUI with standard empty configuration
        /// </summary>
        private void InitEmptyConfig()
        {
            // Starts from a fresh configuration; a serial of -1 means no sensor is selected, so
            // the serial and job name keep their defaults and no job is read.
            _config = new GraphicalOutputConfig();
            string jobName = "";

            // Update the serial number to the currently selected sensor
            int serial = _sensorSystem.SensorInstance.Serial;
            if (serial > -1)
            {
                _config.Serial = serial;

                // Update the current jobname to the currently selected job
                bool jobChanged;
                // If the job name cannot be read, the configuration keeps its default job name;
                // jobChanged is not used.
                if (!_sensorSystem.SensorInstance.GetCurrentJobName(out jobName, out jobChanged))
                {
                    jobName = "";
                }
                else
                {
                    _config.JobName = jobName;
                }
            }

            // data and usercontrol for general configuration
            _guiGeneral = new GraphicalOutputConfigGUIGeneral();
            // The general editor, save control and load control are all docked Top on the General
            // tab page.
            this._guiGeneral.Parent = this.tabPageGeneral;
            this._guiGeneral.Dock = DockStyle.Top;
            // Init receives _config before the change handler is registered, so any change
            // notified during Init does not reach ConfigChanged_EventHandler.
            this._guiGeneral.Init(_config);
            // register handler for changed general config
            this._guiGeneral.Register_NotifyChangeHandler(ConfigChanged_EventHandler);

            // usercontrol for saving entire configuration
            this._saveConfig = new SaveConfig();
            this._saveConfig.Parent = this.tabPageGeneral;
            this._saveConfig.Dock = DockStyle.Top;

            // usercontrol for loading entire configuration
            this._loadConfig = new LoadConfig();
            this._loadConfig.Parent = this.tabPageGeneral;
            this._loadConfig.Dock = DockStyle.Top;

            // register handler for loading a new configuration
            this._loadConfig.RegisterNotifyNewConfig(ButtonLoadNewConfig_EventHandler);

            // init job for accessing a job of the sensor
            _job = new MyJobData.Job();
            // Without a selected sensor, the empty Job is shown unchanged.
            if (serial > -1)
            {
                _sensorSystem.SensorInstance.GetCurrentJobConfig(ref _job);
            }

            // configuration of job of the sensor
            this._jobConfig = new ToolConfig();
            this._jobConfig.Parent = tabPageGocatorOutput;
            this._jobConfig.Dock = DockStyle.Fill;
            this._jobConfig.ShowJobConfig(_job, true);

            // init gui elements
            _guiElementList = new List<GraphicalOutputConfigGUISingleElement>();

            // Both the add-element menu and the visualizer follow the configuration's
            // VisualizerType; any type other than vis_3D gives the 2D variant.
            InitContextMenu(_config.VisualizerType == Types.VisType.vis_3D);

            InitVisualizer(_config.VisualizerType == Types.VisType.vis_3D);
        }

        /// <summary>
        /// Rebuilds the Elements tab's right-click menu. Each item's Tag holds the ElementType that
        /// contextMenuStripAddRemoveElement_ItemClicked reads: eight 3D shapes, or five 2D shapes.
        /// </summary>
        private void InitContextMenu(bool is3D)
        {
            // init root context menu strip
            contextMenuStripAddRemoveElement.Items.Clear();

            // init sub items
            ToolStripMenuItem subItem;
            if (is3D)
            {
                subItem = new ToolStripMenuItem("Add surface");
                contextMenuStripAddRemoveElement.Items.Add(subItem);
                // The item just added is the last one, so Count - 1 addresses it.
                contextMenuStripAddRemoveElement.Items[contextMenuStripAddRemoveElement.Items.Count - 1].Tag = Types.ElementType.elem_Surface3D;

                subItem = new ToolStripMenuItem("Add point");
                contextMenuStripAddRemoveElement.Items.Add(subItem);
                contextMenuStripAddRemoveElement.Items[contextMenuStripAddRemoveElement.Items.Count - 1].Tag = Types.ElementType.elem_Point3D;

                subItem = new ToolStripMenuItem("Add line");
                contextMenuStripAddRemoveElement.Items.Add(subItem);
                contextMenuStripAddRemoveElement.Items[contextMenuStripAddRemoveElement.Items.Count - 1].Tag = Types.ElementType.elem_Line3D;

                subItem = new ToolStripMenuItem("Add circle");
                contextMenuStripAddRemoveElement.Items.Add(subItem);
                contextMenuStripAddRemoveElement.Items[contextMenuStripAddRemoveElement.Items.Count - 1].Tag = Types.ElementType.elem_Circle3D;

                subItem = new ToolStripMenuItem("Add plane");
                contextMenuStripAddRemoveElement.Items.Add(subItem);
                contextMenuStripAddRemoveElement.Items[contextMenuStripAddRemoveElement.Items.Count - 1].Tag = Types.ElementType.elem_Plane3D;

                subItem = new ToolStripMenuItem("Add sphere");
                contextMenuStripAddRemoveElement.Items.Add(subItem);
                contextMenuStripAddRemoveElement.Items[contextMenuStripAddRemoveElement.Items.Count - 1].Tag = Types.ElementType.elem_Sphere3D;

                subItem = new ToolStripMenuItem("Add cube");
                contextMenuStripAddRemoveElement.Items.Add(subItem);
                contextMenuStripAddRemoveElement.Items[contextMenuStripAddRemoveElement.Items.Count - 1].Tag = Types.ElementType.elem_Cube3D;

                subItem = new ToolStripMenuItem("Add cylinder");
                contextMenuStripAddRemoveElement.Items.Add(subItem);
                contextMenuStripAddRemoveElement.Items[contextMenuStripAddRemoveElement.Items.Count - 1].Tag = Types.ElementType.elem_Cylinder3D;
            }
            else
            {
                subItem = new ToolStripMenuItem("Add profile");
                contextMenuStripAddRemoveElement.Items.Add(subItem);
                contextMenuStripAddRemoveElement.Items[contextMenuStripAddRemoveElement.Items.Count - 1].Tag = Types.ElementType.elem_Profile2D;

                subItem = new ToolStripMenuItem("Add point");
                contextMenuStripAddRemoveElement.Items.Add(subItem);
                contextMenuStripAddRemoveElement.Items[contextMenuStripAddRemoveElement.Items.Count - 1].Tag = Types.ElementType.elem_Point2D;

                subItem = new ToolStripMenuItem("Add line");
                contextMenuStripAddRemoveElement.Items.Add(subItem);
                contextMenuStripAddRemoveElement.Items[contextMenuStripAddRemoveElement.Items.Count - 1].Tag = Types.ElementType.elem_Line2D;

                subItem = new ToolStripMenuItem("Add circle");
                contextMenuStripAddRemoveElement.Items.Add(subItem);
                contextMenuStripAddRemoveElement.Items[contextMenuStripAddRemoveElement.Items.Count - 1].Tag = Types.ElementType.elem_Circle2D;

                subItem = new ToolStripMenuItem("Add rectangle");
                contextMenuStripAddRemoveElement.Items.Add(subItem);
                contextMenuStripAddRemoveElement.Items[contextMenuStripAddRemoveElement.Items.Count - 1].Tag = Types.ElementType.elem_Rectangle2D;
            }
        }

        /// <summary>
        /// Disposes whichever visualizer exists and creates one for the requested mode, filling the
        /// Visualizer tab at (0, 0) and constructed with the current _config.
        /// </summary>
        private void InitVisualizer(bool is3D)
        {
            // recreate visualization part
            if (visualize2D != null)
            {
                visualize2D.Parent=null;
                visualize2D.Dispose();
                visualize2D = null;
            }
            if (visualize3D != null)
            {
                visualize3D.Parent = null;
                visualize3D.Dispose();
                visualize3D = null;
            }

            if (is3D)
            {
                visualize3D = new GoHMI_Show3D(this.tabPageVisualize, DockStyle.Fill, new Point(0, 0), _config);
                visualize3D.Show();
            }
            else
            {
                visualize2D = new GoHMI_Show2D(this.tabPageVisualize, DockStyle.Fill, new Point(0, 0), _config);
                visualize2D.Show();
            }
        }

        /// <summary>
        /// The queue and lock are created before the thread starts and before the events are
        /// subscribed, because both the thread and the handlers use them at once.
        /// </summary>
        private void InitOther()
        {
            // create buffer for the messages from the sensor system
            _queueBufferedMessages = new Queue<SensorSystem_MessageInfo>();
            _lockMessage = new object();

            // create thread for handling messages for loading last sensor and job
            _processMessagesThread = new Thread(ProcessMessages_ThreadProc);
            // IsBackground false makes this a foreground thread, which keeps the process alive
            // until Dispose sets the stop flag or the thread is aborted.
            _processMessagesThread.Priority = ThreadPriority.Lowest;
            _processMessagesThread.IsBackground = false;
            _processMessagesThread.Start();

            //load last sensor and job
            // works only, when the application is an own visualizer application
            // otherwise a mix of own visualization and 
            // the default visualization in the Live Form / Sensor Form
            // will be happen
            _messageHandler.SelectedSensorIsChanged_Send += OnSelectedSensorIsChanged;
            _messageHandler.CurrentJobIsChanged_Send += OnCurrentJobIsChanged;
        }

        /// <summary>
        /// Called by the messsage handler in the SensorSystem:
        /// another sensor was selected by the user:
        /// - Buffer the message for later handling in the Process message thread
        /// </summary>
        private void OnSelectedSensorIsChanged(object sender, SensorSerial_EventArgs e)
        {
            // Runs on whatever thread raises the event. It only queues the message and logs it;
            // the work is done later in ProcessMessages_ThreadProc.
            try
            {
                System.Threading.Monitor.Enter(_lockMessage);
                _queueBufferedMessages.Enqueue(new SensorSystem_MessageInfo(Types.SensorSystem_MessageType.SensorIsChanged,
                                                                         e.Serial,
                                                                         "",
                                                                         0,
                                                                         ""));
                // Logs only when the configured log level is Message or lower.
                if (Constants.MyLogLevel <= Types.LogLevel.Message)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Message, DateTime.Now, "GraphicalOutputConfigGUI: Notify: a changed sensor is initialized: Serial: " + e.Serial.ToString());
                }

            }
            finally
            {
                System.Threading.Monitor.Exit(_lockMessage);
            }
        }

        /// <summary>
        /// Called by the messsage handler in the SensorSystem:
        /// The current job has changed:
        /// - Buffer the message for later handling in the Process message thread
        /// </summary>
        private void OnCurrentJobIsChanged(object sender, SensorParams_EventArgs e)
        {
            // Same pattern as OnSelectedSensorIsChanged, but the message carries the job name
            // taken from e.StringParam.
            try
            {
                System.Threading.Monitor.Enter(_lockMessage);
                _queueBufferedMessages.Enqueue(new SensorSystem_MessageInfo(Types.SensorSystem_MessageType.JobIsChanged,
                                                                         e.Serial,
                                                                         e.StringParam,
                                                                         0,
                                                                         ""));
                if (Constants.MyLogLevel <= Types.LogLevel.Message)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Message, DateTime.Now, "GraphicalOutputConfigGUI: Notify: the current job is changed: Job name: " + e.StringParam);
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(_lockMessage);
            }
        }

        /// <summary>
        /// another sensor is selected by the user
        /// </summary>
        /// <param name="serial">serial number of the selected sensor</param>
        private void HandleSensorIsChanged(int serial)
        {
        }

        /// <summary>
        /// the current job or the selected job has changed
        /// </summary>
        private void HandleCurrentJobIsChanged(int serial, string jobName)
        {
        }

        /// <summary>
        /// Hides the menu, then passes the clicked item's ElementType to AttachElement; items with
        /// no Tag, or with a type not listed, are ignored.
        /// </summary>
        private void contextMenuStripAddRemoveElement_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            contextMenuStripAddRemoveElement.Visible = false;
            ToolStripItem i = e.ClickedItem;
            object obj = i.Tag;
            if (obj != null)
            {
                // Every menu item built by InitContextMenu carries a Types.ElementType in its Tag,
                // so this cast holds for them.
                Types.ElementType me = (Types.ElementType)obj;
                switch (me)
                {
                    case Types.ElementType.elem_Surface3D:
                    case Types.ElementType.elem_Point3D:
                    case Types.ElementType.elem_Line3D:
                    case Types.ElementType.elem_Circle3D:
                    case Types.ElementType.elem_Plane3D:
                    case Types.ElementType.elem_Sphere3D:
                    case Types.ElementType.elem_Cube3D:
                    case Types.ElementType.elem_Cylinder3D:
                    case Types.ElementType.elem_Profile2D:
                    case Types.ElementType.elem_Point2D:
                    case Types.ElementType.elem_Line2D:
                    case Types.ElementType.elem_Circle2D:
                    case Types.ElementType.elem_Rectangle2D:
                        AttachElement((Types.ElementType)i.Tag);
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// idx is read before the element is attached, so GetElement(idx) addresses the new element
        /// when the configuration appends it. Example: with 2 elements, idx is 2.
        /// </summary>
        private void AttachElement(Types.ElementType type)
        {
            int idx = _config.ElementCount;
            if ((type == Types.ElementType.elem_Surface3D)
                || (type == Types.ElementType.elem_Point3D)
                || (type == Types.ElementType.elem_Line3D)
                || (type == Types.ElementType.elem_Circle3D)
                || (type == Types.ElementType.elem_Plane3D)
                || (type == Types.ElementType.elem_Sphere3D)
                || (type == Types.ElementType.elem_Cube3D)
                || (type == Types.ElementType.elem_Cylinder3D)
                || (type == Types.ElementType.elem_Profile2D)
                || (type == Types.ElementType.elem_Point2D)
                || (type == Types.ElementType.elem_Line2D)
                || (type == Types.ElementType.elem_Circle2D)
                || (type == Types.ElementType.elem_Rectangle2D))
            {
                this._config.AttachEmptyElement(type);

                // BringToFront puts the editor first in the z-order, which with Dock Top places it
                // below the editors already docked.
                GraphicalOutputConfigGUISingleElement guiElem = new GraphicalOutputConfigGUISingleElement();
                guiElem.Init(this._config.GetElement(idx));
                guiElem.Parent = this.tabPageElements;
                guiElem.Dock = DockStyle.Top;
                guiElem.Register_RemoveElementHandler(RemoveElement_EventHandler);
                guiElem.Register_ElementChangedHandler(ElementChanged_EventHandler);
                guiElem.BringToFront();
                // Appending keeps the list position equal to the element's index in _config.
                _guiElementList.Add(guiElem);
            }
        }

        /// <summary>
        /// Finds the sending editor by reference and removes the element at that same position from
        /// _config, then disposes the editor and refreshes the visualizer. An unknown sender
        /// changes nothing.
        /// </summary>
        private void RemoveElement_EventHandler(object sender)
        {
            int idxSender = -1;
            for (int i = 0; i < _guiElementList.Count; i++)
            {
                if (sender == _guiElementList[i])
                {
                    idxSender = i;
                    break;
                }
            }
            if (idxSender > -1)
            {
                _config.RemoveAtElement(idxSender);

                GraphicalOutputConfigGUISingleElement guiElem = _guiElementList[idxSender];
                guiElem.Unregister_RemoveElementHandler(RemoveElement_EventHandler);
                guiElem.Unregister_ElementChangedHandler(ElementChanged_EventHandler);
                guiElem.Parent = null;
                guiElem.Dispose();
                // Removing from the list after _config keeps the later editors aligned with their
                // shifted element indices.
                _guiElementList.RemoveAt(idxSender);

                UpdateVisualizerConfig();
            }
        }

        /// <summary>
        /// Copies the editor's Element into _config at the editor's list position, then pushes the
        /// whole configuration to the visualizer and the save control.
        /// </summary>
        private void ElementChanged_EventHandler(object sender)
        {
            int idxSender = -1;
            for (int i = 0; i < _guiElementList.Count; i++)
            {
                if (sender == _guiElementList[i])
                {
                    idxSender = i;
                    break;
                }
            }
            if (idxSender > -1)
            {
                GraphicalOutputConfigGUISingleElement guiElem = _guiElementList[idxSender];
                this._config.SetElement(idxSender, guiElem.Element);

                UpdateVisualizerConfig();
            }
        }

        /// <summary>
        /// Copies from the general editor only the fields named by what. A name change updates
        /// _config alone; the visualizer and save control receive it on the next
        /// UpdateVisualizerConfig.
        /// </summary>
        private void ConfigChanged_EventHandler(Types.ChangedWhat what)
        {
            switch (what)
            {
                case Types.ChangedWhat.cw_Name:
                    this._config.Name = this._guiGeneral.Config.Name;
                    break;

                case Types.ChangedWhat.cw_2D3D:
                    this._config.VisualizerType = this._guiGeneral.Config.VisualizerType;
                    // VisualizerType is copied before Switch2D3D, because the rebuild reads it to
                    // choose the menu and the visualizer.
                    Switch2D3D();
                    break;

                case Types.ChangedWhat.cw_LabelRangeMethod:
                    this._config.labelledFrame.RangeType = this._guiGeneral.Config.labelledFrame.RangeType;
                    UpdateVisualizerConfig();
                    break;

                // A fixed-range change copies all six X, Y and Z limits together.
                case Types.ChangedWhat.cw_FixedLabelRange:
                    this._config.labelledFrame.LabelledFrameFixedRangeXMin = this._guiGeneral.Config.labelledFrame.LabelledFrameFixedRangeXMin;
                    _config.labelledFrame.LabelledFrameFixedRangeXMax = _guiGeneral.Config.labelledFrame.LabelledFrameFixedRangeXMax;
                    _config.labelledFrame.LabelledFrameFixedRangeYMin = _guiGeneral.Config.labelledFrame.LabelledFrameFixedRangeYMin;
                    _config.labelledFrame.LabelledFrameFixedRangeYMax = _guiGeneral.Config.labelledFrame.LabelledFrameFixedRangeYMax;
                    _config.labelledFrame.LabelledFrameFixedRangeZMin = _guiGeneral.Config.labelledFrame.LabelledFrameFixedRangeZMin;
                    _config.labelledFrame.LabelledFrameFixedRangeZMax = _guiGeneral.Config.labelledFrame.LabelledFrameFixedRangeZMax;
                    UpdateVisualizerConfig();
                    break;

                case Types.ChangedWhat.cw_LabelZScalingMethod:
                    this._config.labelledFrame.ZScaling3DMethod = this._guiGeneral.Config.labelledFrame.ZScaling3DMethod;
                    UpdateVisualizerConfig();
                    break;

                case Types.ChangedWhat.cw_FixedZScalingRange:
                    this._config.labelledFrame.ZScaling3DFixed_ZMin = this._guiGeneral.Config.labelledFrame.ZScaling3DFixed_ZMin;
                    this._config.labelledFrame.ZScaling3DFixed_ZMax = this._guiGeneral.Config.labelledFrame.ZScaling3DFixed_ZMax;
                    UpdateVisualizerConfig();
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Pushes _config to the visualizer matching its type, which expects InitVisualizer to have
        /// created that visualizer for the current type; for any other type only the save control
        /// is updated.
        /// </summary>
        private void UpdateVisualizerConfig()
        {
            if(_config.VisualizerType == Types.VisType.vis_3D)
            {
                visualize3D.SetOutputConfig(this._config);
            }
            else if (_config.VisualizerType == Types.VisType.vis_2D)
            {
                visualize2D.SetOutputConfig(this._config);
            }
            this._saveConfig.SetConfigGraphicalOutputConfig(this._config);
        }

        /// <summary>
        /// Remove elements gui one by one, do not remove all together
        /// </summary>
        private void RemoveAllElements()
        {
            // Goes from the last index down, so each RemoveAt leaves the lower indices of _config
            // and the list still matching.
            for (int idx = _guiElementList.Count - 1; idx >= 0; idx--)
            {
                _config.RemoveAtElement(idx);

                GraphicalOutputConfigGUISingleElement guiElem = _guiElementList[idx];
                guiElem.Unregister_RemoveElementHandler(RemoveElement_EventHandler);
                guiElem.Unregister_ElementChangedHandler(ElementChanged_EventHandler);
                guiElem.Parent = null;
                guiElem.Dispose();
                _guiElementList.RemoveAt(idx);
            }
        }

        /// <summary>
        /// Switching between 2D and 3D,
        /// when switching, remove all sub user controls for elements
        /// </summary>
        private void Switch2D3D()
        {
            // Elements go first; then the menu and visualizer are rebuilt for the new type, so no
            // editors remain from the previous mode.
            RemoveAllElements();

            InitContextMenu(_config.VisualizerType == Types.VisType.vis_3D);

            InitVisualizer(_config.VisualizerType == Types.VisType.vis_3D);
        }

        /// <summary>
        /// iterate over all elements and create a sinle config
        /// </summary>
        private void FillGUIElementList()
        {
            // Creates one editor per element in index order and appends it; the list must be empty
            // beforehand, as it is after RemoveAllElements, or positions and element indices no
            // longer match.
            for (int idx = 0; idx < _config.ElementCount; idx++)
            {
                GraphicalOutputConfigGUISingleElement guiElem = new GraphicalOutputConfigGUISingleElement();
                guiElem.Init(this._config.GetElement(idx));
                guiElem.Parent = this.tabPageElements;
                guiElem.Dock = DockStyle.Top;
                guiElem.Register_RemoveElementHandler(RemoveElement_EventHandler);
                guiElem.Register_ElementChangedHandler(ElementChanged_EventHandler);
                guiElem.BringToFront();
                _guiElementList.Add(guiElem);
            }
        }

        /// <summary>
        /// Ignores senders other than _loadConfig. It first resets the GUI to a cleared _config;
        /// only if NewConfig is true and a non-null configuration is returned does it copy that in
        /// and rebuild the editors, menu and visualizer. Otherwise the cleared state remains.
        /// </summary>
        private void ButtonLoadNewConfig_EventHandler(object sender, bool NewConfig)
        {
            if (sender == _loadConfig)
            {
                // load a new config:
                // The new config is already loaded in the LoadConfig object, but the configuration in the GUI
                // must also be changed, that all sub user controls get the new created config

                // Stop drawing in visualizer
                RemoveAllElements();
                _config.Clear();
                _guiGeneral.Init(_config);

                // Init 2D/3D
                InitContextMenu(_config.VisualizerType == Types.VisType.vis_3D);
              
                InitVisualizer(_config.VisualizerType == Types.VisType.vis_3D);

                if (NewConfig)
                {
                    // a new config has been
                    GraphicalOutputConfig newConfig = null;

                    if (_loadConfig.GetConfig(out newConfig))
                    {
                        if(newConfig != null)
                        {
                            // Actualize the config, to which the gui parts will refer
                            this._config.AssignFrom(newConfig);

                            // Re-init the gui parts with the new values
                            _guiGeneral.Init(_config);

                            FillGUIElementList();

                            // Init 2D/3D
                            InitContextMenu(_config.VisualizerType == Types.VisType.vis_3D);

                            InitVisualizer(_config.VisualizerType == Types.VisType.vis_3D);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// thread proc for handling messages for selelcting automaticly sensor and job given from the MessageHandler:
        /// - Send from the SensorSystem object and buffered in the array
        /// - take message out of the puffer
        /// - call method for handling this message
        /// </summary>
        private void ProcessMessages_ThreadProc()
        {
            // locked records whether the lock is held, so the abort handler knows whether to
            // release it.
            bool locked = false;
            try
            {
                while (!processMessageThread_Finished)
                {
                    // The short sleep keeps this lowest-priority loop from spinning between lock
                    // attempts.
                    Thread.Sleep(5);

                    // locked becomes true only if the lock is acquired within 500 ms; otherwise
                    // the loop rechecks the stop flag and tries again.
                    System.Threading.Monitor.TryEnter(_lockMessage, 500, ref locked);
                    if (locked)
                    {
                        // The whole queue is drained while the lock is held, so the event handlers
                        // wait until all queued messages are handled.
                        while (_queueBufferedMessages.Count > 0)
                        {
                            SensorSystem_MessageInfo mi = _queueBufferedMessages.Dequeue();
                            if (mi.What == Types.SensorSystem_MessageType.SensorIsChanged)
                            {
                                HandleSensorIsChanged(mi.Serial);
                            }
                            // A message matches at most one type; a message of any other type is
                            // dequeued and dropped.
                            if (mi.What == Types.SensorSystem_MessageType.JobIsChanged)
                            {
                                HandleCurrentJobIsChanged(mi.Serial, mi.JobName);
                            }
                        }

                        System.Threading.Monitor.Exit(_lockMessage);
                        locked = false;
                    }
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
                // The abort exception is raised again by the runtime when this catch block ends;
                // the handler only releases the lock.
                if (locked)
                {
                    System.Threading.Monitor.Exit(_lockMessage);
                }
            }
        }

        /// <summary>
        /// tabControlControl is docked Left and holds the General and Elements pages;
        /// tabControlMain fills the rest with the output and Visualizer pages.
        /// </summary>
        private TabControl tabControlControl;
        private TabPage tabPageGeneral;
        private TabPage tabPageElements;
        private ContextMenuStrip contextMenuStripAddRemoveElement;
        private TabControl tabControlMain;
        private TabPage tabPageGocatorOutput;
        private TabPage tabPageVisualize;

        /// <summary>
        /// Builds the designer layout inside SuspendLayout and ResumeLayout. It attaches the
        /// context menu to the Elements page, so a right-click there opens it, and wires
        /// ItemClicked to the add-element handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabControlControl = new System.Windows.Forms.TabControl();
            this.tabPageGeneral = new System.Windows.Forms.TabPage();
            this.tabPageElements = new System.Windows.Forms.TabPage();
            this.contextMenuStripAddRemoveElement = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tabControlMain = new System.Windows.Forms.TabControl();
            this.tabPageGocatorOutput = new System.Windows.Forms.TabPage();
            this.tabPageVisualize = new System.Windows.Forms.TabPage();
            this.tabControlControl.SuspendLayout();
            this.tabControlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlControl
            // 
            this.tabControlControl.Controls.Add(this.tabPageGeneral);
            this.tabControlControl.Controls.Add(this.tabPageElements);
            this.tabControlControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.tabControlControl.Location = new System.Drawing.Point(0, 0);
            this.tabControlControl.Name = "tabControlControl";
            this.tabControlControl.SelectedIndex = 0;
            this.tabControlControl.Size = new System.Drawing.Size(352, 564);
            this.tabControlControl.TabIndex = 0;
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.AutoScroll = true;
            this.tabPageGeneral.Location = new System.Drawing.Point(4, 22);
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageGeneral.Size = new System.Drawing.Size(344, 538);
            this.tabPageGeneral.TabIndex = 0;
            this.tabPageGeneral.Text = "General";
            this.tabPageGeneral.UseVisualStyleBackColor = true;
            // 
            // tabPageElements
            // 
            this.tabPageElements.AutoScroll = true;
            this.tabPageElements.ContextMenuStrip = this.contextMenuStripAddRemoveElement;
            this.tabPageElements.Location = new System.Drawing.Point(4, 22);
            this.tabPageElements.Name = "tabPageElements";
            this.tabPageElements.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageElements.Size = new System.Drawing.Size(344, 538);
            this.tabPageElements.TabIndex = 1;
            this.tabPageElements.Text = "Elements";
            this.tabPageElements.UseVisualStyleBackColor = true;
            // 
            // contextMenuStripAddRemoveElement
            // 
            this.contextMenuStripAddRemoveElement.Name = "contextMenuStripAddRemoveElement";
            this.contextMenuStripAddRemoveElement.Size = new System.Drawing.Size(61, 4);
            this.contextMenuStripAddRemoveElement.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStripAddRemoveElement_ItemClicked);
            // 
            // tabControlMain
            // 
            this.tabControlMain.Controls.Add(this.tabPageGocatorOutput);
            this.tabControlMain.Controls.Add(this.tabPageVisualize);
            this.tabControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlMain.Location = new System.Drawing.Point(352, 0);
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.SelectedIndex = 0;
            this.tabControlMain.Size = new System.Drawing.Size(700, 564);
            this.tabControlMain.TabIndex = 1;
            // 
            // tabPageGocatorOutput
            // 
            this.tabPageGocatorOutput.Location = new System.Drawing.Point(4, 22);
            this.tabPageGocatorOutput.Name = "tabPageGocatorOutput";
            this.tabPageGocatorOutput.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageGocatorOutput.Size = new System.Drawing.Size(692, 538);
            this.tabPageGocatorOutput.TabIndex = 0;
            this.tabPageGocatorOutput.Text = "Outputs of gocator protocol";
            this.tabPageGocatorOutput.UseVisualStyleBackColor = true;
            // 
            // tabPageVisualize
            // 
            this.tabPageVisualize.Location = new System.Drawing.Point(4, 22);
            this.tabPageVisualize.Name = "tabPageVisualize";
            this.tabPageVisualize.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageVisualize.Size = new System.Drawing.Size(692, 538);
            this.tabPageVisualize.TabIndex = 1;
            this.tabPageVisualize.Text = "Visualizer";
            this.tabPageVisualize.UseVisualStyleBackColor = true;
            // 
            // GraphicalOutputConfigGUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControlMain);
            this.Controls.Add(this.tabControlControl);
            this.Name = "GraphicalOutputConfigGUI";
            this.Size = new System.Drawing.Size(1052, 564);
            this.tabControlControl.ResumeLayout(false);
            this.tabControlMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
