/*
 * Declares the .NET view of a COM automation control that keeps named processes and raises events
 * about them. The control has three parts here: a dispatch interface for calls into it, a dispatch
 * interface for the events it raises, and one delegate type per event so .NET handlers can be
 * bound. Two enums supply the mode values. Every call is routed through IDispatch by the DispId on
 * each member, so the ids, not the member names or their order, decide which native method runs.
 * This file holds no state or logic; all behavior lives in the native control.
 */
namespace HSPROCESSMANAGERLib
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid must match the interface id in the control's type library. Because of
    /// InterfaceIsIDispatch, calls go through IDispatch::Invoke by DispId, so members can be
    /// reordered freely, but changing an id sends the call to a different native method.
    /// </summary>
    [Guid("C44C2781-96AA-11D2-A0E4-00105A1CF0EF")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface _DHSProcessManager
    {
        [DispId(0x10)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool ShowProperties(bool Modal);
        /// <summary>
        /// FileHandle is a plain int tagged as stdole.OLE_HANDLE, so the type library sees a
        /// handle-typed value while .NET callers pass an integer.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x11)]
        bool LoadConfiguration([ComAliasName("stdole.OLE_HANDLE")] int FileHandle, [MarshalAs(UnmanagedType.BStr)] string FileName);
        [DispId(0x12)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool SaveConfiguration([ComAliasName("stdole.OLE_HANDLE")] int FileHandle, [MarshalAs(UnmanagedType.BStr)] string FileName);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x13)]
        bool HideProperties();
        /// <summary>
        /// DispId 20 is 0x14, which keeps the run of ids from 0x10 to 0x1c contiguous even though
        /// it is written in decimal.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(20)]
        bool RemoveProcess([MarshalAs(UnmanagedType.Struct)] object Process);
        [DispId(0x15)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Reset();
        /// <summary>
        /// NewIndex and the returned value are 16-bit shorts, so indexes are limited to the range
        /// -32768 to 32767.
        /// </summary>
        [DispId(0x16)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short MoveProcess([MarshalAs(UnmanagedType.Struct)] object Process, short NewIndex);
        /// <summary>
        /// The result is marshaled as an IDispatch pointer and arrives as a runtime-callable
        /// wrapper, which holds a COM reference until it is released or collected.
        /// </summary>
        [DispId(0x17)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddProcess([MarshalAs(UnmanagedType.BStr)] string ProcessTypeName, [Optional, MarshalAs(UnmanagedType.Struct), In] object ProcessName);
        [DispId(0x18)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ControlPropertyExchange(ulong PropertyExchange, [MarshalAs(UnmanagedType.BStr)] string PropertyPrefix);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x19)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetDispatchPointer(bool AddReference);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x1a)]
        float Execute([MarshalAs(UnmanagedType.Struct), Optional, In] object From, [Optional, MarshalAs(UnmanagedType.Struct), In] object To);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x1b)]
        bool ShowInterface(bool Modal, [Optional, MarshalAs(UnmanagedType.Struct), In] object DisplayTopMost);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x1c)]
        bool HideInterface();
        /// <summary>
        /// -550 is the standard DISPID_REFRESH id, so containers that call the stock Refresh method
        /// reach this member.
        /// </summary>
        [DispId(-550)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Refresh();
        /// <summary>
        /// SpecialName marks this as the getter of a parameterized property. C# callers still
        /// invoke it as the method get_ProcessTypeName(process).
        /// </summary>
        [DispId(0x23)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ProcessTypeName([MarshalAs(UnmanagedType.Struct)] object Process);
        [DispId(0x24)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short get_ProcessIndex([MarshalAs(UnmanagedType.BStr)] string ProcessName);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x1d)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object DuplicateProcess([MarshalAs(UnmanagedType.Struct)] object Process, [Optional, In, MarshalAs(UnmanagedType.Struct)] object ProcessName);
        /// <summary>
        /// DispId 30 is 0x1e, placed between DuplicateProcess at 0x1d and ImportConfiguration at
        /// 0x1f.
        /// </summary>
        [DispId(30)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool ExportConfiguration([MarshalAs(UnmanagedType.Struct), Optional, In] object FileName, [Optional, MarshalAs(UnmanagedType.Struct), In] object Selection);
        /// <summary>
        /// ImportConfiguration takes a plain bool first, followed by three optional VARIANTs; any
        /// omitted VARIANT needs Type.Missing in C#.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x1f)]
        bool ImportConfiguration(bool DestroyCurrent, [MarshalAs(UnmanagedType.Struct), Optional, In] object FileName, [Optional, MarshalAs(UnmanagedType.Struct), In] object Mode, [MarshalAs(UnmanagedType.Struct), Optional, In] object Selection);
        [DispId(0x20)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string InquireConfiguration([Optional, In, MarshalAs(UnmanagedType.Struct)] object FileName);
        /// <summary>
        /// TypeLibFunc FHidden hides this member and SetDebugParameter from type browsers only;
        /// both can still be called through the interface.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(0x21)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetDebugParameter(short Index);
        [DispId(0x25)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool get_ProcessAvailable([MarshalAs(UnmanagedType.BStr)] string ProcessTypeName);
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(0x26)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetDebugParameter(short Index, [MarshalAs(UnmanagedType.Struct)] object Value);
        /// <summary>
        /// -552 is the standard DISPID_ABOUTBOX id used by containers for the stock About box.
        /// </summary>
        [DispId(-552)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AboutBox();
    }

    /// <summary>
    /// This is the control's event interface, with no FHidden flag. A .NET sink must implement
    /// these DispIds for the control to deliver its notifications.
    /// </summary>
    [Guid("C44C2782-96AA-11D2-A0E4-00105A1CF0EF")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface _DHSProcessManagerEvents
    {
        /// <summary>
        /// -608 is the stock DISPID_ERROREVENT. Description and CancelDisplay are passed by
        /// reference, so a handler's changes to them flow back to the control after the handler
        /// returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(-608)]
        void Error(short Number, [MarshalAs(UnmanagedType.BStr)] ref string Description, int Scode, [MarshalAs(UnmanagedType.BStr)] string Source, [MarshalAs(UnmanagedType.BStr)] string HelpFile, int HelpContext, ref bool CancelDisplay);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void AskDatabase();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(2)]
        void Done([MarshalAs(UnmanagedType.BStr)] string ProcessName);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(3)]
        void DatabaseChange([MarshalAs(UnmanagedType.BStr)] string ProcessName);
        /// <summary>
        /// The Mode argument is passed as hsProcessManagerMode, whose underlying integer must equal
        /// the value the control sends.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(4)]
        void ModeChange(hsProcessManagerMode Mode);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(5)]
        void PropertiesChange([MarshalAs(UnmanagedType.BStr)] string ProcessName);
        /// <summary>
        /// DeviceIndex is a 16-bit value, while IrqCount is a 32-bit count.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(6)]
        void ItiInportInterrupt([MarshalAs(UnmanagedType.BStr)] string ProcessName, short DeviceIndex, int IrqCount);
    }

    /// <summary>
    /// ComVisible(false) keeps the delegates out of any COM export. Each delegate mirrors one
    /// member of _DHSProcessManagerEvents, parameter for parameter, so that member's handler can
    /// bind to it.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DHSProcessManagerEvents_AskDatabaseEventHandler();

    [ComVisible(false)]
    public delegate void _DHSProcessManagerEvents_DatabaseChangeEventHandler([MarshalAs(UnmanagedType.BStr)] string ProcessName);

    [ComVisible(false)]
    public delegate void _DHSProcessManagerEvents_DoneEventHandler([MarshalAs(UnmanagedType.BStr)] string ProcessName);

    /// <summary>
    /// Like the event member, this delegate keeps Description and CancelDisplay as ref parameters,
    /// so a handler can edit the message or set CancelDisplay to true and have the change seen by
    /// the raiser.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DHSProcessManagerEvents_ErrorEventHandler(short Number, [MarshalAs(UnmanagedType.BStr)] ref string Description, int Scode, [MarshalAs(UnmanagedType.BStr)] string Source, [MarshalAs(UnmanagedType.BStr)] string HelpFile, int HelpContext, ref bool CancelDisplay);

    [ComVisible(false)]
    public delegate void _DHSProcessManagerEvents_ItiInportInterruptEventHandler([MarshalAs(UnmanagedType.BStr)] string ProcessName, short DeviceIndex, int IrqCount);

    [ComVisible(false)]
    public delegate void _DHSProcessManagerEvents_ModeChangeEventHandler(hsProcessManagerMode Mode);

    [ComVisible(false)]
    public delegate void _DHSProcessManagerEvents_PropertiesChangeEventHandler([MarshalAs(UnmanagedType.BStr)] string ProcessName);

    /// <summary>
    /// The explicit values must stay equal to the type library's constants, because only the
    /// integer crosses the COM boundary. hsImportModeSkip is 0, so it is also the value of an
    /// unassigned hsProcessManagerImportMode.
    /// </summary>
    public enum hsProcessManagerImportMode
    {
        hsImportModeAsk = 3,
        hsImportModeRename = 2,
        hsImportModeReplace = 1,
        hsImportModeSkip = 0
    }

    /// <summary>
    /// hsModeRunning is 0 and therefore default(hsProcessManagerMode). A field of this type that is
    /// never set reads as running, not interactive.
    /// </summary>
    public enum hsProcessManagerMode
    {
        hsModeInteractive = 1,
        hsModeRunning = 0
    }
}
