/*
 * Delegate for the parameterless CoordinateSystemChange editor event.
 */
namespace SolvaRix
{
	using System.Runtime.InteropServices;
	[ComVisible(false)]
	public delegate void _DHSModelEditorInterfaceEvents_CoordinateSystemChangeEventHandler();
}
