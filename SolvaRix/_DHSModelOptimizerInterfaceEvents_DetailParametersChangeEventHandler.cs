/*
 * Delegate for the parameterless optimizer DetailParametersChange event.
 */
namespace SolvaRix
{
	using System.Runtime.InteropServices;
	[ComVisible(false)]
	public delegate void _DHSModelOptimizerInterfaceEvents_DetailParametersChangeEventHandler();
}
