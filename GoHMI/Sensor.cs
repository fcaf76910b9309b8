/*
 * Wraps one connected measurement sensor from the GoSdk library behind a singleton and turns
 * client requests into SDK calls. Requests arrive as MessageHandler events. The On* handlers only
 * queue them, and a foreground message thread dequeues them and calls the matching method. Each
 * answer goes back through private delegate fields wired to MessageHandler's _Receive methods. A
 * second foreground thread polls the sensor state every 500 ms and reports changes, while the
 * static OnData callback assembles incoming data sets into frames. Most access to _goSensor is
 * serialized by _sensorLock, and _messageLock guards the request queues.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using Lmi3d.GoSdk;
using Lmi3d.GoSdk.Messages;
using Lmi3d.GoSdk.Outputs;
using Lmi3d.GoSdk.Tools;
using Lmi3d.Zen;
using GoHMI.MyFrameData;
using GoHMI.MyJobData;
using Types = GoHMI.Types;
using MessageHandler_Data = GoHMI.MessageHandler_Data;

namespace GoHMI
{
    /// <summary>
    /// This class implements the top level class of this library, that contains all functionality for communication with the sensor.
    /// This class provides a singleton pattern, therefore it is only one instance instance in the program, that can be used (no more and no less).
    /// This class is part of the interface to other programming languages (wrapper for .Net).
    /// </summary>
    public class Sensor
    {
        #region Singleton pattern

        /// <summary>
        /// Singleton instance of this class.
        /// </summary>
        private static Sensor _Instance = new Sensor();

        /// <summary>
        /// This property provides access to the singleton instance.
        /// Because it is sure, that there is a singleton instance, the get/set implementation does not need a check on existance.
        /// </summary>
        public static Sensor Instance
        {
            // Returns the object built by the static field initializer, which runs the constructor
            // once when the type is first used, so that first use also starts the message and
            // polling threads. OnData, the message thread and several getters read state through
            // this property rather than through this, so they act on whichever object it holds at
            // that moment.
            get
            {
                // no check
                return _Instance;
            }
            // Replaces the singleton with no checks and without disposing the previous object. The
            // old object's threads and subscriptions stay as they are, while code that goes
            // through Instance (the static OnData callback, the message thread's dispatch,
            // goSensor and SensorLock) switches to the new object at once.
            set
            {
                // no check
                _Instance = value;
            }
        }

        #endregion

        #region Public Interface

        //
        // -- constructor
        //

        /// <summary>
        /// Constructor of the singleton instance.
        /// </summary>
        public Sensor()
        {
            // Builds the idle, unconnected state in this order: no serial and no sensor object, a
            // fresh GoSystem, the locks and queues, the message thread, the event wiring in both
            // directions, and last the polling thread. Only KException is caught here. Any other
            // exception leaves the constructor, and because the constructor runs from a static
            // field initializer it surfaces as a TypeInitializationException on first use of the
            // type.
            if (Constants.MyLogLevel <= Types.LogLevel.Debug)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: Constructor: Start");
            }

            try
            {
                // initial values
                _Serial = 0;                               // no valid sensor serial number
                // A null _goSensor is the "not connected" marker. Nearly every operation below
                // throws "No sensor is in use!" when it is null after taking the lock, and
                // SensorIsPresent reports false.
                _goSensor = null;                          // no sensor instance

                // The GoSystem object lives as long as this instance. Connect refreshes it and
                // looks sensors up by ID through it, and Dispose only drops the reference.
                _goSystem = new GoSystem();

                // _sensorLock must exist before the threads start. The polling thread reaches
                // GetState, which TryEnters this lock, within its first 500 ms pass, and OnData
                // locks it as soon as data arrives.
                _sensorLock = new object();

                // initialize message protocol
                queueBufferedMessages = new Queue<SensorSystem_MessageInfo>();
                // Each queue gives up at most one item per pass of Message_ThreadProc, so requests
                // of different kinds interleave. One general command, one parameter request, one
                // job-list request and one exposure change can all be handled in the same pass.
                queueRequestSensorParamBufferedMessages = new Queue<MessageHandler_Data.SensorParams_EventArgs>();
                queueRequestJobListBufferedMessages = new Queue<MessageHandler_Data.SensorListParams_EventArgs>();
                queueSetSensorExposureBufferedMessages = new Queue<MessageHandler_Data.SensorExposure_EventArgs>();
                // _messageLock guards the four queues above. The On* handlers enqueue under it and
                // the message thread dequeues under it, and the sensor work itself happens after
                // the lock is released.
                _messageLock = new object();

                // start thread for process messages
                ProcessMessagesThread = new System.Threading.Thread(Message_ThreadProc);
                // BelowNormal priority changes only how the thread is scheduled, not the order in
                // which queued requests are handled.
                ProcessMessagesThread.Priority = System.Threading.ThreadPriority.BelowNormal;
                // As a foreground thread it keeps the process alive until Dispose sets Finished
                // and the loop returns, or until the thread is aborted after the 1000 ms join.
                ProcessMessagesThread.IsBackground = false;                // Message_ThreadProc()-Thread does not run in the background
                // The thread starts before the event wiring below, so it is already polling the
                // empty queues when the first request from MessageHandler can arrive.
                ProcessMessagesThread.Start();

                // attach message handler to different events
                this.OnSensorIsChanged +=
                    new MessageHandler.ChangeSelectedSensor_EventHandler(_messageHandler.OnSelectedSensorIsChanged_Receive);

                // Outgoing direction: these private delegate fields are raised by this class and
                // delivered to MessageHandler's _Receive methods. Several of them are invoked
                // later without a null check, among them OnSensorIsChanged, OnCurrentJobIsChanged,
                // OnSensorIsStarted, OnSensorIsStopped and OnSnapshotIsFinished. These
                // subscriptions must therefore stay in place for as long as the methods raising
                // them can run.
                this.OnCurrentJobIsChanged +=
                    new MessageHandler.ChangeCurrentJob_EventHandler(_messageHandler.OnCurrentJobIsChanged_Receive);

                this.OnSensorIsStarted +=
                    new MessageHandler.SensorAction_EventHandler(_messageHandler.OnSensorIsStarted_Receive);

                this.OnSensorIsStopped +=
                    new MessageHandler.SensorAction_EventHandler(_messageHandler.OnSensorIsStopped_Receive);

                this.OnSnapshotIsFinished +=
                    new MessageHandler.SensorAction_EventHandler(_messageHandler.OnSnapshotIsFinished_Receive);

                this.OnDataArePresent +=
                    new MessageHandler.OnData_EventHandler(_messageHandler.OnOnData_Receive);
                
                this.OnAlignmentIsFinished +=
                    new MessageHandler.SensorAction_EventHandler(_messageHandler.OnAlignmentIsFinished_Receive);

                this.OnAnswerRequestedBoolParameter +=
                    new MessageHandler.RequestSensorParam_EventHandler(_messageHandler.OnAnswerRequestedSensorFlag_Receive);

                this.OnAnswerRequestedJobList +=
                    new MessageHandler.RequestSensorParamList_EventHandler(_messageHandler.OnAnswerRequestedJobList_Receive);

                this.OnAnswerRequestSensorType +=
                    new MessageHandler.RequestSensorParam_EventHandler(_messageHandler.OnAnswerRequestSensorType_Receive);

                this.OnGetSensorExposure +=
                    new MessageHandler.SensorExposure_EventHandler(_messageHandler.OnGetSensorExposure_Receive);

                this.OnGetSensorActiveArea +=
                    new MessageHandler.SensorActiveArea_EventHandler(_messageHandler.OnGetSensorActiveArea_Receive);

                this.OnAnswerRequestSensorDecisionLimits +=
                    new MessageHandler.RequestSensorParam_EventHandler(_messageHandler.OnAnswerRequestSensorDecisionLimits_Receive);

                this.OnAnswerRequestSensorSerial +=
                    new MessageHandler.RequestSensorParam_EventHandler(_messageHandler.OnAnswerRequestSensorSerial_Receive);

                this.OnAnswerRequestSensorJobName +=
                    new MessageHandler.RequestSensorParam_EventHandler(_messageHandler.OnAnswerRequestSensorJobName_Receive);

                this.OnAnswerRequestSensorState +=
                    new MessageHandler.RequestSensorParam_EventHandler(_messageHandler.OnAnswerRequestSensorState_Receive);

                this.OnSendLastValues +=
                    new MessageHandler.SensorLastValues_EventHandler(_messageHandler.OnSendLastValues_Receive);


                // Incoming direction: MessageHandler's *_Send events are routed to the On*
                // handlers in the message-buffering region. Those handlers only enqueue, and the
                // sensor call happens later on the message thread, so the sender never waits for
                // _sensorLock or for the SDK.
                _messageHandler.ChangeCurrentJob_Send +=
                    new MessageHandler.ChangeCurrentJob_EventHandler(this.OnChangeCurrentJob);

                _messageHandler.StartSensor_Send +=
                    new MessageHandler.SensorAction_EventHandler(this.OnStartSensor);

                _messageHandler.StopSensor_Send +=
                    new MessageHandler.SensorAction_EventHandler(this.OnStopSensor);

                _messageHandler.StartSnapshot_Send +=
                    new MessageHandler.SensorAction_EventHandler(this.OnStartSnapshot);

                _messageHandler.AlignmentStart_Send +=
                    new MessageHandler.SensorAction_EventHandler(this.OnAlignmentStart);

                _messageHandler.ClearAlignment_Send +=
                    new MessageHandler.SensorAction_EventHandler(this.OnClearAlignment);

                _messageHandler.RequestSensorFlag_Send +=
                    new MessageHandler.RequestSensorParam_EventHandler(this.OnRequestSensorFlag);

                _messageHandler.RequestJobList_Send +=
                    new MessageHandler.RequestSensorParamList_EventHandler(this.OnRequestJobList);

                _messageHandler.RequestSensorType_Send +=
                    new MessageHandler.RequestSensorParam_EventHandler(this.OnRequestSensorType);

                _messageHandler.RequestSensorExposure_Send +=
                    new MessageHandler.RequestSensorParam_EventHandler(this.OnRequestSensorExposure);

                _messageHandler.SetSensorExposure_Send +=
                    new MessageHandler.SensorExposure_EventHandler(this.OnSetSensorExposure);

                _messageHandler.RequestSensorActiveArea_Send +=
                    new MessageHandler.RequestSensorParam_EventHandler(this.OnRequestSensorActiveArea);

                _messageHandler.RequestSensorDecisionLimits_Send +=
                    new MessageHandler.RequestSensorParam_EventHandler(this.OnRequestSensorDecisionLimits);

                _messageHandler.RequestSensorSerial_Send +=
                    new MessageHandler.RequestSensorParam_EventHandler(this.OnRequestSensorSerial);

                _messageHandler.RequestSensorJobName_Send +=
                    new MessageHandler.RequestSensorParam_EventHandler(this.OnRequestSensorJobName);

                _messageHandler.RequestSensorState_Send +=
                    new MessageHandler.RequestSensorParam_EventHandler(this.OnRequestSensorState);


                // ThreadProc_PollState invokes this delegate without a null check, so it is
                // attached before the polling thread is started.
                this.OnSensorStateIsChanged +=
                    new MessageHandler.SensorState_EventHandler(_messageHandler.OnSensorStateIsChanged_Receive);

                // start thread for polling of the sensor state
                PollStateThread = new System.Threading.Thread(ThreadProc_PollState);
                // This is also a foreground thread. It ends when Dispose sets
                // _pollStateThread_Finished and the next 500 ms pass reads the flag.
                PollStateThread.IsBackground = false;                // ThreadProc_PollState()-Thread does not run in the background
                PollStateThread.Start();
            }
            catch (KException e)
            {
                // A KException anywhere above leaves construction partly done. For example, an SDK
                // failure in new GoSystem() leaves the lock, queues, threads and event wiring
                // uncreated, yet the constructor returns normally and the object is stored in
                // _Instance.
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: Constructor: KException: " + e.Message + " || " + e.ToString());
                }
            }
            finally
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: Constructor: End");
                }
            }
        }

        /// <summary>
        /// Wrappper for .Net.
        /// We need this dispose pattern, because there are native and managed resources in this class.
        /// Finalize the object, if this method is called from the wrapper.
        /// </summary>
        public void Dispose()
        {
            // Public entry for cleanup. It runs the shared teardown with disposing = true and then
            // tells the GC not to call the finalizer, so ~Sensor does not run the same teardown a
            // second time.
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Wrappper for .Net.
        /// We need this dispose pattern, because there are native and managed resources in this class.
        /// Finalize the object.
        /// Disposal of the native objects gets the finalizer in this class (~Sensor()).
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Disposed is set only at the very end of the teardown. Once a teardown has completed,
            // any later call, including the finalizer's, returns here immediately.
            if (Disposed)
            {
                return;
            }

            // The teardown order matters. It disconnects first (stop, detach the data handler,
            // drop the sensor), then stops the poll thread, detaches all events, and stops the
            // message thread. Only then does it clear the queues and locks those threads use. The
            // disposing argument is never consulted, so the finalizer path performs the same
            // steps.
            if (Constants.MyLogLevel <= Types.LogLevel.Debug)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: Destructor: Start");
            }

            // disconnect
            Disconnect(true);

            // stop sensor polling thread
            if (PollStateThread != null)
            {
                // ThreadState is a flag set. Masking with Unstarted | Stopped gives zero only for
                // a thread that was started and has not ended, including one that is sleeping or
                // waiting, and only such a thread is asked to stop.
                if ((PollStateThread.ThreadState & (ThreadState.Unstarted | ThreadState.Stopped)) == 0)
                {
                    _pollStateThread_Finished = true;
                    // The poll loop reads the flag once per pass, after a 500 ms sleep and a
                    // GetState call that can wait up to 1000 ms for _sensorLock, so one pass can
                    // take about 1500 ms. When the 1000 ms join ends with the thread still alive,
                    // it is aborted and joined again for up to 1000 ms.
                    PollStateThread.Join(1000);
                    if ((PollStateThread.ThreadState & (ThreadState.Unstarted | ThreadState.Stopped)) == 0)
                    {
                        PollStateThread.Abort();
                        PollStateThread.Join(1000);
                    }
                }
            }
            // The reference is dropped whether or not the join and abort actually ended the
            // thread.
            PollStateThread = null;


            // detach events from message handler
            this.OnSensorStateIsChanged -=
                new MessageHandler.SensorState_EventHandler(_messageHandler.OnSensorStateIsChanged_Receive);

            // Unsubscribing with newly created delegates works because delegate equality compares
            // the target object and method, not the delegate instance. Each removal must name
            // exactly the handler method used in the constructor, otherwise the -= silently
            // removes nothing.
            this.OnSensorIsStarted -=
                new MessageHandler.SensorAction_EventHandler(_messageHandler.OnSensorIsStarted_Receive);

            this.OnSensorIsStopped -=
                new MessageHandler.SensorAction_EventHandler(_messageHandler.OnSensorIsStopped_Receive);

            this.OnSnapshotIsFinished -=
                new MessageHandler.SensorAction_EventHandler(_messageHandler.OnSnapshotIsFinished_Receive);

            this.OnDataArePresent -=
                new MessageHandler.OnData_EventHandler(_messageHandler.OnOnData_Receive);

            this.OnAlignmentIsFinished -=
                new MessageHandler.SensorAction_EventHandler(_messageHandler.OnAlignmentIsFinished_Receive);

            this.OnAnswerRequestedBoolParameter -=
                new MessageHandler.RequestSensorParam_EventHandler(_messageHandler.OnAnswerRequestedSensorFlag_Receive);

            this.OnSensorIsChanged -=
                new MessageHandler.ChangeSelectedSensor_EventHandler(_messageHandler.OnSelectedSensorIsChanged_Receive);

            this.OnCurrentJobIsChanged -=
                new MessageHandler.ChangeCurrentJob_EventHandler(_messageHandler.OnCurrentJobIsChanged_Receive);

            this.OnAnswerRequestedJobList -=
                new MessageHandler.RequestSensorParamList_EventHandler(_messageHandler.OnAnswerRequestedJobList_Receive);

            this.OnAnswerRequestSensorType -=
                new MessageHandler.RequestSensorParam_EventHandler(_messageHandler.OnAnswerRequestSensorType_Receive);

            this.OnGetSensorExposure -=
                new MessageHandler.SensorExposure_EventHandler(_messageHandler.OnGetSensorExposure_Receive);

            this.OnGetSensorActiveArea -=
                new MessageHandler.SensorActiveArea_EventHandler(_messageHandler.OnGetSensorActiveArea_Receive);

            this.OnAnswerRequestSensorDecisionLimits -=
                new MessageHandler.RequestSensorParam_EventHandler(_messageHandler.OnAnswerRequestSensorDecisionLimits_Receive);

            this.OnAnswerRequestSensorSerial -=
                new MessageHandler.RequestSensorParam_EventHandler(_messageHandler.OnAnswerRequestSensorSerial_Receive);

            this.OnAnswerRequestSensorJobName -=
                new MessageHandler.RequestSensorParam_EventHandler(_messageHandler.OnAnswerRequestSensorJobName_Receive);

            this.OnAnswerRequestSensorState -=
                new MessageHandler.RequestSensorParam_EventHandler(_messageHandler.OnAnswerRequestSensorState_Receive);

            this.OnSendLastValues -=
                new MessageHandler.SensorLastValues_EventHandler(_messageHandler.OnSendLastValues_Receive);


            // Removing the _Send subscriptions stops MessageHandler from calling the On* enqueue
            // handlers. Those handlers use the queues and _messageLock that are cleared further
            // down.
            _messageHandler.ChangeCurrentJob_Send -=
                new MessageHandler.ChangeCurrentJob_EventHandler(this.OnChangeCurrentJob);

            _messageHandler.StartSensor_Send -=
                new MessageHandler.SensorAction_EventHandler(this.OnStartSensor);

            _messageHandler.StopSensor_Send -=
                new MessageHandler.SensorAction_EventHandler(this.OnStopSensor);

            _messageHandler.StartSnapshot_Send -=
                new MessageHandler.SensorAction_EventHandler(this.OnStartSnapshot);

            _messageHandler.AlignmentStart_Send -=
                new MessageHandler.SensorAction_EventHandler(this.OnAlignmentStart);

            _messageHandler.ClearAlignment_Send -=
                new MessageHandler.SensorAction_EventHandler(this.OnClearAlignment);

            _messageHandler.RequestSensorFlag_Send -=
                new MessageHandler.RequestSensorParam_EventHandler(this.OnRequestSensorFlag);

            _messageHandler.RequestJobList_Send -=
                new MessageHandler.RequestSensorParamList_EventHandler(this.OnRequestJobList);

            _messageHandler.RequestSensorType_Send -=
                new MessageHandler.RequestSensorParam_EventHandler(this.OnRequestSensorType);

            _messageHandler.RequestSensorExposure_Send -=
                new MessageHandler.RequestSensorParam_EventHandler(this.OnRequestSensorExposure);

            _messageHandler.SetSensorExposure_Send -=
                new MessageHandler.SensorExposure_EventHandler(this.OnSetSensorExposure);

            _messageHandler.RequestSensorActiveArea_Send -=
                new MessageHandler.RequestSensorParam_EventHandler(this.OnRequestSensorActiveArea);

            _messageHandler.RequestSensorDecisionLimits_Send -=
                new MessageHandler.RequestSensorParam_EventHandler(this.OnRequestSensorDecisionLimits);

            _messageHandler.RequestSensorSerial_Send -=
                new MessageHandler.RequestSensorParam_EventHandler(this.OnRequestSensorSerial);

            _messageHandler.RequestSensorJobName_Send -=
                new MessageHandler.RequestSensorParam_EventHandler(this.OnRequestSensorJobName);

            _messageHandler.RequestSensorState_Send -=
                new MessageHandler.RequestSensorParam_EventHandler(this.OnRequestSensorState);


            // stop message thread
            if (ProcessMessagesThread != null)
            {
                // This uses the same stop sequence as the poll thread. A pass of
                // Message_ThreadProc sleeps only 5 ms, but it may be inside a sensor command that
                // waits up to 1000 ms for _sensorLock before calling the SDK. The first 1000 ms
                // join can therefore end before the loop sees Finished, and the thread is then
                // aborted.
                if ((ProcessMessagesThread.ThreadState & (ThreadState.Unstarted | ThreadState.Stopped)) == 0)
                {
                    // Finished is read at the top of each loop pass, so a pass already in progress
                    // completes its dequeued work before the flag takes effect.
                    Finished = true;
                    ProcessMessagesThread.Join(1000);
                    if ((ProcessMessagesThread.ThreadState & (ThreadState.Unstarted | ThreadState.Stopped)) == 0)
                    {
                        ProcessMessagesThread.Abort();
                        ProcessMessagesThread.Join(1000);
                    }
                }
            }
            ProcessMessagesThread = null;

            // delete data in queue and queue
            while (Instance.queueBufferedMessages.Count > 0)
            {
                // Pending general commands are discarded rather than executed, and the queue
                // reference is then nulled. Only this queue and the exposure queue are emptied and
                // nulled here. The parameter-request and job-list queues are left as they are.
                queueBufferedMessages.Dequeue();
            }
            queueBufferedMessages = null;

            while (queueSetSensorExposureBufferedMessages.Count > 0)
            {
                queueSetSensorExposureBufferedMessages.Dequeue();
            }
            queueSetSensorExposureBufferedMessages = null;

            // _messageLock is cleared only after its two users have been dealt with above: the On*
            // handlers were detached and the message thread was stopped.
            _messageLock = null;

            // destroy lock
            lock (_sensorLock)
            {
                // Taking the lock first makes the teardown wait for whoever holds it, such as
                // OnData or a running command. The lock statement keeps its own reference to the
                // object it entered, so assigning null to the field inside the block still lets
                // the closing brace release that same object.
                _sensorLock = null;
            }

            // destroy GoSystem object
            _goSystem = null;

            // destroy GoSensor object
            _goSensor = null;

            // Marks the teardown complete, so Dispose returns at the guard from now on. Disconnect
            // ran at the start with SuppressNotify = true, so no OnSensorIsChanged notification
            // was sent during disposal.
            Disposed = true;

            if (Constants.MyLogLevel <= Types.LogLevel.Debug)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: Destructor: End");
            }
        }

        /// <summary>
        /// Wrappper for .Net.
        /// Destructor to provide compliance with the dispose pattern.
        /// </summary>
		~Sensor()
        {
            // The finalizer runs the same teardown with disposing = false. Because Dispose(bool)
            // ignores the flag, this includes disconnecting the sensor and stopping both threads
            // on the finalizer thread.
            Dispose(false);
        }

        /// <summary>
        /// This method establishes the connection to the sensor and initilizes the connected sensor object.
        /// This method must be called first before any interaction with the sensor can be done.
        /// This method does not check the synchronization between the sensor software and the DLL.
        /// The user must call Disconnect() befor.
        /// </summary>
        /// <param name="NewSerial">Serial number of the new sensor.</param>
        /// <returns>True on success.</returns>
        public bool Connect(int NewSerial)
        {
            // Connects to the sensor with the given ID in this sequence: refresh the system, find
            // the sensor, connect, wait for Ready, enable data, attach OnData, store the serial,
            // announce it. Any exception along the way is caught, the partial connection is torn
            // down with Disconnect(false), and false is returned. The method itself takes no
            // _sensorLock; the first lock use is inside Disconnect on the failure path.
            if (Constants.MyLogLevel <= Types.LogLevel.Message)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Message, System.DateTime.Now, "Sensor: Connect: Start: New serial: " + NewSerial.ToString());
            }

            // 0 is the "no sensor" serial used throughout, so any value below 1 is rejected before
            // the SDK is touched. The check also keeps the later (UInt32) cast of NewSerial
            // non-negative.
            if (NewSerial < 1)
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: Connect: End, invalid serial");
                }
                return false;
            }

            // b starts true, so the block under "if (b == true)" always runs on entry. b is later
            // reused for the wait result and reset to true once the wait has been judged
            // acceptable.
            bool b = true;

            try
            {
                // An existing sensor object is only logged, not disconnected; the documented
                // precondition is that the caller has already run Disconnect. The lookup below
                // overwrites the reference.
                if (_goSensor != null)
                {
                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    {
                        _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: Connect: why is goSensor not null");
                    }
                }

                if (b == true)
                {
                    // refresh the system, to get a proper list of all connected sensors
                    if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                    {
                        _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: Connect: before SystemRefresh");
                    }
                    // Refresh updates the system's list of discovered sensors, so the lookup below
                    // can also find sensors that appeared after the GoSystem was created.
                    _goSystem.Refresh();

                    // get the sensor object
                    _goSensor = _goSystem.FindSensorById((UInt32)NewSerial);
                    // A missing sensor throws into the general catch, which calls
                    // Disconnect(false). With _goSensor null that call succeeds trivially and
                    // announces the current _Serial through SendInitMessages, which is 0 if the
                    // caller disconnected beforehand.
                    if (_goSensor == null)
                    {
                        if (Constants.MyLogLevel <= Types.LogLevel.Error)
                        {
                            _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: Connect: connection failed");
                        }
                        throw new Exception("Could not find the sensor!");
                    }

                    // connect
                    _goSensor.Connect();

                    // wait for Sensor-Ready
                    GoState gs = _goSensor.State;
                    // Ready and Running are both acceptable and skip the wait. Any other state is
                    // polled every 10 ms for up to 3000 ms, about 300 reads, until it equals
                    // Ready.
                    if ((gs != GoState.Ready) && (gs != GoState.Running))
                    {
                        // wait for the state Ready
                        bool sensorStateReady = false;
                        GoState gsLast = GoState.Unresponsive;
                        b = WaitForEqualState(GoState.Ready, 3000, out sensorStateReady, out gsLast);
                        if (b != true)
                        {
                            // A timeout is tolerated when the last state read was Running.
                            // Example: the sensor moves from a non-Ready state straight to Running
                            // during the wait. WaitForEqualState returns false with gsLast =
                            // Running, nothing is thrown, and b is set back to true below, so the
                            // connection proceeds.
                            if (gsLast != GoState.Running)
                            {
                                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                                {
                                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: Connect: Sensor has not reached the state Ready; last state: " + gsLast.ToString());
                                }

                                throw new Exception("Timeout on waiting, that the sensor reaches the state Ready");
                            }
                        }

                        b = true;
                    }

                    // enable data stream
                    if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                    {
                        _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: Connect: before enable data");
                    }
                    // Enabling the data stream comes before attaching the handler. Disconnect
                    // reverses both steps, disabling and then detaching, before it disconnects.
                    _goSensor.EnableData(true);

                    // attach handler function
                    if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                    {
                        _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: Connect: before set data handler");
                    }
                    // OnData is static and reaches this object through Instance. It is attached
                    // before _Serial is updated on the next line, so a data set arriving in
                    // between is compared against the old serial and dropped by OnData's serial
                    // filter.
                    _goSensor.SetDataHandler(OnData);
                    // _Serial is set only after every SDK step has succeeded. The announcement
                    // that follows sends this value, and OnData and the Request* answers use it
                    // from here on.
                    _Serial = NewSerial;
                }

                // initial message sending to clients
                this.SendInitMessages();
            }
            catch (KException e)
            {
                // Both catch blocks undo a partial connection with Disconnect(false). That call
                // stops and disconnects the sensor object if one was found, then sends
                // OnSensorIsChanged with the serial that remains, which is 0 when its teardown
                // succeeded.
                b = false;
                this.Disconnect(false);
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: Connect: KException: " + e.Message + " || " + e.ToString());
                }
            }
            catch (Exception e)
            {
                b = false;
                this.Disconnect(false);
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: Connect: Exception: " + e.Message + " || " + e.ToString());
                }
            }

            if (Constants.MyLogLevel <= Types.LogLevel.Debug)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: Connect: End; Success: " + b.ToString());
            }

            return b;
        }

        /// <summary>
        /// This method sends the initial messages of the serial number and the sensor instace via the message handler.
        /// </summary>
        private void SendInitMessages()
        {
            // Publishes the current _Serial through OnSensorIsChanged. The delegate is invoked
            // without a null check; it is set in the constructor. Any exception from it or from
            // the MessageHandler receiver is caught and logged here and does not reach Connect or
            // Disconnect. After a successful Disconnect the value sent is 0.
            try
            {
                // inform connection of new sensor with new serial
                this.OnSensorIsChanged(this, new MessageHandler_Data.SensorSerial_EventArgs(_Serial));
            }
            catch (KException e)
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: Connect: KException: " + e.Message + " || " + e.ToString());
                }
            }
            catch (Exception e)
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: Connect: Exception: " + e.Message + " || " + e.ToString());
                }
            }
        }

        /// <summary>
        /// This method checks if a sensor is present.
        /// </summary>
        /// <returns>True if a sensor is available (otherwiese false).</returns>
        private bool SensorIsPresent()
        {
            // Reads _goSensor without taking _sensorLock, so the answer can be outdated by the
            // time the caller acts on it. The polling thread therefore still handles a failing
            // GetState as its own case (-1000).
            try
            {
                if (_goSensor != null)
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: SensorIsPresent: Exception: " + e.Message + " || " + e.ToString());
                }
            }

            return false;
        }

        /// <summary>
        /// This method closes the connection to the sensor and deinitilizes the instance of the sensor object.
        /// This method uses the locking mechanism of .Net to protect shared objects from thread conflatation.
        /// This method does not check the synchronization between the sensor software and the DLL.
        /// </summary>
        /// <param name="SuppressNotify">If it is true, there are no messages on the message queue. Otherwise there is a OnSensorIsChanged message with the disconnected serial sended.</param>
        /// <returns>True on success.</returns>
        public bool Disconnect(bool SuppressNotify)
        {
            // Tears a connection down in this order: stop (only if Running), disable data, detach
            // OnData, cancel pending communication, disconnect. It then clears _goSensor and
            // _Serial. The sequence runs under _sensorLock with a 2000 ms wait, longer than the
            // 1000 ms most other operations use. On a timeout nothing is changed and false is
            // returned.
            if (Constants.MyLogLevel <= Types.LogLevel.Message)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Message, System.DateTime.Now, "Sensor: Disconnect: Start: Existing serial: " + _Serial.ToString());
            }

            bool b = false;
            bool lck = false;
            try
            {
                // Without a sensor the lock is skipped entirely and success is reported; only an
                // existing sensor object needs the guarded teardown.
                if (_goSensor != null)
                {
                    System.Threading.Monitor.TryEnter(_sensorLock, 2000, ref lck);
                    if (lck == true)
                    {
                        // disable the data stream
                        if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                        {
                            _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: Disconnect: before stopping sensor");
                        }
                        // Stop is issued only from Running. From any other state the sequence goes
                        // straight to disabling the data stream.
                        if (_goSensor.State == GoState.Running)
                        {
                            _goSensor.Stop();
                        }

                        if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                        {
                            _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: Disconnect: before disable data");
                        }
                        _goSensor.EnableData(false);

                        // remove the reference to the data handler
                        if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                        {
                            _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: Disconnect: before set data handler to null");
                        }
                        // The data handler is cleared before Cancel and Disconnect. OnData also
                        // waits on _sensorLock, so a callback already waiting runs only after this
                        // method releases the lock. By then _Serial is 0, and the serial filter
                        // discards that data set.
                        _goSensor.SetDataHandler(null);

                        // cancel communication
                        if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                        {
                            _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: Disconnect: before cancel communication");
                        }
                        _goSensor.Cancel();


                        // now disconnect
                        if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                        {
                            _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: Disconnect: before disconnect");
                        }
                        _goSensor.Disconnect();


                        // The null reference is what the other methods test for "No sensor is in
                        // use!". Resetting _Serial to 0 makes OnData reject data sets from the old
                        // sensor and makes SendInitMessages announce 0.
                        _goSensor = null;                   // !!important to clear the instance (NULL reference)
                        _Serial = 0;                        // no valid sensor serial number

                        // b becomes true only when the whole sequence ran. An SDK exception midway
                        // leaves b false and leaves _goSensor and _Serial untouched, because the
                        // clearing above is skipped.
                        b = true;
                    }
                    else
                    {
                        // On a lock timeout the sensor stays connected and _Serial keeps its
                        // value. The notification below still runs unless suppressed, and it then
                        // announces that unchanged serial.
                        b = false;
                        if (Constants.MyLogLevel <= Types.LogLevel.Error)
                        {
                            _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: Disconnect: Time out on waiting of lock");
                        }
                    }
                }
                else
                {
                    if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                    {
                        _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: Disconnect: no sensor is in use");
                    }
                    b = true;  // successful anyway!
                }

                // Runs on success, on lock timeout and in the no-sensor case, but not after an
                // exception, which jumps past it. It sits inside the try, so when the lock was
                // taken the OnSensorIsChanged handlers run while _sensorLock is still held.
                if (SuppressNotify == false)
                {
                    // inform connection of new zero sensor
                    this.SendInitMessages();
                }
            }
            catch (KException e)
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: Disconnect: KException: " + e.Message + " || " + e.ToString());
                }
            }
            catch (Exception e)
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: Disconnect: Exception: " + e.Message + " || " + e.ToString());
                }
            }
            finally
            {
                // The lock is released here, after the notification above. lck makes Exit run only
                // when TryEnter succeeded.
                if (lck == true)
                {
                    System.Threading.Monitor.Exit(_sensorLock);
                }
            }

            if (Constants.MyLogLevel <= Types.LogLevel.Debug)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: Disconnect: End: Success: " + b.ToString());
            }

            return b;
        }

        /// <summary>
        /// This method checks the buddy sensors.
        /// This method uses the locking mechanism of .Net to protect shared objects from thread conflatation.
        /// </summary>
        /// <param name="BuddyCount">Number of buddy sensors.</param>
        /// <param name="BuddySerial">Serial number of the buddy sensor.</param>
        /// <param name="BuddyState">State of the buddy sensor.</param>
        /// <returns>True on success.</returns>
        private bool BuddyCheck(out int BuddyCount, out int[] BuddySerial, out GoBuddyState[] BuddyState)
        {
            // All outputs are set first, so every return path hands back defined values: a count
            // of 0 and null arrays when the lock or the sensor is missing.
            BuddyCount = 0;
            BuddySerial = null;
            BuddyState = null;

            if (Constants.MyLogLevel <= Types.LogLevel.Debug)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: BuddyCheck: Start");
            }

            bool b = false;
            bool lck = false;

            try
            {
                System.Threading.Monitor.TryEnter(_sensorLock, 1000, ref lck);
                if (lck == true)
                {
                    if (_goSensor == null)
                    {
                        if (Constants.MyLogLevel <= Types.LogLevel.Error)
                        {
                            _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: BuddyCheck: no sensor is specified");
                        }
                        throw new Exception("No sensor is in use!");
                    }

                    // The arrays are allocated only for a positive count. With a count of 0 they
                    // stay null, the loop below does not run, and the method still succeeds, so
                    // callers must accept null arrays on success. Example: a count of 2 gives
                    // arrays of length 2 filled from BuddiesAt(0) and BuddiesAt(1), with each ID
                    // cast to int.
                    BuddyCount = (int)_goSensor.BuddiesCount();
                    if (BuddyCount > 0)
                    {
                        if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                        {
                            _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: BuddyCheck: Buddy count: " + BuddyCount.ToString());
                        }

                        BuddySerial = new int[BuddyCount];
                        BuddyState = new GoBuddyState[BuddyCount];
                    }

                    for (int i = 0; i < BuddyCount; i++)
                    {
                        GoSensorInfo aBudd = _goSensor.BuddiesAt((uint)i);

                        BuddySerial[i] = (int)aBudd.Id;
                        BuddyState[i] = aBudd.BuddyableStatus;

                        if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                        {
                            _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: BuddyCheck: " + (i + 1).ToString() + ". Buddy serial: " + aBudd.Id + "   State: " + aBudd.BuddyableStatus.ToString());
                        }
                    }

                    b = true;
                }
                else
                {
                    b = false;
                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    {
                        _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: BuddyCheck: Time out on waiting on lock");
                    }
                }
            }
            catch (KException e)
            {
                // On failure the arrays are reset to null, but BuddyCount keeps whatever was read.
                // A caller should therefore check the return value before trusting the count.
                b = false;
                BuddySerial = null;
                BuddyState = null;
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: BuddyCheck: KException: " + e.Message + " || " + e.ToString());
                }
            }
            catch (Exception e)
            {
                b = false;
                BuddySerial = null;
                BuddyState = null;
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: BuddyCheck: Exception: " + e.Message + " || " + e.ToString());
                }
            }
            finally
            {
                if (lck == true)
                {
                    System.Threading.Monitor.Exit(_sensorLock);
                }
            }

            if (Constants.MyLogLevel <= Types.LogLevel.Debug)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: BuddyCheck: End; Success: " + b.ToString());
            }

            return b;
        }

        /// <summary>
        /// This method checks if the sensor is aligned.
        /// This method uses the locking mechanism of .Net to protect shared objects from thread conflatation.
        /// </summary>
        /// <param name="Aligned">True if aligned.</param>
        /// <returns>True on success.</returns>
        public bool IsAligned(out bool Aligned)
        {
            // Aligned is false on every path that does not read the sensor. sMessage collects the
            // exception text for the answer sent after the lock is released.
            Aligned = false;

            if (Constants.MyLogLevel <= Types.LogLevel.Debug)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: IsAligned: Start");
            }

            string sMessage = "";
            bool b = false;
            bool lck = false;

            try
            {
                System.Threading.Monitor.TryEnter(_sensorLock, 1000, ref lck);
                if (lck == true)
                {
                    if (_goSensor == null)
                    {
                        if (Constants.MyLogLevel <= Types.LogLevel.Error)
                        {
                            _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: IsAligned: no sensor is specified");
                        }
                        throw new Exception("No sensor is in use!");
                    }

                    // Only GoAlignmentState.Aligned counts as aligned; every other alignment state
                    // reads as false.
                    Aligned = (_goSensor.AlignmentState == GoAlignmentState.Aligned);

                    if (Constants.MyLogLevel <= Types.LogLevel.Message)
                    {
                        _generalLog.AddMessageToLogView(Types.LogLevel.Message, System.DateTime.Now, "Sensor: IsAligned: Aligned: " + Aligned.ToString());
                    }

                    b = true;
                }
                else
                {
                    b = false;
                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    {
                        _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: IsAligned: Time out on waiting on lock");
                    }
                }
            }
            catch (KException e)
            {
                b = false;
                sMessage = e.Message;
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: IsAligned: KException: " + e.Message + " || " + e.ToString());
                }
            }
            catch (Exception e)
            {
                b = false;
                sMessage = e.Message;
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: IsAligned: Exception: " + e.Message + " || " + e.ToString());
                }
            }
            finally
            {
                if (lck == true)
                {
                    System.Threading.Monitor.Exit(_sensorLock);
                }
            }

            // focus message  
            if (OnAnswerRequestedBoolParameter != null)
            {
                // The answer is published after the lock is released and on every path, including
                // failure. A lock timeout sends Aligned = false with an empty message, so only the
                // return value tells a timeout apart from a sensor that is not aligned.
                OnAnswerRequestedBoolParameter(this, new MessageHandler_Data.SensorParams_EventArgs(
                                                _Serial,
                                                Types.SensorParamRequestMessage_What.Aligned,
                                                Aligned,
                                                sMessage));
            }

            if (Constants.MyLogLevel <= Types.LogLevel.Debug)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: IsAligned: End; Success: " + b.ToString());
            }

            return b;
        }

        /// <summary>
        /// This method starts the alignment of the sensor.
        /// This method uses the locking mechanism of .Net to protect shared objects from thread conflatation.
        /// </summary>
        public void ExecuteAlignment()
        {
            // Raises no event on success. When an alignment data message arrives, OnData raises
            // OnAlignmentIsFinished and the Aligned flag. Only a failure here raises
            // OnAlignmentIsFinished directly.
            if (Constants.MyLogLevel <= Types.LogLevel.Debug)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: ExecuteAlignment: Start");
            }

            bool b = false;
            string sMessage = "";
            bool lck = false;

            try
            {
                System.Threading.Monitor.TryEnter(_sensorLock, 1000, ref lck);
                if (lck == true)
                {
                    if (_goSensor == null)
                    {
                        if (Constants.MyLogLevel <= Types.LogLevel.Error)
                        {
                            _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: ExecuteAlignment: no sensor is specified");
                        }
                        throw new Exception("No sensor is in use!");
                    }

                    // Alignment is not started from video mode. The scan mode is first switched to
                    // Surface for GoCategoryA and to Profile for GoCategoryB, and any other family
                    // throws. The new scan mode is written to the sensor setup and is not restored
                    // afterwards.
                    if (_goSensor.ScanMode == GoMode.Video)
                    {
                        if (_goSensor.Family == GoFamily.GoCategoryA)
                        {
                            _goSensor.Setup.ScanMode = GoMode.Surface;
                        }
                        else if (_goSensor.Family == GoFamily.GoCategoryB)
                        {
                            _goSensor.Setup.ScanMode = GoMode.Profile;
                        }
                        else
                        {
                            throw new Exception("G1 sensor!");
                        }
                    }

                    _goSensor.Align();

                    b = true;
                }
                else
                {
                    b = false;
                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    {
                        _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: ExecuteAlignment: Time out on waiting on lock");
                    }
                }
            }
            catch (KException e)
            {
                b = false;
                sMessage = e.Message;
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: ExecuteAlignment: KException: " + e.Message + " || " + e.ToString());
                }
            }
            catch (Exception e)
            {
                b = false;
                sMessage = e.Message;
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: ExecuteAlignment: Exception: " + e.Message + " || " + e.ToString());
                }
            }
            finally
            {
                if (lck == true)
                {
                    System.Threading.Monitor.Exit(_sensorLock);
                }
            }

            // On the failure path OnAlignmentIsFinished is raised through Instance with the
            // current serial, so listeners get a completion event even though no alignment ran.
            // The error text in sMessage is only logged, not sent.
            if (b == false)
            {
                // focus message  
                if (Instance.OnAlignmentIsFinished != null)
                {
                    Instance.OnAlignmentIsFinished(Instance, new MessageHandler_Data.SensorSerial_EventArgs(_Serial));
                }
            }

            if (Constants.MyLogLevel <= Types.LogLevel.Debug)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: ExecuteAlignment: End; Success: " + b.ToString());
            }
        }

        /// <summary>
        /// This method clears the alignment of the sensor.
        /// This method uses the locking mechanism of .Net to protect shared objects from thread conflatation.
        /// </summary>
        public void ClearAlignment()
        {
            if (Constants.MyLogLevel <= Types.LogLevel.Debug)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: ClearAlignment: Start");
            }

            string sMessage = "";
            bool b = false;
            bool lck = false;

            try
            {
                System.Threading.Monitor.TryEnter(_sensorLock, 1000, ref lck);
                if (lck == true)
                {
                    if (_goSensor == null)
                    {
                        if (Constants.MyLogLevel <= Types.LogLevel.Warning)
                        {
                            _generalLog.AddMessageToLogView(Types.LogLevel.Warning, System.DateTime.Now, "Sensor: ClearAlignment: no sensor is specified");
                        }
                        throw new Exception("No sensor is in use!");
                    }

                    // Refresh follows ClearAlignment before AlignmentState is read. The answer
                    // below carries that value with an empty message and is raised while
                    // _sensorLock is still held.
                    _goSensor.ClearAlignment();
                    _goSensor.Refresh();
                    bool aligned = (_goSensor.AlignmentState == GoAlignmentState.Aligned);

                    // focus message
                    if (OnAnswerRequestedBoolParameter != null)
                    {
                        this.OnAnswerRequestedBoolParameter(this, new MessageHandler_Data.SensorParams_EventArgs(
                                                                        this._Serial,
                                                                        Types.SensorParamRequestMessage_What.Aligned,
                                                                        aligned,
                                                                        ""));
                    }

                    b = true;
                }
                else
                {
                    b = false;
                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    {
                        _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: ClearAlignment: Time out on waiting on lock");
                    }
                }
            }
            catch (KException e)
            {
                b = false;
                sMessage = e.Message;
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: ClearAlignment: KException: " + e.Message + " || " + e.ToString());
                }
            }
            catch (Exception e)
            {
                b = false;
                sMessage = e.Message;
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: ClearAlignment: Exception: " + e.Message + " || " + e.ToString());
                }
            }
            finally
            {
                if (lck == true)
                {
                    System.Threading.Monitor.Exit(_sensorLock);
                }
            }

            // send plausibility message
            if (b == false)
            {
                // focus message
                if (OnAnswerRequestedBoolParameter != null)
                {
                    // The failure answer is sent after the lock is released. It carries Aligned =
                    // false with the error text, or with an empty text after a lock timeout.
                    this.OnAnswerRequestedBoolParameter(this, new MessageHandler_Data.SensorParams_EventArgs(
                                                                        this._Serial,
                                                                        Types.SensorParamRequestMessage_What.Aligned,
                                                                        false,
                                                                        sMessage));
                }
            }

            if (Constants.MyLogLevel <= Types.LogLevel.Debug)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: ClearAlignment: End; Success: " + b.ToString());
            }
        }

        /// <summary>
        /// This method requests the flag via the message handler.
        /// This method uses the locking mechanism of .Net to protect shared objects from thread conflatation.
        /// </summary>
        /// <param name="what">Specifies the flag value that will be requested.</param>
        private void RequestFlag(Types.SensorParamRequestMessage_What what)
        {
            // Only Aligned is answered. Any other value still takes the lock, logs
            // success and sends nothing.
            if (Constants.MyLogLevel <= Types.LogLevel.Debug)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: RequestFlag: Start, Flag: " + what.ToString());
            }

            string sMessage = "";
            bool b = false;
            // b carries the flag value that is sent, and bSuccess only the outcome that is logged.
            // The answer below is sent even when bSuccess is false, then with b = false and the
            // error text.
            bool bSuccess = false;
            bool lck = false;

            try
            {
                System.Threading.Monitor.TryEnter(_sensorLock, 1000, ref lck);
                if (lck == true)
                {
                    if (_goSensor == null)
                    {
                        if (Constants.MyLogLevel <= Types.LogLevel.Warning)
                        {
                            _generalLog.AddMessageToLogView(Types.LogLevel.Warning, System.DateTime.Now, "Sensor: RequestFlag: no sensor is specified");
                        }
                        throw new Exception("No sensor is in use!");
                    }

                    switch (what)
                    {
                        case Types.SensorParamRequestMessage_What.Aligned:
                            b = (_goSensor.AlignmentState == GoAlignmentState.Aligned);
                            if (Constants.MyLogLevel <= Types.LogLevel.Message)
                            {
                                _generalLog.AddMessageToLogView(Types.LogLevel.Message, System.DateTime.Now, "Sensor: RequestFlag: Aligned: " + b.ToString());
                            }
                            break;

                        default:
                            // no action
                            break;
                    }

                    bSuccess = true;
                }
                else
                {
                    bSuccess = false;
                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    {
                        _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: RequestFlag: Time out on waiting on lock");
                    }
                }
            }
            catch (KException e)
            {
                bSuccess = false;
                sMessage = e.Message;
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: RequestFlag: KException: " + e.Message + " || " + e.ToString());
                }
            }
            catch (Exception e)
            {
                bSuccess = false;
                sMessage = e.Message;
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: RequestFlag: Exception: " + e.Message + " || " + e.ToString());
                }
            }
            finally
            {
                if (lck == true)
                {
                    System.Threading.Monitor.Exit(_sensorLock);
                }
            }

            // focus message  
            if (what == Types.SensorParamRequestMessage_What.Aligned)
            {
                // The reply depends on the requested kind, not on success. An Aligned request
                // always gets a reply; any other kind never does.
                if (OnAnswerRequestedBoolParameter != null)
                {
                    OnAnswerRequestedBoolParameter(this, new MessageHandler_Data.SensorParams_EventArgs(
                                                    this._Serial,
                                                    Types.SensorParamRequestMessage_What.Aligned,
                                                    b,
                                                    sMessage));
                }
            }

            if (Constants.MyLogLevel <= Types.LogLevel.Debug)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: RequestFlag: End; Success: " + bSuccess.ToString());
            }
        }

        /// <summary>
        /// This method requests the sensor type via the messages handler.
        /// This method uses the locking mechanism of .Net to protect shared objects from thread conflatation.
        /// </summary>
        private void RequestSensorFamily()
        {
            if (Constants.MyLogLevel <= Types.LogLevel.Debug)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: RequestSensorFamily: Start");
            }

            string sMessage = "";
            // sensorType stays 0 unless the family is recognized, so 0 in the answer means
            // failure, with the error text, if any, in the message.
            int sensorType = 0;
            bool b = false;
            bool lck = false;

            try
            {
                System.Threading.Monitor.TryEnter(_sensorLock, 1000, ref lck);
                if (lck == true)
                {
                    if (_goSensor == null)
                    {
                        if (Constants.MyLogLevel <= Types.LogLevel.Warning)
                        {
                            _generalLog.AddMessageToLogView(Types.LogLevel.Warning, System.DateTime.Now, "Sensor: RequestSensorFamily: no sensor is specified");
                        }
                        throw new Exception("No sensor is in use!");
                    }

                    GoFamily f = _goSensor.Family;
                    // Families map to the integers clients receive: GoCategoryC gives 1,
                    // GoCategoryB gives 2 and GoCategoryA gives 3. Any other family throws, and
                    // the answer then carries 0 with "Unknown sensor family!".
                    if (f == GoFamily.GoCategoryC)
                    {
                        sensorType = 1;
                    }
                    else if (f == GoFamily.GoCategoryB)
                    {
                        sensorType = 2;
                    }
                    else if (f == GoFamily.GoCategoryA)
                    {
                        sensorType = 3;
                    }
                    else
                    {
                        if (Constants.MyLogLevel <= Types.LogLevel.Error)
                        {
                            _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: RequestSensorFamily: unknown sensor family");
                        }
                        throw new Exception("Unknown sensor family!");
                    }

                    if (Constants.MyLogLevel <= Types.LogLevel.Message)
                    {
                        _generalLog.AddMessageToLogView(Types.LogLevel.Message, System.DateTime.Now, "Sensor: RequestSensorFamily: SensorFamily: " + f.ToString());
                    }

                    b = true;
                }
                else
                {
                    b = false;
                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    {
                        _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: RequestSensorFamily: Time out on waiting on lock");
                    }
                }
            }
            catch (KException e)
            {
                b = false;
                sMessage = e.Message;
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: RequestSensorFamily: KException: " + e.Message + " || " + e.ToString());
                }
            }
            catch (Exception e)
            {
                b = false;
                sMessage = e.Message;
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: RequestSensorFamily: Exception: " + e.Message + " || " + e.ToString());
                }
            }
            finally
            {
                if (lck == true)
                {
                    System.Threading.Monitor.Exit(_sensorLock);
                }
            }

            // focus message  
            if (OnAnswerRequestSensorType != null)
            {
                // Sent on every path, tagged SensorGroup, after the lock has been released.
                OnAnswerRequestSensorType(this, new MessageHandler_Data.SensorParams_EventArgs(
                                                    this._Serial,
                                                    Types.SensorParamRequestMessage_What.SensorGroup,
                                                    sensorType,
                                                    sMessage));
            }

            if (Constants.MyLogLevel <= Types.LogLevel.Debug)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: RequestSensorFamily: End; Success: " + b.ToString());
            }
        }

        /// <summary>
        /// This method requests the serial number via the message handler.
        /// This method uses the locking mechanism of .Net to protect shared objects from thread conflatation.
        /// </summary>
        private void RequestSensorCurrSerial()
        {
            if (Constants.MyLogLevel <= Types.LogLevel.Debug)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: RequestSensorSerial: Start");
            }

            int serial = 0;
            bool b = false;
            bool lck = false;

            try
            {
                System.Threading.Monitor.TryEnter(_sensorLock, 1000, ref lck);
                if (lck == true)
                {
                    if (_goSensor == null)
                    {
                        if (Constants.MyLogLevel <= Types.LogLevel.Warning)
                        {
                            _generalLog.AddMessageToLogView(Types.LogLevel.Warning, System.DateTime.Now, "Sensor: RequestSensorSerial: no sensor is specified");
                        }
                        throw new Exception("No sensor is in use!");
                    }

                    // The serial comes from _Serial, the value stored by Connect, not from the
                    // sensor. The lock and null check only decide whether it is reported, and any
                    // failure reports 0.
                    serial = _Serial;
                    
                    if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                    {
                        _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: RequestSensorSerial: Serial: " + serial.ToString());
                    }

                    b = true;
                }
                else
                {
                    b = false;
                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    {
                        _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: RequestSensorSerial: Time out on waiting on lock");
                    }
                }
            }
            catch (KException e)
            {
                b = false;
                serial = 0;
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: RequestSensorSerial: KException: " + e.Message + " || " + e.ToString());
                }
            }
            catch (Exception e)
            {
                b = false;
                serial = 0;
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: RequestSensorSerial: Exception: " + e.Message + " || " + e.ToString());
                }
            }
            finally
            {
                if (lck == true)
                {
                    System.Threading.Monitor.Exit(_sensorLock);
                }
            }

            // focus message  
            if (OnAnswerRequestSensorSerial != null)
            {
                // This answer uses the constructor without a message, so the requested value
                // travels in the serial slot and a failure appears only as serial 0.
                OnAnswerRequestSensorSerial(this, new MessageHandler_Data.SensorParams_EventArgs(
                                                    serial,
                                                    Types.SensorParamRequestMessage_What.CurrSerial));
            }

            if (Constants.MyLogLevel <= Types.LogLevel.Debug)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: RequestSensorSerial: End; Success: " + b.ToString());
            }
        }

        /// <summary>
        /// This method requests the name of the current job via the message handler.
        /// This method uses the locking mechanism of .Net to protect shared objects from thread conflatation.
        /// </summary>
        private void RequestSensorCurrJobName()
        {
            if (Constants.MyLogLevel <= Types.LogLevel.Debug)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: RequestSensorCurrJobName: Start");
            }

            string sJobName = "";
            bool b = false;
            bool lck = false;

            try
            {
                System.Threading.Monitor.TryEnter(_sensorLock, 1000, ref lck);
                if (lck == true)
                {
                    if (_goSensor == null)
                    {
                        if (Constants.MyLogLevel <= Types.LogLevel.Warning)
                        {
                            _generalLog.AddMessageToLogView(Types.LogLevel.Warning, System.DateTime.Now, "Sensor: RequestSensorCurrJobName: no sensor is specified");
                        }
                        throw new Exception("No sensor is in use!");
                    }

                    bool s = false;
                    // LoadedJob fills the job name and a changed flag through ref parameters, and
                    // only the name is used here. An error is reported to the client as an empty
                    // name.
                    _goSensor.LoadedJob(ref sJobName, ref s);
                    if (Constants.MyLogLevel <= Types.LogLevel.Message)
                    {
                        _generalLog.AddMessageToLogView(Types.LogLevel.Message, System.DateTime.Now, "Sensor: RequestSensorCurrJobName: JobName: " + sJobName);
                    }

                    b = true;
                }
                else
                {
                    b = false;
                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    {
                        _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: RequestSensorCurrJobName: Time out on waiting on lock");
                    }
                }
            }
            catch (KException e)
            {
                b = false;
                sJobName = "";
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: RequestSensorCurrJobName: KException: " + e.Message + " || " + e.ToString());
                }
            }
            catch (Exception e)
            {
                b = false;
                sJobName = "";
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: RequestSensorCurrJobName: Exception: " + e.Message + " || " + e.ToString());
                }
            }
            finally
            {
                if (lck == true)
                {
                    System.Threading.Monitor.Exit(_sensorLock);
                }
            }

            // focus message  
            if (OnAnswerRequestSensorJobName != null)
            {
                OnAnswerRequestSensorJobName(this, new MessageHandler_Data.SensorParams_EventArgs(
                                                    this._Serial,
                                                    Types.SensorParamRequestMessage_What.CurrJobName,
                                                    sJobName));
            }

            if (Constants.MyLogLevel <= Types.LogLevel.Debug)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: RequestSensorCurrJobName: End; Success: " + b.ToString());
            }
        }

        /// <summary>
        /// This method requests the name of the current sensor state via the message handler.
        /// This method uses the locking mechanism of .Net to protect shared objects from thread conflatation.
        /// </summary>
        private void RequestSensorCurrState()
        {
            if (Constants.MyLogLevel <= Types.LogLevel.Debug)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: RequestSensorState: Start");
            }

            // Three codes stand in for a real state. -1 is used for no sensor, for a lock timeout
            // and for any non-SDK exception; -1000 is used only for a KException. Example: a
            // sensor missing at call time throws "No sensor is in use!", which lands in the
            // general catch and keeps -1.
            int state = -1;
            bool b = false;
            bool lck = false;

            try
            {
                System.Threading.Monitor.TryEnter(_sensorLock, 1000, ref lck);
                if (lck == true)
                {
                    if (_goSensor == null)
                    {
                        if (Constants.MyLogLevel <= Types.LogLevel.Warning)
                        {
                            _generalLog.AddMessageToLogView(Types.LogLevel.Warning, System.DateTime.Now, "Sensor: RequestSensorState: no sensor is specified");
                        }
                        state = -1;
                        throw new Exception("No sensor is in use!");
                    }

                    // Clients receive the numeric value of the SDK state.
                    state = (int)_goSensor.State;
                    if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                    {
                        _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: RequestSensorState: State: " + state.ToString());
                    }

                    b = true;
                }
                else
                {
                    b = false;
                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    {
                        _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: RequestSensorState: Time out on waiting on lock");
                    }
                }
            }
            catch (KException e)
            {
                b = false;
                state = -1000;
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: RequestSensorState: KException: " + e.Message + " || " + e.ToString());
                }
            }
            catch (Exception e)
            {
                b = false;
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: RequestSensorState: Exception: " + e.Message + " || " + e.ToString());
                }
            }
            finally
            {
                if (lck == true)
                {
                    System.Threading.Monitor.Exit(_sensorLock);
                }
            }

            // focus message  
            if (OnAnswerRequestSensorState != null)
            {
                // Sent on every path after the lock is released, tagged CurrSensorState and
                // carrying no error text.
                OnAnswerRequestSensorState(this, new MessageHandler_Data.SensorParams_EventArgs(
                                                    this._Serial,
                                                    Types.SensorParamRequestMessage_What.CurrSensorState,
                                                    state));
            }

            if (Constants.MyLogLevel <= Types.LogLevel.Debug)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: RequestSensorState: End; Success: " + b.ToString());
            }
        }

        /// <summary>
        /// This method requestes the exposure setting via the message handler.
        /// This method uses the locking mechanism of .Net to protect shared objects from thread conflatation.
        /// </summary>
        private void RequestSensorExposure()
        {
            if (Constants.MyLogLevel <= Types.LogLevel.Debug)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: RequestSensorExposure: Start");
            }

            string sMessage = "";
            // Mode and limits start at -1 and the list at null, and each is replaced as it is
            // read. A failure after the mode and limit reads therefore still reports the real mode
            // and limits, while the list is sent as null.
            int exposureMode = -1;
            double exposureMin = -1;
            double exposureMax = -1;
            List<double> exposure = null;
            bool b = false;
            bool lck = false;

            try
            {
                System.Threading.Monitor.TryEnter(_sensorLock, 1000, ref lck);
                if (lck == true)
                {
                    if (_goSensor == null)
                    {
                        if (Constants.MyLogLevel <= Types.LogLevel.Warning)
                        {
                            _generalLog.AddMessageToLogView(Types.LogLevel.Warning, System.DateTime.Now, "Sensor: RequestSensorExposure: no sensor is specified");
                        }
                        throw new Exception("No sensor is in use!");
                    }

                    GoSetup gosetup = _goSensor.Setup;
                    GoExposureMode mode = gosetup.GetExposureMode(GoRole.Main);
                    exposureMode = (int)mode;
                    exposureMin = gosetup.GetExposureLimitMin(GoRole.Main);
                    exposureMax = gosetup.GetExposureLimitMax(GoRole.Main);

                    // The list layout depends on the mode. Single gives one value, Multiple one
                    // value per exposure step in step order, and Dynamic two values [minimum,
                    // maximum]. SetSensorExposure checks the same layout. Example: Multiple with
                    // steps 100 and 250 gives [100, 250].
                    switch ((int)mode)
                    {
                        case GoExposureMode.Single:
                            double exp = gosetup.GetExposure(GoRole.Main);
                            exposure = new List<double>();
                            exposure.Add(exp);
                            break;

                        case GoExposureMode.Multiple:
                            int count = (int)gosetup.GetExposureStepCount(GoRole.Main);
                            exposure = new List<double>();
                            for (long i = 0; i < count; i++)
                            {
                                exposure.Add(gosetup.GetExposureStep(GoRole.Main, i));
                            }
                            break;

                        case GoExposureMode.Dynamic:
                            double min = gosetup.GetDynamicExposureMin(GoRole.Main);
                            double max = gosetup.GetDynamicExposureMax(GoRole.Main);
                            exposure = new List<double>();
                            exposure.Add(min);
                            exposure.Add(max);
                            break;

                        default:
                            if (Constants.MyLogLevel <= Types.LogLevel.Error)
                            {
                                _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: RequestSensorExposure: Unknown exposure mode!");
                            }
                            throw new Exception("Unknown exposure mode!");
                    }

                    if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                    {
                        string s = "Sensor: RequestSensorExposure: Mode: " + exposureMode.ToString() + "   MinLimit: " + exposureMin.ToString("F1") + "   MaxLimit: " + exposureMax.ToString("F1");
                        // The debug line lists every value with one decimal, for example "1.value:
                        // 100.0   2.value: 250.0".
                        for (int i = 0; i < exposure.Count; i++)
                        {
                            s = s + "   " + (i + 1).ToString() + ".value: " + exposure[i].ToString("F1");
                        }
                        _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, s);
                    }

                    b = true;
                }
                else
                {
                    b = false;
                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    {
                        _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: RequestSensorExposure: Time out on waiting on lock");
                    }
                }
            }
            catch (KException e)
            {
                b = false;
                sMessage = e.Message;
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: RequestSensorExposure: KException: " + e.Message + " || " + e.ToString());
                }
            }
            catch (Exception e)
            {
                b = false;
                sMessage = e.Message;
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: RequestSensorExposure: Exception: " + e.Message + " || " + e.ToString());
                }
            }
            finally
            {
                if (lck == true)
                {
                    System.Threading.Monitor.Exit(_sensorLock);
                }
            }

            // focus message  
            if (OnGetSensorExposure != null)
            {
                // Success sends the list with an empty message; failure sends a null list with the
                // error text. Both use the Serial property, which returns _Serial.
                if (b == true)
                {
                    OnGetSensorExposure(this, new MessageHandler_Data.SensorExposure_EventArgs(
                                                    this.Serial,
                                                    exposureMode,
                                                    exposureMin,
                                                    exposureMax,
                                                    exposure,
                                                    ""));
                }
                else
                {
                    OnGetSensorExposure(this, new MessageHandler_Data.SensorExposure_EventArgs(
                                                    this.Serial,
                                                    exposureMode,
                                                    exposureMin,
                                                    exposureMax,
                                                    null,
                                                    sMessage));
                }
            }

            if (Constants.MyLogLevel <= Types.LogLevel.Debug)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: RequestSensorExposure: End; Success: " + b.ToString());
            }
        }

        /// <summary>
        /// This method sets the exposure setting via the message handler.
        /// This method uses the locking mechanism of .Net to protect shared objects from thread conflatation.
        /// </summary>
        /// <param name="exposureMode">Exposure setting value that will be set.</param>
        /// <param name="values">New values for the exposure setting.</param>
        private void SetSensorExposure(int exposureMode, List<double> values)
        {
            // Validates everything before changing the sensor, in this order: sensor present, mode
            // one of Single, Multiple or Dynamic, mode offered by this sensor, values present,
            // then value count and range for the mode. Only then is the mode switched, if it
            // differs, and the values written. Whatever the outcome, the current settings are read
            // back and sent through RequestSensorExposure.
            if (Constants.MyLogLevel <= Types.LogLevel.Debug)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: SetSensorExposure: Start; mode: " + exposureMode.ToString());
            }

            bool b = false;
            bool lck = false;

            try
            {
                System.Threading.Monitor.TryEnter(_sensorLock, 1000, ref lck);
                if (lck == true)
                {
                    if (_goSensor == null)
                    {
                        if (Constants.MyLogLevel <= Types.LogLevel.Warning)
                        {
                            _generalLog.AddMessageToLogView(Types.LogLevel.Warning, System.DateTime.Now, "Sensor: SetSensorExposure: no sensor is specified");
                        }
                        throw new Exception("No sensor is in use!");
                    }

                    if ((exposureMode != (int)GoExposureMode.Single)
                        && (exposureMode != (int)GoExposureMode.Multiple)
                        && (exposureMode != (int)GoExposureMode.Dynamic))
                    {
                        if (Constants.MyLogLevel <= Types.LogLevel.Error)
                        {
                            _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: SetSensorExposure: Unknown exposure mode!");
                        }
                        throw new Exception("Unknown exposure mode!");
                    }

                    GoSetup gosetup = _goSensor.Setup;
                    // The sensor's own option list decides whether a mode is allowed. It is
                    // searched for an option whose Value equals the requested mode, so a mode the
                    // sensor does not offer is rejected before anything is written.
                    long countModes = gosetup.GetExposureModeOptionCount(GoRole.Main);
                    bool found = false;
                    for (long i = 0; i < countModes; i++)
                    {
                        if (gosetup.GetExposureModeOption(GoRole.Main, i).Value == exposureMode)
                        {
                            found = true;
                            break;
                        }
                    }
                    if (found == false)
                    {
                        if (Constants.MyLogLevel <= Types.LogLevel.Error)
                        {
                            _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: SetSensorExposure: The exposure mode is not allowed for this sensor!");
                        }
                        throw new Exception("The exposure mode is not allowed for this sensor!");
                    }


                    // Limits and the old mode are read before any change. Every value is checked
                    // against these limits, and the mode is written only when it differs from the
                    // old one.
                    double exposureMin = gosetup.GetExposureLimitMin(GoRole.Main);
                    double exposureMax = gosetup.GetExposureLimitMax(GoRole.Main);
                    GoExposureMode oldmode = gosetup.GetExposureMode(GoRole.Main);

                    // A null list is rejected for every mode; an empty list fails the per-mode
                    // count checks below instead.
                    if (values == null)
                    {
                        if (Constants.MyLogLevel <= Types.LogLevel.Error)
                        {
                            _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: SetSensorExposure: Missing exposure values!");
                        }
                        throw new Exception("Missing exposure values!");
                    }

                    switch (exposureMode)
                    {
                        case (int)GoExposureMode.Single:
                            // Single needs exactly one value inside [min, max]. Example with
                            // limits 10 to 1000: [500] is accepted, while [5] and [500, 600] are
                            // rejected.
                            if (values.Count != 1)
                            {
                                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                                {
                                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: SetSensorExposure: Wrong count of exposure values (1)!");
                                }
                                throw new Exception("Wrong count of exposure values (1)!");
                            }
                            if ((values[0] < exposureMin) || (values[0] > exposureMax))
                            {
                                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                                {
                                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: SetSensorExposure: Exposure value is out of range!");
                                }
                                throw new Exception("Exposure value is out of range!");
                            }
                            if ((GoExposureMode)exposureMode != oldmode)
                            {
                                gosetup.SetExposureMode(GoRole.Main, (GoExposureMode)exposureMode);
                            }
                            gosetup.SetExposure(GoRole.Main, values[0]);
                            break;

                        case (int)GoExposureMode.Multiple:
                            GoFamily gofamily = _goSensor.Family;
                            if (values.Count < 1)
                            {
                                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                                {
                                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: SetSensorExposure: Too few exposure steps!");
                                }
                                throw new Exception("Too few exposure steps!");
                            }
                            // The allowed step count depends on the family: 5 for GoCategoryB, 3
                            // for GoCategoryA and 1 for any other. Example: four steps on
                            // GoCategoryA fail with "Too many exposure steps!", and one step
                            // passes on any family.
                            int countMax = 1;
                            if (gofamily == GoFamily.GoCategoryB)
                            {
                                countMax = 5;
                            }
                            else if (gofamily == GoFamily.GoCategoryA)
                            {
                                countMax = 3;
                            }
                            if (values.Count > countMax)
                            {
                                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                                {
                                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: SetSensorExposure: Too many exposure steps!");
                                }
                                throw new Exception("Too many exposure steps!");
                            }
                            for (int i = 0; i < values.Count; i++)
                            {
                                if ((values[i] < exposureMin) || (values[i] > exposureMax))
                                {
                                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                                    {
                                        _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: SetSensorExposure: An exposure step value is out of range!");
                                    }
                                    throw new Exception("An exposure step value is out of range!");
                                }
                            }
                            if ((GoExposureMode)exposureMode != oldmode)
                            {
                                gosetup.SetExposureMode(GoRole.Main, (GoExposureMode)exposureMode);
                            }
                            // Steps are replaced, not merged: the existing list is cleared and the
                            // new values are added in the given order.
                            gosetup.ClearExposureSteps(GoRole.Main);
                            for (int i = 0; i < values.Count; i++)
                            {
                                gosetup.AddExposureStep(GoRole.Main, values[i]);
                            }
                            break;

                        case (int)GoExposureMode.Dynamic:
                            // Dynamic needs exactly two values [min, max], both within the limits
                            // and with min strictly below max. Example: [200, 200] is rejected and
                            // [100, 400] is accepted.
                            if (values.Count != 2)
                            {
                                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                                {
                                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: SetSensorExposure: Wrong count of exposure values (2)!");
                                }
                                throw new Exception("Wrong count of exposure values (1)!");
                            }
                            if ((values[0] < exposureMin) || (values[0] > exposureMax)
                                || (values[1] < exposureMin) || (values[1] > exposureMax))
                            {
                                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                                {
                                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: SetSensorExposure: Exposure value is out of range!");
                                }
                                throw new Exception("Exposure value is out of range!");
                            }
                            if (values[0] >= values[1])
                            {
                                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                                {
                                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: SetSensorExposure: Min dynamic exposure must be smaller than the max dynamic exposure!");
                                }
                                throw new Exception("Sensor: SetSensorExposure: Min dynamic exposure must be smaller than the max dynamic exposure!");
                            }
                            if ((GoExposureMode)exposureMode != oldmode)
                            {
                                gosetup.SetExposureMode(GoRole.Main, (GoExposureMode)exposureMode);
                            }
                            double curMin = gosetup.GetDynamicExposureMin(GoRole.Main);
                            double curMax = gosetup.GetDynamicExposureMax(GoRole.Main);
                            // The write order keeps the stored minimum below the stored maximum
                            // after each single call. Example: current range 100 to 500, new range
                            // 600 to 900. Writing 600 as the minimum first would put it above the
                            // maximum of 500, so the maximum is written first (100 to 900), then
                            // the minimum (600 to 900). In the other branch the new minimum is
                            // below the current maximum, so writing it first keeps the order.
                            if (values[0] >= curMax)
                            {
                                gosetup.SetDynamicExposureMax(GoRole.Main, values[1]);
                                gosetup.SetDynamicExposureMin(GoRole.Main, values[0]);
                            }
                            else
                            {
                                gosetup.SetDynamicExposureMin(GoRole.Main, values[0]);
                                gosetup.SetDynamicExposureMax(GoRole.Main, values[1]);
                            }
                            break;
                    }

                    b = true;
                }
                else
                {
                    b = false;
                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    {
                        _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: SetSensorExposure: Time out on waiting on lock");
                    }
                }
            }
            catch (KException e)
            {
                b = false;
                string Message = e.Message;
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: SetSensorExposure: KException: " + e.Message + " || " + e.ToString());
                }
            }
            catch (Exception e)
            {
                b = false;
                string Message = e.Message;
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: SetSensorExposure: Exception: " + e.Message + " || " + e.ToString());
                }
            }
            finally
            {
                // The lock is released before the read-back RequestSensorExposure call, which
                // takes it again on its own. The client therefore receives the applied values on
                // success and the unchanged values on failure, but never the validation error
                // text.
                if (lck == true)
                {
                    System.Threading.Monitor.Exit(_sensorLock);
                }
            }

            // get the current exposure settings and send them
            RequestSensorExposure();


            if (Constants.MyLogLevel <= Types.LogLevel.Debug)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: SetSensorExposure: End; Success: " + b.ToString());
            }
        }

        /// <summary>
        /// This method requests the active area via the message handler.
        /// This method uses the locking mechanism of .Net to protect shared objects from thread conflatation.
        /// </summary>
        private void RequestSensorActiveArea()
        {
            if (Constants.MyLogLevel <= Types.LogLevel.Debug)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: RequestSensorActiveArea: Start");
            }

            List<double> values = null;
            bool b = false;
            bool lck = false;

            try
            {
                System.Threading.Monitor.TryEnter(_sensorLock, 1000, ref lck);
                if (lck == true)
                {
                    if (_goSensor == null)
                    {
                        if (Constants.MyLogLevel <= Types.LogLevel.Warning)
                        {
                            _generalLog.AddMessageToLogView(Types.LogLevel.Warning, System.DateTime.Now, "Sensor: RequestSensorActiveArea: no sensor is specified");
                        }
                        throw new Exception("No sensor is in use!");
                    }

                    // Eighteen values in a fixed order, which receivers must index by position.
                    // Entries 0 to 5 are X, width, Y, length, Z and height. Entries 6 to 17 are
                    // the minimum and maximum limits of those six in the same order, so 6 and 7
                    // belong to X and 16 and 17 to height.
                    values = new List<double>();

                    GoSetup gosetup = _goSensor.Setup;
                    double val = gosetup.GetActiveAreaX(GoRole.Main);
                    values.Add(val);
                    val = gosetup.GetActiveAreaWidth(GoRole.Main);
                    values.Add(val);
                    val = gosetup.GetActiveAreaY(GoRole.Main);
                    values.Add(val);
                    val = gosetup.GetActiveAreaLength(GoRole.Main);
                    values.Add(val);
                    val = gosetup.GetActiveAreaZ(GoRole.Main);
                    values.Add(val);
                    val = gosetup.GetActiveAreaHeight(GoRole.Main);
                    values.Add(val);
                    val = gosetup.GetActiveAreaXLimitMin(GoRole.Main);
                    values.Add(val);
                    val = gosetup.GetActiveAreaXLimitMax(GoRole.Main);
                    values.Add(val);
                    val = gosetup.GetActiveAreaWidthLimitMin(GoRole.Main);
                    values.Add(val);
                    val = gosetup.GetActiveAreaWidthLimitMax(GoRole.Main);
                    values.Add(val);
                    val = gosetup.GetActiveAreaYLimitMin(GoRole.Main);
                    values.Add(val);
                    val = gosetup.GetActiveAreaYLimitMax(GoRole.Main);
                    values.Add(val);
                    val = gosetup.GetActiveAreaLengthLimitMin(GoRole.Main);
                    values.Add(val);
                    val = gosetup.GetActiveAreaLengthLimitMax(GoRole.Main);
                    values.Add(val);
                    val = gosetup.GetActiveAreaZLimitMin(GoRole.Main);
                    values.Add(val);
                    val = gosetup.GetActiveAreaZLimitMax(GoRole.Main);
                    values.Add(val);
                    val = gosetup.GetActiveAreaHeightLimitMin(GoRole.Main);
                    values.Add(val);
                    val = gosetup.GetActiveAreaHeightLimitMax(GoRole.Main);
                    values.Add(val);

                    if (Constants.MyLogLevel <= Types.LogLevel.Message)
                    {
                        // The log pairs each value with its limits: X0 with entries 6 and 7, XSize
                        // with 8 and 9, and so on up to ZSize with 16 and 17.
                        string s = "Sensor: RequestSensorActiveArea:\n     X0: " + values[0].ToString("F1") + "   X0_Min: " + values[6].ToString("F1") + "   X0_Max: " + values[7].ToString("F1")
                                    + "\n     XSize: " + values[1].ToString("F1") + "   XSize_Min: " + values[8].ToString("F1") + "   XSize_Max: " + values[9].ToString("F1")
                                    + "\n     Y0: " + values[2].ToString("F1") + "   Y0_Min: " + values[10].ToString("F1") + "   Y0_Max: " + values[11].ToString("F1")
                                    + "\n     YSize: " + values[3].ToString("F1") + "   YSize_Min: " + values[12].ToString("F1") + "   YSize_Max: " + values[13].ToString("F1")
                                    + "\n     Z0: " + values[4].ToString("F1") + "   Z0_Min: " + values[14].ToString("F1") + "   Z0_Max: " + values[15].ToString("F1")
                                    + "\n     ZSize: " + values[5].ToString("F1") + "   ZSize_Min: " + values[16].ToString("F1") + "   ZSize_Max: " + values[17].ToString("F1");
                        _generalLog.AddMessageToLogView(Types.LogLevel.Message, System.DateTime.Now, s);
                    }

                    b = true;
                }
                else
                {
                    b = false;
                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    {
                        _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: RequestSensorActiveArea: Time out on waiting on lock");
                    }
                }
            }
            catch (KException e)
            {
                b = false;
                string sError = e.Message;
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: RequestSensorActiveArea: KException: " + e.Message + " || " + e.ToString());
                }
            }
            catch (Exception e)
            {
                b = false;
                string sError = e.Message;
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: RequestSensorActiveArea: Exception: " + e.Message + " || " + e.ToString());
                }
            }
            finally
            {
                if (lck == true)
                {
                    System.Threading.Monitor.Exit(_sensorLock);
                }
            }

            // focus message  
            if (OnGetSensorActiveArea != null)
            {
                if (b == true)
                {
                    // Success sends the 18-value list and failure sends null. No error text is
                    // passed in either case.
                    OnGetSensorActiveArea(this, new MessageHandler_Data.DoubleList_EventArgs(
                                                    this.Serial,
                                                    values));
                }
                else
                {
                    OnGetSensorActiveArea(this, new MessageHandler_Data.DoubleList_EventArgs(
                                                    this.Serial,
                                                    null));
                }
            }

            if (Constants.MyLogLevel <= Types.LogLevel.Debug)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: RequestSensorActiveArea: End; Success: " + b.ToString());
            }
        }

        /// <summary>
        /// This method requests the descision limits via the message handler.
        /// This method uses the locking mechanism of .Net to protect shared objects from thread conflatation.
        /// </summary>
        /// <param name="MeasID">Measurement ID.</param>
        private void RequestSensorDecisionLimits(int MeasID)
        {
            if (Constants.MyLogLevel <= Types.LogLevel.Debug)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: RequestSensorDecisionLimits: Start; Meas-ID: " + MeasID.ToString());
            }

            string sError = "";
            double dMin = 0;
            double dMax = 0;
            bool b = false;
            bool lck = false;

            try
            {
                System.Threading.Monitor.TryEnter(_sensorLock, 1000, ref lck);
                if (lck == true)
                {
                    if (_goSensor == null)
                    {
                        if (Constants.MyLogLevel <= Types.LogLevel.Warning)
                        {
                            _generalLog.AddMessageToLogView(Types.LogLevel.Warning, System.DateTime.Now, "Sensor: RequestSensorDecisionLimits: no sensor is specified");
                        }
                        throw new Exception("No sensor is in use!");
                    }

                    // A negative measurement ID is rejected before the lookup, which also keeps
                    // the (UInt32) cast below from wrapping around.
                    if (MeasID < 0)
                    {
                        if (Constants.MyLogLevel <= Types.LogLevel.Error)
                        {
                            _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: RequestSensorDecisionLimits: invalid measurement ID");
                        }
                        throw new Exception("Invalid measurement ID!");
                    }

                    // The ID is looked up among the tools' measurements. An unknown ID throws and
                    // produces the failure answer.
                    GoMeasurement mea = _goSensor.Tools.FindMeasurementById((UInt32)MeasID);
                    if (mea == null)
                    {
                        if (Constants.MyLogLevel <= Types.LogLevel.Error)
                        {
                            _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: RequestSensorDecisionLimits: Measurement ID not found!");
                        }
                        throw new Exception("Measurement ID not found!");
                    }

                    dMin = mea.DecisionMin;
                    dMax = mea.DecisionMax;

                    if (Constants.MyLogLevel <= Types.LogLevel.Message)
                    {
                        string sDecision = "Sensor: RequestSensorDecisionLimits: Min: " + dMin.ToString("F1") + "   Max: " + dMax.ToString("F1");
                        _generalLog.AddMessageToLogView(Types.LogLevel.Message, System.DateTime.Now, sDecision);
                    }

                    b = true;
                }
                else
                {
                    b = false;
                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    {
                        _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: RequestSensorDecisionLimits: Time out on waiting on lock");
                    }
                }
            }
            catch (KException e)
            {
                b = false;
                sError = e.Message;
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: RequestSensorDecisionLimits: KException: " + e.Message + " || " + e.ToString());
                }
            }
            catch (Exception e)
            {
                b = false;
                sError = e.Message;
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: RequestSensorDecisionLimits: Exception: " + e.Message + " || " + e.ToString());
                }
            }
            finally
            {
                if (lck == true)
                {
                    System.Threading.Monitor.Exit(_sensorLock);
                }
            }

            // focus message
            if (OnAnswerRequestSensorDecisionLimits != null)
            {
                if (b == true)
                {
                    OnAnswerRequestSensorDecisionLimits(this, new MessageHandler_Data.SensorParams_EventArgs(
                                                               this.Serial,
                                                               Types.SensorParamRequestMessage_What.DecisionLimits,
                                                               MeasID,
                                                               dMin,
                                                               dMax,
                                                               sError));
                }
                else
                {
                    // The failure answer carries minimum 1.0 and maximum -1.0 with the error text,
                    // which is empty after a lock timeout. Both answers echo the requested MeasID.
                    OnAnswerRequestSensorDecisionLimits(this, new MessageHandler_Data.SensorParams_EventArgs(
                                                               this.Serial,
                                                               Types.SensorParamRequestMessage_What.DecisionLimits,
                                                               MeasID,
                                                               1.0,
                                                               -1.0,
                                                               sError));
                }
            }

            if (Constants.MyLogLevel <= Types.LogLevel.Debug)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: RequestSensorDecisionLimits: End; Success: " + b.ToString());
            }
        }

        /// <summary>
        /// This method requests the current jobname and the joblist via the message handler.
        /// This method uses the locking mechanism of .Net to protect shared objects from thread conflatation.
        /// </summary>
        private void RequestJobList()
        {
            if (Constants.MyLogLevel <= Types.LogLevel.Debug)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: RequestJobList: Start");
            }

            string sCurrentJobName = "";
            bool b = false;
            bool lck = false;

            try
            {
                System.Threading.Monitor.TryEnter(_sensorLock, 1000, ref lck);
                if (lck == true)
                {
                    if (_goSensor == null)
                    {
                        if (Constants.MyLogLevel <= Types.LogLevel.Warning)
                        {
                            _generalLog.AddMessageToLogView(Types.LogLevel.Warning, System.DateTime.Now, "Sensor: RequestJobList: no sensor is specified");
                        }
                        throw new Exception("No sensor is in use!");
                    }

                    bool s;
                    List<string> Joblist = null;
                    // GetCurrentJobName and GetJobList take _sensorLock again while this method
                    // holds it. Monitor locks are reentrant for the owning thread, so those inner
                    // TryEnter calls succeed at once. GetJobList also calls GetCurrentJobName
                    // itself, so the current name is read twice.
                    b = GetCurrentJobName(out sCurrentJobName, out s);
                    if (b == true)
                    {
                        b = GetJobList(ref Joblist);
                    }

                    // focus answer message
                    if (b == true)
                    {
                        // The success answer is raised while _sensorLock is still held. It carries
                        // the current job name and the list from GetJobList.
                        if (OnAnswerRequestedJobList != null)
                        {
                            OnAnswerRequestedJobList(this, new MessageHandler_Data.SensorListParams_EventArgs(
                                                               Types.SensorParamListRequestMessage_What.JobList,
                                                               this._Serial,
                                                               sCurrentJobName,
                                                               Joblist));
                        }
                    }
                }
                else
                {
                    b = false;
                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    {
                        _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: RequestJobList: Time out on waiting on lock");
                    }
                }
            }
            catch (KException e)
            {
                b = false;
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: RequestJobList: KException: " + e.Message + " || " + e.ToString());
                }
            }
            catch (Exception e)
            {
                b = false;
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: RequestJobList: Exception: " + e.Message + " || " + e.ToString());
                }
            }
            finally
            {
                if (lck == true)
                {
                    System.Threading.Monitor.Exit(_sensorLock);
                }
            }

            if (b == false)
            {
                // focus message  
                if (OnAnswerRequestedJobList != null)
                {
                    // The failure answer is sent after the lock is released. It carries a null
                    // list, plus the current job name if that was read before the failure,
                    // otherwise an empty name.
                    OnAnswerRequestedJobList(this, new MessageHandler_Data.SensorListParams_EventArgs(
                                                       Types.SensorParamListRequestMessage_What.JobList,
                                                       this._Serial,
                                                       sCurrentJobName,
                                                       null));
                }
            }

            if (Constants.MyLogLevel <= Types.LogLevel.Debug)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: RequestJobList: End; Success: " + b.ToString());
            }
        }

        /// <summary>
        /// This method determines the name of the current job.
        /// This method uses the locking mechanism of .Net to protect shared objects from thread conflatation.
        /// </summary>
        /// <param name="CurrentJobName">Name of the current job.</param>
        /// <param name="Changed">True if the job has been changed since the job was loaded.</param>
        /// <returns>True on success.</returns>
        public bool GetCurrentJobName(out string CurrentJobName, out bool Changed)
        {
            // Outputs are preset, so a failure returns an empty name and false.
            CurrentJobName = "";
            Changed = false;

            if (Constants.MyLogLevel <= Types.LogLevel.Debug)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: GetCurrentJobName: Start");
            }

            bool b = false;
            bool lck = false;

            try
            {
                System.Threading.Monitor.TryEnter(_sensorLock, 1000, ref lck);
                if (lck == true)
                {
                    if (_goSensor == null)
                    {
                        throw new Exception("No sensor is in use!");
                    }

                    // LoadedJob writes directly into the out parameters, and Changed is passed on
                    // exactly as the SDK reports it.
                    _goSensor.LoadedJob(ref CurrentJobName, ref Changed);

                    b = true;
                }
                else
                {
                    b = false;
                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    {
                        _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: GetCurrentJobName: Time out on waiting on lock");
                    }
                }
            }
            catch (KException e)
            {
                b = false;
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: GetCurrentJobName: KException: " + e.Message + " || " + e.ToString());
                }
            }
            catch (Exception e)
            {
                b = false;
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: GetCurrentJobName: Exception: " + e.Message + " || " + e.ToString());
                }
            }
            finally
            {
                if (lck == true)
                {
                    System.Threading.Monitor.Exit(_sensorLock);
                }
            }

            if (b == true)
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Message)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Message, System.DateTime.Now, "Sensor: GetCurrentJobName: End" +
                        ": Jobname: " + CurrentJobName + "  Changed: " + Changed.ToString());
                }
            }
            else
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: GetCurrentJobName: End with error");
                }
            }
            return b;
        }

        /// <summary>
        /// This method determines the list of all job names, that are registered at the sensor.
        /// This method uses the locking mechanism of .Net to protect shared objects from thread conflatation.
        /// </summary>
        /// <param name="JobList">List of job names as string array.</param>
        /// <returns>True on success.</returns>
        public bool GetJobList(ref List<string> JobList)
        {
            // The caller's list is reused (cleared) when given and created otherwise; because the
            // parameter is ref, a newly created list reaches the caller. An exception clears it
            // again, and a lock timeout leaves it empty, so a false result comes with an empty
            // list.
            if (JobList == null)
            {
                JobList = new List<string>();
            }
            else
            {
                JobList.Clear();
            }

            if (Constants.MyLogLevel <= Types.LogLevel.Debug)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: GetJobList: Start");
            }

            bool b = false;
            bool lck = false;

            try
            {
                System.Threading.Monitor.TryEnter(_sensorLock, 1000, ref lck);
                if (lck == true)
                {
                    if (_goSensor == null)
                    {
                        throw new Exception("No sensor is in use!");
                    }

                    string sJobName = "";
                    bool sChanged = false;

                    b = GetCurrentJobName(out sJobName, out sChanged);
                    // The unnamed placeholder is listed first, and only when it is the loaded job.
                    // Example: the loaded job is Constants.UnnamedJobName and the directory holds
                    // a.job, _live.job and b.job. The result is the placeholder, a.job, b.job.
                    if ((b == true) && (sJobName == Constants.UnnamedJobName))
                    {
                        string j = Constants.UnnamedJobName;
                        JobList.Add(j);
                        if (Constants.MyLogLevel <= Types.LogLevel.Message)
                        {
                            _generalLog.AddMessageToLogView(Types.LogLevel.Message, System.DateTime.Now, "Sensor: GetJobList: " + JobList.Count.ToString() + ". Jobname: " + "Unnamed");
                        }
                    }

                    // b is cleared again because the name lookup above only decides about the
                    // placeholder. A failed lookup does not stop the directory listing.
                    b = false;
                    long c = _goSensor.DirectoryFileCount("job", "", false);
                    for (long i = 0; i < c; i++)
                    {
                        sJobName = _goSensor.GetDirectoryFileName("job", "", false, i);
                        // _live.job is left out of the list. SetCurrentJobName copies the chosen
                        // job onto this file to make it current.
                        if (sJobName != "_live.job")
                        {
                            JobList.Add(sJobName);
                            if (Constants.MyLogLevel <= Types.LogLevel.Message)
                            {
                                _generalLog.AddMessageToLogView(Types.LogLevel.Message, System.DateTime.Now, "Sensor: GetJobList: " + JobList.Count.ToString() + ". Jobname: " + sJobName);
                            }
                        }
                    }

                    b = true;
                }
                else
                {
                    b = false;
                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    {
                        _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: GetJobList: Time out on waiting on lock");
                    }
                }
            }
            catch (KException e)
            {
                b = false;
                JobList.Clear();
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: GetJobList: KException: " + e.Message + " || " + e.ToString());
                }
            }
            catch (Exception e)
            {
                b = false;
                JobList.Clear();
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: GetJobList: Exception: " + e.Message + " || " + e.ToString());
                }
            }
            finally
            {
                if (lck == true)
                {
                    System.Threading.Monitor.Exit(_sensorLock);
                }
            }

            if (Constants.MyLogLevel <= Types.LogLevel.Debug)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: GetJobList: End; Success: " + b.ToString());
            }

            return b;
        }

        /// <summary>
        /// This method sets the current job name.
        /// This method uses the locking mechanism of .Net to protect shared objects from thread conflatation.
        /// </summary>
        /// <param name="currentJobName">Name of the current job.</param>
        /// <returns>True on success.</returns>
        public bool SetCurrentJobName(string currentJobName)
        {
            if (Constants.MyLogLevel <= Types.LogLevel.Debug)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: SetCurrentJobName: Start; job name: " + currentJobName);
            }

            // The unnamed placeholder that GetJobList may add has no job file to copy, so it is
            // refused before the lock is taken.
            if (currentJobName == Constants.UnnamedJobName)
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: SetCurrentJobName: Unnamed job cannot be set!");
                }
                return false;
            }

            bool b = false;
            bool lck = false;

            try
            {
                System.Threading.Monitor.TryEnter(_sensorLock, 1000, ref lck);
                if (lck == true)
                {
                    if (_goSensor == null)
                    {
                        throw new Exception("No sensor is in use!");
                    }

                    string jobName = "";
                    bool s = false;
                    _goSensor.LoadedJob(ref jobName, ref s);

                    // The copy runs only when the requested job differs from the loaded one. A
                    // missing file throws; otherwise the file is copied onto _live.job, which
                    // makes it the current job.
                    if (jobName != currentJobName)
                    {
                        if (_goSensor.FileExists(currentJobName) == false)
                        {
                            if (Constants.MyLogLevel <= Types.LogLevel.Error)
                            {
                                _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: SetCurrentJobName: Job name does not exist on the sensor!");
                            }
                            throw new Exception("Job name does not exist on the sensor!");
                        }
                        _goSensor.CopyFile(currentJobName, "_live.job");
                    }
                    if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                    {
                        _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: Send Current Job Changed Notify: JobName: " + currentJobName);
                    }
                    // The change notification is raised in both cases, including when the job was
                    // already loaded and nothing was copied. It is raised while _sensorLock is
                    // held and without a null check.
                    OnCurrentJobIsChanged(this, new MessageHandler_Data.SensorParams_EventArgs(this.Serial, currentJobName));

                    b = true;
                }
                else
                {
                    b = false;
                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    {
                        _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: SetCurrentJobName: Time out on waiting on lock");
                    }
                }
            }
            catch (KException e)
            {
                b = false;
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: SetCurrentJobName: KException: " + e.Message + " || " + e.ToString());
                }
            }
            catch (Exception e)
            {
                b = false;
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: SetCurrentJobName: Exception: " + e.Message + " || " + e.ToString());
                }
            }
            finally
            {
                if (lck == true)
                {
                    System.Threading.Monitor.Exit(_sensorLock);
                }
            }

            if (b == true)
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: SetCurrentJobName: End");
                }
            }
            else
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: SetCurrentJobName: End with error");
                }
            }
            return b;
        }

        /// <summary>
        /// This method determines the active area setting of the current job.
        /// This method uses the locking mechanism of .Net to protect shared objects from thread conflatation.
        /// </summary>
        /// <param name="XMin">Minimum value of the X setting.</param>
        /// <param name="XMax">Maximum value of the X setting.</param>
        /// <param name="YMin">Minimum value of the Y setting.</param>
        /// <param name="YMax">Maximum value of the Y setting.</param>
        /// <param name="ZMin">Minimum value of the Z setting.</param>
        /// <param name="ZMax">Maximum value of the Z setting.</param>
        /// <returns>True on success.</returns>
        public bool GetActiveAreaOfCurrentJob(out double XMin, out double XMax, out double YMin, out double YMax, out double ZMin, out double ZMax)
        {
            // All six outputs are 0 on failure. Maxima are computed as start plus extent: X 10
            // with width 40 gives XMin 10 and XMax 50, and Y uses length and Z uses height the
            // same way.
            XMin = XMax = YMin = YMax = ZMin = ZMax = 0;
            
            if (Constants.MyLogLevel <= Types.LogLevel.Debug)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: WorkSpaceCurrentJob: Start");
            }

            bool b = false;
            bool lck = false;

            try
            {
                System.Threading.Monitor.TryEnter(_sensorLock, 1000, ref lck);
                if (lck == true)
                {
                    if (_goSensor == null)
                    {
                        throw new Exception("No sensor is in use!");
                    }

                    GoSetup gosetup = _goSensor.Setup;
                    XMin = gosetup.GetActiveAreaX(GoRole.Main);
                    XMax = XMin + gosetup.GetActiveAreaWidth(GoRole.Main);
                    YMin = gosetup.GetActiveAreaY(GoRole.Main);
                    YMax = YMin + gosetup.GetActiveAreaLength(GoRole.Main);
                    ZMin = gosetup.GetActiveAreaZ(GoRole.Main);
                    ZMax = ZMin + gosetup.GetActiveAreaHeight(GoRole.Main);


                    b = true;
                }
                else
                {
                    b = false;
                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    {
                        _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: WorkSpaceCurrentJob: Time out on waiting on lock");
                    }
                }
            }
            catch (KException e)
            {
                b = false;
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: WorkSpaceCurrentJob: KException: " + e.Message + " || " + e.ToString());
                }
            }
            catch (Exception e)
            {
                b = false;
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: WorkSpaceCurrentJob: Exception: " + e.Message + " || " + e.ToString());
                }
            }
            finally
            {
                if (lck == true)
                {
                    System.Threading.Monitor.Exit(_sensorLock);
                }
            }

            if (b == true)
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Message)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Message, System.DateTime.Now, "Sensor: WorkSpaceCurrentJob: End" +
                        ";  XMin: " + XMin.ToString() + "  XMax: " + XMax.ToString()
                        + "  YMin: " + YMin.ToString() + "  YMax: " + YMax.ToString()
                        + "  ZMin: " + ZMin.ToString() + "  ZMax: " + ZMax.ToString());
                }
            }
            else
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: WorkSpaceCurrentJob: End with error");
                }
            }
            return b;
        }

        /// <summary>
        /// This method determines the sensor state.
        /// This method uses the locking mechanism of .Net to protect shared objects from thread conflatation.
        /// </summary>
        /// <param name="State">[out] Sensor state.</param>
        /// <returns>True on success.</returns>
        public bool GetState(ref GoState State)
        {
            // State.Value is set to -1 first, so a caller that ignores the return value still sees
            // a marker. Without a sensor nothing is logged, and the method returns false with
            // State still at -1.
            State.Value = -1;   // for runtime errors

            bool b = false;
            bool lck = false;

            try
            {
                System.Threading.Monitor.TryEnter(_sensorLock, 1000, ref lck);
                if (lck == true)
                {
                    // Unlike most methods here, a missing sensor does not throw; the method simply
                    // returns false. The polling thread reports that case as -1000 when
                    // SensorIsPresent had just returned true.
                    if (_goSensor != null)
                    {
                        State = _goSensor.State;
                        b = true;
                    }
                }
                else
                {
                    b = false;
                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    {
                        _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: GetSensorState: Time out on waiting on lock");
                    }
                }
            }
            catch (KException e)
            {
                b = false;
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: GetState: KException: " + e.Message + " || " + e.ToString());
                }
            }
            catch (Exception e)
            {
                b = false;
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: GetState: Exception: " + e.Message + " || " + e.ToString());
                }
            }
            finally
            {
                if (lck == true)
                {
                    System.Threading.Monitor.Exit(_sensorLock);
                }
            }
            return b;
        }

        /// <summary>
        /// This method sends the command to start the sensor.
        /// This method uses the locking mechanism of .Net to protect shared objects from thread conflatation.
        /// This method does not check the synchronization between the sensor software and the DLL.
        /// </summary>
        /// <returns>True on success.</returns>
        public bool Start()
        {
            if (Constants.MyLogLevel <= Types.LogLevel.Message)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Message, System.DateTime.Now, "Sensor: StartSensor: Start");
            }

            bool b = false;
            bool lck = false;

            try
            {
                // first we check the sensor state; the start is only allowed in the state ready
                // (this check MUST be done !!!, because if we don't do that, we get an error in
                // the gocator API that will be expressed as a "termination without a known reason"!!!)
                GoState gs = new GoState();
                // GetState takes and releases _sensorLock on its own, and the start itself takes
                // the lock again below. b keeps GetState's result, so with a Running sensor the
                // method returns true without issuing Start again.
                b = this.GetState(ref gs);

                if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: StartSensor: State: " + gs.ToString());
                }

                if (b == true)
                {
                    // There are three outcomes. Ready starts the sensor, Running leaves it as it
                    // is and still succeeds, and any other state fails with a log line. A failed
                    // GetState skips all three and returns false.
                    if (gs == Lmi3d.GoSdk.GoState.Ready)
                    {
                        System.Threading.Monitor.TryEnter(_sensorLock, 1000, ref lck);
                        if (lck == true)
                        {
                            if (_goSensor == null)
                            {
                                if (Constants.MyLogLevel <= Types.LogLevel.Warning)
                                {
                                    _generalLog.AddMessageToLogView(Types.LogLevel.Warning, System.DateTime.Now, "Sensor: StartSensor: no sensor is in use");
                                }
                                throw new Exception("No sensor is in use!");
                            }

                            _goSensor.Start();      // synchronous command; I think the state will switch to "Running" after finishing

                            // The lock order here is _sensorLock, then _lock_LastSensorState. The
                            // polling thread's GetState call has already released _sensorLock
                            // before that thread takes _lock_LastSensorState, so the two locks are
                            // never held in the reverse order.
                            lock (this._lock_LastSensorState)
                            {
                                // Overwriting the remembered state makes the next poll compare
                                // against this value instead of the state sent last. That poll
                                // therefore publishes its reading unless the reading happens to
                                // equal this number.
                                _pollStateThread_LastSensorState = 12222238;    // reinit
                            }

                            // raise event for sensor state change
                            this.OnSensorIsStarted(this, new MessageHandler_Data.SensorSerial_EventArgs(this.Serial));
                            // The start notification above is raised while _sensorLock is held and
                            // without a null check. It is sent only when this method actually
                            // issued Start, not when the sensor was already running.
                            if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                            {
                                _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: StartSensor: Sensor is started");
                            }
                        }
                        else
                        {
                            b = false;
                            if (Constants.MyLogLevel <= Types.LogLevel.Error)
                            {
                                _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: StartSensor: Time out on waiting on lock");
                            }
                        }
                    }
                    else if (gs != Lmi3d.GoSdk.GoState.Running)
                    {
                        if (Constants.MyLogLevel <= Types.LogLevel.Error)
                        {
                            _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: StartSensor: Sensor is not started because of wrong sensor state");
                        }
                        b = false;
                    }
                }
            }
            catch (KException e)
            {
                b = false;
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: StartSensor: KException: " + e.Message + " || " + e.ToString());
                }
            }
            catch (Exception e)
            {
                b = false;
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: StartSensor: Exception: " + e.Message + " || " + e.ToString());
                }
            }
            finally
            {
                if (lck == true)
                {
                    System.Threading.Monitor.Exit(_sensorLock);
                }
            }

            if (Constants.MyLogLevel <= Types.LogLevel.Debug)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: StartSensor: End; Success: " + b.ToString());
            }

            return b;
        }

        /// <summary>
        /// This method sends the command to stop the sensor.
        /// This method uses the locking mechanism of .Net to protect shared objects from thread conflatation.
        /// This method does not check the synchronization between the sensor software and the DLL.
        /// </summary>
        /// <returns>True on success.</returns>
        public bool Stop()
        {
            if (Constants.MyLogLevel <= Types.LogLevel.Message)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Message, System.DateTime.Now, "Sensor: StopSensor: Start");
            }

            bool b = false;
            bool lck = false;

            try
            {
                System.Threading.Monitor.TryEnter(_sensorLock, 1000, ref lck);
                if (lck == true)
                {
                    if (_goSensor == null)
                    {
                        if (Constants.MyLogLevel <= Types.LogLevel.Warning)
                        {
                            _generalLog.AddMessageToLogView(Types.LogLevel.Warning, System.DateTime.Now, "Sensor: StopSensor: no sensor is in use");
                        }
                        throw new Exception("No sensor is in use!");
                    }

                    // Stop is issued whatever the current state, unlike Start. The stop
                    // notification follows under the lock, and b becomes true only after both have
                    // succeeded.
                    _goSensor.Stop();       // synchronous

                    // raise event for sensor state change
                    this.OnSensorIsStopped(this, new MessageHandler_Data.SensorSerial_EventArgs(this.Serial));
                    if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                    {
                        _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: StopSensor: Sensor is stopped");
                    }
                    b = true;
                }
                else
                {
                    b = false;
                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: StopSensor: Time out on waiting on lock");
                    }
                }
            }
            catch (KException e)
            {
                b = false;
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: StopSensor: KException: " + e.Message + " || " + e.ToString());
                }
            }
            catch (Exception e)
            {
                b = false;
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: StopSensor: Exception: " + e.Message + " || " + e.ToString());
                }
            }
            finally
            {
                if (lck == true)
                {
                    System.Threading.Monitor.Exit(_sensorLock);
                }
            }

            if (Constants.MyLogLevel <= Types.LogLevel.Debug)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: StopSensor: End; Success: " + b.ToString());
            }

            return b;
        }

        /// <summary>
        /// This method sends the command to make a snapshot of the ongoing measurements of the sensor.
        /// This method uses the locking mechanism of .Net to protect shared objects from thread conflatation.
        /// This method does not check the synchronization between the sensor software and the DLL.
        /// </summary>
        /// <returns>True on success.</returns>
        public bool SnapShot()
        {
            if (Constants.MyLogLevel <= Types.LogLevel.Message)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Message, System.DateTime.Now, "Sensor: SnapShot: Start");
            }

            bool b = false;
            bool lck = false;

            try
            {
                System.Threading.Monitor.TryEnter(_sensorLock, 1000, ref lck);
                if (lck == true)
                {
                    if (_goSensor == null)
                    {
                        if (Constants.MyLogLevel <= Types.LogLevel.Warning)
                        {
                            _generalLog.AddMessageToLogView(Types.LogLevel.Warning, System.DateTime.Now, "Sensor: SnapShot: no sensor is in use");
                        }
                        throw new Exception("No sensor is in use!");
                    }

                    // OnSnapshotIsFinished is raised under the lock after Snapshot returns. If
                    // Snapshot throws, the notification is skipped and false is returned.
                    _goSensor.Snapshot();

                    if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                    {
                        _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: SnapShot: Snapshot is finished");
                    }

                    this.OnSnapshotIsFinished(this, new MessageHandler_Data.SensorSerial_EventArgs(this.Serial));

                    b = true;
                }
                else
                {
                    b = false;
                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    {
                        _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: SnapShot: Time out on waiting on lock");
                    }
                }
            }
            catch (KException e)
            {
                b = false;
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: SnapShot: KException: " + e.Message + " || " + e.ToString());
                }
            }
            catch (Exception e)
            {
                b = false;
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: SnapShot: Exception: " + e.Message + " || " + e.ToString());
                }
            }
            finally
            {
                if (lck == true)
                {
                    System.Threading.Monitor.Exit(_sensorLock);
                }
            }

            if (Constants.MyLogLevel <= Types.LogLevel.Debug)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: SnapShot: End; Success: " + b.ToString());
            }

            return b;
        }

        /// <summary>
        /// This method returns the name and ID of all tools of the current job.
        /// This method uses the locking mechanism of .Net to protect shared objects from thread conflatation.
        /// </summary>
        /// <param name="ToolNameList">[out] List of tool names.</param>
        /// <param name="ToolIDList">[out] List of tool IDs. ToolNameList and ToolIDList are connected with by position.</param>
        /// <returns>True on success.</returns>
        public bool GetToolNameList(ref List<string> ToolNameList, ref List<int> ToolIDList)
        {
            // Both lists are reused when given and created otherwise. Entries are added in tool
            // order, so index i of ToolNameList and of ToolIDList describe the same tool. Example:
            // tools "Width" (ID 3) and "Height" (ID 7) give ["Width", "Height"] and [3, 7]. An
            // exception clears both lists; after a lock timeout they are already empty.
            if (ToolNameList == null)
            {
                ToolNameList = new List<string>();
            }
            else
            {
                ToolNameList.Clear();
            }

            if (ToolIDList == null)
            {
                ToolIDList = new List<int>();
            }
            else 
            {
                ToolIDList.Clear();
            }

            if (Constants.MyLogLevel <= Types.LogLevel.Debug)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: GetToolNameList: Start");
            }

            bool b = false;
            bool lck = false;

            try
            {
                System.Threading.Monitor.TryEnter(_sensorLock, 1000, ref lck);
                if (lck == true)
                {
                    if (_goSensor == null)
                    {
                        throw new Exception("No sensor is in use!");
                    }

                    GoTools tools = _goSensor.Tools;

                    long toolCount = tools.ToolCount;
                    for (long i = 0; i < toolCount; i++)
                    {
                        GoTool tool = tools.GetTool(i);
                        ToolNameList.Add(tool.Name);
                        ToolIDList.Add(tool.ToolId);
                    }

                    b = true;
                }
                else
                {
                    b = false;
                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    {
                        _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: GetToolNameList: Time out on waiting on lock");
                    }
                }
            }
            catch (KException e)
            {
                b = false;
                ToolNameList.Clear();
                ToolIDList.Clear();
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: GetToolNameList: KException: " + e.Message + " || " + e.ToString());
                }
            }
            catch (Exception e)
            {
                b = false;
                ToolNameList.Clear();
                ToolIDList.Clear();
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: GetToolNameList: Exception: " + e.Message + " || " + e.ToString());
                }
            }
            finally
            {
                if (lck == true)
                {
                    System.Threading.Monitor.Exit(_sensorLock);
                }
            }

            if (Constants.MyLogLevel <= Types.LogLevel.Debug)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: GetToolNameList: End; Success: " + b.ToString());
            }
            return b;
        }

        /// <summary>
        /// This method returns a instance of a tool, that is specified by ID.
        /// This method uses the locking mechanism of .Net to protect shared objects from thread conflatation.
        /// </summary>
        /// <param name="ToolID">Tool ID.</param>
        /// <returns>Tool object or null.</returns>
        private GoTool GetToolByID(int ToolID)
        {
            GoTool t = null;

            if (Constants.MyLogLevel <= Types.LogLevel.Message)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Message, System.DateTime.Now, "Sensor: GetToolByID: Start; ID: " + ToolID.ToString());
            }

            bool b = false;
            bool lck = false;

            try
            {
                System.Threading.Monitor.TryEnter(_sensorLock, 1000, ref lck);
                if (lck == true)
                {
                    if (_goSensor == null)
                    {
                        throw new Exception("No sensor is in use!");
                    }

                    GoTools tools = _goSensor.Tools;
                    long toolCount = tools.ToolCount;
                    // The loop does not stop at the first match, so when several tools share an ID
                    // the last one in tool order is returned. No match throws, and the method then
                    // returns null, as it also does on a lock timeout.
                    for (long i = 0; i < toolCount; i++)
                    {
                        GoTool tool = tools.GetTool(i);
                        if (ToolID == tool.ToolId)
                        {
                            t = tool;
                        }
                    }

                    if (t != null)
                    {
                        b = true;
                    }
                    else
                    {
                        throw new Exception("No tool has the specified ID!");
                    }
                }
                else
                {
                    b = false;
                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    {
                        _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: GetToolByID: Time out on waiting on lock");
                    }
                }
            }
            catch (KException e)
            {
                b = false;
                t = null;
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: GetToolByID: KException: " + e.Message + " || " + e.ToString());
                }
            }
            catch (Exception e)
            {
                b = false;
                t = null;
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: GetToolByID: Exception: " + e.Message + " || " + e.ToString());
                }
            }
            finally
            {
                if (lck == true)
                {
                    System.Threading.Monitor.Exit(_sensorLock);
                }
            }

            if (Constants.MyLogLevel <= Types.LogLevel.Debug)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: GetToolByID: End; Success: " + b.ToString());
            }

            return t;
        }

        /// <summary>
        /// This method returns a instance of a tool, that is specified by name.
        /// This method uses the locking mechanism of .Net to protect shared objects from thread conflatation.
        /// </summary>
        /// <param name="ToolName">Tool name.</param>
        /// <returns>Tool object or null.</returns>
        private GoTool GetToolByName(string ToolName)
        {
            GoTool t = null;

            if (Constants.MyLogLevel <= Types.LogLevel.Message)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Message, System.DateTime.Now, "Sensor: GetToolByName: Start; Name: " + ToolName);
            }

            bool b = false;
            bool lck = false;

            try
            {
                System.Threading.Monitor.TryEnter(_sensorLock, 1000, ref lck);
                if (lck == true)
                {
                    if (_goSensor == null)
                    {
                        throw new Exception("No sensor is in use!");
                    }

                    GoTools tools = _goSensor.Tools;
                    
                    long toolCount = tools.ToolCount;
                    // Names are compared with ==, an exact, case-sensitive match. As in
                    // GetToolByID, the last matching tool wins, and null means not found, no
                    // sensor, or a lock timeout.
                    for (long i = 0; i < toolCount; i++)
                    {
                        GoTool tool = tools.GetTool(i);
                        if (ToolName == tool.Name)
                        {
                            t = tool;
                        }
                    }

                    if (t != null)
                    {
                        b = true;
                    }
                    else
                    {
                        throw new Exception("No tool has the specified name!");
                    }
                }
                else
                {
                    b = false;
                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    {
                        _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: GetToolByName: Time out on waiting on lock");
                    }
                }
            }
            catch (KException e)
            {
                b = false;
                t = null;
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: GetToolByName: KException: " + e.Message + " || " + e.ToString());
                }
            }
            catch (Exception e)
            {
                b = false;
                t = null;
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: GetToolByName: Exception: " + e.Message + " || " + e.ToString());
                }
            }
            finally
            {
                if (lck == true)
                {
                    System.Threading.Monitor.Exit(_sensorLock);
                }
            }

            if (Constants.MyLogLevel <= Types.LogLevel.Debug)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: GetToolByName: End; Success: " + b.ToString());
            }

            return t;
        }

        /// <summary>
        /// This method returns the configuration of the current loaded job.
        /// This method uses the locking mechanism of .Net to protect shared objects from thread conflatation.
        /// </summary>
        /// <param name="_job">Current job.</param>
        /// <returns>True on success.</returns>
        public bool GetCurrentJobConfig(ref Job _job)
        {
            if (Constants.MyLogLevel <= Types.LogLevel.Message)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Message, System.DateTime.Now, "Sensor: GetCurrentJobConfig: Start");
            }

            bool b = false;
            bool lck = false;

            try
            {
                // The caller's Job is reused (cleared) or created, and any failure clears it
                // again, so false comes with an empty Job. The job name is read through
                // GetCurrentJobName before this method takes _sensorLock itself.
                if (_job == null)
                {
                    _job = new Job();
                }
                else
                {
                    _job.Clear();
                }

                string sjobName = "";
                bool schanged = false;

                b = this.GetCurrentJobName(out sjobName, out schanged);
                if (b == false)
                {
                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    {
                        _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: GetCurrentJobConfig: Error on determination of the name of the current job!");
                    }
                    throw new Exception("Error on determination of the name of the current job!");
                }
                _job.JobName = sjobName;

                // From here on the whole configuration is read under one lock. The Output helpers
                // called in the loops take no lock of their own and rely on this one.
                System.Threading.Monitor.TryEnter(_sensorLock, 1000, ref lck);
                if (lck == true)
                {
                    GoTools tools = _goSensor.Tools;
                    long toolCount = tools.ToolCount;
                    for (long i = 0; i < toolCount; i++)
                    {
                        GoTool tool = tools.GetTool(i);

                        GoProfileTool pTool = null;
                        // A tool that is not a GoProfileTool makes the cast throw
                        // InvalidCastException, which is caught and turned into null. SourceDim
                        // then becomes 3, while a profile tool gives 2.
                        try
                        {
                            pTool = (GoProfileTool)tool;
                        }
                        catch (Exception)
                        {
                            pTool = null;
                        }

                        Tool t = new Tool();
                        t.ToolName = tool.Name;
                        t.ToolID = tool.ToolId;
                        t.ToolType = (int)tool.ToolType;
                        t.SourceDim = (pTool != null) ? 2 : 3;
                        if (Constants.MyLogLevel <= Types.LogLevel.Message)
                        {
                            _generalLog.AddMessageToLogView(Types.LogLevel.Message, System.DateTime.Now, "Sensor: GetCurrentJobConfig: Tool_name: " + tool.Name);
                        }


                        // read all measurement attributes
                        long measCount = tool.MeasurementCount;
                        for (long j = 0; j < measCount; j++)
                        {
                            GoMeasurement meas = tool.GetMeasurement(j);
                            // read the output setting
                            bool outputEthernetEnabled = false;
                            // Each helper call searches the Ethernet outputs again for this ID. A
                            // failed lookup, such as when no entry uses
                            // GoEthernetProtocol.Gocator, is logged and treated as "output
                            // disabled" rather than failing the whole job read.
                            bool bValue = OutputEthernetGoc_MeasIDEnabled(meas.Id, out outputEthernetEnabled);
                            if (bValue == false)
                            {
                                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                                {
                                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: GetCurrentJobConfig: Did not found the output to the measurement " + meas.Name);
                                }
                                outputEthernetEnabled = false;
                            }
                            bool btemp = meas.Enabled;
                            if (tool.ToolType == GoToolType.CalibrationArm)
                            {
                                // no real measurement, always enabled
                                btemp = true;
                            }
                            // Measurements are copied field by field, with the type cast to int
                            // and the decision limits passed as they are. CalibrationArm
                            // measurements are reported as enabled whatever their own flag says.
                            Measurement m = new Measurement(meas.Name, meas.Id, (int)meas.MeasurementType, btemp, outputEthernetEnabled, meas.DecisionMin, meas.DecisionMax);
                            t.AttachMeasurement(m);
                            if (Constants.MyLogLevel <= Types.LogLevel.Message)
                            {
                                _generalLog.AddMessageToLogView(Types.LogLevel.Message, System.DateTime.Now, "Sensor: GetCurrentJobConfig: Measurement_name: " + meas.Name + "  ID: " + meas.Id.ToString()
                                    + "  Type: " + meas.MeasurementType.ToString()
                                    + "  Enabled: " + btemp.ToString()
                                    + "  Output_Enabled: " + outputEthernetEnabled.ToString()
                                    + "  DecisionMin: " + meas.DecisionMin.ToString("F3")
                                    + "  DecisionMax: " + meas.DecisionMax.ToString("F3"));
                            }
                        }


                        // read all feature attributes
                        long featCount = tool.FeatureCount;
                        for (long j = 0; j < featCount; j++)
                        {
                            GoFeature feat = tool.GetFeature(j);
                            // read the output setting
                            bool outputEthernetEnabled = false;
                            bool bValue = OutputEthernetGoc_FeatIDEnabled(feat.Id, out outputEthernetEnabled);
                            if (bValue == false)
                            {
                                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                                {
                                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: GetCurrentJobConfig: Did not found the output to the feature " + feat.Name);
                                }
                                outputEthernetEnabled = false;
                            }
                            // Features are copied with their data type as an int and their feature
                            // type as its string name, plus the output flag found above.
                            Feature f = new Feature(feat.Name, feat.Id, (int)feat.DataType, feat.FeatureType.ToString(), feat.Enabled, outputEthernetEnabled);
                            t.AttachFeature(f);
                            if (Constants.MyLogLevel <= Types.LogLevel.Message)
                            {
                                _generalLog.AddMessageToLogView(Types.LogLevel.Message, System.DateTime.Now, "Sensor: GetCurrentJobConfig: Feature_name: " + feat.Name + "  ID: " + feat.Id.ToString()
                                    + "  Data type: " + feat.DataType.ToString()
                                    + "  Type: " + feat.FeatureType.ToString()
                                    + "  Enabled: " + feat.Enabled.ToString()
                                    + "  Output_Enabled: " + outputEthernetEnabled.ToString());
                            }
                        }

                        // if it is an ext.tool
                        if (tool.ToolType == GoToolType.Custom)
                        {
                            // Custom tools are cast to GoExtTool to read their type name and tool
                            // data outputs. Only profile or surface data types (uniform,
                            // non-uniform or point cloud) are kept; any other type is skipped with
                            // a warning and does not appear in the Tool.
                            GoExtTool extTool = (GoExtTool)tool;
                            t.ExtToolTypeName = extTool.ToolTypeName;                  // type name of the ext.tool

                            long toolDataCount = extTool.ToolDataOutputCount;
                            for (long j = 0; j < toolDataCount; j++)
                            {
                                GoExtToolDataOutput toolData = extTool.GetToolDataOutput(j);
                                if ((toolData.DataType != GoDataType.ProfileUniform) 
                                    && (toolData.DataType != GoDataType.ProfileNonUniform) 
                                    && (toolData.DataType != GoDataType.ProfilePointCloud)
                                    && (toolData.DataType != GoDataType.SurfaceUniform) 
                                    && (toolData.DataType != GoDataType.SurfaceNonUniform) 
                                    && (toolData.DataType != GoDataType.SurfacePointCloud))
                                {
                                    if (Constants.MyLogLevel <= Types.LogLevel.Warning)
                                    {
                                        _generalLog.AddMessageToLogView(Types.LogLevel.Warning, System.DateTime.Now, "Sensor: GetCurrentJobConfig: Tooldata type is not surface and not profile from the ToolData " + toolData.Name);
                                    }
                                    continue;
                                }

                                bool outputEthernetEnabled = false;
                                bool bValue = OutputEthernetGoc_ToolDataIDEnabled(toolData.Id, out outputEthernetEnabled);
                                if (bValue == false)
                                {
                                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                                    {
                                        _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: GetCurrentJobConfig: Did not found the output to the ToolData " + toolData.Name);
                                    }
                                    outputEthernetEnabled = false;
                                }
                                ToolData tData = new ToolData(toolData.Name, toolData.Id, toolData.Enabled, outputEthernetEnabled, (int)toolData.DataType);
                                t.AttachToolData(tData);
                                if (Constants.MyLogLevel <= Types.LogLevel.Message)
                                {
                                    _generalLog.AddMessageToLogView(Types.LogLevel.Message, System.DateTime.Now, "Sensor: GetCurrentJobConfig: ToolData_name: " + toolData.Name + "  ID: " + toolData.Id.ToString()
                                        + "  Enabled: " + toolData.Enabled.ToString()
                                        + "  Output_Enabled: " + outputEthernetEnabled.ToString());
                                }
                            }

                        }


                        _job.AttachTool(t);
                    }

                    //
                    // read raw definition for output
                    //


                    // check intensity
                    GoSetup gos = _goSensor.Setup;
                    // Intensity output is considered only when intensity is enabled and the scan
                    // mode is Surface. In Profile mode CheckIntensity is false even with intensity
                    // enabled.
                    bool CheckIntensity = gos.IntensityEnabled;
                    GoMode what = gos.ScanMode;
                    CheckIntensity = CheckIntensity && (what == GoMode.Surface);

                    // get raw output definition from protocol
                    List<RawData> rawData = null;
                    if ((what == GoMode.Profile) || (what == GoMode.Surface))
                    {
                        // Raw outputs are read only in Profile or Surface mode. A failed read
                        // throws and clears the whole Job, while other modes only log a warning
                        // and return the job without raw data.
                        b = this.OutputEthernetGoc_GetRawDataList(what, CheckIntensity, ref rawData);
                        if (b == false)
                        {
                            if (Constants.MyLogLevel <= Types.LogLevel.Error)
                            {
                                _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: GetCurrentJobConfig: Error on determination of the output of the raw data!");
                            }
                            throw new Exception("Error on determination of the output of the raw data!");
                        }
                        if (rawData.Count > 0)
                        {
                            // attach to the job
                            for (int i = 0; i < rawData.Count; i++)
                            {
                                RawData rd = new RawData();
                                // Each entry is attached as a new RawData filled by AssignFrom
                                // from the corresponding temporary list entry.
                                rd.AssignFrom(rawData[i]);
                                _job.AttachRawData(rd);
                            }
                        }
                    }
                    else
                    {
                        if (Constants.MyLogLevel <= Types.LogLevel.Warning)
                        {
                            _generalLog.AddMessageToLogView(Types.LogLevel.Warning, System.DateTime.Now, "Sensor: GetCurrentJobConfig: Scanmode is not surface or profile! Output of raw data cannot be requested!");
                        }
                    }
                }
                else
                {
                    // A lock timeout is an error here, unlike in most other methods, which only
                    // log it. It ends in the general catch, which clears the Job.
                    throw new Exception("Time out on waiting of lock!");
                }
            }
            catch (KException e)
            {
                b = false;
                _job.Clear();
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: GetCurrentJobConfig: KException: " + e.Message + " || " + e.ToString());
                }
            }
            catch (Exception e)
            {
                b = false;
                _job.Clear();
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: GetCurrentJobConfig: Exception: " + e.Message + " || " + e.ToString());
                }
            }
            finally
            {
                if (lck == true)
                {
                    System.Threading.Monitor.Exit(_sensorLock);
                }
            }

            if (Constants.MyLogLevel <= Types.LogLevel.Debug)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: GetCurrentJobConfig: End; Success: " + b.ToString());
            }

            return b;
        }

        /// <summary>
        /// This method returns the configuration for a specific tool, that is specified by its name.
        /// This method uses the locking mechanism of .Net to protect shared objects from thread conflatation.
        /// </summary>
        /// <param name="ToolName">Name of the tool.</param>
        /// <param name="_tool">[out] Reference to a preconfigured tool object, where the data can be attached.</param>
        /// <returns>True on success.</returns>
        public bool GetToolConfigByName(string ToolName, ref Tool _tool)
        {
            // An empty name is rejected before anything else. The name is stored in the Tool
            // first, and the rest is filled in from the matching tool.
            if (ToolName == "")
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: GetToolConfigByName: End; Toolname is empty.");
                }
                return false;
            }

            if (Constants.MyLogLevel <= Types.LogLevel.Message)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Message, System.DateTime.Now, "Sensor: GetToolConfigByName: Start; Toolname: " + ToolName);
            }

            bool b = false;
            bool lck = false;

            try
            {
                if (_tool == null)
                {
                    _tool = new Tool();
                }
                else
                {
                    _tool.Clear();
                }
                _tool.ToolName = ToolName;

                System.Threading.Monitor.TryEnter(_sensorLock, 1000, ref lck);
                if (lck == true)
                {
                    GoTools tools = _goSensor.Tools;
                    long toolCount = tools.ToolCount;
                    for (long i = 0; i < toolCount; i++)
                    {
                        GoTool tool = tools.GetTool(i);

                        GoProfileTool pTool = null;
                        try
                        {
                            pTool = (GoProfileTool)tool;
                        }
                        catch (Exception)
                        {
                            pTool = null;
                        }

                        // The loop keeps running after a match, so each tool with this name adds
                        // its contents to the same Tool. When no tool matches, the method still
                        // returns true, with a Tool that holds only the name.
                        if (tool.Name == ToolName)
                        {
                            _tool.ToolID = tool.ToolId;
                            _tool.ToolType = (int)tool.ToolType;
                            _tool.SourceDim = (pTool != null) ? 2 : 3;


                            // read all measurement attributes
                            long measCount = tool.MeasurementCount;
                            for (long j = 0; j < measCount; j++)
                            {
                                GoMeasurement meas = tool.GetMeasurement(j);
                                // read the output setting
                                bool outputEthernetEnabled = false;
                                bool bValue = OutputEthernetGoc_MeasIDEnabled(meas.Id, out outputEthernetEnabled);
                                if (bValue == false)
                                {
                                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                                    {
                                        _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: GetToolConfigByName: Did not found the output to the measurement " + meas.Name);
                                    }
                                    outputEthernetEnabled = false;
                                }
                                bool btemp = meas.Enabled;
                                if (tool.ToolType == GoToolType.CalibrationArm)
                                {
                                    // no real measurement, always enabled
                                    btemp = true;
                                }
                                Measurement m = new Measurement(meas.Name, meas.Id, (int)meas.MeasurementType, btemp, outputEthernetEnabled, meas.DecisionMin, meas.DecisionMax);
                                _tool.AttachMeasurement(m);
                                if (Constants.MyLogLevel <= Types.LogLevel.Message)
                                {
                                    _generalLog.AddMessageToLogView(Types.LogLevel.Message, System.DateTime.Now, "Sensor: GetToolConfigByName: Measurement_name: " + meas.Name + "  ID: " + meas.Id.ToString()
                                        + "  Type: " + meas.MeasurementType.ToString()
                                        + "  Enabled: " + btemp.ToString()
                                        + "  Output_Enabled: " + outputEthernetEnabled.ToString()
                                        + "  Decision_Min: " + meas.DecisionMin.ToString("F3")
                                        + "  Decision_Max: " + meas.DecisionMax.ToString("F3"));
                                }
                            }


                            // read all feature attributes
                            long featCount = tool.FeatureCount;
                            for (long j = 0; j < featCount; j++)
                            {
                                GoFeature feat = tool.GetFeature(j);
                                // read the output setting
                                bool outputEthernetEnabled = false;
                                bool bValue = OutputEthernetGoc_FeatIDEnabled(feat.Id, out outputEthernetEnabled);
                                if (bValue == false)
                                {
                                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                                    {
                                        _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: GetToolConfigByName: Did not found the output to the feature " + feat.Name);
                                    }
                                    outputEthernetEnabled = false;
                                }
                                Feature f = new Feature(feat.Name, feat.Id, (int)feat.DataType, feat.FeatureType.ToString(), feat.Enabled, outputEthernetEnabled);
                                _tool.AttachFeature(f);
                                if (Constants.MyLogLevel <= Types.LogLevel.Message)
                                {
                                    _generalLog.AddMessageToLogView(Types.LogLevel.Message, System.DateTime.Now, "Sensor: GetToolConfigByName: Feature_name: " + feat.Name + "  ID: " + feat.Id.ToString()
                                        + "  Data type: " + feat.DataType.ToString()
                                        + "  Type: " + feat.FeatureType.ToString()
                                        + "  Enabled: " + feat.Enabled.ToString()
                                        + "  Output_Enabled: " + outputEthernetEnabled.ToString());
                                }
                            }

                            // if it is an ext.tool
                            if (tool.ToolType == GoToolType.Custom)
                            {
                                // Unlike GetCurrentJobConfig, this attaches every tool data output
                                // of a custom tool, whatever its data type.
                                GoExtTool extTool = (GoExtTool)tool;
                                _tool.ExtToolTypeName = extTool.ToolTypeName;                  // type name of the ext.tool

                                long toolDataCount = extTool.ToolDataOutputCount;
                                for (long j = 0; j < toolDataCount; j++)
                                {
                                    GoExtToolDataOutput toolData = extTool.GetToolDataOutput(j);

                                    bool outputEthernetEnabled = false;
                                    bool bValue = OutputEthernetGoc_ToolDataIDEnabled(toolData.Id, out outputEthernetEnabled);
                                    if (bValue == false)
                                    {
                                        if (Constants.MyLogLevel <= Types.LogLevel.Error)
                                        {
                                            _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: GetToolConfigByName: Did not found the output to the ToolData " + toolData.Name);
                                        }
                                        outputEthernetEnabled = false;
                                    }
                                    ToolData tData = new ToolData(toolData.Name, toolData.Id, toolData.Enabled, outputEthernetEnabled, (int)toolData.DataType);
                                    _tool.AttachToolData(tData);
                                    if (Constants.MyLogLevel <= Types.LogLevel.Message)
                                    {
                                        _generalLog.AddMessageToLogView(Types.LogLevel.Message, System.DateTime.Now, "Sensor: GetToolConfigByName: ToolData_name: " + toolData.Name + "  ID: " + toolData.Id.ToString()
                                            + "  Enabled: " + toolData.Enabled.ToString()
                                            + "  Output_Enabled: " + outputEthernetEnabled.ToString());
                                    }
                                }

                            }
                        }
                    }

                    b = true;
                }
                else
                {
                    throw new Exception("Time out on waiting of lock!");
                }
            }
            catch (KException e)
            {
                b = false;
                _tool.Clear();
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: GetToolConfigByName: KException: " + e.Message + " || " + e.ToString());
                }
            }
            catch (Exception e)
            {
                b = false;
                _tool.Clear();
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: GetToolConfigByName: Exception: " + e.Message + " || " + e.ToString());
                }
            }
            finally
            {
                if (lck == true)
                {
                    System.Threading.Monitor.Exit(_sensorLock);
                }
            }

            if (Constants.MyLogLevel <= Types.LogLevel.Debug)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: GetToolConfigByName: End; Success: " + b.ToString());
            }

            return b;
        }

        /// <summary>
        /// This method returns the configuration for a specific tool, that is specified by its ID.
        /// This method uses the locking mechanism of .Net to protect shared objects from thread conflatation.
        /// </summary>
        /// <param name="ToolID">Tool ID.</param>
        /// <param name="_tool">[out] Reference to a preconfigured tool object, where the data can be attached.</param>
        /// <returns>True on success.</returns>
        public bool GetToolConfigByID(int ToolID, ref Tool _tool)
        {
            // Negative IDs are rejected up front. The ID is stored first, and name, type and
            // contents are filled in from the matching tool.
            if (ToolID < 0)
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: GetToolConfigByID: End; invalid ToolID.");
                }
                return false;
            }

            if (Constants.MyLogLevel <= Types.LogLevel.Message)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Message, System.DateTime.Now, "Sensor: GetToolConfigByID: Start; ToolID: " + ToolID.ToString());
            }

            bool b = false;
            bool lck = false;

            try
            {
                if (_tool == null)
                {
                    _tool = new Tool();
                }
                else
                {
                    _tool.Clear();
                }
                _tool.ToolID = ToolID;

                System.Threading.Monitor.TryEnter(_sensorLock, 1000, ref lck);
                if (lck == true)
                {
                    GoTools tools = _goSensor.Tools;
                    long toolCount = tools.ToolCount;
                    for (long i = 0; i < toolCount; i++)
                    {
                        GoTool tool = tools.GetTool(i);

                        GoProfileTool pTool = null;
                        try
                        {
                            pTool = (GoProfileTool)tool;
                        }
                        catch (Exception)
                        {
                            pTool = null;
                        }


                        // Same matching rules as GetToolConfigByName: there is no break on a
                        // match, and when nothing matches the method still returns true with only
                        // the ID set.
                        if (tool.ToolId == ToolID)
                        {
                            _tool.ToolName = tool.Name;
                            _tool.ToolType = (int)tool.ToolType;
                            _tool.SourceDim = (pTool != null) ? 2 : 3;


                            // measurements
                            long measCount = tool.MeasurementCount;
                            for (long j = 0; j < measCount; j++)
                            {
                                GoMeasurement meas = tool.GetMeasurement(j);
                                // read the output setting
                                bool outputEthernetEnabled = false;
                                bool bValue = OutputEthernetGoc_MeasIDEnabled(meas.Id, out outputEthernetEnabled);
                                if (bValue == false)
                                {
                                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                                    {
                                        _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: GetToolConfigByID: Did not found the output to the measurement " + meas.Name);
                                    }
                                    outputEthernetEnabled = false;
                                }
                                bool btemp = meas.Enabled;
                                if (tool.ToolType == GoToolType.CalibrationArm)
                                {
                                    // no real measurement, always enabled
                                    btemp = true;
                                }
                                Measurement m = new Measurement(meas.Name, meas.Id, (int)meas.MeasurementType, btemp, outputEthernetEnabled, meas.DecisionMin, meas.DecisionMax);
                                _tool.AttachMeasurement(m);
                                if (Constants.MyLogLevel <= Types.LogLevel.Message)
                                {
                                    _generalLog.AddMessageToLogView(Types.LogLevel.Message, System.DateTime.Now, "Sensor: GetToolConfigByID: Measurement_name: " + meas.Name + "  ID: " + meas.Id.ToString()
                                        + "  Type: " + meas.MeasurementType.ToString()
                                        + "  Enabled: " + btemp.ToString()
                                        + "  Output_Enabled: " + outputEthernetEnabled.ToString()
                                        + "  Decision_Min: " + meas.DecisionMin.ToString("F3")
                                        + "  Decision_Max: " + meas.DecisionMax.ToString("F3"));
                                }
                            }


                            // read all feature attributes
                            long featCount = tool.FeatureCount;
                            for (long j = 0; j < featCount; j++)
                            {
                                GoFeature feat = tool.GetFeature(j);
                                // read the output setting
                                bool outputEthernetEnabled = false;
                                bool bValue = OutputEthernetGoc_FeatIDEnabled(feat.Id, out outputEthernetEnabled);
                                if (bValue == false)
                                {
                                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                                    {
                                        _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: GetToolConfigByID: Did not found the output to the feature " + feat.Name);
                                    }
                                    outputEthernetEnabled = false;
                                }
                                Feature f = new Feature(feat.Name, feat.Id, (int)feat.DataType, feat.FeatureType.ToString(), feat.Enabled, outputEthernetEnabled);
                                _tool.AttachFeature(f);
                                if (Constants.MyLogLevel <= Types.LogLevel.Message)
                                {
                                    _generalLog.AddMessageToLogView(Types.LogLevel.Message, System.DateTime.Now, "Sensor: GetToolConfigByID: Feature_name: " + feat.Name + "  ID: " + feat.Id.ToString()
                                        + "  Data type: " + feat.DataType.ToString()
                                        + "  Type: " + feat.FeatureType.ToString()
                                        + "  Enabled: " + feat.Enabled.ToString()
                                        + "  Output_Enabled: " + outputEthernetEnabled.ToString());
                                }
                            }

                            // if it is an ext.tool
                            if (tool.ToolType == GoToolType.Custom)
                            {
                                GoExtTool extTool = (GoExtTool)tool;
                                _tool.ExtToolTypeName = extTool.ToolTypeName;                  // type name of the ext.tool

                                long toolDataCount = extTool.ToolDataOutputCount;
                                for (long j = 0; j < toolDataCount; j++)
                                {
                                    GoExtToolDataOutput toolData = extTool.GetToolDataOutput(j);

                                    bool outputEthernetEnabled = false;
                                    bool bValue = OutputEthernetGoc_ToolDataIDEnabled(toolData.Id, out outputEthernetEnabled);
                                    if (bValue == false)
                                    {
                                        if (Constants.MyLogLevel <= Types.LogLevel.Error)
                                        {
                                            _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: GetToolConfigByID: Did not found the output to the ToolData " + toolData.Name);
                                        }
                                        outputEthernetEnabled = false;
                                    }
                                    ToolData tData = new ToolData(toolData.Name, toolData.Id, toolData.Enabled, outputEthernetEnabled, (int)toolData.DataType);
                                    _tool.AttachToolData(tData);
                                    if (Constants.MyLogLevel <= Types.LogLevel.Message)
                                    {
                                        _generalLog.AddMessageToLogView(Types.LogLevel.Message, System.DateTime.Now, "Sensor: GetToolConfigByID: ToolData_name: " + toolData.Name + "  ID: " + toolData.Id.ToString()
                                            + "  Enabled: " + toolData.Enabled.ToString()
                                            + "  Output_Enabled: " + outputEthernetEnabled.ToString());
                                    }
                                }

                            }
                        }
                    }

                    b = true;
                }
                else
                {
                    throw new Exception("Time out on waiting of lock!");
                }
            }
            catch (KException e)
            {
                b = false;
                _tool.Clear();
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: GetToolConfigByID: KException: " + e.Message + " || " + e.ToString());
                }
            }
            catch (Exception e)
            {
                b = false;
                _tool.Clear();
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: GetToolConfigByID: Exception: " + e.Message + " || " + e.ToString());
                }
            }
            finally
            {
                if (lck == true)
                {
                    System.Threading.Monitor.Exit(_sensorLock);
                }
            }

            if (Constants.MyLogLevel <= Types.LogLevel.Debug)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: GetToolConfigByID: End; Success: " + b.ToString());
            }

            return b;
        }

        /// <summary>
        /// This method determines the output configuration of a measurment. It checks, if a Gocator protocol is defined with
        /// an "enabled" measurement, that is specified by its ID.
        /// </summary>
        /// <param name="MeasID">Measurement ID.</param>
        /// <param name="Enabled">[out] True if output is enabled.</param>
        /// <returns>True on success.</returns>
        private bool OutputEthernetGoc_MeasIDEnabled(int MeasID, out bool Enabled)
        {
            // Enabled is false unless the ID is found, and the return value only reports whether
            // the lookup could run. The callers in this class hold _sensorLock; the method takes
            // no lock and does not test _goSensor, so a missing sensor surfaces as an exception
            // that returns false.
            Enabled = false;

            if (Constants.MyLogLevel <= Types.LogLevel.Debug)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: Determine output enabled of an measurment ID: Start; ID: " + MeasID.ToString());
            }

            bool b = false;

            try
            {
                GoOutput go = _goSensor.Output;
                uint ethernetCount = go.EthernetCount;

                int ind = -1;   // index of the protocol in the list

                for (uint i = 0; i < ethernetCount; i++)
                {
                    GoEthernet proto = go.GetEthernetAt(i);
                    // Only the first Ethernet output entry whose protocol is
                    // GoEthernetProtocol.Gocator is used; later entries with that protocol are
                    // ignored.
                    if (proto.Protocol == GoEthernetProtocol.Gocator)
                    {
                        ind = (int)i;
                        break;
                    }
                }

                if (ind < 0)
                {
                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    {
                        _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: Determine output enabled of an measurment ID: Gocator ethernet protocol is not active");
                    }
                    // Without such an entry the method throws and returns false, and callers then
                    // treat the output as disabled.
                    throw new Exception("Gocator ethernet protocol is not active");
                }

                GoEthernet proto2 = go.GetEthernetAt(ind);
                long sourceCount = proto2.GetSourceCount(GoOutputSource.Measurement);
                for (long i = 0; i < sourceCount; i++)
                {
                    // The Measurement sources of that entry are the measurement IDs selected for
                    // output, so a match means this measurement is sent. Example: sources [3, 5]
                    // with MeasID 5 give Enabled = true, while MeasID 4 leaves it false.
                    long sourceId = (long)proto2.GetSource(GoOutputSource.Measurement, i);
                    if (sourceId == MeasID)
                    {
                        Enabled = true;         // this output has the output
                        break;
                    }
                }
                

                b = true;
            }
            catch (KException e)
            {
                b = false;
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: Determine output enabled of an measurment ID: KException: " + e.Message + " || " + e.ToString());
                }
            }
            catch (Exception e)
            {
                b = false;
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: Determine output enabled of an measurment ID: Exception: " + e.Message + " || " + e.ToString());
                }
            }

            if (Constants.MyLogLevel <= Types.LogLevel.Debug)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: Determine output enabled of an measurment ID: End; Success: " + b.ToString());
            }

            return b;
        }

        /// <summary>
        /// This method determines the output configuration of a feature. It checks, if a Gocator protocol is defined with
        /// an "enabled" feature, that is specified by its ID.
        /// </summary>
        /// <param name="featID">Feature ID.</param>
        /// <param name="Enabled">[out] True if output is enabled.</param>
        /// <returns>True on success.</returns>
        private bool OutputEthernetGoc_FeatIDEnabled(int featID, out bool Enabled)
        {
            // Same search as OutputEthernetGoc_MeasIDEnabled, applied to the Feature sources of
            // the first entry with GoEthernetProtocol.Gocator. A missing entry returns false with
            // Enabled false.
            Enabled = false;

            if (Constants.MyLogLevel <= Types.LogLevel.Debug)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: Determine output enabled of an feature ID: Start; ID: " + featID.ToString());
            }

            bool b = false;

            try
            {
                GoOutput go = _goSensor.Output;
                uint ethernetCount = go.EthernetCount;

                int ind = -1;   // index of the protocol in the list

                for (uint i = 0; i < ethernetCount; i++)
                {
                    GoEthernet proto = go.GetEthernetAt(i);
                    if (proto.Protocol == GoEthernetProtocol.Gocator)
                    {
                        ind = (int)i;
                        break;
                    }
                }

                if (ind < 0)
                {
                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    {
                        _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: Determine output enabled of an feature ID: Gocator ethernet protocol is not active");
                    }
                    throw new Exception("Gocator ethernet protocol is not active");
                }

                GoEthernet proto2 = go.GetEthernetAt(ind);
                long sourceCount = proto2.GetSourceCount(GoOutputSource.Feature);
                for (long i = 0; i < sourceCount; i++)
                {
                    long sourceId = (long)proto2.GetSource(GoOutputSource.Feature, i);
                    if (sourceId == featID)
                    {
                        Enabled = true;         // this output has the output
                        break;
                    }
                }


                b = true;
            }
            catch (KException e)
            {
                b = false;
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: Determine output enabled of an feature ID: KException: " + e.Message + " || " + e.ToString());
                }
            }
            catch (Exception e)
            {
                b = false;
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: Determine output enabled of an feature ID: Exception: " + e.Message + " || " + e.ToString());
                }
            }

            if (Constants.MyLogLevel <= Types.LogLevel.Debug)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: Determine output enabled of an feature ID: End; Success: " + b.ToString());
            }

            return b;
        }

        /// <summary>
        /// This method determines the output configuration of a tooldata. It checks, if a Gocator protocol is defined with
        /// an "enabled" Tooldata, that is specified by its ID.
        /// </summary>
        /// <param name="toolDataID">ToolData ID.</param>
        /// <param name="Enabled">[out] True if output is enabled.</param>
        /// <returns>True on success.</returns>
        private bool OutputEthernetGoc_ToolDataIDEnabled(int toolDataID, out bool Enabled)
        {
            // Same search again, applied to the ToolData sources. The IDs compared here come from
            // the tool data outputs of custom tools.
            Enabled = false;

            if (Constants.MyLogLevel <= Types.LogLevel.Debug)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: Determine output enabled of an ToolData ID: Start; ID: " + toolDataID.ToString());
            }

            bool b = false;

            try
            {
                GoOutput go = _goSensor.Output;
                uint ethernetCount = go.EthernetCount;

                int ind = -1;   // index of the protocol in the list

                for (uint i = 0; i < ethernetCount; i++)
                {
                    GoEthernet proto = go.GetEthernetAt(i);
                    if (proto.Protocol == GoEthernetProtocol.Gocator)
                    {
                        ind = (int)i;
                        break;
                    }
                }

                if (ind < 0)
                {
                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    {
                        _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: Determine output enabled of an ToolData ID: Gocator ethernet protocol is not active");
                    }
                    throw new Exception("Gocator ethernet protocol is not active");
                }

                GoEthernet proto2 = go.GetEthernetAt(ind);
                long sourceCount = proto2.GetSourceCount(GoOutputSource.ToolData);
                for (long i = 0; i < sourceCount; i++)
                {
                    long sourceId = (long)proto2.GetSource(GoOutputSource.ToolData, i);
                    if (sourceId == toolDataID)
                    {
                        Enabled = true;         // this output has the output
                        break;
                    }
                }

                b = true;
            }
            catch (KException e)
            {
                b = false;
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: Determine output enabled of an ToolData ID: KException: " + e.Message + " || " + e.ToString());
                }
            }
            catch (Exception e)
            {
                b = false;
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: Determine output enabled of an ToolData ID: Exception: " + e.Message + " || " + e.ToString());
                }
            }

            if (Constants.MyLogLevel <= Types.LogLevel.Debug)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: Determine output enabled of an ToolData ID: End; Success: " + b.ToString());
            }

            return b;
        }

        /// <summary>
        /// This method requests the output of the raw data from the Gocator protocol definition.
        /// </summary>
        /// <param name="what">Scan mode of the sensor.</param>
        /// <param name="CheckIntensity">If true, also the output of the intensity is determined.</param>
        /// <param name="rawData">[ref] List with the output configuration; the list will be created if it is null.</param>
        /// <returns>True on success.</returns>
        private bool OutputEthernetGoc_GetRawDataList(GoMode what, bool CheckIntensity, ref List<RawData> rawData)
        {
            if (Constants.MyLogLevel <= Types.LogLevel.Debug)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: GetRawDataList for Gocator protocol: Start; what: " + what.ToString() + "  check intensity: " + CheckIntensity.ToString());
            }

            bool b = false;

            try
            {
                // rawData is reused or created, and an exception clears it. The method takes no
                // lock; its caller holds _sensorLock.
                if (rawData == null)
                {
                    rawData = new List<RawData>();
                }
                else
                {
                    rawData.Clear();
                }

                GoOutput go = _goSensor.Output;
                uint ethernetCount = go.EthernetCount;

                int ind = -1;   // index of the protocol in the list

                for (uint i = 0; i < ethernetCount; i++)
                {
                    GoEthernet proto = go.GetEthernetAt(i);
                    if (proto.Protocol == GoEthernetProtocol.Gocator)
                    {
                        ind = (int)i;
                        break;
                    }
                }

                if (ind < 0)
                {
                    if (Constants.MyLogLevel <= Types.LogLevel.Error)
                    {
                        _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: GetRawDataList for Gocator protocol: Gocator ethernet protocol is not active");
                    }
                    throw new Exception("Gocator ethernet protocol is not active");
                }

                GoEthernet proto2 = go.GetEthernetAt(ind);

                GoOutputSource sourceData = GoOutputSource.None;
                GoOutputSource sourceIntensity = GoOutputSource.None;
                // The scan mode selects which output sources are read. Profile uses Profile and,
                // if requested, ProfileIntensity; Surface uses Surface and SurfaceIntensity. Any
                // other mode leaves sourceData at None, the list stays empty, and the method still
                // returns true.
                if (what == GoMode.Profile)
                {
                    sourceData = GoOutputSource.Profile;
                    if (CheckIntensity == true)
                    {
                        sourceIntensity = GoOutputSource.ProfileIntensity;
                    }
                }
                else if (what == GoMode.Surface)
                {
                    sourceData = GoOutputSource.Surface;
                    if (CheckIntensity == true)
                    {
                        sourceIntensity = GoOutputSource.SurfaceIntensity;
                    }
                }

                // if the profile or surface data are available, then got the intensity
                if (sourceData != GoOutputSource.None)
                {
                    long sourceCount;

                    // data output
                    sourceCount = proto2.GetSourceCount(sourceData);
                    for (long i = 0; i < sourceCount; i++)
                    {
                        // Each source listed for the data output becomes one RawData. Its source
                        // ID is stored as the data type, and OutputEnabled is set because only
                        // configured sources appear in the list. Example: Surface mode with two
                        // surface sources and one intensity source gives three entries, the two
                        // surface entries first.
                        uint sourceId = proto2.GetSource(sourceData, i);
                        RawData rd = new RawData();
                        if (sourceData == GoOutputSource.Surface)
                        {
                            rd.DataName = "Surface";
                        }
                        else if (sourceData == GoOutputSource.Profile)
                        {
                            rd.DataName = "Profile";
                        }
                        rd.OutputSource = (int)sourceData;
                        GoDataSource s = (GoDataSource)(int)sourceId;
                        rd.DataType = (int)s;
                        rd.OutputEnabled = true;        // all enabled sources become attached
                        rawData.Add(rd);
                    }

                    // intensity output
                    if (CheckIntensity == true)
                    {
                        sourceCount = proto2.GetSourceCount(sourceIntensity);
                        for (long i = 0; i < sourceCount; i++)
                        {
                            uint sourceId = proto2.GetSource(sourceIntensity, i);
                            RawData rd = new RawData();
                            if (sourceIntensity == GoOutputSource.SurfaceIntensity)
                            {
                                rd.DataName = "Surface intensity";
                            }
                            else if (sourceIntensity == GoOutputSource.ProfileIntensity)
                            {
                                rd.DataName = "Profile intnesity";
                            }
                            rd.OutputSource = (int)sourceIntensity;
                            GoDataSource s = (GoDataSource)(int)sourceId;
                            rd.DataType = (int)s;
                            rd.OutputEnabled = true;        // all enabled sources become attached
                            rawData.Add(rd);
                        }
                    }
                }

                b = true;
            }
            catch (KException e)
            {
                b = false;
                rawData.Clear();
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: GetRawDataList for Gocator protocol: KException: " + e.Message + " || " + e.ToString());
                }
            }
            catch (Exception e)
            {
                b = false;
                rawData.Clear();
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: GetRawDataList for Gocator protocol: Exception: " + e.Message + " || " + e.ToString());
                }
            }

            if (Constants.MyLogLevel <= Types.LogLevel.Debug)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: GetRawDataList for Gocator protocol: End; Success: " + b.ToString());
            }

            return b;
        }

        /// <summary>
        /// Data handler of the sensor. It collects all messages of a data set into frames and sends them via the message handler.
        /// This method uses the locking mechanism of .Net to protect shared objects from thread conflatation.
        /// </summary>
        /// <param name="dataSet">Data set received from the sensor.</param>
        private static void OnData(GoDataSet dataSet)
        {
            // Runs as the SDK data handler for each received data set and, being static, reaches
            // all state through Instance. It turns the set into FrameData objects and raises
            // OnDataArePresent once per frame, plus OnSendLastValues with the measurements of the
            // last frame. The whole conversion runs under _sensorLock with a 2000 ms wait; a set
            // that cannot get the lock in time is dropped without a log line.
            bool lck = false;

            try
            {
                if (Instance == null)
                {
                    return;
                }

                System.Threading.Monitor.TryEnter(Instance._sensorLock, 2000, ref lck);
                if (lck == true)
                {
                    // These four lists are parallel: index n in each describes the same
                    // measurement ID. An ID is added the first time it appears in this set and is
                    // kept across frames, while its values are reset at every stamp.
                    long lastFrameIndex = -1;
                    List<int> lastMeasIds = new List<int>();
                    List<double> lastMeasValues = new List<double>();
                    List<int> lastMeasDecisionCodes = new List<int>();
                    List<int> lastMeasDecisions = new List<int>();

                    // only data of the current sensor are processed
                    if (Instance._Serial != dataSet.SenderId)
                    {
                        // Sets from any sensor other than the current one are ignored. The return
                        // still runs the finally block, so the lock is released. After Disconnect
                        // _Serial is 0, so sets from the old sensor end here.
                        return;
                    }

                    FrameData frame = new FrameData();
                    for (uint msgIndex = 0; msgIndex < dataSet.Count; msgIndex++)
                    {
                        GoDataMsg dataMsg = (GoDataMsg)dataSet.Get(msgIndex);
                        // Messages are handled in arrival order. Types not listed, and those
                        // listed as not processed, leave the frame unchanged.
                        switch ((int)dataMsg.MessageType)
                        {
                            case GoDataMessageType.Health:
                            case GoDataMessageType.Video:
                            case GoDataMessageType.Range:
                            case GoDataMessageType.RangeIntensity:
                            case GoDataMessageType.ProfileIntensity:
                            case GoDataMessageType.Generic:
                                // not processed
                                break;

                            case GoDataMessageType.Stamp:
                                {
                                    GoStampMsg stampMsg = (GoStampMsg)dataMsg;
                                    for (uint s = 0; s < stampMsg.Count; s++)
                                    {
                                        // a new stamp: send the frame collected so far
                                        if (frame.Stamp.SensorID > 0)
                                        {
                                            // A stamp closes the frame collected so far. Once the
                                            // frame already carries a stamp with SensorID above 0,
                                            // it is sent and cleared before the new stamp is
                                            // stored. Example: Stamp 7, Measurement A, Stamp 8,
                                            // Measurement B sends frame 7 with A here and frame 8
                                            // with B after the loop.
                                            if (Instance.OnDataArePresent != null)
                                            {
                                                if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                                                {
                                                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: OnData: Send FrameIndex: " + frame.Stamp.FrameIndex.ToString());
                                                }
                                                Instance.OnDataArePresent(Instance, new MessageHandler_Data.FrameData_EventArgs((int)frame.Stamp.SensorID, frame));
                                            }
                                            frame.Clear();
                                        }

                                        GoStamp stamp = stampMsg.Get(s);
                                        frame.Stamp.SensorID = stamp.Id;
                                        frame.Stamp.FrameIndex = stamp.FrameIndex;
                                        frame.Stamp.TimeStamp = stamp.Timestamp;
                                        frame.Stamp.EncoderTicks = stamp.Encoder;
                                        frame.Stamp.EncoderAtZTicks = stamp.EncoderAtZ;
                                        // lastFrameIndex follows the most recent stamp. It stays
                                        // -1 when the set contains no stamp, which suppresses the
                                        // last-values message below.
                                        lastFrameIndex = (long)stamp.FrameIndex;

                                        // reset the last values for the new frame
                                        for (int n = 0; n < lastMeasIds.Count; n++)
                                        {
                                            // Values of known IDs are reset per frame to NaN,
                                            // decision code -1 and decision 0. After the loop each
                                            // entry therefore holds the value from the last frame,
                                            // or these markers if the measurement did not appear
                                            // in it.
                                            lastMeasValues[n] = double.NaN;
                                            lastMeasDecisionCodes[n] = -1;
                                            lastMeasDecisions[n] = 0;
                                        }
                                    }
                                }
                                break;

                            case GoDataMessageType.Alignment:
                                {
                                    GoAlignMsg alignMsg = (GoAlignMsg)dataMsg;
                                    // An alignment message raises OnAlignmentIsFinished and then
                                    // reports Aligned as true only when the message status is
                                    // KStatus.Ok. Both use the data set's sender ID as the serial.
                                    if (Instance.OnAlignmentIsFinished != null)
                                    {
                                        Instance.OnAlignmentIsFinished(Instance, new MessageHandler_Data.SensorSerial_EventArgs((int)dataSet.SenderId));
                                    }
                                    if (Instance.OnAnswerRequestedBoolParameter != null)
                                    {
                                        Instance.OnAnswerRequestedBoolParameter(Instance, new MessageHandler_Data.SensorParams_EventArgs(
                                                                                    (int)dataSet.SenderId,
                                                                                    Types.SensorParamRequestMessage_What.Aligned,
                                                                                    alignMsg.Status == KStatus.Ok,
                                                                                    ""));
                                    }
                                }
                                break;

                            case GoDataMessageType.UniformSurface:
                                {
                                    GoUniformSurfaceMsg surfaceMsg = (GoUniformSurfaceMsg)dataMsg;
                                    int source;
                                    int streamStepId;
                                    // Surface data is tagged with its source and stream step ID
                                    // -1; tool data output is tagged with source -1 and its stream
                                    // step ID. A tool data message with zero width or length is
                                    // skipped, and any other stream step is ignored. Each break
                                    // here leaves the switch, not the message loop, so the next
                                    // message is still processed.
                                    if (surfaceMsg.StreamStep == GoDataStep.Surface)
                                    {
                                        source = (int)surfaceMsg.Source;
                                        streamStepId = -1;
                                    }
                                    else if (surfaceMsg.StreamStep == GoDataStep.ToolDataOutputs)
                                    {
                                        if ((surfaceMsg.Width <= 0) || (surfaceMsg.Length <= 0))
                                        {
                                            if (Constants.MyLogLevel <= Types.LogLevel.Warning)
                                            {
                                                Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Warning, System.DateTime.Now, "Sensor: OnData: UniformSurface ToolData-ID: " + surfaceMsg.StreamStepId + " !!!!!!!!!!!!!!!!does not contain data! Skipped!!!!!!!!!!!!!!!");
                                            }
                                            break;
                                        }
                                        source = -1;
                                        streamStepId = surfaceMsg.StreamStepId;
                                    }
                                    else
                                    {
                                        break;
                                    }

                                    // Width times Length 16-bit range values are copied from the
                                    // native buffer into a managed array. Example: 4 by 3 gives 12
                                    // shorts.
                                    short[] ranges = new short[surfaceMsg.Width * surfaceMsg.Length];
                                    Marshal.Copy(surfaceMsg.Data, ranges, 0, ranges.Length);
                                    // Resolutions are multiplied by 1e-06 and offsets by 0.001
                                    // before storing. For example, an XResolution of 100 becomes
                                    // 0.0001 and an XOffset of 2500 becomes 2.5.
                                    FrameUniformSurfaceData surface = new FrameUniformSurfaceData(source, streamStepId, (uint)surfaceMsg.Width, (uint)surfaceMsg.Length,
                                        surfaceMsg.XResolution * 1e-06, surfaceMsg.YResolution * 1e-06, surfaceMsg.ZResolution * 1e-06,
                                        surfaceMsg.XOffset * 0.001, surfaceMsg.YOffset * 0.001, surfaceMsg.ZOffset * 0.001, ranges);
                                    frame.AttachUniformSurface(surface);
                                }
                                break;

                            case GoDataMessageType.SurfaceIntensity:
                                {
                                    GoSurfaceIntensityMsg intensityMsg = (GoSurfaceIntensityMsg)dataMsg;
                                    byte[] intensities = new byte[intensityMsg.Width * intensityMsg.Length];
                                    Marshal.Copy(intensityMsg.Data, intensities, 0, intensities.Length);
                                    // Intensity samples are one byte each. X and Y are scaled as
                                    // for surfaces, and the Z resolution and offset are passed as
                                    // the fixed values 1.0 and 0.0.
                                    FrameSurfaceIntensity intensity = new FrameSurfaceIntensity((int)intensityMsg.Source, (uint)intensityMsg.Width, (uint)intensityMsg.Length,
                                        intensityMsg.XResolution * 1e-06, intensityMsg.YResolution * 1e-06, 1.0,
                                        intensityMsg.XOffset * 0.001, intensityMsg.YOffset * 0.001, 0.0, intensities);
                                    frame.AttachSurfaceIntensity(intensity);
                                }
                                break;

                            case GoDataMessageType.SurfacePointCloud:
                                {
                                    GoSurfacePointCloudMsg cloudMsg = (GoSurfacePointCloudMsg)dataMsg;
                                    int source;
                                    int streamStepId;
                                    if (cloudMsg.StreamStep == GoDataStep.Surface)
                                    {
                                        source = (int)cloudMsg.Source;
                                        streamStepId = -1;
                                    }
                                    else if (cloudMsg.StreamStep == GoDataStep.ToolDataOutputs)
                                    {
                                        if ((cloudMsg.Width <= 0) || (cloudMsg.Length <= 0))
                                        {
                                            if (Constants.MyLogLevel <= Types.LogLevel.Warning)
                                            {
                                                Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Warning, System.DateTime.Now, "Sensor: OnData: NonUniformSurface ToolData-ID: " + cloudMsg.StreamStepId + " !!!!!!!!!!!!!!!!does not contain data! Skipped!!!!!!!!!!!!!!!");
                                            }
                                            break;
                                        }
                                        source = -1;
                                        streamStepId = cloudMsg.StreamStepId;
                                    }
                                    else
                                    {
                                        break;
                                    }

                                    // Points are read one GoPoints3 structure at a time, at the
                                    // base address plus p times the structure size, and split into
                                    // separate x, y and z arrays. Example: Width 2 and Length 2
                                    // give four points read at 0, 1, 2 and 3 times that size.
                                    int pointCount = (int)(cloudMsg.Width * cloudMsg.Length);
                                    int pointSize = Marshal.SizeOf(typeof(GoPoints3));
                                    IntPtr data = cloudMsg.Data;
                                    short[] xValues = new short[pointCount];
                                    short[] yValues = new short[pointCount];
                                    short[] zValues = new short[pointCount];
                                    for (int p = 0; p < pointCount; p++)
                                    {
                                        GoPoints3 point = (GoPoints3)Marshal.PtrToStructure(new IntPtr(data.ToInt64() + (long)p * pointSize), typeof(GoPoints3));
                                        xValues[p] = point.x;
                                        yValues[p] = point.y;
                                        zValues[p] = point.z;
                                    }
                                    FrameNonUniformSurfaceData surface = new FrameNonUniformSurfaceData(source, streamStepId, (uint)cloudMsg.Width, (uint)cloudMsg.Length,
                                        cloudMsg.XResolution * 1e-06, cloudMsg.YResolution * 1e-06, cloudMsg.ZResolution * 1e-06,
                                        cloudMsg.XOffset * 0.001, cloudMsg.YOffset * 0.001, cloudMsg.ZOffset * 0.001, xValues, yValues, zValues);
                                    frame.AttachNonUniformSurface(surface);
                                }
                                break;

                            case GoDataMessageType.UniformProfile:
                                {
                                    GoUniformProfileMsg profileMsg = (GoUniformProfileMsg)dataMsg;
                                    int source;
                                    int streamStepId;
                                    if (profileMsg.StreamStep == GoDataStep.Profile)
                                    {
                                        source = (int)profileMsg.Source;
                                        streamStepId = -1;
                                    }
                                    else if (profileMsg.StreamStep == GoDataStep.ToolDataOutputs)
                                    {
                                        // Profiles have no length, so a tool data profile is
                                        // skipped when its width is not positive.
                                        if (profileMsg.Width <= 0)
                                        {
                                            if (Constants.MyLogLevel <= Types.LogLevel.Warning)
                                            {
                                                Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Warning, System.DateTime.Now, "Sensor: OnData: UniformProfile ToolData-ID: " + profileMsg.StreamStepId + " !!!!!!!!!!!!!!!!does not contain data! Skipped!!!!!!!!!!!!!!!");
                                            }
                                            break;
                                        }
                                        source = -1;
                                        streamStepId = profileMsg.StreamStepId;
                                    }
                                    else
                                    {
                                        break;
                                    }

                                    // Width 16-bit range values are copied. A profile has only X
                                    // and Z resolution and offset, and they are scaled the same
                                    // way as for surfaces.
                                    short[] ranges = new short[profileMsg.Width];
                                    Marshal.Copy(profileMsg.Data, ranges, 0, ranges.Length);
                                    FrameUniformProfileData profile = new FrameUniformProfileData(source, streamStepId, (uint)profileMsg.Width,
                                        profileMsg.XResolution * 1e-06, profileMsg.ZResolution * 1e-06,
                                        profileMsg.XOffset * 0.001, profileMsg.ZOffset * 0.001, ranges);
                                    frame.AttachUniformProfile(profile);
                                }
                                break;

                            case GoDataMessageType.ProfilePointCloud:
                                {
                                    GoProfilePointCloudMsg cloudMsg = (GoProfilePointCloudMsg)dataMsg;
                                    int source;
                                    int streamStepId;
                                    if (cloudMsg.StreamStep == GoDataStep.Profile)
                                    {
                                        source = (int)cloudMsg.Source;
                                        streamStepId = -1;
                                    }
                                    else if (cloudMsg.StreamStep == GoDataStep.ToolDataOutputs)
                                    {
                                        if (cloudMsg.Width <= 0)
                                        {
                                            if (Constants.MyLogLevel <= Types.LogLevel.Warning)
                                            {
                                                Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Warning, System.DateTime.Now, "Sensor: OnData: NonUniformProfile ToolData-ID: " + cloudMsg.StreamStepId + " !!!!!!!!!!!!!!!!does not contain data! Skipped!!!!!!!!!!!!!!!");
                                            }
                                            break;
                                        }
                                        source = -1;
                                        streamStepId = cloudMsg.StreamStepId;
                                    }
                                    else
                                    {
                                        break;
                                    }

                                    int pointCount = (int)cloudMsg.Width;
                                    int pointSize = Marshal.SizeOf(typeof(GoPoints2));
                                    IntPtr data = cloudMsg.Data;
                                    short[] xValues = new short[pointCount];
                                    short[] zValues = new short[pointCount];
                                    for (int p = 0; p < pointCount; p++)
                                    {
                                        // Each GoPoints2 gives an x and a z value, read
                                        // sequentially from the native buffer in the same way as
                                        // the surface cloud.
                                        GoPoints2 point = (GoPoints2)Marshal.PtrToStructure(new IntPtr(data.ToInt64() + (long)p * pointSize), typeof(GoPoints2));
                                        xValues[p] = point.x;
                                        zValues[p] = point.z;
                                    }
                                    FrameNonUniformProfileData profile = new FrameNonUniformProfileData(source, streamStepId, (uint)cloudMsg.Width,
                                        cloudMsg.XResolution * 1e-06, cloudMsg.ZResolution * 1e-06,
                                        cloudMsg.XOffset * 0.001, cloudMsg.ZOffset * 0.001, xValues, zValues);
                                    frame.AttachNonUniformProfile(profile);
                                }
                                break;

                            case GoDataMessageType.Measurement:
                                {
                                    GoMeasurementMsg measMsg = (GoMeasurementMsg)dataMsg;
                                    // Only a message with exactly one value is used. Its value and
                                    // decision go into the last-value lists, updating the entry if
                                    // the ID was already seen in this set, and are attached to the
                                    // frame with Pass mapped to true. Decision code and decision
                                    // pass through byte into int, giving 0 to 255. A message with
                                    // more values is logged and attaches nothing; an empty one is
                                    // ignored.
                                    if (measMsg.Count == 1)
                                    {
                                        GoMeasurementData measData = measMsg.Get(0);
                                        int measId = (int)measMsg.Id;
                                        int index = lastMeasIds.IndexOf(measId);
                                        if (index > -1)
                                        {
                                            lastMeasValues[index] = measData.Value;
                                            lastMeasDecisionCodes[index] = (int)(byte)measData.DecisionCode;
                                            lastMeasDecisions[index] = (int)(byte)measData.Decision;
                                        }
                                        else
                                        {
                                            lastMeasIds.Add(measId);
                                            lastMeasValues.Add(measData.Value);
                                            lastMeasDecisionCodes.Add((int)(byte)measData.DecisionCode);
                                            lastMeasDecisions.Add((int)(byte)measData.Decision);
                                        }

                                        FrameMeasurementData frameMeas = new FrameMeasurementData(measMsg.Id, measData.Value, measData.Decision == GoDecision.Pass, (int)(byte)measData.DecisionCode);
                                        frame.AttachMeasurement(frameMeas);
                                    }
                                    else if (measMsg.Count > 1)
                                    {
                                        if (Constants.MyLogLevel <= Types.LogLevel.Error)
                                        {
                                            Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: OnData: Get more than one value for a measurement in one frame!");
                                        }
                                        new FrameMeasurementData(measMsg.Id, double.NaN, false, 1);
                                    }
                                }
                                break;

                            case GoDataMessageType.FeaturePoint:
                                {
                                    GoPointFeatureMsg pointMsg = (GoPointFeatureMsg)dataMsg;
                                    // Feature messages are copied into the frame as they are:
                                    // point position, line position plus direction, plane distance
                                    // plus normal, and circle radius, position and normal.
                                    FramePointFeatureData pointFeature = new FramePointFeatureData(pointMsg.Id, pointMsg.Position.X, pointMsg.Position.Y, pointMsg.Position.Z);
                                    frame.AttachPointFeature(pointFeature);
                                }
                                break;

                            case GoDataMessageType.FeatureLine:
                                {
                                    GoLineFeatureMsg lineMsg = (GoLineFeatureMsg)dataMsg;
                                    FrameLineFeatureData lineFeature = new FrameLineFeatureData(lineMsg.Id, lineMsg.Position.X, lineMsg.Position.Y, lineMsg.Position.Z,
                                        lineMsg.Direction.X, lineMsg.Direction.Y, lineMsg.Direction.Z);
                                    frame.AttachLineFeature(lineFeature);
                                }
                                break;

                            case GoDataMessageType.FeaturePlane:
                                {
                                    GoPlaneFeatureMsg planeMsg = (GoPlaneFeatureMsg)dataMsg;
                                    FramePlaneFeatureData planeFeature = new FramePlaneFeatureData(planeMsg.Id, planeMsg.DistanceToOrigin,
                                        planeMsg.Normal.X, planeMsg.Normal.Y, planeMsg.Normal.Z);
                                    frame.AttachPlaneFeature(planeFeature);
                                }
                                break;

                            case GoDataMessageType.FeatureCircle:
                                {
                                    GoCircleFeatureMsg circleMsg = (GoCircleFeatureMsg)dataMsg;
                                    FrameCircleFeatureData circleFeature = new FrameCircleFeatureData(circleMsg.Id, circleMsg.Radius,
                                        circleMsg.Position.X, circleMsg.Position.Y, circleMsg.Position.Z,
                                        circleMsg.Normal.X, circleMsg.Normal.Y, circleMsg.Normal.Z);
                                    frame.AttachCircleFeature(circleFeature);
                                }
                                break;

                            default:
                                break;
                        }
                    }

                    // send the last measurement values
                    if ((Instance.OnSendLastValues != null) && (lastFrameIndex > -1) && (lastMeasIds.Count > 0))
                    {
                        // Last values are sent only when a handler is attached, at least one stamp
                        // was seen and at least one measurement arrived. The serial sent is the
                        // SensorID of the last stamp.
                        if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                        {
                            Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: OnData: Send last values: " + lastFrameIndex.ToString());
                        }
                        Instance.OnSendLastValues(Instance, new MessageHandler_Data.LastValue_EventArgs((int)frame.Stamp.SensorID, lastFrameIndex,
                                                    lastMeasIds, lastMeasValues, lastMeasDecisionCodes, lastMeasDecisions));
                    }

                    // send the last frame
                    if (Instance.OnDataArePresent != null)
                    {
                        // The frame collected after the last stamp is sent at the end whenever a
                        // handler is attached, even if it is empty or no stamp arrived in this
                        // set. In that case its stamp fields are those of a new FrameData.
                        if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                        {
                            Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: OnData: Send FrameIndex: " + frame.Stamp.FrameIndex.ToString());
                        }
                        Instance.OnDataArePresent(Instance, new MessageHandler_Data.FrameData_EventArgs((int)frame.Stamp.SensorID, frame));
                    }
                }
            }
            catch (KException e)
            {
                // An exception ends processing of this set. Frames already sent stay sent, the one
                // in progress is lost, and the error goes to the shared logger, because this
                // static method cannot use the instance field _generalLog.
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: OnData: KException: " + e.Message + " || " + e.ToString());
                }
            }
            catch (Exception e)
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: OnData: Exception: " + e.Message + " || " + e.ToString());
                }
            }
            finally
            {
                if (lck == true)
                {
                    // Exit goes through Instance again, and lck makes it run only after a
                    // successful TryEnter.
                    System.Threading.Monitor.Exit(Instance._sensorLock);
                }
            }
        }

        /// <summary>
        /// This method waits until the sensor reaches the target state or the time out elapses.
        /// </summary>
        /// <param name="TargetState">State that shall be reached.</param>
        /// <param name="iTimeOutMS">Time out in milliseconds.</param>
        /// <param name="StateReached">[out] True if the target state has been reached.</param>
        /// <param name="LastStateBeforeTimeOut">[out] Last state read from the sensor.</param>
        /// <returns>True on success.</returns>
        private bool WaitForEqualState(GoState TargetState, int iTimeOutMS, out bool StateReached, out GoState LastStateBeforeTimeOut)
        {
            // Outputs start as "not reached" with Unresponsive as the last state, which is what a
            // caller sees when no sensor is present.
            StateReached = false;
            LastStateBeforeTimeOut = GoState.Unresponsive;

            if (Constants.MyLogLevel <= Types.LogLevel.Debug)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: Wait for reaching a target state: Start; TargetState: " + TargetState.ToString() + "   Timeout [ms]: " + iTimeOutMS.ToString());
            }

            bool b = true;

            try
            {
                // The method takes no lock; Connect calls it before the connection is announced.
                if (_goSensor == null)
                {
                    if (Constants.MyLogLevel <= Types.LogLevel.Warning)
                    {
                        _generalLog.AddMessageToLogView(Types.LogLevel.Warning, System.DateTime.Now, "Sensor: Wait for reaching a target state: no sensor is in use");
                    }
                    throw new Exception("No sensor is in use!");
                }

                // The deadline is computed in UTC, so a change of local clock time does not shift
                // it. Each round reads the state, compares it, sleeps 10 ms, and only then checks
                // the deadline. Example: 3000 ms allows about 300 reads, and the last value read
                // is returned for diagnostics.
                System.DateTime timeOut = System.DateTime.UtcNow.AddMilliseconds(iTimeOutMS);
                while ((StateReached == false) && (b == true))
                {
                    LastStateBeforeTimeOut = _goSensor.State;
                    if (LastStateBeforeTimeOut == TargetState)
                    {
                        if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                        {
                            _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: Wait for reaching a target state: Target state is reached");
                        }
                        StateReached = true;
                    }

                    if (StateReached == false)
                    {
                        Thread.Sleep(10);
                        if (System.DateTime.UtcNow > timeOut)
                        {
                            // A timeout returns false with StateReached false. Reaching the target
                            // leaves b true and ends the loop through its condition.
                            b = false;
                            if (Constants.MyLogLevel <= Types.LogLevel.Error)
                            {
                                _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: Wait for reaching a target state: Timout: last state: " + LastStateBeforeTimeOut.ToString());
                            }
                            break;
                        }
                    }
                }
            }
            catch (KException e)
            {
                b = false;
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: Wait for reaching a target state: KException: " + e.Message + " || " + e.ToString());
                }
            }
            catch (AccessViolationException e)
            {
                b = false;
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: Wait for reaching a target state: Access violation exception: " + e.Message + " || " + e.ToString());
                }
            }
            catch (Exception e)
            {
                b = false;
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now, "Sensor: Wait for reaching a target state: Exception: " + e.Message + " || " + e.ToString());
                }
            }

            if (Constants.MyLogLevel <= Types.LogLevel.Debug)
            {
                _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now, "Sensor: Wait for reaching a target state: End; Success: " + b.ToString());
            }

            return b;
        }

        #endregion

        #region Private Properties

        /// <summary>
        /// Flag indicating if dispose has already been performed.
        /// We need this dispose pattern, because there are native and managed resources in this class.
        /// Finalize the object, if this method is called from the wrapper.
        /// </summary>
        private bool Disposed = false;

        /// <summary>
        /// Serial number of the current sensor.
        /// </summary>
        private int _Serial;

        /// <summary>
        /// Sensor API.
        /// </summary>
        private GoSystem _goSystem;

        /// <summary>
        /// Property that contains the GoSensor object.
        /// Use of the locking mechanism is strongly recommended.
        /// </summary>
        public GoSensor goSensor
        {
            // Returns the singleton's sensor object, not this instance's, and without locking.
            // Callers should hold SensorLock while using it, and it is null whenever no sensor is
            // connected.
            get
            {
                return Instance._goSensor;
            }
        }

        /// <summary>
        /// Sensor API.
        /// </summary>
        private GoSensor _goSensor;

        /// <summary>
        /// General log.
        /// </summary>
        private LogToFile _generalLog = Loggers.Instance.GeneralLogInstance;

        /// <summary>
        /// Message handler implements the interface to all other users of the library.
        /// It includes the event concept and the passing of msg parameters.
        /// </summary>
        private MessageHandler _messageHandler = MessageHandler.Instance;

        /// <summary>
        /// Thread lock.
        /// </summary>
        private object _sensorLock;

        /// <summary>
        /// Property that provides the thread lock object.
        /// Use of the locking mechanism is strongly recommended.
        /// </summary>
        public object SensorLock
        {
            get
            {
                // Exposes the singleton's lock so outside code can serialize with this class. The
                // guarded methods here wait at most 1000 ms (2000 ms in Disconnect and OnData), so
                // holding this lock longer from outside makes them fail with a lock time-out.
                // After Dispose it is null.
                return Instance._sensorLock;
            }
        }

        /// <summary>
        /// Property that gets the serial number of the sensor.
        /// </summary>
        public int Serial
        {
            get
            {
                // Returns the stored _Serial without locking; 0 means no sensor is connected.
                return _Serial;
            }
        }


        // messages, that will be sent to the message handler
        private MessageHandler.ChangeSelectedSensor_EventHandler OnSensorIsChanged;

        /// <summary>
        /// These are plain delegate fields, not events. They are wired to MessageHandler in the
        /// constructor and invoked directly by the methods above, some after a null check and some
        /// without one.
        /// </summary>
        private MessageHandler.ChangeCurrentJob_EventHandler OnCurrentJobIsChanged;

        private MessageHandler.SensorAction_EventHandler OnSensorIsStarted;

        private MessageHandler.SensorAction_EventHandler OnSensorIsStopped;

        private MessageHandler.SensorAction_EventHandler OnSnapshotIsFinished;

        /// <summary>
        /// Raised from OnData while _sensorLock is held, once per completed frame and once at the
        /// end of each data set.
        /// </summary>
        private MessageHandler.OnData_EventHandler OnDataArePresent;

        private MessageHandler.SensorAction_EventHandler OnAlignmentIsFinished;

        /// <summary>
        /// Carries the Aligned flag. It is raised by IsAligned, ClearAlignment, RequestFlag and by
        /// OnData on an alignment message.
        /// </summary>
        private MessageHandler.RequestSensorParam_EventHandler OnAnswerRequestedBoolParameter;

        private MessageHandler.RequestSensorParamList_EventHandler OnAnswerRequestedJobList;

        private MessageHandler.RequestSensorParam_EventHandler OnAnswerRequestSensorType;

        private MessageHandler.SensorExposure_EventHandler OnGetSensorExposure;

        /// <summary>
        /// Receives the 18-value list from RequestSensorActiveArea, or null on failure.
        /// </summary>
        private MessageHandler.SensorActiveArea_EventHandler OnGetSensorActiveArea;

        private MessageHandler.RequestSensorParam_EventHandler OnAnswerRequestSensorDecisionLimits;

        private MessageHandler.RequestSensorParam_EventHandler OnAnswerRequestSensorSerial;

        private MessageHandler.RequestSensorParam_EventHandler OnAnswerRequestSensorJobName;

        private MessageHandler.RequestSensorParam_EventHandler OnAnswerRequestSensorState;

        /// <summary>
        /// Receives the parallel last-value lists that OnData builds for the last frame of each
        /// data set.
        /// </summary>
        private MessageHandler.SensorLastValues_EventHandler OnSendLastValues;

        #endregion

        #region Private methods for message sending including message buffering

        // buffered messages
        private Queue<SensorSystem_MessageInfo> queueBufferedMessages;

        // buffered messages with parameter type InfoRequest
        private Queue<MessageHandler_Data.SensorParams_EventArgs> queueRequestSensorParamBufferedMessages;
        /// <summary>
        /// Only the presence of an item matters for this queue; the message thread calls
        /// RequestJobList without reading the item.
        /// </summary>
        private Queue<MessageHandler_Data.SensorListParams_EventArgs> queueRequestJobListBufferedMessages;

        // buffered messages with parameter type exposure
        private Queue<MessageHandler_Data.SensorExposure_EventArgs> queueSetSensorExposureBufferedMessages;

        // lock for message queue
        private object _messageLock;

        /// <summary>
        /// This method receives a messages from the message handler to change the current job.
        /// </summary>
        /// <param name="sender">Sender instance.</param>
        /// <param name="e">Message arguments.</param>
        private void OnChangeCurrentJob(
            object sender,
            MessageHandler_Data.SensorParams_EventArgs e)
        {
            // Monitor.Enter waits without a timeout, but the message thread holds _messageLock
            // only while it dequeues, so the wait is short. The job name travels in the third
            // constructor argument and is read back as JobName when the command runs.
            Monitor.Enter(_messageLock);
            try
            {
                queueBufferedMessages.Enqueue(
                    new SensorSystem_MessageInfo(Types.SensorSystem_MessageType.ChangeJob, e.Serial, e.StringParam, 0, ""));
                if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now,
                        "Sensor: Notify JobChanged: New job name: " + e.StringParam);
                }
            }
            finally
            {
                Monitor.Exit(_messageLock);
            }
        }

        /// <summary>
        /// This method receives a messages from the message handler to start the sensor.
        /// </summary>
        /// <param name="sender">Sender instance.</param>
        /// <param name="e">Message arguments.</param>
        private void OnStartSensor(
            object sender,
            MessageHandler_Data.SensorSerial_EventArgs e)
        {
            Monitor.Enter(_messageLock);
            try
            {
                // Start, stop, snapshot and the alignment commands carry only the serial. The
                // message thread does not read it and acts on the currently connected sensor.
                queueBufferedMessages.Enqueue(
                    new SensorSystem_MessageInfo(Types.SensorSystem_MessageType.StartSensor, e.Serial, "", 0, ""));
                if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now,
                        "Sensor: Notify StartSensor: Put the message to the queue!");
                }
            }
            finally
            {
                Monitor.Exit(_messageLock);
            }
        }

        /// <summary>
        /// This method receives a messages from the message handler to stop the sensor.
        /// </summary>
        /// <param name="sender">Sender instance.</param>
        /// <param name="e">Message arguments.</param>
        private void OnStopSensor(
            object sender,
            MessageHandler_Data.SensorSerial_EventArgs e)
        {
            Monitor.Enter(_messageLock);
            try
            {
                queueBufferedMessages.Enqueue(
                    new SensorSystem_MessageInfo(Types.SensorSystem_MessageType.StopSensor, e.Serial, "", 0, ""));

                if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now,
                        "Sensor: Notify StopSensor: Put the message to the queue!");
                }
            }
            finally
            {
                Monitor.Exit(_messageLock);
            }
        }

        /// <summary>
        /// This method receives a messages from the message handler to execute a snapshot.
        /// </summary>
        /// <param name="sender">Sender instance.</param>
        /// <param name="e">Message arguments.</param>
        private void OnStartSnapshot(
            object sender,
            MessageHandler_Data.SensorSerial_EventArgs e)
        {
            Monitor.Enter(_messageLock);
            try
            {
                queueBufferedMessages.Enqueue(
                    new SensorSystem_MessageInfo(Types.SensorSystem_MessageType.StartSnapshot, e.Serial, "", 0, ""));

                if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now,
                        "Sensor: Notify StartSnapshot: Put the message to the queue!");
                }
            }
            finally
            {
                Monitor.Exit(_messageLock);
            }
        }

        /// <summary>
        /// This method receives a messages from the message handler to start the alignment.
        /// </summary>
        /// <param name="sender">Sender instance.</param>
        /// <param name="e">Message arguments</param>
        private void OnAlignmentStart(
            object sender,
            MessageHandler_Data.SensorSerial_EventArgs e)
        {
            Monitor.Enter(_messageLock);
            try
            {
                queueBufferedMessages.Enqueue(
                    new SensorSystem_MessageInfo(Types.SensorSystem_MessageType.StartAlignment, e.Serial, "", 0, ""));
                if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now,
                        "Sensor: Notify StartAlignment: Put the message to the queue!");
                }
            }
            finally
            {
                Monitor.Exit(_messageLock);
            }
        }

        /// <summary>
        /// This method receives a messages from the message handler to clear the alignment.
        /// </summary>
        /// <param name="sender">Sender instance.</param>
        /// <param name="e">Message arguments.</param>
        private void OnClearAlignment(
            object sender,
            MessageHandler_Data.SensorSerial_EventArgs e)
        {
            Monitor.Enter(_messageLock);
            try
            {
                queueBufferedMessages.Enqueue(
                    new SensorSystem_MessageInfo(Types.SensorSystem_MessageType.ClearAlignment, e.Serial, "", 0, ""));
                if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now,
                        "Sensor: Notify ClearAlignment: Put the message to the queue!");
                }
            }
            finally
            {
                Monitor.Exit(_messageLock);
            }
        }

        /// <summary>
        /// This method receives a messages from the message handler to request sensor flag.
        /// </summary>
        /// <param name="sender">Sender instance.</param>
        /// <param name="e">Message arguments</param>
        private void OnRequestSensorFlag(
            object sender,
            MessageHandler_Data.SensorParams_EventArgs e)
        {
            Monitor.Enter(_messageLock);
            try
            {
                // Flag requests keep serial and kind. The message thread uses only the kind and
                // answers only Aligned.
                queueRequestSensorParamBufferedMessages.Enqueue(
                    new MessageHandler_Data.SensorParams_EventArgs(e.Serial, e.What));
                if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now,
                        "Sensor: Notify Request sensor flag: Put the message to the queue!");
                }
            }
            finally
            {
                Monitor.Exit(_messageLock);
            }
        }

        /// <summary>
        /// This method receives a messages from the message handler to request JobList.
        /// </summary>
        /// <param name="sender">Sender instance.</param>
        /// <param name="e">Message arguments</param>
        private void OnRequestJobList(
            object sender,
            MessageHandler_Data.SensorListParams_EventArgs e)
        {
            Monitor.Enter(_messageLock);
            try
            {
                // A new argument object with serial and kind is queued instead of the original
                // one.
                queueRequestJobListBufferedMessages.Enqueue(
                    new MessageHandler_Data.SensorListParams_EventArgs(e.Serial, e.What));
                if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now,
                        "Sensor: Notify Request JobList: Put the message to the queue!");
                }
            }
            finally
            {
                Monitor.Exit(_messageLock);
            }
        }

        /// <summary>
        /// This method receives a messages from the message handler to request sensor type.
        /// </summary>
        /// <param name="sender">Sender instance.</param>
        /// <param name="e">Message arguments</param>
        private void OnRequestSensorType(
            object sender,
            MessageHandler_Data.SensorParams_EventArgs e)
        {
            Monitor.Enter(_messageLock);
            try
            {
                // Sensor type requests go to the general command queue, not the parameter queue,
                // even though they arrive as SensorParams arguments; only the serial is kept.
                queueBufferedMessages.Enqueue(
                    new SensorSystem_MessageInfo(Types.SensorSystem_MessageType.RequestSensorType, e.Serial, "", 0, ""));
                if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now,
                        "Sensor: Notify RequestSensorType: Put the message to the queue!");
                }
            }
            finally
            {
                Monitor.Exit(_messageLock);
            }
        }

        /// <summary>
        /// This method receives a messages from the message handler to request the sensor exposure settings.
        /// </summary>
        /// <param name="sender">Sender instance.</param>
        /// <param name="e">Message arguments.</param>
        private void OnRequestSensorExposure(
            object sender,
            MessageHandler_Data.SensorParams_EventArgs e)
        {
            Monitor.Enter(_messageLock);
            try
            {
                // Exposure read requests also go to the general queue and keep only the serial;
                // the answer comes from RequestSensorExposure.
                queueBufferedMessages.Enqueue(
                    new SensorSystem_MessageInfo(Types.SensorSystem_MessageType.RequestSensorExposure, e.Serial, "", 0, ""));
                if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now,
                        "Sensor: Notify RequestSensorExposure: Put the message to the queue!");
                }
            }
            finally
            {
                Monitor.Exit(_messageLock);
            }
        }

        /// <summary>
        /// This method receives a messages from the message handler to set the sensor exposure.
        /// </summary>
        /// <param name="sender">Sender instance.</param>
        /// <param name="e">Message arguments.</param>
        private void OnSetSensorExposure(
            object sender,
            MessageHandler_Data.SensorExposure_EventArgs e)
        {
            Monitor.Enter(_messageLock);
            try
            {
                // Mode and values are copied into a new argument object through GetDoubleList. The
                // message thread passes them unchanged to SetSensorExposure, which does all
                // validation.
                queueSetSensorExposureBufferedMessages.Enqueue(
                    new MessageHandler_Data.SensorExposure_EventArgs(e.Serial, e.Mode, e.GetDoubleList()));
                if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now,
                        "Sensor: Notify SetSensorExposure: Put the message to the queue!");
                }
            }
            finally
            {
                Monitor.Exit(_messageLock);
            }
        }

        /// <summary>
        /// This method receives a messages from the message handler to request the sensor active area setting.
        /// </summary>
        /// <param name="sender">Sender instance.</param>
        /// <param name="e">Message arguments.</param>
        private void OnRequestSensorActiveArea(
            object sender,
            MessageHandler_Data.SensorParams_EventArgs e)
        {
            Monitor.Enter(_messageLock);
            try
            {
                // Active area requests share the parameter queue with the other parameter
                // requests, and the kind in e.What selects RequestSensorActiveArea on the message
                // thread.
                queueRequestSensorParamBufferedMessages.Enqueue(
                    new MessageHandler_Data.SensorParams_EventArgs(e.Serial, e.What));
                if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now,
                        "Sensor: Notify Request sensor active area: Put the message to the queue!");
                }
            }
            finally
            {
                Monitor.Exit(_messageLock);
            }
        }

        /// <summary>
        /// This method receives a messages from the message handler to request the sensor decision limits.
        /// </summary>
        /// <param name="sender">Sender instance.</param>
        /// <param name="e">Message arguments.</param>
        private void OnRequestSensorDecisionLimits(
            object sender,
            MessageHandler_Data.SensorParams_EventArgs e)
        {
            Monitor.Enter(_messageLock);
            try
            {
                // IntParam carries the measurement ID. It is the only queued integer parameter
                // that is used later.
                queueRequestSensorParamBufferedMessages.Enqueue(
                    new MessageHandler_Data.SensorParams_EventArgs(e.Serial, e.What, e.IntParam));
                if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now,
                        "Sensor: Notify Request sensor decision limits: Put the message to the queue!");
                }
            }
            finally
            {
                Monitor.Exit(_messageLock);
            }
        }

        /// <summary>
        /// This method receives a messages from the message handler to request the sensor serial number.
        /// </summary>
        /// <param name="sender">Sender instance.</param>
        /// <param name="e">Message arguments.</param>
        private void OnRequestSensorSerial(
            object sender,
            MessageHandler_Data.SensorParams_EventArgs e)
        {
            Monitor.Enter(_messageLock);
            try
            {
                // Only the kind is queued, and the answer takes its serial from _Serial.
                queueRequestSensorParamBufferedMessages.Enqueue(
                    new MessageHandler_Data.SensorParams_EventArgs(e.What));
                if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now,
                        "Sensor: Notify Request sensor serial: Put the message to the queue!");
                }
            }
            finally
            {
                Monitor.Exit(_messageLock);
            }
        }

        /// <summary>
        /// This method receives a messages from the message handler to request the sensor job name.
        /// </summary>
        /// <param name="sender">Sender instance.</param>
        /// <param name="e">Message arguments.</param>
        private void OnRequestSensorJobName(
            object sender,
            MessageHandler_Data.SensorParams_EventArgs e)
        {
            Monitor.Enter(_messageLock);
            try
            {
                queueRequestSensorParamBufferedMessages.Enqueue(
                    new MessageHandler_Data.SensorParams_EventArgs(e.Serial, e.What));
                if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now,
                        "Sensor: Notify Request sensor job name: Put the message to the queue!");
                }
            }
            finally
            {
                Monitor.Exit(_messageLock);
            }
        }

        /// <summary>
        /// This method receives a messages from the message handler to request the sensor state.
        /// </summary>
        /// <param name="sender">Sender instance.</param>
        /// <param name="e">Message arguments.</param>
        private void OnRequestSensorState(
            object sender,
            MessageHandler_Data.SensorParams_EventArgs e)
        {
            Monitor.Enter(_messageLock);
            try
            {
                queueRequestSensorParamBufferedMessages.Enqueue(
                    new MessageHandler_Data.SensorParams_EventArgs(e.Serial, e.What));
                if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now,
                        "Sensor: Notify Request sensor state: Put the message to the queue!");
                }
            }
            finally
            {
                Monitor.Exit(_messageLock);
            }
        }


        #endregion

        #region Polling of sensor state

        /// <summary>
        /// This thread continuously polls the sensor state und sends it in case of change.
        /// </summary>
        private void ThreadProc_PollState()
        {
            // Publishes the sensor state only when it changes, checking every 500 ms. The code
            // sent is the state's Value, -1000 when GetState fails although a sensor was present,
            // or -1 with "No sensor!" when none is connected. Example: after Disconnect the next
            // pass reads -1, sends "No sensor!" once, and stays silent until a sensor appears.
            GoState gs = GoState.Incompatible;
            int gs_I32 = -1;
            string gs_S = "";
            try
            {
                while (this._pollStateThread_Finished == false)
                {
                    // Because the sleep comes first, the flag set by Dispose is read at most about
                    // 500 ms plus one GetState call later.
                    Thread.Sleep(500);

                    gs = GoState.Incompatible;
                    gs_I32 = -1;
                    gs_S = "";

                    if (Sensor.Instance.SensorIsPresent())
                    {
                        // GetState also returns false on a lock timeout, so a busy sensor lock
                        // shows up as -1000 in that pass.
                        if (Sensor.Instance.GetState(ref gs) == true)
                        {
                            gs_I32 = (int)(gs.Value);
                            gs_S = gs.ToString();
                        }
                        else
                        {
                            gs_I32 = -1000;     // error on GetState
                            gs_S = "Error on state request!";
                        }
                    }
                    else
                    {
                        gs_I32 = -1;
                        gs_S = "No sensor!";
                    }

                    // Compare and send happen under _lock_LastSensorState, which Start also takes
                    // to reset the remembered value. OnSensorStateIsChanged is raised while this
                    // lock is held and without a null check.
                    lock (this._lock_LastSensorState)
                    {
                        if (this._pollStateThread_LastSensorState != gs_I32)
                        {
                            this._pollStateThread_LastSensorState = gs_I32;

                            if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                            {
                                _generalLog.AddMessageToLogView(Types.LogLevel.Debug, System.DateTime.Now,
                                    "Sensor: PollState: New sensor state: " + gs_S);
                            }
                            Instance.OnSensorStateIsChanged(this, 
                                new MessageHandler_Data.SensorParams_EventArgs(Instance.Serial, gs_S, gs_I32));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The catch is outside the loop, so any exception, including one from the
                // state-change handler, ends polling for the rest of the instance's life.
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now,
                        "Sensor: PollState: Exception: " + e.Message + " || " + e.ToString());
                }
            }
        }

        /// <summary>
        /// This thread polls the sensor state.
        /// </summary>
        private Thread PollStateThread;

        /// <summary>
        /// This event will be send, if sensor state changes.
        /// </summary>
        private MessageHandler.SensorState_EventHandler OnSensorStateIsChanged;

        /// <summary>
        /// For sensor state thread.
        /// It holds the last state id that has been sended.
        /// </summary>
        private int _pollStateThread_LastSensorState = 39389378;

        /// <summary>
        /// Indication if the sensor polling thread has finished. 
        /// The thread must watch this flag.
        /// </summary>
        private bool _pollStateThread_Finished = false;

        /// <summary>
        /// Lock object for sensor polling thread. Use it to protect shared members of the thread functon.
        /// </summary>
        private object _lock_LastSensorState = new object();

        #endregion

        #region Message Handler Thread
        /// <summary>
        /// This method processes all messages from the queue.
        /// </summary>
        private void Message_ThreadProc()
        {
            // Each pass sleeps 5 ms, takes _messageLock for at most 500 ms, dequeues at most one
            // item from each of the four queues, and releases the lock before any sensor work. The
            // items then run in a fixed order: general command, parameter request, job-list
            // request, exposure change. Example: three queued StartSensor commands need three
            // passes.
            bool lck = false;

            try
            {
                while (Finished == false)
                {
                    Thread.Sleep(5);

                    SensorSystem_MessageInfo msg_normal = null;
                    MessageHandler_Data.SensorParams_EventArgs msg_requestSensorParam = null;
                    MessageHandler_Data.SensorListParams_EventArgs msg_requestJobList = null;
                    MessageHandler_Data.SensorExposure_EventArgs msg_setSensorExposure = null;

                    // If the lock cannot be taken within 500 ms, the pass handles nothing and the
                    // loop continues.
                    Monitor.TryEnter(_messageLock, 500, ref lck);
                    if (lck == true)
                    {
                        if (Instance.queueBufferedMessages.Count > 0)
                        {
                            msg_normal = Instance.queueBufferedMessages.Dequeue();
                        }

                        if (Instance.queueRequestSensorParamBufferedMessages.Count > 0)
                        {
                            msg_requestSensorParam = Instance.queueRequestSensorParamBufferedMessages.Dequeue();
                        }

                        if (Instance.queueRequestJobListBufferedMessages.Count > 0)
                        {
                            msg_requestJobList = Instance.queueRequestJobListBufferedMessages.Dequeue();
                        }

                        if (Instance.queueSetSensorExposureBufferedMessages.Count > 0)
                        {
                            msg_setSensorExposure = Instance.queueSetSensorExposureBufferedMessages.Dequeue();
                        }

                        Monitor.Exit(_messageLock);
                        // lck is cleared right after the explicit Exit, so the finally block does
                        // not release the lock a second time.
                        lck = false;
                    }

                    if (msg_normal != null)
                    {
                        // General commands are dispatched by type. The work methods take
                        // _sensorLock themselves and report results through their own events, and
                        // any other type is dropped without a log line.
                        if (msg_normal.What == Types.SensorSystem_MessageType.ChangeJob)
                        {
                            Instance.SetCurrentJobName(msg_normal.JobName);
                        }
                        else if (msg_normal.What == Types.SensorSystem_MessageType.StartSensor)
                        {
                            Instance.Start();
                        }
                        else if (msg_normal.What == Types.SensorSystem_MessageType.StopSensor)
                        {
                            Instance.Stop();
                        }
                        else if (msg_normal.What == Types.SensorSystem_MessageType.StartSnapshot)
                        {
                            Instance.SnapShot();
                        }
                        else if (msg_normal.What == Types.SensorSystem_MessageType.StartAlignment)
                        {
                            Instance.ExecuteAlignment();
                        }
                        else if (msg_normal.What == Types.SensorSystem_MessageType.ClearAlignment)
                        {
                            Instance.ClearAlignment();
                        }
                        else if (msg_normal.What == Types.SensorSystem_MessageType.RequestSensorType)
                        {
                            Instance.RequestSensorFamily();
                        }
                        else if (msg_normal.What == Types.SensorSystem_MessageType.RequestSensorExposure)
                        {
                            Instance.RequestSensorExposure();
                        }
                    }


                    if (msg_requestSensorParam != null)
                    {
                        // Parameter requests are dispatched by kind. DecisionLimits passes
                        // IntParam as the measurement ID, and unknown kinds are dropped.
                        if (msg_requestSensorParam.What == Types.SensorParamRequestMessage_What.Aligned)
                        {
                            Instance.RequestFlag(msg_requestSensorParam.What);
                        }
                        else if (msg_requestSensorParam.What == Types.SensorParamRequestMessage_What.ActiveArea)
                        {
                            Instance.RequestSensorActiveArea();
                        }
                        else if (msg_requestSensorParam.What == Types.SensorParamRequestMessage_What.DecisionLimits)
                        {
                            Instance.RequestSensorDecisionLimits(msg_requestSensorParam.IntParam);
                        }
                        else if (msg_requestSensorParam.What == Types.SensorParamRequestMessage_What.CurrSerial)
                        {
                            Instance.RequestSensorCurrSerial();
                        }
                        else if (msg_requestSensorParam.What == Types.SensorParamRequestMessage_What.CurrJobName)
                        {
                            Instance.RequestSensorCurrJobName();
                        }
                        else if (msg_requestSensorParam.What == Types.SensorParamRequestMessage_What.CurrSensorState)
                        {
                            Instance.RequestSensorCurrState();
                        }
                    }

                    if (msg_requestJobList != null)
                    {
                        // JobList request
                        Instance.RequestJobList();
                    }

                    if (msg_setSensorExposure != null)
                    {
                        // The copied mode and values go to SetSensorExposure, which validates them
                        // and always sends the current exposure back.
                        Instance.SetSensorExposure(msg_setSensorExposure.Mode, msg_setSensorExposure.GetDoubleList());
                    }
                }
                return;
            }
            catch (Exception e)
            {
                // An exception that escapes a work method ends the thread, and no queued request
                // is executed after that.
                if (Constants.MyLogLevel <= Types.LogLevel.Error)
                {
                    _generalLog.AddMessageToLogView(Types.LogLevel.Error, System.DateTime.Now,
                        "Sensor: ProcessMessages: Exception: " + e.Message + " || " + e.ToString());
                }
                return;
            }
            finally
            {
                // Releases _messageLock only if an exception struck while it was held; on the
                // normal path lck is already false.
                if (lck == true)
                {
                    Monitor.Exit(_messageLock);
                }
            }
        }

        /// <summary>
        /// This object processes the messages.
        /// </summary>
        private Thread ProcessMessagesThread;

        /// <summary>
        /// Flag that indicates, if the message thread must finish his processing.
        /// </summary>
        private bool Finished = false;

        #endregion
    }
}
