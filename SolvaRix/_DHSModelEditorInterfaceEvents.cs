/*
 * Declares the COM event interface through which the model editor notifies a sink, with DispIds 1
 * to 12 that must match what the object passes to IDispatch::Invoke. Every event takes no
 * arguments, so a sink learns only which button was clicked or which setting changed. It must then
 * read any new values back through _DHSModelEditorInterface.
 */
namespace SolvaRix
{
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System;
	[Guid("F2DCA24D-4847-11D4-A0BB-00104B6F3C3B")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	[ComImport]
	public interface _DHSModelEditorInterfaceEvents
	{
		/// <summary>
		/// Apply, OK, Cancel, BuildModel and AnalyzeModel clicks are reported separately from the
		/// change events.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(1)]
		void ApplyClick();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(2)]
		void OKClick();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(3)]
		void CancelClick();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(4)]
		void BuildModelClick();

		[DispId(5)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void BoundingAreaChange();

		[DispId(6)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void FeatureSelectionChange();

		[DispId(7)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void ReferencePointsChange();

		[DispId(8)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void CoordinateSystemChange();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(9)]
		void ContourDetectionParametersChange();

		/// <summary>
		/// Reported with its own DispId 10, separate from FeatureSelectionChange at DispId 6.
		/// </summary>
		[DispId(10)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void FeatureSelectionSliderChange();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(11)]
		void AnalyzeModelClick();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(12)]
		void ShadingAreaChange();
	}
}
