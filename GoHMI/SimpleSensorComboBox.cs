/*
 * Shows either sensor serial numbers or job names in a drop-down list and keeps its selection in
 * step with the MessageHandler singleton. Init subscribes to the handler's events, wires four
 * outgoing delegates to its receive methods and requests the list. The request repeats on every
 * timerInit tick until NewSensorList or NewJobList applies an answer. List rebuilds and
 * handler-driven selections detach SelectedIndexChanged so they do not echo back as change
 * requests, while a user's pick goes out through _changeSensor or _changeJob. The control's own
 * notification events are only flagged here and raised later by timerSendNotify_Tick.
 */
using GoHMI.MessageHandler_Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using static GoHMI.MessageHandler;
using static GoHMI.Types;


namespace GoHMI
{
    public class SimpleSensorComboBox : UserControl
    {
        #region ENUMS
        #endregion
        #region DELEGATES

        /// <summary>
        /// These four delegate types carry the control's outgoing notifications; the argument
        /// objects for them are built only in timerSendNotify_Tick from _lastSerial, _lastJob and
        /// the live lists.
        /// </summary>
        public delegate void CurrSerialChanged_EventHandler(object sender, MySerial_EventArgs e);
        public delegate void SerialListChanged_EventHandler(object sender, MySerial_EventArgs e);
        public delegate void CurrJobChanged_EventHandler(object sender, MyJob_EventArgs e);
        public delegate void JobListChanged_EventHandler(object sender, MyJob_EventArgs e);
        #endregion
        #region SET/GET      
        /// <summary>
        /// The mode decides which list is requested, which handler branches act and which getters
        /// return data; every mode-dependent method switches on this field when it runs.
        /// </summary>
        private SimpleSensorComboBoxType _type = SimpleSensorComboBoxType.ssc_Sensors;
        [Category("Data")]
        [Description("What is shown")]
        public SimpleSensorComboBoxType Type 
        {
            get { return _type; }
            // The setter only changes the label text. Lists are requested by Init and
            // timerInit_Tick, which read _type when they run, so a change made while timerInit is
            // still enabled leads to a request of the new kind on its next tick.
            set 
            {
                _type = value;
                switch (_type)
                {
                    case SimpleSensorComboBoxType.ssc_Sensors:
                        labelWhat.Text = "Sensors:";
                        break;
                    case SimpleSensorComboBoxType.ssc_Jobs:
                        labelWhat.Text = "Jobs:";
                        break;
                    default:
                        break;
                }
            }
        }      

        [Category("Notify")]
        [Description("Event is called on a change of the current sensor")]
        public event CurrSerialChanged_EventHandler CurrSerialChanged;
        [Category("Notify")]
        [Description("Event is called on a change of the serial list")]
        public event SerialListChanged_EventHandler SerialListChanged;
        [Category("Notify")]
        [Description("Event is called on a change of the current job")]
        public event CurrJobChanged_EventHandler CurrJobChanged;
        [Category("Notify")]
        [Description("Event is called on a change of the job list")]
        public event JobListChanged_EventHandler JobListChanged;

        /// <summary>
        /// Returns the size of the list for the current mode, 0 when that list is null, and -1 for
        /// any other enum value. In jobs mode the count includes the placeholder entry that
        /// InitJobList or JobChanged may add.
        /// </summary>
        public int Count
        {
            get
            {
                switch (_type)
                {
                    case SimpleSensorComboBoxType.ssc_Sensors:
                        if (Serials != null)
                            return Serials.Count;
                        break;
                    case SimpleSensorComboBoxType.ssc_Jobs:
                        if (Jobs != null)
                            return Jobs.Count;
                        break;
                    default:
                        return -1;

                }
                return 0;
            }
           
        }
        #endregion
        #region VARIABLES        

        /// <summary>
        /// Every subscription and delegate wiring goes against this one instance and is undone in
        /// Dispose.
        /// </summary>
        private MessageHandler _messageHandler = MessageHandler.Instance;

        /// <summary>
        /// Each outgoing delegate is wired in Init to exactly one MessageHandler receive method, so
        /// invoking it is a direct call into the handler; the two request delegates share one
        /// delegate type and differ only in the method they reach.
        /// </summary>
        private ChangeSelectedSensor_EventHandler _changeSensor = null;
        private ChangeCurrentJob_EventHandler _changeJob= null;
        private RequestSensorParamList_EventHandler _requestSensorList = null;
        private RequestSensorParamList_EventHandler _requestJobList = null;

