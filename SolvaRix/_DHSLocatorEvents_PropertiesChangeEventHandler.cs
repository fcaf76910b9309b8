/*
 * Delegate mirroring PropertiesChange, receiving the process name as a BSTR string.
 */
namespace SolvaRix
{
	using System.Runtime.InteropServices;
	[ComVisible(false)]
	public delegate void _DHSLocatorEvents_PropertiesChangeEventHandler([MarshalAs(UnmanagedType.BStr)] string ProcessName);
}
