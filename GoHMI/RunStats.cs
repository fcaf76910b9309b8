/*
 * Collects measurement values from incoming sensor frames, keeps a capped history of them per
 * configured measurement ID, computes statistics through StatsCalcItem objects and pushes the
 * results to a ShowStats view, to any number of graphs and to last-value labels. Two foreground
 * threads do the work. MessageThreadProc drains the queues filled by the MessageHandler event
 * callbacks to learn the current serial, job name, sensor state and decision limits.
 * CalcThreadProc drains the frame queue, stores each frame's values and recalculates. AttachStat,
 * InsertStat, RemoveAtStat and SetStat keep _configList, _statsMeasIDList, _statsCalcItems and the
 * staging lists in the same order, because results are matched to configs by position. The
 * configuration can be saved to and loaded from XML, and results and single values can be appended
 * to CSV files.
 */
using System.Collections.Generic;
using System.IO;
using Messages = GoHMI.MessageHandler_Data;
using MyFrameData = GoHMI.MyFrameData;
using System.Xml;
using System.Xml.XPath;
using System.Text;
using System.Threading;
using Types = GoHMI.Types;
using System;
using System.Windows.Forms;
using System.Linq;

namespace GoHMI
{
    /// <summary>
    /// Three locks split the shared state. _messageLock guards the four sensor-message queues.
    /// _onDataLock guards the frame queue, the stored frame history and the staging lists.
    /// _calcLock guards the calculation pass and the display flags. The configuration helpers take
    /// _onDataLock first and then _calcLock, each with a 2 second timeout, and they report failure
    /// when either lock is not taken.
    /// </summary>
    public class RunStats : IDisposable
    {
        #region Members
        /// <summary>
        /// Set at the end of Dispose(bool). A second Dispose call, or the finalizer after Dispose,
        /// then returns at once instead of tearing down already-nulled members.
        /// </summary>
        private bool Disposed = false;
        // settings --------------------
        private bool _isInit;
        // settings --------------------

        // for handling messages -----------
        private object _messageLock;
        /// <summary>
        /// Taken by Notify_OnData_Frame for every incoming frame and by the calculation thread
        /// while it drains the queue and appends to _frameIndezes, _stampTimes and the staging
        /// lists. The configuration helpers also take it, so that no frame is stored while the
        /// per-stat lists change length.
        /// </summary>
        private object _onDataLock;
        /// <summary>
        /// Held by the calculation thread for the whole Calculate-and-publish step, and by
        /// SetShowResults, SetShowResultsGraph, ResetStats and the configuration helpers. A UI call
        /// that needs it can therefore wait up to its timeout while a calculation pass runs.
        /// </summary>
        private object _calcLock;

        /// <summary>
        /// Shared MessageHandler singleton. It is both the source of the frame and sensor events
        /// subscribed in the constructor and the target of the request delegates below.
        /// </summary>
        private MessageHandler _messageHandler;
        /// <summary>
        /// The four request delegates are bound in the constructor to the MessageHandler receive
        /// methods, so invoking one sends a request. The answer comes back later through an
        /// AnswerRequest*_Send event, is queued in _sensorParams_Args and is applied by
        /// MessageThreadProc.
        /// </summary>
        private MessageHandler.RequestSensorParam_EventHandler _requestMeasurementDecisionLimits;
        private MessageHandler.RequestSensorParam_EventHandler _requestCurrSerial;
        private MessageHandler.RequestSensorParam_EventHandler _requestCurrJobName;
        private MessageHandler.RequestSensorParam_EventHandler _requestSensorState;

        /// <summary>
        /// Polls the four message queues about every 50 ms and applies their content through
        /// SetSerial, SetJob, SetSensorState and SetDecisionLimit.
        /// </summary>
        private Thread _processMessagesThread;
        /// <summary>
        /// Holds the answers to all four request kinds (serial, job name, sensor state, decision
        /// limits). MessageThreadProc tells them apart by their What field.
        /// </summary>
        private Queue<Messages.SensorParams_EventArgs> _sensorParams_Args;
        /// <summary>
        /// Each change event has its own queue, so a pass of MessageThreadProc applies all answers
        /// first, then sensor changes, then job changes, then state changes, whatever order they
        /// arrived in.
        /// </summary>
        private Queue<Messages.SensorParams_EventArgs> _sensorParamsStateChanged_Args;
        private Queue<Messages.SensorSerial_EventArgs> _sensorParamsSensorChanged_Args;
        private Queue<Messages.SensorParams_EventArgs> _sensorParamsJobChanged_Args;
        // for handling messages ---------------

        // for handling Frame data -----------
        private Thread _processCalcOnDataThread;
        /// <summary>
        /// Frames queued by Notify_OnData_Frame, each tagged with the serial from the event and the
        /// job name current at arrival. Only CalcThreadProc dequeues them.
        /// </summary>
        private Queue<FrameData_MessageInfo> _frameData_Args;
        /// <summary>
        /// Upper bound on the number of frames kept in _frameIndezes, _stampTimes and each
        /// StatsCalcItem. Older frames are dropped from the front once it is reached. It starts at
        /// 5000000 and can be changed within the Constants bounds by SetMaxValueCount.
        /// </summary>
        private int _maxValueCount;
        /// <summary>
        /// True between InterruptCalc and ContinueCalc. While set, the frame handler is
        /// unsubscribed, so no new frames are queued.
        /// </summary>
        private bool _interrupted;
        /// <summary>
        /// Separator written between CSV fields and stored in the XML configuration. It defaults to
        /// ';'.
        /// </summary>
        private char _fieldSeparator;
        // for handling Frame data -----------

        // for configuration -----------
        private List<StatsConfigItem> _configList;
        // for configuration -----------

        // for display -----
        private ShowStats _showStats;
        /// <summary>
        /// Guards _graphList and _graphIsMember. The same object is handed to ShowStats in
        /// CreateShowStats.
        /// </summary>
        private object _lockGraphList;
        /// <summary>
        /// Graphs that receive data messages from the calculation thread. _graphIsMember runs
        /// parallel to it: true marks a graph created here by AddShowStatsGraph(parent, dock),
        /// which RunStats disposes on removal. False marks a graph passed in by the caller, which
        /// is only dropped from the list and not disposed.
        /// </summary>
        private List<ShowStatsGraph> _graphList;
        private List<bool> _graphIsMember;
        // for display -----

        // for statistic labels -----
        private object _statsLabelLock;
        /// <summary>
        /// Labels that show one statistic of one measurement ID. SetCurrentResults updates them
        /// after each calculation pass.
        /// </summary>
        private List<Label_ShowLastStatsValue> _statsLabelList;
        // for statistic labels -----

        // current sensor state -----------------
        private int _serialCurrent;
        /// <summary>
        /// "_" means no job name has been received yet. SetSerial and SetSensorState test for it to
        /// decide whether to request the job name.
        /// </summary>
        private string _jobNameCurrent;

        /// <summary>
        /// -2 means no sensor state has been taken yet. SetSerial and SetJob request the state
        /// while it is -2. SetSensorState compares against it but does not assign it.
        /// </summary>
        private int _sensorState_Last;
        /// <summary>
        /// Internal decision codes kept per value in the staging lists and the StatsCalcItems.
        /// SaveSingleValues_CSV writes them as "valid", "invalid", "overflow" and "not present".
        /// </summary>
        private const int DecisionValid = 0;
        private const int DecisionInvalid = 1;
        private const int DecisionOverflow = 2;
        private const int DecisionNotPresent = 3;
        // current sensor state -----------------

        // calc stats ---------------
        private bool calcFinished;
        /// <summary>
        /// Read by the calculation thread under _calcLock. When both this flag and
        /// _showResultsGraph are false, the thread still calculates but builds no result lists.
        /// </summary>
        private bool _showResults;
        /// <summary>
        /// Cleared by AddShowStatsGraph and the graph removal methods while _graphList changes, and
        /// set again afterwards. The calculation thread only builds graph messages while it is
        /// true.
        /// </summary>
        private bool _showResultsGraph;
        /// <summary>
        /// Number of stored frames, counted from the start of _frameIndezes, already sent to the
        /// graphs. The calculation thread sends only frames from this position up to the ready
        /// count. Trimming old frames shifts it down by the number removed, and ClearAllStatValues
        /// and RemoveAllCalcStats reset it to 0.
        /// </summary>
        private long indexDataSendToGraph;

        /// <summary>
        /// Per-frame history shared by all stats. Position k in these two lists matches position k
        /// in every StatsCalcItem's single values. The list is capped at _maxValueCount.
        /// </summary>
        private List<double> _stampTimes;
        private List<long> _frameIndezes;

        /// <summary>
        /// Measurement IDs in the same order as _configList and _statsCalcItems. The calculation
        /// thread matches frame measurements against it by ID to find the item index.
        /// </summary>
        private List<int> _statsMeasIDList;
        private List<StatsCalcItem> _statsCalcItems;

        /// <summary>
        /// Staging area for one calculation pass, used only under _onDataLock. Each inner list of
        /// _allNewValuesTemp and _allNewDecisionsTemp belongs to the stat at the same index, and
        /// all of them grow by one entry per frame drained in the pass.
        /// </summary>
        private List<double> _allNewStampTimesTemp;
        private List<long> _allNewFrameIndezesTemp;
        private List<List<double>> _allNewValuesTemp;
        private List<List<int>> _allNewDecisionsTemp;
        // calc stats ---------------

        private bool _messageThreadFinished;

        #endregion //Members

        #region Properties
        public bool IsInit { get => _isInit; }
        public int MaxValueCount { get => _maxValueCount; }
        public bool Interrupted { get => _interrupted; }
        public char FieldSeparator { get => _fieldSeparator; set => _fieldSeparator = value; }
        /// <summary>
        /// Returns 0 once Dispose has set _configList to null, so loops over StatsCount in WriteXML
        /// and SaveStatResults_CSV simply do nothing then.
        /// </summary>
        public int StatsCount
        {
            get
            {
                if (_configList == null) { return 0; }
                return _configList.Count;
            }
        }

        /// <summary>
        /// Returns the live list, not a copy. Callers that change it bypass _lockGraphList and
        /// _graphIsMember.
        /// </summary>
        public List<ShowStatsGraph> GraphList { get => _graphList; }
        public int GraphCount { get { if (_graphList == null) { return 0; } return _graphList.Count; } }
        public int StatsLabelCount { get { if (_statsLabelList == null) { return 0; } return _statsLabelList.Count; } }
        #endregion //Properties

        #region public-Functions
        /// <summary>
        /// Starts both worker threads before subscribing to any MessageHandler event, so the queues
        /// already exist when the first callback arrives. The last step requests the current
        /// serial. Its answer starts the initialisation chain: SetSerial requests the job name,
        /// SetJob requests the sensor state, and SetSensorState finally sets _isInit.
        /// </summary>
        public RunStats()
        {
            _messageHandler = MessageHandler.Instance;
            _maxValueCount = 5000000;
            _fieldSeparator = ';';
            _lockGraphList = new object();
            _serialCurrent = -1;
            _jobNameCurrent = "_";
            _sensorState_Last = -2;

            _stampTimes = new List<double>();
            _frameIndezes = new List<long>();

            _statsMeasIDList = new List<int>();
            _statsCalcItems = new List<StatsCalcItem>();

            _allNewStampTimesTemp = new List<double>();
            _allNewFrameIndezesTemp = new List<long>();
            _allNewValuesTemp= new List<List<double>>();
            _allNewDecisionsTemp = new List<List<int>>();

            _isInit = false;

            _messageLock = new object();
            _onDataLock = new object();
            _calcLock = new object();

            _sensorParams_Args = new Queue<Messages.SensorParams_EventArgs>();
            _sensorParamsStateChanged_Args = new Queue<Messages.SensorParams_EventArgs>();
            _sensorParamsSensorChanged_Args = new Queue<Messages.SensorSerial_EventArgs>();
            _sensorParamsJobChanged_Args = new Queue<Messages.SensorParams_EventArgs>();

            // The message thread is a foreground thread, as is the calculation thread below, so
            // the process keeps running until Dispose stops both of them.
            _processMessagesThread = new Thread(MessageThreadProc);
            _processMessagesThread.Priority = ThreadPriority.BelowNormal;
            _processMessagesThread.IsBackground = false;
            _processMessagesThread.Start();

            _frameData_Args = new Queue<FrameData_MessageInfo>();
            _processCalcOnDataThread = new Thread(CalcThreadProc);
            _processCalcOnDataThread.Priority = ThreadPriority.BelowNormal;
            _processCalcOnDataThread.IsBackground = false;
            _processCalcOnDataThread.Start();

            // The request delegates are empty until these lines bind them. Any call path that
            // invokes them has to run after this point, which includes the serial request at the
            // end of the constructor.
            _requestMeasurementDecisionLimits += _messageHandler.OnRequestSensorDecisionLimits_Receive;
            _requestCurrSerial += _messageHandler.OnRequestSensorSerial_Receive;
            _requestCurrJobName += _messageHandler.OnRequestSensorJobName_Receive;
            _requestSensorState += _messageHandler.OnRequestSensorState_Receive;

            // Frame data enters only through this subscription. InterruptCalc and ContinueCalc
            // remove and re-add it.
            _messageHandler.OnData_Send += Notify_OnData_Frame;
            _messageHandler.SensorStateIsChanged_Send += SensorStateIsChanged;

            // Sensor and job changes go to their own queues, but MessageThreadProc applies them
            // through the same SetSerial and SetJob used for request answers.
            _messageHandler.SelectedSensorIsChanged_Send += SensorIsChanged;
            _messageHandler.CurrentJobIsChanged_Send += JobIsChanged;

            // Answers to the four request delegates all land in _sensorParams_Args, so their
            // relative order is kept when MessageThreadProc applies them.
            _messageHandler.AnswerRequestSensorDecisionLimits_Send += AnswerRequestDecisionLimits;
            _messageHandler.AnswerRequestSensorSerial_Send += AnswerRequestSensorSerial;
            _messageHandler.AnswerRequestSensorJobName_Send += AnswerRequestSensorJobName;
            _messageHandler.AnswerRequestSensorState_Send += AnswerRequestSensorState;

            _configList = new List<StatsConfigItem>();
            _showStats = null;
            _graphList = new List<ShowStatsGraph>();
            _graphIsMember = new List<bool>();
            _statsLabelList = new List<Label_ShowLastStatsValue>();
            _statsLabelLock = new object();

            // Get sensor serial
            _requestCurrSerial(this, new Messages.SensorParams_EventArgs(Types.SensorParamRequestMessage_What.CurrSerial));
        }

        /// <summary>
        /// Empties the configuration and all calculation state, hands the empty list to ShowStats,
        /// and clears the graph and label contents. The graph and label objects themselves stay
        /// registered. ReadXML and ReadFromXMLFile call it before loading and again after a failed
        /// load.
        /// </summary>
        public void Clear()
        {
            _configList.Clear();
            RemoveAllCalcStats();
            // The result of RemoveAllCalcStats is not checked. If its locks time out, the
            // calculation items stay while _configList is already empty.
            if (_showStats != null) { _showStats.SetConfigList(_configList); }

            // delete graph
            lock (_lockGraphList)
            {
                if (_graphList != null)
                {
                    for (int i = 0; i < _graphList.Count; i++)
                    {
                        _graphList[i].DeleteStats();
                    }
                }
            }

            // delete stats label
            for (int i = 0; i < _statsLabelList.Count; i++)
            {
                _statsLabelList[i].Reset();
            }
        }

        /// <summary>
        /// Frees everything in one go and suppresses the finalizer, so Dispose(false) only runs for
        /// instances that were never disposed.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Teardown runs in this order: views, event subscriptions, calculation thread, frame
        /// queue, message thread, request delegates, message queues, config, locks. The request
        /// delegates are removed only after the message thread has stopped (see the comment below).
        /// The locks are nulled last, and SetMaxValueCount checks for null locks before using them.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (Disposed) { return; }
            // Release disposable objects
            if (_showStats != null) { _showStats.Dispose(); }
            _showStats = null;
            if (_graphList != null)
            {
                for (int i = 0; i < _graphList.Count; i++)
                {
                    // Only graphs created by this class are disposed. Graphs added through
                    // AddShowStatsGraph(ShowStatsGraph) stay alive for their owner.
                    if (_graphIsMember[i]) { _graphList[i].Dispose(); }
                    _graphList[i] = null;
                }
                _graphList.Clear();
            }
            _graphList = null;
            _graphIsMember.Clear();

