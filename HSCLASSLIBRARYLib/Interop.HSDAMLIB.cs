#pragma warning disable 1591

namespace HSCLASSLIBRARYLib {
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    
    
    [ComImport]
    [TypeIdentifier()]
    [Guid("71D20047-251B-11D4-A247-00105A1CF0EF")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DHSCalibration {
        
        /// <summary>
        /// Writable as well as readable, and the value travels as a 16-bit short.
        /// </summary>
        [DispId(12)]
        short ParameterCount {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(12)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(12)]
            set;
        }
        
        /// <summary>
        /// IndexerName keeps the dispatch property's name as Parameter; each entry is a float
        /// addressed by a short index.
        /// </summary>
        [DispId(23)]
        [IndexerName("Parameter")]
        float this[short Index] {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(23)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(23)]
            set;
        }
        
        /// <summary>
        /// FileName is an optional VARIANT, so it may be omitted or given as any object, such as a
        /// string path; the bool carries the server's success result.
        /// </summary>
        [DispId(21)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool Load([In, Optional, MarshalAs(UnmanagedType.Struct)] object FileName);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(22)]
        bool Save([In, Optional, MarshalAs(UnmanagedType.Struct)] object FileName);
    }
    
    [ComImport]
    [TypeIdentifier()]
    [Guid("9CDD5813-146B-11D3-A0D4-0050046EF497")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DHSDatabase {
        
        [DispId(60)]
        int ViewCount {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(60)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(60)]
            set;
        }

        [DispId(27)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool Load([In, Optional, MarshalAs(UnmanagedType.Struct)] object FileName);
        
        [DispId(28)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool Save([In, Optional, MarshalAs(UnmanagedType.Struct)] object FileName);
        
        /// <summary>
        /// Looks up a view by its string name and returns the HSView interface pointer; there is no
        /// setter, so views cannot be replaced through this property.
        /// </summary>
        [DispId(43)]
        [IndexerName("View")]
        HSView this[[MarshalAs(UnmanagedType.BStr)] string ViewName] {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(43)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// The int-indexed ViewName property is exposed as SpecialName get_/set_ methods because
        /// all indexers in a C# type must share one IndexerName, and View is already used by the
        /// string indexer.
        /// </summary>
        [DispId(61)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        string get_ViewName(int Index);
        
        [DispId(61)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        void set_ViewName(int Index, [MarshalAs(UnmanagedType.BStr)] string p1);
    }
}
