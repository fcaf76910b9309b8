/*
 * Delegate for the parameterless ApplyClick editor event.
 */
namespace SolvaRix
{
	using System.Runtime.InteropServices;
	[ComVisible(false)]
	public delegate void _DHSModelEditorInterfaceEvents_ApplyClickEventHandler();
}
