namespace SolvaRix
{
	internal sealed partial class _DHSModelEditorInterfaceEvents_EventProvider
		: System.IDisposable, SolvaRix._DHSModelEditorInterfaceEvents_Event
	{
		#region DHSModelEditorInterface Event Provider

		// Connection point container
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

		// List that will hold the event sink helpers
		private System.Collections.ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// Cached connection point. It is null until the first add and null again after the last
		/// listener is removed. Add methods test this field and remove methods test the list, so
		/// both are always set and cleared together.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Looks up the connection point and starts an empty helper list. It is only called under
		/// the lock, when m_ConnectionPoint is null.
		/// </summary>
		private void Init()
		{
			// Query the object for IConnectionPointContainer
			System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;

			// Interface ID of the connection point being requested.
			System.Guid tmpGuid = new System.Guid(0xf2dca24d, 0x4847, 0x11d4, 0xa0, 0xbb,
				0x00, 0x10, 0x4b, 0x6f, 0x3c, 0x3b);
			// If the object has no such connection point, this call throws. The list below is then
			// not created, so both fields stay null and the next add runs Init again.
			m_ConnectionPointContainer.FindConnectionPoint(ref tmpGuid, out tempConnectionPoint);
			m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)tempConnectionPoint;

			// Create the list that will hold the sink helpers
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		/// <summary>
		/// Each listener gets its own sink helper and its own Advise cookie. The source calls every
		/// helper on each event, and only the helper holding a matching delegate forwards it.
		/// </summary>
		public void add_ApplyClick(SolvaRix._DHSModelEditorInterfaceEvents_ApplyClickEventHandler eventListener)
		{
			// Locks on this instance so that adds and removes for all events never interleave on
			// the shared connection point and list.
			lock(this)
			{
				// If the connection point doesn't exist then create it and cache it
				if (m_ConnectionPoint == null)
				{
					Init();
				}

				// Hook up a sink helper for this listener
				SolvaRix._DHSModelEditorInterfaceEvents_SinkHelper sinkHelper = new SolvaRix._DHSModelEditorInterfaceEvents_SinkHelper();

				// Advise the connection point
				int nCookie;
				// Advise runs before the list Add. If it throws, no helper is stored that would
				// later be Unadvised with a cookie it never got.
				m_ConnectionPoint.Advise(sinkHelper, out nCookie);

				// Save the cookie for later use
				sinkHelper.m_dwCookie = nCookie;

				// Save the sink helper so we can disconnect when the user is done handling events
				sinkHelper.m_ApplyClickDelegate = eventListener;
				// Adding the same listener twice stores two helpers, so it is called twice per
				// event and must be removed twice.
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}
		/// <summary>
		/// Unadvises the first helper whose delegate equals the listener. When that was the only
		/// helper left, the connection point is released as well.
		/// </summary>
		public void remove_ApplyClick(SolvaRix._DHSModelEditorInterfaceEvents_ApplyClickEventHandler eventListener)
		{
			lock(this)
			{
				// If the connection point for the interface does not exist, then there are
				// no event handlers attached.  Return.
				if (m_aEventSinkHelpers == null)
				{
					// Either nothing was ever added, or the last listener was already removed.
					return;
				}

				// Caching the count is fine because the loop breaks right after its single
				// RemoveAt, so shifted indexes are never read.
				int aEventSinkHelpersCount = m_aEventSinkHelpers.Count;
				for(int i = 0; i < aEventSinkHelpersCount; i++)
				{
					SolvaRix._DHSModelEditorInterfaceEvents_SinkHelper sinkHelper =
						((SolvaRix._DHSModelEditorInterfaceEvents_SinkHelper)(
						m_aEventSinkHelpers[i]));
					// Delegate equality compares target and method, so a new delegate for the same
					// handler still matches. A null or unknown listener matches nothing and leaves
					// everything unchanged.
					if ((sinkHelper.m_ApplyClickDelegate != null) &&
						sinkHelper.m_ApplyClickDelegate.Equals(eventListener))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
						// The count was taken before RemoveAt, so 1 means the list is now empty.
						// Nulling both fields makes the next add call Init again.
						if (aEventSinkHelpersCount == 1)
						{
							// Drops this wrapper's reference to the connection point now instead
							// of waiting for the garbage collector.
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
		}
		/// <summary>
		/// Same steps as add_ApplyClick, with the listener stored in m_OKClickDelegate. The
		/// helper's other delegates stay null.
		/// </summary>
		public void add_OKClick(SolvaRix._DHSModelEditorInterfaceEvents_OKClickEventHandler eventListener)
		{
			lock(this)
			{
				// If the connection point doesn't exist then create it and cache it
				if (m_ConnectionPoint == null)
				{
					Init();
				}

				// Hook up a sink helper for this listener
				SolvaRix._DHSModelEditorInterfaceEvents_SinkHelper sinkHelper = new SolvaRix._DHSModelEditorInterfaceEvents_SinkHelper();

				// Advise the connection point
				int nCookie;
				m_ConnectionPoint.Advise(sinkHelper, out nCookie);

				// Save the cookie for later use
				sinkHelper.m_dwCookie = nCookie;

				// Save the sink helper so we can disconnect when the user is done handling events
				sinkHelper.m_OKClickDelegate = eventListener;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}
		/// <summary>
		/// Same as remove_ApplyClick, but only helpers whose m_OKClickDelegate is set can match.
		/// </summary>
		public void remove_OKClick(SolvaRix._DHSModelEditorInterfaceEvents_OKClickEventHandler eventListener)
		{
			lock(this)
			{
				// If the connection point for the interface does not exist, then there are
				// no event handlers attached.  Return.
				if (m_aEventSinkHelpers == null)
				{
					return;
				}

				int aEventSinkHelpersCount = m_aEventSinkHelpers.Count;
				for(int i = 0; i < aEventSinkHelpersCount; i++)
				{
					SolvaRix._DHSModelEditorInterfaceEvents_SinkHelper sinkHelper =
						((SolvaRix._DHSModelEditorInterfaceEvents_SinkHelper)(
						m_aEventSinkHelpers[i]));
					if ((sinkHelper.m_OKClickDelegate != null) &&
						sinkHelper.m_OKClickDelegate.Equals(eventListener))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
						if (aEventSinkHelpersCount == 1)
						{
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
		}
		/// <summary>
		/// Same steps as add_ApplyClick, with the listener stored in m_CancelClickDelegate.
		/// </summary>
		public void add_CancelClick(SolvaRix._DHSModelEditorInterfaceEvents_CancelClickEventHandler eventListener)
		{
			lock(this)
			{
				// If the connection point doesn't exist then create it and cache it
				if (m_ConnectionPoint == null)
				{
					Init();
				}

				// Hook up a sink helper for this listener
				SolvaRix._DHSModelEditorInterfaceEvents_SinkHelper sinkHelper = new SolvaRix._DHSModelEditorInterfaceEvents_SinkHelper();

				// Advise the connection point
				int nCookie;
				m_ConnectionPoint.Advise(sinkHelper, out nCookie);

				// Save the cookie for later use
				sinkHelper.m_dwCookie = nCookie;

				// Save the sink helper so we can disconnect when the user is done handling events
				sinkHelper.m_CancelClickDelegate = eventListener;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}
		/// <summary>
		/// Same as remove_ApplyClick, matching only on m_CancelClickDelegate. Removing the last
		/// helper of any event releases the shared connection point.
		/// </summary>
		public void remove_CancelClick(SolvaRix._DHSModelEditorInterfaceEvents_CancelClickEventHandler eventListener)
		{
			lock(this)
			{
				// If the connection point for the interface does not exist, then there are
				// no event handlers attached.  Return.
				if (m_aEventSinkHelpers == null)
				{
					return;
				}

				int aEventSinkHelpersCount = m_aEventSinkHelpers.Count;
				for(int i = 0; i < aEventSinkHelpersCount; i++)
				{
					SolvaRix._DHSModelEditorInterfaceEvents_SinkHelper sinkHelper =
						((SolvaRix._DHSModelEditorInterfaceEvents_SinkHelper)(
						m_aEventSinkHelpers[i]));
					if ((sinkHelper.m_CancelClickDelegate != null) &&
						sinkHelper.m_CancelClickDelegate.Equals(eventListener))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
						if (aEventSinkHelpersCount == 1)
						{
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
		}
		/// <summary>
		/// Same steps as add_ApplyClick, with the listener stored in m_BuildModelClickDelegate.
		/// </summary>
		public void add_BuildModelClick(SolvaRix._DHSModelEditorInterfaceEvents_BuildModelClickEventHandler eventListener)
		{
			lock(this)
			{
				// If the connection point doesn't exist then create it and cache it
				if (m_ConnectionPoint == null)
				{
					Init();
				}

				// Hook up a sink helper for this listener
				SolvaRix._DHSModelEditorInterfaceEvents_SinkHelper sinkHelper = new SolvaRix._DHSModelEditorInterfaceEvents_SinkHelper();

				// Advise the connection point
				int nCookie;
				m_ConnectionPoint.Advise(sinkHelper, out nCookie);

				// Save the cookie for later use
				sinkHelper.m_dwCookie = nCookie;

				// Save the sink helper so we can disconnect when the user is done handling events
				sinkHelper.m_BuildModelClickDelegate = eventListener;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}
		/// <summary>
		/// Same as remove_ApplyClick, matching only on m_BuildModelClickDelegate.
		/// </summary>
		public void remove_BuildModelClick(SolvaRix._DHSModelEditorInterfaceEvents_BuildModelClickEventHandler eventListener)
		{
			lock(this)
			{
				// If the connection point for the interface does not exist, then there are
				// no event handlers attached.  Return.
				if (m_aEventSinkHelpers == null)
				{
					return;
				}

				int aEventSinkHelpersCount = m_aEventSinkHelpers.Count;
				for(int i = 0; i < aEventSinkHelpersCount; i++)
				{
					SolvaRix._DHSModelEditorInterfaceEvents_SinkHelper sinkHelper =
						((SolvaRix._DHSModelEditorInterfaceEvents_SinkHelper)(
						m_aEventSinkHelpers[i]));
					if ((sinkHelper.m_BuildModelClickDelegate != null) &&
						sinkHelper.m_BuildModelClickDelegate.Equals(eventListener))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
						if (aEventSinkHelpersCount == 1)
						{
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
		}
		/// <summary>
		/// Same steps as add_ApplyClick, with the listener stored in m_BoundingAreaChangeDelegate.
		/// </summary>
		public void add_BoundingAreaChange(SolvaRix._DHSModelEditorInterfaceEvents_BoundingAreaChangeEventHandler eventListener)
		{
			lock(this)
			{
				// If the connection point doesn't exist then create it and cache it
				if (m_ConnectionPoint == null)
				{
					Init();
				}

				// Hook up a sink helper for this listener
				SolvaRix._DHSModelEditorInterfaceEvents_SinkHelper sinkHelper = new SolvaRix._DHSModelEditorInterfaceEvents_SinkHelper();

				// Advise the connection point
				int nCookie;
				m_ConnectionPoint.Advise(sinkHelper, out nCookie);

				// Save the cookie for later use
				sinkHelper.m_dwCookie = nCookie;

				// Save the sink helper so we can disconnect when the user is done handling events
				sinkHelper.m_BoundingAreaChangeDelegate = eventListener;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}
		/// <summary>
		/// Same as remove_ApplyClick, matching only on m_BoundingAreaChangeDelegate.
		/// </summary>
		public void remove_BoundingAreaChange(SolvaRix._DHSModelEditorInterfaceEvents_BoundingAreaChangeEventHandler eventListener)
		{
			lock(this)
			{
				// If the connection point for the interface does not exist, then there are
				// no event handlers attached.  Return.
				if (m_aEventSinkHelpers == null)
				{
					return;
				}

				int aEventSinkHelpersCount = m_aEventSinkHelpers.Count;
				for(int i = 0; i < aEventSinkHelpersCount; i++)
				{
					SolvaRix._DHSModelEditorInterfaceEvents_SinkHelper sinkHelper =
						((SolvaRix._DHSModelEditorInterfaceEvents_SinkHelper)(
						m_aEventSinkHelpers[i]));
					if ((sinkHelper.m_BoundingAreaChangeDelegate != null) &&
						sinkHelper.m_BoundingAreaChangeDelegate.Equals(eventListener))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
						if (aEventSinkHelpersCount == 1)
						{
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
		}
		/// <summary>
		/// Same steps as add_ApplyClick, with the listener stored in
		/// m_FeatureSelectionChangeDelegate.
		/// </summary>
		public void add_FeatureSelectionChange(SolvaRix._DHSModelEditorInterfaceEvents_FeatureSelectionChangeEventHandler eventListener)
		{
			lock(this)
			{
				// If the connection point doesn't exist then create it and cache it
				if (m_ConnectionPoint == null)
				{
					Init();
				}

				// Hook up a sink helper for this listener
				SolvaRix._DHSModelEditorInterfaceEvents_SinkHelper sinkHelper = new SolvaRix._DHSModelEditorInterfaceEvents_SinkHelper();

				// Advise the connection point
				int nCookie;
				m_ConnectionPoint.Advise(sinkHelper, out nCookie);

				// Save the cookie for later use
				sinkHelper.m_dwCookie = nCookie;

				// Save the sink helper so we can disconnect when the user is done handling events
				sinkHelper.m_FeatureSelectionChangeDelegate = eventListener;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}
		/// <summary>
		/// Same as remove_ApplyClick, matching only on m_FeatureSelectionChangeDelegate.
		/// </summary>
		public void remove_FeatureSelectionChange(SolvaRix._DHSModelEditorInterfaceEvents_FeatureSelectionChangeEventHandler eventListener)
		{
			lock(this)
			{
				// If the connection point for the interface does not exist, then there are
				// no event handlers attached.  Return.
				if (m_aEventSinkHelpers == null)
				{
					return;
				}

				int aEventSinkHelpersCount = m_aEventSinkHelpers.Count;
				for(int i = 0; i < aEventSinkHelpersCount; i++)
				{
					SolvaRix._DHSModelEditorInterfaceEvents_SinkHelper sinkHelper =
						((SolvaRix._DHSModelEditorInterfaceEvents_SinkHelper)(
						m_aEventSinkHelpers[i]));
					if ((sinkHelper.m_FeatureSelectionChangeDelegate != null) &&
						sinkHelper.m_FeatureSelectionChangeDelegate.Equals(eventListener))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
						if (aEventSinkHelpersCount == 1)
						{
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
		}
		/// <summary>
		/// Same steps as add_ApplyClick, with the listener stored in
		/// m_ReferencePointsChangeDelegate.
		/// </summary>
		public void add_ReferencePointsChange(SolvaRix._DHSModelEditorInterfaceEvents_ReferencePointsChangeEventHandler eventListener)
		{
			lock(this)
			{
				// If the connection point doesn't exist then create it and cache it
				if (m_ConnectionPoint == null)
				{
					Init();
				}

				// Hook up a sink helper for this listener
				SolvaRix._DHSModelEditorInterfaceEvents_SinkHelper sinkHelper = new SolvaRix._DHSModelEditorInterfaceEvents_SinkHelper();

				// Advise the connection point
				int nCookie;
				m_ConnectionPoint.Advise(sinkHelper, out nCookie);

				// Save the cookie for later use
				sinkHelper.m_dwCookie = nCookie;

				// Save the sink helper so we can disconnect when the user is done handling events
				sinkHelper.m_ReferencePointsChangeDelegate = eventListener;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}
		/// <summary>
		/// Same as remove_ApplyClick, matching only on m_ReferencePointsChangeDelegate.
		/// </summary>
		public void remove_ReferencePointsChange(SolvaRix._DHSModelEditorInterfaceEvents_ReferencePointsChangeEventHandler eventListener)
		{
			lock(this)
			{
				// If the connection point for the interface does not exist, then there are
				// no event handlers attached.  Return.
				if (m_aEventSinkHelpers == null)
				{
					return;
				}

				int aEventSinkHelpersCount = m_aEventSinkHelpers.Count;
				for(int i = 0; i < aEventSinkHelpersCount; i++)
				{
					SolvaRix._DHSModelEditorInterfaceEvents_SinkHelper sinkHelper =
						((SolvaRix._DHSModelEditorInterfaceEvents_SinkHelper)(
						m_aEventSinkHelpers[i]));
					if ((sinkHelper.m_ReferencePointsChangeDelegate != null) &&
						sinkHelper.m_ReferencePointsChangeDelegate.Equals(eventListener))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
						if (aEventSinkHelpersCount == 1)
						{
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
		}
		/// <summary>
		/// Same steps as add_ApplyClick, with the listener stored in
		/// m_CoordinateSystemChangeDelegate.
		/// </summary>
		public void add_CoordinateSystemChange(SolvaRix._DHSModelEditorInterfaceEvents_CoordinateSystemChangeEventHandler eventListener)
		{
			lock(this)
			{
				// If the connection point doesn't exist then create it and cache it
				if (m_ConnectionPoint == null)
				{
					Init();
				}

				// Hook up a sink helper for this listener
				SolvaRix._DHSModelEditorInterfaceEvents_SinkHelper sinkHelper = new SolvaRix._DHSModelEditorInterfaceEvents_SinkHelper();

				// Advise the connection point
				int nCookie;
				m_ConnectionPoint.Advise(sinkHelper, out nCookie);

				// Save the cookie for later use
				sinkHelper.m_dwCookie = nCookie;

				// Save the sink helper so we can disconnect when the user is done handling events
				sinkHelper.m_CoordinateSystemChangeDelegate = eventListener;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}
		/// <summary>
		/// Same as remove_ApplyClick, matching only on m_CoordinateSystemChangeDelegate.
		/// </summary>
		public void remove_CoordinateSystemChange(SolvaRix._DHSModelEditorInterfaceEvents_CoordinateSystemChangeEventHandler eventListener)
		{
			lock(this)
			{
				// If the connection point for the interface does not exist, then there are
				// no event handlers attached.  Return.
				if (m_aEventSinkHelpers == null)
				{
					return;
				}

				int aEventSinkHelpersCount = m_aEventSinkHelpers.Count;
				for(int i = 0; i < aEventSinkHelpersCount; i++)
				{
					SolvaRix._DHSModelEditorInterfaceEvents_SinkHelper sinkHelper =
						((SolvaRix._DHSModelEditorInterfaceEvents_SinkHelper)(
						m_aEventSinkHelpers[i]));
					if ((sinkHelper.m_CoordinateSystemChangeDelegate != null) &&
						sinkHelper.m_CoordinateSystemChangeDelegate.Equals(eventListener))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
						if (aEventSinkHelpersCount == 1)
						{
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
		}
		/// <summary>
		/// Same steps as add_ApplyClick, with the listener stored in
		/// m_ContourDetectionParametersChangeDelegate.
		/// </summary>
		public void add_ContourDetectionParametersChange(SolvaRix._DHSModelEditorInterfaceEvents_ContourDetectionParametersChangeEventHandler eventListener)
		{
			lock(this)
			{
				// If the connection point doesn't exist then create it and cache it
				if (m_ConnectionPoint == null)
				{
					Init();
				}

				// Hook up a sink helper for this listener
				SolvaRix._DHSModelEditorInterfaceEvents_SinkHelper sinkHelper = new SolvaRix._DHSModelEditorInterfaceEvents_SinkHelper();

				// Advise the connection point
				int nCookie;
				m_ConnectionPoint.Advise(sinkHelper, out nCookie);

				// Save the cookie for later use
				sinkHelper.m_dwCookie = nCookie;

				// Save the sink helper so we can disconnect when the user is done handling events
				sinkHelper.m_ContourDetectionParametersChangeDelegate = eventListener;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}
		/// <summary>
		/// Same as remove_ApplyClick, matching only on m_ContourDetectionParametersChangeDelegate.
		/// </summary>
		public void remove_ContourDetectionParametersChange(SolvaRix._DHSModelEditorInterfaceEvents_ContourDetectionParametersChangeEventHandler eventListener)
		{
			lock(this)
			{
				// If the connection point for the interface does not exist, then there are
				// no event handlers attached.  Return.
				if (m_aEventSinkHelpers == null)
				{
					return;
				}

				int aEventSinkHelpersCount = m_aEventSinkHelpers.Count;
				for(int i = 0; i < aEventSinkHelpersCount; i++)
				{
					SolvaRix._DHSModelEditorInterfaceEvents_SinkHelper sinkHelper =
						((SolvaRix._DHSModelEditorInterfaceEvents_SinkHelper)(
						m_aEventSinkHelpers[i]));
					if ((sinkHelper.m_ContourDetectionParametersChangeDelegate != null) &&
						sinkHelper.m_ContourDetectionParametersChangeDelegate.Equals(eventListener))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
						if (aEventSinkHelpersCount == 1)
						{
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
		}
		/// <summary>
		/// Same steps as add_ApplyClick, with the listener stored in
		/// m_FeatureSelectionSliderChangeDelegate.
		/// </summary>
		public void add_FeatureSelectionSliderChange(SolvaRix._DHSModelEditorInterfaceEvents_FeatureSelectionSliderChangeEventHandler eventListener)
		{
			lock(this)
			{
				// If the connection point doesn't exist then create it and cache it
				if (m_ConnectionPoint == null)
				{
					Init();
				}

				// Hook up a sink helper for this listener
				SolvaRix._DHSModelEditorInterfaceEvents_SinkHelper sinkHelper = new SolvaRix._DHSModelEditorInterfaceEvents_SinkHelper();

				// Advise the connection point
				int nCookie;
				m_ConnectionPoint.Advise(sinkHelper, out nCookie);

				// Save the cookie for later use
				sinkHelper.m_dwCookie = nCookie;

				// Save the sink helper so we can disconnect when the user is done handling events
				sinkHelper.m_FeatureSelectionSliderChangeDelegate = eventListener;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}
		/// <summary>
		/// Same as remove_ApplyClick, matching only on m_FeatureSelectionSliderChangeDelegate.
		/// </summary>
		public void remove_FeatureSelectionSliderChange(SolvaRix._DHSModelEditorInterfaceEvents_FeatureSelectionSliderChangeEventHandler eventListener)
		{
			lock(this)
			{
				// If the connection point for the interface does not exist, then there are
				// no event handlers attached.  Return.
				if (m_aEventSinkHelpers == null)
				{
					return;
				}

				int aEventSinkHelpersCount = m_aEventSinkHelpers.Count;
				for(int i = 0; i < aEventSinkHelpersCount; i++)
				{
					SolvaRix._DHSModelEditorInterfaceEvents_SinkHelper sinkHelper =
						((SolvaRix._DHSModelEditorInterfaceEvents_SinkHelper)(
						m_aEventSinkHelpers[i]));
					if ((sinkHelper.m_FeatureSelectionSliderChangeDelegate != null) &&
						sinkHelper.m_FeatureSelectionSliderChangeDelegate.Equals(eventListener))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
						if (aEventSinkHelpersCount == 1)
						{
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
		}
		/// <summary>
		/// Same steps as add_ApplyClick, with the listener stored in m_AnalyzeModelClickDelegate.
		/// </summary>
		public void add_AnalyzeModelClick(SolvaRix._DHSModelEditorInterfaceEvents_AnalyzeModelClickEventHandler eventListener)
		{
			lock(this)
			{
				// If the connection point doesn't exist then create it and cache it
				if (m_ConnectionPoint == null)
				{
					Init();
				}

				// Hook up a sink helper for this listener
				SolvaRix._DHSModelEditorInterfaceEvents_SinkHelper sinkHelper = new SolvaRix._DHSModelEditorInterfaceEvents_SinkHelper();

				// Advise the connection point
				int nCookie;
				m_ConnectionPoint.Advise(sinkHelper, out nCookie);

				// Save the cookie for later use
				sinkHelper.m_dwCookie = nCookie;

				// Save the sink helper so we can disconnect when the user is done handling events
				sinkHelper.m_AnalyzeModelClickDelegate = eventListener;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}
		/// <summary>
		/// Same as remove_ApplyClick, matching only on m_AnalyzeModelClickDelegate.
		/// </summary>
		public void remove_AnalyzeModelClick(SolvaRix._DHSModelEditorInterfaceEvents_AnalyzeModelClickEventHandler eventListener)
		{
			lock(this)
			{
				// If the connection point for the interface does not exist, then there are
				// no event handlers attached.  Return.
				if (m_aEventSinkHelpers == null)
				{
					return;
				}

				int aEventSinkHelpersCount = m_aEventSinkHelpers.Count;
				for(int i = 0; i < aEventSinkHelpersCount; i++)
				{
					SolvaRix._DHSModelEditorInterfaceEvents_SinkHelper sinkHelper =
						((SolvaRix._DHSModelEditorInterfaceEvents_SinkHelper)(
						m_aEventSinkHelpers[i]));
					if ((sinkHelper.m_AnalyzeModelClickDelegate != null) &&
						sinkHelper.m_AnalyzeModelClickDelegate.Equals(eventListener))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
						if (aEventSinkHelpersCount == 1)
						{
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
		}
		/// <summary>
		/// Same steps as add_ApplyClick, with the listener stored in m_ShadingAreaChangeDelegate.
		/// </summary>
		public void add_ShadingAreaChange(SolvaRix._DHSModelEditorInterfaceEvents_ShadingAreaChangeEventHandler eventListener)
		{
			lock(this)
			{
				// If the connection point doesn't exist then create it and cache it
				if (m_ConnectionPoint == null)
				{
					Init();
				}

				// Hook up a sink helper for this listener
				SolvaRix._DHSModelEditorInterfaceEvents_SinkHelper sinkHelper = new SolvaRix._DHSModelEditorInterfaceEvents_SinkHelper();

				// Advise the connection point
				int nCookie;
				m_ConnectionPoint.Advise(sinkHelper, out nCookie);

				// Save the cookie for later use
				sinkHelper.m_dwCookie = nCookie;

				// Save the sink helper so we can disconnect when the user is done handling events
				sinkHelper.m_ShadingAreaChangeDelegate = eventListener;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}
		/// <summary>
		/// Same as remove_ApplyClick, matching only on m_ShadingAreaChangeDelegate.
		/// </summary>
		public void remove_ShadingAreaChange(SolvaRix._DHSModelEditorInterfaceEvents_ShadingAreaChangeEventHandler eventListener)
		{
			lock(this)
			{
				// If the connection point for the interface does not exist, then there are
				// no event handlers attached.  Return.
				if (m_aEventSinkHelpers == null)
				{
					return;
				}

				int aEventSinkHelpersCount = m_aEventSinkHelpers.Count;
				for(int i = 0; i < aEventSinkHelpersCount; i++)
				{
					SolvaRix._DHSModelEditorInterfaceEvents_SinkHelper sinkHelper =
						((SolvaRix._DHSModelEditorInterfaceEvents_SinkHelper)(
						m_aEventSinkHelpers[i]));
					if ((sinkHelper.m_ShadingAreaChangeDelegate != null) &&
						sinkHelper.m_ShadingAreaChangeDelegate.Equals(eventListener))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
						if (aEventSinkHelpersCount == 1)
						{
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// The constructor takes as a paramter the object that connections will be made on.  This object
		/// must support IConnectionPointContainer.
		/// </summary>
		public _DHSModelEditorInterfaceEvents_EventProvider(object objWithConnections)
		{
			// The cast queries the object for IConnectionPointContainer and throws
			// InvalidCastException if the object lacks it. No connection is made until the first
			// add.
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)objWithConnections;
		}

		/// <summary>
		/// If any connections are hooked up when the user is done, then they should Dispose the EventProvider.
		/// </summary>
		public void Dispose()
		{
			// No finalizer is declared, so there is no cleanup to run (C# does not allow calling
			// Finalize directly); SuppressFinalize only takes the object off the queue.
			System.GC.SuppressFinalize(this);
		}
	}
}
