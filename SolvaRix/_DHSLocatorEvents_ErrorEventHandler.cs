/*
 * Delegate matching the Error event signature, whose ref parameters let a handler rewrite
 * Description and set CancelDisplay.
 */
namespace SolvaRix
{
	using System.Runtime.InteropServices;
	[ComVisible(false)]
	public delegate void _DHSLocatorEvents_ErrorEventHandler(short Number, [MarshalAs(UnmanagedType.BStr)] ref string Description, int Scode, [MarshalAs(UnmanagedType.BStr)] string Source, [MarshalAs(UnmanagedType.BStr)] string HelpFile, int HelpContext, ref bool CancelDisplay);
}
