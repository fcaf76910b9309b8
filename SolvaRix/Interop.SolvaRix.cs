/*
 * Declares a managed class bound to a creatable COM ActiveX control. The attributes tie the class
 * to a registered COM class by its GUID, suppress a generated class interface, and name an event
 * source interface as a double-null-terminated list. Each method is an extern, runtime-implemented
 * call that the interop layer forwards to the native object, and no fields are declared here, so
 * any state the calls act on is held by that object. Values cross the boundary as BSTR strings,
 * VARIANTs for the object parameters, 16-bit integers, single-precision floats, enums and dispatch
 * interfaces. Late-bound calls are matched to members by the DispId numbers, not by name or
 * declaration order, so members can be reordered but the numbers must not change.
 */
namespace SolvaRix {
    [
        System.Runtime.InteropServices.ComImport(),
        System.Runtime.InteropServices.ComSourceInterfaces("SolvaRix._DHSLocatorEvents\0\0"),
        System.Runtime.InteropServices.Guid("3D18ECA6-AF0F-11D2-A0F5-00105A1CF0EF"),
        System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate | System.Runtime.InteropServices.TypeLibTypeFlags.FControl),
        System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)
    ]
    public class HSLocatorClass : SolvaRix._DHSLocator, SolvaRix.HSLocator, SolvaRix._DHSLocatorEvents_Event {
        // Methods
        [
            System.Runtime.InteropServices.DispId(123),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)
        ]
        public virtual extern System.Single Execute();
        /// <summary>
        /// Modal is required, while the other three arguments are In and Optional VARIANTs that the
        /// caller may leave out; they travel only into the native call. PreserveSig keeps the
        /// declared signature, so the runtime does not rebuild it around an HRESULT, and the bool
        /// is the whole result the caller sees.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(124),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)
        ]
        public virtual extern bool ShowProperties(bool Modal, [
            System.Runtime.InteropServices.In(),
            System.Runtime.InteropServices.Optional(),
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)
        ] object Option, [
            System.Runtime.InteropServices.In(),
            System.Runtime.InteropServices.Optional(),
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)
        ] object DisabledTabs, [
            System.Runtime.InteropServices.In(),
            System.Runtime.InteropServices.Optional(),
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)
        ] object DefaultTab);
        /// <summary>
        /// FileHandle carries the stdole OLE_HANDLE alias, so it crosses as a 32-bit integer
        /// handle, and FileName goes as a BSTR. Both are required here, unlike the file names of
        /// the model database calls further down, which are optional VARIANTs.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(125),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)
        ]
        public virtual extern bool LoadConfiguration([System.Runtime.InteropServices.ComAliasName("stdole.OLE_HANDLE")] int FileHandle, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);
        /// <summary>
        /// Same parameter shapes as LoadConfiguration, an OLE_HANDLE integer followed by a BSTR, so
        /// code that prepares arguments for one can prepare them for the other in the same way.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(126),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)
        ]
        public virtual extern bool SaveConfiguration([System.Runtime.InteropServices.ComAliasName("stdole.OLE_HANDLE")] int FileHandle, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);
        /// <summary>
        /// Takes no arguments; the declared bool is the only thing returned, and with PreserveSig
        /// no HRESULT translation is applied on the way back.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(127),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)
        ]
        public virtual extern bool HideProperties();
        /// <summary>
        /// The returned interface is marshalled as IDispatch and comes back as a plain object
        /// wrapping that pointer. AddReference is passed through unchanged to the native call.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(128),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)
        ]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object GetDispatchPointer(bool AddReference);
        /// <summary>
        /// PropertyExchange is an unsigned 64-bit value passed by value and PropertyPrefix a BSTR.
        /// Nothing is returned, so any effect of this call can only be observed through later
        /// calls.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(129),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)
        ]
        public virtual extern void ControlPropertyExchange(ulong PropertyExchange, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string PropertyPrefix);
        /// <summary>
        /// Index is a signed 16-bit value, so only -32768 to 32767 can be passed. Value goes as a
        /// VARIANT, which lets any automation-compatible type through; GetDebugParameter takes the
        /// same Int16 index type.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(130),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)
        ]
        public virtual extern void SetDebugParameter(System.Int16 Index, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Value);
        /// <summary>
        /// The VARIANT result is converted to a managed object whose runtime type depends on what
        /// the native side stored, so callers must check or cast it before use.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(131),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)
        ]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetDebugParameter(System.Int16 Index);
        /// <summary>
        /// Modal is required and DisplayTopMost is an optional VARIANT; ShowModelEditor and
        /// ShowModelOptimizer take a DisplayTopMost argument of the same optional form.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(132),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)
        ]
        public virtual extern bool ShowResultsViewer(bool Modal, [
            System.Runtime.InteropServices.In(),
            System.Runtime.InteropServices.Optional(),
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)
        ] object DisplayTopMost);
        /// <summary>
        /// Parameterless call whose result is only the declared bool.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(133),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)
        ]
        public virtual extern bool HideResultsViewer();
        /// <summary>
        /// FileName is an optional VARIANT rather than a BSTR, so the call can be made with no
        /// argument at all; the behaviour in that case is left to the native object.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(134),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)
        ]
        public virtual extern bool LoadModelDatabase([
            System.Runtime.InteropServices.In(),
            System.Runtime.InteropServices.Optional(),
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)
        ] object FileName);
        /// <summary>
        /// Both arguments are optional VARIANTs and can be omitted independently; to skip FileName
        /// but pass pSaveImages, a C# caller uses a named argument.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(135),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)
        ]
        public virtual extern bool SaveModelDatabase([
            System.Runtime.InteropServices.In(),
            System.Runtime.InteropServices.Optional(),
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)
        ] object FileName, [
            System.Runtime.InteropServices.In(),
            System.Runtime.InteropServices.Optional(),
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)
        ] object pSaveImages);
        /// <summary>
        /// Parameterless call returning the declared bool.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(136),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)
        ]
        public virtual extern bool HideModelEditor();
        /// <summary>
        /// Model is a required VARIANT, the same form used by the model property accessors below,
        /// so any value given here is passed to those calls in the same way.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(137),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)
        ]
        public virtual extern bool RemoveModel([
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)
        ] object Model);
        /// <summary>
        /// Model goes as a VARIANT and ModelName as a BSTR; both are required.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(138),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)
        ]
        public virtual extern bool RenameModel([
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)
        ] object Model, [
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)
        ] string ModelName);
        /// <summary>
        /// Returns an interface pointer marshalled as UnmanagedType.Interface, which the runtime
        /// wraps in an object typed as HSModelEditorInterface. Visible and Model are required; only
        /// DisplayTopMost may be omitted.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(139),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)
        ]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern SolvaRix.HSModelEditorInterface ShowModelEditor(bool Visible, [
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)
        ] object Model, [
            System.Runtime.InteropServices.In(),
            System.Runtime.InteropServices.Optional(),
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)
        ] object DisplayTopMost);
        /// <summary>
        /// Parameterless call returning the declared bool.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(140),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)
        ]
        public virtual extern bool NewModelDatabase();
        /// <summary>
        /// Returns a 32-bit float, as Execute does, rather than the bool used by most other
        /// operations here.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(141),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)
        ]
        public virtual extern System.Single Learn();
        /// <summary>
        /// Parameterless call returning the declared bool.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(142),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)
        ]
        public virtual extern bool Start();
        /// <summary>
        /// Parameterless call returning the declared bool; it shares the same empty signature as
        /// Start.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(143),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)
        ]
        public virtual extern bool Stop();
        /// <summary>
        /// Both FileName and Model are optional VARIANTs, so the call may be made with either, both
        /// or neither.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(144),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)
        ]
        public virtual extern bool ImportModel([
            System.Runtime.InteropServices.In(),
            System.Runtime.InteropServices.Optional(),
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)
        ] object FileName, [
            System.Runtime.InteropServices.In(),
            System.Runtime.InteropServices.Optional(),
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)
        ] object Model);
        /// <summary>
        /// ModelName goes as a BSTR and the result is a signed 16-bit integer, the same type
        /// AddModel and CopyModel both return.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(145),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)
        ]
        public virtual extern System.Int16 AddModel([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ModelName);
        /// <summary>
        /// Model is a VARIANT and NewName a BSTR; like AddModel, the result is an Int16.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(146),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)
        ]
        public virtual extern System.Int16 CopyModel([
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)
        ] object Model, [
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)
        ] string NewName);
        /// <summary>
        /// Returns nothing, so the caller gets no result from this call itself.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(147),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)
        ]
        public virtual extern void Unlearn();
        /// <summary>
        /// Returns nothing and takes no arguments.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(148),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)
        ]
        public virtual extern void CompactMemory();
        /// <summary>
        /// InstanceCount and Timeout are Int16, so each is capped at 32767. Running is passed by
        /// reference: the caller must assign it before the call, and the native side can write into
        /// that variable, so its value should be read after the call returns.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(149),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)
        ]
        public virtual extern System.Int16 Wait(System.Int16 InstanceCount, System.Int16 Timeout, ref bool Running);
        /// <summary>
        /// Model is a required VARIANT and the result is the declared bool, unlike ShowModelEditor,
        /// which returns an interface.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(150),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)
        ]
        public virtual extern bool ShowModelEditorModal([
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)
        ] object Model);
        /// <summary>
        /// Parameterless call returning the declared bool.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(151),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)
        ]
        public virtual extern bool HideModelOptimizer();
        /// <summary>
        /// Model is a required VARIANT; returns a bool, unlike ShowModelOptimizer, which returns an
        /// interface.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(152),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)
        ]
        public virtual extern bool ShowModelOptimizerModal([
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)
        ] object Model);
        /// <summary>
        /// Takes no arguments and returns nothing.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(153),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)
        ]
        public virtual extern void ModelOptimizerReset();
        /// <summary>
        /// Same argument shape as ShowModelEditor; the returned COM interface pointer is wrapped as
        /// HSModelOptimizerInterface.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(154),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)
        ]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern SolvaRix.HSModelOptimizerInterface ShowModelOptimizer(bool Visible, [
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)
        ] object Model, [
            System.Runtime.InteropServices.In(),
            System.Runtime.InteropServices.Optional(),
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)
        ] object DisplayTopMost);
        /// <summary>
        /// SpecialName marks this as the get accessor of a parameterized COM property, keyed by a
        /// 16-bit InstanceIndex and returning a single-precision value. Its DispId jumps from 154
        /// to 159; the ids 155 to 157 are used by members declared further down.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(159),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
            System.Runtime.CompilerServices.SpecialName
        ]
        public virtual extern System.Single get_InstanceRotation(System.Int16 InstanceIndex);
        /// <summary>
        /// Same accessor pattern as get_InstanceRotation; X and Y are separate calls, so reading a
        /// position takes two round trips to the native object.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(160),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
            System.Runtime.CompilerServices.SpecialName
        ]
        public virtual extern System.Single get_InstanceTranslationX(System.Int16 InstanceIndex);
        /// <summary>
        /// Y counterpart of get_InstanceTranslationX, with the same Int16 index and float result.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(161),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
            System.Runtime.CompilerServices.SpecialName
        ]
        public virtual extern System.Single get_InstanceTranslationY(System.Int16 InstanceIndex);
        /// <summary>
        /// Returns an Int16 count for the instance, the same type as the ReferencePointIndex taken
        /// by the two position accessors that follow.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(162),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
            System.Runtime.CompilerServices.SpecialName
        ]
        public virtual extern System.Int16 get_InstanceReferencePointCount(System.Int16 InstanceIndex);
        /// <summary>
        /// Takes two Int16 indices, the instance and then the reference point within it, and
        /// returns the X coordinate as a float.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(163),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
            System.Runtime.CompilerServices.SpecialName
        ]
        public virtual extern System.Single get_InstanceReferencePointPositionX(System.Int16 InstanceIndex, System.Int16 ReferencePointIndex);
        /// <summary>
        /// Y counterpart of the call above, with the same two indices in the same order.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(164),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
            System.Runtime.CompilerServices.SpecialName
        ]
        public virtual extern System.Single get_InstanceReferencePointPositionY(System.Int16 InstanceIndex, System.Int16 ReferencePointIndex);
        /// <summary>
        /// Returns an Int16, the same type as the ModelIndex parameter of get_ModelName.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(165),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
            System.Runtime.CompilerServices.SpecialName
        ]
        public virtual extern System.Int16 get_InstanceModel(System.Int16 InstanceIndex);
        /// <summary>
        /// The BSTR result is converted to a managed string by the marshaller.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(166),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
            System.Runtime.CompilerServices.SpecialName
        ]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_InstanceModelName(System.Int16 InstanceIndex);
        /// <summary>
        /// Float result keyed by the Int16 InstanceIndex, like the other instance quality
        /// accessors.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(167),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
            System.Runtime.CompilerServices.SpecialName
        ]
        public virtual extern System.Single get_InstanceFitQuality(System.Int16 InstanceIndex);
        /// <summary>
        /// Returns an Int16 rather than a float, unlike the quality accessors.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(168),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
            System.Runtime.CompilerServices.SpecialName
        ]
        public virtual extern System.Int16 get_InstanceSymmetry(System.Int16 InstanceIndex);
        /// <summary>
        /// Shares DispId 169 with set_ModelEnabled; under IDispatch a property get and put are told
        /// apart by the invoke flags, so both accessors must keep the same number.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(169),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
            System.Runtime.CompilerServices.SpecialName
        ]
        public virtual extern bool get_ModelEnabled([
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)
        ] object Model);
        /// <summary>
        /// Put accessor of the same property: the indexing argument Model comes first and the new
        /// value p1 last, following the COM property-put convention.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(169),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
            System.Runtime.CompilerServices.SpecialName
        ]
        public virtual extern void set_ModelEnabled([
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)
        ] object Model, bool p1);
        /// <summary>
        /// Keyed by an Int16 ModelIndex, whereas most other model accessors take the model as a
        /// VARIANT.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(170),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
            System.Runtime.CompilerServices.SpecialName
        ]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_ModelName(System.Int16 ModelIndex);
        /// <summary>
        /// Returns an Int16 count, the same type as the Index passed to the two position accessors
        /// that follow.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(171),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
            System.Runtime.CompilerServices.SpecialName
        ]
        public virtual extern System.Int16 get_ModelReferencePointCount([
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)
        ] object Model);
        /// <summary>
        /// Model is a VARIANT and Index an Int16; the X coordinate comes back as a float.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(172),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
            System.Runtime.CompilerServices.SpecialName
        ]
        public virtual extern System.Single get_ModelReferencePointPositionX([
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)
        ] object Model, System.Int16 Index);
        /// <summary>
        /// Y counterpart of get_ModelReferencePointPositionX, with the same arguments in the same
        /// order.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(173),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
            System.Runtime.CompilerServices.SpecialName
        ]
        public virtual extern System.Single get_ModelReferencePointPositionY([
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)
        ] object Model, System.Int16 Index);
        /// <summary>
        /// Float result for the model passed as a VARIANT; X, Y and rotation of the origin are read
        /// by three separate calls.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(174),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
            System.Runtime.CompilerServices.SpecialName
        ]
        public virtual extern System.Single get_ModelOriginPositionX([
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)
        ] object Model);
        /// <summary>
        /// Its DispId, 175, sits between the X (174) and Y (176) accessors; members are matched by
        /// number, not by grouping or order.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(175),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
            System.Runtime.CompilerServices.SpecialName
        ]
        public virtual extern System.Single get_ModelOriginRotation([
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)
        ] object Model);
        /// <summary>
        /// Y counterpart of get_ModelOriginPositionX.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(176),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
            System.Runtime.CompilerServices.SpecialName
        ]
        public virtual extern System.Single get_ModelOriginPositionY([
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)
        ] object Model);
        /// <summary>
        /// Takes an Int16 Index and returns an Int16; get_MessageDescription takes the same index
        /// type.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(177),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
            System.Runtime.CompilerServices.SpecialName
        ]
        public virtual extern System.Int16 get_MessageNumber(System.Int16 Index);
        /// <summary>
        /// Same Int16 index as get_MessageNumber; the BSTR result is converted to a managed string.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(178),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
            System.Runtime.CompilerServices.SpecialName
        ]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_MessageDescription(System.Int16 Index);
        /// <summary>
        /// Bool accessor for the model passed as a VARIANT.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(179),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
            System.Runtime.CompilerServices.SpecialName
        ]
        public virtual extern bool get_ModelAutomaticLevels([
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)
        ] object Model);
        /// <summary>
        /// Int16 accessor for the model passed as a VARIANT.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(180),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
            System.Runtime.CompilerServices.SpecialName
        ]
        public virtual extern System.Int16 get_ModelOutlineLevel([
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)
        ] object Model);
        /// <summary>
        /// Same shape as get_ModelOutlineLevel.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(181),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
            System.Runtime.CompilerServices.SpecialName
        ]
        public virtual extern System.Int16 get_ModelDetailLevel([
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)
        ] object Model);
        /// <summary>
        /// Int16 accessor for the model passed as a VARIANT.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(182),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
            System.Runtime.CompilerServices.SpecialName
        ]
        public virtual extern System.Int16 get_ModelTrackingInertia([
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)
        ] object Model);
        /// <summary>
        /// The native integer is cast onto the hsModelFeatureSelection enum without a range check,
        /// so a value outside its named members can still arrive and should be handled.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(183),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
            System.Runtime.CompilerServices.SpecialName
        ]
        public virtual extern SolvaRix.hsModelFeatureSelection get_ModelFeatureSelection([
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)
        ] object Model);
        /// <summary>
        /// One edge of a rectangle as an Int16; the four edges come from four separate calls, so a
        /// full rectangle costs four round trips.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(184),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
            System.Runtime.CompilerServices.SpecialName
        ]
        public virtual extern System.Int16 get_ModelBoundingAreaBottom([
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)
        ] object Model);
        /// <summary>
        /// Top edge, same shape as get_ModelBoundingAreaBottom.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(185),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
            System.Runtime.CompilerServices.SpecialName
        ]
        public virtual extern System.Int16 get_ModelBoundingAreaTop([
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)
        ] object Model);
        /// <summary>
        /// Left edge, same shape as the other bounding area accessors.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(186),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
            System.Runtime.CompilerServices.SpecialName
        ]
        public virtual extern System.Int16 get_ModelBoundingAreaLeft([
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)
        ] object Model);
        /// <summary>
        /// Right edge, completing the four bounding area calls.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(187),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
            System.Runtime.CompilerServices.SpecialName
        ]
        public virtual extern System.Int16 get_ModelBoundingAreaRight([
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)
        ] object Model);
        /// <summary>
        /// Float result keyed by the Int16 InstanceIndex.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(188),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
            System.Runtime.CompilerServices.SpecialName
        ]
        public virtual extern System.Single get_InstanceTime(System.Int16 InstanceIndex);
        /// <summary>
        /// Int16 accessor for the model passed as a VARIANT; the matching mode is read separately
        /// through get_ModelContrastThresholdMode.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(189),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
            System.Runtime.CompilerServices.SpecialName
        ]
        public virtual extern System.Int16 get_ModelContrastThreshold([
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)
        ] object Model);
        /// <summary>
        /// The result is an hsContrastThresholdMode enum; as with any enum filled from native code,
        /// unnamed values can arrive.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(190),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
            System.Runtime.CompilerServices.SpecialName
        ]
        public virtual extern SolvaRix.hsContrastThresholdMode get_ModelContrastThresholdMode([
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)
        ] object Model);
        /// <summary>
        /// Float result keyed by the Int16 InstanceIndex, like the other instance quality
        /// accessors.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(191),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
            System.Runtime.CompilerServices.SpecialName
        ]
        public virtual extern System.Single get_InstanceMatchQuality(System.Int16 InstanceIndex);
        /// <summary>
        /// Bottom edge of the shading area as an Int16; same four-call pattern as the bounding area
        /// accessors.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(192),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
            System.Runtime.CompilerServices.SpecialName
        ]
        public virtual extern System.Int16 get_ModelShadingAreaBottom([
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)
        ] object Model);
        /// <summary>
        /// Top edge of the shading area.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(193),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
            System.Runtime.CompilerServices.SpecialName
        ]
        public virtual extern System.Int16 get_ModelShadingAreaTop([
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)
        ] object Model);
        /// <summary>
        /// Left edge of the shading area.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(194),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
            System.Runtime.CompilerServices.SpecialName
        ]
        public virtual extern System.Int16 get_ModelShadingAreaLeft([
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)
        ] object Model);
        /// <summary>
        /// Right edge of the shading area.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(195),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
            System.Runtime.CompilerServices.SpecialName
        ]
        public virtual extern System.Int16 get_ModelShadingAreaRight([
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)
        ] object Model);
        /// <summary>
        /// Float result keyed by the Int16 InstanceIndex.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(196),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
            System.Runtime.CompilerServices.SpecialName
        ]
        public virtual extern System.Single get_InstanceClearQuality(System.Int16 InstanceIndex);
        /// <summary>
        /// Returns a Single like the quality accessors around it, not a bool.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(197),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
            System.Runtime.CompilerServices.SpecialName
        ]
        public virtual extern System.Single get_InstanceVisible(System.Int16 InstanceIndex);
        /// <summary>
        /// The four P arguments are passed by value as IDispatch pointers and the method returns
        /// nothing, so any output can reach the caller only through those objects.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(156),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)
        ]
        public virtual extern void GetInstanceIntrinsicBoundingBox(System.Int16 InstanceIndex, [
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)
        ] object P0, [
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)
        ] object P1, [
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)
        ] object P2, [
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)
        ] object P3);
        /// <summary>
        /// FHidden keeps this member out of type browsers; the result is an int with the OLE_HANDLE
        /// alias, so it is a 32-bit value.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(157),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
            System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)
        ]
        [return: System.Runtime.InteropServices.ComAliasName("stdole.OLE_HANDLE")]
        public virtual extern int GetObjectPointer();
        /// <summary>
        /// The hsProcessingFormat argument crosses as its underlying integer, and the bool reports
        /// the answer for that one format.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(155),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)
        ]
        public virtual extern bool GetProcessingFormatEnabled(SolvaRix.hsProcessingFormat ProcessingFormat);
        /// <summary>
        /// Float result keyed by the Int16 InstanceIndex.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(198),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
            System.Runtime.CompilerServices.SpecialName
        ]
        public virtual extern System.Single get_InstanceShadingQuality(System.Int16 InstanceIndex);
        /// <summary>
        /// FileName is an optional VARIANT, so the call may be made with no argument.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(203),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)
        ]
        public virtual extern bool LoadMaskImage([
            System.Runtime.InteropServices.In(),
            System.Runtime.InteropServices.Optional(),
            System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)
        ] object FileName);
        /// <summary>
        /// Parameterless call returning the declared bool.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(204),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)
        ]
        public virtual extern bool ClearMaskImage();
        /// <summary>
        /// DispId -552 is the standard ActiveX about-box dispatch id, so containers can invoke this
        /// member by that number without knowing its name.
        /// </summary>
        [
            System.Runtime.InteropServices.DispId(-552),
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)
        ]
        public virtual extern void AboutBox();
    }
}
