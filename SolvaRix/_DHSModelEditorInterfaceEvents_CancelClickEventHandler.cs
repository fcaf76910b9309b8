/*
 * Delegate for the parameterless CancelClick editor event.
 */
namespace SolvaRix
{
	using System.Runtime.InteropServices;
	[ComVisible(false)]
	public delegate void _DHSModelEditorInterfaceEvents_CancelClickEventHandler();
}