        /// <summary>
        /// Serials and SerialsAddInfo are parallel lists: entry i of both describes one sensor,
        /// shown as combo item i + 1 because item 0 is the "No sensor selected!" entry.
        /// InitSensorList reads SerialsAddInfo by the index of Serials, so it needs at least as
        /// many entries.
        /// </summary>
        private List<int> Serials = null;
        private List<string> SerialsAddInfo = null;
        /// <summary>
        /// Unlike the sensor mode there is no header item here, so a combo index equals the index
        /// into Jobs, including any placeholder entry for the unnamed job.
        /// </summary>
        private List<string> Jobs = null;
        /// <summary>
        /// Set once an answer for the current mode has been applied, and cleared in jobs mode when
        /// the sensor changes; every enable rule requires it, so the combo stays disabled until a
        /// fresh list is in.
        /// </summary>
        private bool IsInit;
        /// <summary>
        /// Last serial reported by the handler, 0 at start; the enable rules treat values below 1
        /// as "no sensor".
        /// </summary>
        private int _lastSerial;
        /// <summary>
        /// Last sensor state from SensorStateIsChanged, -1 until the first report; the combo is
        /// only enabled for a real sensor while this equals 10.
        /// </summary>
        private int _lastState = -1;
        /// <summary>
        /// Last job name applied; JobChanged compares against it so CurrJobChanged is only queued
        /// when the name actually differs.
        /// </summary>
        private string _lastJob = "_";
        /// <summary>
        /// Position of the placeholder entry in both Jobs and the combo items, or -1 when there is
        /// none; it must be updated together with both collections.
        /// </summary>
        private int _indexUnnamedJob = -1;

        /// <summary>
        /// Pending-notification flags consumed and cleared by timerSendNotify_Tick; setting a flag
        /// several times before the tick still yields a single event.
        /// </summary>
        private bool SendCurrSerialChanged = false;
        private bool SendSerialListChanged = false;
        private bool SendCurrJobChanged = false;
        private bool SendJobListChanged = false;
        #endregion
        #region CONSTRUCTORS        
        /// <summary>
        /// The lists are created before Init because Init starts timerInit, whose answers fill
        /// them, and the handlers index them directly without null checks.
        /// </summary>
        public SimpleSensorComboBox()
        {
            InitializeComponent();
            IsInit = false;
            _lastSerial = 0;
            _lastState = -1;
            _lastJob = "_";
            _indexUnnamedJob = -1;
            Serials = new List<int>();
            SerialsAddInfo = new List<string>();
            Jobs = new List<string>();
            Init();
        }
        /// <summary>
        /// Sets _type before Init, so the very first request and label already match the chosen
        /// mode.
        /// </summary>
        public SimpleSensorComboBox(SimpleSensorComboBoxType type)
        {
            InitializeComponent();
            IsInit = false;
            _lastSerial = 0;
            _lastState = -1;
            _lastJob = "_";
            _indexUnnamedJob = -1;
            _type = type;
            Serials = new List<int>();
            SerialsAddInfo = new List<string>();
            Jobs = new List<string>();
            Init();
        }
        /// <summary>
        /// The MessageHandler instance is shared and outlives this control, so every event
        /// subscription made in Init must be removed here or the handler would keep the control
        /// reachable and keep calling into it after disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (_messageHandler != null)
            {
                _messageHandler.SelectedSensorIsChanged_Send -= SensorChanged;
                _messageHandler.SensorListIsChanged_Send -= SensorListChanged;                
                _messageHandler.CurrentJobIsChanged_Send -= JobChanged;
                _messageHandler.SensorStateIsChanged_Send -= SensorStateChanged;
                _messageHandler.AnswerRequestedSensorList_Send -= NewSensorList;
                _messageHandler.AnswerRequestedJobList_Send -= NewJobList;

                _changeSensor -= _messageHandler.OnChangeSelectedSensor_Receive;
                _changeJob -= _messageHandler.OnChangeCurrentJob_Receive;
                _requestSensorList -= _messageHandler.OnRequestSensorList_Receive;
                _requestJobList -= _messageHandler.OnRequestJobList_Receive;

            }
            base.Dispose(disposing);
        }
        #endregion
        #region METHODES