            if (_statsLabelList != null)
            {
                for (int i = 0; i < _statsLabelList.Count; i++)
                {
                    _statsLabelList[i] = null;
                }
                _statsLabelList = null;
            }
            _statsLabelLock = null;

            // When calculation is interrupted, InterruptCalc has already removed this handler, so
            // it is removed here only when it is still attached.
            if (!Interrupted) { this._messageHandler.OnData_Send -= Notify_OnData_Frame; }

            _messageHandler.SensorStateIsChanged_Send -= SensorStateIsChanged;
            _messageHandler.SelectedSensorIsChanged_Send -= SensorIsChanged;
            _messageHandler.CurrentJobIsChanged_Send -= JobIsChanged;

            _messageHandler.AnswerRequestSensorDecisionLimits_Send -= AnswerRequestDecisionLimits;
            _messageHandler.AnswerRequestSensorSerial_Send -= AnswerRequestSensorSerial;
            _messageHandler.AnswerRequestSensorJobName_Send -= AnswerRequestSensorJobName;
            _messageHandler.AnswerRequestSensorState_Send -= AnswerRequestSensorState;

            // A thread is taken as running when it is neither Unstarted nor Stopped. The stop flag
            // is honoured only between sleeps, so a pass can take some time to notice it. Join
            // waits up to one second before Abort is tried, followed by one more second of Join.
            if (_processCalcOnDataThread != null && (_processCalcOnDataThread.ThreadState & (ThreadState.Unstarted | ThreadState.Stopped)) == 0)
            {
                // CalcThreadProc tests calcFinished only at the top of its loop, after a full pass
                // of two 80 ms sleeps plus the work.
                calcFinished = true;
                _processCalcOnDataThread.Join(1000);
                if ((_processCalcOnDataThread.ThreadState & (ThreadState.Unstarted | ThreadState.Stopped)) == 0)
                {
                    _processCalcOnDataThread.Abort();
                    _processCalcOnDataThread.Join(1000);
                }
            }
            _processCalcOnDataThread = null;

            if (_frameData_Args != null)
            {
                _frameData_Args.Clear();
                _frameData_Args = null;
            }

            // Same stop sequence as the calculation thread. MessageThreadProc tests
            // _messageThreadFinished once per 50 ms cycle, and its ThreadAbortException handler
            // releases _messageLock if the abort hits while it holds the lock.
            if (_processMessagesThread != null && (_processMessagesThread.ThreadState & (ThreadState.Unstarted | ThreadState.Stopped)) == 0)
            {
                _messageThreadFinished = true;
                _processMessagesThread.Join(1000);
                if ((_processMessagesThread.ThreadState & (ThreadState.Unstarted | ThreadState.Stopped)) == 0)
                {
                    _processMessagesThread.Abort();
                    _processMessagesThread.Join(1000);
                }
            }
            _processMessagesThread = null;

            // The request delegates go only now: the message thread calls them until it has stopped.
            _requestMeasurementDecisionLimits -= _messageHandler.OnRequestSensorDecisionLimits_Receive;
            _requestCurrSerial -= _messageHandler.OnRequestSensorSerial_Receive;
            _requestCurrJobName -= _messageHandler.OnRequestSensorJobName_Receive;
            _requestSensorState -= _messageHandler.OnRequestSensorState_Receive;

            // The queues are emptied and dropped only after both threads have stopped, because
            // each thread reads its queue inside the loop.
            if (_sensorParams_Args != null)
            {
                _sensorParams_Args.Clear();
                _sensorParams_Args = null;
            }
            if (_sensorParamsStateChanged_Args != null)
            {
                _sensorParamsStateChanged_Args.Clear();
                _sensorParamsStateChanged_Args = null;
            }
            if (_sensorParamsSensorChanged_Args != null)
            {
                _sensorParamsSensorChanged_Args.Clear();
                _sensorParamsSensorChanged_Args = null;
            }
            if (_sensorParamsJobChanged_Args != null)
            {
                _sensorParamsJobChanged_Args.Clear();
                _sensorParamsJobChanged_Args = null;
            }

            if (_configList != null) { _configList.Clear(); _configList = null; }

            // From here on, any late caller of a method that locks on these objects gets an
            // exception from lock or Monitor, because they are null.
            _messageLock = null;
            _onDataLock = null;
            _calcLock = null;

            Disposed = true;
        }

        /// <summary>
        /// Runs only when Dispose was never called, because Dispose suppresses finalization.
        /// </summary>
        ~RunStats()
        {
            Dispose(false);
        }

        /// <summary>
        /// Builds the ShowStats view with the shared graph lock, gives it the current
        /// configuration, and sets _showResults so that the calculation thread starts sending
        /// results to it. An earlier ShowStats is dropped without being disposed.
        /// </summary>
        public void CreateShowStats(Control parent, DockStyle dock)
        {
            _showStats = null;
            _showStats = new ShowStats(parent, dock, _lockGraphList);
            _showStats.SetConfigList(_configList);
            SetShowResults(true);
        }

        /// <summary>
        /// Stops result delivery first, so the calculation thread no longer calls into the view,
        /// then drops the reference without disposing the view.
        /// </summary>
        public void RemoveShowStats()
        {
            SetShowResults(false);
            _showStats = null;
        }

        /// <summary>
        /// Creates a graph this class owns (_graphIsMember true). Graph output is switched off
        /// while the list changes and switched on again afterwards. _showStats is used without a
        /// null check here, so CreateShowStats has to have run first.
        /// </summary>
        public void AddShowStatsGraph(Control parent, DockStyle dock)
        {
            SetShowResultsGraph(false);
            ShowStatsGraph item = new ShowStatsGraph(parent, dock);
            if (item != null)
            {
                lock (_lockGraphList)
                {
                    // _graphIsMember and _graphList are appended together under the same lock, so
                    // index i in one always describes index i in the other.
                    _graphIsMember.Add(true);
                    _graphList.Add(item);
                    _showStats.UpdateGraphList(_graphList);
                }
            }
            SetShowResultsGraph(true);
        }

        /// <summary>
        /// Registers a caller-owned graph (_graphIsMember false). Later removal only drops it from
        /// the list. Like the other overload, it expects _showStats to exist.
        /// </summary>
        public void AddShowStatsGraph(ShowStatsGraph item)
        {
            SetShowResultsGraph(false);
            if (item != null)
            {
                lock (_lockGraphList)
                {
                    _graphIsMember.Add(false);
                    _graphList.Add(item);
                    _showStats.UpdateGraphList(_graphList);
                }
            }
            SetShowResultsGraph(true);
        }

