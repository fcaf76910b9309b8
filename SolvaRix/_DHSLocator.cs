#pragma warning disable CS1591

namespace SolvaRix
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System;
    using System.Runtime.InteropServices.ComTypes;
    
    
    /// <summary>
    /// ComImport marks the interface as implemented by a COM object rather than by .NET code. The
    /// Guid is the interface id the runtime asks the object for when a wrapper is cast to this
    /// type, so changing it makes that cast fail. InterfaceIsIDispatch makes every call go through
    /// Invoke with the DispId given on each member.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("3D18ECA7-AF0F-11D2-A0F5-00105A1CF0EF")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DHSLocator
    {
        
        /// <summary>
        /// Dispatched with DispId 123. The float result is whatever the object hands back from the
        /// dispatch call, converted to float.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(123)]
        float Execute();
        
        /// <summary>
        /// Modal is always sent. The three Optional VARIANT parameters may be left out by a C#
        /// caller, in which case Type.Missing is sent, which COM treats as an omitted argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(124)]
        bool ShowProperties(
                    bool Modal, 
                    [Optional()] [MarshalAs(UnmanagedType.Struct)] object Option, 
                    [Optional()] [MarshalAs(UnmanagedType.Struct)] object DisabledTabs, 
                    [Optional()] [MarshalAs(UnmanagedType.Struct)] object DefaultTab);
        
        /// <summary>
        /// FileHandle is typed as the OLE_HANDLE alias, a 32-bit int, and FileName is marshaled as
        /// a BSTR. Both values are passed on every call.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(125)]
        bool LoadConfiguration(
                    [ComAliasName("stdole.OLE_HANDLE")] int FileHandle, 
                    [MarshalAs(UnmanagedType.BStr)] string FileName);
        
        /// <summary>
        /// Mirrors LoadConfiguration with the same parameter types and marshaling, under DispId
        /// 126.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(126)]
        bool SaveConfiguration(
                    [ComAliasName("stdole.OLE_HANDLE")] int FileHandle, 
                    [MarshalAs(UnmanagedType.BStr)] string FileName);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(127)]
        bool HideProperties();
        
        /// <summary>
        /// The result is marshaled as an IDispatch and reaches the caller as a runtime wrapper
        /// object, usable through late binding such as dynamic. AddReference is passed to the
        /// object unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(128)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetDispatchPointer(bool AddReference);
        
        /// <summary>
        /// PropertyExchange is a 64-bit unsigned value passed as is, and PropertyPrefix crosses as
        /// a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(129)]
        void ControlPropertyExchange(
                    ulong PropertyExchange, 
                    [MarshalAs(UnmanagedType.BStr)] string PropertyPrefix);
        
        /// <summary>
        /// Value is marshaled as a VARIANT, so any automation-compatible value can be sent for the
        /// given short Index.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(130)]
        void SetDebugParameter(
                    short Index, 
                    [MarshalAs(UnmanagedType.Struct)] object Value);
        
        /// <summary>
        /// Returns the VARIANT the object produces for Index, boxed as object. The caller must cast
        /// it to the type it expects.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(131)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetDebugParameter(short Index);
        
        /// <summary>
        /// DisplayTopMost is optional and becomes Type.Missing when left out. Modal is always sent.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(132)]
        bool ShowResultsViewer(
                    bool Modal, 
                    [Optional()] [MarshalAs(UnmanagedType.Struct)] object DisplayTopMost);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(133)]
        bool HideResultsViewer();
        
        /// <summary>
        /// FileName is an optional VARIANT rather than a string, so the call can be made with no
        /// argument at all.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(134)]
        bool LoadModelDatabase([Optional()] [MarshalAs(UnmanagedType.Struct)] object FileName);
        
        /// <summary>
        /// Both arguments are optional VARIANTs, so either can be omitted independently.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(135)]
        bool SaveModelDatabase(
                    [Optional()] [MarshalAs(UnmanagedType.Struct)] object FileName, 
                    [Optional()] [MarshalAs(UnmanagedType.Struct)] object pSaveImages);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(136)]
        bool HideModelEditor();
        
        /// <summary>
        /// Model is marshaled as a VARIANT, so the compiler cannot check what kind of value is
        /// passed. The COM object receives it as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(137)]
        bool RemoveModel([MarshalAs(UnmanagedType.Struct)] object Model);
        
        /// <summary>
        /// Model is a VARIANT as in RemoveModel, while ModelName is a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(138)]
        bool RenameModel(
                    [MarshalAs(UnmanagedType.Struct)] object Model, 
                    [MarshalAs(UnmanagedType.BStr)] string ModelName);
        
        /// <summary>
        /// The returned COM pointer is marshaled as an interface and wrapped as
        /// HSModelEditorInterface. Visible and Model are always sent, and DisplayTopMost is
        /// optional.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(139)]
        [return: MarshalAs(UnmanagedType.Interface)]
        SolvaRix.HSModelEditorInterface ShowModelEditor(
                    bool Visible, 
                    [MarshalAs(UnmanagedType.Struct)] object Model, 
                    [Optional()] [MarshalAs(UnmanagedType.Struct)] object DisplayTopMost);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(140)]
        bool NewModelDatabase();
        
        /// <summary>
        /// Returns a float like Execute, converted from the dispatch result.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(141)]
        float Learn();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(142)]
        bool Start();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(143)]
        bool Stop();
        
        /// <summary>
        /// Both FileName and Model are optional VARIANTs.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(144)]
        bool ImportModel(
                    [Optional()] [MarshalAs(UnmanagedType.Struct)] object FileName, 
                    [Optional()] [MarshalAs(UnmanagedType.Struct)] object Model);
        
        /// <summary>
        /// Returns a 16-bit short, so any value it reports lies between -32768 and 32767.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(145)]
        short AddModel([MarshalAs(UnmanagedType.BStr)] string ModelName);
        
        /// <summary>
        /// Model is a VARIANT and NewName a BSTR. The short result is returned as in AddModel.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(146)]
        short CopyModel(
                    [MarshalAs(UnmanagedType.Struct)] object Model, 
                    [MarshalAs(UnmanagedType.BStr)] string NewName);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(147)]
        void Unlearn();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(148)]
        void CompactMemory();
        
        /// <summary>
        /// Running is passed by reference, so after the call the caller's variable holds whatever
        /// value the object wrote back. InstanceCount and Timeout are 16-bit, capping each at
        /// 32767.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(149)]
        short Wait(
                    short InstanceCount, 
                    short Timeout, 
                    ref bool Running);
        
        /// <summary>
        /// Same VARIANT Model parameter as ShowModelEditor, but it takes no visibility or top-most
        /// arguments and returns only a bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(150)]
        bool ShowModelEditorModal([MarshalAs(UnmanagedType.Struct)] object Model);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(151)]
        bool HideModelOptimizer();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(152)]
        bool ShowModelOptimizerModal([MarshalAs(UnmanagedType.Struct)] object Model);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(153)]
        void ModelOptimizerReset();
        
        /// <summary>
        /// The result is wrapped as HSModelOptimizerInterface, with the same parameter pattern as
        /// ShowModelEditor.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(154)]
        [return: MarshalAs(UnmanagedType.Interface)]
        SolvaRix.HSModelOptimizerInterface ShowModelOptimizer(
                    bool Visible, 
                    [MarshalAs(UnmanagedType.Struct)] object Model, 
                    [Optional()] [MarshalAs(UnmanagedType.Struct)] object DisplayTopMost);
        
        /// <summary>
        /// Property getters are declared here as plain methods, so C# code calls them with
        /// parentheses, for example get_InstanceRotation(0), rather than through property syntax.
        /// Each one is dispatched by its own DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(159)]
        float get_InstanceRotation(short InstanceIndex);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(160)]
        float get_InstanceTranslationX(short InstanceIndex);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(161)]
        float get_InstanceTranslationY(short InstanceIndex);
        
        /// <summary>
        /// Returns a short count for one instance. The companion position getters take both that
        /// InstanceIndex and a ReferencePointIndex.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(162)]
        short get_InstanceReferencePointCount(short InstanceIndex);
        
        /// <summary>
        /// X and Y of a reference point come from two separate calls, 163 and 164, each taking the
        /// same pair of indexes.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(163)]
        float get_InstanceReferencePointPositionX(short InstanceIndex, short ReferencePointIndex);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(164)]
        float get_InstanceReferencePointPositionY(short InstanceIndex, short ReferencePointIndex);
        
        /// <summary>
        /// Returns a short per instance, while get_InstanceModelName with DispId 166 returns a BSTR
        /// for the same index.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(165)]
        short get_InstanceModel(short InstanceIndex);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(166)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_InstanceModelName(short InstanceIndex);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(167)]
        float get_InstanceFitQuality(short InstanceIndex);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(168)]
        short get_InstanceSymmetry(short InstanceIndex);
        
        /// <summary>
        /// The getter and set_ModelEnabled below share DispId 169 and form one property pair.
        /// Changing the id on only one of them splits the pair.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(169)]
        bool get_ModelEnabled([MarshalAs(UnmanagedType.Struct)] object Model);
        
        /// <summary>
        /// p1 is the new bool value and Model is a VARIANT, as in the getter.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(169)]
        void set_ModelEnabled([MarshalAs(UnmanagedType.Struct)] object Model, bool p1);
        
        /// <summary>
        /// Unlike its neighbours, this getter takes a short ModelIndex instead of a VARIANT Model.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(170)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ModelName(short ModelIndex);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(171)]
        short get_ModelReferencePointCount([MarshalAs(UnmanagedType.Struct)] object Model);
        
        /// <summary>
        /// X and Y for one model reference point use separate DispIds, 172 and 173, each taking the
        /// VARIANT Model and a short Index.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(172)]
        float get_ModelReferencePointPositionX(
                    [MarshalAs(UnmanagedType.Struct)] object Model, 
                    short Index);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(173)]
        float get_ModelReferencePointPositionY(
                    [MarshalAs(UnmanagedType.Struct)] object Model, 
                    short Index);
        
        /// <summary>
        /// Origin X, rotation and Y use DispIds 174, 175 and 176 in that order, which differs from
        /// the X, Y, rotation order of the names.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(174)]
        float get_ModelOriginPositionX([MarshalAs(UnmanagedType.Struct)] object Model);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(175)]
        float get_ModelOriginRotation([MarshalAs(UnmanagedType.Struct)] object Model);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(176)]
        float get_ModelOriginPositionY([MarshalAs(UnmanagedType.Struct)] object Model);
        
        /// <summary>
        /// Message number and description are read through the same short Index under DispIds 177
        /// and 178.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(177)]
        short get_MessageNumber(short Index);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(178)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_MessageDescription(short Index);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(179)]
        bool get_ModelAutomaticLevels([MarshalAs(UnmanagedType.Struct)] object Model);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(180)]
        short get_ModelOutlineLevel([MarshalAs(UnmanagedType.Struct)] object Model);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(181)]
        short get_ModelDetailLevel([MarshalAs(UnmanagedType.Struct)] object Model);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(182)]
        short get_ModelTrackingInertia([MarshalAs(UnmanagedType.Struct)] object Model);
        
        /// <summary>
        /// The value returned by the object is converted to the hsModelFeatureSelection enum. A
        /// value with no named member still arrives as its number, since C# enums accept any
        /// underlying value.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(183)]
        SolvaRix.hsModelFeatureSelection get_ModelFeatureSelection([MarshalAs(UnmanagedType.Struct)] object Model);
        
        /// <summary>
        /// The four bounding-area edges, bottom, top, left and right, each need their own call and
        /// are returned as shorts.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(184)]
        short get_ModelBoundingAreaBottom([MarshalAs(UnmanagedType.Struct)] object Model);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(185)]
        short get_ModelBoundingAreaTop([MarshalAs(UnmanagedType.Struct)] object Model);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(186)]
        short get_ModelBoundingAreaLeft([MarshalAs(UnmanagedType.Struct)] object Model);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(187)]
        short get_ModelBoundingAreaRight([MarshalAs(UnmanagedType.Struct)] object Model);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(188)]
        float get_InstanceTime(short InstanceIndex);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(189)]
        short get_ModelContrastThreshold([MarshalAs(UnmanagedType.Struct)] object Model);
        
        /// <summary>
        /// Converted to hsContrastThresholdMode in the same way as get_ModelFeatureSelection.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(190)]
        SolvaRix.hsContrastThresholdMode get_ModelContrastThresholdMode([MarshalAs(UnmanagedType.Struct)] object Model);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(191)]
        float get_InstanceMatchQuality(short InstanceIndex);
        
        /// <summary>
        /// The shading-area edges follow the same four-call pattern as the bounding-area edges,
        /// under DispIds 192 to 195.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(192)]
        short get_ModelShadingAreaBottom([MarshalAs(UnmanagedType.Struct)] object Model);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(193)]
        short get_ModelShadingAreaTop([MarshalAs(UnmanagedType.Struct)] object Model);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(194)]
        short get_ModelShadingAreaLeft([MarshalAs(UnmanagedType.Struct)] object Model);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(195)]
        short get_ModelShadingAreaRight([MarshalAs(UnmanagedType.Struct)] object Model);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(196)]
        float get_InstanceClearQuality(short InstanceIndex);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(197)]
        float get_InstanceVisible(short InstanceIndex);
        
        /// <summary>
        /// The four objects are passed as IDispatch by value, not by ref, so the call cannot
        /// replace the caller's references. Anything it returns must come back through those
        /// objects themselves.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(156)]
        void GetInstanceIntrinsicBoundingBox(
                    short InstanceIndex, 
                    [MarshalAs(UnmanagedType.IDispatch)] object P0, 
                    [MarshalAs(UnmanagedType.IDispatch)] object P1, 
                    [MarshalAs(UnmanagedType.IDispatch)] object P2, 
                    [MarshalAs(UnmanagedType.IDispatch)] object P3);
        
        /// <summary>
        /// Hidden in the type library by FHidden. It returns an OLE_HANDLE, a 32-bit int, rather
        /// than a pointer-sized value.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(157)]
        [return: ComAliasName("stdole.OLE_HANDLE")]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        int GetObjectPointer();
        
        /// <summary>
        /// ProcessingFormat is an enum marked In, so it is only sent to the object and never copied
        /// back.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(155)]
        bool GetProcessingFormatEnabled([In] SolvaRix.hsProcessingFormat ProcessingFormat);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(198)]
        float get_InstanceShadingQuality(short InstanceIndex);
        
        /// <summary>
        /// FileName is an optional VARIANT, as in LoadModelDatabase.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(203)]
        bool LoadMaskImage([Optional()] [MarshalAs(UnmanagedType.Struct)] object FileName);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(204)]
        bool ClearMaskImage();
        
        /// <summary>
        /// DispId -552 is the standard ActiveX DISPID_ABOUTBOX id used for a control's About
        /// dialog.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(-552)]
        void AboutBox();
    }
}
