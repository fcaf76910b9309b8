/*
 * Delegate for the parameterless ShadingAreaChange editor event.
 */
namespace SolvaRix
{
	using System.Runtime.InteropServices;
	[ComVisible(false)]
	public delegate void _DHSModelEditorInterfaceEvents_ShadingAreaChangeEventHandler();
}
