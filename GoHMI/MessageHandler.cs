/*
 * Hands messages from posting threads to subscribers on two worker threads started by the
 * constructor. Each ..._Receive method rebuilds its arguments under a lock and appends them to a
 * pair of FIFO queues, one for senders and one for arguments. A worker thread later takes them out
 * and raises the matching public ..._Send event through a private ..._Send method. Frame data has
 * its own queue pair, lock (_lockOnData) and thread (OnData_ThreadProc). Every other kind shares
 * _lockSimpleEvents and MessageHandlerSimple_ThreadProc, which empties the kinds one after another
 * in a fixed order. One shared object sits in Instance, built when the type is initialized, and
 * Dispose stops both threads before it clears and releases the queues.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using GoHMI.MessageHandler_Data;

namespace GoHMI
{
    /// <summary>
    /// Implements IDisposable because it owns two foreground threads, which keep polling and keep
    /// the process alive until Dispose sets their finish flags. Every message kind has the same
    /// three parts: a public event ending in _Send; a public _Receive method that checks for
    /// subscribers, copies the args and queues them under a lock; and a private _Send method that
    /// the worker thread calls to check for subscribers again and raise the event.
    /// </summary>
    public class MessageHandler : IDisposable
    {
        #region Eventhandler Declarations
        /// <summary>
        /// Handler signatures for the _Send events. Several are shared by more than one event, so
        /// the name of a delegate does not always match the event it types.
        /// </summary>
        public delegate void OnData_EventHandler(object sender, FrameData_EventArgs e);
        public delegate void General_EventHandler(object sender, General_EventArgs e);
        /// <summary>
        /// Also types SelectedSensorIsChanged_Send and SensorListIsChanged_Send, so all three
        /// events carry only SensorSerial_EventArgs.
        /// </summary>
        public delegate void ChangeSelectedSensor_EventHandler(object sender, SensorSerial_EventArgs e);
        /// <summary>
        /// Also types CurrentJobIsChanged_Send. The two job events share this signature with
        /// SensorState_EventHandler, since all of them take SensorParams_EventArgs.
        /// </summary>
        public delegate void ChangeCurrentJob_EventHandler(object sender, SensorParams_EventArgs e);
        public delegate void SensorState_EventHandler(object sender, SensorParams_EventArgs e);
        /// <summary>
        /// Types the start, stop, snapshot and alignment events, which carry nothing but a serial.
        /// </summary>
        public delegate void SensorAction_EventHandler(object sender, SensorSerial_EventArgs e);
        /// <summary>
        /// Types fourteen events that carry SensorParams_EventArgs: the flag, type, decision limit,
        /// serial, job name and state request/answer pairs, plus the exposure and active area
        /// requests.
        /// </summary>
        public delegate void RequestSensorParam_EventHandler(object sender, SensorParams_EventArgs e);
        /// <summary>
        /// Types the sensor list and job list events, both the requests and the answers.
        /// </summary>
        public delegate void RequestSensorParamList_EventHandler(object sender, SensorListParams_EventArgs e);
        /// <summary>
        /// Types both SetSensorExposure_Send and GetSensorExposure_Send. The two copy different
        /// subsets of SensorExposure_EventArgs when queued.
        /// </summary>
        public delegate void SensorExposure_EventHandler(object sender, SensorExposure_EventArgs e);
        /// <summary>
        /// Types GetSensorActiveArea_Send, whose payload is a serial plus a list of doubles.
        /// </summary>
        public delegate void SensorActiveArea_EventHandler(object sender, DoubleList_EventArgs e);
        public delegate void SensorLastValues_EventHandler(object sender, LastValue_EventArgs e);
        #endregion Eventhandler Declarations

        #region Instance Variable
        /// <summary>
        /// Built during type initialization, so the first use of MessageHandler constructs this
        /// object and starts both worker threads before the caller goes on.
        /// </summary>
        static private MessageHandler _Instance = new MessageHandler();

        /// <summary>
        /// Shared access point. Every _Receive and _Send method tests subscriptions on the object
        /// held here at the time of the call, and both thread procedures take items from this
        /// object's queues.
        /// </summary>
        public static MessageHandler Instance
        {
            get { return MessageHandler._Instance; }
            // Assigning another object does not stop the threads of the previous one. Only Dispose
            // sets their finish flags.
            set { MessageHandler._Instance = value; }
        }
        #endregion Instance Variable

        /// <summary>
        /// Set at the very end of Dispose(bool). A second Dispose call then skips the whole body,
        /// so the Clear calls never run on queue fields that were already set to null.
        /// </summary>
        private bool Disposed = false;

        #region public Events
        /// <summary>
        /// Frame data event. It is raised on the OnData worker thread, not on the poster's thread,
        /// so handlers that touch Windows Forms controls have to marshal to the UI thread
        /// themselves.
        /// </summary>
        public event OnData_EventHandler OnData_Send = null;
        /// <summary>
        /// Queues one frame and returns without waiting for delivery. If OnData_Send has no
        /// subscriber at call time, the frame is discarded and never queued. Otherwise it waits up
        /// to 2000 ms for _lockOnData. The OnData thread holds that lock while subscribers run, so
        /// if they take longer than that the frame is dropped with no log entry and no error.
        /// </summary>
        public void OnOnData_Receive(object sender, FrameData_EventArgs e)
        {
            object x_Sender;
            FrameData_EventArgs x_e;

            if (_Instance.OnData_Send != null)
            {
                bool _Locked = false;

                try
                {
                    // The ref overload reports in _Locked whether the lock was taken, so the
                    // finally block can tell whether an exception left it held.
                    Monitor.TryEnter(this._lockOnData, 2000, ref _Locked);
                    if (_Locked == true)
                    {
                        x_Sender = new object();
                        x_Sender = sender;
                        // Sender and args go into two parallel queues. They stay paired only
                        // because both Enqueue calls happen under the lock that the OnData thread
                        // also holds while it dequeues from both.
                        this.Queue_OnDataSender.Enqueue(x_Sender);
                        // Serial and Data are passed to a fresh args object. TimeReached is not a
                        // constructor argument, so the next line sets it to keep the time the
                        // poster recorded.
                        x_e = new FrameData_EventArgs(e.Serial, e.Data);
                        x_e.TimeReached = e.TimeReached;
                        this.Queue_OnDataArgs.Enqueue(x_e);
                        // Released inside the try, then _Locked is cleared so the finally block
                        // does not release a second time.
                        Monitor.Exit(this._lockOnData);
                        _Locked = false;
                    }
                } finally 
                {
                    if (_Locked == true)
                    { Monitor.Exit(this._lockOnData); }
                }
            }
        }

        /// <summary>
        /// Runs only on the OnData thread, inside the _lockOnData region, so frames are raised one
        /// at a time in queue order. Subscribers are checked again because they can leave between
        /// queueing and delivery; if none are left, the dequeued frame is discarded.
        /// </summary>
        void OnOnData_Send(object sender, FrameData_EventArgs e)
        {
            if (_Instance.OnData_Send != null)
            {
                // Logs the frame index when the configured level allows Debug. GetStamp is called
                // only inside this branch, so with logging off the stamp is never read here.
                if ((int)Constants.MyLogLevel <= (int)Types.LogLevel.Debug)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "MessageHandler: OnData: Send FrameIndex to ?: " + e.Data.GetStamp().FrameIndex.ToString());
                }

                _Instance.OnData_Send(sender, e);
            }
        }

        /// <summary>
        /// Event for the CreateConfigVis message. Its args carry What, Parent, DockStyle and
        /// Location.
        /// </summary>
        public event General_EventHandler CreateConfigVis_Send = null;
        /// <summary>
        /// Queues a CreateConfigVis message under _lockSimpleEvents. That lock is shared by all
        /// non-frame kinds, so this call can wait on any simple-message subscriber the worker is
        /// running at the moment. The message is dropped when there is no subscriber or the lock is
        /// not taken within 2000 ms.
        /// </summary>
        public void OnCreateConfigVis_Receive(object sender, General_EventArgs e)
        {
            object x_Sender;
            General_EventArgs x_e;

            if (_Instance.CreateConfigVis_Send != null)
            {
                bool _Locked = false;

                try
                {
                    // Same 2000 ms limit as the frame path, but on the lock shared by all simple
                    // kinds, so a long pass of any kind can make this post time out.
                    Monitor.TryEnter(this._lockSimpleEvents, 2000, ref _Locked);
                    if (_Locked == true)
                    {
                        x_Sender = new object();
                        x_Sender = sender;
                        this.Queue_CreateConfigVisSender.Enqueue(x_Sender);
                        // Rebuilds the args from What, Parent, DockStyle and Location. The
                        // following line restores TimeReached, which the constructor does not
                        // take.
                        x_e = new General_EventArgs(e.What, e.Parent, e.DockStyle, e.Location);
                        x_e.TimeReached = e.TimeReached;
                        this.Queue_CreateConfigVisArgs.Enqueue(x_e);
                        Monitor.Exit(this._lockSimpleEvents);
                        _Locked = false;
                    }
                } finally 
                {
                    if (_Locked == true)
                    { Monitor.Exit(this._lockSimpleEvents); }
                }
            }
        }

        /// <summary>
        /// Raised first in every pass of the simple thread, before any sensor message. A config
        /// view request queued in the same pass as sensor messages therefore reaches its subscriber
        /// before they do.
        /// </summary>
        void OnCreateConfigVis_Send(object sender, General_EventArgs e)
        {
            if (_Instance.CreateConfigVis_Send != null)
            {
                _Instance.CreateConfigVis_Send(sender, e);
            }
        }

        /// <summary>
        /// Request to change the selected sensor. It drains second in each pass.
        /// </summary>
        public event ChangeSelectedSensor_EventHandler ChangeSelectedSensor_Send = null;
        /// <summary>
        /// Queues the serial from e. Only Serial and TimeReached are carried into the new
        /// SensorSerial_EventArgs, and nothing is queued when ChangeSelectedSensor_Send has no
        /// subscriber.
        /// </summary>
        public void OnChangeSelectedSensor_Receive(object sender, SensorSerial_EventArgs e)
        {
            object x_Sender;
            SensorSerial_EventArgs x_e;

            if (_Instance.ChangeSelectedSensor_Send != null)
            {
                bool _Locked = false;

                try
                {
                    Monitor.TryEnter(this._lockSimpleEvents, 2000, ref _Locked);
                    if (_Locked == true)
                    {
                        x_Sender = new object();
                        x_Sender = sender;
                        this.Queue_ChangeSelectedSensorSender.Enqueue(x_Sender);
                        x_e = new SensorSerial_EventArgs(e.Serial);
                        x_e.TimeReached = e.TimeReached;
                        this.Queue_ChangeSelectedSensorArgs.Enqueue(x_e);
                        Monitor.Exit(this._lockSimpleEvents);
                        _Locked = false;
                    }
                } finally
                {
                    if (_Locked == true)
                    { Monitor.Exit(this._lockSimpleEvents); }
                }
            }
        }

        /// <summary>
        /// Called by the simple thread right after it logs the new serial at Debug level.
        /// </summary>
        void OnChangeSelectedSensor_Send(object sender, SensorSerial_EventArgs e)
        {
            if (_Instance.ChangeSelectedSensor_Send != null)
            {
                _Instance.ChangeSelectedSensor_Send(sender, e);
            }
        }

        /// <summary>
        /// Uses the same handler type as ChangeSelectedSensor_Send, and its queue drains right
        /// after that one in each pass.
        /// </summary>
        public event ChangeSelectedSensor_EventHandler SelectedSensorIsChanged_Send = null;
        /// <summary>
        /// Same steps as OnChangeSelectedSensor_Receive, but into the SelectedSensorIsChanged pair.
        /// A ChangeSelectedSensor_Send subscriber that posts here from its handler runs on the
        /// worker thread, which already holds the lock. Monitor is reentrant, so TryEnter succeeds
        /// at once and the notice is raised later in the same pass.
        /// </summary>
        public void OnSelectedSensorIsChanged_Receive(object sender, SensorSerial_EventArgs e)
        {
            object x_Sender;
            SensorSerial_EventArgs x_e;

            if (_Instance.SelectedSensorIsChanged_Send != null)
            {
                bool _Locked = false;

                try
                {
                    Monitor.TryEnter(this._lockSimpleEvents, 2000, ref _Locked);
                    if (_Locked == true)
                    {
                        x_Sender = new object();
                        x_Sender = sender;
                        this.Queue_SelectedSensorIsChangedSender.Enqueue(x_Sender);
                        x_e = new SensorSerial_EventArgs(e.Serial);
                        x_e.TimeReached = e.TimeReached;
                        this.Queue_SelectedSensorIsChangedArgs.Enqueue(x_e);
                        Monitor.Exit(this._lockSimpleEvents);
                        _Locked = false;
                    }
                } finally 
                {
                    if (_Locked == true)
                    { Monitor.Exit(this._lockSimpleEvents); }
                }
            }
        }

        /// <summary>
        /// Raised third in each pass, after every queued selection request.
        /// </summary>
        void OnSelectedSensorIsChanged_Send(object sender, SensorSerial_EventArgs e)
        {
            if (_Instance.SelectedSensorIsChanged_Send != null)
            {
                _Instance.SelectedSensorIsChanged_Send(sender, e);
            }
        }

        /// <summary>
        /// Carries a SensorSerial_EventArgs, though the Debug line the thread writes before
        /// delivery does not include the serial.
        /// </summary>
        public event ChangeSelectedSensor_EventHandler SensorListIsChanged_Send = null;
        /// <summary>
        /// Queues a sensor-list change under the shared lock, copying Serial and TimeReached. It is
        /// dropped when there is no subscriber or the lock wait runs out.
        /// </summary>
        public void OnSensorListIsChanged_Receive(object sender, SensorSerial_EventArgs e)
        {
            object x_Sender;
            SensorSerial_EventArgs x_e;

            if (_Instance.SensorListIsChanged_Send != null)
            {
                bool _Locked = false;

                try
                {
                    Monitor.TryEnter(this._lockSimpleEvents, 2000, ref _Locked);
                    if (_Locked == true)
                    {
                        x_Sender = new object();
                        x_Sender = sender;
                        this.Queue_SensorListIsChangedSender.Enqueue(x_Sender);
                        x_e = new SensorSerial_EventArgs(e.Serial);
                        x_e.TimeReached = e.TimeReached;
                        this.Queue_SensorListIsChangedArgs.Enqueue(x_e);
                        Monitor.Exit(this._lockSimpleEvents);
                        _Locked = false;
                    }
                } finally 
                {
                    if (_Locked == true)
                    { Monitor.Exit(this._lockSimpleEvents); }
                }
            }
        }

        /// <summary>
        /// Raised fourth in each pass, after both selected-sensor kinds.
        /// </summary>
        void OnSensorListIsChanged_Send(object sender, SensorSerial_EventArgs e)
        {
            if (_Instance.SensorListIsChanged_Send != null)
            {
                _Instance.SensorListIsChanged_Send(sender, e);
            }
        }

        /// <summary>
        /// Job change event. Its args carry Serial and StringParam.
        /// </summary>
        public event ChangeCurrentJob_EventHandler ChangeCurrentJob_Send = null;
        /// <summary>
        /// Queues a job change with Serial, StringParam and TimeReached. Other fields of the
        /// incoming SensorParams_EventArgs, such as IntParam, are not carried over.
        /// </summary>
        public void OnChangeCurrentJob_Receive(object sender, SensorParams_EventArgs e)
        {
            object x_Sender;
            SensorParams_EventArgs x_e;

            if (_Instance.ChangeCurrentJob_Send != null)
            {
                bool _Locked = false;

                try
                {
                    Monitor.TryEnter(this._lockSimpleEvents, 2000, ref _Locked);
                    if (_Locked == true)
                    {
                        x_Sender = new object();
                        x_Sender = sender;
                        this.Queue_ChangeCurrentJobSender.Enqueue(x_Sender);
                        x_e = new SensorParams_EventArgs(e.Serial, e.StringParam);
                        x_e.TimeReached = e.TimeReached;
                        this.Queue_ChangeCurrentJobArgs.Enqueue(x_e);
                        Monitor.Exit(this._lockSimpleEvents);
                        _Locked = false;
                    }
                } finally 
                {
                    if (_Locked == true)
                    { Monitor.Exit(this._lockSimpleEvents); }
                }
            }
        }

        /// <summary>
        /// Raised sixth, after SensorStateIsChanged, even though it is declared before it. A state
        /// change and a job change queued in the same pass therefore reach subscribers state first.
        /// </summary>
        void OnChangeCurrentJob_Send(object sender, SensorParams_EventArgs e)
        {
            if (_Instance.ChangeCurrentJob_Send != null)
            {
                _Instance.ChangeCurrentJob_Send(sender, e);
            }
        }

        /// <summary>
        /// Uses the same handler type as ChangeCurrentJob_Send.
        /// </summary>
        public event ChangeCurrentJob_EventHandler CurrentJobIsChanged_Send = null;
        /// <summary>
        /// Queues the job-changed notice with Serial, StringParam and TimeReached.
        /// </summary>
        public void OnCurrentJobIsChanged_Receive(object sender, SensorParams_EventArgs e)
        {
            object x_Sender;
            SensorParams_EventArgs x_e;

            if (_Instance.CurrentJobIsChanged_Send != null)
            {
                bool _Locked = false;

                try
                {
                    Monitor.TryEnter(this._lockSimpleEvents, 2000, ref _Locked);
                    if (_Locked == true)
                    {
                        x_Sender = new object();
                        x_Sender = sender;
                        this.Queue_CurrentJobIsChangedSender.Enqueue(x_Sender);
                        x_e = new SensorParams_EventArgs(e.Serial, e.StringParam);
                        x_e.TimeReached = e.TimeReached;
                        this.Queue_CurrentJobIsChangedArgs.Enqueue(x_e);
                        Monitor.Exit(this._lockSimpleEvents);
                        _Locked = false;
                    }
                } finally 
                {
                    if (_Locked == true)
                    { Monitor.Exit(this._lockSimpleEvents); }
                }
            }
        }

        /// <summary>
        /// Raised seventh, directly after ChangeCurrentJob. A notice posted on the worker thread
        /// from a ChangeCurrentJob_Send handler is delivered within the same pass.
        /// </summary>
        void OnCurrentJobIsChanged_Send(object sender, SensorParams_EventArgs e)
        {
            if (_Instance.CurrentJobIsChanged_Send != null)
            {
                _Instance.CurrentJobIsChanged_Send(sender, e);
            }
        }

        /// <summary>
        /// Sensor state event. It is the only simple kind whose _Send method writes a log entry of
        /// its own.
        /// </summary>
        public event SensorState_EventHandler SensorStateIsChanged_Send = null;
        /// <summary>
        /// Queues a state change with Serial, StringParam, IntParam and TimeReached, which is more
        /// than the job kinds carry.
        /// </summary>
        public void OnSensorStateIsChanged_Receive(object sender, SensorParams_EventArgs e)
        {
            object x_Sender;
            SensorParams_EventArgs x_e;

            if (_Instance.SensorStateIsChanged_Send != null)
            {
                bool _Locked = false;

                try
                {
                    Monitor.TryEnter(this._lockSimpleEvents, 2000, ref _Locked);
                    if (_Locked == true)
                    {
                        x_Sender = new object();
                        x_Sender = sender;
                        this.Queue_SensorStateIsChangedSender.Enqueue(x_Sender);
                        x_e = new SensorParams_EventArgs(e.Serial, e.StringParam, e.IntParam);
                        x_e.TimeReached = e.TimeReached;
                        this.Queue_SensorStateIsChangedArgs.Enqueue(x_e);
                        Monitor.Exit(this._lockSimpleEvents);
                        _Locked = false;
                    }
                } finally 
                {
                    if (_Locked == true)
                    { Monitor.Exit(this._lockSimpleEvents); }
                }
            }
        }

        /// <summary>
        /// Raised fifth in each pass. Before raising, it logs the new state at the Message
        /// threshold, in addition to the Debug entry the thread writes just before calling it, so
        /// one state change can produce two log lines.
        /// </summary>
        void OnSensorStateIsChanged_Send(object sender, SensorParams_EventArgs e)
        {
            if (_Instance.SensorStateIsChanged_Send != null)
            {
                if ((int)Constants.MyLogLevel <= (int)Types.LogLevel.Message)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Message, System.DateTime.Now, "MessageHandler: SendNewSensorState_to_?: New sensor state: " + e.StringParam);
                }

                _Instance.SensorStateIsChanged_Send(sender, e);
            }
        }

        /// <summary>
        /// Start command event that carries only a serial.
        /// </summary>
        public event SensorAction_EventHandler StartSensor_Send = null;
        /// <summary>
        /// Queues a start command with Serial and TimeReached. It is dropped when StartSensor_Send
        /// has no subscriber at the time of the call.
        /// </summary>
        public void OnStartSensor_Receive(object sender, SensorSerial_EventArgs e)
        {
            object x_Sender;
            SensorSerial_EventArgs x_e;

            if (_Instance.StartSensor_Send != null)
            {
                bool _Locked = false;

                try
                {
                    Monitor.TryEnter(this._lockSimpleEvents, 2000, ref _Locked);
                    if (_Locked == true)
                    {
                        x_Sender = new object();
                        x_Sender = sender;
                        this.Queue_StartSensorSender.Enqueue(x_Sender);
                        x_e = new SensorSerial_EventArgs(e.Serial);
                        x_e.TimeReached = e.TimeReached;
                        this.Queue_StartSensorArgs.Enqueue(x_e);
                        Monitor.Exit(this._lockSimpleEvents);
                        _Locked = false;
                    }
                } finally
                {
                    if (_Locked == true)
                    { Monitor.Exit(this._lockSimpleEvents); }
                }
            }
        }

        /// <summary>
        /// Raised eighth. The start and stop kinds drain in the order StartSensor, SensorIsStarted,
        /// StopSensor, SensorIsStopped, so within one pass a queued stop is raised after a queued
        /// start, whichever was posted first. Example: a stop posted at 0 ms and a start at 2 ms,
        /// both before the next pass, arrive as start, then stop.
        /// </summary>
        void OnStartSensor_Send(object sender, SensorSerial_EventArgs e)
        {
            if (_Instance.StartSensor_Send != null)
            {
                _Instance.StartSensor_Send(sender, e);
            }
        }

        /// <summary>
        /// Started notice that carries only a serial.
        /// </summary>
        public event SensorAction_EventHandler SensorIsStarted_Send = null;
        /// <summary>
        /// Queues a started notice with Serial and TimeReached.
        /// </summary>
        public void OnSensorIsStarted_Receive(object sender, SensorSerial_EventArgs e)
        {
            object x_Sender;
            SensorSerial_EventArgs x_e;

            if (_Instance.SensorIsStarted_Send != null)
            {
                bool _Locked = false;

                try
                {
                    Monitor.TryEnter(this._lockSimpleEvents, 2000, ref _Locked);
                    if (_Locked == true)
                    {
                        x_Sender = new object();
                        x_Sender = sender;
                        this.Queue_SensorIsStartedSender.Enqueue(x_Sender);
                        x_e = new SensorSerial_EventArgs(e.Serial);
                        x_e.TimeReached = e.TimeReached;
                        this.Queue_SensorIsStartedArgs.Enqueue(x_e);
                        Monitor.Exit(this._lockSimpleEvents);
                        _Locked = false;
                    }
                } finally 
                {
                    if (_Locked == true)
                    { Monitor.Exit(this._lockSimpleEvents); }
                }
            }
        }

        /// <summary>
        /// Raised ninth, after every StartSensor queued for the same pass.
        /// </summary>
        void OnSensorIsStarted_Send(object sender, SensorSerial_EventArgs e)
        {
            if (_Instance.SensorIsStarted_Send != null)
            {
                _Instance.SensorIsStarted_Send(sender, e);
            }
        }

        /// <summary>
        /// Stop command event that carries only a serial.
        /// </summary>
        public event SensorAction_EventHandler StopSensor_Send = null;
        /// <summary>
        /// Queues a stop command with Serial and TimeReached.
        /// </summary>
        public void OnStopSensor_Receive(object sender, SensorSerial_EventArgs e)
        {
            object x_Sender;
            SensorSerial_EventArgs x_e;

            if (_Instance.StopSensor_Send != null)
            {
                bool _Locked = false;

                try
                {
                    Monitor.TryEnter(this._lockSimpleEvents, 2000, ref _Locked);
                    if (_Locked == true)
                    {
                        x_Sender = new object();
                        x_Sender = sender;
                        this.Queue_StopSensorSender.Enqueue(x_Sender);
                        x_e = new SensorSerial_EventArgs(e.Serial);
                        x_e.TimeReached = e.TimeReached;
                        this.Queue_StopSensorArgs.Enqueue(x_e);
                        Monitor.Exit(this._lockSimpleEvents);
                        _Locked = false;
                    }
                } finally 
                {
                    if (_Locked == true)
                    { Monitor.Exit(this._lockSimpleEvents); }
                }
            }
        }

        /// <summary>
        /// Raised tenth, after both start kinds.
        /// </summary>
        void OnStopSensor_Send(object sender, SensorSerial_EventArgs e)
        {
            if (_Instance.StopSensor_Send != null)
            {
                _Instance.StopSensor_Send(sender, e);
            }
        }

        /// <summary>
        /// Stopped notice that carries only a serial.
        /// </summary>
        public event SensorAction_EventHandler SensorIsStopped_Send = null;
        /// <summary>
        /// Queues a stopped notice with Serial and TimeReached.
        /// </summary>
        public void OnSensorIsStopped_Receive(object sender, SensorSerial_EventArgs e)
        {
            object x_Sender;
            SensorSerial_EventArgs x_e;

            if (_Instance.SensorIsStopped_Send != null)
            {
                bool _Locked = false;

                try
                {
                    Monitor.TryEnter(this._lockSimpleEvents, 2000, ref _Locked);
                    if (_Locked == true)
                    {
                        x_Sender = new object();
                        x_Sender = sender;
                        this.Queue_SensorIsStoppedSender.Enqueue(x_Sender);
                        x_e = new SensorSerial_EventArgs(e.Serial);
                        x_e.TimeReached = e.TimeReached;
                        this.Queue_SensorIsStoppedArgs.Enqueue(x_e);
                        Monitor.Exit(this._lockSimpleEvents);
                        _Locked = false;
                    }
                } finally 
                {
                    if (_Locked == true)
                    { Monitor.Exit(this._lockSimpleEvents); }
                }
            }
        }

        /// <summary>
        /// Raised eleventh, the last of the start and stop kinds.
        /// </summary>
        void OnSensorIsStopped_Send(object sender, SensorSerial_EventArgs e)
        {
            if (_Instance.SensorIsStopped_Send != null)
            {
                _Instance.SensorIsStopped_Send(sender, e);
            }
        }

        /// <summary>
        /// Snapshot start event that carries only a serial.
        /// </summary>
        public event SensorAction_EventHandler StartSnapshot_Send = null;
        /// <summary>
        /// Queues a snapshot start with Serial and TimeReached. It is dropped when there is no
        /// subscriber or the shared lock is busy for more than 2000 ms.
        /// </summary>
        public void OnStartSnapshot_Receive(object sender, SensorSerial_EventArgs e)
        {
            object x_Sender;
            SensorSerial_EventArgs x_e;

            if (_Instance.StartSnapshot_Send != null)
            {
                bool _Locked = false;

                try
                {
                    Monitor.TryEnter(this._lockSimpleEvents, 2000, ref _Locked);
                    if (_Locked == true)
                    {
                        x_Sender = new object();
                        x_Sender = sender;
                        this.Queue_StartSnapshotSender.Enqueue(x_Sender);
                        x_e = new SensorSerial_EventArgs(e.Serial);
                        x_e.TimeReached = e.TimeReached;
                        this.Queue_StartSnapshotArgs.Enqueue(x_e);
                        Monitor.Exit(this._lockSimpleEvents);
                        _Locked = false;
                    }
                } finally 
                {
                    if (_Locked == true)
                    { Monitor.Exit(this._lockSimpleEvents); }
                }
            }
        }

        /// <summary>
        /// Raised twelfth, directly before SnapshotIsFinished.
        /// </summary>
        void OnStartSnapshot_Send(object sender, SensorSerial_EventArgs e)
        {
            if (_Instance.StartSnapshot_Send != null)
            {
                _Instance.StartSnapshot_Send(sender, e);
            }
        }

        /// <summary>
        /// Snapshot finished notice that carries only a serial.
        /// </summary>
        public event SensorAction_EventHandler SnapshotIsFinished_Send = null;
        /// <summary>
        /// Queues the finished notice with Serial and TimeReached.
        /// </summary>
        public void OnSnapshotIsFinished_Receive(object sender, SensorSerial_EventArgs e)
        {
            object x_Sender;
            SensorSerial_EventArgs x_e;

            if (_Instance.SnapshotIsFinished_Send != null)
            {
                bool _Locked = false;

                try
                {
                    Monitor.TryEnter(this._lockSimpleEvents, 2000, ref _Locked);
                    if (_Locked == true)
                    {
                        x_Sender = new object();
                        x_Sender = sender;
                        this.Queue_SnapshotIsFinishedSender.Enqueue(x_Sender);
                        x_e = new SensorSerial_EventArgs(e.Serial);
                        x_e.TimeReached = e.TimeReached;
                        this.Queue_SnapshotIsFinishedArgs.Enqueue(x_e);
                        Monitor.Exit(this._lockSimpleEvents);
                        _Locked = false;
                    }
                } finally 
                {
                    if (_Locked == true)
                    { Monitor.Exit(this._lockSimpleEvents); }
                }
            }
        }

        /// <summary>
        /// Raised thirteenth. A notice posted on the worker thread from a StartSnapshot_Send
        /// handler is still delivered in the same pass, because this queue drains after the start
        /// queue.
        /// </summary>
        void OnSnapshotIsFinished_Send(object sender, SensorSerial_EventArgs e)
        {
            if (_Instance.SnapshotIsFinished_Send != null)
            {
                _Instance.SnapshotIsFinished_Send(sender, e);
            }
        }

        /// <summary>
        /// Alignment start event. Its queue fields are named Queue_AlignSender and Queue_AlignArgs,
        /// not after the event.
        /// </summary>
        public event SensorAction_EventHandler AlignmentStart_Send = null;
        /// <summary>
        /// Queues into the Align pair with Serial and TimeReached.
        /// </summary>
        public void OnAlignmentStart_Receive(object sender, SensorSerial_EventArgs e)
        {
            object x_Sender;
            SensorSerial_EventArgs x_e;

            if (_Instance.AlignmentStart_Send != null)
            {
                bool _Locked = false;

                try
                {
                    Monitor.TryEnter(this._lockSimpleEvents, 2000, ref _Locked);
                    if (_Locked == true)
                    {
                        x_Sender = new object();
                        x_Sender = sender;
                        this.Queue_AlignSender.Enqueue(x_Sender);
                        x_e = new SensorSerial_EventArgs(e.Serial);
                        x_e.TimeReached = e.TimeReached;
                        this.Queue_AlignArgs.Enqueue(x_e);
                        Monitor.Exit(this._lockSimpleEvents);
                        _Locked = false;
                    }
                } finally 
                {
                    if (_Locked == true)
                    { Monitor.Exit(this._lockSimpleEvents); }
                }
            }
        }

        /// <summary>
        /// Raised fourteenth.
        /// </summary>
        void OnAlignmentStart_Send(object sender, SensorSerial_EventArgs e)
        {
            if (_Instance.AlignmentStart_Send != null)
            {
                _Instance.AlignmentStart_Send(sender, e);
            }
        }

        /// <summary>
        /// Alignment finished notice. Its queue pair is named AlignIsFinished.
        /// </summary>
        public event SensorAction_EventHandler AlignmentIsFinished_Send = null;
        /// <summary>
        /// Queues the finished notice with Serial and TimeReached.
        /// </summary>
        public void OnAlignmentIsFinished_Receive(object sender, SensorSerial_EventArgs e)
        {
            object x_Sender;
            SensorSerial_EventArgs x_e;

            if (_Instance.AlignmentIsFinished_Send != null)
            {
                bool _Locked = false;

                try
                {
                    Monitor.TryEnter(this._lockSimpleEvents, 2000, ref _Locked);
                    if (_Locked == true)
                    {
                        x_Sender = new object();
                        x_Sender = sender;
                        this.Queue_AlignIsFinishedSender.Enqueue(x_Sender);
                        x_e = new SensorSerial_EventArgs(e.Serial);
                        x_e.TimeReached = e.TimeReached;
                        this.Queue_AlignIsFinishedArgs.Enqueue(x_e);
                        Monitor.Exit(this._lockSimpleEvents);
                        _Locked = false;
                    }
                } finally 
                {
                    if (_Locked == true)
                    { Monitor.Exit(this._lockSimpleEvents); }
                }
            }
        }

        /// <summary>
        /// Raised fifteenth, after every queued alignment start.
        /// </summary>
        void OnAlignmentIsFinished_Send(object sender, SensorSerial_EventArgs e)
        {
            if (_Instance.AlignmentIsFinished_Send != null)
            {
                _Instance.AlignmentIsFinished_Send(sender, e);
            }
        }

        /// <summary>
        /// Event to clear an alignment. It carries only a serial.
        /// </summary>
        public event SensorAction_EventHandler ClearAlignment_Send = null;
        /// <summary>
        /// Queues with Serial and TimeReached.
        /// </summary>
        public void OnClearAlignment_Receive(object sender, SensorSerial_EventArgs e)
        {
            object x_Sender;
            SensorSerial_EventArgs x_e;

            if (_Instance.ClearAlignment_Send != null)
            {
                bool _Locked = false;

                try
                {
                    Monitor.TryEnter(this._lockSimpleEvents, 2000, ref _Locked);
                    if (_Locked == true)
                    {
                        x_Sender = new object();
                        x_Sender = sender;
                        this.Queue_ClearAlignmentSender.Enqueue(x_Sender);
                        x_e = new SensorSerial_EventArgs(e.Serial);
                        x_e.TimeReached = e.TimeReached;
                        this.Queue_ClearAlignmentArgs.Enqueue(x_e);
                        Monitor.Exit(this._lockSimpleEvents);
                        _Locked = false;
                    }
                } finally 
                {
                    if (_Locked == true)
                    { Monitor.Exit(this._lockSimpleEvents); }
                }
            }
        }

        /// <summary>
        /// Raised sixteenth, the last of the kinds that carry only a serial.
        /// </summary>
        void OnClearAlignment_Send(object sender, SensorSerial_EventArgs e)
        {
            if (_Instance.ClearAlignment_Send != null)
            {
                _Instance.ClearAlignment_Send(sender, e);
            }
        }

        /// <summary>
        /// Flag request event. Its queue pair is named RequestBool.
        /// </summary>
        public event RequestSensorParam_EventHandler RequestSensorFlag_Send = null;
        /// <summary>
        /// Queues a flag request with Serial, What and TimeReached. BoolParam and StringParam are
        /// not copied at this stage.
        /// </summary>
        public void OnRequestSensorFlag_Receive(object sender, SensorParams_EventArgs e)
        {
            object x_Sender;
            SensorParams_EventArgs x_e;

            if (_Instance.RequestSensorFlag_Send != null)
            {
                bool _Locked = false;

                try
                {
                    Monitor.TryEnter(this._lockSimpleEvents, 2000, ref _Locked);
                    if (_Locked == true)
                    {
                        x_Sender = new object();
                        x_Sender = sender;
                        this.Queue_RequestBoolParamSender.Enqueue(x_Sender);
                        x_e = new SensorParams_EventArgs(e.Serial, e.What);
                        x_e.TimeReached = e.TimeReached;
                        this.Queue_RequestBoolArgs.Enqueue(x_e);
                        Monitor.Exit(this._lockSimpleEvents);
                        _Locked = false;
                    }
                } finally 
                {
                    if (_Locked == true)
                    { Monitor.Exit(this._lockSimpleEvents); }
                }
            }
        }

        /// <summary>
        /// Raised seventeenth. The thread logs What at Debug level before calling this.
        /// </summary>
        void OnRequestSensorFlag_Send(object sender, SensorParams_EventArgs e)
        {
            if (_Instance.RequestSensorFlag_Send != null)
            {
                _Instance.RequestSensorFlag_Send(sender, e);
            }
        }
       
        /// <summary>
        /// Answer event for the flag request.
        /// </summary>
        public event RequestSensorParam_EventHandler AnswerRequestedSensorFlag_Send = null;
        /// <summary>
        /// Copies Serial, What, BoolParam and StringParam. Its queue drains right after the request
        /// queue, so an answer posted on the worker thread from a RequestSensorFlag_Send handler is
        /// raised in the same pass.
        /// </summary>
        public void OnAnswerRequestedSensorFlag_Receive(object sender, SensorParams_EventArgs e)
        {
            object x_Sender;
            SensorParams_EventArgs x_e;

            if (_Instance.AnswerRequestedSensorFlag_Send != null)
            {
                bool _Locked = false;

                try
                {
                    Monitor.TryEnter(this._lockSimpleEvents, 2000, ref _Locked);
                    if (_Locked == true)
                    {
                        x_Sender = new object();
                        x_Sender = sender;
                        this.Queue_AnswerRequestBoolParamSender.Enqueue(x_Sender);
                        x_e = new SensorParams_EventArgs(e.Serial, e.What, e.BoolParam, e.StringParam);
                        x_e.TimeReached = e.TimeReached;
                        this.Queue_AnswerRequestBoolParamArgs.Enqueue(x_e);
                        Monitor.Exit(this._lockSimpleEvents);
                        _Locked = false;
                    }
                } finally 
                {
                    if (_Locked == true)
                    { Monitor.Exit(this._lockSimpleEvents); }
                }
            }
        }

        /// <summary>
        /// Raised eighteenth.
        /// </summary>
        void OnAnswerRequestedSensorFlag_Send(object sender, SensorParams_EventArgs e)
        {
            if (_Instance.AnswerRequestedSensorFlag_Send != null)
            {
                _Instance.AnswerRequestedSensorFlag_Send(sender, e);
            }
        }

        /// <summary>
        /// Sensor list request event, typed with SensorListParams_EventArgs.
        /// </summary>
        public event RequestSensorParamList_EventHandler RequestSensorList_Send = null;
        /// <summary>
        /// Queues Serial, What and TimeReached into the sensor-list request pair, using the
        /// two-argument constructor.
        /// </summary>
        public void OnRequestSensorList_Receive(object sender, SensorListParams_EventArgs e)
        {
            object x_Sender;
            SensorListParams_EventArgs x_e;

            if (_Instance.RequestSensorList_Send != null)
            {
                bool _Locked = false;

                try
                {
                    Monitor.TryEnter(this._lockSimpleEvents, 2000, ref _Locked);
                    if (_Locked == true)
                    {
                        x_Sender = new object();
                        x_Sender = sender;
                        this.Queue_RequestSensorListParamSender.Enqueue(x_Sender);
                        x_e = new SensorListParams_EventArgs(e.Serial, e.What);
                        x_e.TimeReached = e.TimeReached;
                        this.Queue_RequestSensorListArgs.Enqueue(x_e);
                        Monitor.Exit(this._lockSimpleEvents);
                        _Locked = false;
                    }
                } finally 
                {
                    if (_Locked == true)
                    { Monitor.Exit(this._lockSimpleEvents); }
                }
            }
        }

        /// <summary>
        /// Raised nineteenth.
        /// </summary>
        void OnRequestSensorList_Send(object sender, SensorListParams_EventArgs e)
        {
            if (_Instance.RequestSensorList_Send != null)
            {
                _Instance.RequestSensorList_Send(sender, e);
            }
        }

        /// <summary>
        /// Answer event for the sensor-list request.
        /// </summary>
        public event RequestSensorParamList_EventHandler AnswerRequestedSensorList_Send = null;
        /// <summary>
        /// Rebuilds the args with the four-argument constructor from What, Serial, the int list
        /// from GetIntList and the string list from GetStringList. The argument order differs from
        /// the (Serial, What) order of the request constructor.
        /// </summary>
        public void OnAnswerRequestedSensorList_Receive(object sender, SensorListParams_EventArgs e)
        {
            object x_Sender;
            SensorListParams_EventArgs x_e;

            if (_Instance.AnswerRequestedSensorList_Send != null)
            {
                bool _Locked = false;

                try
                {
                    Monitor.TryEnter(this._lockSimpleEvents, 2000, ref _Locked);
                    if (_Locked == true)
                    {
                        x_Sender = new object();
                        x_Sender = sender;
                        this.Queue_AnswerRequestSensorListParamSender.Enqueue(x_Sender);
                        x_e = new SensorListParams_EventArgs(e.What, e.Serial, e.GetIntList(), e.GetStringList());
                        x_e.TimeReached = e.TimeReached;
                        this.Queue_AnswerRequestSensorListArgs.Enqueue(x_e);
                        Monitor.Exit(this._lockSimpleEvents);
                        _Locked = false;
                    }
                } finally 
                {
                    if (_Locked == true)
                    { Monitor.Exit(this._lockSimpleEvents); }
                }
            }
        }

        /// <summary>
        /// Raised twentieth, directly after the sensor-list requests.
        /// </summary>
        void OnAnswerRequestedSensorList_Send(object sender, SensorListParams_EventArgs e)
        {
            if (_Instance.AnswerRequestedSensorList_Send != null)
            {
                _Instance.AnswerRequestedSensorList_Send(sender, e);
            }
        }


        /// <summary>
        /// Job list request event.
        /// </summary>
        public event RequestSensorParamList_EventHandler RequestJobList_Send = null;
        /// <summary>
        /// Queues Serial, What and TimeReached into the job-list request pair.
        /// </summary>
        public void OnRequestJobList_Receive(object sender, SensorListParams_EventArgs e)
        {
            object x_Sender;
            SensorListParams_EventArgs x_e;

            if (_Instance.RequestJobList_Send != null)
            {
                bool _Locked = false;

                try
                {
                    Monitor.TryEnter(this._lockSimpleEvents, 2000, ref _Locked);
                    if (_Locked == true)
                    {
                        x_Sender = new object();
                        x_Sender = sender;
                        this.Queue_RequestJobListParamSender.Enqueue(x_Sender);
                        x_e = new SensorListParams_EventArgs(e.Serial, e.What);
                        x_e.TimeReached = e.TimeReached;
                        this.Queue_RequestJobListArgs.Enqueue(x_e);
                        Monitor.Exit(this._lockSimpleEvents);
                        _Locked = false;
                    }
                } finally 
                {
                    if (_Locked == true)
                    { Monitor.Exit(this._lockSimpleEvents); }
                }
            }
        }

        /// <summary>
        /// Raised twenty-first.
        /// </summary>
        void OnRequestJobList_Send(object sender, SensorListParams_EventArgs e)
        {
            if (_Instance.RequestJobList_Send != null)
            {
                _Instance.RequestJobList_Send(sender, e);
            }
        }

        /// <summary>
        /// Answer event for the job-list request.
        /// </summary>
        public event RequestSensorParamList_EventHandler AnswerRequestedJobList_Send = null;
        /// <summary>
        /// Rebuilds the args from What, Serial, StringParam and the string list. Unlike the
        /// sensor-list answer, no int list is passed.
        /// </summary>
        public void OnAnswerRequestedJobList_Receive(object sender, SensorListParams_EventArgs e)
        {
            object x_Sender;
            SensorListParams_EventArgs x_e;

            if (_Instance.AnswerRequestedJobList_Send != null)
            {
                bool _Locked = false;

                try
                {
                    Monitor.TryEnter(this._lockSimpleEvents, 2000, ref _Locked);
                    if (_Locked == true)
                    {
                        x_Sender = new object();
                        x_Sender = sender;
                        this.Queue_AnswerRequestJobListParamSender.Enqueue(x_Sender);
                        x_e = new SensorListParams_EventArgs(e.What, e.Serial, e.StringParam, e.GetStringList());
                        x_e.TimeReached = e.TimeReached;
                        this.Queue_AnswerRequestJobListArgs.Enqueue(x_e);
                        Monitor.Exit(this._lockSimpleEvents);
                        _Locked = false;
                    }
                } finally 
                {
                    if (_Locked == true)
                    { Monitor.Exit(this._lockSimpleEvents); }
                }
            }
        }

        /// <summary>
        /// Raised twenty-second.
        /// </summary>
        void OnAnswerRequestedJobList_Send(object sender, SensorListParams_EventArgs e)
        {
            if (_Instance.AnswerRequestedJobList_Send != null)
            {
                _Instance.AnswerRequestedJobList_Send(sender, e);
            }
        }

        /// <summary>
        /// Sensor type request event.
        /// </summary>
        public event RequestSensorParam_EventHandler RequestSensorType_Send = null;
        /// <summary>
        /// Queues Serial, What and TimeReached.
        /// </summary>
        public void OnRequestSensorType_Receive(object sender, SensorParams_EventArgs e)
        {
            object x_Sender;
            SensorParams_EventArgs x_e;

            if (_Instance.RequestSensorType_Send != null)
            {
                bool _Locked = false;

                try
                {
                    Monitor.TryEnter(this._lockSimpleEvents, 2000, ref _Locked);
                    if (_Locked == true)
                    {
                        x_Sender = new object();
                        x_Sender = sender;
                        this.Queue_RequestSensorTypeParamSender.Enqueue(x_Sender);
                        x_e = new SensorParams_EventArgs(e.Serial, e.What);
                        x_e.TimeReached = e.TimeReached;
                        this.Queue_RequestSensorTypeArgs.Enqueue(x_e);
                        Monitor.Exit(this._lockSimpleEvents);
                        _Locked = false;
                    }
                } finally 
                {
                    if (_Locked == true)
                    { Monitor.Exit(this._lockSimpleEvents); }
                }
            }
        }

        /// <summary>
        /// Raised twenty-third.
        /// </summary>
        void OnRequestSensorType_Send(object sender, SensorParams_EventArgs e)
        {
            if (_Instance.RequestSensorType_Send != null)
            {
                _Instance.RequestSensorType_Send(sender, e);
            }
        }

        /// <summary>
        /// Answer event for the sensor type request.
        /// </summary>
        public event RequestSensorParam_EventHandler AnswerRequestSensorType_Send = null;
        /// <summary>
        /// Copies Serial, What, IntParam, StringParam and TimeReached.
        /// </summary>
        public void OnAnswerRequestSensorType_Receive(object sender, SensorParams_EventArgs e)
        {
            object x_Sender;
            SensorParams_EventArgs x_e;

            if (_Instance.AnswerRequestSensorType_Send != null)
            {
                bool _Locked = false;

                try
                {
                    Monitor.TryEnter(this._lockSimpleEvents, 2000, ref _Locked);
                    if (_Locked == true)
                    {
                        x_Sender = new object();
                        x_Sender = sender;
                        this.Queue_AnswerRequestSensorTypeParamSender.Enqueue(x_Sender);
                        x_e = new SensorParams_EventArgs(e.Serial, e.What, e.IntParam, e.StringParam);
                        x_e.TimeReached = e.TimeReached;
                        this.Queue_AnswerRequestSensorTypeArgs.Enqueue(x_e);
                        Monitor.Exit(this._lockSimpleEvents);
                        _Locked = false;
                    }
                } finally 
                {
                    if (_Locked == true)
                    { Monitor.Exit(this._lockSimpleEvents); }
                }
            }
        }

        /// <summary>
        /// Public, unlike the other _Send methods, so a caller can raise
        /// AnswerRequestSensorType_Send directly on its own thread without the queue, the lock or
        /// the worker. The worker thread also calls it, twenty-fourth in each pass.
        /// </summary>
        public void OnAnswerRequestSensorType_Send(object sender, SensorParams_EventArgs e)
        {
            if (_Instance.AnswerRequestSensorType_Send != null)
            {
                _Instance.AnswerRequestSensorType_Send(sender, e);
            }
        }

        /// <summary>
        /// Exposure request event.
        /// </summary>
        public event RequestSensorParam_EventHandler RequestSensorExposure_Send = null;
        /// <summary>
        /// Queues Serial, What and TimeReached.
        /// </summary>
        public void OnRequestSensorExposure_Receive(object sender, SensorParams_EventArgs e)
        {
            object x_Sender;
            SensorParams_EventArgs x_e;

            if (_Instance.RequestSensorExposure_Send != null)
            {
                bool _Locked = false;

                try
                {
                    Monitor.TryEnter(this._lockSimpleEvents, 2000, ref _Locked);
                    if (_Locked == true)
                    {
                        x_Sender = new object();
                        x_Sender = sender;
                        this.Queue_RequestSensorExposureParamSender.Enqueue(x_Sender);
                        x_e = new SensorParams_EventArgs(e.Serial, e.What);
                        x_e.TimeReached = e.TimeReached;
                        this.Queue_RequestSensorExposureArgs.Enqueue(x_e);
                        Monitor.Exit(this._lockSimpleEvents);
                        _Locked = false;
                    }
                } finally 
                {
                    if (_Locked == true)
                    { Monitor.Exit(this._lockSimpleEvents); }
                }
            }
        }

        /// <summary>
        /// Raised twenty-fifth.
        /// </summary>
        void OnRequestSensorExposure_Send(object sender, SensorParams_EventArgs e)
        {
            if (_Instance.RequestSensorExposure_Send != null)
            {
                _Instance.RequestSensorExposure_Send(sender, e);
            }
        }

        /// <summary>
        /// Event to set exposure, using SensorExposure_EventArgs.
        /// </summary>
        public event SensorExposure_EventHandler SetSensorExposure_Send = null;
        /// <summary>
        /// Copies Serial, Mode and the double list into new args. Min, Max and StringParam are not
        /// passed for this kind.
        /// </summary>
        public void OnSetSensorExposure_Receive(object sender, SensorExposure_EventArgs e)
        {
            object x_Sender;
            SensorExposure_EventArgs x_e;

            if (_Instance.SetSensorExposure_Send != null)
            {
                bool _Locked = false;

                try
                {
                    Monitor.TryEnter(this._lockSimpleEvents, 2000, ref _Locked);
                    if (_Locked == true)
                    {
                        x_Sender = new object();
                        x_Sender = sender;
                        this.Queue_SetSensorExposureParamSender.Enqueue(x_Sender);
                        x_e = new SensorExposure_EventArgs(e.Serial, e.Mode, e.GetDoubleList());
                        x_e.TimeReached = e.TimeReached;
                        this.Queue_SetSensorExposureArgs.Enqueue(x_e);
                        Monitor.Exit(this._lockSimpleEvents);
                        _Locked = false;
                    }
                } finally 
                {
                    if (_Locked == true)
                    { Monitor.Exit(this._lockSimpleEvents); }
                }
            }
        }

        /// <summary>
        /// Raised twenty-seventh, after GetSensorExposure even though it is declared before it. A
        /// set and a get queued in the same pass reach subscribers get first.
        /// </summary>
        void OnSetSensorExposure_Send(object sender, SensorExposure_EventArgs e)
        {
            if (_Instance.SetSensorExposure_Send != null)
            {
                _Instance.SetSensorExposure_Send(sender, e);
            }
        }

        /// <summary>
        /// Exposure report event, carrying the fullest SensorExposure_EventArgs.
        /// </summary>
        public event SensorExposure_EventHandler GetSensorExposure_Send = null;
        /// <summary>
        /// Copies Serial, Mode, Min, Max, the double list and StringParam.
        /// </summary>
        public void OnGetSensorExposure_Receive(object sender, SensorExposure_EventArgs e)
        {
            object x_Sender;
            SensorExposure_EventArgs x_e;

            if (_Instance.GetSensorExposure_Send != null)
            {
                bool _Locked = false;

                try
                {
                    Monitor.TryEnter(this._lockSimpleEvents, 2000, ref _Locked);
                    if (_Locked == true)
                    {
                        x_Sender = new object();
                        x_Sender = sender;
                        this.Queue_GetSensorExposureParamSender.Enqueue(x_Sender);
                        x_e = new SensorExposure_EventArgs(e.Serial, e.Mode, e.Min, e.Max, e.GetDoubleList(), e.StringParam);
                        x_e.TimeReached = e.TimeReached;
                        this.Queue_GetSensorExposureArgs.Enqueue(x_e);
                        Monitor.Exit(this._lockSimpleEvents);
                        _Locked = false;
                    }
                } finally 
                {
                    if (_Locked == true)
                    { Monitor.Exit(this._lockSimpleEvents); }
                }
            }
        }

        /// <summary>
        /// Raised twenty-sixth, right after RequestSensorExposure, so a report posted on the worker
        /// thread from a request handler arrives in the same pass.
        /// </summary>
        void OnGetSensorExposure_Send(object sender, SensorExposure_EventArgs e)
        {
            if (_Instance.GetSensorExposure_Send != null)
            {
                _Instance.GetSensorExposure_Send(sender, e);
            }
        }

        /// <summary>
        /// Active area request event.
        /// </summary>
        public event RequestSensorParam_EventHandler RequestSensorActiveArea_Send = null;
        /// <summary>
        /// Queues Serial, What and TimeReached.
        /// </summary>
        public void OnRequestSensorActiveArea_Receive(object sender, SensorParams_EventArgs e)
        {
            object x_Sender;
            SensorParams_EventArgs x_e;

            if (_Instance.RequestSensorActiveArea_Send != null)
            {
                bool _Locked = false;

                try
                {
                    Monitor.TryEnter(this._lockSimpleEvents, 2000, ref _Locked);
                    if (_Locked == true)
                    {
                        x_Sender = new object();
                        x_Sender = sender;
                        this.Queue_RequestSensorActiveAreaParamSender.Enqueue(x_Sender);
                        x_e = new SensorParams_EventArgs(e.Serial, e.What);
                        x_e.TimeReached = e.TimeReached;
                        this.Queue_RequestSensorActiveAreaArgs.Enqueue(x_e);
                        Monitor.Exit(this._lockSimpleEvents);
                        _Locked = false;
                    }
                } finally 
                {
                    if (_Locked == true)
                    { Monitor.Exit(this._lockSimpleEvents); }
                }
            }
        }

        /// <summary>
        /// Raised twenty-eighth.
        /// </summary>
        void OnRequestSensorActiveArea_Send(object sender, SensorParams_EventArgs e)
        {
            if (_Instance.RequestSensorActiveArea_Send != null)
            {
                _Instance.RequestSensorActiveArea_Send(sender, e);
            }
        }

        /// <summary>
        /// Active area report event. Its queue pair is named AnswerRequestSensorActiveArea.
        /// </summary>
        public event SensorActiveArea_EventHandler GetSensorActiveArea_Send = null;
        /// <summary>
        /// Copies Serial and the values from GetValues into a new DoubleList_EventArgs.
        /// </summary>
        public void OnGetSensorActiveArea_Receive(object sender, DoubleList_EventArgs e)
        {
            object x_Sender;
            DoubleList_EventArgs x_e;

            if (_Instance.GetSensorActiveArea_Send != null)
            {
                bool _Locked = false;

                try
                {
                    Monitor.TryEnter(this._lockSimpleEvents, 2000, ref _Locked);
                    if (_Locked == true)
                    {
                        x_Sender = new object();
                        x_Sender = sender;
                        this.Queue_AnswerRequestSensorActiveAreaParamSender.Enqueue(x_Sender);
                        x_e = new DoubleList_EventArgs(e.Serial, e.GetValues());
                        x_e.TimeReached = e.TimeReached;
                        this.Queue_AnswerRequestSensorActiveAreaArgs.Enqueue(x_e);
                        Monitor.Exit(this._lockSimpleEvents);
                        _Locked = false;
                    }
                } finally 
                {
                    if (_Locked == true)
                    { Monitor.Exit(this._lockSimpleEvents); }
                }
            }
        }

        /// <summary>
        /// Raised twenty-ninth, right after the active area request.
        /// </summary>
        void OnGetSensorActiveArea_Send(object sender, DoubleList_EventArgs e)
        {
            if (_Instance.GetSensorActiveArea_Send != null)
            {
                _Instance.GetSensorActiveArea_Send(sender, e);
            }
        }

        /// <summary>
        /// Decision limit request event.
        /// </summary>
        public event RequestSensorParam_EventHandler RequestSensorDecisionLimits_Send = null;
        /// <summary>
        /// Queues Serial, What, IntParam and TimeReached. IntParam is the extra field that sets
        /// this request apart from the other SensorParams requests here.
        /// </summary>
        public void OnRequestSensorDecisionLimits_Receive(object sender, SensorParams_EventArgs e)
        {
            object x_Sender;
            SensorParams_EventArgs x_e;

            if (_Instance.RequestSensorDecisionLimits_Send != null)
            {
                bool _Locked = false;

                try
                {
                    Monitor.TryEnter(this._lockSimpleEvents, 2000, ref _Locked);
                    if (_Locked == true)
                    {
                        x_Sender = new object();
                        x_Sender = sender;
                        this.Queue_RequestSensorDecisionLimitsParamSender.Enqueue(x_Sender);
                        x_e = new SensorParams_EventArgs(e.Serial, e.What, e.IntParam);
                        x_e.TimeReached = e.TimeReached;
                        this.Queue_RequestSensorDecisionLimitsArgs.Enqueue(x_e);
                        Monitor.Exit(this._lockSimpleEvents);
                        _Locked = false;
                    }
                } finally 
                {
                    if (_Locked == true)
                    { Monitor.Exit(this._lockSimpleEvents); }
                }
            }
        }

        /// <summary>
        /// Raised thirtieth.
        /// </summary>
        void OnRequestSensorDecisionLimits_Send(object sender, SensorParams_EventArgs e)
        {
            if (_Instance.RequestSensorDecisionLimits_Send != null)
            {
                _Instance.RequestSensorDecisionLimits_Send(sender, e);
            }
        }

        /// <summary>
        /// Decision limit answer event.
        /// </summary>
        public event RequestSensorParam_EventHandler AnswerRequestSensorDecisionLimits_Send = null;
        /// <summary>
        /// Copies Serial, What, IntParam, DoubleParam1, DoubleParam2 and StringParam, more fields
        /// than any other SensorParams copy in the class.
        /// </summary>
        public void OnAnswerRequestSensorDecisionLimits_Receive(object sender, SensorParams_EventArgs e)
        {
            object x_Sender;
            SensorParams_EventArgs x_e;

            if (_Instance.AnswerRequestSensorDecisionLimits_Send != null)
            {
                bool _Locked = false;

                try
                {
                    Monitor.TryEnter(this._lockSimpleEvents, 2000, ref _Locked);
                    if (_Locked == true)
                    {
                        x_Sender = new object();
                        x_Sender = sender;
                        this.Queue_AnswerRequestSensorDecisionLimitsParamSender.Enqueue(x_Sender);
                        x_e = new SensorParams_EventArgs(e.Serial, e.What, e.IntParam, e.DoubleParam1, e.DoubleParam2, e.StringParam);
                        x_e.TimeReached = e.TimeReached;
                        this.Queue_AnswerRequestSensorDecisionLimitsArgs.Enqueue(x_e);
                        Monitor.Exit(this._lockSimpleEvents);
                        _Locked = false;
                    }
                } finally 
                {
                    if (_Locked == true)
                    { Monitor.Exit(this._lockSimpleEvents); }
                }
            }
        }

        /// <summary>
        /// Raised thirty-first.
        /// </summary>
        void OnAnswerRequestSensorDecisionLimits_Send(object sender, SensorParams_EventArgs e)
        {
            if (_Instance.AnswerRequestSensorDecisionLimits_Send != null)
            {
                _Instance.AnswerRequestSensorDecisionLimits_Send(sender, e);
            }
        }

        /// <summary>
        /// Serial request event.
        /// </summary>
        public event RequestSensorParam_EventHandler RequestSensorSerial_Send = null;
        /// <summary>
        /// The only copy built from What alone, so the queued args get no Serial from e, only What
        /// and TimeReached.
        /// </summary>
        public void OnRequestSensorSerial_Receive(object sender, SensorParams_EventArgs e)
        {
            object x_Sender;
            SensorParams_EventArgs x_e;

            if (_Instance.RequestSensorSerial_Send != null)
            {
                bool _Locked = false;

                try
                {
                    Monitor.TryEnter(this._lockSimpleEvents, 2000, ref _Locked);
                    if (_Locked == true)
                    {
                        x_Sender = new object();
                        x_Sender = sender;
                        this.Queue_RequestSensorSerialParamSender.Enqueue(x_Sender);
                        x_e = new SensorParams_EventArgs(e.What);
                        x_e.TimeReached = e.TimeReached;
                        this.Queue_RequestSensorSerialArgs.Enqueue(x_e);
                        Monitor.Exit(this._lockSimpleEvents);
                        _Locked = false;
                    }
                } finally 
                {
                    if (_Locked == true)
                    { Monitor.Exit(this._lockSimpleEvents); }
                }
            }
        }

        /// <summary>
        /// Raised thirty-second.
        /// </summary>
        void OnRequestSensorSerial_Send(object sender, SensorParams_EventArgs e)
        {
            if (_Instance.RequestSensorSerial_Send != null)
            {
                _Instance.RequestSensorSerial_Send(sender, e);
            }
        }

        /// <summary>
        /// Serial answer event.
        /// </summary>
        public event RequestSensorParam_EventHandler AnswerRequestSensorSerial_Send = null;
        /// <summary>
        /// Copies Serial, What and TimeReached.
        /// </summary>
        public void OnAnswerRequestSensorSerial_Receive(object sender, SensorParams_EventArgs e)
        {
            object x_Sender;
            SensorParams_EventArgs x_e;

            if (_Instance.AnswerRequestSensorSerial_Send != null)
            {
                bool _Locked = false;

                try
                {
                    Monitor.TryEnter(this._lockSimpleEvents, 2000, ref _Locked);
                    if (_Locked == true)
                    {
                        x_Sender = new object();
                        x_Sender = sender;
                        this.Queue_AnswerRequestSensorSerialParamSender.Enqueue(x_Sender);
                        x_e = new SensorParams_EventArgs(e.Serial, e.What);
                        x_e.TimeReached = e.TimeReached;
                        this.Queue_AnswerRequestSensorSerialArgs.Enqueue(x_e);
                        Monitor.Exit(this._lockSimpleEvents);
                        _Locked = false;
                    }
                } finally 
                {
                    if (_Locked == true)
                    { Monitor.Exit(this._lockSimpleEvents); }
                }
            }
        }

        /// <summary>
        /// Raised thirty-third.
        /// </summary>
        void OnAnswerRequestSensorSerial_Send(object sender, SensorParams_EventArgs e)
        {
            if (_Instance.AnswerRequestSensorSerial_Send != null)
            {
                _Instance.AnswerRequestSensorSerial_Send(sender, e);
            }
        }

        /// <summary>
        /// Job name request event.
        /// </summary>
        public event RequestSensorParam_EventHandler RequestSensorJobName_Send = null;
        /// <summary>
        /// Queues Serial, What and TimeReached.
        /// </summary>
        public void OnRequestSensorJobName_Receive(object sender, SensorParams_EventArgs e)
        {
            object x_Sender;
            SensorParams_EventArgs x_e;

            if (_Instance.RequestSensorJobName_Send != null)
            {
                bool _Locked = false;

                try
                {
                    Monitor.TryEnter(this._lockSimpleEvents, 2000, ref _Locked);
                    if (_Locked == true)
                    {
                        x_Sender = new object();
                        x_Sender = sender;
                        this.Queue_RequestSensorJobNameParamSender.Enqueue(x_Sender);
                        x_e = new SensorParams_EventArgs(e.Serial, e.What);
                        x_e.TimeReached = e.TimeReached;
                        this.Queue_RequestSensorJobNameArgs.Enqueue(x_e);
                        Monitor.Exit(this._lockSimpleEvents);
                        _Locked = false;
                    }
                } finally 
                {
                    if (_Locked == true)
                    { Monitor.Exit(this._lockSimpleEvents); }
                }
            }
        }

        /// <summary>
        /// Raised thirty-fourth.
        /// </summary>
        void OnRequestSensorJobName_Send(object sender, SensorParams_EventArgs e)
        {
            if (_Instance.RequestSensorJobName_Send != null)
            {
                _Instance.RequestSensorJobName_Send(sender, e);
            }
        }

        /// <summary>
        /// Job name answer event.
        /// </summary>
        public event RequestSensorParam_EventHandler AnswerRequestSensorJobName_Send = null;
        /// <summary>
        /// Copies Serial, What, StringParam and TimeReached.
        /// </summary>
        public void OnAnswerRequestSensorJobName_Receive(object sender, SensorParams_EventArgs e)
        {
            object x_Sender;
            SensorParams_EventArgs x_e;

            if (_Instance.AnswerRequestSensorJobName_Send != null)
            {
                bool _Locked = false;

                try
                {
                    Monitor.TryEnter(this._lockSimpleEvents, 2000, ref _Locked);
                    if (_Locked == true)
                    {
                        x_Sender = new object();
                        x_Sender = sender;
                        this.Queue_AnswerRequestSensorJobNameParamSender.Enqueue(x_Sender);
                        x_e = new SensorParams_EventArgs(e.Serial, e.What, e.StringParam);
                        x_e.TimeReached = e.TimeReached;
                        this.Queue_AnswerRequestSensorJobNameArgs.Enqueue(x_e);
                        Monitor.Exit(this._lockSimpleEvents);
                        _Locked = false;
                    }
                } finally 
                {
                    if (_Locked == true)
                    { Monitor.Exit(this._lockSimpleEvents); }
                }
            }
        }

        /// <summary>
        /// Raised thirty-fifth.
        /// </summary>
        void OnAnswerRequestSensorJobName_Send(object sender, SensorParams_EventArgs e)
        {
            if (_Instance.AnswerRequestSensorJobName_Send != null)
            {
                _Instance.AnswerRequestSensorJobName_Send(sender, e);
            }
        }

        /// <summary>
        /// Sensor state request event. It has a separate queue pair from SensorStateIsChanged.
        /// </summary>
        public event RequestSensorParam_EventHandler RequestSensorState_Send = null;
        /// <summary>
        /// Queues Serial, What and TimeReached.
        /// </summary>
        public void OnRequestSensorState_Receive(object sender, SensorParams_EventArgs e)
        {
            object x_Sender;
            SensorParams_EventArgs x_e;

            if (_Instance.RequestSensorState_Send != null)
            {
                bool _Locked = false;

                try
                {
                    Monitor.TryEnter(this._lockSimpleEvents, 2000, ref _Locked);
                    if (_Locked == true)
                    {
                        x_Sender = new object();
                        x_Sender = sender;
                        this.Queue_RequestSensorStateParamSender.Enqueue(x_Sender);
                        x_e = new SensorParams_EventArgs(e.Serial, e.What);
                        x_e.TimeReached = e.TimeReached;
                        this.Queue_RequestSensorStateArgs.Enqueue(x_e);
                        Monitor.Exit(this._lockSimpleEvents);
                        _Locked = false;
                    }
                } finally 
                {
                    if (_Locked == true)
                    { Monitor.Exit(this._lockSimpleEvents); }
                }
            }
        }

        /// <summary>
        /// Raised thirty-sixth.
        /// </summary>
        void OnRequestSensorState_Send(object sender, SensorParams_EventArgs e)
        {
            if (_Instance.RequestSensorState_Send != null)
            {
                _Instance.RequestSensorState_Send(sender, e);
            }
        }

        /// <summary>
        /// Sensor state answer event.
        /// </summary>
        public event RequestSensorParam_EventHandler AnswerRequestSensorState_Send = null;
        /// <summary>
        /// Copies Serial, What, IntParam and TimeReached. StringParam is not carried for this kind.
        /// </summary>
        public void OnAnswerRequestSensorState_Receive(object sender, SensorParams_EventArgs e)
        {
            object x_Sender;
            SensorParams_EventArgs x_e;

            if (_Instance.AnswerRequestSensorState_Send != null)
            {
                bool _Locked = false;

                try
                {
                    Monitor.TryEnter(this._lockSimpleEvents, 2000, ref _Locked);
                    if (_Locked == true)
                    {
                        x_Sender = new object();
                        x_Sender = sender;
                        this.Queue_AnswerRequestSensorStateParamSender.Enqueue(x_Sender);
                        x_e = new SensorParams_EventArgs(e.Serial, e.What, e.IntParam);
                        x_e.TimeReached = e.TimeReached;
                        this.Queue_AnswerRequestSensorStateArgs.Enqueue(x_e);
                        Monitor.Exit(this._lockSimpleEvents);
                        _Locked = false;
                    }
                } finally 
                {
                    if (_Locked == true)
                    { Monitor.Exit(this._lockSimpleEvents); }
                }
            }
        }

        /// <summary>
        /// Raised thirty-seventh.
        /// </summary>
        void OnAnswerRequestSensorState_Send(object sender, SensorParams_EventArgs e)
        {
            if (_Instance.AnswerRequestSensorState_Send != null)
            {
                _Instance.AnswerRequestSensorState_Send(sender, e);
            }
        }

        /// <summary>
        /// Last values event, typed by LastValue_EventArgs.
        /// </summary>
        public event SensorLastValues_EventHandler SendLastValues_Send = null;
        /// <summary>
        /// Copies Serial, LastFrameIndex, MeasIDs, LastValues, LastDecisionCodes and LastDecisions.
        /// Every post is queued, but the worker raises only the newest entry present when it
        /// empties this queue.
        /// </summary>
        public void OnSendLastValues_Receive(object sender, LastValue_EventArgs e)
        {
            object x_Sender;
            LastValue_EventArgs x_e;

            if (_Instance.SendLastValues_Send != null)
            {
                bool _Locked = false;

                try
                {
                    Monitor.TryEnter(this._lockSimpleEvents, 2000, ref _Locked);
                    if (_Locked == true)
                    {
                        x_Sender = new object();
                        x_Sender = sender;
                        this.Queue_SendLastValuesParamSender.Enqueue(x_Sender);
                        x_e = new LastValue_EventArgs(e.Serial, e.LastFrameIndex, e.MeasIDs, e.LastValues, e.LastDecisionCodes, e.LastDecisions);
                        x_e.TimeReached = e.TimeReached;
                        this.Queue_SendLastValuesArgs.Enqueue(x_e);
                        Monitor.Exit(this._lockSimpleEvents);
                        _Locked = false;
                    }
                } finally 
                {
                    if (_Locked == true)
                    { Monitor.Exit(this._lockSimpleEvents); }
                }
            }
        }

        /// <summary>
        /// Called by the simple thread only for the newest queued entry, last of all kinds in each
        /// pass. Its name lacks the trailing s of the event.
        /// </summary>
        void OnSendLastValue_Send(object sender, LastValue_EventArgs e)
        {
            if (_Instance.SendLastValues_Send != null)
            {
                _Instance.SendLastValues_Send(sender, e);
            }
        }
        #endregion public Events

        #region Threads
        /// <summary>
        /// Guards every simple queue pair. Posters hold it only while they build the copy and make
        /// two Enqueue calls; the simple thread holds it for a whole pass, including all subscriber
        /// code.
        /// </summary>
        private object _lockSimpleEvents;
        /// <summary>
        /// Worker for all non-frame kinds. Dispose sets it to null once the thread has been
        /// stopped.
        /// </summary>
        private Thread ProcessSendThread;
        /// <summary>
        /// Guards only Queue_OnDataSender and Queue_OnDataArgs, so posting a frame never waits on
        /// simple-message subscribers.
        /// </summary>
        private object _lockOnData;
        private Thread ProcessSendThread_OnData;
        /// <summary>
        /// Set to true only by Dispose. The simple thread checks it before each pass and again in
        /// its outer loop, so it ends after the pass in progress.
        /// </summary>
        private bool General_Finished = false;
        /// <summary>
        /// Same role for the OnData thread.
        /// </summary>
        private bool OnData_Finished = false;
        #endregion Threads

        #region Queues
        /// <summary>
        /// Each message kind has a sender queue and an args queue of equal length. The drain loops
        /// test only the sender queue's Count and dequeue one item from each, so the nth sender
        /// pairs with the nth args. Example: posts A then B leave senders [A, B] and args [a, b],
        /// and the loop raises (A, a), then (B, b).
        /// </summary>
        private Queue<object> Queue_OnDataSender;
        /// <summary>
        /// Frame args for the OnData thread. This is the only queue pair guarded by _lockOnData.
        /// </summary>
        private Queue<FrameData_EventArgs> Queue_OnDataArgs;
        private Queue<object> Queue_CreateConfigVisSender;
        private Queue<General_EventArgs> Queue_CreateConfigVisArgs;
        private Queue<object> Queue_ChangeSelectedSensorSender;
        private Queue<SensorSerial_EventArgs> Queue_ChangeSelectedSensorArgs;
        private Queue<object> Queue_SelectedSensorIsChangedSender;
        private Queue<SensorSerial_EventArgs> Queue_SelectedSensorIsChangedArgs;
        private Queue<object> Queue_SensorListIsChangedSender;
        private Queue<SensorSerial_EventArgs> Queue_SensorListIsChangedArgs;
        private Queue<object> Queue_ChangeCurrentJobSender;
        private Queue<SensorParams_EventArgs> Queue_ChangeCurrentJobArgs;
        private Queue<object> Queue_CurrentJobIsChangedSender;
        private Queue<SensorParams_EventArgs> Queue_CurrentJobIsChangedArgs;
        private Queue<object> Queue_SensorStateIsChangedSender;
        private Queue<SensorParams_EventArgs> Queue_SensorStateIsChangedArgs;
        private Queue<object> Queue_StartSensorSender;
        private Queue<SensorSerial_EventArgs> Queue_StartSensorArgs;
        private Queue<object> Queue_SensorIsStartedSender;
        private Queue<SensorSerial_EventArgs> Queue_SensorIsStartedArgs;
        private Queue<object> Queue_StopSensorSender;
        private Queue<SensorSerial_EventArgs> Queue_StopSensorArgs;
        private Queue<object> Queue_SensorIsStoppedSender;
        private Queue<SensorSerial_EventArgs> Queue_SensorIsStoppedArgs;
        private Queue<object> Queue_StartSnapshotSender;
        private Queue<SensorSerial_EventArgs> Queue_StartSnapshotArgs;
        private Queue<object> Queue_SnapshotIsFinishedSender;
        private Queue<SensorSerial_EventArgs> Queue_SnapshotIsFinishedArgs;
        private Queue<object> Queue_AlignSender;
        private Queue<SensorSerial_EventArgs> Queue_AlignArgs;
        private Queue<object> Queue_AlignIsFinishedSender;
        private Queue<SensorSerial_EventArgs> Queue_AlignIsFinishedArgs;
        private Queue<object> Queue_ClearAlignmentSender;
        private Queue<SensorSerial_EventArgs> Queue_ClearAlignmentArgs;
        private Queue<object> Queue_RequestBoolParamSender;
        private Queue<SensorParams_EventArgs> Queue_RequestBoolArgs;
        private Queue<object> Queue_AnswerRequestBoolParamSender;
        private Queue<SensorParams_EventArgs> Queue_AnswerRequestBoolParamArgs;
        private Queue<object> Queue_RequestSensorListParamSender;
        private Queue<SensorListParams_EventArgs> Queue_RequestSensorListArgs;
        private Queue<object> Queue_AnswerRequestSensorListParamSender;
        private Queue<SensorListParams_EventArgs> Queue_AnswerRequestSensorListArgs;
        private Queue<object> Queue_RequestJobListParamSender;
        private Queue<SensorListParams_EventArgs> Queue_RequestJobListArgs;
        private Queue<object> Queue_AnswerRequestJobListParamSender;
        private Queue<SensorListParams_EventArgs> Queue_AnswerRequestJobListArgs;
        private Queue<object> Queue_RequestSensorTypeParamSender;
        private Queue<SensorParams_EventArgs> Queue_RequestSensorTypeArgs;
        private Queue<object> Queue_AnswerRequestSensorTypeParamSender;
        private Queue<SensorParams_EventArgs> Queue_AnswerRequestSensorTypeArgs;
        private Queue<object> Queue_RequestSensorExposureParamSender;
        private Queue<SensorParams_EventArgs> Queue_RequestSensorExposureArgs;
        private Queue<object> Queue_GetSensorExposureParamSender;
        private Queue<SensorExposure_EventArgs> Queue_GetSensorExposureArgs;
        private Queue<object> Queue_SetSensorExposureParamSender;
        private Queue<SensorExposure_EventArgs> Queue_SetSensorExposureArgs;
        private Queue<object> Queue_RequestSensorActiveAreaParamSender;
        private Queue<SensorParams_EventArgs> Queue_RequestSensorActiveAreaArgs;
        private Queue<object> Queue_AnswerRequestSensorActiveAreaParamSender;
        private Queue<DoubleList_EventArgs> Queue_AnswerRequestSensorActiveAreaArgs;
        private Queue<object> Queue_RequestSensorDecisionLimitsParamSender;
        private Queue<SensorParams_EventArgs> Queue_RequestSensorDecisionLimitsArgs;
        private Queue<object> Queue_AnswerRequestSensorDecisionLimitsParamSender;
        private Queue<SensorParams_EventArgs> Queue_AnswerRequestSensorDecisionLimitsArgs;
        private Queue<object> Queue_RequestSensorSerialParamSender;
        private Queue<SensorParams_EventArgs> Queue_RequestSensorSerialArgs;
        private Queue<object> Queue_AnswerRequestSensorSerialParamSender;
        private Queue<SensorParams_EventArgs> Queue_AnswerRequestSensorSerialArgs;
        private Queue<object> Queue_RequestSensorJobNameParamSender;
        private Queue<SensorParams_EventArgs> Queue_RequestSensorJobNameArgs;
        private Queue<object> Queue_AnswerRequestSensorJobNameParamSender;
        private Queue<SensorParams_EventArgs> Queue_AnswerRequestSensorJobNameArgs;
        private Queue<object> Queue_RequestSensorStateParamSender;
        private Queue<SensorParams_EventArgs> Queue_RequestSensorStateArgs;
        private Queue<object> Queue_AnswerRequestSensorStateParamSender;
        private Queue<SensorParams_EventArgs> Queue_AnswerRequestSensorStateArgs;
        /// <summary>
        /// Pair for last values. Its drain loop raises only the final entry of each batch.
        /// </summary>
        private Queue<object> Queue_SendLastValuesParamSender;
        private Queue<LastValue_EventArgs> Queue_SendLastValuesArgs;
        #endregion Queues
        
        #region constructor/destructors
        /// <summary>
        /// Creates every queue before starting the worker threads, since each thread starts
        /// dequeuing about 5 ms after Start. Setting each event to null repeats its field
        /// initializer and leaves the new object with no subscribers.
        /// </summary>
        public MessageHandler()
        {
            #region OnData
            this.OnData_Send = null;
            this.Queue_OnDataSender = new Queue<object>();
            this.Queue_OnDataArgs = new Queue<FrameData_EventArgs>();
            #endregion OnData

            #region DeviceMessages, SimpleMessages
            this.CreateConfigVis_Send = null;
            this.Queue_CreateConfigVisSender = new Queue<object>();
            this.Queue_CreateConfigVisArgs = new Queue<General_EventArgs>();

            this.ChangeSelectedSensor_Send = null;
            this.Queue_ChangeSelectedSensorSender = new Queue<object>();
            this.Queue_ChangeSelectedSensorArgs = new Queue<SensorSerial_EventArgs>();

            this.SelectedSensorIsChanged_Send = null;
            this.Queue_SelectedSensorIsChangedSender = new Queue<object>();
            this.Queue_SelectedSensorIsChangedArgs = new Queue<SensorSerial_EventArgs>();

            this.SensorListIsChanged_Send = null;
            this.Queue_SensorListIsChangedSender = new Queue<object>();
            this.Queue_SensorListIsChangedArgs = new Queue<SensorSerial_EventArgs>();

            this.ChangeCurrentJob_Send = null;
            this.Queue_ChangeCurrentJobSender = new Queue<object>();
            this.Queue_ChangeCurrentJobArgs = new Queue<SensorParams_EventArgs>();

            this.CurrentJobIsChanged_Send = null;
            this.Queue_CurrentJobIsChangedSender = new Queue<object>();
            this.Queue_CurrentJobIsChangedArgs = new Queue<SensorParams_EventArgs>();

            this.SensorStateIsChanged_Send = null;
            this.Queue_SensorStateIsChangedSender = new Queue<object>();
            this.Queue_SensorStateIsChangedArgs = new Queue<SensorParams_EventArgs>();

            this.StartSensor_Send = null;
            this.Queue_StartSensorSender = new Queue<object>();
            this.Queue_StartSensorArgs = new Queue<SensorSerial_EventArgs>();

            this.SensorIsStarted_Send = null;
            this.Queue_SensorIsStartedSender = new Queue<object>();
            this.Queue_SensorIsStartedArgs = new Queue<SensorSerial_EventArgs>();

            this.StopSensor_Send = null;
            this.Queue_StopSensorSender = new Queue<object>();
            this.Queue_StopSensorArgs = new Queue<SensorSerial_EventArgs>();

            this.SensorIsStopped_Send = null;
            this.Queue_SensorIsStoppedSender = new Queue<object>();
            this.Queue_SensorIsStoppedArgs = new Queue<SensorSerial_EventArgs>();

            this.StartSnapshot_Send = null;
            this.Queue_StartSnapshotSender = new Queue<object>();
            this.Queue_StartSnapshotArgs = new Queue<SensorSerial_EventArgs>();

            this.SnapshotIsFinished_Send = null;
            this.Queue_SnapshotIsFinishedSender = new Queue<object>();
            this.Queue_SnapshotIsFinishedArgs = new Queue<SensorSerial_EventArgs>();

            this.AlignmentStart_Send = null;
            this.Queue_AlignSender = new Queue<object>();
            this.Queue_AlignArgs = new Queue<SensorSerial_EventArgs>();

            this.AlignmentIsFinished_Send = null;
            this.Queue_AlignIsFinishedSender = new Queue<object>();
            this.Queue_AlignIsFinishedArgs = new Queue<SensorSerial_EventArgs>();

            this.ClearAlignment_Send = null;
            this.Queue_ClearAlignmentSender = new Queue<object>();
            this.Queue_ClearAlignmentArgs = new Queue<SensorSerial_EventArgs>();

            this.RequestSensorFlag_Send = null;
            this.Queue_RequestBoolParamSender = new Queue<object>();
            this.Queue_RequestBoolArgs = new Queue<SensorParams_EventArgs>();

            this.AnswerRequestedSensorFlag_Send = null;
            this.Queue_AnswerRequestBoolParamSender = new Queue<object>();
            this.Queue_AnswerRequestBoolParamArgs = new Queue<SensorParams_EventArgs>();

            this.RequestSensorList_Send = null;
            this.Queue_RequestSensorListParamSender = new Queue<object>();
            this.Queue_RequestSensorListArgs = new Queue<SensorListParams_EventArgs>();

            this.AnswerRequestedSensorList_Send = null;
            this.Queue_AnswerRequestSensorListParamSender = new Queue<object>();
            this.Queue_AnswerRequestSensorListArgs = new Queue<SensorListParams_EventArgs>();

            this.RequestJobList_Send = null;
            this.Queue_RequestJobListParamSender = new Queue<object>();
            this.Queue_RequestJobListArgs = new Queue<SensorListParams_EventArgs>();

            this.AnswerRequestedJobList_Send = null;
            this.Queue_AnswerRequestJobListParamSender = new Queue<object>();
            this.Queue_AnswerRequestJobListArgs = new Queue<SensorListParams_EventArgs>();

            this.RequestSensorType_Send = null;
            this.Queue_RequestSensorTypeParamSender = new Queue<object>();
            this.Queue_RequestSensorTypeArgs = new Queue<SensorParams_EventArgs>();

            this.AnswerRequestSensorType_Send = null;
            this.Queue_AnswerRequestSensorTypeParamSender = new Queue<object>();
            this.Queue_AnswerRequestSensorTypeArgs = new Queue<SensorParams_EventArgs>();

            this.RequestSensorExposure_Send = null;
            this.Queue_RequestSensorExposureParamSender = new Queue<object>();
            this.Queue_RequestSensorExposureArgs = new Queue<SensorParams_EventArgs>();

            this.GetSensorExposure_Send = null;
            this.Queue_GetSensorExposureParamSender = new Queue<object>();
            this.Queue_GetSensorExposureArgs = new Queue<SensorExposure_EventArgs>();


            this.SetSensorExposure_Send = null;
            this.Queue_SetSensorExposureParamSender = new Queue<object>();
            this.Queue_SetSensorExposureArgs = new Queue<SensorExposure_EventArgs>();

            this.RequestSensorActiveArea_Send = null;
            this.Queue_RequestSensorActiveAreaParamSender = new Queue<object>();
            this.Queue_RequestSensorActiveAreaArgs = new Queue<SensorParams_EventArgs>();

            this.GetSensorActiveArea_Send = null;
            this.Queue_AnswerRequestSensorActiveAreaParamSender = new Queue<object>();
            this.Queue_AnswerRequestSensorActiveAreaArgs = new Queue<DoubleList_EventArgs>();

            this.RequestSensorDecisionLimits_Send = null;
            this.Queue_RequestSensorDecisionLimitsParamSender = new Queue<object>();
            this.Queue_RequestSensorDecisionLimitsArgs = new Queue<SensorParams_EventArgs>();

            this.AnswerRequestSensorDecisionLimits_Send = null;
            this.Queue_AnswerRequestSensorDecisionLimitsParamSender = new Queue<object>();
            this.Queue_AnswerRequestSensorDecisionLimitsArgs = new Queue<SensorParams_EventArgs>();

            this.RequestSensorSerial_Send = null;
            this.Queue_RequestSensorSerialParamSender = new Queue<object>();
            this.Queue_RequestSensorSerialArgs = new Queue<SensorParams_EventArgs>();

            this.AnswerRequestSensorSerial_Send = null;
            this.Queue_AnswerRequestSensorSerialParamSender = new Queue<object>();
            this.Queue_AnswerRequestSensorSerialArgs = new Queue<SensorParams_EventArgs>();

            this.RequestSensorJobName_Send = null;
            this.Queue_RequestSensorJobNameParamSender = new Queue<object>();
            this.Queue_RequestSensorJobNameArgs = new Queue<SensorParams_EventArgs>();

            this.AnswerRequestSensorJobName_Send = null;
            this.Queue_AnswerRequestSensorJobNameParamSender = new Queue<object>();
            this.Queue_AnswerRequestSensorJobNameArgs = new Queue<SensorParams_EventArgs>();

            this.RequestSensorState_Send = null;
            this.Queue_RequestSensorStateParamSender = new Queue<object>();
            this.Queue_RequestSensorStateArgs = new Queue<SensorParams_EventArgs>();

            this.AnswerRequestSensorState_Send = null;
            this.Queue_AnswerRequestSensorStateParamSender = new Queue<object>();
            this.Queue_AnswerRequestSensorStateArgs = new Queue<SensorParams_EventArgs>();

            this.SendLastValues_Send = null;
            this.Queue_SendLastValuesParamSender = new Queue<object>();
            this.Queue_SendLastValuesArgs = new Queue<LastValue_EventArgs>();
            #endregion DeviceMessages, SimpleMessages

            #region SimpleMessages - Create and start the sencond thread for sending information
            // The null test always passes on a new object. The lock must exist before the thread
            // starts, because the thread's first TryEnter uses it.
            if (this._lockSimpleEvents == null) { this._lockSimpleEvents = new Object(); }
            this.ProcessSendThread = new Thread(new ThreadStart(this.MessageHandlerSimple_ThreadProc));
            // Lowest scheduling priority. As a foreground thread (IsBackground false) it keeps the
            // process running until its loop ends, which only Dispose brings about.
            this.ProcessSendThread.Priority = ThreadPriority.Lowest;
            this.ProcessSendThread.IsBackground = false;
            this.ProcessSendThread.Start();
            #endregion SimpleMessages - Create and start the sencond thread for sending information

            #region OnData
            // Created just before the OnData thread starts, for the same reason as
            // _lockSimpleEvents.
            if (this._lockOnData == null) { this._lockOnData = new Object(); }
            this.ProcessSendThread_OnData = new Thread(new ThreadStart(this.OnData_ThreadProc));
            this.ProcessSendThread_OnData.Priority = ThreadPriority.Lowest;
            this.ProcessSendThread_OnData.IsBackground = false;
            this.ProcessSendThread_OnData.Start();
            #endregion OnData
        }

        // Implement IDisposable.
        // Do not make this method virtual.
        // A derived class should not be able to override this method.
        public void Dispose()
        {
            // Runs the full shutdown: both threads first, then events, queues and lock fields.
            Dispose(true);
            // This object will be cleaned up by the Dispose method.
            // Therefore, you should call GC.SupressFinalize to
            // take this object off the finalization queue
            // and prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Shuts down in this order: the OnData thread, the simple thread, then events and queues,
        /// then lock fields. The threads stop first so neither is inside a drain loop when Clear
        /// and the null assignments run. For each thread it sets the flag, waits up to 1000 ms,
        /// aborts if the thread is still alive and waits up to another 1000 ms, so the Join calls
        /// together wait at most 4000 ms.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (!this.Disposed)
            {
                if (this.ProcessSendThread_OnData != null)
                {
                    // Both masked bits clear means the thread was started and has not ended.
                    // Example: a worker inside Thread.Sleep(5) is in WaitSleepJoin, which sets
                    // neither bit, so it counts as running and gets the flag and the Join.
                    if ((this.ProcessSendThread_OnData.ThreadState & (ThreadState.Unstarted | ThreadState.Stopped)) == 0)
                    {
                        // The flag lets the loop end after its current pass, and Join gives it
                        // 1000 ms to do so.
                        OnData_Finished = true;
                        this.ProcessSendThread_OnData.Join(1000);
                        if ((this.ProcessSendThread_OnData.ThreadState & (ThreadState.Unstarted | ThreadState.Stopped)) == 0)
                        {
                            // Reached only when the pass did not finish in time, for example while
                            // a subscriber blocks. Abort raises ThreadAbortException in the
                            // worker, and its finally block releases a held lock as the stack
                            // unwinds.
                            this.ProcessSendThread_OnData.Abort();
                            this.ProcessSendThread_OnData.Join(1000);
                        }
                    }
                }
                // Cleared even when the thread was never started or had already ended.
                this.ProcessSendThread_OnData = null;

                if (this.ProcessSendThread != null)
                {
                    if ((this.ProcessSendThread.ThreadState & (ThreadState.Unstarted | ThreadState.Stopped)) == 0)
                    {
                        General_Finished = true;
                        this.ProcessSendThread.Join(1000);
                        if ((this.ProcessSendThread.ThreadState & (ThreadState.Unstarted | ThreadState.Stopped)) == 0)
                        {
                            this.ProcessSendThread.Abort();
                            this.ProcessSendThread.Join(1000);
                        }
                    }
                }
                this.ProcessSendThread = null;

                #region Events
                // Subscribers are removed first. When this object is the one in Instance, later
                // _Receive calls then see no subscriber and return before touching the queues that
                // are set to null below.
                this.OnData_Send = null;
                this.Queue_OnDataSender.Clear();
                this.Queue_OnDataSender = null;
                this.Queue_OnDataArgs.Clear();
                this.Queue_OnDataArgs = null;

                this.CreateConfigVis_Send = null;
                this.Queue_CreateConfigVisSender.Clear();
                this.Queue_CreateConfigVisSender = null;
                this.Queue_CreateConfigVisArgs.Clear();
                this.Queue_CreateConfigVisArgs = null;

                this.ChangeSelectedSensor_Send = null;
                this.Queue_ChangeSelectedSensorSender.Clear();
                this.Queue_ChangeSelectedSensorSender = null;
                this.Queue_ChangeSelectedSensorArgs.Clear();
                this.Queue_ChangeSelectedSensorArgs = null;

                this.SelectedSensorIsChanged_Send = null;
                this.Queue_SelectedSensorIsChangedSender.Clear();
                this.Queue_SelectedSensorIsChangedSender = null;            
                this.Queue_SelectedSensorIsChangedArgs.Clear();
                this.Queue_SelectedSensorIsChangedArgs = null;

                this.SensorListIsChanged_Send = null;
                this.Queue_SensorListIsChangedSender.Clear();
                this.Queue_SensorListIsChangedSender = null;
                this.Queue_SensorListIsChangedArgs.Clear();
                this.Queue_SensorListIsChangedArgs = null;

                this.ChangeCurrentJob_Send = null;
                this.Queue_ChangeCurrentJobSender.Clear();
                this.Queue_ChangeCurrentJobSender = null;
                this.Queue_ChangeCurrentJobArgs.Clear();
                this.Queue_ChangeCurrentJobArgs = null;

                this.CurrentJobIsChanged_Send = null;
                this.Queue_CurrentJobIsChangedSender.Clear();
                this.Queue_CurrentJobIsChangedSender = null;
                this.Queue_CurrentJobIsChangedArgs.Clear();
                this.Queue_CurrentJobIsChangedArgs = null;

                this.SensorStateIsChanged_Send = null;
                this.Queue_SensorStateIsChangedSender.Clear();
                this.Queue_SensorStateIsChangedSender = null;
                this.Queue_SensorStateIsChangedArgs.Clear();
                this.Queue_SensorStateIsChangedArgs = null;

                this.StartSensor_Send = null;
                this.Queue_StartSensorSender.Clear();
                this.Queue_StartSensorSender = null;
                this.Queue_StartSensorArgs.Clear();
                this.Queue_StartSensorArgs = null;

                this.SensorIsStarted_Send = null;
                this.Queue_SensorIsStartedSender.Clear();
                this.Queue_SensorIsStartedSender = null;
                this.Queue_SensorIsStartedArgs.Clear();
                this.Queue_SensorIsStartedArgs = null;

                this.StopSensor_Send = null;
                this.Queue_StopSensorSender.Clear();
                this.Queue_StopSensorSender = null;
                this.Queue_StopSensorArgs.Clear();
                this.Queue_StopSensorArgs = null;

                this.SensorIsStopped_Send = null;
                this.Queue_SensorIsStoppedSender.Clear();
                this.Queue_SensorIsStoppedSender = null;
                this.Queue_SensorIsStoppedArgs.Clear();
                this.Queue_SensorIsStoppedArgs = null;

                this.StartSnapshot_Send = null;
                this.Queue_StartSnapshotSender.Clear();
                this.Queue_StartSnapshotSender = null;
                this.Queue_StartSnapshotArgs.Clear();
                this.Queue_StartSnapshotArgs = null;

                this.SnapshotIsFinished_Send = null;
                this.Queue_SnapshotIsFinishedSender.Clear();
                this.Queue_SnapshotIsFinishedSender = null;
                this.Queue_SnapshotIsFinishedArgs.Clear();
                this.Queue_SnapshotIsFinishedArgs = null;

                this.AlignmentStart_Send = null;
                this.Queue_AlignSender.Clear();
                this.Queue_AlignSender = null;
                this.Queue_AlignArgs.Clear();
                this.Queue_AlignArgs = null;

                this.AlignmentIsFinished_Send = null;
                this.Queue_AlignIsFinishedSender.Clear();
                this.Queue_AlignIsFinishedSender = null;
                this.Queue_AlignIsFinishedArgs.Clear();
                this.Queue_AlignIsFinishedArgs = null;

                this.ClearAlignment_Send = null;
                this.Queue_ClearAlignmentSender.Clear();
                this.Queue_ClearAlignmentSender = null;
                this.Queue_ClearAlignmentArgs.Clear();
                this.Queue_ClearAlignmentArgs = null;

                this.RequestSensorFlag_Send = null;
                this.Queue_RequestBoolParamSender.Clear();
                this.Queue_RequestBoolParamSender = null;
                this.Queue_RequestBoolArgs.Clear();
                this.Queue_RequestBoolArgs = null;

                this.AnswerRequestedSensorFlag_Send = null;
                this.Queue_AnswerRequestBoolParamSender.Clear();
                this.Queue_AnswerRequestBoolParamSender = null;
                this.Queue_AnswerRequestBoolParamArgs.Clear();
                this.Queue_AnswerRequestBoolParamArgs = null;

                this.RequestSensorList_Send = null;
                this.Queue_RequestSensorListParamSender.Clear();
                this.Queue_RequestSensorListParamSender = null;
                this.Queue_RequestSensorListArgs.Clear();
                this.Queue_RequestSensorListArgs = null;

                this.AnswerRequestedSensorList_Send = null;
                this.Queue_AnswerRequestSensorListParamSender.Clear();
                this.Queue_AnswerRequestSensorListParamSender = null;
                this.Queue_AnswerRequestSensorListArgs.Clear();
                this.Queue_AnswerRequestSensorListArgs = null;

                this.RequestJobList_Send = null;
                this.Queue_RequestJobListParamSender.Clear();
                this.Queue_RequestJobListParamSender = null;
                this.Queue_RequestJobListArgs.Clear();
                this.Queue_RequestJobListArgs = null;

                this.AnswerRequestedJobList_Send = null;
                this.Queue_AnswerRequestJobListParamSender.Clear();
                this.Queue_AnswerRequestJobListParamSender = null;
                this.Queue_AnswerRequestJobListArgs.Clear();
                this.Queue_AnswerRequestJobListArgs = null;

                this.RequestSensorType_Send = null;
                this.Queue_RequestSensorTypeParamSender.Clear();
                this.Queue_RequestSensorTypeParamSender = null;
                this.Queue_RequestSensorTypeArgs.Clear();
                this.Queue_RequestSensorTypeArgs = null;

                this.AnswerRequestSensorType_Send = null;
                this.Queue_AnswerRequestSensorTypeParamSender.Clear();
                this.Queue_AnswerRequestSensorTypeParamSender = null;
                this.Queue_AnswerRequestSensorTypeArgs.Clear();
                this.Queue_AnswerRequestSensorTypeArgs = null;

                this.RequestSensorExposure_Send = null;
                this.Queue_RequestSensorExposureParamSender.Clear();
                this.Queue_RequestSensorExposureParamSender = null;
                this.Queue_RequestSensorExposureArgs.Clear();
                this.Queue_RequestSensorExposureArgs = null;

                this.GetSensorExposure_Send = null;
                this.Queue_GetSensorExposureParamSender.Clear();
                this.Queue_GetSensorExposureParamSender = null;
                this.Queue_GetSensorExposureArgs.Clear();
                this.Queue_GetSensorExposureArgs = null;

                this.SetSensorExposure_Send = null;
                this.Queue_SetSensorExposureParamSender.Clear();
                this.Queue_SetSensorExposureParamSender = null;
                this.Queue_SetSensorExposureArgs.Clear();
                this.Queue_SetSensorExposureArgs = null;

                this.RequestSensorActiveArea_Send = null;
                this.Queue_RequestSensorActiveAreaParamSender.Clear();
                this.Queue_RequestSensorActiveAreaParamSender = null;
                this.Queue_RequestSensorActiveAreaArgs.Clear();
                this.Queue_RequestSensorActiveAreaArgs = null;

                this.GetSensorActiveArea_Send = null;
                this.Queue_AnswerRequestSensorActiveAreaParamSender.Clear();
                this.Queue_AnswerRequestSensorActiveAreaParamSender = null;
                this.Queue_AnswerRequestSensorActiveAreaArgs.Clear();
                this.Queue_AnswerRequestSensorActiveAreaArgs = null;

                this.RequestSensorDecisionLimits_Send = null;
                this.Queue_RequestSensorDecisionLimitsParamSender.Clear();
                this.Queue_RequestSensorDecisionLimitsParamSender = null;
                this.Queue_RequestSensorDecisionLimitsArgs.Clear();
                this.Queue_RequestSensorDecisionLimitsArgs = null;

                this.AnswerRequestSensorDecisionLimits_Send = null;
                this.Queue_AnswerRequestSensorDecisionLimitsParamSender.Clear();
                this.Queue_AnswerRequestSensorDecisionLimitsParamSender = null;
                this.Queue_AnswerRequestSensorDecisionLimitsArgs.Clear();
                this.Queue_AnswerRequestSensorDecisionLimitsArgs = null;

                this.RequestSensorSerial_Send = null;
                this.Queue_RequestSensorSerialParamSender.Clear();
                this.Queue_RequestSensorSerialParamSender =  null;
                this.Queue_RequestSensorSerialArgs.Clear();
                this.Queue_RequestSensorSerialArgs = null;

                this.AnswerRequestSensorSerial_Send = null;
                this.Queue_AnswerRequestSensorSerialParamSender.Clear();
                this.Queue_AnswerRequestSensorSerialParamSender = null;
                this.Queue_AnswerRequestSensorSerialArgs.Clear();
                this.Queue_AnswerRequestSensorSerialArgs = null;

                this.RequestSensorJobName_Send = null;
                this.Queue_RequestSensorJobNameParamSender.Clear();
                this.Queue_RequestSensorJobNameParamSender = null;
                this.Queue_RequestSensorJobNameArgs.Clear();
                this.Queue_RequestSensorJobNameArgs = null;

                this.AnswerRequestSensorJobName_Send = null;
                this.Queue_AnswerRequestSensorJobNameParamSender.Clear();
                this.Queue_AnswerRequestSensorJobNameParamSender = null;
                this.Queue_AnswerRequestSensorJobNameArgs.Clear();
                this.Queue_AnswerRequestSensorJobNameArgs = null;

                this.RequestSensorState_Send = null;
                this.Queue_RequestSensorStateParamSender.Clear();
                this.Queue_RequestSensorStateParamSender = null;
                this.Queue_RequestSensorStateArgs.Clear();
                this.Queue_RequestSensorStateArgs = null;

                this.AnswerRequestSensorState_Send = null;
                this.Queue_AnswerRequestSensorStateParamSender.Clear();
                this.Queue_AnswerRequestSensorStateParamSender = null;
                this.Queue_AnswerRequestSensorStateArgs.Clear();
                this.Queue_AnswerRequestSensorStateArgs = null;

                this.SendLastValues_Send = null;
                this.Queue_SendLastValuesParamSender.Clear();
                this.Queue_SendLastValuesParamSender = null;
                this.Queue_SendLastValuesArgs.Clear();
                this.Queue_SendLastValuesArgs = null;
                #endregion Events

                #region Thread
                // The lock fields are set to null last, after both threads have been waited on.
                if (this._lockSimpleEvents != null) 
                {
                    this._lockSimpleEvents = null;
                }

                if (this._lockOnData != null)
                {
                    this._lockOnData = null;
                }
                #endregion Thread

                // Reached only when every step above has run without throwing. If a step throws,
                // the flag stays false.
                this.Disposed = true;
            }
        }

        /// <summary>
        /// Runs Dispose(false) when the object is collected without a prior Dispose. After Dispose,
        /// SuppressFinalize stops this from running.
        /// </summary>
        ~MessageHandler()
        {
            // Do not re-create Dispose clean-up code here.
            // Calling Dispose(false) is optimal in terms of
            // readability and maintainability.
            Dispose(false);
        }
        #endregion constructor/destructors

        #region ThreadProc 
        /// <summary>
        /// Runs all simple messages, meaning everything except frame data. Each pass sleeps 5 ms,
        /// takes _lockSimpleEvents, drains every queue in a fixed order and raises the events while
        /// still holding the lock. Any exception, including one thrown by a subscriber, ends the
        /// current pass. The thread logs it and starts a new pass, and the message whose handler
        /// threw is not delivered again.
        /// </summary>
        private void MessageHandlerSimple_ThreadProc()
        {
            // Declared outside both loops so the finally block can see whether the pass that threw
            // still held the lock.
            bool _Locked = false;
            // One reused local per args type. Each drain loop overwrites it before use.
            General_EventArgs _General_EventArgs;
            SensorSerial_EventArgs _SensorSerial_EventArgs;
            SensorParams_EventArgs _SensorParams_EventArgs;
            object _Sender;
            SensorListParams_EventArgs _SensorListParams_EventArgs;
            SensorExposure_EventArgs _SensorExposure_EventArgs;
            DoubleList_EventArgs _DoubleList_EventArgs;
            LastValue_EventArgs _LastValue_EventArgs;

            // The outer loop restarts the inner loop after an exception. It ends only when
            // General_Finished is true.
            while (this.General_Finished == false)
            {
                try
                {
                    while (this.General_Finished == false)
                    {
                        #region slow down
                        // Between passes the lock is free, so posters can take it here. An idle
                        // thread wakes about every 5 ms.
                        Thread.Sleep(5);
                        #endregion slow down

                        #region Events
                        // Waits up to 500 ms. If a poster holds the lock that long, this pass is
                        // skipped and the loop sleeps and tries again, with nothing lost from the
                        // queues.
                        Monitor.TryEnter(this._lockSimpleEvents, 500, ref _Locked);
                        // Every subscriber below runs while this thread holds the lock. Monitor is
                        // reentrant, so a subscriber that posts a simple message on this thread
                        // enqueues it at once. Other threads that post meanwhile wait up to 2000
                        // ms and then drop their message.
                        if (_Locked == true)
                        {
                            #region DeviceMessages
                            // Each while loop empties one kind completely before the next kind
                            // starts. Order is kept within a kind but not across kinds, and an
                            // item posted reentrantly into an earlier queue waits for the next
                            // pass.
                            while (Instance.Queue_CreateConfigVisSender.Count > 0)
                            {
                                _Sender = Instance.Queue_CreateConfigVisSender.Dequeue();
                                _General_EventArgs = Instance.Queue_CreateConfigVisArgs.Dequeue();
                                Instance.OnCreateConfigVis_Send(_Sender, _General_EventArgs);
                            }

                            #endregion DeviceMessages

                            #region SimpleMessages
                            while (Instance.Queue_ChangeSelectedSensorSender.Count > 0)
                            {
                                _Sender = Instance.Queue_ChangeSelectedSensorSender.Dequeue();
                                _SensorSerial_EventArgs = Instance.Queue_ChangeSelectedSensorArgs.Dequeue();

                                // The log entry is written before the event is raised, so it
                                // appears even when the subscriber then throws.
                                if ((int)Constants.MyLogLevel <= (int)Types.LogLevel.Debug)
                                {
                                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "MessageHandlerThread: OnMessage: Change serial; New serial: " + _SensorSerial_EventArgs.Serial.ToString());
                                }

                                Instance.OnChangeSelectedSensor_Send(_Sender, _SensorSerial_EventArgs);
                            }

                            while (Instance.Queue_SelectedSensorIsChangedSender.Count > 0)
                            {
                                _Sender = Instance.Queue_SelectedSensorIsChangedSender.Dequeue();
                                _SensorSerial_EventArgs = Instance.Queue_SelectedSensorIsChangedArgs.Dequeue();

                                if ((int)Constants.MyLogLevel <= (int)Types.LogLevel.Debug)
                                {
                                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "MessageHandlerThread: OnMessage: Serial is changed; serial: " + _SensorSerial_EventArgs.Serial.ToString());
                                }

                                Instance.OnSelectedSensorIsChanged_Send(_Sender, _SensorSerial_EventArgs);
                            }

                            while (Instance.Queue_SensorListIsChangedSender.Count > 0)
                            {
                                _Sender = Instance.Queue_SensorListIsChangedSender.Dequeue();
                                _SensorSerial_EventArgs = Instance.Queue_SensorListIsChangedArgs.Dequeue();

                                if ((int)Constants.MyLogLevel <= (int)Types.LogLevel.Debug)
                                {
                                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "MessageHandlerThread: OnMessage: Sensor list is changed");
                                }

                                Instance.OnSensorListIsChanged_Send(_Sender, _SensorSerial_EventArgs);
                            }

                            // State changes drain before job changes, although the job events are
                            // declared first.
                            while (Instance.Queue_SensorStateIsChangedSender.Count > 0)
                            {
                                _Sender = Instance.Queue_SensorStateIsChangedSender.Dequeue();
                                _SensorParams_EventArgs = Instance.Queue_SensorStateIsChangedArgs.Dequeue();

                                if ((int)Constants.MyLogLevel <= (int)Types.LogLevel.Debug)
                                {
                                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "MessageHandlerThread: OnMessage: New sensor state: " + _SensorParams_EventArgs.StringParam);
                                }
                
                                Instance.OnSensorStateIsChanged_Send(_Sender, _SensorParams_EventArgs);
                            }

                            while (Instance.Queue_ChangeCurrentJobSender.Count > 0)
                            {
                                _Sender = Instance.Queue_ChangeCurrentJobSender.Dequeue();
                                _SensorParams_EventArgs = Instance.Queue_ChangeCurrentJobArgs.Dequeue();

                                if ((int)Constants.MyLogLevel <= (int)Types.LogLevel.Debug)
                                {
                                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "MessageHandlerThread: OnMessage: Change job; new job: " + _SensorParams_EventArgs.StringParam);
                                }

                                Instance.OnChangeCurrentJob_Send(_Sender, _SensorParams_EventArgs);
                            }

                            while (Instance.Queue_CurrentJobIsChangedSender.Count > 0)
                            {
                                _Sender = Instance.Queue_CurrentJobIsChangedSender.Dequeue();
                                _SensorParams_EventArgs = Instance.Queue_CurrentJobIsChangedArgs.Dequeue();

                                if ((int)Constants.MyLogLevel <= (int)Types.LogLevel.Debug)
                                {
                                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "MessageHandlerThread: OnMessage: Job is changed; new job: " + _SensorParams_EventArgs.StringParam);
                                }

                                Instance.OnCurrentJobIsChanged_Send(_Sender, _SensorParams_EventArgs);
                            }

                            // The four start/stop loops run in this fixed order;
                            // OnStartSensor_Send shows what that means when a stop and a start are
                            // queued in the same pass.
                            while (Instance.Queue_StartSensorSender.Count > 0)
                            {
                                _Sender = Instance.Queue_StartSensorSender.Dequeue();
                                _SensorSerial_EventArgs = Instance.Queue_StartSensorArgs.Dequeue();

                                if ((int)Constants.MyLogLevel <= (int)Types.LogLevel.Debug)
                                {
                                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "MessageHandlerThread: OnMessage: Start sensor");
                                }

                                Instance.OnStartSensor_Send(_Sender, _SensorSerial_EventArgs);
                            }

                            while (Instance.Queue_SensorIsStartedSender.Count > 0)
                            {
                                _Sender = Instance.Queue_SensorIsStartedSender.Dequeue();
                                _SensorSerial_EventArgs = Instance.Queue_SensorIsStartedArgs.Dequeue();

                                if ((int)Constants.MyLogLevel <= (int)Types.LogLevel.Debug)
                                {
                                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "MessageHandlerThread: OnMessage: Sensor is started");
                                }

                                Instance.OnSensorIsStarted_Send(_Sender, _SensorSerial_EventArgs);
                            }


                            while (Instance.Queue_StopSensorSender.Count > 0)
                            {
                                _Sender = Instance.Queue_StopSensorSender.Dequeue();
                                _SensorSerial_EventArgs = Instance.Queue_StopSensorArgs.Dequeue();

                                if ((int)Constants.MyLogLevel <= (int)Types.LogLevel.Debug)
                                {
                                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "MessageHandlerThread: OnMessage: Stop sensor");
                                }

                                Instance.OnStopSensor_Send(_Sender, _SensorSerial_EventArgs);
                            }

                            while (Instance.Queue_SensorIsStoppedSender.Count > 0)
                            {
                                _Sender = Instance.Queue_SensorIsStoppedSender.Dequeue();
                                _SensorSerial_EventArgs = Instance.Queue_SensorIsStoppedArgs.Dequeue();

                                if ((int)Constants.MyLogLevel <= (int)Types.LogLevel.Debug)
                                {
                                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "MessageHandlerThread: OnMessage: Sensor is stopped");
                                }

                                Instance.OnSensorIsStopped_Send(_Sender, _SensorSerial_EventArgs);
                            }

                            while (Instance.Queue_StartSnapshotSender.Count > 0)
                            {
                                _Sender = Instance.Queue_StartSnapshotSender.Dequeue();
                                _SensorSerial_EventArgs = Instance.Queue_StartSnapshotArgs.Dequeue();

                                if ((int)Constants.MyLogLevel <= (int)Types.LogLevel.Debug)
                                {
                                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "MessageHandlerThread: OnMessage: Start snapshot");
                                }

                                Instance.OnStartSnapshot_Send(_Sender, _SensorSerial_EventArgs);
                            }

                            while (Instance.Queue_SnapshotIsFinishedSender.Count > 0)
                            {
                                _Sender = Instance.Queue_SnapshotIsFinishedSender.Dequeue();
                                _SensorSerial_EventArgs = Instance.Queue_SnapshotIsFinishedArgs.Dequeue();

                                if ((int)Constants.MyLogLevel <= (int)Types.LogLevel.Debug)
                                {
                                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "MessageHandlerThread: OnMessage: Snapshot is finished");
                                }

                                Instance.OnSnapshotIsFinished_Send(_Sender, _SensorSerial_EventArgs);
                            }

                            while (Instance.Queue_AlignSender.Count > 0)
                            {
                                _Sender = Instance.Queue_AlignSender.Dequeue();
                                _SensorSerial_EventArgs = Instance.Queue_AlignArgs.Dequeue();

                                if ((int)Constants.MyLogLevel <= (int)Types.LogLevel.Debug)
                                {
                                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "MessageHandlerThread: OnMessage: Start alignment");
                                }

                                Instance.OnAlignmentStart_Send(_Sender, _SensorSerial_EventArgs);
                            }

                            while (Instance.Queue_AlignIsFinishedSender.Count > 0)
                            {
                                _Sender = Instance.Queue_AlignIsFinishedSender.Dequeue();
                                _SensorSerial_EventArgs = Instance.Queue_AlignIsFinishedArgs.Dequeue();

                                if ((int)Constants.MyLogLevel <= (int)Types.LogLevel.Debug)
                                {
                                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "MessageHandlerThread: OnMessage: Alignment is finished");
                                }

                                Instance.OnAlignmentIsFinished_Send(_Sender, _SensorSerial_EventArgs);
                            }

                            while (Instance.Queue_ClearAlignmentSender.Count > 0)
                            {
                                _Sender = Instance.Queue_ClearAlignmentSender.Dequeue();
                                _SensorSerial_EventArgs = Instance.Queue_ClearAlignmentArgs.Dequeue();

                                if ((int)Constants.MyLogLevel <= (int)Types.LogLevel.Debug)
                                {
                                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "MessageHandlerThread: OnMessage: Clear alignment");
                                }

                                Instance.OnClearAlignment_Send(_Sender, _SensorSerial_EventArgs);
                            }

                            // From here on, request and answer kinds alternate, and each answer
                            // queue drains right after its request queue.
                            while (Instance.Queue_RequestBoolParamSender.Count > 0)
                            {
                                _Sender = Instance.Queue_RequestBoolParamSender.Dequeue();
                                _SensorParams_EventArgs = Instance.Queue_RequestBoolArgs.Dequeue();

                                if ((int)Constants.MyLogLevel <= (int)Types.LogLevel.Debug)
                                {
                                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "MessageHandlerThread: OnMessage: Request sensor flag: " + _SensorParams_EventArgs.What.ToString());
                                }

                                Instance.OnRequestSensorFlag_Send(_Sender, _SensorParams_EventArgs);
                            }

                            while (Instance.Queue_AnswerRequestBoolParamSender.Count > 0)
                            {
                                _Sender = Instance.Queue_AnswerRequestBoolParamSender.Dequeue();
                                _SensorParams_EventArgs = Instance.Queue_AnswerRequestBoolParamArgs.Dequeue();

                                if ((int)Constants.MyLogLevel <= (int)Types.LogLevel.Debug)
                                {
                                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "MessageHandlerThread: OnMessage: Answer to request sensor flag: " + _SensorParams_EventArgs.What.ToString());
                                }

                                Instance.OnAnswerRequestedSensorFlag_Send(_Sender, _SensorParams_EventArgs);
                            }

                            while (Instance.Queue_RequestSensorListParamSender.Count > 0)
                            {
                                _Sender = Instance.Queue_RequestSensorListParamSender.Dequeue();
                                _SensorListParams_EventArgs = Instance.Queue_RequestSensorListArgs.Dequeue();

                                if ((int)Constants.MyLogLevel <= (int)Types.LogLevel.Debug)
                                {
                                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "MessageHandlerThread: OnMessage: Request sensor list");
                                }

                                Instance.OnRequestSensorList_Send(_Sender, _SensorListParams_EventArgs);
                            }

                            while (Instance.Queue_AnswerRequestSensorListParamSender.Count > 0)
                            {
                                _Sender = Instance.Queue_AnswerRequestSensorListParamSender.Dequeue();
                                _SensorListParams_EventArgs = Instance.Queue_AnswerRequestSensorListArgs.Dequeue();

                                if ((int)Constants.MyLogLevel <= (int)Types.LogLevel.Debug)
                                {
                                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "MessageHandlerThread: OnMessage: Answer to request sensor list");
                                }

                                Instance.OnAnswerRequestedSensorList_Send(_Sender, _SensorListParams_EventArgs);
                            }

                            while (Instance.Queue_RequestJobListParamSender.Count > 0)
                            {
                                _Sender = Instance.Queue_RequestJobListParamSender.Dequeue();
                                _SensorListParams_EventArgs = Instance.Queue_RequestJobListArgs.Dequeue();

                                if ((int)Constants.MyLogLevel <= (int)Types.LogLevel.Debug)
                                {
                                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "MessageHandlerThread: OnMessage: Request job list");
                                }

                                Instance.OnRequestJobList_Send(_Sender, _SensorListParams_EventArgs);
                            }

                            while (Instance.Queue_AnswerRequestJobListParamSender.Count > 0)
                            {
                                _Sender = Instance.Queue_AnswerRequestJobListParamSender.Dequeue();
                                _SensorListParams_EventArgs = Instance.Queue_AnswerRequestJobListArgs.Dequeue();

                                if ((int)Constants.MyLogLevel <= (int)Types.LogLevel.Debug)
                                {
                                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "MessageHandlerThread: OnMessage: Answer to request job list");
                                }

                                Instance.OnAnswerRequestedJobList_Send(_Sender, _SensorListParams_EventArgs);
                            }

                            while (Instance.Queue_RequestSensorTypeParamSender.Count > 0)
                            {
                                _Sender = Instance.Queue_RequestSensorTypeParamSender.Dequeue();
                                _SensorParams_EventArgs = Instance.Queue_RequestSensorTypeArgs.Dequeue();

                                if ((int)Constants.MyLogLevel <= (int)Types.LogLevel.Debug)
                                {
                                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "MessageHandlerThread: OnMessage: Request sensor type");
                                }

                                Instance.OnRequestSensorType_Send(_Sender, _SensorParams_EventArgs);
                            }

                            while (Instance.Queue_AnswerRequestSensorTypeParamSender.Count > 0)
                            {
                                _Sender = Instance.Queue_AnswerRequestSensorTypeParamSender.Dequeue();
                                _SensorParams_EventArgs = Instance.Queue_AnswerRequestSensorTypeArgs.Dequeue();

                                if ((int)Constants.MyLogLevel <= (int)Types.LogLevel.Debug)
                                {
                                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "MessageHandlerThread: OnMessage: Answer to request sensor type");
                                }
                            
                                Instance.OnAnswerRequestSensorType_Send(_Sender, _SensorParams_EventArgs);
                            }

                            while (Instance.Queue_RequestSensorExposureParamSender.Count > 0)
                            {
                                _Sender = Instance.Queue_RequestSensorExposureParamSender.Dequeue();
                                _SensorParams_EventArgs = Instance.Queue_RequestSensorExposureArgs.Dequeue();

                                if ((int)Constants.MyLogLevel <= (int)Types.LogLevel.Debug)
                                {
                                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "MessageHandlerThread: OnMessage: Request sensor exposure");
                                }
                            
                                Instance.OnRequestSensorExposure_Send(_Sender, _SensorParams_EventArgs);
                            }

                            // Get drains before Set, the reverse of their declaration order.
                            while (Instance.Queue_GetSensorExposureParamSender.Count > 0)
                            {
                                _Sender = Instance.Queue_GetSensorExposureParamSender.Dequeue();
                                _SensorExposure_EventArgs = Instance.Queue_GetSensorExposureArgs.Dequeue();

                                if ((int)Constants.MyLogLevel <= (int)Types.LogLevel.Debug)
                                {
                                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "MessageHandlerThread: OnMessage: Answer to request sensor exposure");
                                }

                                Instance.OnGetSensorExposure_Send(_Sender, _SensorExposure_EventArgs);
                            }

                            while (Instance.Queue_SetSensorExposureParamSender.Count > 0)
                            {
                                _Sender = Instance.Queue_SetSensorExposureParamSender.Dequeue();
                                _SensorExposure_EventArgs = Instance.Queue_SetSensorExposureArgs.Dequeue();

                                if ((int)Constants.MyLogLevel <= (int)Types.LogLevel.Debug)
                                {
                                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "MessageHandlerThread: OnMessage: Set sensor exposure");
                                }

                                Instance.OnSetSensorExposure_Send(_Sender, _SensorExposure_EventArgs);
                            }

                            while (Instance.Queue_RequestSensorActiveAreaParamSender.Count > 0)
                            {
                                _Sender = Instance.Queue_RequestSensorActiveAreaParamSender.Dequeue();
                                _SensorParams_EventArgs = Instance.Queue_RequestSensorActiveAreaArgs.Dequeue();

                                if ((int)Constants.MyLogLevel <= (int)Types.LogLevel.Debug)
                                {
                                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "MessageHandlerThread: OnMessage: Request sensor active area");
                                }

                                Instance.OnRequestSensorActiveArea_Send(_Sender, _SensorParams_EventArgs);
                            }

                            // The queue pair named AnswerRequestSensorActiveArea feeds
                            // GetSensorActiveArea_Send.
                            while (Instance.Queue_AnswerRequestSensorActiveAreaParamSender.Count > 0)
                            {
                                _Sender = Instance.Queue_AnswerRequestSensorActiveAreaParamSender.Dequeue();
                                _DoubleList_EventArgs = Instance.Queue_AnswerRequestSensorActiveAreaArgs.Dequeue();

                                if ((int)Constants.MyLogLevel <= (int)Types.LogLevel.Debug)
                                {
                                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "MessageHandlerThread: OnMessage: Answer to request sensor active area");
                                }

                                Instance.OnGetSensorActiveArea_Send(_Sender, _DoubleList_EventArgs);
                            }

                            while (Instance.Queue_RequestSensorDecisionLimitsParamSender.Count > 0)
                            {
                                _Sender = Instance.Queue_RequestSensorDecisionLimitsParamSender.Dequeue();
                                _SensorParams_EventArgs = Instance.Queue_RequestSensorDecisionLimitsArgs.Dequeue();

                                if ((int)Constants.MyLogLevel <= (int)Types.LogLevel.Debug)
                                {
                                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "MessageHandlerThread: OnMessage: Request sensor decision limits to a measurement");
                                }

                                Instance.OnRequestSensorDecisionLimits_Send(_Sender, _SensorParams_EventArgs);
                            }

                            while (Instance.Queue_AnswerRequestSensorDecisionLimitsParamSender.Count > 0)
                            {
                                _Sender = Instance.Queue_AnswerRequestSensorDecisionLimitsParamSender.Dequeue();
                                _SensorParams_EventArgs = Instance.Queue_AnswerRequestSensorDecisionLimitsArgs.Dequeue();

                                if ((int)Constants.MyLogLevel <= (int)Types.LogLevel.Debug)
                                {
                                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "MessageHandlerThread: OnMessage: Answer to request sensor decision limits to a measurement");
                                }

                                Instance.OnAnswerRequestSensorDecisionLimits_Send(_Sender, _SensorParams_EventArgs);
                            }

                            while (Instance.Queue_RequestSensorSerialParamSender.Count > 0)
                            {
                                _Sender = Instance.Queue_RequestSensorSerialParamSender.Dequeue();
                                _SensorParams_EventArgs = Instance.Queue_RequestSensorSerialArgs.Dequeue();

                                if ((int)Constants.MyLogLevel <= (int)Types.LogLevel.Debug)
                                {
                                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "MessageHandlerThread: OnMessage: Request sensor serial");
                                }

                                Instance.OnRequestSensorSerial_Send(_Sender, _SensorParams_EventArgs);
                            }

                            while (Instance.Queue_AnswerRequestSensorSerialParamSender.Count > 0)
                            {
                                _Sender = Instance.Queue_AnswerRequestSensorSerialParamSender.Dequeue();
                                _SensorParams_EventArgs = Instance.Queue_AnswerRequestSensorSerialArgs.Dequeue();

                                if ((int)Constants.MyLogLevel <= (int)Types.LogLevel.Debug)
                                {
                                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "MessageHandlerThread: OnMessage: Answer to request sensor serial");
                                }

                                Instance.OnAnswerRequestSensorSerial_Send(_Sender, _SensorParams_EventArgs);
                            }

                            while (Instance.Queue_RequestSensorJobNameParamSender.Count > 0)
                            {
                                _Sender = Instance.Queue_RequestSensorJobNameParamSender.Dequeue();
                                _SensorParams_EventArgs = Instance.Queue_RequestSensorJobNameArgs.Dequeue();

                                if ((int)Constants.MyLogLevel <= (int)Types.LogLevel.Debug)
                                {
                                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "MessageHandlerThread: OnMessage: Request sensor job name");
                                }

                                Instance.OnRequestSensorJobName_Send(_Sender, _SensorParams_EventArgs);
                            }

                            while (Instance.Queue_AnswerRequestSensorJobNameParamSender.Count > 0)
                            {
                                _Sender = Instance.Queue_AnswerRequestSensorJobNameParamSender.Dequeue();
                                _SensorParams_EventArgs = Instance.Queue_AnswerRequestSensorJobNameArgs.Dequeue();

                                if ((int)Constants.MyLogLevel <= (int)Types.LogLevel.Debug)
                                {
                                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "MessageHandlerThread: OnMessage: Answer to request sensor job name");
                                }

                                Instance.OnAnswerRequestSensorJobName_Send(_Sender, _SensorParams_EventArgs);
                            }

                            while (Instance.Queue_RequestSensorStateParamSender.Count > 0)
                            {
                                _Sender = Instance.Queue_RequestSensorStateParamSender.Dequeue();
                                _SensorParams_EventArgs = Instance.Queue_RequestSensorStateArgs.Dequeue();

                                if ((int)Constants.MyLogLevel <= (int)Types.LogLevel.Debug)
                                {
                                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "MessageHandlerThread: OnMessage: Request sensor state");
                                }

                                Instance.OnRequestSensorState_Send(_Sender, _SensorParams_EventArgs);
                            }

                            while (Instance.Queue_AnswerRequestSensorStateParamSender.Count > 0)
                            {
                                _Sender = Instance.Queue_AnswerRequestSensorStateParamSender.Dequeue();
                                _SensorParams_EventArgs = Instance.Queue_AnswerRequestSensorStateArgs.Dequeue();

                                if ((int)Constants.MyLogLevel <= (int)Types.LogLevel.Debug)
                                {
                                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "MessageHandlerThread: OnMessage: Answer to request sensor state");
                                }

                                Instance.OnAnswerRequestSensorState_Send(_Sender, _SensorParams_EventArgs);
                            }

                            // Coalesces last values. Every entry is dequeued, but the event fires
                            // only when the dequeued entry leaves the queue empty. Example: L1, L2
                            // and L3 queued before a pass, so L1 and L2 are discarded and only
                            // (sender3, L3) is raised. A post that arrives after the pass starts a
                            // new batch for the next pass.
                            while (Instance.Queue_SendLastValuesParamSender.Count > 0)
                            {
                                _Sender = Instance.Queue_SendLastValuesParamSender.Dequeue();
                                _LastValue_EventArgs = Instance.Queue_SendLastValuesArgs.Dequeue();

                                if (Instance.Queue_SendLastValuesParamSender.Count == 0)
                                {
                                    if ((int)Constants.MyLogLevel <= (int)Types.LogLevel.Debug)
                                    {
                                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "MessageHandlerThread: OnMessage: Send last values");
                                    }

                                    Instance.OnSendLastValue_Send(_Sender, _LastValue_EventArgs);
                                }
                            }
 
                            #endregion SimpleMessages
                            // Normal release at the end of a full pass. Clearing _Locked keeps the
                            // finally block from releasing a second time.
                            Monitor.Exit(this._lockSimpleEvents);
                            _Locked = false;
                        }
                        #endregion Events
                    }
                } 
                catch (Exception e)
                {
                    // Logs at Error level, and e.ToString adds the stack trace. Queues that the
                    // failed pass had not reached keep their entries and are drained in the next
                    // pass, after the 5 ms sleep.
                    if ((int)Constants.MyLogLevel <= (int)Types.LogLevel.Error)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "MessageHandlerThread: OnMessage: Exception: " + e.Message + " || " + e.ToString());
                    }
                }
                finally
                {
                    // Releases the lock if an exception struck in the middle of a pass, so that
                    // posters still get the lock while the loop starts over.
                    if (_Locked == true)
                    { Monitor.Exit(this._lockSimpleEvents); _Locked = false; }
                }
            }
        }


        /// <summary>
        /// The same polling pattern as MessageHandlerSimple_ThreadProc, but for frame data only and
        /// with its own lock. Frames and simple messages never wait for each other's handlers.
        /// Frames arrive in posting order; after an exception the loop starts a new pass.
        /// </summary>
        private void OnData_ThreadProc()
        {
            // Same lock bookkeeping as the simple thread, but against _lockOnData.
            bool _Locked = false;
            object _Sender;
            FrameData_EventArgs _FrameData_EventArgs;

            // Ends only when Dispose sets OnData_Finished.
            while (this.OnData_Finished == false)
            {
                try
                {
                    while (this.OnData_Finished == false)
                    {
                        #region slow down
                        // Wakes about every 5 ms while idle. Frames posted during the sleep wait
                        // for this pass.
                        Thread.Sleep(5);
                        #endregion slow down

                        #region Events
                        // A poster holding _lockOnData for more than 500 ms makes this pass skip.
                        // The frames stay queued for the next attempt.
                        Monitor.TryEnter(this._lockOnData, 500, ref _Locked);
                        if (_Locked == true)
                        {
                            // Takes every queued frame in one pass. Each subscriber call must
                            // return before the next frame is raised, and posters are blocked for
                            // the whole time.
                            while (Instance.Queue_OnDataSender.Count > 0)
                            {
                                _Sender = Instance.Queue_OnDataSender.Dequeue();
                                _FrameData_EventArgs = Instance.Queue_OnDataArgs.Dequeue();

                                // Writes a Debug entry with the frame index. OnOnData_Send writes
                                // a second entry for the same frame before raising it.
                                if ((int)Constants.MyLogLevel <= (int)Types.LogLevel.Debug)
                                {
                                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "MessageHandlerThread: OnData: Send FrameIndex: " + _FrameData_EventArgs.Data.GetStamp().FrameIndex.ToString());
                                }
                
                                // A subscriber that throws loses only this frame, which is already
                                // dequeued. Frames behind it stay queued for the next pass.
                                Instance.OnOnData_Send(_Sender, _FrameData_EventArgs);
                            }
                            // Released only once the queue is empty, so a steady stream of frames
                            // keeps posters waiting until the burst is delivered.
                            Monitor.Exit(this._lockOnData);
                            _Locked = false;
                        }
                        #endregion Events
                    }
                } 
                catch (Exception e)
                {
                    // Logged with the full exception text. The frame whose handler threw is not
                    // queued again.
                    if ((int)Constants.MyLogLevel <= (int)Types.LogLevel.Error)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "MessageHandlerThread: OnData: Exception: " + e.Message + " || " + e.ToString());
                    }
                }
                finally 
                {
                    // Releases _lockOnData when the throw came from inside the drain loop. Without
                    // this, every later OnOnData_Receive call would wait its 2000 ms and drop its
                    // frame.
                    if (_Locked == true)
                    { Monitor.Exit(this._lockOnData); _Locked = false; }
                }
            }
        }
        #endregion ThreadProc
    }
}
