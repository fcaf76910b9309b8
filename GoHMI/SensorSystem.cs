/*
 * Keeps one GoSdk sensor system in the static _Instance, built on first use of the class, and
 * mirrors the usable discovered sensors into the parallel lists _serials and _addSensorInfo,
 * guarded by _lockUpdateSerialList. One foreground thread rescans about once a second while no
 * sensor is selected and raises OnSensorListIsChanged when the set of serials changes. Requests
 * from MessageHandler are only queued under _lockMessage; a second foreground thread drains them
 * through Connect or SendSensorList_MessageHandler, which answer back through MessageHandler.
 * Health callbacks are filtered to the selected Sensor.Instance and written to the health log.
 * Dispose unhooks the events first and then stops both threads.
 */
using System;
using Lmi3d.GoSdk;
using System.Threading;
using Lmi3d.Zen;
using Lmi3d.GoSdk.Messages;
using System.Collections.Generic;
using static GoHMI.Types;
using GoHMI.MessageHandler_Data;

namespace GoHMI
{
    /// <summary>
    /// A class that represents a sensor system. It will administrate the sensor objects.
    /// </summary>
    public class SensorSystem : IDisposable
    {
        #region Private stuff
        /// <summary>
        /// Defines the Disposed property, that states if the class is destructed or not.
        /// </summary>
        private bool Disposed;

        /// <summary>
        /// The GoSystem of the Gocator sensor library.
        /// </summary>
        private GoSystem goSystem;

        /// <summary>
        /// Handles the message sending/receiving.
        /// </summary>
        MessageHandler _messageHandler;

        /// <summary>
        /// Manages the health log.
        /// </summary>
        LogToFile _healthLog;
        
        /// <summary>
        /// Manages the general log.
        /// </summary>
        LogToFile _generalLog;

        /// <summary>
        /// Callback method that will be called from SensorSystem, if the selected sensor has changed.
        /// </summary>
        MessageHandler.ChangeSelectedSensor_EventHandler OnSelectedSensorIsChanged;
        
        /// <summary>
        /// Callback method that will be called from SensorSystem, if the sensor list has changed.
        /// </summary>
        MessageHandler.ChangeSelectedSensor_EventHandler OnSensorListIsChanged;
        
        /// <summary>
        /// Callback method that will be called from SensorSystem, if the sensor param list is requested.
        /// </summary>
        MessageHandler.RequestSensorParamList_EventHandler OnAnswerRequestedSensorList;
        
        /// <summary>
        /// List that contains messages that are send from other parts and are waiting to be handled here.
        /// </summary>
        Queue<SensorSystem_MessageInfo> queueBufferedMessages;
        
        /// <summary>
        /// List that contains messages that are send from other parts and are waiting to be handled here.
        /// </summary>
        Queue<SensorListParams_EventArgs> queueRequestSensorListBufferedMessages;
        
        /// <summary>
        /// Object that is uses to lock the receiving of messages.
        /// </summary>
        object _lockMessage;
        
        /// <summary>
        /// Thread where the sending of messages out of the queue is doing.
        /// </summary>
        Thread ProcessMessagesThread;

        /// <summary>
        /// Lock for the write operation, when updating the serial list.
        /// </summary>
        private object _lockUpdateSerialList;
        
        /// <summary>
        /// States if the thread that updates the serial list should keep running.
        /// </summary>
        bool _updateSerialListThread_ShouldRun;
        
        /// <summary>
        /// Thread that updates the serial list.
        /// </summary>
        Thread _updateSerialListThread;

        /// <summary>
        /// List that stores the connected sensor serials.
        /// </summary>
        private List<int> _serials;

        /// <summary>
        /// List that stores the additional sensor serial informations.
        /// </summary>
        private List<string> _addSensorInfo;
        #endregion
        
        #region SensorSystem Thread stuff
        /// <summary>
        /// Used to indicate termination of the thread.
        /// </summary>
        bool Finished;
        #endregion

        #region Public stuff
        /// <summary>
        /// Gives access to the serial list, can only be used for read access!
        /// </summary>
        public List<int> Serials
        {
            // Returns the field itself, not a copy: it is the same list that
            // ThreadFunc_UpdateSerials clears and refills while holding _lockUpdateSerialList.
            // GetSerialList is the path that copies it under that lock.
            get { return _serials; }
        }

        /// <summary>
        /// Gives access to the count of sensors in the list.
        /// </summary>
        public int SensorCount
        {
            // Counts the cached list from the last rescan, not goSystem.SensorCount, so only
            // serials that passed the Main-role and compatibility checks are counted.
            get { return _serials.Count; }
        }

        /// <summary>
        /// Gives access trough the serial with additional informations of all sensors in the list.
        /// </summary>
        public List<string> AddSensorInfo
        {
            // Parallel to Serials: entry i describes serial i as "major.minor.release.build |
            // model", built in ThreadFunc_UpdateSerials.
            get { return _addSensorInfo; }
        }

        /// <summary>
        /// Gives access to the SensorSystem instance.
        /// </summary>
        public static SensorSystem Instance
        {
            // Backed by the static _Instance, which the field initializer at the end of the class
            // creates; OnSystemHealth reaches the logs through it.
            get { return _Instance; }
            // Replacing the instance does not stop the threads or unhook the events of the
            // previous object; only its Dispose does that.
            set { _Instance = value; }
        }

        /// <summary>
        /// Gives access to the sensor instance.
        /// </summary>
        public Sensor SensorInstance
        {
            // Holds no state of its own; it forwards to the Sensor singleton, whose Serial is 0 or
            // less while no sensor is selected.
            get { return Sensor.Instance; }
        }
        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        public SensorSystem()
        {
            // The handler and loggers are fetched before the try block, so they are set even when
            // the SDK setup below throws and Dispose can still use them.
            _messageHandler = MessageHandler.Instance;
            _healthLog = Loggers.Instance.HealthLogInstance;
            _generalLog = Loggers.Instance.GeneralLogInstance;
            _updateSerialListThread_ShouldRun = true;

            // Logging is gated by comparing the configured level with the message level, so this
            // entry is written only when the configured level is Debug or lower; the same pattern
            // guards every log call in the class.
            if (Constants.MyLogLevel <= LogLevel.Debug) // Debug
            {
                _generalLog.AddMessageToLogView(LogLevel.Debug, DateTime.Now, "SensorSystem: Constructor: Start");
            }

            // An exception anywhere in this block skips the remaining steps, sets goSystem to null
            // and is only logged, so the constructor still returns an object; any thread already
            // started keeps running.
            try
            {
                // Construct the API, before using it.
                KApiLib.Construct();
                // GoSdkLib is constructed after KApiLib, and both are constructed before the first
                // GoSdk object is created on the next line.
                GoSdkLib.Construct();

                // This GoSystem is the object that ThreadFunc_UpdateSerials refreshes and
                // enumerates; nothing else in the class writes to it.
                goSystem = new GoSystem();
                
                // Set callback handler for health messages.
                goSystem.SetHealthHandler(OnSystemHealth);

                // The queues and their lock must exist before ProcessMessagesThread starts,
                // because that thread locks _lockMessage and reads the queues at once.
                queueBufferedMessages = new Queue<SensorSystem_MessageInfo>();
                queueRequestSensorListBufferedMessages = new Queue<SensorListParams_EventArgs>();
                _lockMessage = new object();

                // IsBackground is false, so this thread keeps the process alive until Finished is
                // set in Dispose.
                ProcessMessagesThread = new Thread(ProcessMessages_ThreadProc);
                ProcessMessagesThread.Priority = ThreadPriority.Lowest;
                ProcessMessagesThread.IsBackground = false;
                ProcessMessagesThread.Start();


                // The lists and their lock are created before the update thread starts, which
                // reads them at once; Connect and the list answers use them only after the
                // handlers subscribed below enqueue work.
                _lockUpdateSerialList = new object();
                _serials = new List<int>();
                _addSensorInfo = new List<string>();
                _updateSerialListThread_ShouldRun = true;

                // This is also a foreground thread; it stops only when
                // _updateSerialListThread_ShouldRun becomes false or it is aborted in Dispose.
                _updateSerialListThread = new Thread(ThreadFunc_UpdateSerials);
                _updateSerialListThread.Priority = ThreadPriority.Lowest;
                _updateSerialListThread.IsBackground = false;
                _updateSerialListThread.Start();


                // Outgoing notifications: raising these events calls straight into MessageHandler
                // on the thread that raises them, which is the update thread or the message
                // thread.
                OnSelectedSensorIsChanged += _messageHandler.OnSelectedSensorIsChanged_Receive;
                OnSensorListIsChanged += _messageHandler.OnSensorListIsChanged_Receive;
                OnAnswerRequestedSensorList += _messageHandler.OnAnswerRequestedSensorList_Receive;

                // Incoming requests: MessageHandler calls these handlers on its own thread, and
                // they only enqueue, so that thread never waits for a sensor connect.
                _messageHandler.ChangeSelectedSensor_Send += OnChangeSelectedSensor;
                _messageHandler.RequestSensorList_Send += OnRequestSensorList;
            }
            catch (Exception ex)
            {
                // Any failure above leaves goSystem null, so GetSensorSerial and the refresh in
                // ThreadFunc_UpdateSerials throw if they run later; the refresh thread catches
                // that and retries each round.
                goSystem = null;
                if (Constants.MyLogLevel <= LogLevel.Error) // Error
                {
                    _generalLog.AddMessageToLogView(LogLevel.Error, DateTime.Now, "SensorSystem: Constructor: Exception: " + ex.Message + " || " + ex.ToString());
                }
            }
            finally
            {
                if (Constants.MyLogLevel <= LogLevel.Debug) // Debug
                {
                    _generalLog.AddMessageToLogView(LogLevel.Debug, DateTime.Now, "SensorSystem: Constructor: End");
                }
            }
        }

