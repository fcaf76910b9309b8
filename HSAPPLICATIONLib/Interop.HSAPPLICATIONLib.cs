/*
 * Connects .NET event handlers to the COM events raised by the HSApplication control, and declares
 * the COM class and dispatch interface through which its properties and methods are called.
 * Subscribing through _DHSApplicationEvents_EventProvider finds the event connection point the
 * first time it is needed, creates one _DHSApplicationEvents_SinkHelper per handler, registers it
 * with Advise and keeps the returned cookie. COM then calls the sink's methods, which forward to
 * the one delegate the sink holds. Unsubscribing finds a sink by delegate equality and calls
 * Unadvise with its cookie; removing the last sink releases the connection point, so the next
 * subscription starts from scratch. Every add and remove call locks the provider instance, and
 * late-bound calls on HSApplicationClass and _DHSApplication reach the control by DispId.
 */
namespace HSAPPLICATIONLib {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using HSCLASSLIBRARYLib;
    using HSPROCESSMANAGERLib;
    using HSEXPLORERLib;
    
    
    /// <summary>
    /// COM receiver for the control's events, seen by COM only through _DHSApplicationEvents
    /// because it exposes no class interface. The provider creates one instance per subscribed
    /// handler and sets exactly one delegate field on it. COM still calls every event method on
    /// every sink, and the null checks turn calls for the other events into no-ops.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _DHSApplicationEvents_SinkHelper : _DHSApplicationEvents {
        
        /// <summary>
        /// Public so the provider can fill it in after Advise. It stays null on sinks registered
        /// for any other event.
        /// </summary>
        public _DHSApplicationEvents_ErrorEventHandler m_ErrorDelegate;
        
        public _DHSApplicationEvents_AskDatabaseEventHandler m_AskDatabaseDelegate;
        
        public _DHSApplicationEvents_DoneEventHandler m_DoneDelegate;
        
        public _DHSApplicationEvents_DatabaseChangeEventHandler m_DatabaseChangeDelegate;
        
        public _DHSApplicationEvents_PropertiesChangeEventHandler m_PropertiesChangeDelegate;
        
        public _DHSApplicationEvents_ExplorerSelectionChangeEventHandler m_ExplorerSelectionChangeDelegate;
        
        public _DHSApplicationEvents_ProcessManagerModeChangeEventHandler m_ProcessManagerModeChangeDelegate;
        
        public _DHSApplicationEvents_ItiInportInterruptEventHandler m_ItiInportInterruptDelegate;
        
        /// <summary>
        /// The cookie Advise returned for this sink; the provider passes it to Unadvise to detach
        /// exactly this sink. It is 0 until Advise has returned.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// description and cancelDisplay are forwarded by ref, so values the handler assigns to
        /// them are the values the COM caller sees when this call returns.
        /// </summary>
        public void Error(short number, ref string description, int scode, string source, string helpFile, int helpContext, ref bool cancelDisplay) {
            if ((this.m_ErrorDelegate != null)) {
                this.m_ErrorDelegate(number, ref description, scode, source, helpFile, helpContext, ref cancelDisplay);
            }
        }
        
        /// <summary>
        /// Parameterless event; the call is passed on only when this sink was registered through
        /// add_AskDatabase.
        /// </summary>
        public void AskDatabase() {
            if ((this.m_AskDatabaseDelegate != null)) {
                this.m_AskDatabaseDelegate();
            }
        }
        
        /// <summary>
        /// Forwards processName unchanged; sinks registered for other events ignore the call.
        /// </summary>
        public void Done(string processName) {
            if ((this.m_DoneDelegate != null)) {
                this.m_DoneDelegate(processName);
            }
        }
        
        /// <summary>
        /// Same pattern as Done: processName goes to the handler as received, or nothing happens
        /// when the delegate is null.
        /// </summary>
        public void DatabaseChange(string processName) {
            if ((this.m_DatabaseChangeDelegate != null)) {
                this.m_DatabaseChangeDelegate(processName);
            }
        }
        
        /// <summary>
        /// Only a sink created by add_PropertiesChange has this delegate set, so only that sink
        /// reacts.
        /// </summary>
        public void PropertiesChange(string processName) {
            if ((this.m_PropertiesChangeDelegate != null)) {
                this.m_PropertiesChangeDelegate(processName);
            }
        }
        
