namespace HSAPPLICATIONLib {
    
    
    /// <summary>
    ///Dispatch interface _DHSApplicationEvents 
    ///Supports the following IIDs: {9B5AF072-AA1F-11D2-A0EE-00105A1CF0EF}
    ///</summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Int16)(4096)))]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.GuidAttribute("9B5AF072-AA1F-11D2-A0EE-00105A1CF0EF")]
    [System.Runtime.InteropServices.ComImport()]
    public interface _DHSApplicationEvents {
        
        /// <summary>
        ///DISPID: -608
        ///Return type: void
        ///</summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(-608)))]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall|System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        void Error(System.Int16 Number, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref System.String Description, int Scode, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String Source, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String HelpFile, int HelpContext, ref bool CancelDisplay);
        
        /// <summary>
        ///DISPID: 1
        ///Return type: void
        ///</summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((System.Int16)(64)))]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall|System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        void AskDatabase();
        
        /// <summary>
        ///DISPID: 2
        ///Return type: void
        ///</summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(2)))]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall|System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        void Done([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String ProcessName);
        
        /// <summary>
        ///DISPID: 3
        ///Return type: void
        ///</summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(3)))]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall|System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        void DatabaseChange([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String ProcessName);
        
        /// <summary>
        ///DISPID: 4
        ///Return type: void
        ///</summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(4)))]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall|System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        void PropertiesChange([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String ProcessName);
        
        /// <summary>
        ///DISPID: 5
        ///Return type: void
        ///</summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(5)))]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall|System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        void ExplorerSelectionChange();
        
        /// <summary>
        ///DISPID: 6
        ///Return type: void
        ///</summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(6)))]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall|System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        void ProcessManagerModeChange(HSAPPLICATIONLib.hsProcessManagerMode Mode);
        
        /// <summary>
        ///DISPID: 7
        ///Return type: void
        ///</summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(7)))]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall|System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        void ItiInportInterrupt([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String ProcessName, System.Int16 DeviceIndex, int IrqCount);
    }
    
    /// <summary>
    ///Delegate definition for _DHSApplicationEvents_ErrorEventHandler
    ///</summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DHSApplicationEvents_ErrorEventHandler(System.Int16 Number, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref System.String Description, int Scode, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String Source, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String HelpFile, int HelpContext, ref bool CancelDisplay);
    
    /// <summary>
    ///Delegate definition for _DHSApplicationEvents_AskDatabaseEventHandler
    ///</summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DHSApplicationEvents_AskDatabaseEventHandler();
    
    /// <summary>
    ///Delegate definition for _DHSApplicationEvents_DoneEventHandler
    ///</summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DHSApplicationEvents_DoneEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String ProcessName);
    
    /// <summary>
    ///Delegate definition for _DHSApplicationEvents_DatabaseChangeEventHandler
    ///</summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DHSApplicationEvents_DatabaseChangeEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String ProcessName);
    
    /// <summary>
    ///Delegate definition for _DHSApplicationEvents_PropertiesChangeEventHandler
    ///</summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DHSApplicationEvents_PropertiesChangeEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String ProcessName);
    
    /// <summary>
    ///Delegate definition for _DHSApplicationEvents_ExplorerSelectionChangeEventHandler
    ///</summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DHSApplicationEvents_ExplorerSelectionChangeEventHandler();
    
    /// <summary>
    ///Delegate definition for _DHSApplicationEvents_ProcessManagerModeChangeEventHandler
    ///</summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DHSApplicationEvents_ProcessManagerModeChangeEventHandler(HSAPPLICATIONLib.hsProcessManagerMode Mode);
    
    /// <summary>
    ///Delegate definition for _DHSApplicationEvents_ItiInportInterruptEventHandler
    ///</summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DHSApplicationEvents_ItiInportInterruptEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String ProcessName, System.Int16 DeviceIndex, int IrqCount);
}
