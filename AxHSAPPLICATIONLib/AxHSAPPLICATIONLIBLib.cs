/*
 * Hosts a COM ActiveX control on a Windows Forms surface through AxHost. AxHost creates the object
 * from the class id given to the base constructor. AttachInterfaces then casts it to
 * _DHSApplication, and CreateSink connects an event sink to it. Each wrapped property and method
 * first checks that the cast object exists, throws InvalidActiveXStateException if it does not,
 * and otherwise forwards the call unchanged. The public events store handlers in private delegate
 * fields that the internal RaiseOn methods invoke, and the small classes at the end carry each
 * event's values as public fields.
 */
namespace AxHSAPPLICATIONLib
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// ActiveX Container Control for HSAPPLICATIONLib.HSApplication.
    [DefaultEvent("AskDatabase"), DesignTimeVisible(true), AxHost.ClsidAttribute("{9b5af073-aa1f-11d2-a0ee-00105a1cf0ef}")]
    public class AxHSApplication : AxHost
    {
        
        /// <summary>
        /// The ActiveX object cast to its dispatch interface. It stays null until AttachInterfaces
        /// succeeds, which is why every wrapper member tests it and throws
        /// InvalidActiveXStateException instead of failing with a NullReferenceException.
        /// </summary>
        private HSAPPLICATIONLib._DHSApplication ocx;
        
        /// <summary>
        /// Sink object created in CreateSink with a reference back to this control; it is handed to
        /// the connection point as the receiver of _DHSApplicationEvents calls.
        /// </summary>
        private AxHSApplicationEventMulticaster eventMulticaster;
        
        /// <summary>
        /// Connection returned when the sink is advised on the ActiveX object; DetachSink
        /// disconnects through it. It stays null if CreateSink failed before the connection was
        /// made.
        /// </summary>
        private AxHost.ConnectionPointCookie cookie;
        
        /// <summary>
        /// Backing delegate for the Error event, null while nobody is subscribed. Delegates are
        /// immutable, so the accessors below replace the whole field rather than changing it in
        /// place.
        /// </summary>
        private _DHSApplicationEvents_ErrorEventHandler _DHSApplicationEvents_ErrorEventHandler;

        /// <summary>
        /// Backing delegate for AskDatabase, typed as the plain EventHandler because that event
        /// carries no extra data.
        /// </summary>
        private EventHandler _DHSApplicationEvents_AskDatabaseEventHandler;

        /// <summary>
        /// Backing delegate for Done; handlers receive a _DHSApplicationEvents_DoneEvent.
        /// </summary>
        private _DHSApplicationEvents_DoneEventHandler _DHSApplicationEvents_DoneEventHandler;

        /// <summary>
        /// Backing delegate for DatabaseChange; null until the first handler is added.
        /// </summary>
        private _DHSApplicationEvents_DatabaseChangeEventHandler _DHSApplicationEvents_DatabaseChangeEventHandler;

        /// <summary>
        /// Backing delegate for PropertiesChange; null until the first handler is added.
        /// </summary>
        private _DHSApplicationEvents_PropertiesChangeEventHandler _DHSApplicationEvents_PropertiesChangeEventHandler;

        /// <summary>
        /// Backing delegate for ExplorerSelectionChange, a plain EventHandler with no extra
        /// argument data.
        /// </summary>
        private EventHandler _DHSApplicationEvents_ExplorerSelectionChangeEventHandler;

        /// <summary>
        /// Backing delegate for ProcessManagerModeChange; its argument carries an
        /// hsProcessManagerMode value.
        /// </summary>
        private _DHSApplicationEvents_ProcessManagerModeChangeEventHandler _DHSApplicationEvents_ProcessManagerModeChangeEventHandler;

        /// <summary>
        /// Backing delegate for ItiInportInterrupt; its argument carries a name, an index and a
        /// count.
        /// </summary>
        private _DHSApplicationEvents_ItiInportInterruptEventHandler _DHSApplicationEvents_ItiInportInterruptEventHandler;

        /// <summary>
        /// Passes the class id to AxHost, which uses it to create the ActiveX object when the
        /// control needs it; none of the wrapper members work until that has happened.
        /// </summary>
        public AxHSApplication() : 
                base("9b5af073-aa1f-11d2-a0ee-00105a1cf0ef")
        {
            // Registers AboutBox with AxHost so the host can offer an About command. That call
            // goes through the same null guard, so it throws if the object is not yet attached.
            this.SetAboutBoxDelegate(new AboutBoxDelegate(this.AboutBox));
        }

        
        /// <summary>
        /// Exposes the ActiveX Name property under another name because Control already defines
        /// Name. Hidden keeps the designer from serializing this value, so it has to be set in code
        /// once the control exists.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(1)]
        public virtual string CtlName
        {
            get
            {
                // The guard used by all wrappers: reading before the ActiveX object is attached
                // fails with PropertyGet as the invoke kind, and the setter below fails the same
                // way with PropertySet.
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("CtlName", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Name;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("CtlName", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Name = value;
            }
        }

        /// <summary>
        /// Forwards to the ActiveX Description. DispId(8) is the member's dispatch id on the COM
        /// side, not its position among these properties.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(8)]
        public virtual string Description
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Description", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Description;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Description", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Description = value;
            }
        }

        /// <summary>
        /// A pure pass-through with no cached copy. Each read asks the ActiveX object, so it sees
        /// any change the object made on its own.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(2)]
        public virtual bool InterfaceVisible
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("InterfaceVisible", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.InterfaceVisible;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("InterfaceVisible", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.InterfaceVisible = value;
            }
        }

        /// <summary>
        /// Forwards reads and writes of ExplorerTabVisible unchanged; the bool is not checked or
        /// adjusted here.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(3)]
        public virtual bool ExplorerTabVisible
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ExplorerTabVisible", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ExplorerTabVisible;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ExplorerTabVisible", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ExplorerTabVisible = value;
            }
        }

        /// <summary>
        /// Forwards reads and writes of ProcessManagerTabVisible unchanged, with the same attach
        /// guard on both accessors.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(4)]
        public virtual bool ProcessManagerTabVisible
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ProcessManagerTabVisible", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ProcessManagerTabVisible;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ProcessManagerTabVisible", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ProcessManagerTabVisible = value;
            }
        }

        /// <summary>
        /// Browsable(false) as well as Hidden, so this object reference is neither shown in the
        /// property grid nor serialized. It can only be read or assigned in code after the control
        /// is attached.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(9)]
        public virtual HSCLASSLIBRARYLib.HSDatabase Database
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Database", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Database;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Database", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Database = value;
            }
        }

        /// <summary>
        /// Returns and assigns the ActiveX object's ProcessManager reference as is; this wrapper
        /// keeps no reference of its own.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(10)]
        public virtual HSPROCESSMANAGERLib.HSProcessManager ProcessManager
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ProcessManager", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ProcessManager;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ProcessManager", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ProcessManager = value;
            }
        }

        /// <summary>
        /// Returns and assigns the ActiveX object's Explorer reference as is; like Database, it is
        /// hidden from the property grid.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(11)]
        public virtual HSEXPLORERLib.HSExplorer Explorer
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Explorer", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Explorer;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Explorer", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Explorer = value;
            }
        }

        /// <summary>
        /// Forwards the flag unchanged; whatever effect it has is decided inside the ActiveX
        /// object.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(5)]
        public virtual bool UpdateExplorerOnDatabaseChange
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("UpdateExplorerOnDatabaseChange", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.UpdateExplorerOnDatabaseChange;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("UpdateExplorerOnDatabaseChange", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.UpdateExplorerOnDatabaseChange = value;
            }
        }

        /// <summary>
        /// Forwards the flag unchanged. Error events reach subscribers through RaiseOnError however
        /// the flag is set.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(6)]
        public virtual bool DisplayMessageOnError
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("DisplayMessageOnError", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.DisplayMessageOnError;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("DisplayMessageOnError", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.DisplayMessageOnError = value;
            }
        }

        /// <summary>
        /// Forwards the flag unchanged in both directions.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(7)]
        public virtual bool UpdateDisplayOnDone
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("UpdateDisplayOnDone", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.UpdateDisplayOnDone;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("UpdateDisplayOnDone", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.UpdateDisplayOnDone = value;
            }
        }

        /// <summary>
        /// Has a setter as well as a getter. Both just forward, so whether an assignment is kept is
        /// up to the ActiveX object.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(12)]
        public virtual string Version
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Version", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Version;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Version", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Version = value;
            }
        }

        /// <summary>
        /// Returns and assigns the ActiveX ErrorObject reference directly. It is not browsable and
        /// is available only at run time.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(13)]
        public virtual HSCLASSLIBRARYLib.HSErrorObject ErrorObject
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ErrorObject", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ErrorObject;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ErrorObject", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ErrorObject = value;
            }
        }

        /// Error Event.
        public event _DHSApplicationEvents_ErrorEventHandler Error
        {
            // Lock-free subscribe. The accessor takes a snapshot of the field, builds
            // Combine(snapshot, value), and stores the result only if the field still equals the
            // snapshot. With no subscribers the snapshot is null and Combine returns value itself.
            add
            {
                _DHSApplicationEvents_ErrorEventHandler _DHSApplicationEvents_ErrorEventHandler;
                _DHSApplicationEvents_ErrorEventHandler _DHSApplicationEvents_ErrorEventHandler0;
                _DHSApplicationEvents_ErrorEventHandler = this._DHSApplicationEvents_ErrorEventHandler;
                do
                {
                    _DHSApplicationEvents_ErrorEventHandler0 = _DHSApplicationEvents_ErrorEventHandler;
                    // CompareExchange returns the value it found. Example: thread A reads null,
                    // then thread B stores H1; A's exchange returns H1, which differs from A's
                    // snapshot, so A loops and stores Combine(H1, H2) and no handler is lost.
                    _DHSApplicationEvents_ErrorEventHandler = System.Threading.Interlocked.CompareExchange<_DHSApplicationEvents_ErrorEventHandler>(ref this._DHSApplicationEvents_ErrorEventHandler, ((_DHSApplicationEvents_ErrorEventHandler)(System.Delegate.Combine(_DHSApplicationEvents_ErrorEventHandler0, value))), _DHSApplicationEvents_ErrorEventHandler0);
                }
                while ((_DHSApplicationEvents_ErrorEventHandler != _DHSApplicationEvents_ErrorEventHandler0));
            }
            // The same retry loop using Delegate.Remove. Removing a handler that was never added
            // leaves the list as it was, and removing the last one sets the field back to null.
            remove
            {
                _DHSApplicationEvents_ErrorEventHandler _DHSApplicationEvents_ErrorEventHandler;
                _DHSApplicationEvents_ErrorEventHandler _DHSApplicationEvents_ErrorEventHandler0;
                _DHSApplicationEvents_ErrorEventHandler = this._DHSApplicationEvents_ErrorEventHandler;
                do
                {
                    _DHSApplicationEvents_ErrorEventHandler0 = _DHSApplicationEvents_ErrorEventHandler;
                    _DHSApplicationEvents_ErrorEventHandler = System.Threading.Interlocked.CompareExchange<_DHSApplicationEvents_ErrorEventHandler>(ref this._DHSApplicationEvents_ErrorEventHandler, ((_DHSApplicationEvents_ErrorEventHandler)(System.Delegate.Remove(_DHSApplicationEvents_ErrorEventHandler0, value))), _DHSApplicationEvents_ErrorEventHandler0);
                }
                while ((_DHSApplicationEvents_ErrorEventHandler != _DHSApplicationEvents_ErrorEventHandler0));
            }
        }

        /// AskDatabase Event.
        public event System.EventHandler AskDatabase
        {
            // Same compare-exchange subscribe loop as Error, over the AskDatabase field. Adding a
            // null handler writes back the same delegate and ends after one pass.
            add
            {
                System.EventHandler Of;
                System.EventHandler of0;
                Of = this._DHSApplicationEvents_AskDatabaseEventHandler;
                do
                {
                    of0 = Of;
                    Of = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref this._DHSApplicationEvents_AskDatabaseEventHandler, ((System.EventHandler)(System.Delegate.Combine(of0, value))), of0);
                }
                while ((Of != of0));
            }
            // Unsubscribes with Delegate.Remove. If the same handler was added twice, only its
            // last occurrence is removed.
            remove
            {
                System.EventHandler Of;
                System.EventHandler of0;
                Of = this._DHSApplicationEvents_AskDatabaseEventHandler;
                do
                {
                    of0 = Of;
                    Of = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref this._DHSApplicationEvents_AskDatabaseEventHandler, ((System.EventHandler)(System.Delegate.Remove(of0, value))), of0);
                }
                while ((Of != of0));
            }
        }

        /// Done Event.
        public event _DHSApplicationEvents_DoneEventHandler Done
        {
            // Adds a Done handler with the compare-exchange loop; the loop ends once the exchange
            // returns the snapshot it was built from.
            add
            {
                _DHSApplicationEvents_DoneEventHandler _DHSApplicationEvents_DoneEventHandler;
                _DHSApplicationEvents_DoneEventHandler _DHSApplicationEvents_DoneEventHandler0;
                _DHSApplicationEvents_DoneEventHandler = this._DHSApplicationEvents_DoneEventHandler;
                do
                {
                    _DHSApplicationEvents_DoneEventHandler0 = _DHSApplicationEvents_DoneEventHandler;
                    _DHSApplicationEvents_DoneEventHandler = System.Threading.Interlocked.CompareExchange<_DHSApplicationEvents_DoneEventHandler>(ref this._DHSApplicationEvents_DoneEventHandler, ((_DHSApplicationEvents_DoneEventHandler)(System.Delegate.Combine(_DHSApplicationEvents_DoneEventHandler0, value))), _DHSApplicationEvents_DoneEventHandler0);
                }
                while ((_DHSApplicationEvents_DoneEventHandler != _DHSApplicationEvents_DoneEventHandler0));
            }
            // Removes a Done handler with the same loop; a concurrent add or remove just forces
            // another pass.
            remove
            {
                _DHSApplicationEvents_DoneEventHandler _DHSApplicationEvents_DoneEventHandler;
                _DHSApplicationEvents_DoneEventHandler _DHSApplicationEvents_DoneEventHandler0;
                _DHSApplicationEvents_DoneEventHandler = this._DHSApplicationEvents_DoneEventHandler;
                do
                {
                    _DHSApplicationEvents_DoneEventHandler0 = _DHSApplicationEvents_DoneEventHandler;
                    _DHSApplicationEvents_DoneEventHandler = System.Threading.Interlocked.CompareExchange<_DHSApplicationEvents_DoneEventHandler>(ref this._DHSApplicationEvents_DoneEventHandler, ((_DHSApplicationEvents_DoneEventHandler)(System.Delegate.Remove(_DHSApplicationEvents_DoneEventHandler0, value))), _DHSApplicationEvents_DoneEventHandler0);
                }
                while ((_DHSApplicationEvents_DoneEventHandler != _DHSApplicationEvents_DoneEventHandler0));
            }
        }

        /// DatabaseChange Event.
        public event _DHSApplicationEvents_DatabaseChangeEventHandler DatabaseChange
        {
            // Adds a DatabaseChange handler with the compare-exchange retry loop.
            add
            {
                _DHSApplicationEvents_DatabaseChangeEventHandler _DHSApplicationEvents_DatabaseChangeEventHandler;
                _DHSApplicationEvents_DatabaseChangeEventHandler _DHSApplicationEvents_DatabaseChangeEventHandler0;
                _DHSApplicationEvents_DatabaseChangeEventHandler = this._DHSApplicationEvents_DatabaseChangeEventHandler;
                do
                {
                    _DHSApplicationEvents_DatabaseChangeEventHandler0 = _DHSApplicationEvents_DatabaseChangeEventHandler;
                    _DHSApplicationEvents_DatabaseChangeEventHandler = System.Threading.Interlocked.CompareExchange<_DHSApplicationEvents_DatabaseChangeEventHandler>(ref this._DHSApplicationEvents_DatabaseChangeEventHandler, ((_DHSApplicationEvents_DatabaseChangeEventHandler)(System.Delegate.Combine(_DHSApplicationEvents_DatabaseChangeEventHandler0, value))), _DHSApplicationEvents_DatabaseChangeEventHandler0);
                }
                while ((_DHSApplicationEvents_DatabaseChangeEventHandler != _DHSApplicationEvents_DatabaseChangeEventHandler0));
            }
            // Removes a DatabaseChange handler; the field becomes null again when the last handler
            // leaves.
            remove
            {
                _DHSApplicationEvents_DatabaseChangeEventHandler _DHSApplicationEvents_DatabaseChangeEventHandler;
                _DHSApplicationEvents_DatabaseChangeEventHandler _DHSApplicationEvents_DatabaseChangeEventHandler0;
                _DHSApplicationEvents_DatabaseChangeEventHandler = this._DHSApplicationEvents_DatabaseChangeEventHandler;
                do
                {
                    _DHSApplicationEvents_DatabaseChangeEventHandler0 = _DHSApplicationEvents_DatabaseChangeEventHandler;
                    _DHSApplicationEvents_DatabaseChangeEventHandler = System.Threading.Interlocked.CompareExchange<_DHSApplicationEvents_DatabaseChangeEventHandler>(ref this._DHSApplicationEvents_DatabaseChangeEventHandler, ((_DHSApplicationEvents_DatabaseChangeEventHandler)(System.Delegate.Remove(_DHSApplicationEvents_DatabaseChangeEventHandler0, value))), _DHSApplicationEvents_DatabaseChangeEventHandler0);
                }
                while ((_DHSApplicationEvents_DatabaseChangeEventHandler != _DHSApplicationEvents_DatabaseChangeEventHandler0));
            }
        }

        /// PropertiesChange Event.
        public event _DHSApplicationEvents_PropertiesChangeEventHandler PropertiesChange
        {
            // Adds a PropertiesChange handler with the compare-exchange retry loop.
            add
            {
                _DHSApplicationEvents_PropertiesChangeEventHandler _DHSApplicationEvents_PropertiesChangeEventHandler;
                _DHSApplicationEvents_PropertiesChangeEventHandler _DHSApplicationEvents_PropertiesChangeEventHandler0;
                _DHSApplicationEvents_PropertiesChangeEventHandler = this._DHSApplicationEvents_PropertiesChangeEventHandler;
                do
                {
                    _DHSApplicationEvents_PropertiesChangeEventHandler0 = _DHSApplicationEvents_PropertiesChangeEventHandler;
                    _DHSApplicationEvents_PropertiesChangeEventHandler = System.Threading.Interlocked.CompareExchange<_DHSApplicationEvents_PropertiesChangeEventHandler>(ref this._DHSApplicationEvents_PropertiesChangeEventHandler, ((_DHSApplicationEvents_PropertiesChangeEventHandler)(System.Delegate.Combine(_DHSApplicationEvents_PropertiesChangeEventHandler0, value))), _DHSApplicationEvents_PropertiesChangeEventHandler0);
                }
                while ((_DHSApplicationEvents_PropertiesChangeEventHandler != _DHSApplicationEvents_PropertiesChangeEventHandler0));
            }
            // Removes a PropertiesChange handler with the same retry loop.
            remove
            {
                _DHSApplicationEvents_PropertiesChangeEventHandler _DHSApplicationEvents_PropertiesChangeEventHandler;
                _DHSApplicationEvents_PropertiesChangeEventHandler _DHSApplicationEvents_PropertiesChangeEventHandler0;
                _DHSApplicationEvents_PropertiesChangeEventHandler = this._DHSApplicationEvents_PropertiesChangeEventHandler;
                do
                {
                    _DHSApplicationEvents_PropertiesChangeEventHandler0 = _DHSApplicationEvents_PropertiesChangeEventHandler;
                    _DHSApplicationEvents_PropertiesChangeEventHandler = System.Threading.Interlocked.CompareExchange<_DHSApplicationEvents_PropertiesChangeEventHandler>(ref this._DHSApplicationEvents_PropertiesChangeEventHandler, ((_DHSApplicationEvents_PropertiesChangeEventHandler)(System.Delegate.Remove(_DHSApplicationEvents_PropertiesChangeEventHandler0, value))), _DHSApplicationEvents_PropertiesChangeEventHandler0);
                }
                while ((_DHSApplicationEvents_PropertiesChangeEventHandler != _DHSApplicationEvents_PropertiesChangeEventHandler0));
            }
        }

        /// ExplorerSelectionChange Event.
        public event System.EventHandler ExplorerSelectionChange
        {
            // Adds an ExplorerSelectionChange handler; Ex holds the value seen by the exchange and
            // ex0 holds the snapshot the new list was built from.
            add
            {
                System.EventHandler Ex;
                System.EventHandler ex0;
                Ex = this._DHSApplicationEvents_ExplorerSelectionChangeEventHandler;
                do
                {
                    ex0 = Ex;
                    Ex = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref this._DHSApplicationEvents_ExplorerSelectionChangeEventHandler, ((System.EventHandler)(System.Delegate.Combine(ex0, value))), ex0);
                }
                while ((Ex != ex0));
            }
            // Removes an ExplorerSelectionChange handler, retrying while the field changes
            // underneath.
            remove
            {
                System.EventHandler Ex;
                System.EventHandler ex0;
                Ex = this._DHSApplicationEvents_ExplorerSelectionChangeEventHandler;
                do
                {
                    ex0 = Ex;
                    Ex = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref this._DHSApplicationEvents_ExplorerSelectionChangeEventHandler, ((System.EventHandler)(System.Delegate.Remove(ex0, value))), ex0);
                }
                while ((Ex != ex0));
            }
        }

        /// ProcessManagerModeChange Event.
        public event _DHSApplicationEvents_ProcessManagerModeChangeEventHandler ProcessManagerModeChange
        {
            // Adds a ProcessManagerModeChange handler with the compare-exchange retry loop.
            add
            {
                _DHSApplicationEvents_ProcessManagerModeChangeEventHandler _DHSApplicationEvents_ProcessManagerModeChangeEventHandler;
                _DHSApplicationEvents_ProcessManagerModeChangeEventHandler _DHSApplicationEvents_ProcessManagerModeChangeEventHandler0;
                _DHSApplicationEvents_ProcessManagerModeChangeEventHandler = this._DHSApplicationEvents_ProcessManagerModeChangeEventHandler;
                do
                {
                    _DHSApplicationEvents_ProcessManagerModeChangeEventHandler0 = _DHSApplicationEvents_ProcessManagerModeChangeEventHandler;
                    _DHSApplicationEvents_ProcessManagerModeChangeEventHandler = System.Threading.Interlocked.CompareExchange<_DHSApplicationEvents_ProcessManagerModeChangeEventHandler>(ref this._DHSApplicationEvents_ProcessManagerModeChangeEventHandler, ((_DHSApplicationEvents_ProcessManagerModeChangeEventHandler)(System.Delegate.Combine(_DHSApplicationEvents_ProcessManagerModeChangeEventHandler0, value))), _DHSApplicationEvents_ProcessManagerModeChangeEventHandler0);
                }
                while ((_DHSApplicationEvents_ProcessManagerModeChangeEventHandler != _DHSApplicationEvents_ProcessManagerModeChangeEventHandler0));
            }
            // Removes a ProcessManagerModeChange handler with the same loop.
            remove
            {
                _DHSApplicationEvents_ProcessManagerModeChangeEventHandler _DHSApplicationEvents_ProcessManagerModeChangeEventHandler;
                _DHSApplicationEvents_ProcessManagerModeChangeEventHandler _DHSApplicationEvents_ProcessManagerModeChangeEventHandler0;
                _DHSApplicationEvents_ProcessManagerModeChangeEventHandler = this._DHSApplicationEvents_ProcessManagerModeChangeEventHandler;
                do
                {
                    _DHSApplicationEvents_ProcessManagerModeChangeEventHandler0 = _DHSApplicationEvents_ProcessManagerModeChangeEventHandler;
                    _DHSApplicationEvents_ProcessManagerModeChangeEventHandler = System.Threading.Interlocked.CompareExchange<_DHSApplicationEvents_ProcessManagerModeChangeEventHandler>(ref this._DHSApplicationEvents_ProcessManagerModeChangeEventHandler, ((_DHSApplicationEvents_ProcessManagerModeChangeEventHandler)(System.Delegate.Remove(_DHSApplicationEvents_ProcessManagerModeChangeEventHandler0, value))), _DHSApplicationEvents_ProcessManagerModeChangeEventHandler0);
                }
                while ((_DHSApplicationEvents_ProcessManagerModeChangeEventHandler != _DHSApplicationEvents_ProcessManagerModeChangeEventHandler0));
            }
        }

        /// ItiInportInterrupt Event.
        public event _DHSApplicationEvents_ItiInportInterruptEventHandler ItiInportInterrupt
        {
            // Adds an ItiInportInterrupt handler with the compare-exchange retry loop.
            add
            {
                _DHSApplicationEvents_ItiInportInterruptEventHandler _DHSApplicationEvents_ItiInportInterruptEventHandler;
                _DHSApplicationEvents_ItiInportInterruptEventHandler _DHSApplicationEvents_ItiInportInterruptEventHandler0;
                _DHSApplicationEvents_ItiInportInterruptEventHandler = this._DHSApplicationEvents_ItiInportInterruptEventHandler;
                do
                {
                    _DHSApplicationEvents_ItiInportInterruptEventHandler0 = _DHSApplicationEvents_ItiInportInterruptEventHandler;
                    _DHSApplicationEvents_ItiInportInterruptEventHandler = System.Threading.Interlocked.CompareExchange<_DHSApplicationEvents_ItiInportInterruptEventHandler>(ref this._DHSApplicationEvents_ItiInportInterruptEventHandler, ((_DHSApplicationEvents_ItiInportInterruptEventHandler)(System.Delegate.Combine(_DHSApplicationEvents_ItiInportInterruptEventHandler0, value))), _DHSApplicationEvents_ItiInportInterruptEventHandler0);
                }
                while ((_DHSApplicationEvents_ItiInportInterruptEventHandler != _DHSApplicationEvents_ItiInportInterruptEventHandler0));
            }
            // Removes an ItiInportInterrupt handler; removing one that is absent leaves the field
            // unchanged.
            remove
            {
                _DHSApplicationEvents_ItiInportInterruptEventHandler _DHSApplicationEvents_ItiInportInterruptEventHandler;
                _DHSApplicationEvents_ItiInportInterruptEventHandler _DHSApplicationEvents_ItiInportInterruptEventHandler0;
                _DHSApplicationEvents_ItiInportInterruptEventHandler = this._DHSApplicationEvents_ItiInportInterruptEventHandler;
                do
                {
                    _DHSApplicationEvents_ItiInportInterruptEventHandler0 = _DHSApplicationEvents_ItiInportInterruptEventHandler;
                    _DHSApplicationEvents_ItiInportInterruptEventHandler = System.Threading.Interlocked.CompareExchange<_DHSApplicationEvents_ItiInportInterruptEventHandler>(ref this._DHSApplicationEvents_ItiInportInterruptEventHandler, ((_DHSApplicationEvents_ItiInportInterruptEventHandler)(System.Delegate.Remove(_DHSApplicationEvents_ItiInportInterruptEventHandler0, value))), _DHSApplicationEvents_ItiInportInterruptEventHandler0);
                }
                while ((_DHSApplicationEvents_ItiInportInterruptEventHandler != _DHSApplicationEvents_ItiInportInterruptEventHandler0));
            }
        }

        /// <summary>
        /// Forwards modal as given and returns the ActiveX object's bool unchanged; a false result
        /// raises no exception here.
        /// </summary>
        public virtual bool ShowProperties(bool modal)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ShowProperties", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.ShowProperties(modal);
            return result;
        }

        /// <summary>
        /// Both arguments pass through untouched. This wrapper does not open, check or close
        /// anything, and the returned bool comes straight from the ActiveX object.
        /// </summary>
        public virtual bool LoadConfiguration(int fileHandle, string fileName)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("LoadConfiguration", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.LoadConfiguration(fileHandle, fileName);
            return result;
        }

        /// <summary>
        /// Mirror of LoadConfiguration: the same two arguments are forwarded and the bool result is
        /// returned as is.
        /// </summary>
        public virtual bool SaveConfiguration(int fileHandle, string fileName)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SaveConfiguration", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.SaveConfiguration(fileHandle, fileName);
            return result;
        }

        /// <summary>
        /// Forwards with no arguments and returns the ActiveX object's bool result.
        /// </summary>
        public virtual bool HideProperties()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("HideProperties", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.HideProperties();
            return result;
        }

        /// <summary>
        /// Returns whatever the ActiveX method gives back, as object; addReference is forwarded
        /// without being interpreted.
        /// </summary>
        public virtual object GetDispatchPointer(bool addReference)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetDispatchPointer", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object result = this.ocx.GetDispatchPointer(addReference);
            return result;
        }

        /// <summary>
        /// The unsigned 64-bit propertyExchange value and the prefix string go to the ActiveX
        /// object unchanged; nothing comes back.
        /// </summary>
        public virtual void ControlPropertyExchange(ulong propertyExchange, string propertyPrefix)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ControlPropertyExchange", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ControlPropertyExchange(propertyExchange, propertyPrefix);
        }

        /// <summary>
        /// Declared virtual without override, so it hides Control.Refresh. A call through this type
        /// reaches the ActiveX object, while a call through a Control reference still runs the
        /// Windows Forms repaint.
        /// </summary>
        public virtual void Refresh()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("Refresh", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Refresh();
        }

        /// Displays the application user interface.
        public virtual bool ShowInterface(bool modal)
        {
            // Same attach guard as the direct overload below.
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ShowInterface", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Builds the two-element argument list the interface method takes, with Type.Missing
            // in the displayTopMost slot so the COM call sees that argument as omitted.
            object[] paramsArray = new object[2];
            paramsArray[0] = modal;
            paramsArray[1] = System.Type.Missing;
            object[] varParams = ((object[])(paramsArray));
            // Looks the method up on the interface type by name and invokes it through reflection.
            // Any exception from the ActiveX call therefore arrives wrapped in
            // TargetInvocationException, unlike the direct call in the other overload.
            System.Type targetType = typeof(HSAPPLICATIONLib._DHSApplication);
            System.Reflection.MethodInfo InvokeMember = targetType.GetMethod("ShowInterface");
            // Invoke returns the result boxed, and the cast unboxes it; this fails if anything
            // other than a boxed bool comes back.
            bool result = ((bool)(InvokeMember.Invoke(this.ocx, varParams)));
            return result;
        }

        /// Displays the application user interface.
        public virtual bool ShowInterface(bool modal, object displayTopMost)
        {
            // Direct call on the interface. displayTopMost is typed object, so callers may pass
            // any value, including Type.Missing.
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ShowInterface", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.ShowInterface(modal, displayTopMost);
            return result;
        }

        /// Hides the application user interface.
        public virtual bool HideInterface()
        {
            // Forwards with no arguments and returns the ActiveX object's bool result.
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("HideInterface", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool result = this.ocx.HideInterface();
            return result;
        }

        /// <summary>
        /// index and value go straight through; this wrapper places no range on index and no type
        /// on value.
        /// </summary>
        public virtual void SetDebugParameter(short index, object value)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetDebugParameter", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetDebugParameter(index, value);
        }

        /// <summary>
        /// Returns the ActiveX object's value for index as object; callers must cast it themselves.
        /// </summary>
        public virtual object GetDebugParameter(short index)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetDebugParameter", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object result = this.ocx.GetDebugParameter(index);
            return result;
        }

        /// <summary>
        /// Also the target of the delegate registered in the constructor, so the host's About
        /// command throws the same InvalidActiveXStateException when no object is attached.
        /// </summary>
        public virtual void AboutBox()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("AboutBox", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AboutBox();
        }

        /// <summary>
        /// AxHost calls this so the events declared above can receive calls. Any failure is caught
        /// and dropped, which leaves cookie null and the events unfired while properties and
        /// methods keep working.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                this.eventMulticaster = new AxHSApplicationEventMulticaster(this);
                // Advises the sink on the connection point for the given event interface. This
                // needs this.ocx to be set already; if AttachInterfaces left it null, the failure
                // lands in the empty catch.
                this.cookie = new AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(HSAPPLICATIONLib._DHSApplicationEvents));
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// AxHost calls this when it releases the event connection. If CreateSink never produced a
        /// cookie, the null dereference is caught and ignored, so teardown continues.
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                this.cookie.Disconnect();
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// AxHost calls this after creating the ActiveX object; GetOcx returns that object, and the
        /// cast gives the typed interface used by every wrapper.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                // If the cast fails, the exception is discarded and ocx stays null, so each later
                // property or method call throws InvalidActiveXStateException.
                this.ocx = ((HSAPPLICATIONLib._DHSApplication)(this.GetOcx()));
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Internal entry point that fires Error. Handlers run synchronously in subscription order
        /// and share one argument object, so a change one handler makes is seen by the next; if a
        /// handler throws, the remaining ones do not run.
        /// </summary>
        internal void RaiseOnError(object sender, _DHSApplicationEvents_ErrorEvent e)
        {
            if ((this._DHSApplicationEvents_ErrorEventHandler != null))
            {
                this._DHSApplicationEvents_ErrorEventHandler(sender, e);
            }
        }

        /// <summary>
        /// Fires AskDatabase to each subscriber in order; with no subscribers the call does
        /// nothing.
        /// </summary>
        internal void RaiseOnAskDatabase(object sender, System.EventArgs e)
        {
            if ((this._DHSApplicationEvents_AskDatabaseEventHandler != null))
            {
                this._DHSApplicationEvents_AskDatabaseEventHandler(sender, e);
            }
        }

        /// <summary>
        /// Fires Done with the given argument object; does nothing when the field is null.
        /// </summary>
        internal void RaiseOnDone(object sender, _DHSApplicationEvents_DoneEvent e)
        {
            if ((this._DHSApplicationEvents_DoneEventHandler != null))
            {
                this._DHSApplicationEvents_DoneEventHandler(sender, e);
            }
        }

        /// <summary>
        /// Fires DatabaseChange; each handler gets the same sender and argument instance.
        /// </summary>
        internal void RaiseOnDatabaseChange(object sender, _DHSApplicationEvents_DatabaseChangeEvent e)
        {
            if ((this._DHSApplicationEvents_DatabaseChangeEventHandler != null))
            {
                this._DHSApplicationEvents_DatabaseChangeEventHandler(sender, e);
            }
        }

        /// <summary>
        /// Fires PropertiesChange; does nothing when no handler is subscribed.
        /// </summary>
        internal void RaiseOnPropertiesChange(object sender, _DHSApplicationEvents_PropertiesChangeEvent e)
        {
            if ((this._DHSApplicationEvents_PropertiesChangeEventHandler != null))
            {
                this._DHSApplicationEvents_PropertiesChangeEventHandler(sender, e);
            }
        }

        /// <summary>
        /// Fires ExplorerSelectionChange with whatever EventArgs instance the caller supplies.
        /// </summary>
        internal void RaiseOnExplorerSelectionChange(object sender, System.EventArgs e)
        {
            if ((this._DHSApplicationEvents_ExplorerSelectionChangeEventHandler != null))
            {
                this._DHSApplicationEvents_ExplorerSelectionChangeEventHandler(sender, e);
            }
        }

        /// <summary>
        /// Fires ProcessManagerModeChange; handlers read the mode from the argument's public field.
        /// </summary>
        internal void RaiseOnProcessManagerModeChange(object sender, _DHSApplicationEvents_ProcessManagerModeChangeEvent e)
        {
            if ((this._DHSApplicationEvents_ProcessManagerModeChangeEventHandler != null))
            {
                this._DHSApplicationEvents_ProcessManagerModeChangeEventHandler(sender, e);
            }
        }

        /// <summary>
        /// Fires ItiInportInterrupt; handlers read the name, index and count fields from the
        /// argument.
        /// </summary>
        internal void RaiseOnItiInportInterrupt(object sender, _DHSApplicationEvents_ItiInportInterruptEvent e)
        {
            if ((this._DHSApplicationEvents_ItiInportInterruptEventHandler != null))
            {
                this._DHSApplicationEvents_ItiInportInterruptEventHandler(sender, e);
            }
        }
    }
    
    /// Input event argument class for the Error event.
    public class _DHSApplicationEvents_ErrorEvent
    {
        /// <summary>
        /// Public fields rather than properties, so handlers read and write them directly.
        /// </summary>
        public short number;

        public string description;

        public int scode;

        public string source;

        public string helpFile;

        public int helpContext;

        /// <summary>
        /// Writable like the other fields: a handler can set it on the shared argument object, and
        /// whoever raised the event with that instance can read it afterwards.
        /// </summary>
        public bool cancelDisplay;

        /// <summary>
        /// Copies each argument into the matching field without checking anything, so null strings
        /// stay null.
        /// </summary>
        public _DHSApplicationEvents_ErrorEvent(short number, string description, int scode, string source, string helpFile, int helpContext, bool cancelDisplay)
        {
            this.number = number;
            this.description = description;
            this.scode = scode;
            this.source = source;
            this.helpFile = helpFile;
            this.helpContext = helpContext;
            this.cancelDisplay = cancelDisplay;
        }
    }
    
    /// Input event argument class for the Done event.
    public class _DHSApplicationEvents_DoneEvent
    {
        /// <summary>
        /// Name string supplied by whoever raises Done; stored as given.
        /// </summary>
        public string processName;

        /// <summary>
        /// Stores processName without validation; null is kept as null.
        /// </summary>
        public _DHSApplicationEvents_DoneEvent(string processName)
        {
            this.processName = processName;
        }
    }
    
    /// Input event argument class for the DatabaseChange event.
    public class _DHSApplicationEvents_DatabaseChangeEvent
    {
        /// <summary>
        /// Name string supplied with DatabaseChange; stored as given.
        /// </summary>
        public string processName;

        /// <summary>
        /// Stores processName without validation.
        /// </summary>
        public _DHSApplicationEvents_DatabaseChangeEvent(string processName)
        {
            this.processName = processName;
        }
    }
    
    /// Input event argument class for the PropertiesChange event.
    public class _DHSApplicationEvents_PropertiesChangeEvent
    {
        /// <summary>
        /// Name string supplied with PropertiesChange; stored as given.
        /// </summary>
        public string processName;

        /// <summary>
        /// Stores processName without validation.
        /// </summary>
        public _DHSApplicationEvents_PropertiesChangeEvent(string processName)
        {
            this.processName = processName;
        }
    }
    
    /// Input event argument class for the ProcessManagerModeChange event.
    public class _DHSApplicationEvents_ProcessManagerModeChangeEvent
    {
        /// <summary>
        /// The enum value passed to the constructor; no range check is made, so any underlying
        /// integer value is accepted.
        /// </summary>
        public HSAPPLICATIONLib.hsProcessManagerMode mode;

        /// <summary>
        /// Stores the mode as given.
        /// </summary>
        public _DHSApplicationEvents_ProcessManagerModeChangeEvent(HSAPPLICATIONLib.hsProcessManagerMode mode)
        {
            this.mode = mode;
        }
    }
    
    /// Input event argument class for the ItiInportInterrupt event.
    public class _DHSApplicationEvents_ItiInportInterruptEvent
    {
        /// <summary>
        /// Name string supplied with ItiInportInterrupt.
        /// </summary>
        public string processName;

        /// <summary>
        /// A 16-bit value stored as given; no bounds are enforced here.
        /// </summary>
        public short deviceIndex;

        /// <summary>
        /// A 32-bit count stored as given; negative values are not rejected.
        /// </summary>
        public int irqCount;

        /// <summary>
        /// Copies the three arguments into their fields unchanged.
        /// </summary>
        public _DHSApplicationEvents_ItiInportInterruptEvent(string processName, short deviceIndex, int irqCount)
        {
            this.processName = processName;
            this.deviceIndex = deviceIndex;
            this.irqCount = irqCount;
        }
    }
}
