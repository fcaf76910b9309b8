/*
 * Declares the hidden, dispatch-only COM interface of a model editor. It is imported by Guid and
 * called late-bound through IDispatch by DispId, so only those numbers have to agree with the COM
 * object. Callers drive it in these ways: building, analysing and cropping a model; showing it
 * modeless or modal and closing it with EndDialog; applying or reverting edits; and editing
 * reference points, per-scene edge paths and a mask. Indexed properties appear as get_/set_ method
 * pairs marked SpecialName that share one DispId. C# cannot declare named properties with
 * parameters, so the setter takes the value as its last argument.
 */
namespace SolvaRix
{
	using HSCLASSLIBRARYLib;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System;
	[Guid("FEFD2761-CAB2-11D3-A0F7-00104B723865")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
	[ComImport]
	public interface _DHSModelEditorInterface
	{
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(33)]
		void BuildModel();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(34)]
		void Hide();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(35)]
		void Show();

		/// <summary>
		/// Takes an hsModelDialogResult, whose only named values are 1 for OK and 2 for Cancel.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(36)]
		void EndDialog(hsModelDialogResult Result);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(37)]
		void Apply();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(38)]
		void AnalyzeModel();

		/// <summary>
		/// Returns the editor's IDispatch marshalled as a plain object; the AddReference flag is
		/// forwarded unchanged to the COM side.
		/// </summary>
		[DispId(39)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetDispatchPointer(bool AddReference);

		/// <summary>
		/// Read-only indexed property: each short index maps to one BSTR message string.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[SpecialName]
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(51)]
		string get_MessageDescription(short Index);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(40)]
		void Revert();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(41)]
		void CropModel();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(42)]
		void ShowModal();

		/// <summary>
		/// Edge paths are kept separately for each hsModelScene, outline (0) or detail (1). The int
		/// returned here is the same type that RemoveModelEdgePath and the edge-path accessors take
		/// as their path index for that scene.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(43)]
		int AddModelEdgePath(hsModelScene ModelScene, int FirstEdgelIndex, int LastEdgelIndex);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(44)]
		void RemoveModelEdgePath(hsModelScene ModelScene, int ModelEdgePathIndex);

		[DispId(45)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void RemoveReferencePoint(short ReferencePointIndex);

		/// <summary>
		/// DispId 52 is shared by this getter and the setter below, forming one indexed property.
		/// For example, set_ReferencePointPositionX(2, 10.5f) writes X of point 2, and
		/// get_ReferencePointPositionX(2) reads it back. Y works the same way through DispId 53.
		/// </summary>
		[DispId(52)]
		[SpecialName]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		float get_ReferencePointPositionX(short ReferencePointIndex);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[SpecialName]
		[DispId(52)]
		void set_ReferencePointPositionX(short ReferencePointIndex, float p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[SpecialName]
		[DispId(53)]
		float get_ReferencePointPositionY(short ReferencePointIndex);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[SpecialName]
		[DispId(53)]
		void set_ReferencePointPositionY(short ReferencePointIndex, float p1);

		/// <summary>
		/// Returns a short, the same type that RemoveReferencePoint and the position accessors use
		/// as a reference point index.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(46)]
		short AddReferencePoint(float X, float Y);

		[SpecialName]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(54)]
		bool get_ModelEdgePathRequired(hsModelScene ModelScene, int ModelEdgePathIndex);

		/// <summary>
		/// The bool value is the trailing p2 argument, after the scene and path index that select
		/// which path is changed.
		/// </summary>
		[DispId(54)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[SpecialName]
		void set_ModelEdgePathRequired(hsModelScene ModelScene, int ModelEdgePathIndex, bool p2);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(55)]
		[SpecialName]
		bool get_ModelEdgePathLocation(hsModelScene ModelScene, int ModelEdgePathIndex);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(55)]
		[SpecialName]
		void set_ModelEdgePathLocation(hsModelScene ModelScene, int ModelEdgePathIndex, bool p2);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(47)]
		void RemoveMask();

		/// <summary>
		/// Returns the mask as an HSImage interface from HSCLASSLIBRARYLib rather than as a
		/// dispatch object.
		/// </summary>
		[DispId(48)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		HSImage CreateMask();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(49)]
		void RefreshDisplay();

		/// <summary>
		/// Counts edge paths for one scene only; outline and detail counts are read separately.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(56)]
		[SpecialName]
		int get_ModelEdgePathCount(hsModelScene ModelScene);
	}
}
