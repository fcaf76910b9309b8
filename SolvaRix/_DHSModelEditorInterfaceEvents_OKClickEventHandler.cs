/*
 * Delegate for the parameterless OKClick editor event.
 */
namespace SolvaRix
{
	using System.Runtime.InteropServices;
	[ComVisible(false)]
	public delegate void _DHSModelEditorInterfaceEvents_OKClickEventHandler();
}