        /// <summary>
        /// Destructor implementation.
        /// </summary>
        public void Dispose()
        {
            // The finalizer is suppressed because the explicit call has already done all the
            // shutdown work.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Destructor implementation.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Guards repeated calls; Disposed is set only at the very end, so a call that throws
            // partway leaves it false.
            if (Disposed)
            {
                return;
            }

            if (Constants.MyLogLevel <= LogLevel.Debug) // Debug
            {
                _generalLog.AddMessageToLogView(LogLevel.Debug, DateTime.Now, "SensorSystem: Destructor: Start");
            }

            // Events are unhooked before the threads stop, so no new request can be queued and no
            // notification can reach MessageHandler during shutdown.
            OnSelectedSensorIsChanged -= _messageHandler.OnSelectedSensorIsChanged_Receive;
            OnSensorListIsChanged -= _messageHandler.OnSensorListIsChanged_Receive;
            OnAnswerRequestedSensorList -= _messageHandler.OnAnswerRequestedSensorList_Receive;

            _messageHandler.ChangeSelectedSensor_Send -= OnChangeSelectedSensor;
            _messageHandler.RequestSensorList_Send -= OnRequestSensorList;

            #region thread stuff for sending messages
            // Runs only for a thread that was started and has not ended. It sets Finished, waits
            // up to one second for the loop to see it, and aborts the thread if it is still alive,
            // then waits one more second.
            if ((ProcessMessagesThread != null) && ((ProcessMessagesThread.ThreadState & (System.Threading.ThreadState.Unstarted | System.Threading.ThreadState.Stopped)) == 0))
            {
                Finished = true;
                ProcessMessagesThread.Join(1000);
                if ((ProcessMessagesThread.ThreadState & (System.Threading.ThreadState.Unstarted | System.Threading.ThreadState.Stopped)) == 0)
                {
                    ProcessMessagesThread.Abort();
                    ProcessMessagesThread.Join(1000);
                }
            }
            ProcessMessagesThread = null;

            // Requests still queued at shutdown are discarded, not processed.
            while (Instance.queueBufferedMessages.Count > 0)
            {
                queueBufferedMessages.Dequeue();
            }
            queueBufferedMessages = null;

            while (Instance.queueRequestSensorListBufferedMessages.Count > 0)
            {
                queueRequestSensorListBufferedMessages.Dequeue();
            }
            queueRequestSensorListBufferedMessages = null;
            
            // Dropping the lock object after the queues means no handler could lock it again,
            // which is why the events were unhooked first.
            _lockMessage = null;
            #endregion

            #region thread stuff for update of the sensor list
            // Taking the serial-list lock for up to three seconds makes sure the stop flag is set
            // while the thread is between passes. If the lock is busy that long, the thread is
            // aborted instead. Either way Dispose then waits up to two seconds.
            if ((_updateSerialListThread != null) && ((_updateSerialListThread.ThreadState & (System.Threading.ThreadState.Unstarted | System.Threading.ThreadState.Stopped)) == 0))
            {
                bool gotLockUpdateSerialList = false;
                // The thread checks the flag every 100 ms while sleeping, so after a normal stop
                // it usually ends within about that time.
                Monitor.TryEnter(_lockUpdateSerialList, 3000, ref gotLockUpdateSerialList);
                if (gotLockUpdateSerialList)
                {
                    _updateSerialListThread_ShouldRun = false;
                    Monitor.Exit(_lockUpdateSerialList);
                }
                else
                {
                    _updateSerialListThread.Abort();
                }
                _updateSerialListThread.Join(2000);
            }
            _updateSerialListThread = null;
            _lockUpdateSerialList = null;

            // The lists are cleared in place before the fields are nulled, so a caller still
            // holding the list from the Serials property sees it empty.
            if (_serials != null)
            {
                _serials.Clear();
            }
            _serials = null;

            if (_addSensorInfo != null)
            {
                _addSensorInfo.Clear();
            }
            _addSensorInfo = null;
            #endregion

            // Only the reference is dropped here; the GoSystem object is not disposed in this
            // method.
            goSystem = null;


            // Set only after every step has run, so a repeated call returns at once only after a
            // full shutdown.
            Disposed = true;
            if (Constants.MyLogLevel <= LogLevel.Debug) // Debug
            {
                _generalLog.AddMessageToLogView(LogLevel.Debug, DateTime.Now, "SensorSystem: Destructor: End");
            }
        }

        /// <summary>
        /// Destructor.
        /// </summary>
        ~SensorSystem()
        {
            // Dispose(bool) takes the same steps whatever its argument is, so finalization also
            // unhooks the events and joins or aborts both threads.
            Dispose(false);
        }
        #region Private functions.
        /// <summary>
        /// Is getting the sensor serial of the specified index.
        /// </summary>
        /// <param name="Index">An index number from the sensor list.</param>
        /// <returns>Returns the sensor serial at the specified index.</returns>
        private int GetSensorSerial(int Index)
        {
            // Checks the index against the live GoSystem, not the cached list. For example, with
            // two discovered sensors, index 2 or -1 returns -1, and index 1 returns the Id of the
            // second sensor.
            if ((Index < 0) || (Index >= goSystem.SensorCount))
            {
                return -1;
            }
            // The SDK Id is converted to int; the rest of the class uses int serials and treats 0
            // or less as meaning no sensor.
            return (int)goSystem.GetSensor(Index).Id;
        }

