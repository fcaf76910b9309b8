/*
 * Declares the hidden, dispatch-only COM interface of a model optimizer, called late-bound by
 * DispIds 14 to 21. Callers show it modeless or modal, apply, reset or update it, and close it.
 * Every member except GetDispatchPointer takes no arguments.
 */
namespace SolvaRix
{
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System;
	[Guid("7C350F69-9177-11D5-AFBC-00105A2469A2")]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComImport]
	public interface _DHSModelOptimizerInterface
	{
		[DispId(14)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void Apply();

		/// <summary>
		/// Same shape as the editor's GetDispatchPointer, but reached through DispId 15 instead of
		/// 39.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(15)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetDispatchPointer(bool AddReference);

		[DispId(16)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void Hide();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(17)]
		void Reset();

		[DispId(18)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void Show();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(19)]
		void ShowModal();

		/// <summary>
		/// Unlike the editor's EndDialog, this one takes no hsModelDialogResult, so no OK or Cancel
		/// outcome is passed in.
		/// </summary>
		[DispId(20)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void EndDialog();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21)]
		void Update();
	}
}
