/*
 * Delegate for the parameterless BoundingAreaChange editor event.
 */
namespace SolvaRix
{
	using System.Runtime.InteropServices;
	[ComVisible(false)]
	public delegate void _DHSModelEditorInterfaceEvents_BoundingAreaChangeEventHandler();
}
