/*
 * Delegate for the parameterless optimizer ResetClick event.
 */
namespace SolvaRix
{
	using System.Runtime.InteropServices;
	[ComVisible(false)]
	public delegate void _DHSModelOptimizerInterfaceEvents_ResetClickEventHandler();
}
