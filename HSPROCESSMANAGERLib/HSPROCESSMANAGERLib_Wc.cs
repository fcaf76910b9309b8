/*
 * Connects a COM component's connection-point events to .NET delegates, and declares the class
 * through which the runtime forwards calls to that component. The event provider wraps the
 * component's connection point container. Whenever it has no open connection, an add_* call first
 * looks up the one connection point for the event interface. Each add_* then creates a new sink
 * helper, registers it with Advise, and keeps the sink with its cookie in a list shared by all
 * seven events. The component calls methods on every advised sink, and each sink passes a call on
 * only to the single delegate it holds. Each remove_* drops the first matching sink and unadvises
 * it, and it closes the connection once no sinks remain; all of this runs under one lock on the
 * provider.
 */
namespace HSPROCESSMANAGERLib
{
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    
    
    /// <summary>
    /// Receives the component's event calls through the _DHSProcessManagerEvents interface, and
    /// ClassInterfaceType.None means COM sees only that interface. In the shown code, only the
    /// provider's add_* methods create sinks, and each sets exactly one of the seven delegate
    /// fields. So every method below either calls that one handler or, on a sink made for another
    /// event, does nothing.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _DHSProcessManagerEvents_SinkHelper : _DHSProcessManagerEvents
    {
        
        /// <summary>
        /// Public so the provider can assign it directly once Advise succeeds; it is non-null only
        /// on sinks made by add_Error.
        /// </summary>
        public _DHSProcessManagerEvents_ErrorEventHandler m_ErrorDelegate;
        
        /// <summary>
        /// Set by add_AskDatabase. It stays null on every sink made for another event, and such
        /// sinks ignore AskDatabase calls.
        /// </summary>
        public _DHSProcessManagerEvents_AskDatabaseEventHandler m_AskDatabaseDelegate;
        
        /// <summary>
        /// Set by add_Done, and found again by remove_Done through delegate equality, so the stored
        /// value must remain the handler that was passed in.
        /// </summary>
        public _DHSProcessManagerEvents_DoneEventHandler m_DoneDelegate;
        
        /// <summary>
        /// Set by add_DatabaseChange. Its value is also the key that remove_DatabaseChange searches
        /// for.
        /// </summary>
        public _DHSProcessManagerEvents_DatabaseChangeEventHandler m_DatabaseChangeDelegate;
        
        /// <summary>
        /// Set by add_ModeChange. Adding two mode handlers gives two sinks, each with one handler
        /// here.
        /// </summary>
        public _DHSProcessManagerEvents_ModeChangeEventHandler m_ModeChangeDelegate;
        
        /// <summary>
        /// Set by add_PropertiesChange and null on all other sinks.
        /// </summary>
        public _DHSProcessManagerEvents_PropertiesChangeEventHandler m_PropertiesChangeDelegate;
        
        /// <summary>
        /// Set by add_ItiInportInterrupt, so interrupt notifications reach only the sinks
        /// registered for them.
        /// </summary>
        public _DHSProcessManagerEvents_ItiInportInterruptEventHandler m_ItiInportInterruptDelegate;
        
        /// <summary>
        /// Cookie returned by IConnectionPoint.Advise when this sink was registered. remove_*
        /// passes it back to Unadvise, so it must stay exactly as Advise set it, or the wrong
        /// registration or none would be undone.
        /// </summary>
        public int m_dwCookie;
        
        ///<remarks>
        ///  Generated from:
        ///    _DHSProcessManagerEvents.Error(Short Number, String&amp; Description, Long Scode, String Source, String HelpFile, Long HelpContext, Boolean&amp; CancelDisplay)
        ///</remarks>
        public void Error(short number, ref string description, int scode, string source, string helpFile, int helpContext, ref bool cancelDisplay)
        {
            // The component delivers every Error call to every advised sink, not only to those
            // made by add_Error. A sink created for another event finds this field null and lets
            // the call pass.
            if ((m_ErrorDelegate != null))
            {
                // description and cancelDisplay are passed by reference, so whatever the handler assigns
                // to them goes back to the component when this call returns. With no handler
                // attached, both go back exactly as received.
                m_ErrorDelegate(number, ref description, scode, source, helpFile, helpContext, ref cancelDisplay);
                return;
            }
        }
        
        ///<remarks>
        ///  Generated from:
        ///    _DHSProcessManagerEvents.AskDatabase()
        ///</remarks>
        public void AskDatabase()
        {
            // AskDatabase carries no arguments. With two handlers added through add_AskDatabase
            // there are two sinks, and each calls its own delegate once per event.
            if ((m_AskDatabaseDelegate != null))
            {
                m_AskDatabaseDelegate();
                return;
            }
        }
        
        ///<remarks>
        ///  Generated from:
        ///    _DHSProcessManagerEvents.Done(String ProcessName)
        ///</remarks>
        public void Done(string processName)
        {
            // processName is passed on as received. A sink made for a different event does not
            // answer Done.
            if ((m_DoneDelegate != null))
            {
                m_DoneDelegate(processName);
                return;
            }
        }
        
        ///<remarks>
        ///  Generated from:
        ///    _DHSProcessManagerEvents.DatabaseChange(String ProcessName)
        ///</remarks>
        public void DatabaseChange(string processName)
        {
            // Runs once per advised sink for each event. For example, with three sinks advised and
            // only one holding this delegate, the handler runs once and the other two sinks return
            // at once.
            if ((m_DatabaseChangeDelegate != null))
            {
                m_DatabaseChangeDelegate(processName);
                return;
            }
        }
        
        ///<remarks>
        ///  Generated from:
        ///    _DHSProcessManagerEvents.ModeChange(hsProcessManagerMode Mode)
        ///</remarks>
        public void ModeChange(hsProcessManagerMode mode)
        {
            // mode arrives already typed as hsProcessManagerMode, so the handler receives whatever
            // integer the component sent, even one that matches no named member.
            if ((m_ModeChangeDelegate != null))
            {
                m_ModeChangeDelegate(mode);
                return;
            }
        }
        
        ///<remarks>
        ///  Generated from:
        ///    _DHSProcessManagerEvents.PropertiesChange(String ProcessName)
        ///</remarks>
        public void PropertiesChange(string processName)
        {
            // The name is handed on unchanged, including a null string, and nothing here checks
            // it.
            if ((m_PropertiesChangeDelegate != null))
            {
                m_PropertiesChangeDelegate(processName);
                return;
            }
        }
        
        ///<remarks>
        ///  Generated from:
        ///    _DHSProcessManagerEvents.ItiInportInterrupt(String ProcessName, Short DeviceIndex, Long IrqCount)
        ///</remarks>
        public void ItiInportInterrupt(string processName, short deviceIndex, int irqCount)
        {
            if ((m_ItiInportInterruptDelegate != null))
            {
                // The process name, device index and IRQ count reach the handler exactly as the component sent them.
                // Without a handler the interrupt is dropped on this sink.
                m_ItiInportInterruptDelegate(processName, deviceIndex, irqCount);
                return;
            }
        }
        
        /// <summary>
        /// Internal, so in the shown code sinks come only from the provider's add_* methods, which
        /// then fill in the cookie and one delegate.
        /// </summary>
        internal _DHSProcessManagerEvents_SinkHelper()
        {
            // These assignments repeat the zero and null defaults that the runtime already gives
            // fields, so a new sink answers no event until the provider stores a handler.
            m_dwCookie = 0;
            m_ErrorDelegate = null;
            m_AskDatabaseDelegate = null;
            m_DoneDelegate = null;
            m_DatabaseChangeDelegate = null;
            m_ModeChangeDelegate = null;
            m_PropertiesChangeDelegate = null;
            m_ItiInportInterruptDelegate = null;
        }
    }
    
