/*
 * Bridges one COM object's outgoing event interface to .NET delegates for six events. The
 * constructor keeps the object as a connection point container. The first add_ call runs Init,
 * which finds the connection point for the event interface and starts an empty list of sink
 * helpers. Each add_ call advises that connection point with a new helper that carries one
 * delegate and its cookie, and each remove_ call drops the first helper holding an equal delegate
 * and unadvises it. When the last helper of any event goes, the connection point is released and
 * both fields return to null, so a later add_ runs Init again.
 */
#pragma warning disable 108


namespace SolvaRix
{
    
    
    /// <summary>
    ///The _DHSModelOptimizerInterfaceEvents_EventProvider class.
    ///</summary>
    internal sealed partial class _DHSModelOptimizerInterfaceEvents_EventProvider : _DHSModelOptimizerInterfaceEvents_Event, System.IDisposable
    {
        
        /// <summary>
        ///The m_ConnectionPointContainer field.
        ///</summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        ///The m_aEventSinkHelpers field.
        ///</summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        ///The m_ConnectionPoint field.
        ///</summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        ///The Init method.
        ///</summary>
        private void Init()
        {
            // Init is reached only from the add_ methods, under their lock and only while
            // m_ConnectionPoint is null. It sets m_ConnectionPoint and m_aEventSinkHelpers
            // together, and the remove_ methods rely on that when they test the list for null.
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            // Identifier of the outgoing event interface, built from its 16-byte form;
            // FindConnectionPoint uses it to choose which of the container's connection points to
            // subscribe to.
            System.Guid tempEventGuid = new System.Guid(new byte[] {
                        218, 
                        122, 
                        195, 
                        5, 
                        1, 
                        155, 
                        213, 
                        17, 
                        175, 
                        189, 
                        0, 
                        16, 
                        90, 
                        36, 
                        105, 
                        162});
            // Through the ComTypes interface, a failing HRESULT surfaces as an exception. In that
            // case the assignments below never run, m_ConnectionPoint stays null, and the next
            // add_ call tries Init again.
            m_ConnectionPointContainer.FindConnectionPoint(ref tempEventGuid, out tempConnectionPoint);
            m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(tempConnectionPoint));
            // A fresh list every time Init runs, so the list and the connection point are created
            // together here and cleared together by the last remove_.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        ///The add_ApplyClick method.
        ///</summary>
        public void add_ApplyClick(_DHSModelOptimizerInterfaceEvents_ApplyClickEventHandler h)
        {
            // The lock is on the provider instance itself, so adds and removes of all six events
            // are serialized against each other and against Init.
            System.Threading.Monitor.Enter(this);
            try
            {
                // Lazy setup: no connection point is looked up until the first handler of any
                // event is added, and again after the last handler has been removed.
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                // Each handler gets its own helper and its own Advise, even when the same delegate
                // is added twice. Only the ApplyClick delegate field is assigned on this helper,
                // which is how remove_ApplyClick later tells it apart from helpers added for other
                // events.
                _DHSModelOptimizerInterfaceEvents_SinkHelper tempSinkHelper = new _DHSModelOptimizerInterfaceEvents_SinkHelper();
                int tempCookie = 0;
                // Advise registers the helper with the COM source and returns the cookie for this
                // subscription. If Advise throws, the helper has not yet been added to the list,
                // so the list holds only subscriptions that were actually made.
                m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                // The cookie is kept on the helper because Unadvise in the matching remove_ call
                // needs it to end this one subscription.
                tempSinkHelper.m_dwCookie = tempCookie;
                tempSinkHelper.m_ApplyClickDelegate = h;
                m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally
            {
                // Runs in finally so that an exception from Init or Advise does not leave the
                // instance locked.
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///The remove_ApplyClick method.
        ///</summary>
        public void remove_ApplyClick(_DHSModelOptimizerInterfaceEvents_ApplyClickEventHandler h)
        {
            // This is the same instance lock the add_ methods take, so the list cannot change
            // between reading its count and removing the matching entry.
            System.Threading.Monitor.Enter(this);
            try
            {
                // A null list means nothing has been added since construction or since the last
                // handler was removed, so the call does nothing. Removing a handler that was never
                // added also does nothing.
                if ((m_aEventSinkHelpers != null))
                {
                    // The count is read once. It stays usable as the loop bound because the loop
                    // breaks right after its single RemoveAt.
                    int tempCount = m_aEventSinkHelpers.Count;
                    for (int tempIndex = 0; (tempIndex < tempCount); tempIndex = (tempIndex + 1))
                    {
                        _DHSModelOptimizerInterfaceEvents_SinkHelper tempSinkHelper = ((_DHSModelOptimizerInterfaceEvents_SinkHelper)(m_aEventSinkHelpers[tempIndex]));
                        // Matching uses delegate equality, so a separately built delegate for the
                        // same method and target also matches. Helpers made by other add_ methods
                        // have this field null and are skipped. Only the first match is removed,
                        // so a handler added twice needs two removes.
                        if (((tempSinkHelper.m_ApplyClickDelegate != null) 
                                    && tempSinkHelper.m_ApplyClickDelegate.Equals(h)))
                        {
                            // The helper leaves the list, and then its own subscription is ended
                            // with the cookie saved by add_ApplyClick.
                            m_aEventSinkHelpers.RemoveAt(tempIndex);
                            m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            // tempCount is the size before removal, so 1 means this was the last
                            // helper of any event. Example: after add_ApplyClick and add_DoneClick
                            // the list holds 2. Removing ApplyClick sees 2 and keeps the
                            // connection point; removing DoneClick then sees 1 and releases it.
                            if ((tempCount == 1))
                            {
                                // Releases this wrapper's reference to the connection point. The
                                // two nulls that follow send the next add_ through Init and make
                                // any remove_ return early until then.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///The add_DoneClick method.
        ///</summary>
        public void add_DoneClick(_DHSModelOptimizerInterfaceEvents_DoneClickEventHandler h)
        {
            // Same locking, lazy Init and per-handler Advise as add_ApplyClick; only the delegate
            // field filled in differs.
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _DHSModelOptimizerInterfaceEvents_SinkHelper tempSinkHelper = new _DHSModelOptimizerInterfaceEvents_SinkHelper();
                int tempCookie = 0;
                m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                // Only the DoneClick field is set, so only remove_DoneClick's match can find this
                // helper.
                tempSinkHelper.m_DoneClickDelegate = h;
                m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///The remove_DoneClick method.
        ///</summary>
        public void remove_DoneClick(_DHSModelOptimizerInterfaceEvents_DoneClickEventHandler h)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    // The count covers helpers of every event, not only DoneClick ones, which is
                    // why a DoneClick remove can release the shared connection point.
                    int tempCount = m_aEventSinkHelpers.Count;
                    for (int tempIndex = 0; (tempIndex < tempCount); tempIndex = (tempIndex + 1))
                    {
                        _DHSModelOptimizerInterfaceEvents_SinkHelper tempSinkHelper = ((_DHSModelOptimizerInterfaceEvents_SinkHelper)(m_aEventSinkHelpers[tempIndex]));
                        if (((tempSinkHelper.m_DoneClickDelegate != null) 
                                    && tempSinkHelper.m_DoneClickDelegate.Equals(h)))
                        {
                            m_aEventSinkHelpers.RemoveAt(tempIndex);
                            m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            // The release happens only when the whole list, across all six events,
                            // held this single entry.
                            if ((tempCount == 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///The add_ResetClick method.
        ///</summary>
        public void add_ResetClick(_DHSModelOptimizerInterfaceEvents_ResetClickEventHandler h)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                // Each ResetClick handler is a separate COM subscription. Three ResetClick
                // handlers mean three Advise calls and three cookies in the list.
                _DHSModelOptimizerInterfaceEvents_SinkHelper tempSinkHelper = new _DHSModelOptimizerInterfaceEvents_SinkHelper();
                int tempCookie = 0;
                m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                tempSinkHelper.m_ResetClickDelegate = h;
                m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///The remove_ResetClick method.
        ///</summary>
        public void remove_ResetClick(_DHSModelOptimizerInterfaceEvents_ResetClickEventHandler h)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tempCount = m_aEventSinkHelpers.Count;
                    for (int tempIndex = 0; (tempIndex < tempCount); tempIndex = (tempIndex + 1))
                    {
                        _DHSModelOptimizerInterfaceEvents_SinkHelper tempSinkHelper = ((_DHSModelOptimizerInterfaceEvents_SinkHelper)(m_aEventSinkHelpers[tempIndex]));
                        // A null h matches nothing, because Equals(null) is false for any stored
                        // delegate, so the loop ends without removing anything.
                        if (((tempSinkHelper.m_ResetClickDelegate != null) 
                                    && tempSinkHelper.m_ResetClickDelegate.Equals(h)))
                        {
                            m_aEventSinkHelpers.RemoveAt(tempIndex);
                            m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            if ((tempCount == 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///The add_ResultSelectionChange method.
        ///</summary>
        public void add_ResultSelectionChange(_DHSModelOptimizerInterfaceEvents_ResultSelectionChangeEventHandler h)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _DHSModelOptimizerInterfaceEvents_SinkHelper tempSinkHelper = new _DHSModelOptimizerInterfaceEvents_SinkHelper();
                int tempCookie = 0;
                // Cookies belong to the current connection point. When that connection point is
                // released, the list holding the old cookies is discarded with it.
                m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                tempSinkHelper.m_ResultSelectionChangeDelegate = h;
                m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///The remove_ResultSelectionChange method.
        ///</summary>
        public void remove_ResultSelectionChange(_DHSModelOptimizerInterfaceEvents_ResultSelectionChangeEventHandler h)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tempCount = m_aEventSinkHelpers.Count;
                    for (int tempIndex = 0; (tempIndex < tempCount); tempIndex = (tempIndex + 1))
                    {
                        _DHSModelOptimizerInterfaceEvents_SinkHelper tempSinkHelper = ((_DHSModelOptimizerInterfaceEvents_SinkHelper)(m_aEventSinkHelpers[tempIndex]));
                        // Order in the list follows order of adding, so with duplicates the
                        // earliest-added ResultSelectionChange helper is the one removed.
                        if (((tempSinkHelper.m_ResultSelectionChangeDelegate != null) 
                                    && tempSinkHelper.m_ResultSelectionChangeDelegate.Equals(h)))
                        {
                            m_aEventSinkHelpers.RemoveAt(tempIndex);
                            m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            if ((tempCount == 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///The add_DetailParametersChange method.
        ///</summary>
        public void add_DetailParametersChange(_DHSModelOptimizerInterfaceEvents_DetailParametersChangeEventHandler h)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _DHSModelOptimizerInterfaceEvents_SinkHelper tempSinkHelper = new _DHSModelOptimizerInterfaceEvents_SinkHelper();
                int tempCookie = 0;
                // If Init succeeded on an earlier call, only this Advise can fail here, and the
                // lock is still released by the finally block.
                m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                tempSinkHelper.m_DetailParametersChangeDelegate = h;
                m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///The remove_DetailParametersChange method.
        ///</summary>
        public void remove_DetailParametersChange(_DHSModelOptimizerInterfaceEvents_DetailParametersChangeEventHandler h)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tempCount = m_aEventSinkHelpers.Count;
                    for (int tempIndex = 0; (tempIndex < tempCount); tempIndex = (tempIndex + 1))
                    {
                        _DHSModelOptimizerInterfaceEvents_SinkHelper tempSinkHelper = ((_DHSModelOptimizerInterfaceEvents_SinkHelper)(m_aEventSinkHelpers[tempIndex]));
                        // Helpers added by the other five add_ methods leave this field unset, so
                        // they are passed over.
                        if (((tempSinkHelper.m_DetailParametersChangeDelegate != null) 
                                    && tempSinkHelper.m_DetailParametersChangeDelegate.Equals(h)))
                        {
                            m_aEventSinkHelpers.RemoveAt(tempIndex);
                            m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            if ((tempCount == 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///The add_OutlineParametersChange method.
        ///</summary>
        public void add_OutlineParametersChange(_DHSModelOptimizerInterfaceEvents_OutlineParametersChangeEventHandler h)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _DHSModelOptimizerInterfaceEvents_SinkHelper tempSinkHelper = new _DHSModelOptimizerInterfaceEvents_SinkHelper();
                int tempCookie = 0;
                m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                // Stores the OutlineParametersChange handler on a helper that no other add_ method
                // shares.
                tempSinkHelper.m_OutlineParametersChangeDelegate = h;
                m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///The remove_OutlineParametersChange method.
        ///</summary>
        public void remove_OutlineParametersChange(_DHSModelOptimizerInterfaceEvents_OutlineParametersChangeEventHandler h)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tempCount = m_aEventSinkHelpers.Count;
                    for (int tempIndex = 0; (tempIndex < tempCount); tempIndex = (tempIndex + 1))
                    {
                        _DHSModelOptimizerInterfaceEvents_SinkHelper tempSinkHelper = ((_DHSModelOptimizerInterfaceEvents_SinkHelper)(m_aEventSinkHelpers[tempIndex]));
                        if (((tempSinkHelper.m_OutlineParametersChangeDelegate != null) 
                                    && tempSinkHelper.m_OutlineParametersChangeDelegate.Equals(h)))
                        {
                            // As in the other remove_ methods, the list entry is dropped and then
                            // its cookie is unadvised, all under the instance lock.
                            m_aEventSinkHelpers.RemoveAt(tempIndex);
                            m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            if ((tempCount == 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///The .ctor method.
        ///</summary>
        public _DHSModelOptimizerInterfaceEvents_EventProvider(object container)
        {
            // The container is cast once and kept; the connection point itself is not looked up
            // until the first add_ call. A null container passes this cast and only fails later,
            // when Init calls FindConnectionPoint on it.
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }
        
        /// <summary>
        ///The Dispose method.
        ///</summary>
        public void Dispose()
        {
            // No finalizer is declared, so there is no teardown to run (C# does not allow calling
            // Finalize directly); SuppressFinalize only takes the object off the queue.
            System.GC.SuppressFinalize(this);
        }
    }
}
#pragma warning restore 1591