        /// <summary>
        /// Parameterless event, forwarded only when m_ExplorerSelectionChangeDelegate is set.
        /// </summary>
        public void ExplorerSelectionChange() {
            if ((this.m_ExplorerSelectionChangeDelegate != null)) {
                this.m_ExplorerSelectionChangeDelegate();
            }
        }
        
        /// <summary>
        /// mode arrives as the hsProcessManagerMode enum from the imported process manager library
        /// and is passed on unchanged.
        /// </summary>
        public void ProcessManagerModeChange(hsProcessManagerMode mode) {
            if ((this.m_ProcessManagerModeChangeDelegate != null)) {
                this.m_ProcessManagerModeChangeDelegate(mode);
            }
        }
        
        /// <summary>
        /// All three arguments are passed through as received; the sink does no range checking on
        /// deviceIndex or irqCount.
        /// </summary>
        public void ItiInportInterrupt(string processName, short deviceIndex, int irqCount) {
            if ((this.m_ItiInportInterruptDelegate != null)) {
                this.m_ItiInportInterruptDelegate(processName, deviceIndex, irqCount);
            }
        }
        
        /// <summary>
        /// Internal, so only this assembly creates sinks. Every delegate starts null and the cookie
        /// starts at 0, which leaves a fresh sink inert until the provider assigns one handler.
        /// </summary>
        internal _DHSApplicationEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_ErrorDelegate = null;
            this.m_AskDatabaseDelegate = null;
            this.m_DoneDelegate = null;
            this.m_DatabaseChangeDelegate = null;
            this.m_PropertiesChangeDelegate = null;
            this.m_ExplorerSelectionChangeDelegate = null;
            this.m_ProcessManagerModeChangeDelegate = null;
            this.m_ItiInportInterruptDelegate = null;
        }
    }

    internal sealed partial class _DHSApplicationEvents_EventProvider : _DHSApplicationEvents_Event, System.IDisposable {
        
        /// <summary>
        /// Set once by the constructor and used only by Init to look up the connection point, so it
        /// must implement IConnectionPointContainer.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Holds every active sink for all eight events in one list. It is null before the first
        /// subscription and again after the last removal, and each remove method treats null as
        /// "nothing subscribed".
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Null here means "not connected". Each add method tests it to decide whether Init must
        /// run first.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Looks up the connection point for the event interface and starts an empty sink list. The
        /// ComTypes FindConnectionPoint signature reports a failing HRESULT as an exception; in
        /// that case the assignment below is skipped, m_ConnectionPoint stays null and the next add
        /// call tries Init again.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            // The interface ID of the event source is built from these 16 bytes. It must match the
            // ID the control's connection point advertises, or the lookup fails.
            System.Guid tempGUID = new System.Guid(new byte[16] {
                        114,
                        240,
                        90,
                        155,
                        31,
                        170,
                        210,
                        17,
                        160,
                        238,
                        0,
                        16,
                        90,
                        28,
                        240,
                        239});
            // The out parameter receives the connection point only when the lookup succeeds.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tempGUID, out tempConnectionPoint);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(tempConnectionPoint));
            // A new list is created on every Init, so sinks from before a full teardown are never
            // carried into a new connection.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Subscribes one Error handler. Under the lock it connects on first use, creates a sink,
        /// calls Advise, stores the cookie and handler, and only then adds the sink to the list. If
        /// Advise throws, the list is unchanged and the finally block still releases the lock.
        /// </summary>
        public void add_Error(_DHSApplicationEvents_ErrorEventHandler handler) {
            _DHSApplicationEvents_SinkHelper tempSinkHelper;
            int cookie;
            // All add and remove methods lock this same instance, so changes to the list and the
            // connection point never interleave. The sinks themselves take no lock when COM calls
            // them.
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                // A new sink is made on every call. Subscribing the same handler twice therefore
                // makes two Advise registrations, and the handler runs twice per event until it
                // has been removed twice.
                tempSinkHelper = new _DHSApplicationEvents_SinkHelper();
                cookie = 0;
                // The cookie identifies this registration for Unadvise; it is copied onto the sink
                // so the remove method can find it again.
                this.m_ConnectionPoint.Advise(tempSinkHelper, out cookie);
                tempSinkHelper.m_dwCookie = cookie;
                tempSinkHelper.m_ErrorDelegate = handler;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes at most one registration, the first sink whose Error delegate equals handler. If
        /// nothing matches, or the list is null because nothing was subscribed, the method returns
        /// without touching COM.
        /// </summary>
        public void remove_Error(_DHSApplicationEvents_ErrorEventHandler handler) {
            int eventCount;
            int index;
            _DHSApplicationEvents_SinkHelper tempSinkHelper;
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    // The count is taken before the removal. The loop breaks right after RemoveAt,
                    // so the stale count is never used to index the shortened list.
                    eventCount = this.m_aEventSinkHelpers.Count;
                    for (index = 0; (index < eventCount); index = (index + 1)) {
                        tempSinkHelper = ((_DHSApplicationEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        // Sinks for other events have a null Error delegate and are skipped by the
                        // null test before Equals runs.
                        if (((tempSinkHelper.m_ErrorDelegate != null) 
                                    && tempSinkHelper.m_ErrorDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            // A count of 1 before the removal means the list is now empty. With
                            // two handlers subscribed, removing the first sees 2 and keeps the
                            // connection; removing the second sees 1, releases the connection
                            // point and nulls both fields, so the next add call runs Init again.
                            if ((eventCount == 1)) {
                                // Drops the runtime wrapper's reference to the connection point
                                // before the field is cleared.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Same subscription steps as add_Error, except that only the AskDatabase field is set on
        /// the new sink.
        /// </summary>
        public void add_AskDatabase(_DHSApplicationEvents_AskDatabaseEventHandler handler) {
            _DHSApplicationEvents_SinkHelper tempSinkHelper;
            int cookie;
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                tempSinkHelper = new _DHSApplicationEvents_SinkHelper();
                cookie = 0;
                // Advise registers this sink for the whole event interface; which event it reacts
                // to depends only on the delegate field set on the next lines.
                this.m_ConnectionPoint.Advise(tempSinkHelper, out cookie);
                tempSinkHelper.m_dwCookie = cookie;
                tempSinkHelper.m_AskDatabaseDelegate = handler;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Searches the shared list, in which sinks for other events sit alongside AskDatabase
        /// sinks; their null field here excludes them from the match.
        /// </summary>
        public void remove_AskDatabase(_DHSApplicationEvents_AskDatabaseEventHandler handler) {
            int eventCount;
            int index;
            _DHSApplicationEvents_SinkHelper tempSinkHelper;
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    eventCount = this.m_aEventSinkHelpers.Count;
                    for (index = 0; (index < eventCount); index = (index + 1)) {
                        tempSinkHelper = ((_DHSApplicationEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((tempSinkHelper.m_AskDatabaseDelegate != null) 
                                    && tempSinkHelper.m_AskDatabaseDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            // As in remove_Error, the connection point is released only when this
                            // removal empties the list; other sinks keep it alive.
                            if ((eventCount == 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Subscribes a Done handler. The check for an existing connection point runs under the
        /// lock, so two threads subscribing at once cannot both run Init.
        /// </summary>
        public void add_Done(_DHSApplicationEvents_DoneEventHandler handler) {
            _DHSApplicationEvents_SinkHelper tempSinkHelper;
            int cookie;
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                tempSinkHelper = new _DHSApplicationEvents_SinkHelper();
                cookie = 0;
                this.m_ConnectionPoint.Advise(tempSinkHelper, out cookie);
                tempSinkHelper.m_dwCookie = cookie;
                // The handler is assigned after Advise has returned; the sink is already
                // registered with the control at this point.
                tempSinkHelper.m_DoneDelegate = handler;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Finds the first sink whose Done delegate equals handler, then detaches it both from the
        /// list and from the control through its cookie.
        /// </summary>
        public void remove_Done(_DHSApplicationEvents_DoneEventHandler handler) {
            int eventCount;
            int index;
            _DHSApplicationEvents_SinkHelper tempSinkHelper;
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    eventCount = this.m_aEventSinkHelpers.Count;
                    for (index = 0; (index < eventCount); index = (index + 1)) {
                        tempSinkHelper = ((_DHSApplicationEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((tempSinkHelper.m_DoneDelegate != null) 
                                    && tempSinkHelper.m_DoneDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            // Unadvise uses the cookie recorded in add_Done, so only this sink's
                            // registration is affected.
                            this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            if ((eventCount == 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Subscribes a DatabaseChange handler with the same lazy connection, one-sink-per-handler
        /// steps used by every add method here.
        /// </summary>
        public void add_DatabaseChange(_DHSApplicationEvents_DatabaseChangeEventHandler handler) {
            _DHSApplicationEvents_SinkHelper tempSinkHelper;
            int cookie;
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                tempSinkHelper = new _DHSApplicationEvents_SinkHelper();
                cookie = 0;
                this.m_ConnectionPoint.Advise(tempSinkHelper, out cookie);
                tempSinkHelper.m_dwCookie = cookie;
                tempSinkHelper.m_DatabaseChangeDelegate = handler;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes one DatabaseChange registration. Delegate Equals decides the match, so removing
        /// with a delegate that is equal to the one subscribed works even if it is a different
        /// delegate instance.
        /// </summary>
        public void remove_DatabaseChange(_DHSApplicationEvents_DatabaseChangeEventHandler handler) {
            int eventCount;
            int index;
            _DHSApplicationEvents_SinkHelper tempSinkHelper;
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    eventCount = this.m_aEventSinkHelpers.Count;
                    for (index = 0; (index < eventCount); index = (index + 1)) {
                        tempSinkHelper = ((_DHSApplicationEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((tempSinkHelper.m_DatabaseChangeDelegate != null) 
                                    && tempSinkHelper.m_DatabaseChangeDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            // If other sinks remain for any event, the connection point and list
                            // stay as they are.
                            if ((eventCount == 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Subscribes a PropertiesChange handler; the sink goes into the list only after Advise has
        /// succeeded.
        /// </summary>
        public void add_PropertiesChange(_DHSApplicationEvents_PropertiesChangeEventHandler handler) {
            _DHSApplicationEvents_SinkHelper tempSinkHelper;
            int cookie;
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                tempSinkHelper = new _DHSApplicationEvents_SinkHelper();
                cookie = 0;
                this.m_ConnectionPoint.Advise(tempSinkHelper, out cookie);
                tempSinkHelper.m_dwCookie = cookie;
                tempSinkHelper.m_PropertiesChangeDelegate = handler;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes the first matching PropertiesChange sink; later duplicates of the same handler
        /// stay subscribed.
        /// </summary>
        public void remove_PropertiesChange(_DHSApplicationEvents_PropertiesChangeEventHandler handler) {
            int eventCount;
            int index;
            _DHSApplicationEvents_SinkHelper tempSinkHelper;
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    eventCount = this.m_aEventSinkHelpers.Count;
                    for (index = 0; (index < eventCount); index = (index + 1)) {
                        tempSinkHelper = ((_DHSApplicationEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((tempSinkHelper.m_PropertiesChangeDelegate != null) 
                                    && tempSinkHelper.m_PropertiesChangeDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            // Teardown to the unconnected state happens only when the removed sink
                            // was the last one of any event type.
                            if ((eventCount == 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Subscribes an ExplorerSelectionChange handler. If Init fails, the exception leaves this
        /// method after the lock has been released and nothing has been added.
        /// </summary>
        public void add_ExplorerSelectionChange(_DHSApplicationEvents_ExplorerSelectionChangeEventHandler handler) {
            _DHSApplicationEvents_SinkHelper tempSinkHelper;
            int cookie;
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                tempSinkHelper = new _DHSApplicationEvents_SinkHelper();
                cookie = 0;
                this.m_ConnectionPoint.Advise(tempSinkHelper, out cookie);
                tempSinkHelper.m_dwCookie = cookie;
                tempSinkHelper.m_ExplorerSelectionChangeDelegate = handler;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes one ExplorerSelectionChange registration and leaves sinks registered for other
        /// events alone.
        /// </summary>
        public void remove_ExplorerSelectionChange(_DHSApplicationEvents_ExplorerSelectionChangeEventHandler handler) {
            int eventCount;
            int index;
            _DHSApplicationEvents_SinkHelper tempSinkHelper;
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    eventCount = this.m_aEventSinkHelpers.Count;
                    for (index = 0; (index < eventCount); index = (index + 1)) {
                        tempSinkHelper = ((_DHSApplicationEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((tempSinkHelper.m_ExplorerSelectionChangeDelegate != null) 
                                    && tempSinkHelper.m_ExplorerSelectionChangeDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            // The sink has already been taken out of the list before Unadvise is
                            // called on it.
                            this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            if ((eventCount == 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Subscribes a ProcessManagerModeChange handler with its own sink and cookie.
        /// </summary>
        public void add_ProcessManagerModeChange(_DHSApplicationEvents_ProcessManagerModeChangeEventHandler handler) {
            _DHSApplicationEvents_SinkHelper tempSinkHelper;
            int cookie;
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                tempSinkHelper = new _DHSApplicationEvents_SinkHelper();
                cookie = 0;
                this.m_ConnectionPoint.Advise(tempSinkHelper, out cookie);
                tempSinkHelper.m_dwCookie = cookie;
                tempSinkHelper.m_ProcessManagerModeChangeDelegate = handler;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes the first sink whose ProcessManagerModeChange delegate equals handler; a null
        /// list means nothing to do.
        /// </summary>
        public void remove_ProcessManagerModeChange(_DHSApplicationEvents_ProcessManagerModeChangeEventHandler handler) {
            int eventCount;
            int index;
            _DHSApplicationEvents_SinkHelper tempSinkHelper;
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    eventCount = this.m_aEventSinkHelpers.Count;
                    for (index = 0; (index < eventCount); index = (index + 1)) {
                        tempSinkHelper = ((_DHSApplicationEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((tempSinkHelper.m_ProcessManagerModeChangeDelegate != null) 
                                    && tempSinkHelper.m_ProcessManagerModeChangeDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            // Releasing and nulling here returns the provider to the state it had
                            // before the first subscription.
                            if ((eventCount == 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Subscribes an ItiInportInterrupt handler in the same way as the other add methods; each
        /// call adds one Advise registration.
        /// </summary>
        public void add_ItiInportInterrupt(_DHSApplicationEvents_ItiInportInterruptEventHandler handler) {
            _DHSApplicationEvents_SinkHelper tempSinkHelper;
            int cookie;
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                tempSinkHelper = new _DHSApplicationEvents_SinkHelper();
                cookie = 0;
                this.m_ConnectionPoint.Advise(tempSinkHelper, out cookie);
                tempSinkHelper.m_dwCookie = cookie;
                tempSinkHelper.m_ItiInportInterruptDelegate = handler;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes one ItiInportInterrupt registration by delegate equality and cookie.
        /// </summary>
        public void remove_ItiInportInterrupt(_DHSApplicationEvents_ItiInportInterruptEventHandler handler) {
            int eventCount;
            int index;
            _DHSApplicationEvents_SinkHelper tempSinkHelper;
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    eventCount = this.m_aEventSinkHelpers.Count;
                    for (index = 0; (index < eventCount); index = (index + 1)) {
                        tempSinkHelper = ((_DHSApplicationEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((tempSinkHelper.m_ItiInportInterruptDelegate != null) 
                                    && tempSinkHelper.m_ItiInportInterruptDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            // The last removal releases the connection point; a later add call
                            // reconnects through Init.
                            if ((eventCount == 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Only casts and stores the container; no COM connection is made until the first add call.
        /// A container that does not implement IConnectionPointContainer makes the cast throw here.
        /// </summary>
        public _DHSApplicationEvents_EventProvider(object container) {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }
        
        /// <summary>
        /// Runs whatever non-public instance Finalize method reflection finds for this object, then
        /// tells the garbage collector not to finalize the object again.
        /// </summary>
        public void Dispose() {
            this.GetType().GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }
    }
    
    /// <summary>
    /// The runtime-backed class for the control: the Guid is its class ID, and ComSourceInterfaces
    /// names _DHSApplicationEvents as its event source. The extern members have no managed body;
    /// the runtime forwards each call to the COM object.
    /// </summary>
    [System.Runtime.InteropServices.Guid("9B5AF073-AA1F-11D2-A0EE-00105A1CF0EF")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    [ComSourceInterfaces("HSAPPLICATIONLib._DHSApplicationEvents\0\0")]
    [ComImport()]
    public class HSApplicationClass : _DHSApplication, HSApplication, _DHSApplicationEvents_Event {
        
        // Properties (DispIds 1 to 13), as on _DHSApplication.
        [DispId(1)] public virtual extern string Name { get; set; }
        /// <summary>
        /// The bool properties from here to UpdateDisplayOnDone are read and written through the
        /// control by DispId.
        /// </summary>
        [DispId(2)] public virtual extern bool InterfaceVisible { get; set; }
        [DispId(3)] public virtual extern bool ExplorerTabVisible { get; set; }
        [DispId(4)] public virtual extern bool ProcessManagerTabVisible { get; set; }
        [DispId(5)] public virtual extern bool UpdateExplorerOnDatabaseChange { get; set; }
        [DispId(6)] public virtual extern bool DisplayMessageOnError { get; set; }
        [DispId(7)] public virtual extern bool UpdateDisplayOnDone { get; set; }
        [DispId(8)] public virtual extern string Description { get; set; }
        /// <summary>
        /// Object-valued properties return types from the class, process manager and explorer
        /// libraries imported at the top.
        /// </summary>
        [DispId(9)] public virtual extern HSDatabase Database { get; set; }
        [DispId(10)] public virtual extern HSProcessManager ProcessManager { get; set; }
        [DispId(11)] public virtual extern HSExplorer Explorer { get; set; }
        [DispId(12)] public virtual extern string Version { get; set; }
        [DispId(13)] public virtual extern HSErrorObject ErrorObject { get; set; }
        
        /// <summary>
        /// InternalCall means the runtime supplies the body. The DispId must match the one on
        /// _DHSApplication for the call to reach the same control method.
        /// </summary>
        [DispId(14)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool ShowProperties(bool Modal);
        
        /// <summary>
        /// FileHandle is typed as the OLE_HANDLE alias and passed as a 32-bit int; FileName is
        /// marshalled as a BSTR.
        /// </summary>
        [DispId(15)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool LoadConfiguration([ComAliasName("stdole.OLE_HANDLE")] int FileHandle, [MarshalAs(UnmanagedType.BStr)] string FileName);
        
        /// <summary>
        /// Takes the same parameter pair and marshalling as LoadConfiguration.
        /// </summary>
        [DispId(16)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool SaveConfiguration([ComAliasName("stdole.OLE_HANDLE")] int FileHandle, [MarshalAs(UnmanagedType.BStr)] string FileName);
        
        /// <summary>
        /// Parameterless call whose bool result comes straight from the control.
        /// </summary>
        [DispId(17)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool HideProperties();
        
        /// <summary>
        /// The result is marshalled as an IDispatch pointer and handed back as a plain object.
        /// </summary>
        [DispId(18)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetDispatchPointer(bool AddReference);
        
        /// <summary>
        /// PropertyExchange is a 64-bit unsigned value; PropertyPrefix is passed as a BSTR.
        /// </summary>
        [DispId(19)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ControlPropertyExchange(ulong PropertyExchange, [MarshalAs(UnmanagedType.BStr)] string PropertyPrefix);
        
        /// <summary>
        /// -550 is the standard OLE dispatch ID for Refresh, not one of the control's own numbered
        /// members.
        /// </summary>
        [DispId(-550)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Refresh();
        
        /// <summary>
        /// DisplayTopMost is optional and marshalled as a VARIANT, so callers can pass Type.Missing
        /// to leave it out.
        /// </summary>
        [DispId(20)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool ShowInterface(bool Modal, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object DisplayTopMost);
        
        /// <summary>
        /// Counterpart to ShowInterface, with DispId 21.
        /// </summary>
        [DispId(21)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool HideInterface();
        
        /// <summary>
        /// Value is marshalled as a VARIANT, so any type convertible to a VARIANT can be passed
        /// along with the short Index.
        /// </summary>
        [DispId(22)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetDebugParameter(short Index, [MarshalAs(UnmanagedType.Struct)] object Value);
        
        /// <summary>
        /// Returns a VARIANT converted to object; the caller must cast it to the expected type.
        /// </summary>
        [DispId(23)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetDebugParameter(short Index);
        
        /// <summary>
        /// -552 is the standard OLE dispatch ID for AboutBox.
        /// </summary>
        [DispId(-552)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AboutBox();
    }
    
    /// <summary>
    /// Dispatch-only interface: every call goes through IDispatch using the DispId on each member,
    /// so each member's DispId, not its position, decides what the control runs. It is hidden in
    /// the type library.
    /// </summary>
    [System.Runtime.InteropServices.Guid("9B5AF071-AA1F-11D2-A0EE-00105A1CF0EF")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    public interface _DHSApplication {
        
        // Properties: DispIds 1 to 13 must stay equal to those on HSApplicationClass and AxHSApplication.
        [DispId(1)] string Name { get; set; }
        [DispId(2)] bool InterfaceVisible { get; set; }
        [DispId(3)] bool ExplorerTabVisible { get; set; }
        [DispId(4)] bool ProcessManagerTabVisible { get; set; }
        [DispId(5)] bool UpdateExplorerOnDatabaseChange { get; set; }
        [DispId(6)] bool DisplayMessageOnError { get; set; }
        [DispId(7)] bool UpdateDisplayOnDone { get; set; }
        [DispId(8)] string Description { get; set; }
        [DispId(9)] HSDatabase Database { get; set; }
        [DispId(10)] HSProcessManager ProcessManager { get; set; }
        [DispId(11)] HSExplorer Explorer { get; set; }
        [DispId(12)] string Version { get; set; }
        [DispId(13)] HSErrorObject ErrorObject { get; set; }
        
        /// <summary>
        /// MethodCodeType.Runtime together with InternalCall marks the body as supplied by the
        /// runtime's COM call path.
        /// </summary>
        [DispId(14)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool ShowProperties(
            bool Modal);
        
        /// <summary>
        /// The parameters must stay typed and marshalled as on HSApplicationClass, int handle then
        /// BSTR name, for the two declarations to describe the same call.
        /// </summary>
        [DispId(15)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool LoadConfiguration(
            [ComAliasName("stdole.OLE_HANDLE")] int FileHandle, 
            [MarshalAs(UnmanagedType.BStr)] string FileName);
        
        /// <summary>
        /// Same signature as LoadConfiguration, with DispId 16.
        /// </summary>
        [DispId(16)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool SaveConfiguration(
            [ComAliasName("stdole.OLE_HANDLE")] int FileHandle, 
            [MarshalAs(UnmanagedType.BStr)] string FileName);
        
        /// <summary>
        /// No parameters; the control's bool result is returned as is.
        /// </summary>
        [DispId(17)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool HideProperties();
        
        /// <summary>
        /// Returns the control's IDispatch as object; AddReference is passed through unchanged.
        /// </summary>
        [DispId(18)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetDispatchPointer(
            bool AddReference);
        
        /// <summary>
        /// The ulong maps to a 64-bit unsigned integer in the dispatch call.
        /// </summary>
        [DispId(19)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ControlPropertyExchange(
            ulong PropertyExchange, 
            [MarshalAs(UnmanagedType.BStr)] string PropertyPrefix);
        
        /// <summary>
        /// Uses the standard OLE Refresh dispatch ID instead of a numbered one.
        /// </summary>
        [DispId(-550)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Refresh();
        
        /// <summary>
        /// The optional VARIANT parameter lets late-bound callers omit DisplayTopMost.
        /// </summary>
        [DispId(20)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool ShowInterface(
            bool Modal, 
            [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object DisplayTopMost);
        
        /// <summary>
        /// DispId 21, matching HideInterface on HSApplicationClass.
        /// </summary>
        [DispId(21)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool HideInterface();
        
        /// <summary>
        /// Index is a 16-bit value; Value is marshalled as a VARIANT.
        /// </summary>
        [DispId(22)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetDebugParameter(
            short Index, 
            [MarshalAs(UnmanagedType.Struct)] object Value);
        
        /// <summary>
        /// Pairs with SetDebugParameter through the same short Index; the VARIANT result comes back
        /// as object.
        /// </summary>
        [DispId(23)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetDebugParameter(short Index);
        
        /// <summary>
        /// Uses the standard OLE AboutBox dispatch ID, matching the declaration on
        /// HSApplicationClass.
        /// </summary>
        [DispId(-552)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AboutBox();
    }
}
