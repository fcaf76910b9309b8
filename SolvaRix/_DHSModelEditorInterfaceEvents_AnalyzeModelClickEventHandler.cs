/*
 * Delegate for the parameterless AnalyzeModelClick editor event.
 */
namespace SolvaRix
{
	using System.Runtime.InteropServices;
	[ComVisible(false)]
	public delegate void _DHSModelEditorInterfaceEvents_AnalyzeModelClickEventHandler();
}
