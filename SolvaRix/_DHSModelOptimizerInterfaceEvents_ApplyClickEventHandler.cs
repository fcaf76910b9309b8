/*
 * Delegate for the parameterless optimizer ApplyClick event.
 */
namespace SolvaRix
{
	using System.Runtime.InteropServices;
	[ComVisible(false)]
	public delegate void _DHSModelOptimizerInterfaceEvents_ApplyClickEventHandler();
}
