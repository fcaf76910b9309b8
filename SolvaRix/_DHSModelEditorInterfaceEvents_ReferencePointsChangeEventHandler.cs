/*
 * Delegate for the parameterless ReferencePointsChange editor event.
 */
namespace SolvaRix
{
	using System.Runtime.InteropServices;
	[ComVisible(false)]
	public delegate void _DHSModelEditorInterfaceEvents_ReferencePointsChangeEventHandler();
}