        /// <summary>
        /// Gets the list of all available sensors.
        /// </summary>
        /// <param name="Serials">A list of integers. List of Serials that are currently available.</param>
        /// <param name="AddInfo">A list of string. The Firmware numbers and the model names of the sensors.</param>
        /// <returns>Returns true, if success.</returns>
        public bool GetSerialList(ref List<int> Serials, ref List<string> AddInfo)
        {
            // Gives the caller a snapshot of the cached lists so that later rescans do not change
            // it.
            if (Constants.MyLogLevel <= LogLevel.Debug) // Debug
            {
                _generalLog.AddMessageToLogView(LogLevel.Debug, DateTime.Now, "SensorSystem: GetSensorList: Start");
            }

            bool functionReturnValue = true;
            bool gotLockUpdateSerialList = false;

            try
            {
                // A null argument gets a new list; an existing list is emptied and reused, so the
                // caller's reference stays valid.
                if (Serials == null)
                {
                    Serials = new List<int>();
                }
                else
                {
                    Serials.Clear();
                }

                if (AddInfo == null)
                {
                    AddInfo = new List<string>();
                }
                else
                {
                    AddInfo.Clear();
                }

                // Waits up to three seconds for the update thread to finish a rescan. On a timeout
                // the method returns false and both lists stay empty.
                Monitor.TryEnter(_lockUpdateSerialList, 3000, ref gotLockUpdateSerialList);
                if (gotLockUpdateSerialList)
                {
                    // Copies index by index so that Serials[i] and AddInfo[i] keep describing the
                    // same sensor.
                    for (int sensorIndex = 0; sensorIndex < _serials.Count; sensorIndex++)
                    {
                        Serials.Add(_serials[sensorIndex]);
                        AddInfo.Add(_addSensorInfo[sensorIndex]);
                    }
                }
                else
                {
                    functionReturnValue = false;
                    if (Constants.MyLogLevel <= LogLevel.Error) // Error
                    {
                        _generalLog.AddMessageToLogView(LogLevel.Error, DateTime.Now, "SensorSystem: GetSensorList: Timeout on waiting on lock");
                    }
                }
            }
            catch(KException ex)
            {
                // After an exception both ref arguments are set to null. The caller therefore gets
                // null lists on an exception, but empty lists after a lock timeout.
                functionReturnValue = false;

                if (Serials != null)
                {
                    Serials.Clear();
                }
                Serials = null;
                if (AddInfo != null)
                {
                    AddInfo.Clear();
                }
                AddInfo = null;

                if (Constants.MyLogLevel <= LogLevel.Error) // Error
                {
                    _generalLog.AddMessageToLogView(LogLevel.Error, DateTime.Now, "SensorSystem: GetSensorList: KException: " + ex.Message + " || " + ex.ToString());
                }
            }
            catch (Exception ex)
            {
                functionReturnValue = false;

                if (Serials != null)
                {
                    Serials.Clear();
                }
                Serials = null;
                if (AddInfo != null)
                {
                    AddInfo.Clear();
                }
                AddInfo = null;

                if (Constants.MyLogLevel <= LogLevel.Error) // Error
                {
                    _generalLog.AddMessageToLogView(LogLevel.Error, DateTime.Now, "SensorSystem: GetSensorList: Exception: " + ex.Message + " || " + ex.ToString());
                }
            }
            finally
            {
                // The lock is released only if TryEnter really took it, so a timeout never causes
                // an unmatched Monitor.Exit.
                if (gotLockUpdateSerialList)
                {
                    Monitor.Exit(_lockUpdateSerialList);
                }
            }

            if (Constants.MyLogLevel <= LogLevel.Debug) // Debug
            {
                _generalLog.AddMessageToLogView(LogLevel.Debug, DateTime.Now, "SensorSystem: GetSensorList: End; Success: " + functionReturnValue.ToString());
            }
            return functionReturnValue;
        }

        /// <summary>
        /// Connects to a sensor device.
        /// </summary>
        /// <param name="Serial">The serial of the sensor to connect.</param>
        /// <returns>Returns True, if success.</returns>
        public bool Connect(int Serial)
        {
            // The serial-list lock is held for the whole connect, so no rescan can run while the
            // selected sensor changes.
            if (Constants.MyLogLevel <= LogLevel.Message) // Info
            {
                _generalLog.AddMessageToLogView(LogLevel.Message, DateTime.Now, "SensorSystem: Connect: New serial: " + Serial.ToString());
            }

            bool gotLockUpdateSerialList = false;
            bool functionReturnValue = true;

            try
            {
                // If the lock is not free within three seconds, nothing is changed and false is
                // returned.
                Monitor.TryEnter(_lockUpdateSerialList, 3000, ref gotLockUpdateSerialList);
                if (gotLockUpdateSerialList)
                {
                    // Negative serials are treated as 0, the request to only disconnect. For
                    // example, Connect(-5) disconnects the current sensor and returns true.
                    if (Serial < 0)
                    {
                        Serial = 0;
                    }

                    // Asking for the serial that is already selected returns true without
                    // reconnecting and without raising a notification.
                    if (Serial == Sensor.Instance.Serial)
                    {
                        // nothing to do, the sensor is already selected
                        if (Constants.MyLogLevel <= LogLevel.Warning) // Warning
                        {
                            _generalLog.AddMessageToLogView(LogLevel.Warning, DateTime.Now, "SensorSystem: Connect: Serial is the same!");
                        }

                        // The lock is released here and the flag cleared before returning, so the
                        // finally block does not release it a second time.
                        if (gotLockUpdateSerialList)
                        {
                            Monitor.Exit(_lockUpdateSerialList);
                        }
                        gotLockUpdateSerialList = false;

                        return true;
                    }

                    // The current sensor is disconnected before any new connect; the argument is
                    // true exactly when a new sensor will be connected next.
                    Sensor.Instance.Disconnect(Serial > 0);

                    // For serial 0 the work ends after the disconnect, and no notification is
                    // raised.
                    if (Serial < 1)
                    {
                        // destroy only the Sensor

                        if (gotLockUpdateSerialList)
                        {
                            Monitor.Exit(_lockUpdateSerialList);
                        }
                        gotLockUpdateSerialList = false;

                        return true;
                    }

                    // The boolean result from Sensor.Instance.Connect becomes this method's
                    // result, but it does not stop the notification below.
                    functionReturnValue = Sensor.Instance.Connect(Serial);
                    if (Constants.MyLogLevel <= LogLevel.Debug) // Debug
                    {
                        _generalLog.AddMessageToLogView(LogLevel.Debug, DateTime.Now, "SensorSystem: Connect: Connect success: " + functionReturnValue.ToString());
                    }


                    // Inform the gui part
                    if (Constants.MyLogLevel <= LogLevel.Debug) // Debug
                    {
                        _generalLog.AddMessageToLogView(LogLevel.Debug, DateTime.Now, "SensorSystem: Send Sensor initialized Notify: Serial: " + Serial.ToString());
                    }
                    // Raised even when the connect failed. Listeners receive the requested serial,
                    // not the result, so they must check the sensor state themselves.
                    OnSelectedSensorIsChanged(this, new SensorSerial_EventArgs(Serial));
                }
                else // not got the semaphore in time
                {
                    functionReturnValue = false;
                    if (Constants.MyLogLevel <= LogLevel.Error) // Error
                    {
                        _generalLog.AddMessageToLogView(LogLevel.Error, DateTime.Now, "SensorSystem: Connect: time out on waiting on lock");
                    }
                }
            }
            catch (KException ex)
            {
                // An exception from Disconnect or Connect only sets the result to false; no
                // notification is sent in that case.
                functionReturnValue = false;
                if (Constants.MyLogLevel <= LogLevel.Error) // Error
                {
                    _generalLog.AddMessageToLogView(LogLevel.Error, DateTime.Now, "SensorSystem: Connect: KException: " + ex.Message + " || " + ex.ToString());
                }
            }
            catch (Exception ex)
            {
                functionReturnValue = false;
                if (Constants.MyLogLevel <= LogLevel.Error) // Error
                {
                    _generalLog.AddMessageToLogView(LogLevel.Error, DateTime.Now, "SensorSystem: Connect: Exception: " + ex.Message + " || " + ex.ToString());
                }
            }
            finally
            {
                if (gotLockUpdateSerialList)
                {
                    Monitor.Exit(_lockUpdateSerialList);
                }
            }

            return functionReturnValue;
        }

