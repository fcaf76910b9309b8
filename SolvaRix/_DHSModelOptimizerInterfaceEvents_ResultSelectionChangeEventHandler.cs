/*
 * Delegate for the parameterless optimizer ResultSelectionChange event.
 */
namespace SolvaRix
{
	using System.Runtime.InteropServices;
	[ComVisible(false)]
	public delegate void _DHSModelOptimizerInterfaceEvents_ResultSelectionChangeEventHandler();
}
