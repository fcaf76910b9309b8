/*
 * Delegate for the parameterless FeatureSelectionSliderChange editor event.
 */
namespace SolvaRix
{
	using System.Runtime.InteropServices;
	[ComVisible(false)]
	public delegate void _DHSModelEditorInterfaceEvents_FeatureSelectionSliderChangeEventHandler();
}