        /// <summary>
        /// For the message handler.
        /// Sends the sensor list to the subscribers. If the requested sensor serial is not 0, the selected sensor serial will also being sent.
        /// </summary>
        private void SendSensorList_MessageHandler()
        {
            if (Constants.MyLogLevel <= LogLevel.Debug) // Debug
            {
                _generalLog.AddMessageToLogView(LogLevel.Debug, DateTime.Now, "SensorSystem: SendSensorList_MessageHandler: Start");
            }

            // Stays 0 if the lock is never taken, so a failed answer reports no selected sensor.
            int SelectedSensorSerial = 0;
            bool functionReturnValue = true;
            List<int> Serials = null;
            List<string> AddInfo = null;

            bool gotLockUpdateSerialList = false;

            try
            {
                // Holding the serial-list lock keeps the selected serial and the copied list
                // consistent with each other.
                Monitor.TryEnter(_lockUpdateSerialList, 3000, ref gotLockUpdateSerialList);
                if (gotLockUpdateSerialList)
                {
                    SelectedSensorSerial = SensorInstance.Serial;

                    // New lists are built for each answer, so listeners get their own copies that
                    // later rescans do not change.
                    Serials = new List<int>();
                    AddInfo = new List<string>();

                    for (int sensorIndex = 0; sensorIndex < _serials.Count; sensorIndex++)
                    {
                        Serials.Add(_serials[sensorIndex]);
                        AddInfo.Add(_addSensorInfo[sensorIndex]);
                    }

                    if (OnAnswerRequestedSensorList != null)
                    {
                        // Always answers with SensorList. The Serial and What of the request are
                        // dropped when it is dequeued.
                        OnAnswerRequestedSensorList(this, new SensorListParams_EventArgs(SensorParamListRequestMessage_What.SensorList, SelectedSensorSerial, Serials, AddInfo));
                    }
                }
                else
                {
                    // Reaching the lock timeout sends the fallback answer below, so a request
                    // never goes without a reply.
                    functionReturnValue = false;
                    if (Constants.MyLogLevel <= LogLevel.Error) // Error
                    {
                        _generalLog.AddMessageToLogView(LogLevel.Error, DateTime.Now, "SensorSystem: SendSensorList_MessageHandler: Timeout on waiting on lock");
                    }
                }
            }
            catch (KException ex)
            {
                functionReturnValue = false;
                if (Constants.MyLogLevel <= LogLevel.Error) // Error
                {
                    _generalLog.AddMessageToLogView(LogLevel.Error, DateTime.Now, "SensorSystem: SendSensorList_MessageHandler: KException: " + ex.Message + " || " + ex.ToString());
                }
            }
            catch (Exception ex)
            {
                functionReturnValue = false;
                if (Constants.MyLogLevel <= LogLevel.Error) // Error
                {
                    _generalLog.AddMessageToLogView(LogLevel.Error, DateTime.Now, "SensorSystem: RequestSensorList: Exception: " + ex.Message + " || " + ex.ToString());
                }
            }
            finally
            {
                if (gotLockUpdateSerialList)
                {
                    Monitor.Exit(_lockUpdateSerialList);
                }
            }

            // if not success, send event with default values to the listeners
            if (functionReturnValue == false)
            {
                // A failure means a lock timeout or an exception; listeners then get null lists
                // and the serial read so far.
                if (Serials != null)
                {
                    Serials.Clear();
                }
                Serials = null;

                if (AddInfo != null)
                {
                    AddInfo.Clear();
                }
                AddInfo = null;

                // An exception thrown by a listener during the first answer also lands in the
                // failure path, so the listeners are called a second time with null lists.
                if (OnAnswerRequestedSensorList != null)
                {
                    OnAnswerRequestedSensorList(this, new SensorListParams_EventArgs(SensorParamListRequestMessage_What.SensorList, SelectedSensorSerial, Serials, AddInfo));
                }
            }

            if (Constants.MyLogLevel <= LogLevel.Debug) // Debug
            {
                _generalLog.AddMessageToLogView(LogLevel.Debug, DateTime.Now, "Sensor: SendSensorList_MessageHandler: End; Success: " + functionReturnValue.ToString());
            }
        }
        