        #region INIT
        /// <summary>
        /// Subscribing comes before the first request so an answer to it can be received; the combo
        /// starts disabled and only the enable rules in the handlers turn it on.
        /// </summary>
        void Init()
        {
            _messageHandler.SelectedSensorIsChanged_Send += SensorChanged;
            _messageHandler.SensorListIsChanged_Send += SensorListChanged;            
            _messageHandler.CurrentJobIsChanged_Send += JobChanged;
            _messageHandler.SensorStateIsChanged_Send += SensorStateChanged;
            _messageHandler.AnswerRequestedSensorList_Send += NewSensorList;
            _messageHandler.AnswerRequestedJobList_Send += NewJobList;

            _changeSensor += _messageHandler.OnChangeSelectedSensor_Receive;
            _changeJob += _messageHandler.OnChangeCurrentJob_Receive;
            _requestSensorList += _messageHandler.OnRequestSensorList_Receive;
            _requestJobList += _messageHandler.OnRequestJobList_Receive;
             
            switch (_type)
            {
                case SimpleSensorComboBoxType.ssc_Sensors:
                    labelWhat.Text = "Sensors:";
                    comboBoxList.Enabled = false;
                    // The request carries _lastSerial, which is 0 right after construction.
                    _requestSensorList(this, new SensorListParams_EventArgs(_lastSerial, SensorParamListRequestMessage_What.SensorList));
                    break;
                case SimpleSensorComboBoxType.ssc_Jobs:
                    labelWhat.Text = "Jobs:";
                    comboBoxList.Enabled = false;
                    _requestJobList(this, new SensorListParams_EventArgs(_lastSerial, SensorParamListRequestMessage_What.JobList));
                    break;
                default:
                    break;
            }
            // The retry timer runs for every mode; only NewSensorList or NewJobList stops it, and
            // for an unknown mode its tick does nothing.
            timerInit.Enabled = true;
        }
        /// <summary>
        /// Rebuilds the sensor items and selects _lastSerial without sending a change request,
        /// because the handler is detached while items are cleared and the index is set. Example:
        /// Serials {101, 205}, _lastSerial 205 gives items header, "101 | …", "205 | …" and index
        /// 2; a serial not in the list, such as 0, selects the header.
        /// </summary>
        void InitSensorList()
        {
            comboBoxList.SelectedIndexChanged -= comboBoxList_SelectedIndexChanged;
            comboBoxList.Items.Clear();
            comboBoxList.Items.Add("No sensor selected!");
            for (int i = 0; i < Serials.Count; i++)
            {
                comboBoxList.Items.Add(Serials[i].ToString() + " | " + SerialsAddInfo[i]);
            }
            int index = 0;
            for (int i = 0; i < Serials.Count; i++)
            {
                if (_lastSerial == Serials[i])
                {
                    index = i + 1;
                    break;
                }
            }            
            comboBoxList.SelectedIndex = index;
            // The notification is queued only if someone is subscribed right now, and it is
            // deferred to the timer tick so subscribers run after the rebuild has finished and the
            // handler is reattached.
            if (CurrSerialChanged != null)
            {
                SendCurrSerialChanged = true;
                timerSendNotify.Enabled = true;
            } 
            comboBoxList.SelectedIndexChanged += comboBoxList_SelectedIndexChanged;
        }
        /// <summary>
        /// Rebuilds the job items so combo index and Jobs index stay equal. An empty list gets the
        /// placeholder added to both Jobs and the combo so index 0 is selectable; otherwise entries
        /// equal to Constants.UnnamedJobName are shown as "Unnamed job!" and remembered in
        /// _indexUnnamedJob.
        /// </summary>
        void InitJobList()
        {
            comboBoxList.SelectedIndexChanged -= comboBoxList_SelectedIndexChanged;
            _indexUnnamedJob = -1;
            comboBoxList.Items.Clear();
            
            int current_index = -1;
            if (Jobs.Count == 0)
            {                
                _indexUnnamedJob = 0;
                Jobs.Add(Constants.UnnamedJobName);
                comboBoxList.Items.Add("Unnamed job!");                
            }
            else
            {
                
                for (int i = 0; i < Jobs.Count; i++)
                {
                    if (Jobs[i] == Constants.UnnamedJobName)
                    {
                        _indexUnnamedJob = i;
                        comboBoxList.Items.Add("Unnamed job!");
                    }
                    else
                    {
                        comboBoxList.Items.Add(Jobs[i]);
                    }
                    // There is no break, so if _lastJob appears more than once the last match is
                    // selected; if it is absent, index 0 is selected.
                    if (_lastJob == Jobs[i])
                    {
                        current_index = i;
                    }
                }
            }
            if (current_index > -1)
                comboBoxList.SelectedIndex = current_index;
            else
                comboBoxList.SelectedIndex = 0;
            // CurrJobChanged is only queued when a sensor is set, that is _lastSerial above 0.
            if (CurrJobChanged != null && _lastSerial > 0)
            {
                SendCurrJobChanged = true;
                timerSendNotify.Enabled = true;
            }
            comboBoxList.SelectedIndexChanged += comboBoxList_SelectedIndexChanged;
        }
        #endregion
        #region HANDLER
        /// <summary>
        /// Both branches run the same steps, the first one later on the UI thread. In sensor mode
        /// the list is rebuilt to select the new serial; in jobs mode a job list for the new sensor
        /// is requested once, without restarting timerInit.
        /// </summary>
        private void SensorChanged(object sender, SensorSerial_EventArgs e)
        {
            if (InvokeRequired)
            {
                // Den vom uns übergebenen "Job" anpacken.
                this.BeginInvoke(new Action(() =>
                {
                    _lastSerial = e.Serial;
                    switch (_type)
                    {
                        case SimpleSensorComboBoxType.ssc_Sensors:
                            InitSensorList();
                            // Sensor mode enables the combo once initialised and either the state
                            // is 10 or no sensor is set, so a choice can still be made from the
                            // no-sensor state.
                            comboBoxList.Enabled = (IsInit && (_lastState == 10 || _lastSerial < 1));
                            break;
                        case SimpleSensorComboBoxType.ssc_Jobs:
                            _requestJobList(this, new SensorListParams_EventArgs(_lastSerial, SensorParamListRequestMessage_What.JobList));
                            // With IsInit just cleared, the following enable rule always disables
                            // the combo until NewJobList sets IsInit again.
                            IsInit = false;
                            comboBoxList.Enabled = (IsInit && _lastState == 10 && _lastSerial > 0);
                            break;
                        default:
                            break;
                    }
                }));
            }
            else
            {
                _lastSerial = e.Serial;
                switch (_type)
                {
                    case SimpleSensorComboBoxType.ssc_Sensors:
                        InitSensorList();
                        comboBoxList.Enabled = (IsInit && (_lastState == 10 || _lastSerial < 1));
                        break;
                    case SimpleSensorComboBoxType.ssc_Jobs:
                        _requestJobList(this, new SensorListParams_EventArgs(_lastSerial, SensorParamListRequestMessage_What.JobList));
                        IsInit = false;
                        comboBoxList.Enabled = (IsInit && _lastState == 10 && _lastSerial > 0);
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// In sensor mode this only restarts the retry timer, so a fresh list is requested on the
        /// next tick, up to 2000 ms later, and repeated until NewSensorList stops the timer.
        /// </summary>
        private void SensorListChanged(object sender, SensorSerial_EventArgs e)
        {
            if (InvokeRequired)
            {
                // Den vom uns übergebenen "Job" anpacken.
                this.BeginInvoke(new Action(() =>
                {
                    switch (_type)
                    {
                        case SimpleSensorComboBoxType.ssc_Sensors:
                            timerInit.Enabled = true;
                            break;
                        default:
                            break;
                    }
                }));
            }
            else
            {
                _lastSerial = e.Serial;
                switch (_type)
                {
                    case SimpleSensorComboBoxType.ssc_Sensors:
                        timerInit.Enabled = true;
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Stores the new state and reapplies the same enable rules as the other handlers; no list
        /// is requested or rebuilt.
        /// </summary>
        private void SensorStateChanged(object sender, SensorParams_EventArgs e)
        {
            if (InvokeRequired)
            {
                // Den vom uns übergebenen "Job" anpacken.
                this.BeginInvoke(new Action(() =>
                {
                    _lastState = e.IntParam;
                    switch (_type)
                    {
                        case SimpleSensorComboBoxType.ssc_Sensors:
                            comboBoxList.Enabled = (IsInit && (_lastState == 10 || _lastSerial < 1));
                            break;
                        case SimpleSensorComboBoxType.ssc_Jobs:
                            comboBoxList.Enabled = (IsInit && _lastState == 10 && _lastSerial > 0);
                            break;
                        default:
                            break;
                    }
                }));
            }
            else
            {
                _lastState = e.IntParam;
                switch (_type)
                {
                    case SimpleSensorComboBoxType.ssc_Sensors:
                        comboBoxList.Enabled = (IsInit && (_lastState == 10 || _lastSerial < 1));
                        break;
                    case SimpleSensorComboBoxType.ssc_Jobs:
                        comboBoxList.Enabled = (IsInit && _lastState == 10 && _lastSerial > 0);
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Jobs mode only: selects the job the handler reports without sending it back, since
        /// SelectedIndexChanged is detached around the changes. Both branches run the same steps,
        /// the first one later on the UI thread.
        /// </summary>
        private void JobChanged(object sender, SensorParams_EventArgs e)
        {
            if (InvokeRequired)
            {
                // Den vom uns übergebenen "Job" anpacken.
                this.BeginInvoke(new Action(() =>
                {
                    string job = e.StringParam;

                    switch (_type)
                    {

                        case SimpleSensorComboBoxType.ssc_Jobs:

                            // Index of the reported job in Jobs, or -1 if absent; assigning -1 to
                            // SelectedIndex clears the combo selection.
                            int index = -1;
                            for (int i = 0; i < Jobs.Count; i++)
                            {
                                if (job == Jobs[i])
                                {
                                    index = i;
                                    break;
                                }                                
                            }
                            comboBoxList.SelectedIndexChanged -= comboBoxList_SelectedIndexChanged;
                            // A reported unnamed job reuses an existing placeholder, or inserts
                            // one at the front of both Jobs and the combo, which shifts every real
                            // job down by one.
                            if (job == Constants.UnnamedJobName)
                            {
                                if (_indexUnnamedJob < 0)
                                {
                                    string unnamed_job_name = Constants.UnnamedJobName;
                                    Jobs.Insert(0, unnamed_job_name);
                                    comboBoxList.Items.Insert(0, "Unnamed job!");
                                    _indexUnnamedJob = 0;
                                    comboBoxList.SelectedIndex = 0;
                                }
                                else
                                {
                                    comboBoxList.SelectedIndex = _indexUnnamedJob;
                                }
                            // IF WE HAVE A UNNAMED JOB!!                             
                            }
                            else
                            {
                                // A real job removes any placeholder from both collections first,
                                // and an index behind it moves up by one. Example: Jobs
                                // {placeholder, "A", "B"} and job "B" give index 2, removal at 0,
                                // then index 1, which is "B".
                                if (_indexUnnamedJob < 0)
                                {
                                    comboBoxList.SelectedIndex = index;
                                }
                                else
                                {
                                    Jobs.RemoveAt(_indexUnnamedJob);
                                    comboBoxList.Items.RemoveAt(_indexUnnamedJob);
                                    if (index > _indexUnnamedJob)
                                        index--;
                                    _indexUnnamedJob = -1;
                                    comboBoxList.SelectedIndex = index;
                                }
                            }
                            // The notification is only queued when the name differs from the last
                            // one and a sensor is set.
                            if (_lastJob != job)
                            {
                                _lastJob = job;
                                if (CurrJobChanged != null && _lastSerial > 0)
                                {
                                    SendCurrJobChanged = true;
                                    timerSendNotify.Enabled = true;
                                }
                            }
                            comboBoxList.SelectedIndexChanged += comboBoxList_SelectedIndexChanged;
                            break;
                        default:
                            break;
                    }
                }));
            }
            else
            {
                // Same steps as the marshalled branch above, run directly on the UI thread.
                string job = e.StringParam;

                switch (_type)
                {

                    case SimpleSensorComboBoxType.ssc_Jobs:
                        int index = -1;
                        for (int i = 0; i < Jobs.Count; i++)
                        {
                            if (job == Jobs[i])
                            {
                                index = i;
                                break;
                            }
                        }
                        comboBoxList.SelectedIndexChanged -= comboBoxList_SelectedIndexChanged;
                        // IF WE HAVE A UNNAMED JOB!!
                        if (job == Constants.UnnamedJobName)
                        {
                            // there where no unnamed jobs
                            if (_indexUnnamedJob < 0)
                            {
                                string unnamed_job_name = Constants.UnnamedJobName;
                                Jobs.Insert(0, unnamed_job_name);
                                comboBoxList.Items.Insert(0, "Unnamed job!");
                                _indexUnnamedJob = 0;
                                comboBoxList.SelectedIndex = _indexUnnamedJob;
                            }
                            else
                            {
                                comboBoxList.SelectedIndex = _indexUnnamedJob;
                            }
                            

                        }
                        else
                        {
                            if (_indexUnnamedJob < 0)
                            {
                                comboBoxList.SelectedIndex = index;
                            }
                            else
                            {
                                Jobs.RemoveAt(_indexUnnamedJob);
                                comboBoxList.Items.RemoveAt(_indexUnnamedJob);
                                if (index > _indexUnnamedJob)
                                    index--;
                                _indexUnnamedJob = -1;
                                comboBoxList.SelectedIndex = index;
                            }
                        }                        
                        if (_lastJob != job)
                        {
                            _lastJob = job;
                            if (CurrJobChanged != null && _lastSerial > 0)
                            {
                                SendCurrJobChanged = true;
                                timerSendNotify.Enabled = true;
                            }
                        }
                        comboBoxList.SelectedIndexChanged += comboBoxList_SelectedIndexChanged;
                        break;
                    default:
                        break;
                }
            }
        }        
        /// <summary>
        /// Takes _lastSerial from the answer in every mode, but replaces the lists only for a
        /// sensor-list answer in sensor mode. Null lists leave them empty, so the combo then shows
        /// only the header. Both branches run the same steps.
        /// </summary>
        private void NewSensorList(object sender, SensorListParams_EventArgs e)
        {
            if (InvokeRequired)
            {
                // Den vom uns übergebenen "Job" anpacken.
                this.BeginInvoke(new Action(() =>
                {
                    _lastSerial = e.Serial;
                    if (e.What == SensorParamListRequestMessage_What.SensorList && _type == SimpleSensorComboBoxType.ssc_Sensors)
                    {
                        Serials.Clear();
                        SerialsAddInfo.Clear();
                        List<int> sernos = e.GetIntList();
                        List<string> strings;
                        if (sernos != null)
                        {
                            for (int i = 0; i < sernos.Count(); i++)
                            {
                                Serials.Add(sernos[i]);
                            }
                        }
                        strings = e.GetStringList();
                        if(strings != null)
                        {
                            for (int i = 0; i < strings.Count(); i++)
                            {
                                SerialsAddInfo.Add(strings[i]);
                            }
                        }                        
                    }
                    switch (_type)
                    {
                        case SimpleSensorComboBoxType.ssc_Sensors:
                            // Applying the answer marks the control initialised and stops the
                            // retry timer, then queues SerialListChanged if anyone is subscribed.
                            InitSensorList();
                            IsInit = true;
                            timerInit.Enabled = false;
                            comboBoxList.Enabled = (IsInit && (_lastState == 10 || _lastSerial < 1));
                            if(SerialListChanged != null)
                            {
                                SendSerialListChanged = true;
                                timerSendNotify.Enabled = true;
                            }
                            break;
                        // In jobs mode a sensor-list answer only reapplies the enable rule; IsInit
                        // and the job list stay as they are.
                        case SimpleSensorComboBoxType.ssc_Jobs:
                            comboBoxList.Enabled = (IsInit && _lastState == 10 && _lastSerial > 0);
                            break;
                        default:
                            break;
                    }
                }));
            }
            else
            {
                _lastSerial = e.Serial;
                if (e.What == SensorParamListRequestMessage_What.SensorList && _type == SimpleSensorComboBoxType.ssc_Sensors)
                {
                    Serials.Clear();
                    SerialsAddInfo.Clear();
                    List<int> sernos = e.GetIntList();
                    List<string> strings;
                    if (sernos != null)
                    {
                        for (int i = 0; i < sernos.Count(); i++)
                        {
                            Serials.Add(sernos[i]);
                        }
                    }
                    strings = e.GetStringList();
                    if (strings != null)
                    {
                        for (int i = 0; i < strings.Count(); i++)
                        {
                            SerialsAddInfo.Add(strings[i]);
                        }
                    }                    
                }
                switch (_type)
                {
                    case SimpleSensorComboBoxType.ssc_Sensors:
                        InitSensorList();
                        IsInit = true;
                        timerInit.Enabled = false;
                        comboBoxList.Enabled = (IsInit && (_lastState == 10 || _lastSerial < 1));
                        if (SerialListChanged != null)
                        {
                            SendSerialListChanged = true;
                            timerSendNotify.Enabled = true;
                        }
                        break;
                    case SimpleSensorComboBoxType.ssc_Jobs:
                        comboBoxList.Enabled = (IsInit && _lastState == 10 && _lastSerial > 0);
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Counterpart of NewSensorList for jobs: a job-list answer in jobs mode supplies both the
        /// job names and the current job via StringParam. _indexUnnamedJob is reset because
        /// InitJobList rescans the list. Both branches run the same steps.
        /// </summary>
        private void NewJobList(object sender, SensorListParams_EventArgs e)
        {
            if (InvokeRequired)
            {
                // Den vom uns übergebenen "Job" anpacken.
                this.BeginInvoke(new Action(() =>
                {
                    _lastSerial = e.Serial;
                    if (e.What == SensorParamListRequestMessage_What.JobList && _type == SimpleSensorComboBoxType.ssc_Jobs)
                    {                        
                        _lastJob = e.StringParam;
                        _indexUnnamedJob = -1;
                        Jobs.Clear();
                        List<string> jobs = e.GetStringList();
                        if(jobs != null)
                        {
                            for (int i = 0; i < jobs.Count(); i++)
                            {
                                Jobs.Add(jobs[i]);
                            }

                        }
                    }
                    switch (_type)
                    {
                        case SimpleSensorComboBoxType.ssc_Sensors:
                            break;
                        case SimpleSensorComboBoxType.ssc_Jobs:
                            // Rebuilding, marking initialised and stopping the retry timer happen
                            // together, so later ticks no longer re-request the list.
                            InitJobList();
                            IsInit = true;
                            timerInit.Enabled = false;
                            comboBoxList.Enabled = (IsInit && _lastState == 10 && _lastSerial > 0);
                            if(JobListChanged != null)
                            {
                                SendJobListChanged = true;
                                timerSendNotify.Enabled = true;
                            }
                            break;
                        default:
                            break;
                    }
                }));
            }
            else
            {
                _lastSerial = e.Serial; 
                if (e.What == SensorParamListRequestMessage_What.JobList && _type == SimpleSensorComboBoxType.ssc_Jobs)
                {                    
                    _lastJob = e.StringParam;
                    _indexUnnamedJob = -1;
                    Jobs.Clear();
                    List<string> jobs = e.GetStringList();
                    if(jobs != null)
                    {
                        for (int i = 0; i < jobs.Count(); i++)
                        {
                            Jobs.Add(jobs[i]);
                        }

                    }
                }
                switch (_type)
                {
                    case SimpleSensorComboBoxType.ssc_Sensors:
                        break;
                    case SimpleSensorComboBoxType.ssc_Jobs:
                        InitJobList();
                        IsInit = true;
                        timerInit.Enabled = false;
                        comboBoxList.Enabled = (IsInit && _lastState == 10 && _lastSerial > 0);
                        if (JobListChanged != null)
                        {
                            SendJobListChanged = true;
                            timerSendNotify.Enabled = true;
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        #endregion
        /// <summary>
        /// Turns a combo selection into a change request to the handler and raises none of the
        /// control's own events; those are queued only from the handler-driven paths. Rebuilds
        /// detach this handler, so only user picks and the SetSerial or SetCurrentJobName
        /// selections reach it.
        /// </summary>
        private void comboBoxList_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (_type)
            {
                case SimpleSensorComboBoxType.ssc_Sensors:
                    // Item 0 is the header and sends -1; item n sends Serials[n - 1], for example
                    // item 2 sends Serials[1].
                    if(comboBoxList.SelectedIndex > 0)
                    {
                        _changeSensor(this, new SensorSerial_EventArgs(Serials[comboBoxList.SelectedIndex - 1]));
                    }
                    else
                    {
                        _changeSensor(this, new SensorSerial_EventArgs(-1));
                    }                    
                    break;
                case SimpleSensorComboBoxType.ssc_Jobs:
                    // The combo index is used directly as the Jobs index and sent together with
                    // the current serial.
                    _changeJob(this, new SensorParams_EventArgs(_lastSerial, Jobs[comboBoxList.SelectedIndex]));
                    break;
                default:
                    break;
            }
        }       
        /// <summary>
        /// Repeats the list request for the current mode every 2000 ms until an answer handler
        /// disables the timer.
        /// </summary>
        private void timerInit_Tick(object sender, EventArgs e)
        {
            switch (_type)
            {
                case SimpleSensorComboBoxType.ssc_Sensors:
                    _requestSensorList(this, new SensorListParams_EventArgs(_lastSerial, SensorParamListRequestMessage_What.SensorList));
                    break;
                case SimpleSensorComboBoxType.ssc_Jobs:
                    _requestJobList(this, new SensorListParams_EventArgs(_lastSerial, SensorParamListRequestMessage_What.JobList));
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The index refers to Serials, not the combo, whose matching item is index + 1; returns -1
        /// when out of range or not in sensor mode.
        /// </summary>
        public int GetSerial(int index)
        {
            switch (_type)
            {
                case SimpleSensorComboBoxType.ssc_Sensors:
                    if (Serials != null && index > -1 && index < Serials.Count)
                        return Serials[index];
                    else
                        return -1;
                default:
                    break;
            }
            return -1;
        }
        /// <summary>
        /// The index matches the combo index and may point at the placeholder entry; returns ""
        /// when out of range or not in jobs mode.
        /// </summary>
        public string GetJobName(int index)
        {
            switch (_type)
            {
                case SimpleSensorComboBoxType.ssc_Jobs:
                    if (Jobs != null && index > -1 && index < Jobs.Count)
                        return Jobs[index];
                    else
                        return "";
                default:
                    break;
            }
            return "";
        }
        /// <summary>
        /// Serial 0 selects the header item. Because SelectedIndexChanged stays attached here, a
        /// successful selection also sends a change request through _changeSensor, and the header
        /// sends -1. Returns false when the serial is unknown or the mode is not sensors.
        /// </summary>
        public bool SetSerial(int Serial)
        {
            switch (_type)
            {
                case SimpleSensorComboBoxType.ssc_Sensors:
                    if (Serials == null)
                        return false;
                    if(Serial == 0)
                    {
                        comboBoxList.SelectedIndex = 0;
                        return true;
                    }    
                    int index = -1;
                    for(int i = 0; i < Serials.Count; i++)
                    {
                        if (Serial == Serials[i])
                        {
                            index = i;
                            break;
                        }
                    }
                    if (index < 0)
                        return false;
                    comboBoxList.SelectedIndex = index + 1;
                    return true;
                default:
                    break;
            }
            return false;
        }
        /// <summary>
        /// Selecting through SelectedIndex also sends the job to the handler via _changeJob; since
        /// the placeholder is stored in Jobs, passing Constants.UnnamedJobName selects it when
        /// present.
        /// </summary>
        public bool SetCurrentJobName(string jobname)
        {
            switch (_type)
            {
                case SimpleSensorComboBoxType.ssc_Jobs:
                    if (Jobs == null)
                        return false;                    
                    int index = -1;
                    for (int i = 0; i < Jobs.Count; i++)
                    {
                        if (jobname == Jobs[i])
                        {
                            index = i;
                            break;
                        }
                    }
                    if (index < 0)
                        return false;
                    comboBoxList.SelectedIndex = index;
                    return true;
                default:
                    break;
            }
            return false;
        }

        /// <summary>
        /// Returns the serial last reported by the handler, not read from the combo; other modes
        /// get -1000.
        /// </summary>
        public int GetCurrentSerial()
        {
           switch (_type)
            {
                case SimpleSensorComboBoxType.ssc_Sensors:
                    if (Serials == null)
                        return 0;
                    return _lastSerial;
                default:
                    break;
            }
            return -1000;
        }
        /// <summary>
        /// Returns the job last applied from the handler, or "" outside jobs mode.
        /// </summary>
        public string GetCurrentJobname()
        {
            switch (_type)
            {
                case SimpleSensorComboBoxType.ssc_Jobs:
                    if (Jobs == null)
                        return "";
                    return _lastJob;
                default:
                    break;
            }
            return "";
        }

        #endregion
        /// <summary>
        /// Runs once per queued batch: the timer is disabled first, and the flags are copied and
        /// cleared before any event is raised, so flags set by code running inside a subscriber are
        /// kept for the next tick instead of being lost. Each event is re-checked for subscribers
        /// because they can change between queueing and the tick.
        /// </summary>
        private void timerSendNotify_Tick(object sender, EventArgs e)
        {
            timerSendNotify.Enabled = false;
            bool sendCurrSerial = SendCurrSerialChanged;
            bool sendSerialList = SendSerialListChanged;
            bool sendCurrJob = SendCurrJobChanged;
            bool sendJobList = SendJobListChanged;
            SendCurrSerialChanged = false;
            SendSerialListChanged = false;
            SendCurrJobChanged = false;
            SendJobListChanged = false;
            if (sendCurrSerial && CurrSerialChanged != null)
                CurrSerialChanged(this, new MySerial_EventArgs(_lastSerial));
            // Subscribers receive the live Serials and Jobs lists, so later handler answers change
            // what they hold; the job list may include the placeholder entry.
            if (sendSerialList && SerialListChanged != null)
                SerialListChanged(this, new MySerial_EventArgs(_lastSerial, Serials));
            if (sendCurrJob && CurrJobChanged != null)
                CurrJobChanged(this, new MyJob_EventArgs(_lastJob));
            if (sendJobList && JobListChanged != null)
                JobListChanged(this, new MyJob_EventArgs(_lastJob, Jobs));
        }

        #region DESIGNER
        /// <summary>
        /// The two timers are created with this container, so disposing it in Dispose also disposes
        /// them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Label labelWhat;
        private ComboBox comboBoxList;
        private System.Windows.Forms.Timer timerInit;
        private System.Windows.Forms.Timer timerSendNotify;

        /// <summary>
        /// timerInit uses 2000 ms as the request retry period and timerSendNotify 5 ms as the
        /// notification delay. DropDownList style limits choices to listed items, and
        /// SelectedIndexChanged is attached here once; the rest of the code detaches and reattaches
        /// it around programmatic changes.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelWhat = new Label();
            this.comboBoxList = new ComboBox();
            this.timerInit = new System.Windows.Forms.Timer(this.components);
            this.timerSendNotify = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // labelWhat
            // 
            this.labelWhat.AutoSize = true;
            this.labelWhat.Location = new System.Drawing.Point(4, 12);
            this.labelWhat.Margin = new Padding(4, 0, 4, 0);
            this.labelWhat.Name = "labelWhat";
            this.labelWhat.Size = new System.Drawing.Size(71, 17);
            this.labelWhat.TabIndex = 0;
            this.labelWhat.Text = "labelWhat";
            // 
            // comboBoxList
            // 
            this.comboBoxList.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.comboBoxList.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxList.FormattingEnabled = true;
            this.comboBoxList.Location = new System.Drawing.Point(116, 9);
            this.comboBoxList.Margin = new Padding(4, 4, 4, 4);
            this.comboBoxList.Name = "comboBoxList";
            this.comboBoxList.Size = new System.Drawing.Size(260, 24);
            this.comboBoxList.TabIndex = 1;
            this.comboBoxList.SelectedIndexChanged += new EventHandler(this.comboBoxList_SelectedIndexChanged);
            // 
            // timerInit
            // 
            this.timerInit.Interval = 2000;
            this.timerInit.Tick += new EventHandler(this.timerInit_Tick);
            // 
            // timerSendNotify
            // 
            this.timerSendNotify.Interval = 5;
            this.timerSendNotify.Tick += new EventHandler(this.timerSendNotify_Tick);
            // 
            // SimpleSensorComboBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.comboBoxList);
            this.Controls.Add(this.labelWhat);
            this.Margin = new Padding(4, 4, 4, 4);
            this.Name = "SimpleSensorComboBox";
            this.Size = new System.Drawing.Size(381, 44);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
