/*
 * Declares the optimizer's COM event interface with DispIds 1 to 6: three button clicks and three
 * change notifications. None of them carry data, so a sink must query the optimizer for the new
 * state.
 */
namespace SolvaRix
{
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System;
	[Guid("05C37ADA-9B01-11D5-AFBD-00105A2469A2")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	[ComImport]
	public interface _DHSModelOptimizerInterfaceEvents
	{
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(1)]
		void ApplyClick();

		[DispId(2)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void DoneClick();

		[DispId(3)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void ResetClick();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(4)]
		void ResultSelectionChange();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(5)]
		void DetailParametersChange();

		[DispId(6)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void OutlineParametersChange();
	}
}
