/*
 * Declares the dispatch-only COM event interface for a locator object, imported by fixed Guid with
 * ComImport. The object raises each event through IDispatch::Invoke using the listed DispId, so
 * those numbers must stay as they are; method names and declaration order do not matter.
 */
namespace SolvaRix
{
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System;
	[Guid("3D18ECA8-AF0F-11D2-A0F5-00105A1CF0EF")]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface _DHSLocatorEvents
	{
		/// <summary>
		/// Description and CancelDisplay are passed by reference, so a sink can rewrite the message
		/// text or set the flag before the call returns to the raising object.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(-608)]
		void Error(short Number, [MarshalAs(UnmanagedType.BStr)] ref string Description, int Scode, [MarshalAs(UnmanagedType.BStr)] string Source, [MarshalAs(UnmanagedType.BStr)] string HelpFile, int HelpContext, ref bool CancelDisplay);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(1)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		void AskDatabase();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(2)]
		void Done([MarshalAs(UnmanagedType.BStr)] string ProcessName);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(3)]
		void DatabaseChange([MarshalAs(UnmanagedType.BStr)] string ProcessName);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(4)]
		void PropertiesChange([MarshalAs(UnmanagedType.BStr)] string ProcessName);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(5)]
		void SingleExecute([MarshalAs(UnmanagedType.BStr)] string ProcessName, bool Remaining);
	}
}
