/*
 * Delegate mirroring the Done event, receiving the process name as BSTR.
 */
namespace SolvaRix
{
	using System.Runtime.InteropServices;
	[ComVisible(false)]
	public delegate void _DHSLocatorEvents_DoneEventHandler([MarshalAs(UnmanagedType.BStr)] string ProcessName);
}
