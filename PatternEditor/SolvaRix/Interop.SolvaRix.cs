/*
 * Declares the late-bound dispatch interface of a locator COM object together with one of its
 * enumerations. Through it, managed code manages the object's model database and model editor.
 * Callers set or read the database file name, load and save it, check the modified flag, count the
 * models and name them by index, and show or hide the editor. Each member is dispatched by its
 * DispId, so these numbers have to match the object's type library. The enum's integer values
 * likewise travel unchanged to and from the object.
 */
#pragma warning disable 1591

namespace SolvaRix
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    
    
    [ComImport]
    [TypeIdentifier()]
    [Guid("3D18ECA7-AF0F-11D2-A0F5-00105A1CF0EF")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DHSLocator
    {
        /// <summary>
        /// Writable as well as readable, carried as a 16-bit short.
        /// </summary>
        [DispId(42)]
        short ModelCount
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(42)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(42)]
            set;
        }
        
        [DispId(54)]
        bool ModelEditorActive
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(54)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(54)]
            set;
        }
        
        /// <summary>
        /// Marshalled as a BSTR in both directions.
        /// </summary>
        [DispId(65)]
        string ModelDatabaseFileName
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(65)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(65)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Writable too, so a caller can set or clear the flag itself.
        /// </summary>
        [DispId(74)]
        bool ModelDatabaseModified
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(74)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(74)]
            set;
        }
        
        /// <summary>
        /// Debug values are addressed by a short index and carried as VARIANTs, so any type the
        /// object accepts can be passed in or returned as object.
        /// </summary>
        [DispId(130)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetDebugParameter(short Index, [MarshalAs(UnmanagedType.Struct)] object Value);
        
        [DispId(131)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        object GetDebugParameter(short Index);
        
        [DispId(134)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool LoadModelDatabase([In, Optional, MarshalAs(UnmanagedType.Struct)] object FileName);
        
        /// <summary>
        /// Both arguments are optional VARIANTs and may be left out; the bool carries whether the
        /// save succeeded.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(135)]
        bool SaveModelDatabase([In, Optional, MarshalAs(UnmanagedType.Struct)] object FileName, [In, Optional, MarshalAs(UnmanagedType.Struct)] object pSaveImages);
        
        [DispId(136)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool HideModelEditor();
        
        /// <summary>
        /// Visible goes as a bool, while Model and the optional DisplayTopMost go as VARIANTs; the
        /// returned editor is marshalled as a COM interface pointer.
        /// </summary>
        [DispId(139)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        HSModelEditorInterface ShowModelEditor(bool Visible, [MarshalAs(UnmanagedType.Struct)] object Model, [In, Optional, MarshalAs(UnmanagedType.Struct)] object DisplayTopMost);
        
        /// <summary>
        /// Read-only names indexed by a short model index, exposed under the dispatch name
        /// ModelName.
        /// </summary>
        [DispId(170)]
        [IndexerName("ModelName")]
        string this[short ModelIndex]
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(170)]
            get;
        }
    }
    
    /// <summary>
    /// Type equivalence is keyed on the scope GUID and type name given here, so this enum matches
    /// the library's own enum across assemblies.
    /// </summary>
    [TypeIdentifier("3d18eca4-af0f-11d2-a0f5-00105a1cf0ef", "SolvaRix.hsDisplayCalibrationMode")]
    public enum hsDisplayCalibrationMode
    {
        
        /// <summary>
        /// The values 0, 1 and 2 pass to the COM side as they are, so they must not be renumbered.
        /// </summary>
        hsDisplayUncalibrated = 0,
        
        hsDisplayCalibrated = 1,
        
        hsDisplayUserSelected = 2,
    }
}
