/*
 * Implements the optimizer events interface as a COM sink, so an event raised on it runs the
 * matching delegate field, and an event with no delegate set does nothing. Code that creates a
 * helper fills in the delegates it wants and stores the connection cookie in the same object.
 */
namespace SolvaRix
{
	/// <summary>
	/// ClassInterfaceType.None exposes no generated class interface, so COM reaches the object only
	/// through the events interface it implements.
	/// </summary>
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public sealed class _DHSModelOptimizerInterfaceEvents_SinkHelper
		: SolvaRix._DHSModelOptimizerInterfaceEvents
	{
		/// <summary>
		/// Fields are public so the creating code can assign them directly; unassigned ones stay
		/// null.
		/// </summary>
		public SolvaRix._DHSModelOptimizerInterfaceEvents_ApplyClickEventHandler m_ApplyClickDelegate = null;
		public SolvaRix._DHSModelOptimizerInterfaceEvents_DoneClickEventHandler m_DoneClickDelegate = null;
		public SolvaRix._DHSModelOptimizerInterfaceEvents_ResetClickEventHandler m_ResetClickDelegate = null;
		public SolvaRix._DHSModelOptimizerInterfaceEvents_ResultSelectionChangeEventHandler m_ResultSelectionChangeDelegate = null;
		public SolvaRix._DHSModelOptimizerInterfaceEvents_DetailParametersChangeEventHandler m_DetailParametersChangeDelegate = null;
		public SolvaRix._DHSModelOptimizerInterfaceEvents_OutlineParametersChangeEventHandler m_OutlineParametersChangeDelegate = null;
		/// <summary>
		/// Holds the connection cookie given by whoever advises this sink; it stays 0 until
		/// assigned.
		/// </summary>
		public int m_dwCookie = 0;

		internal _DHSModelOptimizerInterfaceEvents_SinkHelper()
		{
		}

		public void ApplyClick()
		{
			// A DoneClick on a helper holding only m_ApplyClickDelegate just returns.
			if (m_ApplyClickDelegate != null)
			{
				m_ApplyClickDelegate();
			}
		}
		public void DoneClick()
		{
			if (m_DoneClickDelegate != null)
			{
				m_DoneClickDelegate();
			}
		}
		public void ResetClick()
		{
			if (m_ResetClickDelegate != null)
			{
				m_ResetClickDelegate();
			}
		}
		public void ResultSelectionChange()
		{
			if (m_ResultSelectionChangeDelegate != null)
			{
				m_ResultSelectionChangeDelegate();
			}
		}
		public void DetailParametersChange()
		{
			if (m_DetailParametersChangeDelegate != null)
			{
				m_DetailParametersChangeDelegate();
			}
		}
		public void OutlineParametersChange()
		{
			if (m_OutlineParametersChangeDelegate != null)
			{
				m_OutlineParametersChangeDelegate();
			}
		}
	}
}
