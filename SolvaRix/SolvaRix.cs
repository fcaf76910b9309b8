/*
 * Declares runtime-callable wrappers for two COM controls, a model editor and a model optimizer.
 * None of their methods has a managed body; the CLR's COM interop layer forwards each call to the
 * native object. Creating either class with new asks COM to instantiate the coclass identified by
 * its Guid, so the native component must be registered before that succeeds. Each member is bound
 * to a dispatch ID, and getter and setter pairs share one ID as the two halves of an indexed
 * property. The implemented event interfaces let managed handlers subscribe to each control's
 * outgoing events.
 */
namespace SolvaRix
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using HSCLASSLIBRARYLib;

    /// <summary>
    /// ComImport with ClassInterfaceType.None means no class interface is generated, so callers
    /// reach the editor only through the interfaces it implements. The type library flags mark the
    /// class as a creatable control. ComSourceInterfaces names the outgoing events interface, which
    /// the runtime connects when handlers are added through _DHSModelEditorInterfaceEvents_Event.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("FEFD2763-CAB2-11D3-A0F7-00104B723865"), TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl), ComSourceInterfaces("SolvaRix._DHSModelEditorInterfaceEvents\x0\0")]
    public class HSModelEditorInterfaceClass : _DHSModelEditorInterface, HSModelEditorInterface, _DHSModelEditorInterfaceEvents_Event
    {
        /// <summary>
        /// InternalCall with MethodCodeType.Runtime makes the CLR supply the implementation. Every
        /// extern call therefore marshals its arguments and invokes the native member carrying this
        /// DispId, and a failure HRESULT from the native side is raised as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x21)]
        public virtual extern void BuildModel();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x22)]
        public virtual extern void Hide();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x23)]
        public virtual extern void Show();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x24)]
        public virtual extern void EndDialog([In] hsModelDialogResult Result);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x25)]
        public virtual extern void Apply();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x26)]
        public virtual extern void AnalyzeModel();
        /// <summary>
        /// The AddReference flag is passed unchanged to the native method. The returned IDispatch
        /// pointer is handed back wrapped in a managed object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x27)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetDispatchPointer([In] bool AddReference);
        /// <summary>
        /// This is the getter of an indexed property: Index selects the entry, and the native BSTR
        /// result is converted to a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x33)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_MessageDescription([In] short Index);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x28)]
        public virtual extern void Revert();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x29)]
        public virtual extern void CropModel();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2a)]
        public virtual extern void ShowModal();
        /// <summary>
        /// The scene and both edgel indices go straight to the native control, which also produces
        /// the returned int. The other edge path members in this class likewise pair an
        /// hsModelScene with an int path index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2b)]
        public virtual extern int AddModelEdgePath([In] hsModelScene ModelScene, [In] int FirstEdgelIndex, [In] int LastEdgelIndex);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2c)]
        public virtual extern void RemoveModelEdgePath([In] hsModelScene ModelScene, [In] int ModelEdgePathIndex);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2d)]
        public virtual extern void RemoveReferencePoint([In] short ReferencePointIndex);
        /// <summary>
        /// X and Y are separate indexed properties. The get_ and set_ of each share DispId 0x34 or
        /// 0x35, so the runtime dispatches them as a property get or put on one member, with the
        /// short index as its parameter. In each setter the new value p1 follows the index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x34)]
        public virtual extern float get_ReferencePointPositionX([In] short ReferencePointIndex);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x34)]
        public virtual extern void set_ReferencePointPositionX([In] short ReferencePointIndex, [In] float p1);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x35)]
        public virtual extern float get_ReferencePointPositionY([In] short ReferencePointIndex);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x35)]
        public virtual extern void set_ReferencePointPositionY([In] short ReferencePointIndex, [In] float p1);
        /// <summary>
        /// The index returned here is a short, the same type that RemoveReferencePoint and the
        /// position properties take as ReferencePointIndex.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2e)]
        public virtual extern short AddReferencePoint([In] float X, [In] float Y);
        /// <summary>
        /// The Required and Location flags are indexed by both a scene and a path index, and each
        /// get/set pair shares DispId 0x36 or 0x37.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x36)]
        public virtual extern bool get_ModelEdgePathRequired([In] hsModelScene ModelScene, [In] int ModelEdgePathIndex);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x36)]
        public virtual extern void set_ModelEdgePathRequired([In] hsModelScene ModelScene, [In] int ModelEdgePathIndex, [In] bool p2);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x37)]
        public virtual extern bool get_ModelEdgePathLocation([In] hsModelScene ModelScene, [In] int ModelEdgePathIndex);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x37)]
        public virtual extern void set_ModelEdgePathLocation([In] hsModelScene ModelScene, [In] int ModelEdgePathIndex, [In] bool p2);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2f)]
        public virtual extern void RemoveMask();
        /// <summary>
        /// The native result is marshaled as a COM interface pointer and exposed to managed callers
        /// as HSImage.
        /// </summary>
        [DispId(0x30), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern HSImage CreateMask();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x31)]
        public virtual extern void RefreshDisplay();
        /// <summary>
        /// Returns the count for the given scene only, through DispId 0x38.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x38)]
        public virtual extern int get_ModelEdgePathCount([In] hsModelScene ModelScene);
    }

    /// <summary>
    /// Applies the same wrapper pattern to the optimizer control, with its own Guid and events
    /// interface. Its DispIds of 14 to 21 are resolved against its own dispatch interface, so they
    /// may overlap the editor's numbering without conflict.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("7C350F6B-9177-11D5-AFBC-00105A2469A2"), TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl), ComSourceInterfaces("SolvaRix._DHSModelOptimizerInterfaceEvents\x0\0")]
    public class HSModelOptimizerInterfaceClass : _DHSModelOptimizerInterface, HSModelOptimizerInterface, _DHSModelOptimizerInterfaceEvents_Event
    {
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Apply();
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetDispatchPointer([In] bool AddReference);
        [DispId(16), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Hide();
        [DispId(17), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Reset();
        [DispId(18), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Show();
        [DispId(19), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ShowModal();
        /// <summary>
        /// Unlike the editor's EndDialog, this one takes no result argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(20)]
        public virtual extern void EndDialog();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(21)]
        public virtual extern void Update();
    }
}
