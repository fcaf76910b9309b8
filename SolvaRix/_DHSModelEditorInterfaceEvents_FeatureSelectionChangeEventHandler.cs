/*
 * Delegate for the parameterless FeatureSelectionChange editor event.
 */
namespace SolvaRix
{
	using System.Runtime.InteropServices;
	[ComVisible(false)]
	public delegate void _DHSModelEditorInterfaceEvents_FeatureSelectionChangeEventHandler();
}