    internal sealed partial class _DHSProcessManagerEvents_EventProvider : _DHSProcessManagerEvents_Event, IDisposable
    {
        
        /// <summary>
        /// Set once by the constructor from the wrapped component and kept for the provider's
        /// lifetime. Init can then look the connection point up again after each full teardown.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Holds one entry per successful add_* call, in the order added, across all seven events.
        /// It is null before the first add and again after the last sink is removed; remove_*
        /// checks for null, and add_* relies on Init to recreate it.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Null until Init runs, and null again after the last removal releases it. add_* treats
        /// null as the signal to call Init.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Looks up the connection point for the event interface named by the GUID below, then
        /// starts an empty sink list. Its only callers are add_* methods holding the lock, so the
        /// lookup never interleaves with another registration or removal.
        /// </summary>
        private void Init()
        {
            IConnectionPoint tempConnectionPoint = default(IConnectionPoint);
            // Kept in a local because FindConnectionPoint takes the interface id by reference.
            System.Guid tempRef_riid = new System.Guid(new byte[] {
                        130,
                        39,
                        76,
                        196,
                        170,
                        150,
                        210,
                        17,
                        160,
                        228,
                        0,
                        16,
                        90,
                        28,
                        240,
                        239});
            // If the container has no such connection point, the call throws before either field
            // is assigned. m_ConnectionPoint stays null, the calling add_* fails with its lock
            // released, and the next add_* tries Init again.
            m_ConnectionPointContainer.FindConnectionPoint(ref tempRef_riid, out tempConnectionPoint);
            m_ConnectionPoint = tempConnectionPoint;
            // A fresh list each time Init runs. The previous list was only dropped after its last
            // sink was removed, so no registration is lost here.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        ///<remarks>
        ///  Generated from:
        ///    _DHSProcessManagerEvents.Error(Short Number, String&amp; Description, Long Scode, String Source, String HelpFile, Long HelpContext, Boolean&amp; CancelDisplay)
        ///</remarks>
        public void add_Error(_DHSProcessManagerEvents_ErrorEventHandler handler)
        {
            // Registers handler as its own Advise on the component's event connection point, and
            // opens the connection first if none is open.
            _DHSProcessManagerEvents_SinkHelper eventSink;
            int cookie;
            bool lockTaken = false;
            try
            {
                // Locks on the provider itself. lockTaken tells the finally block whether Exit is
                // owed, so a failure while entering never leads to Exit on a lock that was not
                // held.
                System.Threading.Monitor.Enter(this, ref lockTaken);
                // Opens the connection for the very first handler, and again after an earlier
                // removal closed it.
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                // Each handler gets its own sink and its own Advise. Adding the same delegate
                // twice therefore yields two sinks, two cookies and two calls per event.
                eventSink = new _DHSProcessManagerEvents_SinkHelper();
                cookie = 0;
                // If Advise throws, the sink is never stored, nothing needs undoing, and the
                // finally still releases the lock.
                m_ConnectionPoint.Advise(eventSink, out cookie);
                eventSink.m_dwCookie = cookie;
                // Stored so remove_Error can find this sink by delegate equality and recover its
                // cookie.
                eventSink.m_ErrorDelegate = handler;
                m_aEventSinkHelpers.Add(eventSink);
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// Undoes one add_Error. Only the first sink whose Error delegate equals handler is
        /// dropped, so a handler added twice must be removed twice. Delegate equality compares
        /// target and method, so a separate delegate instance for the same method still matches.
        /// </summary>
        public void remove_Error(_DHSProcessManagerEvents_ErrorEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                // Null before any add and after the last sink was removed; in that case there is
                // nothing to unregister and the call does nothing.
                if ((m_aEventSinkHelpers != null))
                {
                    int count;
                    int i;
                    _DHSProcessManagerEvents_SinkHelper eventSink;
                    // count is read before any removal. The loop exits right after RemoveAt, so
                    // the shrinking list is never indexed past its end.
                    count = m_aEventSinkHelpers.Count;
                    for (i = 0; (i < count); i = (i + 1))
                    {
                        eventSink = ((_DHSProcessManagerEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        // Sinks made for other events have a null Error field and are skipped.
                        if (((eventSink.m_ErrorDelegate != null) 
                                    && eventSink.m_ErrorDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // Uses the cookie saved by add_Error, after which the component stops
                            // calling this sink.
                            m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);
                            // count is the size before RemoveAt, so count > 1 means other sinks
                            // remain and the connection stays open. With 3 sinks, count is 3, two
                            // remain, and the loop breaks. With 1 sink, count is 1 and the
                            // connection is torn down below.
                            if ((count > 1))
                            {
                                break;
                            }
                            // With no sinks left, the connection point's runtime wrapper is
                            // released and both fields are nulled. The next add_* of any event
                            // then runs Init again.
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        ///<remarks>
        ///  Generated from:
        ///    _DHSProcessManagerEvents.AskDatabase()
        ///</remarks>
        public void add_AskDatabase(_DHSProcessManagerEvents_AskDatabaseEventHandler handler)
        {
            // Same steps as add_Error, except that the new sink stores the handler in its
            // AskDatabase field. The component sends every event to this sink, but only
            // AskDatabase calls reach the handler.
            _DHSProcessManagerEvents_SinkHelper eventSink;
            int cookie;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                // Init runs here when this is the first handler of any kind, because the
                // connection point and the sink list are shared by all seven events.
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                eventSink = new _DHSProcessManagerEvents_SinkHelper();
                cookie = 0;
                m_ConnectionPoint.Advise(eventSink, out cookie);
                eventSink.m_dwCookie = cookie;
                eventSink.m_AskDatabaseDelegate = handler;
                m_aEventSinkHelpers.Add(eventSink);
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// Matches only sinks whose AskDatabase field equals handler. A delegate registered through
        /// a different add_* method is never removed here, even if it is the same instance.
        /// </summary>
        public void remove_AskDatabase(_DHSProcessManagerEvents_AskDatabaseEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((m_aEventSinkHelpers != null))
                {
                    int count;
                    int i;
                    _DHSProcessManagerEvents_SinkHelper eventSink;
                    count = m_aEventSinkHelpers.Count;
                    for (i = 0; (i < count); i = (i + 1))
                    {
                        eventSink = ((_DHSProcessManagerEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((eventSink.m_AskDatabaseDelegate != null) 
                                    && eventSink.m_AskDatabaseDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);
                            // Teardown depends on the total sink count across all events. Removing
                            // the last AskDatabase handler leaves the connection open while, for
                            // example, a Done handler is still registered.
                            if ((count > 1))
                            {
                                break;
                            }
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        ///<remarks>
        ///  Generated from:
        ///    _DHSProcessManagerEvents.Done(String ProcessName)
        ///</remarks>
        public void add_Done(_DHSProcessManagerEvents_DoneEventHandler handler)
        {
            // Uses the same lock on the provider as every other add_* and remove_*, so a Done
            // registration cannot overlap with another event's removal and its possible teardown.
            _DHSProcessManagerEvents_SinkHelper eventSink;
            int cookie;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                eventSink = new _DHSProcessManagerEvents_SinkHelper();
                cookie = 0;
                m_ConnectionPoint.Advise(eventSink, out cookie);
                eventSink.m_dwCookie = cookie;
                // The handler is attached only after Advise has produced a cookie, and the sink
                // joins the list only after that. The list therefore holds only sinks that are
                // advised and have a handler.
                eventSink.m_DoneDelegate = handler;
                m_aEventSinkHelpers.Add(eventSink);
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// Walks the sinks in the order they were added and stops at the first equal Done delegate.
        /// For example, with [Done A, Error B, Done A], remove_Done(A) removes index 0 and
        /// unadvises its cookie. That leaves [Error B, Done A], and the connection stays open
        /// because count was 3.
        /// </summary>
        public void remove_Done(_DHSProcessManagerEvents_DoneEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((m_aEventSinkHelpers != null))
                {
                    int count;
                    int i;
                    _DHSProcessManagerEvents_SinkHelper eventSink;
                    count = m_aEventSinkHelpers.Count;
                    for (i = 0; (i < count); i = (i + 1))
                    {
                        eventSink = ((_DHSProcessManagerEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((eventSink.m_DoneDelegate != null) 
                                    && eventSink.m_DoneDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);
                            if ((count > 1))
                            {
                                break;
                            }
                            // Reached only when the removed sink was the sole entry, so nulling
                            // the list here never discards another registration.
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        ///<remarks>
        ///  Generated from:
        ///    _DHSProcessManagerEvents.DatabaseChange(String ProcessName)
        ///</remarks>
        public void add_DatabaseChange(_DHSProcessManagerEvents_DatabaseChangeEventHandler handler)
        {
            // Each registration costs one Advise call to the component and one list entry,
            // whichever event it is for.
            _DHSProcessManagerEvents_SinkHelper eventSink;
            int cookie;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                eventSink = new _DHSProcessManagerEvents_SinkHelper();
                cookie = 0;
                // Passes the sink itself as the event receiver. The component keeps calling it
                // until Unadvise is called with the cookie stored on the next line.
                m_ConnectionPoint.Advise(eventSink, out cookie);
                eventSink.m_dwCookie = cookie;
                eventSink.m_DatabaseChangeDelegate = handler;
                m_aEventSinkHelpers.Add(eventSink);
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// A handler that was never added, or was already removed, leaves the loop without a match.
        /// Nothing changes and no exception is raised.
        /// </summary>
        public void remove_DatabaseChange(_DHSProcessManagerEvents_DatabaseChangeEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((m_aEventSinkHelpers != null))
                {
                    int count;
                    int i;
                    _DHSProcessManagerEvents_SinkHelper eventSink;
                    count = m_aEventSinkHelpers.Count;
                    for (i = 0; (i < count); i = (i + 1))
                    {
                        eventSink = ((_DHSProcessManagerEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((eventSink.m_DatabaseChangeDelegate != null) 
                                    && eventSink.m_DatabaseChangeDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // Runs after RemoveAt, and the cookie is still readable because
                            // eventSink holds the removed sink.
                            m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);
                            if ((count > 1))
                            {
                                break;
                            }
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        ///<remarks>
        ///  Generated from:
        ///    _DHSProcessManagerEvents.ModeChange(hsProcessManagerMode Mode)
        ///</remarks>
        public void add_ModeChange(_DHSProcessManagerEvents_ModeChangeEventHandler handler)
        {
            // Registers a mode handler. As with the other events, the first registration of any
            // kind opens the shared connection.
            _DHSProcessManagerEvents_SinkHelper eventSink;
            int cookie;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                eventSink = new _DHSProcessManagerEvents_SinkHelper();
                cookie = 0;
                m_ConnectionPoint.Advise(eventSink, out cookie);
                eventSink.m_dwCookie = cookie;
                // Only this field is set, so the sink's other six methods do nothing when the
                // component calls them.
                eventSink.m_ModeChangeDelegate = handler;
                m_aEventSinkHelpers.Add(eventSink);
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// Removes one mode handler. When it was the only sink of any kind left, the connection
        /// point is released as well.
        /// </summary>
        public void remove_ModeChange(_DHSProcessManagerEvents_ModeChangeEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((m_aEventSinkHelpers != null))
                {
                    int count;
                    int i;
                    _DHSProcessManagerEvents_SinkHelper eventSink;
                    count = m_aEventSinkHelpers.Count;
                    for (i = 0; (i < count); i = (i + 1))
                    {
                        eventSink = ((_DHSProcessManagerEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((eventSink.m_ModeChangeDelegate != null) 
                                    && eventSink.m_ModeChangeDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);
                            // If other sinks remain, only this cookie is unadvised and the
                            // connection point stays in use by them.
                            if ((count > 1))
                            {
                                break;
                            }
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        ///<remarks>
        ///  Generated from:
        ///    _DHSProcessManagerEvents.PropertiesChange(String ProcessName)
        ///</remarks>
        public void add_PropertiesChange(_DHSProcessManagerEvents_PropertiesChangeEventHandler handler)
        {
            // Registers a properties-change handler with its own sink and cookie, even if the same
            // delegate is already registered.
            _DHSProcessManagerEvents_SinkHelper eventSink;
            int cookie;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                eventSink = new _DHSProcessManagerEvents_SinkHelper();
                cookie = 0;
                m_ConnectionPoint.Advise(eventSink, out cookie);
                eventSink.m_dwCookie = cookie;
                // remove_PropertiesChange later compares against this exact field, so the handler
                // must not be replaced on the sink.
                eventSink.m_PropertiesChangeDelegate = handler;
                m_aEventSinkHelpers.Add(eventSink);
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// Removes the earliest-added sink whose PropertiesChange delegate equals handler and
        /// leaves any later duplicates registered.
        /// </summary>
        public void remove_PropertiesChange(_DHSProcessManagerEvents_PropertiesChangeEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((m_aEventSinkHelpers != null))
                {
                    int count;
                    int i;
                    _DHSProcessManagerEvents_SinkHelper eventSink;
                    count = m_aEventSinkHelpers.Count;
                    for (i = 0; (i < count); i = (i + 1))
                    {
                        eventSink = ((_DHSProcessManagerEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((eventSink.m_PropertiesChangeDelegate != null) 
                                    && eventSink.m_PropertiesChangeDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);
                            if ((count > 1))
                            {
                                break;
                            }
                            // After this release, m_ConnectionPoint is null, and add_* uses that
                            // state to open a fresh connection.
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        ///<remarks>
        ///  Generated from:
        ///    _DHSProcessManagerEvents.ItiInportInterrupt(String ProcessName, Short DeviceIndex, Long IrqCount)
        ///</remarks>
        public void add_ItiInportInterrupt(_DHSProcessManagerEvents_ItiInportInterruptEventHandler handler)
        {
            // Registers an interrupt handler. The lock is held through Advise, so the call to the
            // component happens while other registrations wait.
            _DHSProcessManagerEvents_SinkHelper eventSink;
            int cookie;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                eventSink = new _DHSProcessManagerEvents_SinkHelper();
                cookie = 0;
                m_ConnectionPoint.Advise(eventSink, out cookie);
                eventSink.m_dwCookie = cookie;
                // From here on, each ItiInportInterrupt call the component makes on this sink
                // reaches the handler with its three arguments.
                eventSink.m_ItiInportInterruptDelegate = handler;
                m_aEventSinkHelpers.Add(eventSink);
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// Removes one interrupt handler. Calling it before any add_* finds a null list and returns
        /// without effect.
        /// </summary>
        public void remove_ItiInportInterrupt(_DHSProcessManagerEvents_ItiInportInterruptEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((m_aEventSinkHelpers != null))
                {
                    int count;
                    int i;
                    _DHSProcessManagerEvents_SinkHelper eventSink;
                    count = m_aEventSinkHelpers.Count;
                    for (i = 0; (i < count); i = (i + 1))
                    {
                        eventSink = ((_DHSProcessManagerEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((eventSink.m_ItiInportInterruptDelegate != null) 
                                    && eventSink.m_ItiInportInterruptDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);
                            if ((count > 1))
                            {
                                break;
                            }
                            // Runs only when count was 1, so the list is already empty when it is
                            // set to null.
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// The cast happens at once, so an object that does not implement IConnectionPointContainer
        /// throws InvalidCastException here and not on the first add_*. No connection point is
        /// looked up yet; that waits for the first add_*.
        /// </summary>
        public _DHSProcessManagerEvents_EventProvider(object container)
        {
            m_ConnectionPointContainer = ((IConnectionPointContainer)(container));
        }
        
        /// <summary>
        /// Disposing does not unadvise any sink or release the connection point. Handlers stay
        /// connected until they are removed through the matching remove_* calls.
        /// </summary>
        public void Dispose()
        {
            // The class declares no finalizer, so there is no cleanup to run here (C# does not
            // allow calling Finalize directly); only the finalization is suppressed.
            GC.SuppressFinalize(this);
        }
    }
    
    /// <summary>
    /// COM class for the component. ComImport together with extern InternalCall members means no
    /// method here has a managed body; the runtime forwards each call to the COM object, using the
    /// listed DispId where it dispatches. Object parameters marked Struct cross as VARIANTs,
    /// strings as BSTRs, and IDispatch returns arrive as plain objects. Optional object parameters
    /// may be omitted by C# callers of this COM type, which then pass Type.Missing.
    /// ComSourceInterfaces names the event interface whose methods the sink helper above
    /// implements.
    /// </summary>
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("C44C2783-96AA-11D2-A0E4-00105A1CF0EF")]
    [TypeLibType(((short)(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FLicensed)))]
    [ComSourceInterfaces(typeof(_DHSProcessManagerEvents))]
    public class HSProcessManagerClass : _DHSProcessManager, HSProcessManager, _DHSProcessManagerEvents_Event
    {
        
        ///<remarks>
        ///  Generated from:
        ///    _DHSProcessManager.ShowProperties(Boolean Modal)
        ///</remarks>
        [MethodImpl(((MethodImplOptions)(((int)(MethodImplOptions.InternalCall) 
                            | (int)(MethodImplOptions.PreserveSig)))))]
        [DispId(16)]
        public virtual extern bool ShowProperties(bool Modal);
        
        ///<remarks>
        ///  Generated from:
        ///    _DHSProcessManager.LoadConfiguration(OLE_HANDLE FileHandle, [MarshalAs(UnmanagedType.BStr)] String FileName)
        ///</remarks>
        [MethodImpl(((MethodImplOptions)(((int)(MethodImplOptions.InternalCall) 
                            | (int)(MethodImplOptions.PreserveSig)))))]
        [DispId(17)]
        public virtual extern bool LoadConfiguration([ComAliasName("stdole.OLE_HANDLE")] int FileHandle, [MarshalAs(UnmanagedType.BStr)] string FileName);
        
        ///<remarks>
        ///  Generated from:
        ///    _DHSProcessManager.SaveConfiguration(OLE_HANDLE FileHandle, [MarshalAs(UnmanagedType.BStr)] String FileName)
        ///</remarks>
        [MethodImpl(((MethodImplOptions)(((int)(MethodImplOptions.InternalCall) 
                            | (int)(MethodImplOptions.PreserveSig)))))]
        [DispId(18)]
        public virtual extern bool SaveConfiguration([ComAliasName("stdole.OLE_HANDLE")] int FileHandle, [MarshalAs(UnmanagedType.BStr)] string FileName);
        
        ///<remarks>
        ///  Generated from:
        ///    _DHSProcessManager.HideProperties()
        ///</remarks>
        [MethodImpl(((MethodImplOptions)(((int)(MethodImplOptions.InternalCall) 
                            | (int)(MethodImplOptions.PreserveSig)))))]
        [DispId(19)]
        public virtual extern bool HideProperties();
        
        ///<remarks>
        ///  Generated from:
        ///    _DHSProcessManager.RemoveProcess([MarshalAs(UnmanagedType.Struct)] Object Process)
        ///</remarks>
        [MethodImpl(((MethodImplOptions)(((int)(MethodImplOptions.InternalCall) 
                            | (int)(MethodImplOptions.PreserveSig)))))]
        [DispId(20)]
        public virtual extern bool RemoveProcess([MarshalAs(UnmanagedType.Struct)] object Process);
        
        ///<remarks>
        ///  Generated from:
        ///    _DHSProcessManager.Reset()
        ///</remarks>
        [MethodImpl(((MethodImplOptions)(((int)(MethodImplOptions.InternalCall) 
                            | (int)(MethodImplOptions.PreserveSig)))))]
        [DispId(21)]
        public virtual extern void Reset();
        
        ///<remarks>
        ///  Generated from:
        ///    _DHSProcessManager.MoveProcess([MarshalAs(UnmanagedType.Struct)] Object Process, Short NewIndex)
        ///</remarks>
        [MethodImpl(((MethodImplOptions)(((int)(MethodImplOptions.InternalCall) 
                            | (int)(MethodImplOptions.PreserveSig)))))]
        [DispId(22)]
        public virtual extern short MoveProcess([MarshalAs(UnmanagedType.Struct)] object Process, short NewIndex);
        
        ///<remarks>
        ///  Generated from:
        ///    _DHSProcessManager.AddProcess([MarshalAs(UnmanagedType.BStr)] String ProcessTypeName, [Optional] [MarshalAs(UnmanagedType.Struct)] Object ProcessName)
        ///</remarks>
        [MethodImpl(((MethodImplOptions)(((int)(MethodImplOptions.InternalCall) 
                            | (int)(MethodImplOptions.PreserveSig)))))]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(23)]
        public virtual extern object AddProcess([MarshalAs(UnmanagedType.BStr)] string ProcessTypeName, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object ProcessName);
        
        ///<remarks>
        ///  Generated from:
        ///    _DHSProcessManager.ControlPropertyExchange(ULong PropertyExchange, [MarshalAs(UnmanagedType.BStr)] String PropertyPrefix)
        ///</remarks>
        [MethodImpl(((MethodImplOptions)(((int)(MethodImplOptions.InternalCall) 
                            | (int)(MethodImplOptions.PreserveSig)))))]
        [DispId(24)]
        public virtual extern void ControlPropertyExchange(ulong PropertyExchange, [MarshalAs(UnmanagedType.BStr)] string PropertyPrefix);
        
        ///<remarks>
        ///  Generated from:
        ///    _DHSProcessManager.GetDispatchPointer(Boolean AddReference)
        ///</remarks>
        [MethodImpl(((MethodImplOptions)(((int)(MethodImplOptions.InternalCall) 
                            | (int)(MethodImplOptions.PreserveSig)))))]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(25)]
        public virtual extern object GetDispatchPointer(bool AddReference);
        
        ///<remarks>
        ///  Generated from:
        ///    _DHSProcessManager.Execute([MarshalAs(UnmanagedType.Struct)] [Optional] Object From, [MarshalAs(UnmanagedType.Struct)] [Optional] Object To)
        ///</remarks>
        [MethodImpl(((MethodImplOptions)(((int)(MethodImplOptions.InternalCall) 
                            | (int)(MethodImplOptions.PreserveSig)))))]
        [DispId(26)]
        public virtual extern float Execute([In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object From, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object To);
        
        ///<remarks>
        ///  Generated from:
        ///    _DHSProcessManager.ShowInterface(Boolean Modal, [MarshalAs(UnmanagedType.Struct)] [Optional] Object DisplayTopMost)
        ///</remarks>
        [MethodImpl(((MethodImplOptions)(((int)(MethodImplOptions.InternalCall) 
                            | (int)(MethodImplOptions.PreserveSig)))))]
        [DispId(27)]
        public virtual extern bool ShowInterface(bool Modal, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object DisplayTopMost);
        
        ///<remarks>
        ///  Generated from:
        ///    _DHSProcessManager.HideInterface()
        ///</remarks>
        [MethodImpl(((MethodImplOptions)(((int)(MethodImplOptions.InternalCall) 
                            | (int)(MethodImplOptions.PreserveSig)))))]
        [DispId(28)]
        public virtual extern bool HideInterface();
        
        ///<remarks>
        ///  Generated from:
        ///    _DHSProcessManager.Refresh()
        ///</remarks>
        [MethodImpl(((MethodImplOptions)(((int)(MethodImplOptions.InternalCall) 
                            | (int)(MethodImplOptions.PreserveSig)))))]
        [DispId(-550)]
        public virtual extern void Refresh();
        
        ///<remarks>
        ///  Generated from:
        ///    _DHSProcessManager.ProcessTypeName([MarshalAs(UnmanagedType.Struct)] Object Process)
        ///</remarks>
        [MethodImpl(((MethodImplOptions)(((int)(MethodImplOptions.InternalCall) 
                            | (int)(MethodImplOptions.PreserveSig)))))]
        [SpecialName]
        [DispId(35)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ProcessTypeName([MarshalAs(UnmanagedType.Struct)] object Process);
        
        ///<remarks>
        ///  Generated from:
        ///    _DHSProcessManager.ProcessIndex([MarshalAs(UnmanagedType.BStr)] String ProcessName)
        ///</remarks>
        [MethodImpl(((MethodImplOptions)(((int)(MethodImplOptions.InternalCall) 
                            | (int)(MethodImplOptions.PreserveSig)))))]
        [SpecialName]
        [DispId(36)]
        public virtual extern short get_ProcessIndex([MarshalAs(UnmanagedType.BStr)] string ProcessName);
        
        ///<remarks>
        ///  Generated from:
        ///    _DHSProcessManager.DuplicateProcess([MarshalAs(UnmanagedType.Struct)] Object Process, [Optional] [MarshalAs(UnmanagedType.Struct)] Object ProcessName)
        ///</remarks>
        [MethodImpl(((MethodImplOptions)(((int)(MethodImplOptions.InternalCall) 
                            | (int)(MethodImplOptions.PreserveSig)))))]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(29)]
        public virtual extern object DuplicateProcess([MarshalAs(UnmanagedType.Struct)] object Process, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object ProcessName);
        
        ///<remarks>
        ///  Generated from:
        ///    _DHSProcessManager.ExportConfiguration([MarshalAs(UnmanagedType.Struct)] [Optional] Object FileName, [MarshalAs(UnmanagedType.Struct)] [Optional] Object Selection)
        ///</remarks>
        [MethodImpl(((MethodImplOptions)(((int)(MethodImplOptions.InternalCall) 
                            | (int)(MethodImplOptions.PreserveSig)))))]
        [DispId(30)]
        public virtual extern bool ExportConfiguration([In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object FileName, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object Selection);
        
        ///<remarks>
        ///  Generated from:
        ///    _DHSProcessManager.ImportConfiguration(Boolean DestroyCurrent, [MarshalAs(UnmanagedType.Struct)] [Optional] Object FileName, [MarshalAs(UnmanagedType.Struct)] [Optional] Object Mode, [MarshalAs(UnmanagedType.Struct)] [Optional] Object Selection)
        ///</remarks>
        [MethodImpl(((MethodImplOptions)(((int)(MethodImplOptions.InternalCall) 
                            | (int)(MethodImplOptions.PreserveSig)))))]
        [DispId(31)]
        public virtual extern bool ImportConfiguration(bool DestroyCurrent, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object FileName, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object Mode, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object Selection);
        
        ///<remarks>
        ///  Generated from:
        ///    _DHSProcessManager.InquireConfiguration([MarshalAs(UnmanagedType.Struct)] [Optional] Object FileName)
        ///</remarks>
        [MethodImpl(((MethodImplOptions)(((int)(MethodImplOptions.InternalCall) 
                            | (int)(MethodImplOptions.PreserveSig)))))]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(32)]
        public virtual extern string InquireConfiguration([In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object FileName);
        
        ///<remarks>
        ///  Generated from:
        ///    _DHSProcessManager.GetDebugParameter(Short Index)
        ///</remarks>
        [MethodImpl(((MethodImplOptions)(((int)(MethodImplOptions.InternalCall) 
                            | (int)(MethodImplOptions.PreserveSig)))))]
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(33)]
        [TypeLibFunc(((short)(64)))]
        public virtual extern object GetDebugParameter(short Index);
        
        ///<remarks>
        ///  Generated from:
        ///    _DHSProcessManager.ProcessAvailable([MarshalAs(UnmanagedType.BStr)] String ProcessTypeName)
        ///</remarks>
        [MethodImpl(((MethodImplOptions)(((int)(MethodImplOptions.InternalCall) 
                            | (int)(MethodImplOptions.PreserveSig)))))]
        [SpecialName]
        [DispId(37)]
        public virtual extern bool get_ProcessAvailable([MarshalAs(UnmanagedType.BStr)] string ProcessTypeName);
        
        ///<remarks>
        ///  Generated from:
        ///    _DHSProcessManager.SetDebugParameter(Short Index, [MarshalAs(UnmanagedType.Struct)] Object Value)
        ///</remarks>
        [MethodImpl(((MethodImplOptions)(((int)(MethodImplOptions.InternalCall) 
                            | (int)(MethodImplOptions.PreserveSig)))))]
        [DispId(38)]
        [TypeLibFunc(((short)(64)))]
        public virtual extern void SetDebugParameter(short Index, [MarshalAs(UnmanagedType.Struct)] object Value);
        
        ///<remarks>
        ///  Generated from:
        ///    _DHSProcessManager.AboutBox()
        ///</remarks>
        [MethodImpl(((MethodImplOptions)(((int)(MethodImplOptions.InternalCall) 
                            | (int)(MethodImplOptions.PreserveSig)))))]
        [DispId(-552)]
        public virtual extern void AboutBox();
    }
}
