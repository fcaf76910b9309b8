/*
 * Delegate for the parameterless optimizer DoneClick event.
 */
namespace SolvaRix
{
	using System.Runtime.InteropServices;
	[ComVisible(false)]
	public delegate void _DHSModelOptimizerInterfaceEvents_DoneClickEventHandler();
}