        /// <summary>
        /// Handles the health messages of the sensors.
        /// </summary>
        /// <param name="Data">GoDataSet containing the result data.</param>
        private static void OnSystemHealth(KObject Data)
        {
            // Registered as the GoSdk health handler, which takes a static method; it reaches the
            // instance state through _Instance.
            try
            {
                // Messages that arrive before both singletons exist, or after _Instance is
                // cleared, are ignored.
                if ((Instance == null) || (Sensor.Instance == null))
                {
                    return;
                }

                GoDataSet dataSet = (GoDataSet)Data;
                // A null Data is cast to null and ignored here.
                if (dataSet == null)
                {
                    return;
                }

                // Only health data from the sensor that is currently selected is logged; messages
                // from other discovered sensors are dropped.
                if (Sensor.Instance.Serial != (int)dataSet.SenderId)
                {
                    return;
                }

                if (Constants.MyLogLevel <= LogLevel.Debug) // Debug
                {
                    _Instance._healthLog.AddMessageToLogView(LogLevel.Debug, DateTime.Now, dataSet.SenderId.ToString() + " Health message start");
                }

                // A data set can hold several health messages, and each message can hold several
                // indicators; all of them are visited.
                for (uint messageIndex = 0; messageIndex < dataSet.Count; ++messageIndex)
                {
                    GoHealthMsg healthMsg = (GoHealthMsg)dataSet.Get(messageIndex);

                    for (uint indicatorIndex = 0; indicatorIndex < healthMsg.Count; indicatorIndex++)
                    {
                        GoIndicator indicator = healthMsg.Get(indicatorIndex);

                        // Each indicator id leads to one of three outcomes: logged at Message
                        // level, logged at Debug level, or ignored. Ids that match no branch are
                        // also ignored. Logged lines have the form "<sender id> <indicator id>:
                        // <value>".
                        if (indicator.id == 1003) // CPU-Auslastung in %
                        {
                            if (Constants.MyLogLevel <= LogLevel.Message) // Info
                            {
                                _Instance._healthLog.AddMessageToLogView(LogLevel.Message, DateTime.Now, dataSet.SenderId.ToString() + " " + indicator.id.ToString() + ": " + indicator.value.ToString());
                            }
                        }
                        else if ((indicator.id == 20024) || // Anzahl der Profile, die zum Controller gesendet wurden
                                (indicator.id == 21006) || // Frame-Rate für Profilrauschen in Hz
                                (indicator.id == 21007) // Profil-Rate für Profilrauschen in Hz
                            )
                        {
                            // do nothing
                        }
                        else if (indicator.id == 21001) // Auslastung des Inkrementaltacks in Prozent
                        {
                            // This id is one of four logged at Debug level only; the others are
                            // 21002, 2017 and 20000.
                            if (Constants.MyLogLevel <= LogLevel.Debug) // Debug
                            {
                                _Instance._healthLog.AddMessageToLogView(LogLevel.Debug, DateTime.Now, dataSet.SenderId.ToString() + " " + indicator.id.ToString() + ": " + indicator.value.ToString());
                            }
                        }
                        else if(indicator.id == 21000) // Inkrementaltack in Hz
                        {
                            // Message-level entries are written whenever the configured level is
                            // Message or lower, so they also appear in Debug configurations.
                            if (Constants.MyLogLevel <= LogLevel.Message) // Info
                            {
                                _Instance._healthLog.AddMessageToLogView(LogLevel.Message, DateTime.Now, dataSet.SenderId.ToString() + " " + indicator.id.ToString() + ": " + indicator.value.ToString());
                            }
                        }
                        else if (indicator.id == 21010) // Laser Leistung in Milliwatt
                        {
                            if (Constants.MyLogLevel <= LogLevel.Message) // Info
                            {
                                _Instance._healthLog.AddMessageToLogView(LogLevel.Message, DateTime.Now, dataSet.SenderId.ToString() + " " + indicator.id.ToString() + ": " + indicator.value.ToString());
                            }
                        }
                        else if (indicator.id == 21011) // Laser Leistung in Prozent
                        {
                            if (Constants.MyLogLevel <= LogLevel.Message) // Info
                            {
                                _Instance._healthLog.AddMessageToLogView(LogLevel.Message, DateTime.Now, dataSet.SenderId.ToString() + " " + indicator.id.ToString() + ": " + indicator.value.ToString());
                            }
                        }
                        else if (indicator.id == 21014) // aktuelle Temperatur innerhalb vom Sensor
                        {
                            if (Constants.MyLogLevel <= LogLevel.Message) // Info
                            {
                                _Instance._healthLog.AddMessageToLogView(LogLevel.Message, DateTime.Now, dataSet.SenderId.ToString() + " " + indicator.id.ToString() + ": " + indicator.value.ToString());
                            }
                        }
                        else if (indicator.id == 21015) // minimal gemessene Temperatur innerhalb vom Sensor
                        {
                            if (Constants.MyLogLevel <= LogLevel.Message) // Info
                            {
                                _Instance._healthLog.AddMessageToLogView(LogLevel.Message, DateTime.Now, dataSet.SenderId.ToString() + " " + indicator.id.ToString() + ": " + indicator.value.ToString());
                            }
                        }
                        else if (indicator.id == 21016) // maximal gemessene Temperatur innerhalb vom Sensor
                        {
                            if (Constants.MyLogLevel <= LogLevel.Message) // Info
                            {
                                _Instance._healthLog.AddMessageToLogView(LogLevel.Message, DateTime.Now, dataSet.SenderId.ToString() + " " + indicator.id.ToString() + ": " + indicator.value.ToString());
                            }
                        }
                        else if (indicator.id == 21005) // Anztahl der nicht gesendeten Profile wegen zu hoher Geschöwindigkeit
                        {
                            if (Constants.MyLogLevel <= LogLevel.Message) // Info
                            {
                                _Instance._healthLog.AddMessageToLogView(LogLevel.Message, DateTime.Now, dataSet.SenderId.ToString() + " " + indicator.id.ToString() + ": " + indicator.value.ToString());
                            }
                        }
                        else if (indicator.id == 21100) // Fused-Rate in Hz
                        {
                            // nothing
                        }
                        else if (indicator.id == 21101) // Rate of Late Deliveries for Fusing in Hz
                        {
                            if (Constants.MyLogLevel <= LogLevel.Message) // Info
                            {
                                _Instance._healthLog.AddMessageToLogView(LogLevel.Message, DateTime.Now, dataSet.SenderId.ToString() + " " + indicator.id.ToString() + ": " + indicator.value.ToString());
                            }
                        }
                        else if (indicator.id == 21200) // Intensity Profile Output Rate in Hz
                        {
                            if (Constants.MyLogLevel <= LogLevel.Message) // Info
                            {
                                _Instance._healthLog.AddMessageToLogView(LogLevel.Message, DateTime.Now, dataSet.SenderId.ToString() + " " + indicator.id.ToString() + ": " + indicator.value.ToString());
                            }
                        }
                        else if (indicator.id == 21201) // Intensity Sub Profile Output Rate in Hz
                        {
                            // nothing
                        }
                        else if (indicator.id == 22000) // Rate of Late Deliveries in Hz
                        {
                            if (Constants.MyLogLevel <= LogLevel.Message) // Info
                            {
                                _Instance._healthLog.AddMessageToLogView(LogLevel.Message, DateTime.Now, dataSet.SenderId.ToString() + " " + indicator.id.ToString() + ": " + indicator.value.ToString());
                            }
                        }
                        else if ((indicator.id == 30000) || // Häufigkeit von nicht berechneten Messwerten durch Sensor-Nutzer in Hz
                                (indicator.id == 30001) || // Häufigkeit, bei denen ein Messwert außerhalb des Mess-Bereichs lag in Hz
                                (indicator.id == 30002) || // Häufigkeit, bei denen ein Messwert den sättigenden Wert erreicht hat in Hz
                                (indicator.id == 30003) || // Verweigerte Aufnahmen aufgrund zu geringer Verarbeitungs-Kapazität in Hz
                                (indicator.id == 30004) || // Anzahl die Anzahl der redundanten Messungen in Hz
                                (indicator.id == 30005) || // Anzahl der Puffer-Überläufe im Messwert-Speicher in Hz
                                (indicator.id == 30006) // der Messwert-Speicher ist voll in Hz
                            )
                        {
                            // do nothing
                        }
                        else if (indicator.id == 30007) // Anzahl der für den Verfahren/Tool dar vorhandenen ungelesenen Daten (Anzahl redundater Messwerte) in Hz
                        {
                            if (Constants.MyLogLevel <= LogLevel.Message) // Info
                            {
                                // For this id and 30008 the line also carries indicator.instance,
                                // because the same id can occur once per measurement.
                                _Instance._healthLog.AddMessageToLogView(LogLevel.Message, DateTime.Now, dataSet.SenderId.ToString() + " " + indicator.id.ToString() + ": " + indicator.value.ToString() + "      Meas-ID: " + indicator.instance.ToString());
                            }
                        }
                        else if (indicator.id == 30008) // Anzahl der vorhaldenen Datenpunkten für den Verfahren/Tool in Hz
                        {
                            if (Constants.MyLogLevel <= LogLevel.Message) // Info
                            {
                                _Instance._healthLog.AddMessageToLogView(LogLevel.Message, DateTime.Now, dataSet.SenderId.ToString() + " " + indicator.id.ToString() + ": " + indicator.value.ToString() + "      Meas-ID: " + indicator.instance.ToString());
                            }
                        }
                        else if (indicator.id == 20023) // Anzahl der Start-Pulse ohne erforderlichen Tasks in Hz
                        {
                            // do nothing
                        }
                        else if (indicator.id == 20005) // Totale Anzahl der Sensoren in O2O Topologie
                        {
                            // do nothing
                        }
                        else if (indicator.id == 21002) // Eingestellte Distanz zum Gate in Metern
                        {
                            if (Constants.MyLogLevel <= LogLevel.Debug) // Debug
                            {
                                _Instance._healthLog.AddMessageToLogView(LogLevel.Debug, DateTime.Now, dataSet.SenderId.ToString() + " " + indicator.id.ToString() + ": " + indicator.value.ToString());
                            }
                        }
                        else if((indicator.id == 20003) || // Enkoderwert; unformatiert
                                (indicator.id == 1005) || // Enkoderwert
                                (indicator.id == 2000) || // Enkoder-Terassierung; Zeitabweichung; Sekunden
                                (indicator.id == 20600) // Tatsächliche Alignment Status
                            )
                        {
                            // do nothing
                        }
                        else if (indicator.id == 2017) // Time lag (estimated) in o2o topology
                        {
                            // Logged at Debug level, like 21001, 21002 and 20000.
                            if (Constants.MyLogLevel <= LogLevel.Debug) // Debug
                            {
                                _Instance._healthLog.AddMessageToLogView(LogLevel.Debug, DateTime.Now, dataSet.SenderId.ToString() + " " + indicator.id.ToString() + ": " + indicator.value.ToString());
                            }
                        }
                        else if (indicator.id == 2002) // Prozessor Temperatur
                        {
                            if (Constants.MyLogLevel <= LogLevel.Message) // Info
                            {
                                _Instance._healthLog.AddMessageToLogView(LogLevel.Message, DateTime.Now, dataSet.SenderId.ToString() + " " + indicator.id.ToString() + ": " + indicator.value.ToString());
                            }
                        }
                        else if (indicator.id == 2404) // Tatsächliche Status des Restart-Teilnehmers
                        {
                            if (Constants.MyLogLevel <= LogLevel.Message) // Info
                            {
                                _Instance._healthLog.AddMessageToLogView(LogLevel.Message, DateTime.Now, dataSet.SenderId.ToString() + " " + indicator.id.ToString() + ": " + indicator.value.ToString());
                            }
                        }
                        else if (indicator.id == 2028) // Totale Anzahl der Pulse (Trigger, dediziert, encoder)
                        {
                            if (Constants.MyLogLevel <= LogLevel.Message) // Info
                            {
                                _Instance._healthLog.AddMessageToLogView(LogLevel.Message, DateTime.Now, dataSet.SenderId.ToString() + " " + indicator.id.ToString() + ": " + indicator.value.ToString());
                            }
                        }
                        else if (indicator.id == 20004) // Quelle des Takt (external, hw_in, encoder)
                        {
                            // do nothing
                        }
                        else if (indicator.id == 20021) // Verstrichene Zeit (in µS) seit dem letzten Tacktimpuls
                        {
                            if (Constants.MyLogLevel <= LogLevel.Message) // Info
                            {
                                _Instance._healthLog.AddMessageToLogView(LogLevel.Message, DateTime.Now, dataSet.SenderId.ToString() + " " + indicator.id.ToString() + ": " + indicator.value.ToString());
                            }
                        }
                        else if (indicator.id == 20020) // Maximale Intervall (in µS) zwischen zwei letzten Tacktimpulsen
                        {
                            if (Constants.MyLogLevel <= LogLevel.Message) // Info
                            {
                                _Instance._healthLog.AddMessageToLogView(LogLevel.Message, DateTime.Now, dataSet.SenderId.ToString() + " " + indicator.id.ToString() + ": " + indicator.value.ToString());
                            }
                        }
                        else if ((indicator.id == 2003) || // FlexTime low-water mark; Mikrosekunden
                                (indicator.id == 2004) || // FlexTime break-even tick period; Mikrosekunden
                                (indicator.id == 2006) || // Single Pulse Activation
                                (indicator.id == 2007) || // Teilnehmer-Temperature
                                (indicator.id == 2043) || // Laser Leistung
                                (indicator.id == 21003) || // Requestierte Belichtung (unformatiert; 20MHz Base-Clock)
                                (indicator.id == 21004) || // Tatsächliche Belichtung (unformatiert; 20MHz Base-Clock)
                                (indicator.id == 2009) || // Total number of Trigger-Pulses processed
                                (indicator.id == 2034) || // Total number of triggers received in o2o topology.
                                (indicator.id == 2005) || // Drops durch Überlauf; diese Zahl wird nie zurückgesetzt
                                (indicator.id == 2024) || // Sensor Tasks
                                (indicator.id == 2217) // Anzahl unterworfener Schwingungszyklen
                            )
                        {
                            // do nothing
                        }
                        else if (indicator.id == 20000) // Tatsächliche Takt-Frequency; Takt/Sekunde
                            {
                            // Logged at Debug level, while its neighbours 20001 and 20002 are
                            // logged at Message level.
                            if (Constants.MyLogLevel <= LogLevel.Debug) // Debug
                            {
                                _Instance._healthLog.AddMessageToLogView(LogLevel.Debug, DateTime.Now, dataSet.SenderId.ToString() + " " + indicator.id.ToString() + ": " + indicator.value.ToString());
                            }
                        }
                        else if (indicator.id == 20001) // Anzahl Takt (unter Verwendung von bis zu 10 Stichproben)
                        {
                            if (Constants.MyLogLevel <= LogLevel.Message) // Info
                            {
                                _Instance._healthLog.AddMessageToLogView(LogLevel.Message, DateTime.Now, dataSet.SenderId.ToString() + " " + indicator.id.ToString() + ": " + indicator.value.ToString());
                            }
                        }
                        else if (indicator.id == 20002) // Anzahl Start-Pulse
                        {
                            if (Constants.MyLogLevel <= LogLevel.Message) // Info
                            {
                                _Instance._healthLog.AddMessageToLogView(LogLevel.Message, DateTime.Now, dataSet.SenderId.ToString() + " " + indicator.id.ToString() + ": " + indicator.value.ToString());
                            }
                        }
                    }
                }

                if (Constants.MyLogLevel <= LogLevel.Debug) // Debug
                {
                    _Instance._healthLog.AddMessageToLogView(LogLevel.Debug, DateTime.Now, dataSet.SenderId.ToString() + " Health message end");
                }
                // A blank line closes each accepted data set in the health log file and is written
                // whatever the log level is.
                _Instance._healthLog.WriteIntoLogFileBlankLine();
            }
            catch (KException ex)
            {
                // Only KException is caught here; other exceptions thrown inside the callback are
                // not handled in this method.
                if (Constants.MyLogLevel <= LogLevel.Error) // Error
                {
                    _Instance._healthLog.AddMessageToLogView(LogLevel.Error, DateTime.Now, "Health message: Exception: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Gets messages from Message-Handler, that the active sensor has changed. Stores the messages and handle them in a separated thread.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event data.</param>
        private void OnChangeSelectedSensor(object sender, SensorSerial_EventArgs e)
        {
            // Runs on the thread that raised the MessageHandler event; it only records the request
            // so that the caller returns quickly.
            bool gotLockMessage = false;

            try
            {
                // Monitor.Enter waits without a timeout, so the caller is held up while
                // ProcessMessages_ThreadProc holds _lockMessage, which includes the time it spends
                // inside Connect.
                Monitor.Enter(_lockMessage, ref gotLockMessage);

                if (gotLockMessage)
                {
                    // Only the message type and serial are meaningful here; the empty strings and
                    // the 0 are filler for the constructor.
                    queueBufferedMessages.Enqueue(new SensorSystem_MessageInfo(SensorSystem_MessageType.ChangeSensor, e.Serial, "", 0, ""));

                    if (Constants.MyLogLevel <= LogLevel.Debug) // Debug
                    {
                        _generalLog.AddMessageToLogView(LogLevel.Debug, DateTime.Now, "SensorSystem: Notify SensorChanged: New Serial: " + e.Serial.ToString());
                    }
                }
            }
            finally
            {
                if (gotLockMessage)
                {
                    Monitor.Exit(_lockMessage);
                }
            }
        }

        /// <summary>
        /// Gets messages from Message-Handler, that the sensor list of sensors is requested. Stores the messages and handle them in a separated thread.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event data.</param>
        private void OnRequestSensorList(object sender, SensorListParams_EventArgs e)
        {
            bool gotLockMessage = false;

            try
            {
                // Same locking as OnChangeSelectedSensor, so this caller can also wait while a
                // queued connect is running.
                Monitor.Enter(_lockMessage, ref gotLockMessage);

                if (gotLockMessage)
                {
                    // A new args object holding only Serial and What is queued, so the caller's
                    // instance is not kept.
                    queueRequestSensorListBufferedMessages.Enqueue(new SensorListParams_EventArgs(e.Serial, e.What));

                    if (Constants.MyLogLevel <= LogLevel.Debug) // Debug
                    {
                        _generalLog.AddMessageToLogView(LogLevel.Debug, DateTime.Now, "SensorSystem: Notify SensorList requested");
                    }
                }
            }
            finally
            {
                if (gotLockMessage)
                {
                    Monitor.Exit(_lockMessage);
                }
            }
        }

        /// <summary>
        /// Function for the update serial list thread.
        /// </summary>
        private void ThreadFunc_UpdateSerials()
        {
            // Both lock flags live outside the loop so that the finally block can release whatever
            // is still held when the loop ends through break or an exception.
            bool gotLockUpdateSerialList = false;
            bool gotLockSensor = false;

            try
            {
                while (true)
                {
                    // About one second passes between passes, split into 100 ms sleeps so that a
                    // stop request is seen within about 100 ms.
                    for (int i = 0; i < 10; i++)
                    {
                        Thread.Sleep(100);
                        if (_updateSerialListThread_ShouldRun == false)
                        {
                            break;
                        }
                    }
                    if (_updateSerialListThread_ShouldRun == false)
                    {
                        break;
                    }

                    if (Constants.MyLogLevel <= LogLevel.Debug) // Debug
                    {
                        _generalLog.AddMessageToLogView(LogLevel.Debug, DateTime.Now, "SensorSystemThread: Update sensor list: Start of a loop");
                    }

                    // Without the Sensor singleton or its lock, the pass is skipped and the loop
                    // tries again after the next sleep.
                    if ((Sensor.Instance != null) && (Sensor.Instance.SensorLock != null))
                    {
                        // Waits only 10 ms for the sensor lock; if another thread holds it, this
                        // pass is skipped instead of blocking.
                        Monitor.TryEnter(Sensor.Instance.SensorLock, 10, ref gotLockSensor);

                        if (gotLockSensor)
                        {
                            // While a sensor is selected (Serial greater than 0) no rescan
                            // happens, so the cached list stays unchanged until the sensor is
                            // released.
                            if (Sensor.Instance.Serial > 0)
                            {
                                // The sensor lock is released before continue; otherwise the next
                                // pass would take it again while still holding it.
                                if (gotLockSensor)
                                {
                                    Monitor.Exit(Sensor.Instance.SensorLock);
                                }
                                gotLockSensor = false;

                                if (Constants.MyLogLevel <= LogLevel.Debug) // Debug
                                {
                                    _generalLog.AddMessageToLogView(LogLevel.Debug, DateTime.Now, "SensorSystemThread: Update sensor list: End of a loop, a sensor is in use");
                                }
                                continue;
                            }
                        }
                        else
                        {
                            if (Constants.MyLogLevel <= LogLevel.Debug) // Debug
                            {
                                _generalLog.AddMessageToLogView(LogLevel.Debug, DateTime.Now, "SensorSystemThread: Update sensor list: End of a loop, Did not get the lock of the sensor");
                            }
                            continue;
                        }
                    }
                    else
                    {
                        if (Constants.MyLogLevel <= LogLevel.Debug) // Debug
                        {
                            _generalLog.AddMessageToLogView(LogLevel.Debug, DateTime.Now, "SensorSystemThread: Update sensor list: End of a loop, lock of the sensor does not exist");
                        }
                        continue;
                    }

                    // get the lock for the serial list
                    Monitor.TryEnter(_lockUpdateSerialList, 100, ref gotLockUpdateSerialList);
                    if (gotLockUpdateSerialList)
                    {
                        // function ends, if the stop signal was detected
                        if (_updateSerialListThread_ShouldRun == false)
                        {
                            break;
                        }

                        try
                        {
                            // Refresh updates the sensors known to goSystem. If it fails, both
                            // locks are released and the next pass tries again.
                            goSystem.Refresh();
                        }
                        catch (KException ex)
                        {
                            if (Constants.MyLogLevel <= LogLevel.Error) // Error
                            {
                                _generalLog.AddMessageToLogView(LogLevel.Error, DateTime.Now, "SensorSystemThread: Updating serial list: SystemRefresh KException: " + ex.Message);
                            }
                            if (gotLockUpdateSerialList)
                            {
                                Monitor.Exit(_lockUpdateSerialList);
                            }
                            gotLockUpdateSerialList = false;

                            if (gotLockSensor)
                            {
                                Monitor.Exit(Sensor.Instance.SensorLock);
                            }
                            gotLockSensor = false;

                            continue;
                        }
                        catch (Exception ex)
                        {
                            if (Constants.MyLogLevel <= LogLevel.Error) // Error
                            {
                                _generalLog.AddMessageToLogView(LogLevel.Error, DateTime.Now, "SensorSystemThread: Updating serial list: SystemRefresh Exception: " + ex.Message);
                            }
                            if (gotLockUpdateSerialList)
                            {
                                Monitor.Exit(_lockUpdateSerialList);
                            }
                            gotLockUpdateSerialList = false;

                            if (gotLockSensor)
                            {
                                Monitor.Exit(Sensor.Instance.SensorLock);
                            }
                            gotLockSensor = false;

                            continue;
                        }

                        // function ends, if the stop signal was detected
                        if (_updateSerialListThread_ShouldRun == false)
                        {
                            break;
                        }

                        try
                        {
                            // The new scan is built in local lists, so _serials keeps its old
                            // content until the comparison decides to replace it.
                            List<int> serials = new List<int>();
                            List<string> addSensorInfo = new List<string>();

                            long sCount = goSystem.SensorCount;
                            string model;
                            int FWMajor;
                            int FWMinor;
                            int FWRelease;
                            int FWBuild;
                            string FW;

                            for (int sensorIndex = 0; sensorIndex < sCount; sensorIndex++)
                            {
                                // function ends, if the stop signal was detected
                                if (_updateSerialListThread_ShouldRun == false)
                                {
                                    break;
                                }

                                int serial = -1;

                                try
                                {
                                    // The SDK Id is converted to int; the sensor is then looked up
                                    // again by that Id to get its GoSensor object.
                                    serial = (int)goSystem.GetSensor(sensorIndex).Id;

                                    if (serial > 0)
                                    {
                                        GoSensor sensor = goSystem.FindSensorById((uint)serial);
                                        if (sensor == null)
                                        {
                                            if (Constants.MyLogLevel <= LogLevel.Error) // Error
                                            {
                                                _generalLog.AddMessageToLogView(LogLevel.Error, DateTime.Now, "SensorSystemThread: Update sensor list: Did not get GoSensor on index " + sensorIndex.ToString() + "; Skipped");
                                            }
                                            continue;
                                        }

                                        // Check if connected
                                        if (!sensor.IsConnected())
                                        {
                                            // Each discovered sensor that is not yet connected is
                                            // connected here, before its role, compatibility and
                                            // version are read.
                                            sensor.Connect();
                                        }

                                        // Only Main-role sensors enter the list. Buddy sensors are
                                        // skipped with a Debug entry, and any other role is
                                        // skipped with a warning as well.
                                        if (sensor.Role != GoRole.Main)  // Check if the role is wrong and don’t use it.
                                        {
                                            if (Constants.MyLogLevel <= LogLevel.Debug) // Debug
                                            {
                                                _generalLog.AddMessageToLogView(LogLevel.Debug, DateTime.Now, "SensorSystemThread: Update sensor list: The serial " + serial.ToString() + " is no main sensor; Skipped");
                                            }
                                            if (sensor.Role != GoRole.Main && sensor.Role != GoRole.Buddy) // Check if the role is wrong and don’t use it.
                                            {
                                                if (Constants.MyLogLevel <= LogLevel.Warning) // Warning
                                                {
                                                    _generalLog.AddMessageToLogView(LogLevel.Warning, DateTime.Now, "SensorSystemThread: Update sensor list: The found serial " + serial.ToString() + " has the unknown role: " + sensor.Role.ToString());
                                                }
                                            }
                                            continue;
                                        }

                                        // Check if the connected sensor is compatible.
                                        if (!sensor.IsCompatible())
                                        {
                                            if (Constants.MyLogLevel <= LogLevel.Warning) // Warning
                                            {
                                                _generalLog.AddMessageToLogView(LogLevel.Warning, DateTime.Now, "SensorSystemThread: Update sensor list: The serial " + serial.ToString() + " has an incompatible protocol; Skipped");
                                            }
                                            continue;
                                        }


                                        model = "";
                                        model = sensor.Model;
                                        FWMajor = sensor.FirmwareVersion.Major;
                                        FWMinor = sensor.FirmwareVersion.Minor;
                                        FWRelease = sensor.FirmwareVersion.Release;
                                        FWBuild = sensor.FirmwareVersion.Build;
                                        FW = FWMajor.ToString() + "." + FWMinor.ToString() + "." + FWRelease.ToString() + "." + FWBuild.ToString();

                                        if (Constants.MyLogLevel <= LogLevel.Debug) // Debug
                                        {
                                            _generalLog.AddMessageToLogView(LogLevel.Debug, DateTime.Now, "SensorSystemThread: Update sensor list: added to list: : " + serial.ToString() + " | " + model + " | " + FW);
                                        }

                                        // add the serial and infos to the temporary lists
                                        serials.Add(serial);
                                        addSensorInfo.Add(FW + " | " + model);
                                    }
                                    else
                                    {
                                        if (Constants.MyLogLevel <= LogLevel.Error) // Error
                                        {
                                            _generalLog.AddMessageToLogView(LogLevel.Error, DateTime.Now, "SensorSystemThread: Update sensor list: Invalid serial on index " + sensorIndex.ToString() + "; Skipped");
                                        }
                                    }
                                }
                                catch(KException ex)
                                {
                                    if (Constants.MyLogLevel <= LogLevel.Error) // Error
                                    {
                                        _generalLog.AddMessageToLogView(LogLevel.Error, DateTime.Now, "SensorSystemThread: Updating serial list: KException: " + ex.Message + "   Skipped the serial " + serial.ToString());
                                    }
                                    continue;
                                }

                            }

                            // function ends, if the stop signal was detected
                            if (_updateSerialListThread_ShouldRun == false)
                            {
                                break;
                            }

                            // Test if a new serial is detected or a serial is lost
                            bool isDifferent = false;
                            bool serialIsInList = false;
                            // First direction: is there a newly found serial that is missing from
                            // the cached list?
                            for (int serialIndex = 0; serialIndex < serials.Count; serialIndex++)
                            {
                                // function ends, if the stop signal was detected
                                if (_updateSerialListThread_ShouldRun == false)
                                {
                                    break;
                                }

                                serialIsInList = false;
                                for (int _serialIndex = 0; _serialIndex < _serials.Count; _serialIndex++)
                                {
                                    if (serials[serialIndex] == _serials[_serialIndex])
                                    {
                                        serialIsInList = true;
                                        break;
                                    }
                                }
                                if (!serialIsInList)
                                {
                                    isDifferent = true;
                                    break;
                                }
                            }

                            // function ends, if the stop signal was detected
                            if (_updateSerialListThread_ShouldRun == false)
                            {
                                break;
                            }

                            // Second direction, checked only if the first found nothing: has a
                            // cached serial disappeared from the scan?
                            if (!isDifferent)
                            {
                                for (int _serialIndex = 0; _serialIndex < _serials.Count; _serialIndex++)
                                {
                                    // function ends, if the stop signal was detected
                                    if (_updateSerialListThread_ShouldRun == false)
                                    {
                                        break;
                                    }

                                    serialIsInList = false;
                                    for (int foundSerialIndex = 0; foundSerialIndex < serials.Count; foundSerialIndex++)
                                    {
                                        if (_serials[_serialIndex] == serials[foundSerialIndex])
                                        {
                                            serialIsInList = true;
                                            break;
                                        }
                                    }
                                    if (!serialIsInList)
                                    {
                                        isDifferent = true;
                                        break;
                                    }
                                }
                            }

                            // function ends, if the stop signal was detected
                            if (_updateSerialListThread_ShouldRun == false)
                            {
                                break;
                            }

                            // only copy, if the list has changed
                            if (isDifferent == true)
                            {
                                // The cached lists are replaced in place, so references taken
                                // earlier from Serials and AddSensorInfo see the new content.
                                _serials.Clear();
                                _addSensorInfo.Clear();
                                for (int sensorIndex = 0; sensorIndex < serials.Count; sensorIndex++)
                                {
                                    _serials.Add(serials[sensorIndex]);
                                    _addSensorInfo.Add(addSensorInfo[sensorIndex]);
                                }

                                if (Constants.MyLogLevel <= LogLevel.Debug) // Debug
                                {
                                    _generalLog.AddMessageToLogView(LogLevel.Debug, DateTime.Now, "SensorSystemThread: Update sensor list: List has changed");
                                }
                                if (OnSensorListIsChanged != null)
                                {
                                    // The event carries serial 0 and no list; listeners must ask
                                    // for the list, for example through GetSerialList.
                                    OnSensorListIsChanged(this, new SensorSerial_EventArgs(0));
                                }
                            }
                        }
                        catch (KException ex)
                        {
                            // A KException while building or comparing is logged, the cached list
                            // stays as it was, and both locks are still released below.
                            if (Constants.MyLogLevel <= LogLevel.Error) // Error
                            {
                                _generalLog.AddMessageToLogView(LogLevel.Error, DateTime.Now, "SensorSystemThread: Updating serial list: KException: " + ex.Message);
                            }
                        }

                        // function ends, if the stop signal was detected
                        if (_updateSerialListThread_ShouldRun == false)
                        {
                            break;
                        }

                        // The list lock is released before the sensor lock, the reverse of the
                        // order in which they were taken.
                        if (gotLockUpdateSerialList)
                        {
                            Monitor.Exit(_lockUpdateSerialList);
                        }
                        gotLockUpdateSerialList = false;
                    }

                    // This releases the sensor lock in every pass that reaches this point,
                    // including a pass where the list lock was not obtained.
                    if (gotLockSensor)
                    {
                        Monitor.Exit(Sensor.Instance.SensorLock);
                    }
                    gotLockSensor = false;

                    if (Constants.MyLogLevel <= LogLevel.Debug) // Debug
                    {
                        _generalLog.AddMessageToLogView(LogLevel.Debug, DateTime.Now, "SensorSystemThread: Update sensor list: End of a loop");
                    }
                }
            }
            catch (ThreadAbortException ex)
            {
                // Entered when Dispose aborts the thread because it could not get the list lock
                // within three seconds.
                if (Constants.MyLogLevel <= LogLevel.Message) // Info
                {
                    _generalLog.AddMessageToLogView(LogLevel.Message, DateTime.Now, "SensorSystemThread: Updating serial list: Aborted," + ex.Message);
                }
            }
            catch (KException ex)
            {
                if (Constants.MyLogLevel <= LogLevel.Error) // Error
                {
                    _generalLog.AddMessageToLogView(LogLevel.Error, DateTime.Now, "SensorSystemThread: Updating serial list: KException: " + ex.Message);
                }
            }
            catch (Exception ex)
            {
                if (Constants.MyLogLevel <= LogLevel.Error) // Error
                {
                    _generalLog.AddMessageToLogView(LogLevel.Error, DateTime.Now, "SensorSystemThread: Updating serial list: Exception: " + ex.Message);
                }
            }
            finally
            {
                // Releases whatever a break or an exception left held, so Dispose and
                // GetSerialList can take the list lock afterwards.
                if (gotLockUpdateSerialList)
                {
                    Monitor.Exit(_lockUpdateSerialList);
                }
                if (gotLockSensor)
                {
                    Monitor.Exit(Sensor.Instance.SensorLock);
                }
            }

            // The flag is set back to true after the loop ends, so the stop request is used up
            // once the thread has finished.
            _updateSerialListThread_ShouldRun = true;
        }

        /// <summary>
        /// Thread method.
        /// </summary>
        private void ProcessMessages_ThreadProc()
        {
            // Initialize state variables
            bool gotLockMessages = false;

            try
            {
                // Finished is set only by Dispose; each loop pass drains both queues completely
                // before checking it again.
                while (!Finished)
                {
                    // ensure CPU time for other threads, especially at startup
                    Thread.Sleep(5);

                    // try to enter the lock with a maximum time of 0,5 second
                    Monitor.TryEnter(_lockMessage, 500, ref gotLockMessages);
                    // If the lock is not free within half a second, the pass is skipped and the
                    // loop tries again.
                    if (gotLockMessages)
                    {
                        // react to changed selected sensors
                        while (queueBufferedMessages.Count > 0)
                        {
                            // Changes are handled in arrival order. Connect runs while
                            // _lockMessage is held, so new enqueues wait until it returns, and its
                            // boolean result is discarded.
                            SensorSystem_MessageInfo msgInfo = queueBufferedMessages.Dequeue();
                            if (msgInfo.What == SensorSystem_MessageType.ChangeSensor)
                            {
                                Connect(msgInfo.Serial);
                            }
                        }

                        // Each queued request is dropped and answered with a fresh list, so three
                        // queued requests produce three answers.
                        while (Instance.queueRequestSensorListBufferedMessages.Count > 0)
                        {
                            queueRequestSensorListBufferedMessages.Dequeue();
                            SendSensorList_MessageHandler();
                        }

                        // Released only after both queues are empty, so requests that arrive
                        // during processing wait for the next pass.
                        Monitor.Exit(_lockMessage);
                        gotLockMessages = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception that escapes ends the loop and the thread; nothing restarts it,
                // and queued requests are no longer processed.
                if (Constants.MyLogLevel <= LogLevel.Error) // Error
                {
                    _generalLog.AddMessageToLogView(LogLevel.Error, DateTime.Now, "SensorSystem: ProcessMessages: Exception: " + ex.Message + " || " + ex.ToString());
                }
            }
            finally
            {
                if (gotLockMessages)
                {
                    Monitor.Exit(_lockMessage);
                }
            }
        }


        #endregion

        /// <summary>
        /// Is an instance of the GoSdk SensorSystem class.
        /// </summary>
        private static SensorSystem _Instance = new SensorSystem();
        
    }
}