        /// <summary>
        /// Removes one graph by position and returns false for an index outside 0..Count-1 or when
        /// an exception occurs. Graph output is turned on again only if at least one graph remains,
        /// so removing the last graph leaves _showResultsGraph false until a graph is added.
        /// </summary>
        public bool RemoveAtShowStatsGraph(int index)
        {
            bool succ = true;
            lock (_lockGraphList)
            {
                // check index
                if (index < 0 || index >= _graphList.Count)
                {
                    if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStats: RemoveAtShowStatsGraph: Index out of range");
                    }
                    return false;
                }

                try
                {
                    // Switching graph output off here waits for _calcLock while _lockGraphList is
                    // already held.
                    SetShowResultsGraph(false);
                    if (_graphIsMember[index]) { _graphList[index].Dispose(); }
                    _graphList[index] = null;
                    _graphList.RemoveAt(index);
                    _graphIsMember.RemoveAt(index);
                    if (_showStats != null) { _showStats.UpdateGraphList(_graphList); }
                    if (_graphList.Count > 0) { SetShowResultsGraph(true); }
                }
                catch (Exception e)
                {
                    succ = false;
                    if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStats: RemoveAtShowStatsGraph: Exception: " + e.Message);
                    }
                }
            }
            return succ;
        }

        /// <summary>
        /// Disposes owned graphs, drops all references and hands the empty list to ShowStats. Graph
        /// output stays off afterwards, and only AddShowStatsGraph switches it on again.
        /// </summary>
        public bool RemoveAllShowStatsGraphs()
        {
            bool succ = true;
            try
            {
                SetShowResultsGraph(false);
                lock (_lockGraphList)
                { 
                    for (int i = 0; i < _graphList.Count; i++)
                    {
                        if (_graphIsMember[i]) { _graphList[i].Dispose(); }
                        _graphList[i] = null;
                    }
                    _graphList.Clear();
                    _graphIsMember.Clear();
                    if (_showStats != null) { _showStats.UpdateGraphList(_graphList); }
                }
            }
            catch (Exception e)
            {
                succ = false;
                if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStats: RemoveAllShowStatsGraphs: Exception: " + e.Message);
                }
            }
            return succ;
        }

        /// <summary>
        /// Runs on the MessageHandler's thread for each frame. It only queues the data under
        /// _onDataLock and leaves all processing to CalcThreadProc, so the sender is held only
        /// briefly, or for the length of a drain pass when the calculation thread holds the lock.
        /// </summary>
        private void Notify_OnData_Frame(Object sender, MessageHandler_Data.FrameData_EventArgs e)
        {
            bool lockTaken = false;

            try
            {
                Monitor.Enter(_onDataLock, ref lockTaken);
                if (lockTaken)
                {
                    // The job name is taken from _jobNameCurrent at the moment the frame arrives,
                    // not from the frame, so a job change that is still queued in the message
                    // thread is not yet reflected.
                    _frameData_Args.Enqueue(new FrameData_MessageInfo(e.Serial, _jobNameCurrent, e.Data));
                    if (Constants.MyLogLevel <= Types.LogLevel.Message)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Message, DateTime.Now, "RunStats: NewFrameData: Notify");
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(_onDataLock);
                }
            }
        }

        /// <summary>
        /// Like the other answer and change handlers below, it copies the fields it needs into a
        /// new event-args object and queues it for MessageThreadProc. The copy means the queued
        /// item does not depend on the sender reusing its args object.
        /// </summary>
        private void AnswerRequestSensorSerial(Object sender, MessageHandler_Data.SensorParams_EventArgs e)
        {
            bool lockTaken = false;
            try
            {
                // A timeout of -1 waits without limit, the same as Monitor.Enter. The callback
                // therefore blocks while MessageThreadProc is draining the queues.
                Monitor.TryEnter(_messageLock, -1, ref lockTaken);
                if (lockTaken)
                {
                    _sensorParams_Args.Enqueue(new MessageHandler_Data.SensorParams_EventArgs(e.Serial, e.What));
                    if (Constants.MyLogLevel <= Types.LogLevel.Message)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Message, DateTime.Now, "RunStats: AnswerRequestSerial: Notify");
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(_messageLock);
                }
            }
        }

        /// <summary>
        /// Keeps the job name in StringParam. MessageThreadProc passes it to SetJob.
        /// </summary>
        private void AnswerRequestSensorJobName(Object sender, MessageHandler_Data.SensorParams_EventArgs e)
        {
            bool lockTaken = false;
            try
            {
                Monitor.TryEnter(_messageLock, -1, ref lockTaken);
                if (lockTaken)
                {
                    _sensorParams_Args.Enqueue(new MessageHandler_Data.SensorParams_EventArgs(e.Serial, e.What, e.StringParam));
                    if (Constants.MyLogLevel <= Types.LogLevel.Message)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Message, DateTime.Now, "RunStats: AnswerRequestJobName: Notify");
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(_messageLock);
                }
            }
        }

        /// <summary>
        /// Keeps the state in IntParam. MessageThreadProc passes it to SetSensorState.
        /// </summary>
        private void AnswerRequestSensorState(Object sender, MessageHandler_Data.SensorParams_EventArgs e)
        {
            bool lockTaken = false;
            try
            {
                Monitor.TryEnter(_messageLock, -1, ref lockTaken);
                if (lockTaken)
                {
                    _sensorParams_Args.Enqueue(new MessageHandler_Data.SensorParams_EventArgs(e.Serial, e.What, e.IntParam));
                    if (Constants.MyLogLevel <= Types.LogLevel.Message)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Message, DateTime.Now, "RunStats: AnswerRequestSensorState: Notify");
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(_messageLock);
                }
            }
        }

        /// <summary>
        /// Queued separately from the answers. MessageThreadProc applies it only after all pending
        /// answers, sensor changes and job changes of the same pass.
        /// </summary>
        private void SensorStateIsChanged(Object sender, MessageHandler_Data.SensorParams_EventArgs e)
        {
            bool lockTaken = false;
            try
            {
                Monitor.TryEnter(_messageLock, -1, ref lockTaken);
                if (lockTaken)
                {
                    // The args are built from Serial, StringParam and IntParam. MessageThreadProc
                    // reads only IntParam from this queue.
                    _sensorParamsStateChanged_Args.Enqueue(new MessageHandler_Data.SensorParams_EventArgs(e.Serial, e.StringParam, e.IntParam));
                    if (Constants.MyLogLevel <= Types.LogLevel.Message)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Message, DateTime.Now, "RunStats: SensorStateIsChanged: Notify");
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(_messageLock);
                }
            }
        }

        /// <summary>
        /// A sensor change carries only the new serial. SetSerial does nothing if it equals the
        /// current one.
        /// </summary>
        private void SensorIsChanged(Object sender, MessageHandler_Data.SensorSerial_EventArgs e)
        {
            bool lockTaken = false;
            try
            {
                Monitor.TryEnter(_messageLock, -1, ref lockTaken);
                if (lockTaken)
                {
                    _sensorParamsSensorChanged_Args.Enqueue(new MessageHandler_Data.SensorSerial_EventArgs(e.Serial));
                    if (Constants.MyLogLevel <= Types.LogLevel.Message)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Message, DateTime.Now, "RunStats: SensorIsChanged: Notify");
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(_messageLock);
                }
            }
        }

        /// <summary>
        /// The job name travels in StringParam. Applying it through SetJob can trigger a state
        /// request if no state has been received yet.
        /// </summary>
        private void JobIsChanged(Object sender, MessageHandler_Data.SensorParams_EventArgs e)
        {
            bool lockTaken = false;
            try
            {
                Monitor.TryEnter(_messageLock, -1, ref lockTaken);
                if (lockTaken)
                {
                    _sensorParamsJobChanged_Args.Enqueue(new MessageHandler_Data.SensorParams_EventArgs(e.Serial, e.StringParam));
                    if (Constants.MyLogLevel <= Types.LogLevel.Message)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Message, DateTime.Now, "RunStats: JobIsChanged: Notify");
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(_messageLock);
                }
            }
        }

        /// <summary>
        /// Keeps all six fields of the answer. MessageThreadProc reads IntParam as the measurement
        /// ID and the two doubles as the limit pair.
        /// </summary>
        private void AnswerRequestDecisionLimits(Object sender, MessageHandler_Data.SensorParams_EventArgs e)
        {
            bool lockTaken = false;
            try
            {
                Monitor.TryEnter(_messageLock, -1, ref lockTaken);
                if (lockTaken)
                {
                    // IntParam is the measurement ID sent in the request made by AttachStat,
                    // InsertStat, SetStat or ReadXML.
                    _sensorParams_Args.Enqueue(new MessageHandler_Data.SensorParams_EventArgs(e.Serial, e.What, e.IntParam, e.DoubleParam1, e.DoubleParam2, e.StringParam));
                    if (Constants.MyLogLevel <= Types.LogLevel.Message)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Message, DateTime.Now, "RunStats: AnswerRequestDecisionLimits: Notify");
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(_messageLock);
                }
            }
        }

        /// <summary>
        /// Applies a serial only when it differs from the current one. A positive serial then
        /// continues the initialisation chain: job name first, then state, then _isInit. Example:
        /// start values "_" and -2, serial 5 arrives, so the job name is requested. A serial of 0
        /// or below is stored but triggers nothing.
        /// </summary>
        private void SetSerial(int serial)
        {
            if (_serialCurrent != serial)
            {
                _serialCurrent = serial;
                // The request delegates take _serialCurrent, so they are used only after a valid
                // serial is stored.
                if (_serialCurrent > 0)
                {
                    if (_jobNameCurrent == "_")
                    {
                        _requestCurrJobName(this, new Messages.SensorParams_EventArgs(_serialCurrent, Types.SensorParamRequestMessage_What.CurrJobName));
                    }
                    else if (_sensorState_Last == -2)
                    {
                        _requestSensorState(this, new Messages.SensorParams_EventArgs(_serialCurrent, Types.SensorParamRequestMessage_What.CurrSensorState));
                    }
                    else if (!_isInit)
                    {
                        _isInit = true;
                        if (Constants.MyLogLevel <= Types.LogLevel.Message)
                        {
                            Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Message, DateTime.Now, "RunStats: Initialized");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies a job name only when it changes. The next step depends on what is still missing:
        /// if no state is known (-2) the state is requested, else if no serial is known (-1) the
        /// serial is requested, else the instance is marked initialised. Frames queued after this
        /// call carry the new job name.
        /// </summary>
        private void SetJob(string jobName)
        {
            if (_jobNameCurrent != jobName)
            {
                _jobNameCurrent = jobName;
                // While _sensorState_Last stays -2, every job change sends a new state request.
                if (_sensorState_Last == -2)
                {
                    _requestSensorState(this, new Messages.SensorParams_EventArgs(_serialCurrent, Types.SensorParamRequestMessage_What.CurrSensorState));
                }
                else if (_serialCurrent == -1)
                {
                    _requestCurrSerial(this, new Messages.SensorParams_EventArgs(Types.SensorParamRequestMessage_What.CurrSerial));
                }
                else if (!_isInit)
                {
                    _isInit = true;
                    if (Constants.MyLogLevel <= Types.LogLevel.Message)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Message, DateTime.Now, "RunStats: Initialized");
                    }
                }
            }
        }

        /// <summary>
        /// Works only when the reported state differs from _sensorState_Last. It then requests
        /// whichever piece is still missing, job name before serial, or marks the instance
        /// initialised. With state 0, job "A" and serial 5 already known, _isInit becomes true.
        /// </summary>
        private void SetSensorState(int state)
        {
            if (_sensorState_Last != state)
            {
                if (_jobNameCurrent == "_")
                {
                    _requestCurrJobName(this, new Messages.SensorParams_EventArgs(_serialCurrent, Types.SensorParamRequestMessage_What.CurrJobName));
                }
                else if (_serialCurrent == -1)
                {
                    _requestCurrSerial(this, new Messages.SensorParams_EventArgs(Types.SensorParamRequestMessage_What.CurrSerial));
                }
                else if (!_isInit)
                {
                    _isInit = true;
                    if (Constants.MyLogLevel <= Types.LogLevel.Message)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Message, DateTime.Now, "RunStats: Initialized");
                    }
                }
            }
        }

        /// <summary>
        /// Applies decision limits received from the sensor for one measurement ID. First the
        /// calculation items whose LimitsFromGocator is set are updated (under both locks), then
        /// ShowStats, then each graph that shows this ID with limits enabled.
        /// </summary>
        private void SetDecisionLimit(int measID, double minDecisionLimit, double maxDecisionLimit)
        {
            UpdateLimits(measID, minDecisionLimit, maxDecisionLimit);

            //// update visualisation
            if (_showStats != null)
            {
                _showStats.UpdateGocatorLimits(measID, minDecisionLimit, maxDecisionLimit);
            }

            // A graph is updated only if some config with this measID uses lc_Gocator limits.
            // Configs with user limits keep their own values even when the sensor reports limits
            // for the same ID.
            lock (_lockGraphList)
            {
                if (_graphList != null)
                {
                    for (int i = 0; i < _graphList.Count; i++)
                    {
                        if (_graphList[i] != null && _graphList[i].MeasIDs != null)
                        {
                            int index = -1;
                            for (int j = 0; j < _configList.Count; j++)
                            {
                                if (measID == _configList[j].MeasID && _configList[j].LimitType == Types.LimitConfig.lc_Gocator)
                                {
                                    index = j;
                                    break;
                                }
                            }

                            if (index > -1)
                            {
                                for (int j = 0; j < _graphList[i].MeasIDs.Count; j++)
                                {
                                    // MeasIDs and AvailLimits are read as parallel lists of the
                                    // graph. A graph that holds the same ID more than once
                                    // receives one UpdateGocatorLimits call per matching entry.
                                    if (measID == (_graphList[i].MeasIDs[j]) && (_graphList[i].AvailLimits[j]))
                                    {
                                        _graphList[i].UpdateGocatorLimits(measID, minDecisionLimit, maxDecisionLimit);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Appends a stat to the end of the configuration. It returns false for a null stat or a
        /// measurement ID already present. The list stores a copy made with AssignFrom, so later
        /// changes to the caller's object do not leak in. ShowStats receives the caller's object.
        /// </summary>
        public bool AttachStat(StatsConfigItem stat)
        {
            // Check Input
            if (stat == null)
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStats: AttachStat: Empty parameter");
                }
                return false;
            }

            //// Check if MeasID already exists in this run stats
            // MeasID
            int measID = stat.MeasID;
            // IDs are unique across _configList. CalcThreadProc and SetCurrentResults rely on that
            // when they match measurements and labels by ID.
            for (int i = 0; i < _configList.Count; i++)
            {
                if (measID == _configList[i].MeasID)
                {
                    if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStats: AttachStat: The measurement ID already exists!");
                    }
                    return false;
                }
            }

            // AttachCalcStat, called after the view update, clears all stored frame values for
            // every stat, so adding one stat restarts the whole history. Its return value is not
            // checked.
            StatsConfigItem item = new StatsConfigItem();
            item.AssignFrom(stat);
            _configList.Add(item);

            //// update visualisation
            if (_showStats != null) { _showStats.AttachStat(stat); }

            //// start StatsCalcItem
            AttachCalcStat(stat);

            //// update decision limits for graph
            if (stat.LimitType == Types.LimitConfig.lc_Gocator)
            {
                // For lc_Gocator limits the current limits are requested for this ID. The answer
                // is applied later, asynchronously, through MessageThreadProc and
                // SetDecisionLimit.
                _requestMeasurementDecisionLimits(this, new Messages.SensorParams_EventArgs(_serialCurrent, Types.SensorParamRequestMessage_What.DecisionLimits, stat.MeasID));
            }

            return true;
        }

        /// <summary>
        /// Builds a StatsConfigItem from simple parameters and passes it to
        /// AttachStat(StatsConfigItem), so all duplicate checks and side effects happen there. Any
        /// exception while building the item returns false.
        /// </summary>
        public bool AttachStat(string name, int _MeasID, bool CalcStdDev, bool UseLimits, bool UseLimitsFromGocator, double UserLimitMin, double UserLimitMax)
        {
            StatsConfigItem newItem = null;
            try
            {
                // Option flags handed to StatsConfigItem. The fixed part adds up to 399
                // (1+2+4+8+128+256). CalcStdDev alone gives 415. UseLimits alone gives 447, as do
                // both: pass shares bit 16 with std dev (Types.StatsCalc), so it is added once.
                int usedVals = 0;
                usedVals += (int)Types.StatsCalc.sc_Average;
                usedVals += (int)Types.StatsCalc.sc_Minimum;
                usedVals += (int)Types.StatsCalc.sc_Maximum;
                usedVals += (int)Types.StatsCalc.sc_Range;
                if (CalcStdDev) { usedVals += (int)Types.StatsCalc.sc_StdDev; }
                if (UseLimits && !CalcStdDev) { usedVals += (int)Types.StatsCalc.sc_Pass; }
                if (UseLimits) { usedVals += (int)Types.StatsCalc.sc_Fail; }
                usedVals += (int)Types.StatsCalc.sc_Invalid;
                usedVals += (int)Types.StatsCalc.sc_Overflow;

                // Without UseLimits the limit type is lc_None whatever UseLimitsFromGocator says.
                // With it, lc_Gocator or lc_UserValues is chosen.
                Types.LimitConfig UsedLimitType = Types.LimitConfig.lc_None;
                if (UseLimits)
                {
                    UsedLimitType = UseLimitsFromGocator ? Types.LimitConfig.lc_Gocator : Types.LimitConfig.lc_UserValues;
                }
                // A null or empty name becomes "Meas-ID " plus the ID, so MeasID 7 gives "Meas-ID
                // 7".
                if (name == null || name == "")
                {
                    newItem = new StatsConfigItem("Meas-ID " + _MeasID.ToString(), 0, "", usedVals, _MeasID, UsedLimitType, UserLimitMin, UserLimitMax, false, -1.0, 1.0);
                }
                else
                { 
                    newItem = new StatsConfigItem(name, 0, "", usedVals, _MeasID, UsedLimitType, UserLimitMin, UserLimitMax, false, -1.0, 1.0);
                }

            }
            catch (Exception e)
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStats: AttachStat: Exception: " + e.Message);
                }
                return false;
            }

            return AttachStat(newItem);
        }

        /// <summary>
        /// Same as AttachStat but at a position. index may equal StatsCount, which appends. Values
        /// outside 0..StatsCount and duplicate IDs return false before anything changes.
        /// </summary>
        public bool InsertStat(int index, StatsConfigItem stat)
        {
            // Check Input
            if (stat == null)
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStats: InsertStat: Empty parameter");
                }
                return false;
            }
            // The bound is checked against _configList. InsertCalcStat then uses the same index on
            // _statsCalcItems, which has the same length as long as the two were changed together.
            if (index < 0 || index > _configList.Count)
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStats: InsertStat: Index out of range");
                }
                return false;
            }

            //// Check if MeasID already exists in this run stats
            // MeasID
            int measID = stat.MeasID;
            for (int i = 0; i < _configList.Count; i++)
            {
                if (measID == _configList[i].MeasID)
                {
                    if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStats: InsertStat: The measurement ID already exists!");
                    }
                    return false;
                }
            }

            StatsConfigItem item = new StatsConfigItem();
            item.AssignFrom(stat);
            // The copy is inserted at the same index that ShowStats and InsertCalcStat receive
            // next, so the three orderings stay aligned.
            _configList.Insert(index, item);

            //// update visualisation
            if (_showStats != null) { _showStats.InsertStat(index, stat); }

            //// start StatsCalcItem
            InsertCalcStat(index, stat);

            //// update decision limits for graph
            if (stat.LimitType == Types.LimitConfig.lc_Gocator)
            {
                _requestMeasurementDecisionLimits(this, new Messages.SensorParams_EventArgs(_serialCurrent, Types.SensorParamRequestMessage_What.DecisionLimits, stat.MeasID));
            }
            return true;
        }

        /// <summary>
        /// Removes one stat by position from the configuration, the view and the calculation lists.
        /// Stored frame values of the remaining stats are kept. No new limits are requested.
        /// </summary>
        public bool RemoveAtStat(int index)
        {
            // Check Input
            if (index < 0 || index >= _configList.Count)
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStats: RemoveStat: Index out of range");
                }
                return false;
            }

            // Removes from _configList first. RemoveAtCalcStat then removes the same index from
            // the ID, item and staging lists.
            _configList.RemoveAt(index);

            //// update visualisation
            if (_showStats != null) { _showStats.RemoveAtStat(index); }

            //// start StatsCalcItem
            RemoveAtCalcStat(index);

            return true;
        }

        /// <summary>
        /// Returns true even if RemoveAllCalcStats could not take its locks, because its result is
        /// not used.
        /// </summary>
        public bool RemoveAllStats()
        {
            _configList.Clear();

            //// update visualisation
            if (_showStats != null) { _showStats.RemoveAllStats(); }

            //// start StatsCalcItem
            RemoveAllCalcStats();

            return true;
        }

        /// <summary>
        /// Returns a copy, so changes to the result have no effect on the running configuration. It
        /// returns null for an index outside 0..StatsCount-1.
        /// </summary>
        public StatsConfigItem GetStat(int index)
        {
            // Check Input
            if (index < 0 || index >= _configList.Count)
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStats: GetStat: Index out of range");
                }
                return null;
            }

            StatsConfigItem item = new StatsConfigItem();
            item.AssignFrom(_configList[index]);
            return item;
        }

        /// <summary>
        /// MeasID is -1 whenever the method returns false.
        /// </summary>
        public bool GetStatMeasID(int index, out int MeasID)
        {
            MeasID = -1;
            // Check Input
            if (index < 0 || index >= _configList.Count)
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStats: GetStatMeasID: Index out of range");
                }
                return false;
            }
            MeasID = _configList[index].MeasID;
            return true;
        }

        /// <summary>
        /// Replaces the config at index in place and restarts the calculation for it. The stat may
        /// keep its own ID, since the duplicate check skips index. Any other existing ID returns
        /// false.
        /// </summary>
        public bool SetStat(int index, StatsConfigItem stat)
        {
            // Check Input
            if (index < 0 || index >= _configList.Count)
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStats: SetStat: Index out of range");
                }
                return false;
            }

            //// Check if MeasID already exists in another run stats
            // MeasID
            int measID = stat.MeasID;
            // Example: IDs [3, 5, 8], SetStat(1, ID 5) passes, SetStat(1, ID 8) fails because
            // index 2 already holds 8.
            for (int i = 0; i < _configList.Count; i++)
            {
                if (i != index)
                {
                    if (measID == _configList[i].MeasID)
                    {
                        if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                        {
                            Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStats: SetStat: The measurement ID already exists!");
                        }
                        return false;
                    }
                }
            }

            // AssignFrom copies into the existing object, so references handed out earlier, such
            // as the list given to ShowStats, see the new values.
            _configList[index].AssignFrom(stat);

            //// update visualisation
            if (_showStats != null) { _showStats.SetStat(index, stat); }

            //// start StatsCalcItem
            SetCalcStat(index, stat);

            //// update decision limits for graph
            if (stat.LimitType == Types.LimitConfig.lc_Gocator)
            {
                _requestMeasurementDecisionLimits(this, new Messages.SensorParams_EventArgs(_serialCurrent, Types.SensorParamRequestMessage_What.DecisionLimits, stat.MeasID));
            }
            return true;
        }

        /// <summary>
        /// Element name used both as the XML root written by WriteToXMLFile and as the name ReadXML
        /// and WriteXML require on their node.
        /// </summary>
        private string GetNodeName()
        {
            return "RunStats_Config";
        }

        /// <summary>
        /// Rebuilds node as FieldSeparator, Number_of_Stats and Stats_1..Stats_N, each holding one
        /// element named by its item's GetNodeName, which that item fills itself. Numbering is
        /// 1-based. The loop stops at the first stat that fails, and succ then reports false.
        /// </summary>
        private bool WriteXML(ref XmlNode node)
        {
            // Check params
            if (node == null)
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStats: WriteXML: Empty node");
                }
                return false;
            }
            bool succ = true;

            // Check Node
            string nodeName = node.Name;
            if (nodeName != GetNodeName())
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStats: WriteXML: Wrong node name");
                }
                return false;
            }

            // clear node
            bool hasChildren = node.HasChildNodes;
            // Removes the existing content first, so writing twice does not duplicate the
            // children.
            if (hasChildren) { node.RemoveAll(); }

            // OwnerDocument is null only when node is itself an XmlDocument, which is then used
            // directly to create the new elements.
            XmlDocument doc = node.OwnerDocument;
            if (doc == null)
            {
                if (node.NodeType == XmlNodeType.Document)
                {
                    doc = ((XmlDocument)(node));
                }
                else
                {
                    if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStats: WriteXML: Node owner is not a XML document");
                    }
                    return false;
                }
            }

            try
            {
                XmlElement newElem;
                XmlText newText;

                // field separator
                newElem = doc.CreateElement(string.Empty, "FieldSeparator", string.Empty);
                newText = doc.CreateTextNode(FieldSeparator.ToString());
                newElem.AppendChild(newText);
                node.AppendChild(newElem);

                // number of configs
                newElem = doc.CreateElement(string.Empty, "Number_of_Stats", string.Empty);
                newText = doc.CreateTextNode(StatsCount.ToString());
                newElem.AppendChild(newText);
                node.AppendChild(newElem);

                XmlNode subNode = null;
                // Each new Stats_i element is looked up again by path through XMLTools.GetSubNode
                // rather than used directly, and the same is done for the child node below.
                for (int i = 0; i < StatsCount; i++)
                {
                    // create stats node
                    newElem = doc.CreateElement(string.Empty, "Stats_" + (i + 1).ToString(), string.Empty);
                    node.AppendChild(newElem);

                    // load stats node
                    string nodeLocName = "Stats_" + (i + 1).ToString();
                    try
                    {
                        // A missing Stats_i node or an XPathException ends the loop with succ
                        // false, and the stats written so far stay in node.
                        succ = XMLTools.GetSubNode(node, nodeLocName, out subNode);
                    }
                    catch (XPathException e)
                    {
                        if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                        {
                            Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStats: WriteXML: Exception: " + e.Message);
                        }
                        succ = false;
                    }
                    if (!succ) { break; }

                    // create sub node
                    newElem = doc.CreateElement(string.Empty, _configList[i].GetNodeName(), string.Empty);
                    // The sub element is appended to the node returned by the lookup, which is the
                    // Stats_i element created just above.
                    subNode.AppendChild(newElem);

                    // load sub node
                    XmlNode writeNode = null;
                    nodeLocName = "Stats_" + (i + 1).ToString() + "/" + _configList[i].GetNodeName();
                    try
                    {
                        succ = XMLTools.GetSubNode(node, nodeLocName, out writeNode);
                    }
                    catch (XPathException e)
                    {
                        if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                        {
                            Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStats: WriteXML: Exception: " + e.Message);
                        }
                        succ = false;
                    }
                    if (!succ) { break; }

                    // write values
                    succ = _configList[i].WriteXML(ref writeNode);
                    // An item write failure stops all later stats. Stats before it are already in
                    // the tree.
                    if (!succ)
                    {
                        if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                        {
                            Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStats: WriteXML: Error on writing the elementindex " + i.ToString());
                        }
                        break;
                    }

                }
            }
            catch (InvalidOperationException e)
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStats: WriteXML: Exception: " + e.Message);
                }
                succ = false;
            }
            catch (ArgumentException e)
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStats: WriteXML: Exception: " + e.Message);
                }
                succ = false;
            }
            catch (Exception e)
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStats: WriteXML: Exception: " + e.Message);
                }
                succ = false;
            }

            return succ;
        }

        /// <summary>
        /// Creates a new document whose root is "RunStats_Config", fills it through WriteXML and
        /// saves it only if writing succeeded. The file is never written when WriteXML fails.
        /// </summary>
        public bool WriteToXMLFile(string filename)
        {
            XMLDoc xmlDoc = new XMLDoc();
            bool succ = xmlDoc.CreateEmptyXMLDoc(GetNodeName());
            if (succ)
            {
                XmlNode node = xmlDoc.GetRootNode();
                succ = WriteXML(ref node);
                if (!succ)
                {
                    if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStats: WriteXMLToFile: Error on writing XML to the file " + filename);
                    }
                }
                else
                {
                    succ = xmlDoc.SaveXMLDoc(filename);
                    if (!succ)
                    {
                        if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                        {
                            Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStats: WriteXMLToFile: Error on saving the file " + filename);
                        }
                    }
                }
            }
            else
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStats: WriteXMLToFile: Error on opening the file " + filename);
                }
            }
            return succ;
        }

        /// <summary>
        /// Replaces the whole configuration from node. It clears everything first, reads the
        /// separator and the count, loads each Stats_i child, attaches calculation items for all of
        /// them, and only then informs ShowStats and requests limits. Any failure clears everything
        /// again, so no partial configuration remains.
        /// </summary>
        private bool ReadXML(XmlNode node)
        {
            // Check params
            if (node == null)
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStats: ReadXML: Empty node");
                }
                return false;
            }
            bool succ = true;

            // Check Node
            string nodeName = node.Name;
            if (nodeName != GetNodeName())
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStats: ReadXML: Wrong node name");
                }
                return false;
            }
            // The cast only tests that node is a document. The local it produces is not used.
            if (node.OwnerDocument == null)
            {
                if (node.NodeType == XmlNodeType.Document)
                {
                    XmlDocument doc = (XmlDocument)(node);
                }
                else
                {
                    if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStats: ReadXML: Node owner is not a XML document");
                    }
                    return false;
                }
            }

            // The old configuration is discarded before anything is read, so a file that fails to
            // load leaves an empty configuration, not the previous one.
            Clear();

            // Read data
            // XPath sub node section
            string toNode = "";
            string XPath;

            // Separator character
            XPath = toNode + "FieldSeparator";
            string separator;
            succ = XMLTools.GetXMLStringValue(node, XPath, out separator);
            if (succ)
            {
                // "," gives ','. An empty value falls back to ';'. A value of two or more
                // characters, such as ";;", fails the read.
                if (separator.Length == 1)
                {
                    _fieldSeparator = separator[0];
                }
                else if (separator.Length == 0)
                {
                    _fieldSeparator = ';';
                }
                else
                {
                    succ = false;
                    if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStats: ReadXML: The node \"FieldSeparator\" contains a string with more than 1 character");
                    }
                }
            }
            else
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStats: ReadXML: Error on reading the node \"FieldSeparator\"");
                }
            }

            // Number_of_Stats
            int NumberOfStats = 0;
            if (succ)
            {
                XPath = toNode + "Number_of_Stats";

                int num;
                succ = XMLTools.GetXMLInt32Value(node, XPath, out num);
                if (succ)
                {
                    NumberOfStats = num;
                }
                else
                {
                    if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStats: ReadXML: Error on reading the node \"Number_of_Stats\"");
                    }
                }
            }

            XmlNode subNode = null;
            string Path = "";
            // If the count could not be read, NumberOfStats stays 0 and the loop is skipped. succ
            // is already false, so the later Clear runs.
            for (int i = 0; i < NumberOfStats; i++)
            {
                subNode = null;
                StatsConfigItem item = new StatsConfigItem();

                // Path is "Stats_<i+1>/<item node name>", matching what WriteXML writes. The first
                // stat is under Stats_1.
                Path = "Stats_" + (i + 1).ToString() + "/" + item.GetNodeName();
                try
                {
                    succ = XMLTools.GetSubNode(node, Path, out subNode);
                    if (!succ || subNode == null)
                    {
                        succ = false;
                        if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                        {
                            Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStats: ReadXML: Missing node \"" + Path + "\"");
                        }
                        break;
                    }
                }
                catch (XPathException e)
                {
                    if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStats: ReadXML: Exception: " + e.Message);
                    }
                    succ = false;
                }
                if (!succ) { break; }

                // read calc stats
                succ = item.ReadXML(subNode);
                // Items are added to _configList as they are read, and calculation items are
                // attached only after all of them have been read.
                if (succ)
                {
                    _configList.Add(item);
                }
                else
                {
                    if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStats: ReadXML: Error on reading the stat index " + i.ToString());
                    }
                    break;
                }
            }

            // attach measurements for statistic calculation
            if (succ)
            {
                // Each AttachCalcStat call clears stored values. For a fresh load this changes
                // nothing, but a lock timeout here fails the whole load.
                for (int i = 0; i < _configList.Count; i++)
                {
                    // Start stat calculation for measurement meas id
                    succ = AttachCalcStat(_configList[i]);
                    if (!succ)
                    {
                        if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                        {
                            Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStats: ReadXML: Error on attaching the stat index " + i.ToString());
                        }
                        break;
                    }

                }
            }

            // ShowStats gets the list only on success. After a failure, Clear has already handed
            // it the empty list.
            if (!succ)
            {
                Clear();
            }
            else
            {
                //// send config to show stats
                if (_showStats != null) { _showStats.SetConfigList(_configList); }

                //// update decision limits for graph
                for (int i = 0; i < _configList.Count; i++)
                {
                    if (_configList[i].LimitType == Types.LimitConfig.lc_Gocator)
                    {
                        _requestMeasurementDecisionLimits(this, new Messages.SensorParams_EventArgs(_serialCurrent, Types.SensorParamRequestMessage_What.DecisionLimits, _configList[i].MeasID));
                    }
                }
            }
            return succ;
        }

        /// <summary>
        /// Opens the file, hands its root node to ReadXML and clears the configuration on any
        /// failure, including a missing root node.
        /// </summary>
        public bool ReadFromXMLFile(string filename)
        {
            XMLDoc xmlDoc = new XMLDoc();
            bool succ = xmlDoc.OpenXMLDoc(filename);
            if (succ)
            {
                XmlNode node = xmlDoc.GetRootNode();
                if (node != null)
                {
                    succ = ReadXML(node);
                    if (!succ)
                    {
                        if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                        {
                            Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStats: ReadXMLFromFile: Error on reading the file  " + filename);
                        }
                    }
                }
                else
                {
                    succ = false;
                    if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStats: ReadXMLFromFile: Error on root node determination from the file " + filename);
                    }
                }
            }
            else
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStats: ReadXMLFromFile: Error on opening the file " + filename);
                }
            }

            // ReadXML has already cleared on its own failures, so this mainly covers open and
            // root-node failures.
            if (!succ)
            {
                Clear();
            }
            return succ;
        }

        /// <summary>
        /// Clears the stored values and statistics of every stat but keeps the configuration, then
        /// resets ShowStats, the graph data and the labels. It returns false if either step misses
        /// its lock within its timeout.
        /// </summary>
        public bool ResetStats()
        {
            bool lockTaken = false;
            bool succ = ResetCalcStats();
            if (succ)
            {
                try
                {
                    // _calcLock is taken again here after ResetCalcStats released it, so the
                    // calculation thread can slip a pass in between. That pass sees empty items.
                    Monitor.TryEnter(_calcLock, 2000, ref lockTaken);
                    if (lockTaken)
                    {
                        // Shows
                        if (_showStats != null) { _showStats.ResetStats(); }
                        lock (_lockGraphList)
                        {
                            if (_graphList != null)
                            {
                                for (int i = 0; i < _graphList.Count; i++)
                                {
                                    _graphList[i].ClearData();
                                }
                            }
                        }
                        lock (_statsLabelLock)
                        {
                            for (int i = 0; i < _statsLabelList.Count; i++)
                            {
                                _statsLabelList[i].Reset();
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(_calcLock);
                    }
                    if (!lockTaken)
                    {
                        succ = false;
                        if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                        {
                            Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStats: ResetStats: Reset the view failed, did not get the lock!");
                        }
                    }
                }
            }
            return succ;
        }

        /// <summary>
        /// Appends a summary table to fileName: a header row, then one row per configured stat with
        /// the current results. An existing file gets two blank lines first and then a new header.
        /// All errors, including a failed GetAllResults, are logged and return false.
        /// </summary>
        public bool SaveStatResults_CSV(string fileName)
        {
            //// OpenFile
            bool succ = true;
            try
            {
                int count;
                List<long> totalCount;
                List<long> totalCountAvgStdDev;
                List<long> validCount;
                List<long> validCountAvgStdDev;
                List<long> passCount;
                List<long> failCount;
                List<long> warnCount;
                List<long> invalidCount;
                List<long> overflowCount;
                List<double> average;
                List<double> min;
                List<double> max;
                List<double> range;
                List<double> stdDev;
                List<double> usedMinLimit;
                List<double> usedMaxLimit;
                List<double> usedMinWarnLimit;
                List<double> usedMaxWarnLimit;
                // The result lists come from GetAllResults in _statsCalcItems order and are
                // indexed with j along _configList below, which relies on both having the same
                // order and length.
                succ = GetAllResults(out count, out totalCount, out totalCountAvgStdDev, out validCount, out validCountAvgStdDev, out passCount, out failCount, out warnCount, out invalidCount, out overflowCount, out average, out min, out max, out range, out stdDev, out usedMinLimit, out usedMaxLimit, out usedMinWarnLimit, out usedMaxWarnLimit);
                if (!succ)
                {
                    if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStats: SaveStatResultsCSV: Error on getting the results");
                    }

                    // Thrown only to leave the try block. The generic catch below turns it into a
                    // false return.
                    throw new Exception("Error on receiving the stats.");
                }

                bool append = false;
                if (File.Exists(fileName)) { append = true; }
                // OpenOrCreate does not truncate, so the code seeks to the end before writing when
                // the file already exists. FileShare.Read lets other readers open the file while
                // it is written.
                using (FileStream fs = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.Write, FileShare.Read, 0x1000, false))
                {
                    string str = "";

                    if (append)
                    {
                        fs.Position = fs.Length;
                        str = "\r\n\r\n";
                        // UTF8Encoding.GetBytes never emits a byte-order mark, so no BOM is
                        // written even though the encoding is created with it enabled.
                        Byte[] temp0 = (new UTF8Encoding(true)).GetBytes(str);
                        fs.Write(temp0, 0, temp0.Length);
                    }

                    // Header
                    str = "Name" + _fieldSeparator.ToString() + "MeasurementID" + _fieldSeparator.ToString() +
                         "Date" + _fieldSeparator.ToString() + "Time" + _fieldSeparator.ToString() +
                         "Serial" + _fieldSeparator.ToString() + "Job" + _fieldSeparator.ToString() +
                         "Average" + _fieldSeparator.ToString() + "Minimum" + _fieldSeparator.ToString() + "Maximum" + _fieldSeparator.ToString() + "Range" + _fieldSeparator.ToString() + "Standard deviation" + _fieldSeparator.ToString() +
                         "Count" + _fieldSeparator.ToString() + "Valid count" + _fieldSeparator.ToString() +
                         "Count for avg and std dev" + _fieldSeparator.ToString() + "Valid count for avg and std dev" + _fieldSeparator.ToString() +
                         "Pass count" + _fieldSeparator.ToString() + "Fail count" + _fieldSeparator.ToString() +
                         "Warn count" + _fieldSeparator.ToString() + "Invalid count" + _fieldSeparator.ToString() +
                         "Overflow count" + _fieldSeparator.ToString() +
                         "Minimum limit" + _fieldSeparator.ToString() + "Maximum limit" + _fieldSeparator.ToString() +
                         "Minimum warning limit" + _fieldSeparator.ToString() + "Maximum warning limit" + _fieldSeparator.ToString();

                    str += "\r\n";
                    Byte[] temp1 = (new UTF8Encoding(true)).GetBytes(str);
                    fs.Write(temp1, 0, temp1.Length);

                    // Date and time are taken once, so every row of one save carries the same
                    // values.
                    string Date = ToolFunc.GetCurrentDateString();
                    string Time = ToolFunc.GetCurrentTimeString();
                    // Each row ends with a separator after the last column, matching the trailing
                    // separator of the header.
                    for (int j = 0; j < StatsCount; j++)
                    {
                        str = "";

                        // Name
                        if (Enumerable.Count(_configList[j].Name) > 0)
                        {
                            // Enumerable.Count on a string counts its characters. An empty name is
                            // replaced by "ID_" plus the ID, so MeasID 7 gives "ID_7". A null name
                            // throws ArgumentNullException, which the ArgumentException handler
                            // turns into a false return.
                            str += _configList[j].Name + FieldSeparator.ToString();
                        }
                        else
                        {
                            str += "ID_" + _configList[j].MeasID.ToString() + FieldSeparator.ToString();
                        }

                        // MeasurementID
                        str += _configList[j].MeasID.ToString() + FieldSeparator.ToString();

                        // Date and Time
                        str += Date + FieldSeparator.ToString() + Time + FieldSeparator.ToString();

                        // Serial and Job
                        str += _configList[j].Serial.ToString() + FieldSeparator.ToString() + _configList[j].Jobname + FieldSeparator.ToString();

                        // Average
                        if (_configList[j].CalcAverage)
                        {
                            // Statistics columns use validCount as their guard: with no valid
                            // value they show "NAN", and a disabled statistic leaves an empty
                            // field so the columns stay in place. Average, minimum, maximum and
                            // range use three decimals, standard deviation four.
                            if (validCount[j] > 0)
                            {
                                str += average[j].ToString("F3") + FieldSeparator.ToString();
                            }
                            else
                            {
                                str += "NAN" + FieldSeparator.ToString();
                            }
                        }
                        else { str += FieldSeparator.ToString(); }
                        // Min
                        if (_configList[j].CalcMinimum)
                        {
                            if (validCount[j] > 0)
                            {
                                str += min[j].ToString("F3") + FieldSeparator.ToString();
                            }
                            else
                            {
                                str += "NAN" + FieldSeparator.ToString();
                            }
                        }
                        else { str += FieldSeparator.ToString(); }
                        // Max
                        if (_configList[j].CalcMaximum)
                        {
                            if (validCount[j] > 0)
                            {
                                str += max[j].ToString("F3") + FieldSeparator.ToString();
                            }
                            else
                            {
                                str += "NAN" + FieldSeparator.ToString();
                            }
                        }
                        else { str += FieldSeparator.ToString(); }
                        // Range
                        if (_configList[j].CalcRange)
                        {
                            if (validCount[j] > 0)
                            {
                                str += range[j].ToString("F3") + FieldSeparator.ToString();
                            }
                            else
                            {
                                str += "NAN" + FieldSeparator.ToString();
                            }
                        }
                        else { str += FieldSeparator.ToString(); }
                        // Standard deviation
                        if (_configList[j].CalcStdDev)
                        {
                            if (validCount[j] > 0)
                            {
                                // The guard here is validCount > 0, while SetCurrentResults needs
                                // more than one valid value before it shows a standard deviation.
                                str += stdDev[j].ToString("F4") + FieldSeparator.ToString();
                            }
                            else
                            {
                                str += "NAN" + FieldSeparator.ToString();
                            }
                        }
                        else { str += FieldSeparator.ToString(); }
                        // Total Count
                        str += totalCount[j].ToString() + FieldSeparator.ToString();
                        // Valid Count
                        str += validCount[j].ToString() + FieldSeparator.ToString();
                        // Total Count for average and standard deviation
                        str += totalCountAvgStdDev[j].ToString() + FieldSeparator.ToString();
                        // Valid Count for average and standard deviation
                        str += validCountAvgStdDev[j].ToString() + FieldSeparator.ToString();

                        // Pass Count
                        if (_configList[j].CalcPass) { str += passCount[j].ToString() + FieldSeparator.ToString(); } else { str += FieldSeparator.ToString(); }
                        // Fail Count
                        if (_configList[j].CalcFail) { str += failCount[j].ToString() + FieldSeparator.ToString(); } else { str += FieldSeparator.ToString(); }
                        // Warn Count
                        if (_configList[j].CalcWarn) { str += warnCount[j].ToString() + FieldSeparator.ToString(); } else { str += FieldSeparator.ToString(); }
                        // Invalid Count
                        if (_configList[j].CalcInvalid) { str += invalidCount[j].ToString() + FieldSeparator.ToString(); } else { str += FieldSeparator.ToString(); }
                        // Overflow Count
                        if (_configList[j].CalcOverflow) { str += overflowCount[j].ToString() + FieldSeparator.ToString(); } else { str += FieldSeparator.ToString(); }
                        // MinLimit
                        if (_configList[j].CalcPass) { str += usedMinLimit[j].ToString("F3") + FieldSeparator.ToString(); } else { str += FieldSeparator.ToString(); }
                        // MaxLimit
                        if (_configList[j].CalcPass) { str += usedMaxLimit[j].ToString("F3") + FieldSeparator.ToString(); } else { str += FieldSeparator.ToString(); }
                        // MinWarnLimit
                        if (_configList[j].CalcWarn) { str += usedMinWarnLimit[j].ToString("F3") + FieldSeparator.ToString(); } else { str += FieldSeparator.ToString(); }
                        // MaxWarnLimit
                        if (_configList[j].CalcWarn) { str += usedMaxWarnLimit[j].ToString("F3") + FieldSeparator.ToString(); } else { str += FieldSeparator.ToString(); }

                        // The limit columns are filled only when pass counting or warn counting is
                        // enabled, because the used limits are written only then.
                        str += "\r\n";
                        Byte[] temp2 = (new UTF8Encoding(true)).GetBytes(str);
                        fs.Write(temp2, 0, temp2.Length);
                    }
                }
            }
            catch (IOException e)
            {
                // Every catch below logs the same message and returns false. An exception during
                // writing leaves the rows written so far in the file.
                succ = false;
                if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStats: SaveStatResultsCSV: Error on saving into the file \"" + fileName + "\". Exception: " + e.Message);
                }
            }
            catch (ArgumentException e)
            {
                succ = false;
                if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStats: SaveStatResultsCSV: Error on saving into the file \"" + fileName + "\". Exception: " + e.Message);
                }
            }
            catch (UnauthorizedAccessException e)
            {
                succ = false;
                if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStats: SaveStatResultsCSV: Error on saving into the file \"" + fileName + "\". Exception: " + e.Message);
                }
            }
            catch (System.Security.SecurityException e)
            {
                succ = false;
                if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStats: SaveStatResultsCSV: Error on saving into the file \"" + fileName + "\". Exception: " + e.Message);
                }
            }
            catch (NotSupportedException e)
            {
                succ = false;
                if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStats: SaveStatResultsCSV: Error on saving into the file \"" + fileName + "\". Exception: " + e.Message);
                }
            }
            catch (Exception e)
            {
                succ = false;
                if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStats: SaveStatResultsCSV: Error on saving into the file \"" + fileName + "\". Exception: " + e.Message);
                }
            }

            return succ;
        }

        /// <summary>
        /// Appends a table with one row per stored frame: frame index, scaled time stamp, then a
        /// value and a decision text for every stat. Above it come lines for serial, job, date,
        /// time and a measurement-ID row. A failed lock, a failed value fetch or an empty history
        /// all return false.
        /// </summary>
        public bool SaveSingleValues_CSV(string fileName)
        {
            //// OpenFile
            bool succ = true;
            try
            {
                List<long> frameIndezes;
                List<double> stampTimes;
                List<List<double>> values;
                List<List<int>> decisionCodes;

                // With no stats or no stored frames, GetAllSingleValues succeeds but leaves the
                // lists null. The check below turns that into a thrown exception and a false
                // return.
                succ = GetAllSingleValues(out frameIndezes, out stampTimes, out values, out decisionCodes);
                if (!succ)
                {
                    if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStats: SaveSingleValuesCSV: Error on determination of the single values");
                    }

                    throw new Exception("Error on receiving the values.");
                }

                if (frameIndezes == null)
                {
                    if (Constants.MyLogLevel <= Types.LogLevel.Warning)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Warning, DateTime.Now, "RunStats: SaveSingleValuesCSV: No values present");
                    }

                    throw new Exception("No values are present.");
                }

                bool append = false;
                if (File.Exists(fileName)) { append = true; }
                using (FileStream fs = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.Write, FileShare.Read, 0x1000, false))
                {
                    string str = "";

                    if (append)
                    {
                        fs.Position = fs.Length;
                        str = "\r\n\r\n";
                        Byte[] temp0 = (new UTF8Encoding(true)).GetBytes(str);
                        fs.Write(temp0, 0, temp0.Length);
                    }

                    // Serial
                    str = "Serial" + _fieldSeparator.ToString() + _serialCurrent;
                    // Serial and job are the current values at save time. Frames in the table may
                    // come from an earlier serial or job.
                    str += "\r\n";
                    Byte[] temp1 = (new UTF8Encoding(true)).GetBytes(str);
                    fs.Write(temp1, 0, temp1.Length);

                    // Job
                    str = "Job" + _fieldSeparator.ToString() + _jobNameCurrent;
                    str += "\r\n";
                    Byte[] temp2 = (new UTF8Encoding(true)).GetBytes(str);
                    fs.Write(temp2, 0, temp2.Length);

                    // Date
                    string date = ToolFunc.GetCurrentDateString();
                    str = "Date" + _fieldSeparator.ToString() + date;
                    str += "\r\n";
                    Byte[] temp3 = (new UTF8Encoding(true)).GetBytes(str);
                    fs.Write(temp3, 0, temp3.Length);

                    // Time
                    string time = ToolFunc.GetCurrentTimeString();
                    str = "Time" + _fieldSeparator.ToString() + time;
                    str += "\r\n";
                    Byte[] temp4 = (new UTF8Encoding(true)).GetBytes(str);
                    fs.Write(temp4, 0, temp4.Length);

                    // MEAS_ID
                    str = "Measurement ID" + _fieldSeparator.ToString() + _fieldSeparator.ToString();
                    // Each ID is written twice because every stat has a value column and a
                    // decision column, and the two leading separators skip the frame index and
                    // time stamp columns. IDs 3 and 5 give "Measurement ID;;3;3;5;5;".
                    for (int i = 0; i < _configList.Count; i++)
                    {
                        str += _configList[i].MeasID.ToString() + _fieldSeparator.ToString() + _configList[i].MeasID.ToString() + _fieldSeparator.ToString();
                    }
                    str += "\r\n";
                    Byte[] temp5 = (new UTF8Encoding(true)).GetBytes(str);
                    fs.Write(temp5, 0, temp5.Length);

                    // Header
                    str = "FrameIndex" + _fieldSeparator.ToString() +
                                "TimeStamp [ms]" + _fieldSeparator.ToString();
                    // One "Value" and one "DecisionCode" heading per stat, in _configList order,
                    // matching the data columns below.
                    for (int j = 0; j < _configList.Count; j++)
                    {
                        str += "Value" + _fieldSeparator.ToString() + "DecisionCode" + _fieldSeparator.ToString();
                    }

                    // EndOfLine
                    str += "\r\n";
                    Byte[] temp6 = (new UTF8Encoding(true)).GetBytes(str);
                    fs.Write(temp6, 0, temp6.Length);

                    // Data
                    for (int i = 0; i < frameIndezes.Count; i++)
                    {
                        str = frameIndezes[i].ToString() + _fieldSeparator.ToString();
                        // The stored stamp is divided by 1024000.0 and printed with three
                        // decimals. A stamp of 2048000 gives "2.000".
                        str += (stampTimes[i] / 1024000.0).ToString("F3") + _fieldSeparator.ToString();

                        for (int j = 0; j < _configList.Count; j++)
                        {
                            // decisionCodes and values are indexed [stat][frame]. j runs over
                            // _configList, which has the same order and count as the calculation
                            // items the lists came from.
                            int temp = decisionCodes[j][i];
                            if (temp == DecisionValid)
                            {
                                str += values[j][i].ToString("F3") + _fieldSeparator.ToString() + "valid" + _fieldSeparator.ToString();
                            }
                            else if (temp == DecisionInvalid)
                            {
                                str += "NAN" + _fieldSeparator.ToString() + "invalid" + _fieldSeparator.ToString();
                            }
                            else if (temp == DecisionOverflow)
                            {
                                // An overflow keeps its numeric value in the file when one is
                                // stored and prints "NAN" only for a NaN value.
                                if (double.IsNaN(values[j][i]))
                                {
                                    str += "NAN" + _fieldSeparator.ToString() + "overflow" + _fieldSeparator.ToString();
                                }
                                else
                                {
                                    str += values[j][i].ToString("F3") + _fieldSeparator.ToString() + "overflow" + _fieldSeparator.ToString();
                                }
                            }
                            else
                            {
                                // Any code other than 0, 1 or 2 is written as "not present", which
                                // is the code the calculation thread stores when a frame lacks the
                                // measurement.
                                str += "NAN" + _fieldSeparator.ToString() + "not present" + _fieldSeparator.ToString();
                            }
                        }

                        // EndOfLine
                        str += "\r\n";
                        Byte[] temp7 = (new UTF8Encoding(true)).GetBytes(str);
                        fs.Write(temp7, 0, temp7.Length);
                    }
                }
            }
            catch (IOException e)
            {
                succ = false;
                if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStats: SaveSingleValues: Error on saving into the file \"" + fileName + "\". Exception: " + e.Message);
                }
            }
            catch (ArgumentException e)
            {
                succ = false;
                if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStats: SaveSingleValues: Error on saving into the file \"" + fileName + "\". Exception: " + e.Message);
                }
            }
            catch (UnauthorizedAccessException e)
            {
                succ = false;
                if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStats: SaveSingleValues: Error on saving into the file \"" + fileName + "\". Exception: " + e.Message);
                }
            }
            catch (System.Security.SecurityException e)
            {
                succ = false;
                if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStats: SaveSingleValues: Error on saving into the file \"" + fileName + "\". Exception: " + e.Message);
                }
            }
            catch (NotSupportedException e)
            {
                succ = false;
                if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStats: SaveSingleValues: Error on saving into the file \"" + fileName + "\". Exception: " + e.Message + " || " + e.ToString());
                }
            }
            catch (Exception e)
            {
                succ = false;
                if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStats: SaveSingleValues: Error on saving into the file \"" + fileName + "\". Exception: " + e.Message + " || " + e.ToString());
                }
            }

            return succ;
        }

        /// <summary>
        /// Pushes one pass of results to ShowStats and to every label. Each list holds one entry
        /// per stat in _configList order. CalcThreadProc calls it while holding _calcLock and
        /// _statsLabelLock.
        /// </summary>
        private void SetCurrentResults(List<long> totalCounts,
                                        List<long> totalCountsStdDev,
                                        List<long> validCounts,
                                        List<long> validCountsAvgStdDev,
                                        List<long> passCounts,
                                        List<long> failCounts,
                                        List<long> warnCounts,
                                        List<long> invalidCounts,
                                        List<long> overflowCounts,
                                        List<double> averages,
                                        List<double> mins,
                                        List<double> maxs,
                                        List<double> ranges,
                                        List<double> stdDevs)
        {
            // show stats
            if (_showStats != null)
            {
                // ShowStats receives the full lists even when no label is registered.
                _showStats.SetCurrentResults(totalCounts,
                                        totalCountsStdDev,
                                        validCounts,
                                        validCountsAvgStdDev,
                                        passCounts,
                                        failCounts,
                                        warnCounts,
                                        invalidCounts,
                                        overflowCounts,
                                        averages,
                                        mins,
                                        maxs,
                                        ranges,
                                        stdDevs);
            }

            // show stats labels
            if (_statsLabelList.Count > 0)
            {
                // Each label is matched to a stat by its MeasID, then its StatType picks one
                // result at the same index. A label whose ID is not configured receives (false,
                // NaN).
                for (int j = 0; j < _statsLabelList.Count; j++)
                {
                    int measID = _statsLabelList[j].MeasID;
                    Types.StatsLabelType type = _statsLabelList[j].StatType;

                    bool found = false;
                    // The index i found here selects the entry in every result list, so those
                    // lists must follow _configList order.
                    for (int i = 0; i < _configList.Count; i++)
                    {
                        if (measID == _configList[i].MeasID)
                        {
                            found = true;
                            double value = Double.NaN;
                            bool hasValidValue = false;
                            switch (type)
                            {
                                case Types.StatsLabelType.slt_Average:
                                    hasValidValue = validCounts[i] > 0;
                                    if (hasValidValue) { value = averages[i]; }
                                    break;
                                case Types.StatsLabelType.slt_Minimum:
                                    hasValidValue = validCounts[i] > 0;
                                    if (hasValidValue) { value = mins[i]; }
                                    break;
                                case Types.StatsLabelType.slt_Maximum:
                                    hasValidValue = validCounts[i] > 0;
                                    if (hasValidValue) { value = maxs[i]; }
                                    break;
                                case Types.StatsLabelType.slt_Range:
                                    hasValidValue = validCounts[i] > 0;
                                    if (hasValidValue) { value = ranges[i]; }
                                    break;
                                case Types.StatsLabelType.slt_StdDev:
                                    // A standard deviation needs at least two valid values and
                                    // CalcStdDev. With validCount 1, the label receives (false,
                                    // NaN).
                                    hasValidValue = validCounts[i] > 1 && _configList[i].CalcStdDev;
                                    if (hasValidValue) { value = (double)stdDevs[i]; }
                                    break;
                                case Types.StatsLabelType.slt_TotalCount:
                                    hasValidValue = true;
                                    value = (double)totalCounts[i];
                                    break;
                                case Types.StatsLabelType.slt_PassCount:
                                    hasValidValue = true;
                                    value = (double)passCounts[i];
                                    break;
                                case Types.StatsLabelType.slt_FailCount:
                                    hasValidValue = true;
                                    value = (double)failCounts[i];
                                    break;
                                case Types.StatsLabelType.slt_InvalidCount:
                                    hasValidValue = true;
                                    value = (double)invalidCounts[i];
                                    break;
                                case Types.StatsLabelType.slt_OverflowCount:
                                    hasValidValue = true;
                                    value = (double)overflowCounts[i];
                                    break;
                                default:
                                    break;
                            }
                            // StatType values not handled above reach here as (false, NaN).
                            _statsLabelList[j].SetNewValue(hasValidValue, value);
                        }
                    }

                    if (!found)
                    {
                        _statsLabelList[j].SetNewValue(false, Double.NaN);
                    }
                }

            }
        }

        /// <summary>
        /// Hands the same message object to every graph under the graph lock, so graphs cannot be
        /// added or removed during delivery.
        /// </summary>
        private void SetCurrentResultsToGraph(StatsData_Message _statsData)
        {
            lock (_lockGraphList)
            {
                if (_graphList != null)
                {
                    for (int i = 0; i < _graphList.Count; i++)
                    {
                        _graphList[i].NewDataMessage(_statsData);
                    }
                }
            }
        }

        /// <summary>
        /// Registers a label for updates after each calculation pass. The same label may be added
        /// twice and then receives each update twice.
        /// </summary>
        public bool AddStatsLabel(Label_ShowLastStatsValue _statsLabel)
        {
            // check input
            if (_statsLabel == null)
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStats: AddStatsLabel: Empty input label.");
                }
                return false;
            }

            lock (_statsLabelLock)
            {
                _statsLabelList.Add(_statsLabel);
            }
            return true;
        }

        /// <summary>
        /// Removes every occurrence of the label. The index step back after RemoveAt keeps the next
        /// element from being skipped. An unknown label still returns true.
        /// </summary>
        public bool RemoveStatsLabel(Label_ShowLastStatsValue _statsLabel)
        {
            // check input
            if (_statsLabel == null)
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStats: RemoveStatsLabel: Empty input label.");
                }
                return false;
            }

            lock (_statsLabelLock)
            {
                for (int i = 0; i < _statsLabelList.Count; i++)
                {
                    if (_statsLabel == _statsLabelList[i])
                    {
                        _statsLabelList[i] = null;
                        _statsLabelList.RemoveAt(i);
                        i--;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Removes by position and returns false for an index outside 0..StatsLabelCount-1.
        /// </summary>
        public bool RemoveStatsLabelIndex(int index)
        {
            lock (_statsLabelLock)
            {
                // check input
                if (index < 0 || index >= _statsLabelList.Count)
                {
                    if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStats: RemoveStatsLabelIndex: Index out of range.");
                    }
                    return false;
                }

                _statsLabelList[index] = null;
                _statsLabelList.RemoveAt(index);
            }
            return true;
        }

        /// <summary>
        /// Drops all labels without resetting them. Compare Clear and ResetStats, which call Reset
        /// on each label instead.
        /// </summary>
        public void RemoveAllStatsLabels()
        {
            lock (_statsLabelLock)
            {
                for (int i = 0; i < _statsLabelList.Count; i++)
                {
                    _statsLabelList[i] = null;
                }
                _statsLabelList.Clear();
            }
        }

        /// <summary>
        /// Changes the frame history cap and applies it at once. It checks the new value against
        /// Constants.Min_MaxValueCount and Constants.Max_MaxValueCount, waits up to 10 seconds for
        /// each lock, trims or shrinks the shared history, and then asks every calculation item to
        /// apply the same cap. It returns false on a range error, a missing lock or an item
        /// failure.
        /// </summary>
        public bool SetMaxValueCount(int Count)
        {
            if (Count < Constants.Min_MaxValueCount || Count > Constants.Max_MaxValueCount)
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStats: SetMaxValueCount: Count does not lie between " + Constants.Min_MaxValueCount.ToString() + " and " + Constants.Max_MaxValueCount.ToString() + ".");
                }
                return false;
            }

            if (_calcLock == null || _onDataLock == null)
            {
                if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStats: SetMaxValueCount: Missing lock.");
                }
                return false;
            }
            bool succ = true;
            bool lockCalc_TakenSucc = false;
            bool lockOnData_TakenSucc = false;

            try
            {
                // This method takes _calcLock first and then _onDataLock, each with a 10 second
                // timeout.
                Monitor.TryEnter(_calcLock, 10000, ref lockCalc_TakenSucc);
                Monitor.TryEnter(_onDataLock, 10000, ref lockOnData_TakenSucc);
                if (lockCalc_TakenSucc && lockOnData_TakenSucc)
                {
                    _maxValueCount = Count;
                    int currentCount = _frameIndezes.Count;
                    int capa = _frameIndezes.Capacity;
                    // Example: 120 frames stored, new cap 100, so the 20 oldest frames go and
                    // indexDataSendToGraph drops from 110 to 90. If the graph index ends at 0 or
                    // below, the next graph update resends from the start, because the calculation
                    // thread treats values below 1 as a first send.
                    if (currentCount > _maxValueCount)
                    {
                        int diff = currentCount - _maxValueCount;
                        // The graph index moves down with the trimmed frames, as in the
                        // calculation thread.
                        if (indexDataSendToGraph > 0)
                        {
                            indexDataSendToGraph -= diff;
                        }
                        _frameIndezes.RemoveRange(0, diff);
                        _stampTimes.RemoveRange(0, diff);
                    }
                    else if (capa > _maxValueCount)
                    {
                        // When nothing is trimmed, only the reserved capacity above the new cap is
                        // released.
                        _frameIndezes.Capacity = _maxValueCount;
                        _stampTimes.Capacity = _maxValueCount;
                    }

                    if (_statsCalcItems != null && _statsCalcItems.Count > 0)
                    {
                        if (_statsCalcItems != null)
                        {
                            for (int i = 0; i < _statsCalcItems.Count; i++)
                            {
                                // The first item that fails stops the loop. Items before it
                                // already use the new cap, and items after it keep the old one.
                                succ = _statsCalcItems[i].SetMaxValueCount_AndUpdateCalc(_maxValueCount);
                                if (!succ)
                                {
                                    succ = false;
                                    if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                                    {
                                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStats: SetMaxValueCount: Error on SetMaxValueCount of a stat.");
                                    }
                                    break;
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStats: SetMaxValueCount: Time out on waiting on a lock!");
                    }
                    succ = false;
                }
            }
            catch (Exception e)
            {
                succ = false;
                if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStats: SetMaxValueCount: Exception: " + e.Message + " || " + e.ToString());
                }
            }
            finally
            {
                if (lockCalc_TakenSucc)
                {
                    Monitor.Exit(_calcLock);
                }
                if (lockOnData_TakenSucc)
                {
                    Monitor.Exit(_onDataLock);
                }
            }
            return succ;
        }

        /// <summary>
        /// Stops new frames from being queued by unsubscribing the frame handler under _onDataLock.
        /// Frames already queued are still processed, and calculation and display go on. A second
        /// call is a no-op.
        /// </summary>
        public void InterruptCalc()
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(_onDataLock, ref lockTaken);
                if (lockTaken)
                {
                    // Returning here still runs the finally block, so the lock is released.
                    if (_interrupted) { return; }
                    _interrupted = true;
                    _messageHandler.OnData_Send -= Notify_OnData_Frame;
                    if (Constants.MyLogLevel <= Types.LogLevel.Message)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Message, DateTime.Now, "RunStats: InterruptCalc: Calculation interrupted!");
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(_onDataLock);
                }
            }
        }

        /// <summary>
        /// Reverses InterruptCalc by subscribing the frame handler again. Frames sent while it was
        /// interrupted are not recovered.
        /// </summary>
        public void ContinueCalc()
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(_onDataLock, ref lockTaken);
                if (lockTaken)
                {
                    if (!Interrupted) { return; }

                    _interrupted = false;
                    // The check on Interrupted guards against adding a second subscription, which
                    // would queue every frame twice.
                    _messageHandler.OnData_Send += Notify_OnData_Frame;
                    if (Constants.MyLogLevel <= Types.LogLevel.Message)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Message, DateTime.Now, "RunStats: ContinueCalc: Calculation continues!");
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(_onDataLock);
                }
            }
        }

        /// <summary>
        /// Loop of the calculation thread with two phases. Under _onDataLock it drains queued
        /// frames into the history and the staging lists. Under _calcLock it recalculates and
        /// publishes the results. Each try for a lock waits only 10 ms. A missed lock skips that
        /// phase for the cycle, and any exception ends the thread.
        /// </summary>
        private void CalcThreadProc()
        {
            bool lock_onData_taken = false;
            bool lock_calc_taken = false;
            bool needToUpdateCalc = false;
            try
            {
                while (!calcFinished)
                {
                    // Frames gather in the queue during this sleep and the one after the drain, so
                    // each cycle handles a batch. Each cycle therefore takes at least about 160
                    // ms.
                    Thread.Sleep(80);
                    // If the lock is missed, needToUpdateCalc keeps its value from the previous
                    // cycle, so the calculation phase may run again without new data.
                    Monitor.TryEnter(_onDataLock, 10, ref lock_onData_taken);
                    if (lock_onData_taken)
                    {
                        needToUpdateCalc = false;
                        while (_frameData_Args.Count > 0)
                        {
                            needToUpdateCalc = true;

                            FrameData_MessageInfo info = _frameData_Args.Dequeue();

                            // Consecutive queued entries with the same frame index are merged into
                            // one frame through AttachFrameData. Entries for frames 10, 10, 11
                            // become two frames, 10 and 11.
                            while (_frameData_Args.Count > 0)
                            {
                                FrameData_MessageInfo peek = _frameData_Args.Peek();
                                if (info.FrameData.Stamp.FrameIndex != peek.FrameData.Stamp.FrameIndex) { break; }
                                FrameData_MessageInfo info1 = _frameData_Args.Dequeue();
                                // Entries are merged only while their frame indices are adjacent
                                // in the queue. A later entry with an earlier frame index becomes
                                // a frame of its own.
                                info.FrameData.AttachFrameData(info1.FrameData);
                                info1 = null;
                            }
                            if (Constants.MyLogLevel <= Types.LogLevel.Message)
                            {
                                Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Message, DateTime.Now, "RunStatsCalc: OnData: Got FrameIndex: " + info.FrameData.GetStamp().FrameIndex.ToString());
                            }

                            _allNewFrameIndezesTemp.Add((long)info.FrameData.Stamp.FrameIndex);
                            _allNewStampTimesTemp.Add((long)info.FrameData.Stamp.TimeStamp);
                            // Every stat gets a slot for this frame first, value 0.0 and
                            // DecisionNotPresent. A stat whose ID is missing from the frame keeps
                            // that slot, which keeps all staging lists at the same length as the
                            // frame list.
                            for (int idx_Item = 0; idx_Item < _allNewValuesTemp.Count; idx_Item++)
                            {
                                _allNewValuesTemp[idx_Item].Add(0.0);
                                _allNewDecisionsTemp[idx_Item].Add(DecisionNotPresent);
                            }
                            MyFrameData.FrameMeasurementData measurement = null;
                            // Each frame measurement is compared with every configured ID. If a
                            // frame carries the same ID twice, the later measurement overwrites
                            // the earlier one.
                            for (int idx_Meas = 0; idx_Meas < info.FrameData.MeasurementCount; idx_Meas++)
                            {
                                for (int idx_Item = 0; idx_Item < _statsMeasIDList.Count; idx_Item++)
                                {
                                    measurement = info.FrameData.GetMeasurement(idx_Meas);
                                    if (measurement.ID == _statsMeasIDList[idx_Item])
                                    {
                                        // The value is stored whatever its decision code, so
                                        // invalid and overflow entries keep the sensor's value as
                                        // well.
                                        _allNewValuesTemp[idx_Item][_allNewValuesTemp[idx_Item].Count - 1] = measurement.Value;
                                        // Codes 0 and 1 map to DecisionValid and DecisionInvalid.
                                        if (measurement.DecisionCode == 0)
                                        {
                                            _allNewDecisionsTemp[idx_Item][_allNewDecisionsTemp[idx_Item].Count - 1] = DecisionValid;
                                        }
                                        else if (measurement.DecisionCode == 1)
                                        {
                                            _allNewDecisionsTemp[idx_Item][_allNewDecisionsTemp[idx_Item].Count - 1] = DecisionInvalid;
                                        }
                                        else if (measurement.DecisionCode == 2)
                                        {
                                            // Sensor code 2 is also stored as DecisionInvalid.
                                            _allNewDecisionsTemp[idx_Item][_allNewDecisionsTemp[idx_Item].Count - 1] = DecisionInvalid;
                                        }
                                        else if (measurement.Value < -9.223372036854e+12 || measurement.Value > 9.223372036853e+12)
                                        {
                                            // A measurement with any other code is stored as
                                            // overflow only when its value lies outside the fixed
                                            // band tested above. Inside that band, the slot keeps
                                            // DecisionNotPresent.
                                            _allNewDecisionsTemp[idx_Item][_allNewDecisionsTemp[idx_Item].Count - 1] = DecisionOverflow;
                                        }
                                    }
                                }
                            }
                        }
                        // Old frames are trimmed before the new ones are stored, so the history
                        // never exceeds _maxValueCount. Example: cap 10, 8 stored, 5 new, so the 3
                        // oldest frames are removed and a graph index of 6 becomes 3.
                        if (_allNewFrameIndezesTemp.Count > 0)
                        {
                            // prevent to much data
                            if (_frameIndezes.Count + _allNewFrameIndezesTemp.Count > _maxValueCount)
                            {
                                // update calc data up to indexDataSend
                                if (indexDataSendToGraph > 0)
                                {
                                    // The graph index moves down by the same excess that is
                                    // removed from the front of the history.
                                    indexDataSendToGraph -= (_frameIndezes.Count + _allNewFrameIndezesTemp.Count - _maxValueCount);
                                }
                                // Only the shared lists are trimmed here. The calculation items
                                // receive the cap with their constructor or SetMaxValueCount and
                                // handle their own values.
                                _frameIndezes.RemoveRange(0, _frameIndezes.Count + _allNewFrameIndezesTemp.Count - _maxValueCount);
                                _stampTimes.RemoveRange(0, _stampTimes.Count + _allNewStampTimesTemp.Count - _maxValueCount);
                            }

                            try
                            {
                                // Makes room for the new frames within the cap before any are
                                // added. On failure the whole batch is dropped, below, before
                                // anything is stored.
                                ToolFunc.CheckListCapacity_Int64(ref _frameIndezes, _allNewFrameIndezesTemp.Count, _maxValueCount);
                                ToolFunc.CheckListCapacity_Double(ref _stampTimes, _allNewFrameIndezesTemp.Count, _maxValueCount);
                            }
                            catch (Exception e)
                            {
                                if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                                {
                                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStatsCalc: OnData: !!!!!!!!!!!!!Allocation!!!!!!!!!!!! exception: " + e.Message + " | " + e.ToString());
                                }

                                // The staging lists are cleared inside the per-stat loop, so the
                                // frame and stamp lists are cleared on each pass of it.
                                for (int j = 0; j < _allNewValuesTemp.Count; j++)
                                {
                                    _allNewStampTimesTemp.Clear();
                                    _allNewFrameIndezesTemp.Clear();
                                    _allNewValuesTemp[j].Clear();
                                    _allNewDecisionsTemp[j].Clear();
                                }
                                // The batch is discarded and the thread goes on with the next
                                // cycle without calculating.
                                continue;
                            }

                            // Store values 
                            for (int i = 0; i < _allNewFrameIndezesTemp.Count; i++)
                            {
                                // Frame indices and stamps are appended in drain order, so
                                // position k in the history matches the k-th value each item
                                // received.
                                _frameIndezes.Add(_allNewFrameIndezesTemp[i]);
                                _stampTimes.Add(_allNewStampTimesTemp[i]);
                            }

                            for (int i = 0; i < _allNewValuesTemp.Count; i++)
                            {
                                // Each item receives its full list of new values and decisions for
                                // the batch, together with the stamp and frame index of the
                                // batch's last frame.
                                _statsCalcItems[i].AttachValues(_allNewValuesTemp[i], _allNewDecisionsTemp[i], _allNewStampTimesTemp[_allNewStampTimesTemp.Count - 1], _allNewFrameIndezesTemp[_allNewFrameIndezesTemp.Count - 1]);
                            }
                        }
                        // clear data
                        _allNewStampTimesTemp.Clear();
                        _allNewFrameIndezesTemp.Clear();
                        for (int j = 0; j < _allNewValuesTemp.Count; j++)
                        {
                            _allNewValuesTemp[j].Clear();
                            _allNewDecisionsTemp[j].Clear();
                        }

                        // _onDataLock is released before the calculation phase, so
                        // Notify_OnData_Frame can queue frames while Calculate runs.
                        Monitor.Exit(_onDataLock);
                        lock_onData_taken = false;
                    }
                    // This second sleep comes before the calculation phase, so results appear
                    // about 80 ms after a batch is stored.
                    Thread.Sleep(80);


                    // send to graph
                    if (needToUpdateCalc)
                    {
                        // If _calcLock is missed, needToUpdateCalc stays true until the next
                        // cycle's drain resets it, so the stored batch is still calculated in a
                        // later cycle unless that drain takes place first.
                        Monitor.TryEnter(_calcLock, 10, ref lock_calc_taken);
                        if (lock_calc_taken)
                        {
                            if (Constants.MyLogLevel <= Types.LogLevel.Message)
                            {
                                long count1;
                                long count2;
                                long count3;
                                // The log line uses the second and first counts from the first
                                // item's GetCount as bounds into _frameIndezes. An out-of-range
                                // index is caught right here so that it does not end the thread.
                                if (_statsCalcItems.Count > 0 && _statsCalcItems[0].GetCount(out count1, out count2, out count3))
                                {
                                    try
                                    {
                                        if (Constants.MyLogLevel <= Types.LogLevel.Message)
                                        {
                                            Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Message, DateTime.Now, "RunStatsCalc: OnData: ContinueCalc from index " + _frameIndezes[(int)count2].ToString() + " to " + _frameIndezes[(int)(count1 - 1)].ToString());
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        if (Constants.MyLogLevel <= Types.LogLevel.Warning)
                                        {
                                            Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Warning, DateTime.Now, "RunStatsCalc: OnData: InnerException: " + e.Message + " | " + e.ToString());
                                        }
                                    }

                                }
                            }

                            // Every item is recalculated on each pass, even when the result lists
                            // below are not needed.
                            for (int i = 0; i < _statsCalcItems.Count; i++)
                            {
                                _statsCalcItems[i].Calculate();
                            }

                            // Result lists are built only when ShowStats or a graph is listening.
                            // The lists hold one entry per item in _statsCalcItems order.
                            if (_showResults || _showResultsGraph)
                            {
                                long count = 0;
                                long countAvgStdDev = 0;
                                long countValidAvgStdDev = 0;
                                long countValid = 0;
                                long pass = 0;
                                long fail = 0;
                                long warn = 0;
                                long invalid = 0;
                                long overflow = 0;
                                double avg = 0.0;
                                double min = 0.0;
                                double max = 0.0;
                                double range = 0.0;
                                double stdDev = 0.0;
                                double usedMinLimit = 0.0;
                                double usedMaxLimit = 0.0;
                                double usedMinWarnLimit = 0.0;
                                double usedMaxWarnLimit = 0.0;

                                List<long> counts = new List<long>();
                                List<long> countsStdDev = new List<long>();
                                List<long> countsValid = new List<long>();
                                List<long> countsValidAvgStdDev = new List<long>();
                                List<long> passCounts = new List<long>();
                                List<long> failCounts = new List<long>();
                                List<long> warnCounts = new List<long>();
                                List<long> invalidCounts = new List<long>();
                                List<long> overflowCounts = new List<long>();

                                List<double> averages = new List<double>();
                                List<double> mins = new List<double>();
                                List<double> maxs = new List<double>();
                                List<double> ranges = new List<double>();
                                List<double> stdDevs = new List<double>();

                                for (int i = 0; i < _statsCalcItems.Count; i++)
                                {
                                    _statsCalcItems[i].GetCurrentResults(out count, out countAvgStdDev, out countValid, out countValidAvgStdDev, out pass, out fail, out warn, out invalid, out overflow, out avg, out min, out max, out range, out stdDev, out usedMinLimit, out usedMaxLimit, out usedMinWarnLimit, out usedMaxWarnLimit);
                                    counts.Add(count);
                                    countsStdDev.Add(countAvgStdDev);
                                    countsValid.Add(countValid);
                                    countsValidAvgStdDev.Add(countValidAvgStdDev);
                                    passCounts.Add(pass);
                                    failCounts.Add(fail);
                                    warnCounts.Add(warn);
                                    invalidCounts.Add(invalid);
                                    overflowCounts.Add(overflow);
                                    averages.Add(avg);
                                    mins.Add(min);
                                    maxs.Add(max);
                                    ranges.Add(range);
                                    stdDevs.Add(stdDev);
                                }


                                // _statsLabelLock is null after Dispose, so this check skips label
                                // updates during teardown.
                                if (_statsLabelLock != null)
                                {
                                    lock (_statsLabelLock)
                                    {
                                        // Labels are updated even when no ShowStats exists,
                                        // because SetCurrentResults checks the view itself.
                                        if (_showResults || _statsLabelList.Count > 0)
                                        {
                                            SetCurrentResults(counts,
                                                            countsStdDev,
                                                            countsValid,
                                                            countsValidAvgStdDev,
                                                            passCounts,
                                                            failCounts,
                                                            warnCounts,
                                                            invalidCounts,
                                                            overflowCounts,
                                                            averages,
                                                            mins,
                                                            maxs,
                                                            ranges,
                                                            stdDevs);
                                        }
                                    }
                                }

                                // The third count from the first item's GetCount marks how many
                                // stored frames may be sent. Only frames between
                                // indexDataSendToGraph and that count are packed into the message.
                                if (_showResultsGraph && _statsCalcItems.Count > 0)
                                {
                                    long count1 = 0, count2 = 0, count3 = 0;
                                    bool succ = _statsCalcItems[0].GetCount(out count1, out count2, out count3);
                                    // Example: index 0 and count 50 send frames 0..49, and the
                                    // index becomes 50. A later count of 70 sends GetRange(50,
                                    // 20). If the count is not greater than the index, nothing is
                                    // sent.
                                    if (succ && count3 > indexDataSendToGraph)
                                    {
                                        // update data of graph 
                                        StatsData_Message statsData = new StatsData_Message();
                                        // Below 1 the whole range from 0 is sent, which also
                                        // covers a graph index pushed to 0 or below by trimming.
                                        if (indexDataSendToGraph < 1)
                                        {
                                            // GetRange returns a shallow copy, and wrapping it in
                                            // new lists gives the graphs data that later trimming
                                            // or appending cannot change.
                                            List<long> subIndezes = new List<long>(_frameIndezes.GetRange(0, (int)count3));
                                            List<double> substampTimes = new List<double>(_stampTimes.GetRange(0, (int)count3));

                                            List<List<double>> singleValues = new List<List<double>>();
                                            for (int i = 0; i < _statsCalcItems.Count; i++)
                                            {
                                                List<double> helpRange;
                                                succ = _statsCalcItems[i].GetSingleValuesRange(0, (int)count3, out helpRange);
                                                if (!succ) { break; }
                                                singleValues.Add(helpRange);
                                            }

                                            if (succ)
                                            {
                                                succ = statsData.SetData(subIndezes, substampTimes, _statsMeasIDList, singleValues, averages, mins, maxs, stdDevs);
                                            }
                                        }

                                        else
                                        {
                                            // Same as above, but starting from the first frame not
                                            // yet sent.
                                            List<long> subIndezes = new List<long>(_frameIndezes.GetRange((int)indexDataSendToGraph, (int)(count3 - indexDataSendToGraph)));
                                            List<double> substampTimes = new List<double>(_stampTimes.GetRange((int)indexDataSendToGraph, (int)(count3 - indexDataSendToGraph)));

                                            List<List<double>> singleValues = new List<List<double>>();
                                            for (int i = 0; i < _statsCalcItems.Count; i++)
                                            {
                                                List<double> helpRange;
                                                succ = _statsCalcItems[i].GetSingleValuesRange((int)indexDataSendToGraph, (int)(count3 - indexDataSendToGraph), out helpRange);
                                                if (!succ) { break; }
                                                singleValues.Add(helpRange);
                                            }

                                            if (succ)
                                            {
                                                succ = statsData.SetData(subIndezes, substampTimes, _statsMeasIDList, singleValues, averages, mins, maxs, stdDevs);
                                            }
                                        }
                                        if (succ)
                                        {
                                            SetCurrentResultsToGraph(statsData);
                                            if (Constants.MyLogLevel <= Types.LogLevel.Message)
                                            {
                                                Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Message, DateTime.Now, "RunStatsCalc: Thread: Send data to graph from frameindex " + statsData.FrameIndezes[0].ToString() + " to frameindex " + statsData.FrameIndezes[statsData.FrameIndezes.Count - 1].ToString());
                                            }
                                        }
                                        if (succ)
                                        {
                                            // The index advances only after a successful send, so
                                            // a failed SetData or a range failure retries the same
                                            // frames on the next pass.
                                            indexDataSendToGraph = count3;
                                        }
                                    }
                                }
                            }
                            Monitor.Exit(_calcLock);
                            lock_calc_taken = false;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception ends the loop and the thread. Frames keep being queued but are no
                // longer processed.
                if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStatsCalc: OnData: Exception: " + e.Message + " | " + e.ToString());
                }
            }
            finally
            {
                // Releases whichever lock an exception left held.
                if (lock_onData_taken)
                {
                    Monitor.Exit(_onDataLock);
                }
                if (lock_calc_taken)
                {
                    Monitor.Exit(_calcLock);
                }
            }
        }

        /// <summary>
        /// Drops all stored frames and values of every item but keeps the items and their
        /// configuration. Callers hold both _onDataLock and _calcLock.
        /// </summary>
        private void ClearAllStatValues()
        {
            _stampTimes.Clear();
            // Resetting the capacity to 8 gives back the memory a large history had reserved.
            _stampTimes.Capacity = 8;
            _frameIndezes.Clear();
            _frameIndezes.Capacity = 8;
            for (int i = 0; i < _statsCalcItems.Count; i++)
            {
                _statsCalcItems[i].ClearValues();
            }
            // The next graph update then starts from frame 0.
            indexDataSendToGraph = 0;
        }

        /// <summary>
        /// Appends a calculation item, its ID and its two staging lists, all under both locks, so
        /// the calculation thread never sees lists of different lengths. It returns false only when
        /// a lock times out.
        /// </summary>
        private bool AttachCalcStat(StatsConfigItem stat)
        {
            if (stat == null) { return false; }
            bool lock_onData_taken = false;
            bool lock_calc_taken = false;
            try
            {
                // Each lock waits up to 2 seconds. If only one is taken, it is released in finally
                // and nothing changes.
                Monitor.TryEnter(_onDataLock, 2000, ref lock_onData_taken);
                Monitor.TryEnter(_calcLock, 2000, ref lock_calc_taken);
                if (lock_onData_taken && lock_calc_taken) // locktype: onData, calc
                {
                    // All stored values are cleared first, so the new item and the existing ones
                    // start from the same empty history and stay aligned with _frameIndezes.
                    ClearAllStatValues();
                    _statsMeasIDList.Add(stat.MeasID);
                    StatsCalcItem item = new StatsCalcItem(stat, -1.0, 1.0, _maxValueCount);
                    _statsCalcItems.Add(item);

                    _allNewValuesTemp.Add(new List<double>());
                    _allNewDecisionsTemp.Add(new List<int>());
                }
            }
            finally
            {
                if (lock_onData_taken)
                {
                    Monitor.Exit(_onDataLock);
                }
                if (lock_calc_taken)
                {
                    Monitor.Exit(_calcLock);
                }
                if (!lock_onData_taken || !lock_calc_taken)
                {
                    if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStatsCalc: AttachCalcStat: Adding failed, did not get the lock!");
                    }
                }
            }

            // The result depends only on the two locks. A null stat returns false earlier.
            return lock_onData_taken && lock_calc_taken;
        }

        /// <summary>
        /// Inserts a calculation item, its ID and its staging lists at index under both locks,
        /// after clearing all stored values like AttachCalcStat.
        /// </summary>
        private bool InsertCalcStat(int index, StatsConfigItem stat)
        {
            if (stat == null) { return false; }
            bool succ = true;
            bool lock_onData_taken = false;
            bool lock_calc_taken = false;
            try
            {
                Monitor.TryEnter(_onDataLock, 2000, ref lock_onData_taken);
                Monitor.TryEnter(_calcLock, 2000, ref lock_calc_taken);
                if (lock_onData_taken && lock_calc_taken) // locktype: onData, calc
                {
                    if (index >= 0 || index <= _statsCalcItems.Count)
                    {
                        ClearAllStatValues();
                        _statsMeasIDList.Insert(index, stat.MeasID);
                        StatsCalcItem item = new StatsCalcItem(stat, -1.0, 1.0, _maxValueCount);
                        _statsCalcItems.Insert(index, item);

                        _allNewValuesTemp.Insert(index, new List<double>());
                        _allNewDecisionsTemp.Insert(index, new List<int>());
                    }
                    else
                    {
                        succ = false;
                    }
                }
                else
                {
                    succ = false;
                    if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStatsCalc: InsertStat: Insert failed, did not get the lock!");
                    }
                }
            }
            finally
            {
                if (lock_onData_taken)
                {
                    Monitor.Exit(_onDataLock);
                }
                if (lock_calc_taken)
                {
                    Monitor.Exit(_calcLock);
                }
            }

            return succ;
        }

        /// <summary>
        /// Removes the calculation item, its ID and its staging lists at index together. The
        /// remaining items keep their stored values, because their positions in the history are
        /// unchanged.
        /// </summary>
        private bool RemoveAtCalcStat(int index)
        {
            bool succ = true;
            bool lock_onData_taken = false;
            bool lock_calc_taken = false;
            try
            {
                Monitor.TryEnter(_onDataLock, 2000, ref lock_onData_taken);
                Monitor.TryEnter(_calcLock, 2000, ref lock_calc_taken);
                if (lock_onData_taken && lock_calc_taken) // locktype: onData, calc
                {
                    if (index >= 0 || index < _statsCalcItems.Count)
                    {
                        _statsMeasIDList.RemoveAt(index);
                        _statsCalcItems.RemoveAt(index);
                        _allNewValuesTemp.RemoveAt(index);
                        _allNewDecisionsTemp.RemoveAt(index);
                    }
                    else
                    {
                        succ = false;
                    }
                }
                else
                {
                    succ = false;
                    if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStatsCalc: RemoveAtStat: Removing failed, did not get the lock!");
                    }

                }
            }
            finally
            {
                if (lock_onData_taken)
                {
                    Monitor.Exit(_onDataLock);
                }
                if (lock_calc_taken)
                {
                    Monitor.Exit(_calcLock);
                }
            }

            return succ;
        }

        /// <summary>
        /// Drops every calculation item, ID and staging list and clears the shared history, all
        /// under both locks, so the calculation thread sees no items afterwards.
        /// </summary>
        private bool RemoveAllCalcStats()
        {
            bool succ = true;
            bool lock_onData_taken = false;
            bool lock_calc_taken = false;
            try
            {
                Monitor.TryEnter(_onDataLock, 2000, ref lock_onData_taken);
                Monitor.TryEnter(_calcLock, 2000, ref lock_calc_taken);
                if (lock_onData_taken && lock_calc_taken) // locktype: onData, calc
                {
                    // Same history reset as ClearAllStatValues, written out here because the items
                    // are dropped rather than cleared.
                    _stampTimes.Clear();
                    _stampTimes.Capacity = 8;
                    _frameIndezes.Clear();
                    _frameIndezes.Capacity = 8;
                    _statsMeasIDList.Clear();
                    _statsCalcItems.Clear();
                    _allNewValuesTemp.Clear();
                    _allNewDecisionsTemp.Clear();
                    indexDataSendToGraph = 0;
                }
                else
                {
                    succ = false;
                    if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStatsCalc: RemoveAllStats: Removing failed, did not get the lock!");
                    }
                }
            }
            finally
            {
                if (lock_onData_taken)
                {
                    Monitor.Exit(_onDataLock);
                }
                if (lock_calc_taken)
                {
                    Monitor.Exit(_calcLock);
                }
            }
            return succ;
        }

        /// <summary>
        /// Replaces the ID at index and reconfigures the existing item through SetConfig. All
        /// stored values are cleared first, so results restart for every stat, not only the changed
        /// one.
        /// </summary>
        private bool SetCalcStat(int index, StatsConfigItem stat)
        {
            if (stat == null) { return false; }
            bool succ = true;
            bool lock_onData_taken = false;
            bool lock_calc_taken = false;
            try
            {
                Monitor.TryEnter(_onDataLock, 2000, ref lock_onData_taken);
                Monitor.TryEnter(_calcLock, 2000, ref lock_calc_taken);
                if (lock_onData_taken && lock_calc_taken) // locktype: onData, calc
                {
                    if (index >= 0 || index < _statsCalcItems.Count)
                    {
                        ClearAllStatValues();
                        _statsMeasIDList[index] = stat.MeasID;
                        _statsCalcItems[index].SetConfig(stat, -1.0, 1.0);
                    }
                    else
                    {
                        succ = false;
                    }
                }
                else
                {
                    succ = false;
                    if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStatsCalc: SetStat: Set failed, did not get the lock!");
                    }
                }
            }
            finally
            {
                if (lock_onData_taken)
                {
                    Monitor.Exit(_onDataLock);
                }
                if (lock_calc_taken)
                {
                    Monitor.Exit(_calcLock);
                }
            }
            return succ;
        }

        // set statistic values of this run stats to 0
        private bool ResetCalcStats()
        {
            bool lock_onData_taken = false;
            bool lock_calc_taken = false;
            try
            {
                Monitor.TryEnter(_onDataLock, 2000, ref lock_onData_taken);
                Monitor.TryEnter(_calcLock, 2000, ref lock_calc_taken);
                if (lock_onData_taken && lock_calc_taken) // locktype: onData, calc
                {
                    // Clears values only. Configuration, IDs and items stay, so calculation
                    // resumes with the next frames.
                    ClearAllStatValues();
                }
            }
            finally
            {
                if (lock_onData_taken)
                {
                    Monitor.Exit(_onDataLock);
                }
                if (lock_calc_taken)
                {
                    Monitor.Exit(_calcLock);
                }
                if (!lock_onData_taken || !lock_calc_taken)
                {
                    if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStatsCalc: ResetStats: Reset failed, did not get the lock!");
                    }
                }
            }
            return lock_onData_taken && lock_calc_taken;
        }

        /// <summary>
        /// Passes new limits from the sensor to each item with this ID whose LimitsFromGocator is
        /// set. Items with their own limits ignore them. A negative ID returns false without taking
        /// locks.
        /// </summary>
        private bool UpdateLimits(int measID, double gocMinLimit, double gocMaxLimit)
        {
            if (measID < 0) { return false; }

            bool lock_onData_taken = false;
            bool lock_calc_taken = false;
            try
            {
                Monitor.TryEnter(_onDataLock, 2000, ref lock_onData_taken);
                Monitor.TryEnter(_calcLock, 2000, ref lock_calc_taken);
                if (lock_onData_taken && lock_calc_taken) // locktype: onData, calc
                {
                    for (int i = 0; i < _statsMeasIDList.Count; i++)
                    {
                        if (_statsMeasIDList[i] == measID)
                        {
                            // IDs are unique in the list, so at most one item matches unless the
                            // order was changed outside AttachStat, InsertStat and SetStat.
                            if (_statsCalcItems[i].LimitsFromGocator)
                            {
                                _statsCalcItems[i].UpdateLimits(gocMinLimit, gocMaxLimit);
                            }
                        }
                    }
                }
            }
            finally
            {
                if (lock_onData_taken)
                {
                    Monitor.Exit(_onDataLock);
                }
                if (lock_calc_taken)
                {
                    Monitor.Exit(_calcLock);
                }
                if (!lock_onData_taken || !lock_calc_taken)
                {
                    if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStatsCalc: UpdateLimits: Error, did not get the lock!");
                    }
                }
            }
            return lock_onData_taken && lock_calc_taken;
        }

        /// <summary>
        /// Snapshot of every item's current results under both locks, one entry per item in
        /// _statsCalcItems order. On any failure all outputs are null and frameCount is 0, so
        /// callers never get a partial set.
        /// </summary>
        private bool GetAllResults(out int frameCount, // get on explicit request
                                    out List<long> totalCount,
                                    out List<long> totalCountAvgStdDev,
                                    out List<long> validCount,
                                    out List<long> validCountAvgStdDev,
                                    out List<long> passCount,
                                    out List<long> failCount,
                                    out List<long> warnCount,
                                    out List<long> invalidCount,
                                    out List<long> overflowCount,
                                    out List<double> average,
                                    out List<double> min,
                                    out List<double> max,
                                    out List<double> range,
                                    out List<double> stdDev,
                                    out List<double> usedMinLimit,
                                    out List<double> usedMaxLimit,
                                    out List<double> usedMinWarnLimit,
                                    out List<double> usedMaxWarnLimit)
        {

            // Outputs are preset so the method can return from any path with every out parameter
            // assigned.
            frameCount = 0;
            totalCount = null;
            totalCountAvgStdDev = null;
            validCount = null;
            validCountAvgStdDev = null;
            passCount = null;
            failCount = null;
            warnCount = null;
            invalidCount = null;
            overflowCount = null;
            average = null;
            min = null;
            max = null;
            range = null;
            stdDev = null;
            usedMinLimit = null;
            usedMaxLimit = null;
            usedMinWarnLimit = null;
            usedMaxWarnLimit = null;
            bool succ = true;
            bool lock_onData_taken = false;
            bool lock_calc_taken = false;

            try
            {
                Monitor.TryEnter(_onDataLock, 2000, ref lock_onData_taken);
                Monitor.TryEnter(_calcLock, 2000, ref lock_calc_taken);
                if (lock_onData_taken && lock_calc_taken) // locktype: onData, calc
                {
                    totalCount = new List<long>();
                    totalCountAvgStdDev = new List<long>();
                    validCount = new List<long>();
                    validCountAvgStdDev = new List<long>();
                    passCount = new List<long>();
                    failCount = new List<long>();
                    warnCount = new List<long>();
                    invalidCount = new List<long>();
                    overflowCount = new List<long>();

                    average = new List<double>();
                    min = new List<double>();
                    max = new List<double>();
                    range = new List<double>();
                    stdDev = new List<double>();
                    usedMinLimit = new List<double>();
                    usedMaxLimit = new List<double>();
                    usedMinWarnLimit = new List<double>();
                    usedMaxWarnLimit = new List<double>();

                    // frameCount is the size of the shared history at the time of the snapshot.
                    frameCount = _frameIndezes.Count;
                    succ = true;

                    long count;
                    long countStdDev;
                    long countValid;
                    long countValidStdDev;
                    long TPass;
                    long TFail;
                    long TWarn;
                    long TInvalid;
                    long TOverflow;
                    double TAvg;
                    double TMin;
                    double TMax;
                    double TRange;
                    double TStdDev;
                    double TUsedMinLimit;
                    double TUsedMaxLimit;
                    double TUsedMinWarnLimit;
                    double TUsedMaxWarnLimit;

                    for (int i = 0; i < _statsCalcItems.Count; i++)
                    {
                        // The first item that fails stops the loop. The lists filled so far are
                        // discarded by the reset below.
                        succ = _statsCalcItems[i].GetCurrentResults(out count, out countStdDev, out countValid, out countValidStdDev, out TPass, out TFail, out TWarn, out TInvalid, out TOverflow, out TAvg, out TMin, out TMax, out TRange, out TStdDev, out TUsedMinLimit, out TUsedMaxLimit, out TUsedMinWarnLimit, out TUsedMaxWarnLimit);
                        if (!succ)
                        {
                            if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                            {
                                Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStatsCalc: GetAllResults: Error on requesting the stat results from Meas-ID " + _statsMeasIDList[i].ToString());
                            }
                            break;
                        }

                        totalCount.Add(count);
                        totalCountAvgStdDev.Add(countStdDev);
                        validCount.Add(countValid);
                        validCountAvgStdDev.Add(countValidStdDev);
                        passCount.Add(TPass);
                        failCount.Add(TFail);
                        warnCount.Add(TWarn);
                        invalidCount.Add(TInvalid);
                        overflowCount.Add(TOverflow);
                        average.Add(TAvg);
                        min.Add(TMin);
                        max.Add(TMax);
                        range.Add(TRange);
                        stdDev.Add(TStdDev);
                        usedMinLimit.Add(TUsedMinLimit);
                        usedMaxLimit.Add(TUsedMaxLimit);
                        usedMinWarnLimit.Add(TUsedMinWarnLimit);
                        usedMaxWarnLimit.Add(TUsedMaxWarnLimit);
                    }
                }
            }
            catch (OutOfMemoryException e)
            {
                succ = false;
                if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStatsCalc: GetAllResults: Out of memory! " + e.Message);
                }
            }
            finally
            {
                if (lock_onData_taken)
                {
                    Monitor.Exit(_onDataLock);
                }
                if (lock_calc_taken)
                {
                    Monitor.Exit(_calcLock);
                }
                if (!lock_onData_taken || !lock_calc_taken)
                {
                    succ = false;
                    if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStatsCalc: GetAllResults: Error, did not get the lock!");
                    }
                }
            }
            // Nulls are also returned when a lock times out, because the finally block clears succ
            // in that case.
            if (!succ)
            {
                frameCount = 0;
                totalCount = null;
                totalCountAvgStdDev = null;
                validCount = null;
                validCountAvgStdDev = null;
                passCount = null;
                failCount = null;
                warnCount = null;
                invalidCount = null;
                overflowCount = null;
                average = null;
                min = null;
                max = null;
                range = null;
                stdDev = null;
                usedMinLimit = null;
                usedMaxLimit = null;
                usedMinWarnLimit = null;
                usedMaxWarnLimit = null;
            }
            return succ;
        }

        /// <summary>
        /// Copies the stored frames and each item's single values and decision codes under both
        /// locks. Only the first count frames are copied, with count taken from the first item's
        /// GetCount. Success with null lists means there are no items or no counted frames.
        /// </summary>
        private bool GetAllSingleValues(out List<long> frameIndezes,
                                        out List<double> stampTimes,
                                        out List<List<double>> values,
                                        out List<List<int>> decisionCodes)
        {
            frameIndezes = null;
            stampTimes = null;
            values = null;
            decisionCodes = null;

            bool succ = true;
            bool lock_onData_taken = false;
            bool lock_calc_taken = false;
            try
            {
                Monitor.TryEnter(_onDataLock, 2000, ref lock_onData_taken);
                Monitor.TryEnter(_calcLock, 2000, ref lock_calc_taken);
                if (lock_onData_taken && lock_calc_taken) // locktype: onData, calc
                {
                    long count = 0;
                    if (_statsCalcItems.Count > 0)
                    {
                        long count1 = 0, count2 = 0;
                        _statsCalcItems[0].GetCount(out count, out count1, out count2);
                    }
                    // A count of 0 leaves every output null while succ stays true.
                    if (count > 0)
                    {
                        frameIndezes = new List<long>();
                        stampTimes = new List<double>();
                        values = new List<List<double>>();
                        decisionCodes = new List<List<int>>();
                        for (int i = 0; i < _statsCalcItems.Count; i++)
                        {
                            values.Add(new List<double>());
                            decisionCodes.Add(new List<int>());
                        }

                        // GetRange throws if count exceeds the stored frames. The generic catch
                        // below turns that into a false return with null outputs.
                        frameIndezes.AddRange(_frameIndezes.GetRange(0, (int)count));
                        stampTimes.AddRange(_stampTimes.GetRange(0, (int)count));
                        List<double> h1s;
                        List<int> h2s;
                        for (int i = 0; i < _statsCalcItems.Count; i++)
                        {
                            succ = _statsCalcItems[i].GetSingleValues(out h1s, out h2s);
                            if (!succ)
                            {
                                break;
                            }
                            // Every item is cut to the same count, so all value and decision lists
                            // have as many entries as frameIndezes.
                            values[i].AddRange(h1s.GetRange(0, (int)count));
                            decisionCodes[i].AddRange(h2s.GetRange(0, (int)count));
                        }
                    }
                }
            }
            catch (OutOfMemoryException e)
            {
                succ = false;
                if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStatsCalc: GetAllSingleValues: Out of memory! " + e.Message);
                }
            }
            catch (Exception e)
            {
                succ = false;
                if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStatsCalc: GetAllSingleValues: Exception: " + e.Message);
                }
            }
            finally
            {
                if (lock_onData_taken)
                {
                    Monitor.Exit(_onDataLock);
                }
                if (lock_calc_taken)
                {
                    Monitor.Exit(_calcLock);
                }
                if (!lock_onData_taken || !lock_calc_taken)
                {
                    succ = false;
                    if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStatsCalc: GetAllSingleValues: Error, did not get the lock!");
                    }
                }
            }
            // Inner lists are nulled as well as the outer list, so nothing partial is handed back.
            if (!succ)
            {
                frameIndezes = null;
                stampTimes = null;
                if (values != null)
                {
                    for (int i = 0; i < values.Count; i++)
                    {
                        values[i] = null;
                    }
                    values = null;
                }
                if (decisionCodes != null)
                {
                    for (int i = 0; i < decisionCodes.Count; i++)
                    {
                        decisionCodes[i] = null;
                    }
                    decisionCodes = null;
                }
            }
            return succ;
        }

        /// <summary>
        /// Sets the ShowStats delivery flag under _calcLock, so a calculation pass never sees it
        /// change halfway. It fails after 2 seconds without the lock, and the flag then keeps its
        /// old value.
        /// </summary>
        private bool SetShowResults(bool showResults)
        {
            bool succ = false;
            bool lock_calc_taken = false;
            try
            {
                Monitor.TryEnter(_calcLock, 2000, ref lock_calc_taken);
                if (lock_calc_taken)
                {
                    _showResults = showResults;
                    succ = true;
                }
            }
            catch (OutOfMemoryException e)
            {
                succ = false;
                if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStatsCalc: SetShowResults: Out of memory! " + e.Message);
                }
            }
            finally
            {
                if (lock_calc_taken)
                {
                    Monitor.Exit(_calcLock);
                }
                if (!lock_calc_taken)
                {
                    succ = false;
                    if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStatsCalc: SetShowResults: Error, did not get the lock!");
                    }
                }
            }

            return succ;
        }

        /// <summary>
        /// Same as SetShowResults, for the graph delivery flag. A timeout leaves graph output in
        /// its previous state, which the graph methods do not check.
        /// </summary>
        private bool SetShowResultsGraph(bool showResultsGraph)
        {
            bool succ = false;
            bool lock_calc_taken = false;
            try
            {
                Monitor.TryEnter(_calcLock, 2000, ref lock_calc_taken);
                if (lock_calc_taken)
                {
                    _showResultsGraph = showResultsGraph;
                    succ = true;
                }
            }
            catch (OutOfMemoryException e)
            {
                succ = false;
                if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                {
                    Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStatsCalc: SetShowResultsGraph: Out of memory! " + e.Message);
                }
            }
            finally
            {
                if (lock_calc_taken)
                {
                    Monitor.Exit(_calcLock);
                }
                if (!lock_calc_taken)
                {
                    succ = false;
                    if (Constants.MyLogLevel <= Types.LogLevel.Debug)
                    {
                        Loggers.Instance.GeneralLogInstance.AddMessageToLogView(Types.LogLevel.Debug, DateTime.Now, "RunStatsCalc: SetShowResultsGraph: Error, did not get the lock!");
                    }
                }
            }

            return succ;
        }
        #endregion //private-Functions

        #region thread
        /// <summary>
        /// Loop of the message thread. About every 50 ms it tries _messageLock for 10 ms and, if it
        /// gets it, drains the four queues in a fixed order. The Set methods it calls may invoke
        /// request delegates while the lock is held.
        /// </summary>
        void MessageThreadProc()
        {
            bool lock_msg_taken = false;
            try
            {
                // The stop flag is read once per cycle, so Dispose waits at most about one cycle
                // plus the time spent draining.
                while (!_messageThreadFinished)
                {
                    Thread.Sleep(50);

                    // A missed lock only delays the queues by one cycle. Callbacks waiting on the
                    // lock keep waiting, because they use an infinite timeout.
                    Monitor.TryEnter(_messageLock, 10, ref lock_msg_taken);
                    if (lock_msg_taken)
                    {
                        // Answers are applied in arrival order. A DecisionLimits answer reaches
                        // SetDecisionLimit, which also takes _onDataLock and _calcLock while this
                        // thread holds _messageLock.
                        while (_sensorParams_Args.Count > 0)
                        {
                            Messages.SensorParams_EventArgs item = _sensorParams_Args.Dequeue();
                            if (item.What == Types.SensorParamRequestMessage_What.CurrSerial)
                            {
                                SetSerial(item.Serial);
                            }
                            else if (item.What == Types.SensorParamRequestMessage_What.CurrJobName)
                            {
                                SetJob(item.StringParam);
                            }
                            else if (item.What == Types.SensorParamRequestMessage_What.CurrSensorState)
                            {
                                SetSensorState(item.IntParam);
                            }
                            else if (item.What == Types.SensorParamRequestMessage_What.DecisionLimits)
                            {
                                SetDecisionLimit(item.IntParam, item.DoubleParam1, item.DoubleParam2); //DoubleParam1: MinLimit; DoubleParam2: MaxLimit
                            }
                        }
                        // Sensor and job change events reuse SetSerial and SetJob, so they can
                        // also move the initialisation chain forward.
                        while (_sensorParamsSensorChanged_Args.Count > 0)
                        {
                            Messages.SensorSerial_EventArgs item = _sensorParamsSensorChanged_Args.Dequeue();
                            SetSerial(item.Serial);
                        }
                        while (_sensorParamsJobChanged_Args.Count > 0)
                        {
                            Messages.SensorParams_EventArgs item = _sensorParamsJobChanged_Args.Dequeue();
                            SetJob(item.StringParam);
                        }
                        while (_sensorParamsStateChanged_Args.Count > 0)
                        {
                            Messages.SensorParams_EventArgs item = _sensorParamsStateChanged_Args.Dequeue();
                            // State changes are applied last in each cycle, after any serial or
                            // job change received in the same cycle.
                            SetSensorState(item.IntParam);
                        }

                        Monitor.Exit(_messageLock);
                        lock_msg_taken = false;
                    }
                }
            }
            catch (ThreadAbortException)
            {
                // Only ThreadAbortException is handled. It releases the lock when the abort
                // arrives between taking and releasing it.
                if (lock_msg_taken)
                {
                    Monitor.Exit(_messageLock);
                }
            }
        }
        #endregion
    }
}
