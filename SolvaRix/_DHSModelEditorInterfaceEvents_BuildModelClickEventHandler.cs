/*
 * Delegate for the parameterless BuildModelClick editor event.
 */
namespace SolvaRix
{
	using System.Runtime.InteropServices;
	[ComVisible(false)]
	public delegate void _DHSModelEditorInterfaceEvents_BuildModelClickEventHandler();
}
