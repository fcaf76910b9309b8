/*
 * Bridges a COM object's outgoing locator events to .NET delegates through the connection-point
 * protocol. The constructor keeps the event source as an IConnectionPointContainer. The first add_
 * call runs Init, which looks up the connection point for one outgoing interface and creates the
 * shared list of sinks. Every add_ call creates a fresh _DHSLocatorEvents_SinkHelper, advises it
 * on that connection point, and records its cookie and the one delegate it forwards to. Each
 * remove_ call finds the first sink holding an equal delegate and unadvises it; once the list is
 * empty it releases the connection point, so the next add_ starts over with Init. All add_ and
 * remove_ methods lock on the instance, so they never interleave with each other.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Runtime.InteropServices.ComTypes;
using System.Security.Permissions;

namespace SolvaRix
{
    internal sealed partial class _DHSLocatorEvents_EventProvider : _DHSLocatorEvents_Event, IDisposable
    {
        /// <summary>
        /// Set once by the constructor and never cleared, so Init can query it again whenever the
        /// connection point has been released.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// Holds one sink per subscribed handler, shared by all six event kinds. It is null before
        /// the first add_ and again after the last sink is removed.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Null means the connection point has not been looked up yet or has already been released;
        /// the add_ methods test it to decide whether Init must run.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Called only from the add_ methods under the lock. Replacing the list drops no sinks,
        /// because Init runs only while m_ConnectionPoint is null, and the list is null or empty at
        /// all those times.
        /// </summary>
        private void Init()
        {
            IConnectionPoint iConnectionPoint = null;
            // These 16 bytes are the interface ID passed to FindConnectionPoint to choose the
            // outgoing interface; the Guid byte-array constructor requires exactly 16 bytes.
            Guid guid = new Guid(new byte[] {168, 236, 24, 61, 15, 175, 210, 17, 160, 245, 0, 16, 90, 28, 240, 239});
            // The ComTypes declaration returns void, so a failing HRESULT is thrown as an
            // exception here. Both fields then stay unchanged, and the next add_ retries Init.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref guid, out iConnectionPoint);
            this.m_ConnectionPoint = (IConnectionPoint)iConnectionPoint;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public void add_Error(_DHSLocatorEvents_ErrorEventHandler handler)
        {
            // Locking on the instance serializes subscription changes, because the list and the
            // connection point are shared by every add_ and remove_ method.
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    // Setup is lazy: nothing is connected until a handler is first added, or first
                    // added again after the last one was removed.
                    this.Init();
                }
                // Each handler gets its own sink and its own COM connection, so adding the same
                // delegate twice advises twice and needs two removals.
                _DHSLocatorEvents_SinkHelper _DHSLocatorEvents_SinkHelper = new _DHSLocatorEvents_SinkHelper();
                int pdwCookie = 0;
                // The delegate is assigned only after Advise returns, so an event fired in between
                // reaches a sink whose delegates are all null and is dropped by its null check. If
                // Advise throws, the sink is never listed, so no remove_ call can find it.
                this.m_ConnectionPoint.Advise(_DHSLocatorEvents_SinkHelper, out pdwCookie);
                // Unadvise needs this cookie later to disconnect exactly this sink.
                _DHSLocatorEvents_SinkHelper.m_dwCookie = pdwCookie;
                _DHSLocatorEvents_SinkHelper.m_ErrorDelegate = handler;
                this.m_aEventSinkHelpers.Add(_DHSLocatorEvents_SinkHelper);
            }
        }

        public void remove_Error(_DHSLocatorEvents_ErrorEventHandler handler)
        {
            lock (this)
            {
                // A null list means nothing is subscribed, so removing an unknown handler, or
                // removing before any add_, does nothing.
                if (this.m_aEventSinkHelpers != null)
                {
                    // count is read before RemoveAt, but the loop breaks right after removing, so
                    // the stale bound never indexes past the shortened list.
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DHSLocatorEvents_SinkHelper _DHSLocatorEvents_SinkHelper = (_DHSLocatorEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        // Delegate equality matches the same method on the same target, so a newly
                        // built delegate for the same method still removes the earlier
                        // subscription. Sinks for other event kinds have this field null and are
                        // skipped.
                        if (_DHSLocatorEvents_SinkHelper.m_ErrorDelegate != null && _DHSLocatorEvents_SinkHelper.m_ErrorDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(_DHSLocatorEvents_SinkHelper.m_dwCookie);
                            // count was read before the removal, so count <= 1 means the list is
                            // now empty. Example: with an Error sink and a Done sink listed,
                            // removing the Error handler sees count 2 and keeps the connection;
                            // removing the Done handler then sees count 1 and releases it.
                            if (count <= 1)
                            {
                                // Releasing the runtime wrapper and nulling both fields returns
                                // the provider to its state before Init, so the next add_ looks
                                // the connection point up again.
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            // Each call removes only the first matching sink.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same steps as add_Error but fills the AskDatabase slot of the new sink.
        /// </summary>
        public void add_AskDatabase(_DHSLocatorEvents_AskDatabaseEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DHSLocatorEvents_SinkHelper _DHSLocatorEvents_SinkHelper = new _DHSLocatorEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(_DHSLocatorEvents_SinkHelper, out pdwCookie);
                _DHSLocatorEvents_SinkHelper.m_dwCookie = pdwCookie;
                _DHSLocatorEvents_SinkHelper.m_AskDatabaseDelegate = handler;
                this.m_aEventSinkHelpers.Add(_DHSLocatorEvents_SinkHelper);
            }
        }

        /// <summary>
        /// Matches on the AskDatabase slot only; the release rule counts sinks of every kind.
        /// </summary>
        public void remove_AskDatabase(_DHSLocatorEvents_AskDatabaseEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DHSLocatorEvents_SinkHelper _DHSLocatorEvents_SinkHelper = (_DHSLocatorEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        if (_DHSLocatorEvents_SinkHelper.m_AskDatabaseDelegate != null && _DHSLocatorEvents_SinkHelper.m_AskDatabaseDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(_DHSLocatorEvents_SinkHelper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same steps as add_Error but fills the Done slot.
        /// </summary>
        public void add_Done(_DHSLocatorEvents_DoneEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DHSLocatorEvents_SinkHelper _DHSLocatorEvents_SinkHelper = new _DHSLocatorEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(_DHSLocatorEvents_SinkHelper, out pdwCookie);
                _DHSLocatorEvents_SinkHelper.m_dwCookie = pdwCookie;
                _DHSLocatorEvents_SinkHelper.m_DoneDelegate = handler;
                this.m_aEventSinkHelpers.Add(_DHSLocatorEvents_SinkHelper);
            }
        }

        /// <summary>
        /// Matches on the Done slot; the connection is released only when no sink of any kind
        /// remains.
        /// </summary>
        public void remove_Done(_DHSLocatorEvents_DoneEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DHSLocatorEvents_SinkHelper _DHSLocatorEvents_SinkHelper = (_DHSLocatorEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        if (_DHSLocatorEvents_SinkHelper.m_DoneDelegate != null && _DHSLocatorEvents_SinkHelper.m_DoneDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(_DHSLocatorEvents_SinkHelper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same steps as add_Error but fills the DatabaseChange slot.
        /// </summary>
        public void add_DatabaseChange(_DHSLocatorEvents_DatabaseChangeEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DHSLocatorEvents_SinkHelper _DHSLocatorEvents_SinkHelper = new _DHSLocatorEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(_DHSLocatorEvents_SinkHelper, out pdwCookie);
                _DHSLocatorEvents_SinkHelper.m_dwCookie = pdwCookie;
                _DHSLocatorEvents_SinkHelper.m_DatabaseChangeDelegate = handler;
                this.m_aEventSinkHelpers.Add(_DHSLocatorEvents_SinkHelper);
            }
        }

        /// <summary>
        /// Matches on the DatabaseChange slot, with the same shared-list release rule.
        /// </summary>
        public void remove_DatabaseChange(_DHSLocatorEvents_DatabaseChangeEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DHSLocatorEvents_SinkHelper _DHSLocatorEvents_SinkHelper = (_DHSLocatorEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        if (_DHSLocatorEvents_SinkHelper.m_DatabaseChangeDelegate != null && _DHSLocatorEvents_SinkHelper.m_DatabaseChangeDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(_DHSLocatorEvents_SinkHelper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same steps as add_Error but fills the PropertiesChange slot.
        /// </summary>
        public void add_PropertiesChange(_DHSLocatorEvents_PropertiesChangeEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DHSLocatorEvents_SinkHelper _DHSLocatorEvents_SinkHelper = new _DHSLocatorEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(_DHSLocatorEvents_SinkHelper, out pdwCookie);
                _DHSLocatorEvents_SinkHelper.m_dwCookie = pdwCookie;
                _DHSLocatorEvents_SinkHelper.m_PropertiesChangeDelegate = handler;
                this.m_aEventSinkHelpers.Add(_DHSLocatorEvents_SinkHelper);
            }
        }

        /// <summary>
        /// Matches on the PropertiesChange slot, with the same shared-list release rule.
        /// </summary>
        public void remove_PropertiesChange(_DHSLocatorEvents_PropertiesChangeEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DHSLocatorEvents_SinkHelper _DHSLocatorEvents_SinkHelper = (_DHSLocatorEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        if (_DHSLocatorEvents_SinkHelper.m_PropertiesChangeDelegate != null && _DHSLocatorEvents_SinkHelper.m_PropertiesChangeDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(_DHSLocatorEvents_SinkHelper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same steps as add_Error but fills the SingleExecute slot.
        /// </summary>
        public void add_SingleExecute(_DHSLocatorEvents_SingleExecuteEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DHSLocatorEvents_SinkHelper _DHSLocatorEvents_SinkHelper = new _DHSLocatorEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(_DHSLocatorEvents_SinkHelper, out pdwCookie);
                _DHSLocatorEvents_SinkHelper.m_dwCookie = pdwCookie;
                _DHSLocatorEvents_SinkHelper.m_SingleExecuteDelegate = handler;
                this.m_aEventSinkHelpers.Add(_DHSLocatorEvents_SinkHelper);
            }
        }

        /// <summary>
        /// Matches on the SingleExecute slot, with the same shared-list release rule.
        /// </summary>
        public void remove_SingleExecute(_DHSLocatorEvents_SingleExecuteEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DHSLocatorEvents_SinkHelper _DHSLocatorEvents_SinkHelper = (_DHSLocatorEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        if (_DHSLocatorEvents_SinkHelper.m_SingleExecuteDelegate != null && _DHSLocatorEvents_SinkHelper.m_SingleExecuteDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(_DHSLocatorEvents_SinkHelper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The cast queries the object for IConnectionPointContainer and throws
        /// InvalidCastException if the object lacks it. No connection is made here; the first add_
        /// makes it.
        /// </summary>
        public _DHSLocatorEvents_EventProvider(object ContainerObject)
        {
            this.m_ConnectionPointContainer = (IConnectionPointContainer)ContainerObject;
        }

        public void Dispose()
        {
            // No finalizer is declared, so there is no cleanup to run (C# does not allow calling
            // Finalize directly).
            GC.SuppressFinalize(this);
        }
    }
}
