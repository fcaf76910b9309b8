/*
 * Delegate for the parameterless ContourDetectionParametersChange editor event.
 */
namespace SolvaRix
{
	using System.Runtime.InteropServices;
	[ComVisible(false)]
	public delegate void _DHSModelEditorInterfaceEvents_ContourDetectionParametersChangeEventHandler();
}
