/*
 * Delegate for the parameterless optimizer OutlineParametersChange event.
 */
namespace SolvaRix
{
	using System.Runtime.InteropServices;
	[ComVisible(false)]
	public delegate void _DHSModelOptimizerInterfaceEvents_OutlineParametersChangeEventHandler();
}
