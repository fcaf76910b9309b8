/*
 * Delegate mirroring DatabaseChange, receiving the process name as a BSTR-marshalled string.
 */
namespace SolvaRix
{
	using System.Runtime.InteropServices;
	[ComVisible(false)]
	public delegate void _DHSLocatorEvents_DatabaseChangeEventHandler([MarshalAs(UnmanagedType.BStr)] string ProcessName);
}
