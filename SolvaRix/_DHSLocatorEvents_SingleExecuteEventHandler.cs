/*
 * Delegate mirroring SingleExecute: a BSTR process name plus the Remaining flag.
 */
namespace SolvaRix
{
	using System.Runtime.InteropServices;
	[ComVisible(false)]
	public delegate void _DHSLocatorEvents_SingleExecuteEventHandler([MarshalAs(UnmanagedType.BStr)] string ProcessName, bool Remaining);
}
