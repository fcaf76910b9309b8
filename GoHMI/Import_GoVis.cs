/*
 * Binds the native GoVisualizer.dll drawing library as one static class of P/Invoke entries for
 * windows, camera, axis cube, scalar bar, callbacks and elements, many of them with a 2D twin
 * bound to a separate export. The native side owns every window and element; managed code keeps
 * only the Int32 IDs that create and add calls write back, or that GetIDFromIndex returns, and
 * passes them to later calls. Each entry returns the native Int32 status, and only the two window
 * create wrappers can replace it with a managed code. Exports that take pointers sit behind public
 * wrappers that pin the caller's arrays with fixed for one call.
 */
using System;
using System.Runtime.InteropServices;

namespace GoHMI
{
    /// <summary>
    /// Has no fields, so nothing is cached or synchronised on the managed side. Two calls with the
    /// same ID reach the same native object only through the library's own state. The unsafe
    /// members need the project to allow unsafe code. Every import names its export through
    /// EntryPoint, so a managed name may differ from the native one.
    /// </summary>
    public static class Import_GoVis
    {
        /// <summary>
        /// Private because it takes a void*; callers use the IntPtr wrapper below. Cdecl must match
        /// how the export is declared: on 32-bit x86 a mismatch leaves the stack unbalanced after
        /// each call, while 64-bit processes have a single convention and ignore the setting. Every
        /// import in this class repeats the same file name and convention.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Window_Create")]
        private static unsafe extern Int32 Window_Create_Temp(void* Parent, Byte Frameless, Int32 OriginX, Int32 OriginY, Int32 SizeX, Int32 SizeY, out Int32 WindowsID);
        /// <summary>
        /// Lets callers hold the parent as an IntPtr without writing unsafe code themselves. Parent
        /// passes through unchanged, so IntPtr.Zero arrives as a null pointer and its meaning is
        /// decided natively. Frameless is a Byte rather than bool so exactly one byte crosses;
        /// default bool marshalling would send a four-byte value. Origin and size are plain Int32
        /// values with no range check here, so a negative size reaches the native side as given.
        /// </summary>
        public static unsafe Int32 GoVis_Window_Create(IntPtr Parent, Byte Frameless, Int32 OriginX, Int32 OriginY, Int32 SizeX, Int32 SizeY, out Int32 WindowsID)
        {
            // Must come before the try: the catch returns without the native call ever writing
            // WindowsID, and C# requires an out parameter to be assigned on every path. A caller
            // that gets the exception status therefore reads -1 instead of an undefined ID.
            WindowsID = -1;
            try // due to unsafe ptr access
            {
                // ToPointer only reinterprets the handle's bits; it performs no check and does not
                // throw.
                void* ptr = Parent.ToPointer();
                // The catch turns any managed exception into ret_Exception. That includes
                // DllNotFoundException, EntryPointNotFoundException and BadImageFormatException
                // raised when the library is first bound. Only the two create wrappers do this;
                // every other entry in this class lets those exceptions reach the caller. An
                // access violation inside the native code is a corrupted-state exception, and
                // under .NET Framework 4 and later this block does not catch it.
                return Window_Create_Temp(ptr, Frameless, OriginX, OriginY, SizeX, SizeY, out WindowsID);
            }
            catch { return (Int32)Defines_GoVis.GoVis_RetValue.ret_Exception; }
        }

        /// <summary>
        /// Same parameter list as the 3D create import; the two private externs differ only in
        /// EntryPoint and name.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Window2D_Create")]
        private static unsafe extern Int32 Window_Create2D_Temp(void* Parent, Byte Frameless, Int32 OriginX, Int32 OriginY, Int32 SizeX, Int32 SizeY, out Int32 WindowsID);
        /// <summary>
        /// Same contract as GoVis_Window_Create, bound to the separate GoVis_Window2D_Create
        /// export: -1 preset, and ret_Exception on any caught managed exception.
        /// </summary>
        public static unsafe Int32 GoVis_Window2D_Create(IntPtr Parent, Byte Frameless, Int32 OriginX, Int32 OriginY, Int32 SizeX, Int32 SizeY, out Int32 WindowsID)
        {
            WindowsID = -1;
            try // due to unsafe ptr access
            {
                void* ptr = Parent.ToPointer();
                // WindowsID is a blittable out Int32, so the native side receives the address of
                // the caller's variable and writes it in place.
                return Window_Create2D_Temp(ptr, Frameless, OriginX, OriginY, SizeX, SizeY, out WindowsID);
            }
            catch { return (Int32)Defines_GoVis.GoVis_RetValue.ret_Exception; }
        }

        /// <summary>
        /// Releases by ID alone and updates no managed list, so after a successful status the
        /// caller must discard any copy of the ID it stored. What becomes of the window's elements
        /// and registered callbacks is decided natively.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Window_Delete")]
        public static extern Int32 GoVis_Window_Delete(Int32 WindowID);

        /// <summary>
        /// Separate export from the 3D delete, with the same single-ID signature.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Window2D_Delete")]
        public static extern Int32 GoVis_Window2D_Delete(Int32 WindowID);

        /// <summary>
        /// Takes no argument and has no 2D twin in this class; which windows it affects is decided
        /// natively.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Window_DeleteAll")]
        public static extern Int32 GoVis_Window_DeleteAll();

        /// <summary>
        /// Count comes back through an out pointer while the return value carries the status, so
        /// callers check the status before trusting Count.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Window_GetCount")]
        public static extern Int32 GoVis_Window_GetCount(out Int32 Count);

        /// <summary>
        /// 2D twin of GetCount, bound to its own export with the same out-pointer contract.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Window2D_GetCount")]
        public static extern Int32 GoVis_Window2D_GetCount(out Int32 Count);

        /// <summary>
        /// Maps a position to a window ID, so a caller that read the count can list every window
        /// without having stored IDs. The valid index range, and the result for an index outside
        /// it, are decided natively. Because the mapping is separate, an ID is not assumed to equal
        /// its index.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Window_GetIDFromIndex")]
        public static extern Int32 GoVis_Window_GetIDFromIndex(Int32 Index, out Int32 WindowID);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Window2D_GetIDFromIndex")]
        public static extern Int32 GoVis_Window2D_GetIDFromIndex(Int32 Index, out Int32 WindowID);

        /// <summary>
        /// Origin and size arrive in the same order as in the create call, so a caller can reuse
        /// the four values it created with; nothing is range-checked here.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Window_UpdateSize")]
        public static extern Int32 GoVis_Window_UpdateSize(Int32 WindowID, Int32 OriginX, Int32 OriginY, Int32 SizeX, Int32 SizeY);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Window2D_UpdateSize")]
        public static extern Int32 GoVis_Window2D_UpdateSize(Int32 WindowID, Int32 OriginX, Int32 OriginY, Int32 SizeX, Int32 SizeY);

        /// <summary>
        /// Three Byte channels, each 0 to 255, with no alpha. A caller holding int values must
        /// cast, and (Byte)300 in an unchecked context yields 44, so larger values need clamping
        /// before the cast.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Window_SetBackgroundColor")]
        public static extern Int32 GoVis_Window_SetBackgroundColor(Int32 WindowID, Byte Red, Byte Green, Byte Blue);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Window2D_SetBackgroundColor")]
        public static extern Int32 GoVis_Window2D_SetBackgroundColor(Int32 WindowID, Byte Red, Byte Green, Byte Blue);

        /// <summary>
        /// Layout is an unchecked Int32 whose meanings are defined natively; an unknown value
        /// reaches the library unchanged.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Window2D_SetChartLayout")]
        public static extern Int32 GoVis_Window2D_SetChartLayout(Int32 WindowID, Int32 Layout);

        /// <summary>
        /// Single Byte flag passed as one byte; the caller supplies no range, so the scale is
        /// worked out natively.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Window2D_ChartAutoScale")]
        public static extern Int32 GoVis_Window2D_ChartAutoScale(Int32 WindowID, Byte XYRatio_1_to_1);

        /// <summary>
        /// ElemID is an element ID from this window, not an index into it; the matching getter
        /// reads it back through an out pointer.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Window_SetActiveElement")]
        public static extern Int32 GoVis_Window_SetActiveElement(Int32 WindowID, Int32 ElemID);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Window2D_SetActiveElement")]
        public static extern Int32 GoVis_Window2D_SetActiveElement(Int32 WindowID, Int32 ElemID);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Window_GetActiveElement")]
        public static extern Int32 GoVis_Window_GetActiveElement(Int32 WindowID, out Int32 ElemID);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Window2D_GetActiveElement")]
        public static extern Int32 GoVis_Window2D_GetActiveElement(Int32 WindowID, out Int32 ElemID);

        /// <summary>
        /// One Byte switch for the whole window; the mouse call below takes separate Byte flags for
        /// rotate, move and zoom, in that order.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Window_EnableInteraction")]
        public static extern Int32 GoVis_Window_EnableInteraction(Int32 WindowID, Byte Enabled);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Window_EnableMouseInteraction")]
        public static extern Int32 GoVis_Window_EnableMouseInteraction(Int32 WindowID, Byte EnableRot, Byte EnableMove, Byte EnableZoom);

        /// <summary>
        /// This call and the next two each toggle one overlay with a Byte flag and return only a
        /// status. No getter is declared for any of them, so a caller that needs the current state
        /// has to track what it last set.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Window_Orientation_Show")]
        public static extern Int32 GoVis_Window_Orientation_Show(Int32 WindowID, Byte Show);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Window_PickCoordinates_Show")]
        public static extern Int32 GoVis_Window_PickCoordinates_Show(Int32 WindowID, Byte Show);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Window_CoordinateAxes_Show")]
        public static extern Int32 GoVis_Window_CoordinateAxes_Show(Int32 WindowID, Byte Show);

        /// <summary>
        /// Byte flag that switches the camera projection; this class declares no matching getter.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Window_Camera_EnableParallelProjection")]
        public static extern Int32 GoVis_Window_Camera_EnableParallelProjection(Int32 WindowID, Byte Enable);

        /// <summary>
        /// Takes only the window ID; the extent to fit is computed natively.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Window_Camera_AutoSize")]
        public static extern Int32 GoVis_Window_Camera_AutoSize(Int32 WindowID);

        /// <summary>
        /// Three Doubles in X, Y, Z order, passed by value as blittable values. Swapping two of
        /// them would compile and marshal without complaint, and the same holds for every signature
        /// here that takes several Doubles.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Window_Camera_SetPosition")]
        public static extern Int32 GoVis_Window_Camera_SetPosition(Int32 WindowID, Double X, Double Y, Double Z);

        /// <summary>
        /// Out Doubles in the same order as the setter, so values read here can be passed straight
        /// back to it.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Window_Camera_GetPosition")]
        public static extern Int32 GoVis_Window_Camera_GetPosition(Int32 WindowID, out Double X, out Double Y, out Double Z);

        /// <summary>
        /// Six Doubles: the view direction first, then the up direction, each as X, Y, Z. The
        /// getter returns them in the same order, so a saved view can be restored by passing them
        /// back.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Window_Camera_SetViewDirection")]
        public static extern Int32 GoVis_Window_Camera_SetViewDirection(Int32 WindowID, Double ViewX, Double ViewY, Double ViewZ, Double ViewUpX, Double ViewUpY, Double ViewUpZ);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Window_Camera_GetViewDirection")]
        public static extern Int32 GoVis_Window_Camera_GetViewDirection(Int32 WindowID, out Double ViewX, out Double ViewY, out Double ViewZ, out Double ViewUpX, out Double ViewUpY, out Double ViewUpZ);

        /// <summary>
        /// One Double factor; no getter is declared, so the current zoom cannot be read back
        /// through this class.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Window_Camera_SetZoom")]
        public static extern Int32 GoVis_Window_Camera_SetZoom(Int32 WindowID, Double Factor);

        /// <summary>
        /// PredefinedView is an unchecked Int32 code defined natively.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Window_Camera_SetPredefinedView")]
        public static extern Int32 GoVis_Window_Camera_SetPredefinedView(Int32 WindowID, Int32 PredefinedView);

        /// <summary>
        /// Takes an element ID plus a box given as min/max pairs per axis in X, Y, Z order, e.g.
        /// XMin 0, XMax 100. The other cube calls take only the window ID, so they reach this
        /// window's cube without naming an element.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Window_Cube_Add_Resize")]
        public static extern Int32 GoVis_Window_Cube_Add_Resize(Int32 WindowID, Int32 ElemID, Double XMin, Double XMax, Double YMin, Double YMax, Double ZMin, Double ZMax);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Window_Cube_Remove")]
        public static extern Int32 GoVis_Window_Cube_Remove(Int32 WindowID);

        /// <summary>
        /// Byte flag passed as one byte; unlike Cube_Remove, it takes a flag rather than only the
        /// window ID.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Window_Cube_ShowHide")]
        public static extern Int32 GoVis_Window_Cube_ShowHide(Int32 WindowID, Byte Show);

        /// <summary>
        /// Location is an unchecked Int32 code defined natively.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Window_Cube_GridLineLocation")]
        public static extern Int32 GoVis_Window_Cube_GridLineLocation(Int32 WindowID, Int32 Location);

        /// <summary>
        /// Axis and What are Int32 selectors defined natively, followed by three Byte colour
        /// channels; Cube_Visibility uses the same two selectors with a Byte flag instead of a
        /// colour.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Window_Cube_AxisColoring")]
        public static extern Int32 GoVis_Window_Cube_AxisColoring(Int32 WindowID, Int32 Axis, Int32 What, Byte Red, Byte Green, Byte Blue);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Window_Cube_Visibility")]
        public static extern Int32 GoVis_Window_Cube_Visibility(Int32 WindowID, Int32 Axis, Int32 What, Byte Visible);

        /// <summary>
        /// What is an Int32 selector defined natively; no getter for it is declared.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Window_Cube_FlyMode")]
        public static extern Int32 GoVis_Window_Cube_FlyMode(Int32 WindowID, Int32 What);

        /// <summary>
        /// Ties the window's scalar bar to one element; Remove, ShowHide and IsShown take only the
        /// window ID.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Window_ScalarBar_Add")]
        public static extern Int32 GoVis_Window_ScalarBar_Add(Int32 WindowID, Int32 ElemID);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Window_ScalarBar_Remove")]
        public static extern Int32 GoVis_Window_ScalarBar_Remove(Int32 WindowID);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Window_ScalarBar_ShowHide")]
        public static extern Int32 GoVis_Window_ScalarBar_ShowHide(Int32 WindowID, Byte Show);

        /// <summary>
        /// The only show state in the window group that can be read back; it arrives as one byte
        /// through an out pointer.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Window_ScalarBar_IsShown")]
        public static extern Int32 GoVis_Window_ScalarBar_IsShown(Int32 WindowID, out Byte Shown);

        /// <summary>
        /// DrawMode is an unchecked Int32; GetDrawMode returns the same code through an out
        /// pointer.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Window_SetDrawMode")]
        public static extern Int32 GoVis_Window_SetDrawMode(Int32 WindowID, Int32 DrawMode);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Window2D_SetDrawMode")]
        public static extern Int32 GoVis_Window2D_SetDrawMode(Int32 WindowID, Int32 DrawMode);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Window_GetDrawMode")]
        public static extern Int32 GoVis_Window_GetDrawMode(Int32 WindowID, out Int32 DrawMode);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Window2D_GetDrawMode")]
        public static extern Int32 GoVis_Window2D_GetDrawMode(Int32 WindowID, out Int32 DrawMode);

        /// <summary>
        /// Work space as min/max pairs in X, Y, Z order. The 2D setter below keeps X and Z and
        /// drops Y, so its third and fourth Doubles are Z bounds, not Y.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Window_SetDrawSpace")]
        public static extern Int32 GoVis_Window_SetDrawSpace(Int32 WindowID, Double WorkSpaceXMin, Double WorkSpaceXMax, Double WorkSpaceYMin, Double WorkSpaceYMax, Double WorkSpaceZMin, Double WorkSpaceZMax);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Window2D_SetDrawSpace")]
        public static extern Int32 GoVis_Window2D_SetDrawSpace(Int32 WindowID, Double WorkSpaceXMin, Double WorkSpaceXMax, Double WorkSpaceZMin, Double WorkSpaceZMax);

        /// <summary>
        /// Six out Doubles in the same order as the setter.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Window_GetDrawSpace")]
        public static extern Int32 GoVis_Window_GetDrawSpace(Int32 WindowID, out Double WorkSpaceXMin, out Double WorkSpaceXMax, out Double WorkSpaceYMin, out Double WorkSpaceYMax, out Double WorkSpaceZMin, out Double WorkSpaceZMax);

        /// <summary>
        /// Four out Doubles: X min, X max, Z min, Z max, matching the 2D setter.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Window2D_GetDrawSpace")]
        public static extern Int32 GoVis_Window2D_GetDrawSpace(Int32 WindowID, out Double WorkSpaceXMin, out Double WorkSpaceXMax, out Double WorkSpaceZMin, out Double WorkSpaceZMax);

        // Visualizer callbacks

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Window_RegisterCallback_ElementAdded")]
        public static extern Int32 GoVis_Window_RegisterCallback_ElementAdded(Int32 WindowID, IntPtr pFunc);

        /// <summary>
        /// pFunc is a raw native function pointer, as in the 3D registration above. If it comes
        /// from Marshal.GetFunctionPointerForDelegate, the delegate must stay referenced for as
        /// long as the native side may call it, because the pointer does not keep the delegate
        /// alive. Its signature and calling convention must match what the library invokes.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Window2D_RegisterCallback_ElementAdded")]
        public static extern Int32 GoVis_Window2D_RegisterCallback_ElementAdded(Int32 WindowID, IntPtr pFunc);

        /// <summary>
        /// Registered per window ID like ElementAdded; the same delegate lifetime rule applies.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Window_RegisterCallback_ElementDragged")]
        public static extern Int32 GoVis_Window_RegisterCallback_ElementDragged(Int32 WindowID, IntPtr pFunc);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Window2D_RegisterCallback_ElementDragged")]
        public static extern Int32 GoVis_Window2D_RegisterCallback_ElementDragged(Int32 WindowID, IntPtr pFunc);

        // elemnts

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_GetCount")]
        public static extern Int32 GoVis_Element_GetCount(Int32 WindowID, out Int32 Count);

        /// <summary>
        /// Counts elements in one window; with the index call below, a caller can list that
        /// window's element IDs.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element2D_GetCount")]
        public static extern Int32 GoVis_Element2D_GetCount(Int32 WindowID, out Int32 Count);

        /// <summary>
        /// Index is a position within the window's elements; the ID written to ElemID is what every
        /// later element call takes.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_GetIDFromIndex")]
        public static extern Int32 GoVis_Element_GetIDFromIndex(Int32 WindowID, Int32 Index, out Int32 ElemID);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element2D_GetIDFromIndex")]
        public static extern Int32 GoVis_Element2D_GetIDFromIndex(Int32 WindowID, Int32 Index, out Int32 ElemID);

        /// <summary>
        /// Type is an Int32 code defined natively. A caller can use it to choose which
        /// type-specific GetValue call applies to an element found by index.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_GetType")]
        public static extern Int32 GoVis_Element_GetType(Int32 WindowID, Int32 ElemID, out Int32 Type);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element2D_GetType")]
        public static extern Int32 GoVis_Element2D_GetType(Int32 WindowID, Int32 ElemID, out Int32 Type);

        /// <summary>
        /// Removes by ID within the given window. The caller's copy of the ID is not reset, so the
        /// caller must stop using it after success.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_Remove")]
        public static extern Int32 GoVis_Element_Remove(Int32 WindowID, Int32 ElemID);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element2D_Remove")]
        public static extern Int32 GoVis_Element2D_Remove(Int32 WindowID, Int32 ElemID);

        /// <summary>
        /// Takes only the window ID; which elements it clears is decided natively.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_RemoveAll")]
        public static extern Int32 GoVis_Element_RemoveAll(Int32 WindowID);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element2D_RemoveAll")]
        public static extern Int32 GoVis_Element2D_RemoveAll(Int32 WindowID);

        /// <summary>
        /// Byte flag passed as one byte; the element is addressed by window and element ID
        /// together.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_Show")]
        public static extern Int32 GoVis_Element_Show(Int32 WindowID, Int32 ElemID, Byte Show);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element2D_Show")]
        public static extern Int32 GoVis_Element2D_Show(Int32 WindowID, Int32 ElemID, Byte Show);

        /// <summary>
        /// ValidValues is one byte written through an out pointer; the status and this flag are
        /// separate results and both need checking.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_HasValidValues")]
        public static extern Int32 GoVis_Element_HasValidValues(Int32 WindowID, Int32 ElemID, out Byte ValidValues);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element2D_HasValidValues")]
        public static extern Int32 GoVis_Element2D_HasValidValues(Int32 WindowID, Int32 ElemID, out Byte ValidValues);

        /// <summary>
        /// One Double; this call and the lighting calls have no 2D twin in this class.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_SetTransparency")]
        public static extern Int32 GoVis_Element_SetTransparency(Int32 WindowID, Int32 ElemID, Double Transparency);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_GetTransparency")]
        public static extern Int32 GoVis_Element_GetTransparency(Int32 WindowID, Int32 ElemID, out Double Transparency);

        /// <summary>
        /// One Double size; Point_SetValue also takes a Size argument alongside the position.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_SetSize")]
        public static extern Int32 GoVis_Element_SetSize(Int32 WindowID, Int32 ElemID, Double Size);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element2D_SetSize")]
        public static extern Int32 GoVis_Element2D_SetSize(Int32 WindowID, Int32 ElemID, Double Size);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_GetSize")]
        public static extern Int32 GoVis_Element_GetSize(Int32 WindowID, Int32 ElemID, out Double Size);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element2D_GetSize")]
        public static extern Int32 GoVis_Element2D_GetSize(Int32 WindowID, Int32 ElemID, out Double Size);

        /// <summary>
        /// Three Byte channels, 0 to 255, with no alpha; transparency is a separate Double set
        /// through SetTransparency.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_SetColor")]
        public static extern Int32 GoVis_Element_SetColor(Int32 WindowID, Int32 ElemID, Byte Red, Byte Green, Byte Blue);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element2D_SetColor")]
        public static extern Int32 GoVis_Element2D_SetColor(Int32 WindowID, Int32 ElemID, Byte Red, Byte Green, Byte Blue);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_GetColor")]
        public static extern Int32 GoVis_Element_GetColor(Int32 WindowID, Int32 ElemID, out Byte Red, out Byte Green, out Byte Blue);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element2D_GetColor")]
        public static extern Int32 GoVis_Element2D_GetColor(Int32 WindowID, Int32 ElemID, out Byte Red, out Byte Green, out Byte Blue);

        /// <summary>
        /// Four Doubles in the order ambient, diffuse, specular, specular power; GetLighting
        /// returns them in the same order.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_SetLighting")]
        public static extern Int32 GoVis_Element_SetLighting(Int32 WindowID, Int32 ElemID, Double Ambient, Double Diffuse, Double Specular, Double SpecularPower);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_GetLighting")]
        public static extern Int32 GoVis_Element_GetLighting(Int32 WindowID, Int32 ElemID, out Double Ambient, out Double Diffuse, out Double Specular, out Double SpecularPower);

        /// <summary>
        /// Sets per-type defaults in one call, with 22 values after WindowID and Type: the common
        /// appearance first, then the Surface_, Line_ and Plane_ groups. All are passed by position
        /// and most are Doubles, so a value moved one slot compiles and marshals silently. After
        /// the colour bytes, the only non-Double slots are Surface_PaletteIndex (Int32) and
        /// Surface_AutoZScaling (Byte).
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_SetDefault")]
        public static extern Int32 GoVis_Element_SetDefault(Int32 WindowID, Int32 Type,
            Double TransparencyRatio, Byte Red, Byte Green, Byte Blue, Double Size, Double Ambient, Double Diffuse, Double Specular, Double SpecularPower,
            Int32 Surface_PaletteIndex, Byte Surface_AutoZScaling, Double Surface_AutoZScalingExcludePercent, Double Surface_MinZ, Double Surface_MaxZ, Double Line_Length1, Double Line_Length2,
            Double Plane_XMinSize_Draw, Double Plane_XMaxSize_Draw, Double Plane_YMinSize_Draw, Double Plane_YMaxSize_Draw, Double Plane_ZMinSize_Draw, Double Plane_ZMaxSize_Draw);

        /// <summary>
        /// Mirrors SetDefault slot for slot, with every value as out, so changing one default means
        /// reading all 22, editing one and writing all 22 back.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_GetDefault")]
        public static extern Int32 GoVis_Element_GetDefault(Int32 WindowID, Int32 Type,
            out Double TransparencyRatio, out Byte Red, out Byte Green, out Byte Blue, out Double Size, out Double Ambient, out Double Diffuse, out Double Specular, out Double SpecularPower,
            out Int32 Surface_PaletteIndex, out Byte Surface_AutoZScaling, out Double Surface_AutoZScalingExcludePercent, out Double Surface_MinZ, out Double Surface_MaxZ, out Double Line_Length1, out Double Line_Length2,
            out Double Plane_XMinSize_Draw, out Double Plane_XMaxSize_Draw, out Double Plane_YMinSize_Draw, out Double Plane_YMaxSize_Draw, out Double Plane_ZMinSize_Draw, out Double Plane_ZMaxSize_Draw);

        // 3D surface uniform

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_Add_SurfaceUniform")]
        private static unsafe extern Int32 GoVis_Element_Add_SurfaceUniformTemp(Int32 WindowID, Int16* pData, Byte* pIntensity, Int32 SizeX, Int32 SizeY,
            Double ScaleX, Double ScaleY, Double ScaleZ, Double OffsetX, Double OffsetY, Double OffsetZ, Byte UseStandardRepresentation, out Int32 ElemID);
        /// <summary>
        /// Pins the Int16 heights and the optional Byte intensities for exactly one native call; a
        /// pointer kept past the return would point at memory the GC may have moved. A null
        /// pIntensity is sent as a null pointer. pData cannot be null or empty: a null array throws
        /// NullReferenceException at its pin, and an empty one throws IndexOutOfRangeException.
        /// Neither length is compared with SizeX and SizeY, so the caller keeps them consistent.
        /// </summary>
        public static unsafe Int32 GoVis_Element_Add_SurfaceUniform(Int32 WindowID, Int16[] pData, Byte[] pIntensity, Int32 SizeX, Int32 SizeY,
            Double ScaleX, Double ScaleY, Double ScaleZ, Double OffsetX, Double OffsetY, Double OffsetZ, Byte UseStandardRepresentation, out Int32 ElemID)
        {
            // Two branches because fixed cannot take the address of element 0 of a null array; the
            // null case skips that pin.
            if (pIntensity != null)
            {
                // Intensity is pinned first, so a non-null but empty pIntensity throws here before
                // pData is touched. The nested fixed blocks hold both pins until the return value
                // is produced.
                fixed (Byte* _pIntensity = &pIntensity[0])
                    fixed (Int16* _pData = &pData[0])
                        return GoVis_Element_Add_SurfaceUniformTemp(WindowID, _pData, _pIntensity, SizeX, SizeY,
                            ScaleX, ScaleY, ScaleZ, OffsetX, OffsetY, OffsetZ, UseStandardRepresentation, out ElemID);
            }
            else
            {
                fixed (Int16* _pData = &pData[0])
                {
                    // Null goes into the intensity slot; every other argument matches the first
                    // branch.
                    Byte* _pIntensity = null;
                    return GoVis_Element_Add_SurfaceUniformTemp(WindowID, _pData, _pIntensity, SizeX, SizeY,
                        ScaleX, ScaleY, ScaleZ, OffsetX, OffsetY, OffsetZ, UseStandardRepresentation, out ElemID);
                }
            }
        }

        /// <summary>
        /// PaletteIndex is an unchecked Int32; the getter below returns it through an out pointer.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_SetPalette_SurfaceUniform")]
        public static extern Int32 GoVis_Element_SetPalette_SurfaceUniform(Int32 WindowID, Int32 ElemID, Int32 PaletteIndex);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_GetPalette_SurfaceUniform")]
        public static extern Int32 GoVis_Element_GetPalette_SurfaceUniform(Int32 WindowID, Int32 ElemID, out Int32 PaletteIndex);

        /// <summary>
        /// Carries the automatic setting (Auto and its exclude percent) and a fixed MinZ/MaxZ range
        /// in one call; which part applies is decided natively. The getter returns the same four
        /// values in the same order.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_ZScalingPalette_SurfaceUniform")]
        public static extern Int32 GoVis_Element_ZScalingPalette_SurfaceUniform(Int32 WindowID, Int32 ElemID, Byte Auto, Double AutoZExcludePercent, Double MinZ, Double MaxZ);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_GetZScalingPalette_SurfaceUniform")]
        public static extern Int32 GoVis_Element_GetZScalingPalette_SurfaceUniform(Int32 WindowID, Int32 ElemID, out Byte Auto, out Double AutoZExcludePercent, out Double MinZ, out Double MaxZ);

        /// <summary>
        /// Byte flag passed as one byte; in this class, intensities reach the element only through
        /// the add, SetValue and AddIntensity wrappers.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_ShowIntensity_SurfaceUniform")]
        public static extern Int32 GoVis_Element_ShowIntensity_SurfaceUniform(Int32 WindowID, Int32 ElemID, Byte ShowIntensity);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_SurfaceUniform_SetValue")]
        private static unsafe extern Int32 GoVis_Element_SurfaceUniform_SetValueTemp(Int32 WindowID, Int32 ElemID, Int16* pData, Byte* pIntensity, Int32 SizeX, Int32 SizeY,
            Double ScaleX, Double ScaleY, Double ScaleZ, Double OffsetX, Double OffsetY, Double OffsetZ);
        /// <summary>
        /// Writes new data into the existing surface named by ElemID instead of creating one, so no
        /// ID comes back. Pinning and null-intensity handling follow the add wrapper. The
        /// representation flag is not part of this call and has its own setter.
        /// </summary>
        public static unsafe Int32 GoVis_Element_SurfaceUniform_SetValue(Int32 WindowID, Int32 ElemID, Int16[] pData, Byte[] pIntensity, Int32 SizeX, Int32 SizeY,
            Double ScaleX, Double ScaleY, Double ScaleZ, Double OffsetX, Double OffsetY, Double OffsetZ)
        {
            // Same split as in the add wrapper: only a non-null array can be pinned.
            if (pIntensity != null)
            {
                fixed (Byte* _pIntensity = &pIntensity[0])
                    fixed (Int16* _pData = &pData[0])
                        return GoVis_Element_SurfaceUniform_SetValueTemp(WindowID, ElemID, _pData, _pIntensity, SizeX, SizeY,
                            ScaleX, ScaleY, ScaleZ, OffsetX, OffsetY, OffsetZ);
            }
            else
            {
                fixed (Int16* _pData = &pData[0])
                {
                    Byte* _pIntensity = null;
                    return GoVis_Element_SurfaceUniform_SetValueTemp(WindowID, ElemID, _pData, _pIntensity, SizeX, SizeY,
                        ScaleX, ScaleY, ScaleZ, OffsetX, OffsetY, OffsetZ);
                }
            }
        }

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_SurfaceUniform_AddIntensity")]
        private static unsafe extern Int32 GoVis_Element_SurfaceUniform_AddIntensityTemp(Int32 WindowID, Int32 ElemID, Byte* pIntensity, Int32 SizeX, Int32 SizeY);
        /// <summary>
        /// Intensity is required here: a null array throws NullReferenceException at the pin,
        /// unlike the add and SetValue wrappers, which accept null. SizeX and SizeY are passed
        /// separately and are not checked against the array length.
        /// </summary>
        public static unsafe Int32 GoVis_Element_SurfaceUniform_AddIntensity(Int32 WindowID, Int32 ElemID, Byte[] pIntensity, Int32 SizeX, Int32 SizeY)
        {
            fixed (Byte* _pIntensity = &pIntensity[0])
                return GoVis_Element_SurfaceUniform_AddIntensityTemp(WindowID, ElemID, _pIntensity, SizeX, SizeY);
        }

        /// <summary>
        /// The export name says Element3D while the managed name says Element, so searching the
        /// native side for the managed name will not find it; EntryPoint is what binds.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element3D_SurfaceUniform_SetRepresentationMode")]
        public static extern Int32 GoVis_Element_SurfaceUniform_SetRepresentationMode(Int32 WindowID, Int32 ElemID, Byte UseStandardRepresentation);

        /// <summary>
        /// Also bound to an Element3D export; the flag comes back as one byte.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element3D_SurfaceUniform_GetRepresentationMode")]
        public static extern Int32 GoVis_Element_SurfaceUniform_GetRepresentationMode(Int32 WindowID, Int32 ElemID, out Byte UseStandardRepresentation);

        // 3D non uniform surface

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_Add_SurfaceNonUniform")]
        private static unsafe extern Int32 GoVis_Element_Add_SurfaceNonUniformTemp(Int32 WindowID, Int16* pDataX, Int16* pDataY, Int16* pDataZ, Byte* pIntensity, Int32 SizeX, Int32 SizeY,
            Double ScaleX, Double ScaleY, Double ScaleZ, Double OffsetX, Double OffsetY, Double OffsetZ, Byte UseStandardRepresentation, out Int32 ElemID);
        /// <summary>
        /// Three Int16 arrays give X, Y and Z per sample, with one pinned pointer each. All three
        /// must be non-null and non-empty, and only pIntensity may be null. As with the uniform
        /// surface, no array length is compared with SizeX and SizeY.
        /// </summary>
        public static unsafe Int32 GoVis_Element_Add_SurfaceNonUniform(Int32 WindowID, Int16[] pDataX, Int16[] pDataY, Int16[] pDataZ, Byte[] pIntensity, Int32 SizeX, Int32 SizeY,
            Double ScaleX, Double ScaleY, Double ScaleZ, Double OffsetX, Double OffsetY, Double OffsetZ, Byte UseStandardRepresentation, out Int32 ElemID)
        {
            // Branches on intensity only; the three coordinate pins appear in both branches.
            if (pIntensity != null)
            {
                // Four nested pins, intensity first; the first null or empty array in this order
                // throws before the native call.
                fixed (Byte* _pIntensity = &pIntensity[0])
                    fixed (Int16* _pDataX = &pDataX[0])
                        fixed (Int16* _pDataY = &pDataY[0])
                            fixed (Int16* _pDataZ = &pDataZ[0])
                                return GoVis_Element_Add_SurfaceNonUniformTemp(WindowID, _pDataX, _pDataY, _pDataZ, _pIntensity, SizeX, SizeY,
                                    ScaleX, ScaleY, ScaleZ, OffsetX, OffsetY, OffsetZ, UseStandardRepresentation, out ElemID);
            }
            else
            {
                fixed (Int16* _pDataX = &pDataX[0])
                    fixed (Int16* _pDataY = &pDataY[0])
                        fixed (Int16* _pDataZ = &pDataZ[0])
                        {
                            // Null intensity slot; the coordinate pins above still apply.
                            Byte* _pIntensity = null;
                            return GoVis_Element_Add_SurfaceNonUniformTemp(WindowID, _pDataX, _pDataY, _pDataZ, _pIntensity, SizeX, SizeY,
                                ScaleX, ScaleY, ScaleZ, OffsetX, OffsetY, OffsetZ, UseStandardRepresentation, out ElemID);
                        }
            }
        }

        /// <summary>
        /// Same Int32 palette index as the uniform surface, through its own export.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_SetPalette_SurfaceNonUniform")]
        public static extern Int32 GoVis_Element_SetPalette_SurfaceNonUniform(Int32 WindowID, Int32 ElemID, Int32 PaletteIndex);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_GetPalette_SurfaceNonUniform")]
        public static extern Int32 GoVis_Element_GetPalette_SurfaceNonUniform(Int32 WindowID, Int32 ElemID, out Int32 PaletteIndex);

        /// <summary>
        /// Same four-value layout as the uniform surface's Z scaling call.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_ZScalingPalette_SurfaceNonUniform")]
        public static extern Int32 GoVis_Element_ZScalingPalette_SurfaceNonUniform(Int32 WindowID, Int32 ElemID, Byte Auto, Double AutoZExcludePercent, Double MinZ, Double MaxZ);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_GetZScalingPalette_SurfaceNonUniform")]
        public static extern Int32 GoVis_Element_GetZScalingPalette_SurfaceNonUniform(Int32 WindowID, Int32 ElemID, out Byte Auto, out Double AutoZExcludePercent, out Double MinZ, out Double MaxZ);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_ShowIntensity_SurfaceNonUniform")]
        public static extern Int32 GoVis_Element_ShowIntensity_SurfaceNonUniform(Int32 WindowID, Int32 ElemID, Byte ShowIntensity);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_SurfaceNonUniform_SetValue")]
        private static unsafe extern Int32 GoVis_Element_SurfaceNonUniform_SetValueTemp(Int32 WindowID, Int32 ElemID, Int16* pDataX, Int16* pDataY, Int16* pDataZ, Byte* pIntensity, Int32 SizeX, Int32 SizeY,
            Double ScaleX, Double ScaleY, Double ScaleZ, Double OffsetX, Double OffsetY, Double OffsetZ);
        /// <summary>
        /// Updates an existing non-uniform surface with the same pinning rules as its add wrapper;
        /// no ID comes back.
        /// </summary>
        public static unsafe Int32 GoVis_Element_SurfaceNonUniform_SetValue(Int32 WindowID, Int32 ElemID, Int16[] pDataX, Int16[] pDataY, Int16[] pDataZ, Byte[] pIntensity, Int32 SizeX, Int32 SizeY,
            Double ScaleX, Double ScaleY, Double ScaleZ, Double OffsetX, Double OffsetY, Double OffsetZ)
        {
            if (pIntensity != null)
            {
                fixed (Byte* _pIntensity = &pIntensity[0])
                    fixed (Int16* _pDataX = &pDataX[0])
                        fixed (Int16* _pDataY = &pDataY[0])
                            fixed (Int16* _pDataZ = &pDataZ[0])
                                return GoVis_Element_SurfaceNonUniform_SetValueTemp(WindowID, ElemID, _pDataX, _pDataY, _pDataZ, _pIntensity, SizeX, SizeY,
                                    ScaleX, ScaleY, ScaleZ, OffsetX, OffsetY, OffsetZ);
            }
            else
            {
                fixed (Int16* _pDataX = &pDataX[0])
                    fixed (Int16* _pDataY = &pDataY[0])
                        fixed (Int16* _pDataZ = &pDataZ[0])
                        {
                            Byte* _pIntensity = null;
                            return GoVis_Element_SurfaceNonUniform_SetValueTemp(WindowID, ElemID, _pDataX, _pDataY, _pDataZ, _pIntensity, SizeX, SizeY,
                                ScaleX, ScaleY, ScaleZ, OffsetX, OffsetY, OffsetZ);
                        }
            }
        }

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_SurfaceNonUniform_AddIntensity")]
        private static unsafe extern Int32 GoVis_Element_SurfaceNonUniform_AddIntensityTemp(Int32 WindowID, Int32 ElemID, Byte* pIntensity, Int32 SizeX, Int32 SizeY);
        /// <summary>
        /// As with the uniform form, intensity is required and a null array throws at the pin.
        /// </summary>
        public static unsafe Int32 GoVis_Element_SurfaceNonUniform_AddIntensity(Int32 WindowID, Int32 ElemID, Byte[] pIntensity, Int32 SizeX, Int32 SizeY)
        {
            fixed (Byte* _pIntensity = &pIntensity[0])
                return GoVis_Element_SurfaceNonUniform_AddIntensityTemp(WindowID, ElemID, _pIntensity, SizeX, SizeY);
        }

        /// <summary>
        /// The managed name drops the 3D from the export's Element3D prefix; EntryPoint binds the
        /// export.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element3D_SurfaceNonUniform_SetRepresentationMode")]
        public static extern Int32 GoVis_Element_SurfaceNonUniform_SetRepresentationMode(Int32 WindowID, Int32 ElemID, Byte UseStandardRepresentation);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element3D_SurfaceNonUniform_GetRepresentationMode")]
        public static extern Int32 GoVis_Element_SurfaceNonUniform_GetRepresentationMode(Int32 WindowID, Int32 ElemID, out Byte UseStandardRepresentation);

        // 2D image, short type

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element2D_Add_ImageShort")]
        private static unsafe extern Int32 GoVis_Element2D_Add_ImageShortTemp(Int32 WindowID, Int16* pData, Int32 SizeX, Int32 SizeY,
            Double ScaleX, Double ScaleY, Double ScaleZ, Double OffsetX, Double OffsetY, Double OffsetZ, Int32 PaletteIndex, out Int32 ElemID);
        /// <summary>
        /// Adds a 2D image from Int16 pixels, with its palette chosen at creation. There is no null
        /// branch, so pData needs at least one element, and its length is not compared with SizeX
        /// and SizeY.
        /// </summary>
        public static unsafe Int32 GoVis_Element2D_Add_ImageShort(Int32 WindowID, Int16[] pData, Int32 SizeX, Int32 SizeY,
            Double ScaleX, Double ScaleY, Double ScaleZ, Double OffsetX, Double OffsetY, Double OffsetZ, Int32 PaletteIndex, out Int32 ElemID)
        {
            fixed (Int16* _pData = &pData[0])
                return GoVis_Element2D_Add_ImageShortTemp(WindowID, _pData, SizeX, SizeY,
                    ScaleX, ScaleY, ScaleZ, OffsetX, OffsetY, OffsetZ, PaletteIndex, out ElemID);
        }

        // 2D image, byte type

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element2D_Add_ImageByte")]
        private static unsafe extern Int32 GoVis_Element2D_Add_ImageByteTemp(Int32 WindowID, Byte* pData, Int32 SizeX, Int32 SizeY,
            Double ScaleX, Double ScaleY, Double ScaleZ, Double OffsetX, Double OffsetY, Double OffsetZ, Int32 PaletteIndex, out Int32 ElemID);
        /// <summary>
        /// Byte-pixel form of the short image add. Both pixel types share the later palette, size
        /// and GetValue calls; only the two SetValue forms differ by type.
        /// </summary>
        public static unsafe Int32 GoVis_Element2D_Add_ImageByte(Int32 WindowID, Byte[] pData, Int32 SizeX, Int32 SizeY,
            Double ScaleX, Double ScaleY, Double ScaleZ, Double OffsetX, Double OffsetY, Double OffsetZ, Int32 PaletteIndex, out Int32 ElemID)
        {
            fixed (Byte* _pData = &pData[0])
                return GoVis_Element2D_Add_ImageByteTemp(WindowID, _pData, SizeX, SizeY,
                    ScaleX, ScaleY, ScaleZ, OffsetX, OffsetY, OffsetZ, PaletteIndex, out ElemID);
        }

        // 2D image

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element2D_SetPalette_Image")]
        public static extern Int32 GoVis_Element2D_SetPalette_Image(Int32 WindowID, Int32 ElemID, Int32 PaletteIndex);

        /// <summary>
        /// Reads the palette index through an out pointer; the setter above takes the same Int32.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element2D_GetPalette_Image")]
        public static extern Int32 GoVis_Element2D_GetPalette_Image(Int32 WindowID, Int32 ElemID, out Int32 PaletteIndex);

        /// <summary>
        /// Reports the stored image's SizeX and SizeY. Read these before Image_GetValue, which is
        /// handed a buffer with no length.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element2D_Image_GetImageSize")]
        public static extern Int32 GoVis_Element2D_Image_GetImageSize(Int32 WindowID, Int32 ElemID, out Int32 SizeX, out Int32 SizeY);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element2D_Image_GetValue")]
        private static unsafe extern Int32 GoVis_Element2D_Image_GetValueTemp(Int32 WindowID, Int32 ElemID, /*GoRangeProxy*/Byte* pData, out Double ScaleX, out Double ScaleY, out Double ScaleZ, out Double OffsetX, out Double OffsetY, out Double OffsetZ);
        /// <summary>
        /// The buffer is caller-allocated and written through a bare pointer, so it must already be
        /// large enough for the stored image, and a null or empty array throws at the pin. It is
        /// typed Byte[] for both pixel types, so how many bytes each pixel takes is decided
        /// natively. Scale and offset come back through six out Doubles.
        /// </summary>
        public static unsafe Int32 GoVis_Element2D_Image_GetValue(Int32 WindowID, Int32 ElemID, Byte[] pData, out Double ScaleX, out Double ScaleY, out Double ScaleZ, out Double OffsetX, out Double OffsetY, out Double OffsetZ)
        {
            fixed (Byte* _pData = &pData[0])
                return GoVis_Element2D_Image_GetValueTemp(WindowID, ElemID, _pData, out ScaleX, out ScaleY, out ScaleZ, out OffsetX, out OffsetY, out OffsetZ);
        }

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element2D_Image_SetValueByte")]
        private static unsafe extern Int32 GoVis_Element2D_Image_SetValueByteTemp(Int32 WindowID, Int32 ElemID, /*GoRangeProxy*/Byte* pData, Int32 SizeX, Int32 SizeY,
            Double ScaleX, Double ScaleY, Double ScaleZ, Double OffsetX, Double OffsetY, Double OffsetZ, Int32 PaletteIndex);
        /// <summary>
        /// Replaces an image's pixels with Byte data, passing SizeX, SizeY, scale, offset and
        /// palette with it; the array length is not checked here.
        /// </summary>
        public static unsafe Int32 GoVis_Element2D_Image_SetValueByte(Int32 WindowID, Int32 ElemID, Byte[] pData, Int32 SizeX, Int32 SizeY,
            Double ScaleX, Double ScaleY, Double ScaleZ, Double OffsetX, Double OffsetY, Double OffsetZ, Int32 PaletteIndex)
        {
            fixed (Byte* _pData = &pData[0])
                return GoVis_Element2D_Image_SetValueByteTemp(WindowID, ElemID, _pData, SizeX, SizeY,
                    ScaleX, ScaleY, ScaleZ, OffsetX, OffsetY, OffsetZ, PaletteIndex);
        }

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element2D_Image_SetValueShort")]
        private static unsafe extern Int32 GoVis_Element2D_Image_SetValueShortTemp(Int32 WindowID, Int32 ElemID, /*GoRangeProxy*/Int16* pData, Int32 SizeX, Int32 SizeY,
            Double ScaleX, Double ScaleY, Double ScaleZ, Double OffsetX, Double OffsetY, Double OffsetZ, Int32 PaletteIndex);
        /// <summary>
        /// Int16 twin of the Byte setter, with the same argument order.
        /// </summary>
        public static unsafe Int32 GoVis_Element2D_Image_SetValueShort(Int32 WindowID, Int32 ElemID, Int16[] pData, Int32 SizeX, Int32 SizeY,
            Double ScaleX, Double ScaleY, Double ScaleZ, Double OffsetX, Double OffsetY, Double OffsetZ, Int32 PaletteIndex)
        {
            fixed (Int16* _pData = &pData[0])
                return GoVis_Element2D_Image_SetValueShortTemp(WindowID, ElemID, _pData, SizeX, SizeY,
                    ScaleX, ScaleY, ScaleZ, OffsetX, OffsetY, OffsetZ, PaletteIndex);
        }

        // point

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_Add_Point")]
        public static extern Int32 GoVis_Element_Add_Point(Int32 WindowID, Double X, Double Y, Double Z, out Int32 ElemID);

        /// <summary>
        /// The 2D point takes X and Z, not X and Y, matching the X/Z bounds of the 2D draw space.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element2D_Add_Point")]
        public static extern Int32 GoVis_Element2D_Add_Point(Int32 WindowID, Double X, Double Z, out Int32 ElemID);

        /// <summary>
        /// The 3D form also returns a Size, which the 2D getter below does not.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_Point_GetValue")]
        public static extern Int32 GoVis_Element_Point_GetValue(Int32 WindowID, Int32 ElemID, out Double X, out Double Y, out Double Z, out Double Size);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element2D_Point_GetValue")]
        public static extern Int32 GoVis_Element2D_Point_GetValue(Int32 WindowID, Int32 ElemID, out Double X, out Double Z);

        /// <summary>
        /// Size is set together with the position here; SetSize is the separate call that sets size
        /// alone.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_Point_SetValue")]
        public static extern Int32 GoVis_Element_Point_SetValue(Int32 WindowID, Int32 ElemID, Double X, Double Y, Double Z, Double Size);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element2D_Point_SetValue")]
        public static extern Int32 GoVis_Element2D_Point_SetValue(Int32 WindowID, Int32 ElemID, Double X, Double Z);

        // line

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_Add_Line")]
        public static extern Int32 GoVis_Element_Add_Line(Int32 WindowID, Double X, Double Y, Double Z, Double VecX, Double VecY, Double VecZ, out Int32 ElemID);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element2D_Add_Line")]
        private static unsafe extern Int32 GoVis_Element2D_Add_LineTemp(Int32 WindowID, Double X, Double Y, Double VecX, Double VecY, out Int32 ElemID, SByte* pRowName);
        /// <summary>
        /// Adds a 2D line from a start point and a vector. RowName is optional: null sends a null
        /// pointer, otherwise the array is pinned. No length goes with it, so the array must itself
        /// carry whatever end marker the native side reads to, and an empty non-null array throws
        /// IndexOutOfRangeException at the pin.
        /// </summary>
        public static unsafe Int32 GoVis_Element2D_Add_Line(Int32 WindowID, Double X, Double Y, Double VecX, Double VecY, out Int32 ElemID, SByte[] RowName)
        {
            // The fixed in this branch pins only for its single return; the else branch needs no
            // pin.
            if (RowName != null)
                fixed (SByte* pRowName = &RowName[0])
                    return GoVis_Element2D_Add_LineTemp(WindowID, X, Y, VecX, VecY, out ElemID, pRowName);
            else
                return GoVis_Element2D_Add_LineTemp(WindowID, X, Y, VecX, VecY, out ElemID, null);
        }

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element2D_Add_Line_2Points")]
        private static unsafe extern Int32 GoVis_Element2D_Add_Line_2PointsTemp(Int32 WindowID, Double X1, Double Y1, Double X2, Double Y2, Byte IgnoreDrawSizeLimits, out Int32 ElemID, SByte* pRowName);
        /// <summary>
        /// Takes two end points instead of a point and a vector, plus an IgnoreDrawSizeLimits Byte;
        /// RowName is handled exactly as in Add_Line.
        /// </summary>
        public static unsafe Int32 GoVis_Element2D_Add_Line_2Points(Int32 WindowID, Double X1, Double Y1, Double X2, Double Y2, Byte IgnoreDrawSizeLimits, out Int32 ElemID, SByte[] RowName)
        {
            if (RowName != null)
                fixed (SByte* pRowName = &RowName[0])
                    return GoVis_Element2D_Add_Line_2PointsTemp(WindowID, X1, Y1, X2, Y2, IgnoreDrawSizeLimits, out ElemID, pRowName);
            else
                return GoVis_Element2D_Add_Line_2PointsTemp(WindowID, X1, Y1, X2, Y2, IgnoreDrawSizeLimits, out ElemID, null);
        }

        /// <summary>
        /// Two lengths as Doubles; GetLength_Line returns them in the same order.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_SetLength_Line")]
        public static extern Int32 GoVis_Element_SetLength_Line(Int32 WindowID, Int32 ElemID, Double Length_1, Double Length_2);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_GetLength_Line")]
        public static extern Int32 GoVis_Element_GetLength_Line(Int32 WindowID, Int32 ElemID, out Double Length_1, out Double Length_2);

        /// <summary>
        /// Six Doubles as min/max pairs in X, Y, Z order.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_SetDrawLimit_Line")]
        public static extern Int32 GoVis_Element_SetDrawLimit_Line(Int32 WindowID, Int32 ElemID, Double Draw_XMinSize, Double Draw_XMaxSize, Double Draw_YMinSize, Double Draw_YMaxSize, Double Draw_ZMinSize, Double Draw_ZMaxSize);

        /// <summary>
        /// Returns two end points for a 3D line, although Add_Line took a point and a vector.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_Line_GetValue")]
        public static extern Int32 GoVis_Element_Line_GetValue(Int32 WindowID, Int32 ElemID, out Double X1, out Double Y1, out Double Z1, out Double X2, out Double Y2, out Double Z2);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element2D_Line_GetValue")]
        public static extern Int32 GoVis_Element2D_Line_GetValue(Int32 WindowID, Int32 ElemID, out Double X1, out Double Y1, out Double X2, out Double Y2);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_Line_SetValue")]
        public static extern Int32 GoVis_Element_Line_SetValue(Int32 WindowID, Int32 ElemID, Double X1, Double Y1, Double Z1, Double X2, Double Y2, Double Z2);

        /// <summary>
        /// The 2D setter takes an IgnoreDrawSizeLimits flag, as Add_Line_2Points does; the 3D
        /// setter has none.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element2D_Line_SetValue")]
        public static extern Int32 GoVis_Element2D_Line_SetValue(Int32 WindowID, Int32 ElemID, Double X1, Double Y1, Double X2, Double Y2, Byte IgnoreDrawSizeLimits);

        // circle

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_Add_Circle")]
        public static extern Int32 GoVis_Element_Add_Circle(Int32 WindowID, Double X, Double Y, Double Z, Double Radius, Double VecNormalX, Double VecNormalY, Double VecNormalZ, out Int32 ElemID);

        /// <summary>
        /// A 2D circle is a centre plus a radius; unlike the 3D add, it takes no normal vector.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element2D_Add_Circle")]
        public static extern Int32 GoVis_Element2D_Add_Circle(Int32 WindowID, Double X, Double Y, Double Radius, out Int32 ElemID);

        /// <summary>
        /// Seven out Doubles in the same order as the 3D add: centre, radius, normal.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_Circle_GetValue")]
        public static extern Int32 GoVis_Element_Circle_GetValue(Int32 WindowID, Int32 ElemID, out Double X, out Double Y, out Double Z, out Double Radius, out Double VecNormalX, out Double VecNormalY, out Double VecNormalZ);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element2D_Circle_GetValue")]
        public static extern Int32 GoVis_Element2D_Circle_GetValue(Int32 WindowID, Int32 ElemID, out Double X, out Double Y, out Double Radius);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_Circle_SetValue")]
        public static extern Int32 GoVis_Element_Circle_SetValue(Int32 WindowID, Int32 ElemID, Double X, Double Y, Double Z, Double Radius, Double VecNormalX, Double VecNormalY, Double VecNormalZ);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element2D_Circle_SetValue")]
        public static extern Int32 GoVis_Element2D_Circle_SetValue(Int32 WindowID, Int32 ElemID, Double X, Double Y, Double Radius);

        // plane

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_Add_Plane")]
        public static extern Int32 GoVis_Element_Add_Plane(Int32 WindowID, Double DistanceToOrigin, Double VecNormalX, Double VecNormalY, Double VecNormalZ, out Int32 ElemID);

        /// <summary>
        /// Six Doubles as min/max pairs in X, Y, Z order, the same order as the Plane_ slots of
        /// SetDefault.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_SetDrawSize_Plane")]
        public static extern Int32 GoVis_Element_SetDrawSize_Plane(Int32 WindowID, Int32 ElemID,
            Double XMinSize_Draw, Double XMaxSize_Draw, Double YMinSize_Draw, Double YMaxSize_Draw, Double ZMinSize_Draw, Double ZMaxSize_Draw);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_GetDrawSize_Plane")]
        public static extern Int32 GoVis_Element_GetDrawSize_Plane(Int32 WindowID, Int32 ElemID,
            out Double XMinSize_Draw, out Double XMaxSize_Draw, out Double YMinSize_Draw, out Double YMaxSize_Draw, out Double ZMinSize_Draw, out Double ZMaxSize_Draw);

        /// <summary>
        /// Point-and-normal form of a plane. GetValue2 and SetValue2 exchange the same plane as a
        /// distance to the origin plus a normal, which is the form Add_Plane takes.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_Plane_GetValue")]
        public static extern Int32 GoVis_Element_Plane_GetValue(Int32 WindowID, Int32 ElemID, out Double PX, out Double PY, out Double PZ, out Double VecNormalX, out Double VecNormalY, out Double VecNormalZ);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_Plane_SetValue")]
        public static extern Int32 GoVis_Element_Plane_SetValue(Int32 WindowID, Int32 ElemID, Double PX, Double PY, Double PZ, Double VecNormalX, Double VecNormalY, Double VecNormalZ);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_Plane_GetValue2")]
        public static extern Int32 GoVis_Element_Plane_GetValue2(Int32 WindowID, Int32 ElemID, out Double DistToOrigin, out Double VecNormalX, out Double VecNormalY, out Double VecNormalZ);

        /// <summary>
        /// Distance-and-normal setter, matching Add_Plane's arguments.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_Plane_SetValue2")]
        public static extern Int32 GoVis_Element_Plane_SetValue2(Int32 WindowID, Int32 ElemID, Double DistToOrigin, Double VecNormalX, Double VecNormalY, Double VecNormalZ);

        // ellipse

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_Add_Ellipse")]
        public static extern Int32 GoVis_Element_Add_Ellipse(Int32 WindowID, Double X, Double Y, Double Z, Double Major, Double Minor, Double AngleZMajor, out Int32 ElemID);

        /// <summary>
        /// 2D ellipse: centre X and Y, two axis lengths and one angle. The 3D form adds Z and names
        /// its angle AngleZMajor.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element2D_Add_Ellipse")]
        public static extern Int32 GoVis_Element2D_Add_Ellipse(Int32 WindowID, Double X, Double Y, Double Major, Double Minor, Double AngleMajor, out Int32 ElemID);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_Ellipse_GetValue")]
        public static extern Int32 GoVis_Element_Ellipse_GetValue(Int32 WindowID, Int32 ElemID, out Double X, out Double Y, out Double Z, out Double Major, out Double Minor, out Double AngleZMajor);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element2D_Ellipse_GetValue")]
        public static extern Int32 GoVis_Element2D_Ellipse_GetValue(Int32 WindowID, Int32 ElemID, out Double X, out Double Y, out Double Major, out Double Minor, out Double AngleMajor);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_Ellipse_SetValue")]
        public static extern Int32 GoVis_Element_Ellipse_SetValue(Int32 WindowID, Int32 ElemID, Double X, Double Y, Double Z, Double Major, Double Minor, Double AngleZMajor);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element2D_Ellipse_SetValue")]
        public static extern Int32 GoVis_Element2D_Ellipse_SetValue(Int32 WindowID, Int32 ElemID, Double X, Double Y, Double Major, Double Minor, Double AngleMajor);

        // cylinder

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_Add_Cylinder")]
        public static extern Int32 GoVis_Element_Add_Cylinder(Int32 WindowID, Double X1, Double Y1, Double Z1, Double X2, Double Y2, Double Z2, Double Radius, out Int32 ElemID);

        /// <summary>
        /// Two end points and a radius, the form Add_Cylinder takes. GetValue2 and SetValue2
        /// express the same cylinder as a centre, an axis vector, a radius and a height.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_Cylinder_GetValue")]
        public static extern Int32 GoVis_Element_Cylinder_GetValue(Int32 WindowID, Int32 ElemID, out Double X1, out Double Y1, out Double Z1, out Double X2, out Double Y2, out Double Z2, out Double Radius);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_Cylinder_SetValue")]
        public static extern Int32 GoVis_Element_Cylinder_SetValue(Int32 WindowID, Int32 ElemID, Double X1, Double Y1, Double Z1, Double X2, Double Y2, Double Z2, Double Radius);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_Cylinder_GetValue2")]
        public static extern Int32 GoVis_Element_Cylinder_GetValue2(Int32 WindowID, Int32 ElemID, out Double CenterX, out Double CenterY, out Double CenterZ, out Double VecNormalX, out Double VecNormalY, out Double VecNormalZ, out Double Radius, out Double Height);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_Cylinder_SetValue2")]
        public static extern Int32 GoVis_Element_Cylinder_SetValue2(Int32 WindowID, Int32 ElemID, Double CenterX, Double CenterY, Double CenterZ, Double VecNormalX, Double VecNormalY, Double VecNormalZ, Double Radius, Double Height);

        // 3D profile uniform

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_Add_ProfileUniform")]
        private static unsafe extern Int32 GoVis_Element_Add_ProfileUniformTemp(Int32 WindowID, Int16* pDataZ, Int32 SizeX,
            Double ScaleX, Double ScaleZ, Double OffsetX, Double OffsetZ, Double YPos, out Int32 ElemID);
        /// <summary>
        /// Only the Z samples are pinned. No X array is passed, just SizeX with ScaleX and OffsetX,
        /// and YPos is one Double for the whole profile. pDataZ must be non-null and non-empty, and
        /// its length is not compared with SizeX.
        /// </summary>
        public static unsafe Int32 GoVis_Element_Add_ProfileUniform(Int32 WindowID, Int16[] pDataZ, Int32 SizeX,
            Double ScaleX, Double ScaleZ, Double OffsetX, Double OffsetZ, Double YPos, out Int32 ElemID)
        {
            fixed (Int16* _pDataZ = &pDataZ[0])
                return GoVis_Element_Add_ProfileUniformTemp(WindowID, _pDataZ, SizeX,
                    ScaleX, ScaleZ, OffsetX, OffsetZ, YPos, out ElemID);
        }

        // 2D profile uniform - Gapless data stream

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element2D_Add_ProfileUniform")]
        private static unsafe extern Int32 GoVis_Element2D_Add_ProfileUniformTemp(Int32 WindowID, Int16* pDataY, Int32 SizeX,
            Double ScaleX, Double ScaleY, Double OffsetX, Double OffsetY, out Int32 ElemID);
        /// <summary>
        /// Takes Y samples with the same scale and offset layout, but no YPos and no RowName,
        /// unlike the non-uniform 2D adds.
        /// </summary>
        public static unsafe Int32 GoVis_Element2D_Add_ProfileUniform(Int32 WindowID, Int16[] pDataY, Int32 SizeX,
            Double ScaleX, Double ScaleY, Double OffsetX, Double OffsetY, out Int32 ElemID)
        {
            fixed (Int16* _pDataY = &pDataY[0])
                return GoVis_Element2D_Add_ProfileUniformTemp(WindowID, _pDataY, SizeX,
                    ScaleX, ScaleY, OffsetX, OffsetY, out ElemID);
        }

        /// <summary>
        /// Reports the point count to use when sizing pX, pY and pValid for GetValue.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element2D_ProfileUniform_GetPointCount")]
        public static extern Int32 GoVis_Element2D_ProfileUniform_GetPointCount(Int32 WindowID, Int32 ElemID, out Int32 PointCount);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element2D_ProfileUniform_GetValue")]
        private static unsafe extern Int32 GoVis_Element2D_ProfileUniform_GetValueTemp(Int32 WindowID, Int32 ElemID, Double* pX, Double* pY, Byte* pValid);
        /// <summary>
        /// All three arrays are required and are filled through bare pointers with no length, so
        /// each must be large enough for what the native side writes; GetPointCount gives the
        /// number of points. Values come back as Doubles even though the add took Int16 samples.
        /// The pins run pValid, pY, pX while the arguments run X, Y, Valid, and only the argument
        /// order reaches the callee.
        /// </summary>
        public static unsafe Int32 GoVis_Element2D_ProfileUniform_GetValue(Int32 WindowID, Int32 ElemID, Double[] pX, Double[] pY, Byte[] pValid)
        {
            fixed (Byte* _pValid = &pValid[0])
                fixed (Double* _pY = &pY[0])
                    fixed (Double* _pX = &pX[0])
                        return GoVis_Element2D_ProfileUniform_GetValueTemp(WindowID, ElemID, _pX, _pY, _pValid);
        }

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element2D_ProfileUniform_SetValue")]
        private static unsafe extern Int32 GoVis_Element2D_ProfileUniform_SetValueTemp(Int32 WindowID, Int32 ElemID, Int32 PointCount, Int16* pDataZ,
            Double ScaleX, Double ScaleZ, Double OffsetX, Double OffsetZ);
        /// <summary>
        /// PointCount comes before the data pointer, whereas the add takes SizeX after it, and the
        /// names say Z where the 2D add says Y. Marshalling is positional, so only the order
        /// matters.
        /// </summary>
        public static unsafe Int32 GoVis_Element2D_ProfileUniform_SetValue(Int32 WindowID, Int32 ElemID, Int32 PointCount, Int16[] pDataZ,
            Double ScaleX, Double ScaleZ, Double OffsetX, Double OffsetZ)
        {
            fixed (Int16* _pDataZ = &pDataZ[0])
                return GoVis_Element2D_ProfileUniform_SetValueTemp(WindowID, ElemID, PointCount, _pDataZ,
                    ScaleX, ScaleZ, OffsetX, OffsetZ);
        }

        // 3D profile non uniform

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_Add_ProfileNonUniform")]
        private static unsafe extern Int32 GoVis_Element_Add_ProfileNonUniformTemp(Int32 WindowID, Int16* pDataX, Int16* pDataZ, Int32 SizeX,
            Double ScaleX, Double ScaleZ, Double OffsetX, Double OffsetZ, Double YPos, out Int32 ElemID);
        /// <summary>
        /// Pins X and Z Int16 arrays, both required, and takes YPos as one Double for the whole
        /// profile.
        /// </summary>
        public static unsafe Int32 GoVis_Element_Add_ProfileNonUniform(Int32 WindowID, Int16[] pDataX, Int16[] pDataZ, Int32 SizeX,
            Double ScaleX, Double ScaleZ, Double OffsetX, Double OffsetZ, Double YPos, out Int32 ElemID)
        {
            fixed (Int16* _pDataX = &pDataX[0])
                fixed (Int16* _pDataZ = &pDataZ[0])
                    return GoVis_Element_Add_ProfileNonUniformTemp(WindowID, _pDataX, _pDataZ, SizeX,
                        ScaleX, ScaleZ, OffsetX, OffsetZ, YPos, out ElemID);
        }

        // 2D profile non uniform - GoC data format							   

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element2D_Add_ProfileNonUniform_GocData")]
        private static unsafe extern Int32 GoVis_Element2D_Add_ProfileNonUniform_GocDataTemp(Int32 WindowID, Int16* pDataX, Int16* pDataY, Int32 SizeX,
            Double ScaleX, Double ScaleY, Double OffsetX, Double OffsetY, out Int32 ElemID, SByte* pRowName);
        /// <summary>
        /// Both Int16 arrays are pinned on either branch. Only RowName is optional; when absent it
        /// is sent as a null pointer, and when present the same end-marker rule as Add_Line
        /// applies.
        /// </summary>
        public static unsafe Int32 GoVis_Element2D_Add_ProfileNonUniform_GocData(Int32 WindowID, Int16[] pDataX, Int16[] pDataY, Int32 SizeX,
            Double ScaleX, Double ScaleY, Double OffsetX, Double OffsetY, out Int32 ElemID, SByte[] RowName)
        {
            if (RowName != null)
                fixed (Int16* _pDataX = &pDataX[0])
                    fixed (Int16* _pDataY = &pDataY[0])
                        fixed (SByte* _pRowName = &RowName[0])
                            return GoVis_Element2D_Add_ProfileNonUniform_GocDataTemp(WindowID, _pDataX, _pDataY, SizeX,
                                ScaleX, ScaleY, OffsetX, OffsetY, out ElemID, _pRowName);
            else
                fixed (Int16* _pDataX = &pDataX[0])
                    fixed (Int16* _pDataY = &pDataY[0])
                        return GoVis_Element2D_Add_ProfileNonUniform_GocDataTemp(WindowID, _pDataX, _pDataY, SizeX,
                            ScaleX, ScaleY, OffsetX, OffsetY, out ElemID, null);
        }

        // 2D profile non uniform - General data format							   

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element2D_Add_ProfileNonUniform_GeneralData")]
        private static unsafe extern Int32 GoVis_Element2D_Add_ProfileNonUniform_GeneralDataTemp(Int32 WindowID, Double* pDataX, Double* pDataY, Byte* pValid, Int32 SizeX, out Int32 ElemID, SByte* pRowName);
        /// <summary>
        /// Four branches cover each combination of RowName and pValid being null, because fixed
        /// cannot pin a null array; a null array becomes a null pointer in its slot. pDataX and
        /// pDataY must be non-null and non-empty on every branch. The data is Double, and unlike
        /// the GocData form there are no scale or offset arguments.
        /// </summary>
        public static unsafe Int32 GoVis_Element2D_Add_ProfileNonUniform_GeneralData(Int32 WindowID, Double[] pDataX, Double[] pDataY, Byte[] pValid, Int32 SizeX, out Int32 ElemID, SByte[] RowName)
        {
            // The RowName pin opens here and covers both inner branches.
            if (RowName != null)
                fixed (SByte* _pRowName = &RowName[0])
                    if (pValid == null)
                        fixed (Double* _pDataX = &pDataX[0])
                            fixed (Double* _pDataY = &pDataY[0])
                                return GoVis_Element2D_Add_ProfileNonUniform_GeneralDataTemp(WindowID, _pDataX, _pDataY, null, SizeX, out ElemID, _pRowName);
                    else
                        fixed (Byte* _pValid = &pValid[0])
                            fixed (Double* _pDataX = &pDataX[0])
                                fixed (Double* _pDataY = &pDataY[0])
                                    return GoVis_Element2D_Add_ProfileNonUniform_GeneralDataTemp(WindowID, _pDataX, _pDataY, _pValid, SizeX, out ElemID, _pRowName);
            else
                if (pValid == null)
                    fixed (Double* _pDataX = &pDataX[0])
                        fixed (Double* _pDataY = &pDataY[0])
                            return GoVis_Element2D_Add_ProfileNonUniform_GeneralDataTemp(WindowID, _pDataX, _pDataY, null, SizeX, out ElemID, null);
                else
                    fixed (Byte* _pValid = &pValid[0])
                        fixed (Double* _pDataX = &pDataX[0])
                            fixed (Double* _pDataY = &pDataY[0])
                                return GoVis_Element2D_Add_ProfileNonUniform_GeneralDataTemp(WindowID, _pDataX, _pDataY, _pValid, SizeX, out ElemID, null);
        }

        /// <summary>
        /// Point count for sizing the arrays passed to GetValue below.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element2D_ProfileNonUniform_GetPointCount")]
        public static extern Int32 GoVis_Element2D_ProfileNonUniform_GetPointCount(Int32 WindowID, Int32 ElemID, out Int32 PointCount);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element2D_ProfileNonUniform_GetValue")]
        private static unsafe extern Int32 GoVis_Element2D_ProfileNonUniform_GetValueTemp(Int32 WindowID, Int32 ElemID, Double* pX, Double* pY, Byte* pValid);
        /// <summary>
        /// Same fill-by-pointer contract as the uniform profile's GetValue: three required arrays,
        /// no lengths passed.
        /// </summary>
        public static unsafe Int32 GoVis_Element2D_ProfileNonUniform_GetValue(Int32 WindowID, Int32 ElemID, Double[] pX, Double[] pY, Byte[] pValid)
        {
            fixed (Byte* _pValid = &pValid[0])
                fixed (Double* _pY = &pY[0])
                    fixed (Double* _pX = &pX[0])
                        return GoVis_Element2D_ProfileNonUniform_GetValueTemp(WindowID, ElemID, _pX, _pY, _pValid);
        }

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element2D_ProfileNonUniform_SetValue_GocData")]
        private static unsafe extern Int32 GoVis_Element2D_ProfileNonUniform_SetValue_GocDataTemp(Int32 WindowID, Int32 ElemID, Int32 PointCount, Int16* pDataX, Int16* pDataY,
            Double ScaleX, Double ScaleY, Double OffsetX, Double OffsetY);
        /// <summary>
        /// Sets PointCount points of Int16 data plus scale and offset; both arrays are required.
        /// </summary>
        public static unsafe Int32 GoVis_Element2D_ProfileNonUniform_SetValue_GocData(Int32 WindowID, Int32 ElemID, Int32 PointCount, Int16[] pDataX, Int16[] pDataY,
            Double ScaleX, Double ScaleY, Double OffsetX, Double OffsetY)
        {
            fixed (Int16* _pDataY = &pDataY[0])
                fixed (Int16* _pDataX = &pDataX[0])
                    return GoVis_Element2D_ProfileNonUniform_SetValue_GocDataTemp(WindowID, ElemID, PointCount, _pDataX, _pDataY,
                        ScaleX, ScaleY, OffsetX, OffsetY);
        }

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element2D_ProfileNonUniform_SetValue_GeneralData")]
        private static unsafe extern Int32 GoVis_Element2D_ProfileNonUniform_SetValue_GeneralDataTemp(Int32 WindowID, Int32 ElemID, Int32 PointCount, Double* pDataX, Double* pDataY, Byte* pValid);
        /// <summary>
        /// pValid is optional here and is sent as a null pointer when absent; X and Y are required.
        /// </summary>
        public static unsafe Int32 GoVis_Element2D_ProfileNonUniform_SetValue_GeneralData(Int32 WindowID, Int32 ElemID, Int32 PointCount, Double[] pDataX, Double[] pDataY, Byte[] pValid)
        {
            if (pValid == null)
                fixed (Double* _pDataY = &pDataY[0])
                    fixed (Double* _pDataX = &pDataX[0])
                        return GoVis_Element2D_ProfileNonUniform_SetValue_GeneralDataTemp(WindowID, ElemID, PointCount, _pDataX, _pDataY, null);
            else
                fixed (Byte* _pValid = &pValid[0])
                    fixed (Double* _pDataY = &pDataY[0])
                        fixed (Double* _pDataX = &pDataX[0])
                            return GoVis_Element2D_ProfileNonUniform_SetValue_GeneralDataTemp(WindowID, ElemID, PointCount, _pDataX, _pDataY, _pValid);
        }

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element2D_ProfileNonUniform_AttachValues_GocData")]
        private static unsafe extern Int32 GoVis_Element2D_ProfileNonUniform_AttachValues_GocDataTemp(Int32 WindowID, Int32 ElemID, Int32 AttachPointCount, Int16* pDataX, Int16* pDataY,
            Double ScaleX, Double ScaleY, Double OffsetX, Double OffsetY);
        /// <summary>
        /// AttachPointCount counts only the points supplied in this call; how they combine with the
        /// element's existing points is decided natively.
        /// </summary>
        public static unsafe Int32 GoVis_Element2D_ProfileNonUniform_AttachValues_GocData(Int32 WindowID, Int32 ElemID, Int32 AttachPointCount, Int16[] pDataX, Int16[] pDataY,
            Double ScaleX, Double ScaleY, Double OffsetX, Double OffsetY)
        {
            fixed (Int16* _pDataY = &pDataY[0])
                fixed (Int16* _pDataX = &pDataX[0])
                    return GoVis_Element2D_ProfileNonUniform_AttachValues_GocDataTemp(WindowID, ElemID, AttachPointCount, _pDataX, _pDataY,
                        ScaleX, ScaleY, OffsetX, OffsetY);
        }

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element2D_ProfileNonUniform_AttachValues_GeneralData")]
        private static unsafe extern Int32 GoVis_Element2D_ProfileNonUniform_AttachValues_GeneralDataTemp(Int32 WindowID, Int32 ElemID, Int32 AttachPointCount, Double* pDataX, Double* pDataY, Byte* pValid);
        /// <summary>
        /// General-data form of the attach call; pValid is optional, as in the matching SetValue.
        /// </summary>
        public static unsafe Int32 GoVis_Element2D_ProfileNonUniform_AttachValues_GeneralData(Int32 WindowID, Int32 ElemID, Int32 AttachPointCount, Double[] pDataX, Double[] pDataY, Byte[] pValid)
        {
            if (pValid == null)
                fixed (Double* _pDataY = &pDataY[0])
                    fixed (Double* _pDataX = &pDataX[0])
                        return GoVis_Element2D_ProfileNonUniform_AttachValues_GeneralDataTemp(WindowID, ElemID, AttachPointCount, _pDataX, _pDataY, null);
            else
                fixed (Byte* _pValid = &pValid[0])
                    fixed (Double* _pDataY = &pDataY[0])
                        fixed (Double* _pDataX = &pDataX[0])
                            return GoVis_Element2D_ProfileNonUniform_AttachValues_GeneralDataTemp(WindowID, ElemID, AttachPointCount, _pDataX, _pDataY, _pValid);
        }

        /// <summary>
        /// One Double that applies to the non-uniform 2D profile element given by ElemID.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element2D_ProfileNonUniform_SetMarkerSize")]
        public static extern Int32 GoVis_Element2D_ProfileNonUniform_SetMarkerSize(Int32 WindowID, Int32 ElemID, Double newSize);

        // cube (Volume)

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_Add_Cube")]
        public static extern Int32 GoVis_Element_Add_Cube(Int32 WindowID, Double PX, Double PY, Double PZ, Double SizeX, Double SizeY, Double SizeZ, Double AngleZ, Byte OnlyEdges, out Int32 ElemID);

        /// <summary>
        /// Returns the centre as PXCenter to PZCenter, plus sizes and angle. The OnlyEdges flag
        /// given to Add_Cube is neither returned by this getter nor taken by the setter below.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_Cube_GetValue")]
        public static extern Int32 GoVis_Element_Cube_GetValue(Int32 WindowID, Int32 ElemID, out Double PXCenter, out Double PYCenter, out Double PZCenter, out Double SizeX, out Double SizeY, out Double SizeZ, out Double AngleZ);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_Cube_SetValue")]
        public static extern Int32 GoVis_Element_Cube_SetValue(Int32 WindowID, Int32 ElemID, Double PXCenter, Double PYCenter, Double PZCenter, Double SizeX, Double SizeY, Double SizeZ, Double AngleZ);

        // rectangle

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_Add_Rectangle")]
        public static extern Int32 GoVis_Element_Add_Rectangle(Int32 WindowID, Byte Center, Double PX, Double PY, Double PZ, Double SizeX, Double SizeZ, Double Angle, out Int32 ElemID);

        /// <summary>
        /// Unlike the 3D add, which has a Center flag and sizes in X and Z, the 2D add has no flag
        /// and uses SizeX and SizeY.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element2D_Add_Rectangle")]
        public static extern Int32 GoVis_Element2D_Add_Rectangle(Int32 WindowID, Double PX, Double PY, Double SizeX, Double SizeY, Double Angle, out Int32 ElemID);

        /// <summary>
        /// The getter names its point as a centre; the sizes are X and Z, as in the 3D add.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_Rectangle_GetValue")]
        public static extern Int32 GoVis_Element_Rectangle_GetValue(Int32 WindowID, Int32 ElemID, out Double PXCenter, out Double PYCenter, out Double PZCenter, out Double SizeX, out Double SizeZ, out Double Angle);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element2D_Rectangle_GetValue")]
        public static extern Int32 GoVis_Element2D_Rectangle_GetValue(Int32 WindowID, Int32 ElemID, out Double PXCenter, out Double PYCenter, out Double SizeX, out Double SizeY, out Double Angle);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_Rectangle_SetValue")]
        public static extern Int32 GoVis_Element_Rectangle_SetValue(Int32 WindowID, Int32 ElemID, Double PXCenter, Double PYCenter, Double PZCenter, Double SizeX, Double SizeZ, Double Angle);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element2D_Rectangle_SetValue")]
        public static extern Int32 GoVis_Element2D_Rectangle_SetValue(Int32 WindowID, Int32 ElemID, Double PXCenter, Double PYCenter, Double SizeX, Double SizeY, Double Angle);

				// polygon

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_Add_Polygon")]
        private static unsafe extern Int32 GoVis_Element_Add_PolygonTemp(Int32 WindowID, Int32 PointCount, Double* pX, Double* pY, Double* pZ, Byte Closed, out Int32 ElemID);
        /// <summary>
        /// The arrays are handed over without lengths, so PointCount is the only count the native
        /// side receives and each array needs at least that many entries. For example, a triangle
        /// is PointCount 3 with three entries in each of pX, pY and pZ. None of the three may be
        /// null or empty.
        /// </summary>
        public static unsafe Int32 GoVis_Element_Add_Polygon(Int32 WindowID, Int32 PointCount, Double[] pX, Double[] pY, Double[] pZ, Byte Closed, out Int32 ElemID)
        {
            // Holds -1 until the native call writes through the out pointer; a pin that throws
            // first leaves it at -1.
            ElemID = -1;
            fixed (Double* _pX = &pX[0])
                fixed (Double* _pY = &pY[0])
                    fixed (Double* _pZ = &pZ[0])
                        return GoVis_Element_Add_PolygonTemp(WindowID, PointCount, _pX, _pY, _pZ, Closed, out ElemID);
        }

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element2D_Add_Polygon")]
        private static unsafe extern Int32 GoVis_Element2D_Add_PolygonTemp(Int32 WindowID, Int32 PointCount, Double* pX, Double* pZ, Byte Closed, out Int32 ElemID);
        /// <summary>
        /// 2D form with X and Z arrays, matching the 2D point's X/Z naming; the same PointCount
        /// rule and -1 preset apply.
        /// </summary>
        public static unsafe Int32 GoVis_Element2D_Add_Polygon(Int32 WindowID, Int32 PointCount, Double[] pX, Double[] pZ, Byte Closed, out Int32 ElemID)
        {
            ElemID = -1;
            fixed (Double* _pX = &pX[0])
                fixed (Double* _pZ = &pZ[0])
                    return GoVis_Element2D_Add_PolygonTemp(WindowID, PointCount, _pX, _pZ, Closed, out ElemID);
        }

        /// <summary>
        /// Size pX, pY and pZ with this count before calling Polygon_GetValue.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_Polygon_GetPointCount")]
        public static extern Int32 GoVis_Element_Polygon_GetPointCount(Int32 WindowID, Int32 ElemID, out Int32 PointCount);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element2D_Polygon_GetPointCount")]
        public static extern Int32 GoVis_Element2D_Polygon_GetPointCount(Int32 WindowID, Int32 ElemID, out Int32 PointCount);

        /// <summary>
        /// Index is a position in the point list; its valid range, including whether an index equal
        /// to the count appends, is decided natively.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_Polygon_InsertPoint")]
        public static extern Int32 GoVis_Element_Polygon_InsertPoint(Int32 WindowID, Int32 ElemID, Int32 Index, Double X, Double Y, Double Z);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element2D_Polygon_InsertPoint")]
        public static extern Int32 GoVis_Element2D_Polygon_InsertPoint(Int32 WindowID, Int32 ElemID, Int32 Index, Double X, Double Z);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_Polygon_ChangePoint")]
        public static extern Int32 GoVis_Element_Polygon_ChangePoint(Int32 WindowID, Int32 ElemID, Int32 Index, Double X, Double Y, Double Z);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element2D_Polygon_ChangePoint")]
        public static extern Int32 GoVis_Element2D_Polygon_ChangePoint(Int32 WindowID, Int32 ElemID, Int32 Index, Double X, Double Z);

        /// <summary>
        /// Index has the same meaning as in InsertPoint; the status reports an index the native
        /// side rejects.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_Polygon_RemovePoint")]
        public static extern Int32 GoVis_Element_Polygon_RemovePoint(Int32 WindowID, Int32 ElemID, Int32 Index);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element2D_Polygon_RemovePoint")]
        public static extern Int32 GoVis_Element2D_Polygon_RemovePoint(Int32 WindowID, Int32 ElemID, Int32 Index);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_Polygon_GetValue")]
        private static unsafe extern Int32 GoVis_Element_Polygon_GetValueTemp(Int32 WindowID, Int32 ElemID, Double* pX, Double* pY, Double* pZ, out Byte Closed);
        /// <summary>
        /// The three arrays are filled, not read, and carry no length, so size them with
        /// GetPointCount; Closed comes back as one byte.
        /// </summary>
        public static unsafe Int32 GoVis_Element_Polygon_GetValue(Int32 WindowID, Int32 ElemID, Double[] pX, Double[] pY, Double[] pZ, out Byte Closed)
        {
            fixed (Double* _pX = &pX[0])
                fixed (Double* _pY = &pY[0])
                    fixed (Double* _pZ = &pZ[0])
                        return GoVis_Element_Polygon_GetValueTemp(WindowID, ElemID, _pX, _pY, _pZ, out Closed);
        }

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element2D_Polygon_GetValue")]
        private static unsafe extern Int32 GoVis_Element2D_Polygon_GetValueTemp(Int32 WindowID, Int32 ElemID, Double* pX, Double* pZ, out Byte Closed);
        /// <summary>
        /// 2D form of the fill call with X and Z arrays; size both with the 2D point count.
        /// </summary>
        public static unsafe Int32 GoVis_Element2D_Polygon_GetValue(Int32 WindowID, Int32 ElemID, Double[] pX, Double[] pZ, out Byte Closed)
        {
            fixed (Double* _pX = &pX[0])
                fixed (Double* _pZ = &pZ[0])
                    return GoVis_Element2D_Polygon_GetValueTemp(WindowID, ElemID, _pX, _pZ, out Closed);
        }

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_Polygon_SetValue")]
        private static unsafe extern Int32 GoVis_Element_Polygon_SetValueTemp(Int32 WindowID, Int32 ElemID, Int32 PointCount, Double* pX, Double* pY, Double* pZ, Byte Closed);
        /// <summary>
        /// Replaces the point list in one call. PointCount and Closed work as in Add_Polygon, and
        /// every array must be non-null and non-empty.
        /// </summary>
        public static unsafe Int32 GoVis_Element_Polygon_SetValue(Int32 WindowID, Int32 ElemID, Int32 PointCount, Double[] pX, Double[] pY, Double[] pZ, Byte Closed)
        {
            fixed (Double* _pX = &pX[0])
                fixed (Double* _pY = &pY[0])
                    fixed (Double* _pZ = &pZ[0])
                        return GoVis_Element_Polygon_SetValueTemp(WindowID, ElemID, PointCount, _pX, _pY, _pZ, Closed);
        }

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element2D_Polygon_SetValue")]
        private static unsafe extern Int32 GoVis_Element2D_Polygon_SetValueTemp(Int32 WindowID, Int32 ElemID, Int32 PointCount, Double* pX, Double* pZ, Byte Closed);
        public static unsafe Int32 GoVis_Element2D_Polygon_SetValue(Int32 WindowID, Int32 ElemID, Int32 PointCount, Double[] pX, Double[] pZ, Byte Closed)
        {
            fixed (Double* _pX = &pX[0])
                fixed (Double* _pZ = &pZ[0])
                    return GoVis_Element2D_Polygon_SetValueTemp(WindowID, ElemID, PointCount, _pX, _pZ, Closed);
        }

        // polyhedron

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_Add_Polyhedron")]
        private static unsafe extern Int32 GoVis_Element_Add_PolyhedronTemp(Int32 WindowID, Int32 PointCount, Double* pX, Double* pY, Double* pZ, Double NormalVecX, Double NormalVecY, Double NormalVecZ, Double Height, out Int32 ElemID);
        /// <summary>
        /// Takes a base outline of PointCount points plus an axis vector and a Height, with the
        /// same array rules as Add_Polygon and the same -1 preset on ElemID.
        /// </summary>
        public static unsafe Int32 GoVis_Element_Add_Polyhedron(Int32 WindowID, Int32 PointCount, Double[] pX, Double[] pY, Double[] pZ, Double NormalVecX, Double NormalVecY, Double NormalVecZ, Double Height, out Int32 ElemID)
        {
            ElemID = -1;
            fixed (Double* _pX = &pX[0])
                fixed (Double* _pY = &pY[0])
                    fixed (Double* _pZ = &pZ[0])
                        return GoVis_Element_Add_PolyhedronTemp(WindowID, PointCount, _pX, _pY, _pZ, NormalVecX, NormalVecY, NormalVecZ, Height, out ElemID);
        }

        /// <summary>
        /// Count for sizing the arrays passed to Polyhedron_GetValue.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_Polyhedron_GetPointCount")]
        public static extern Int32 GoVis_Element_Polyhedron_GetPointCount(Int32 WindowID, Int32 ElemID, out Int32 PointCount);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_Polyhedron_InsertPoint")]
        public static extern Int32 GoVis_Element_Polyhedron_InsertPoint(Int32 WindowID, Int32 ElemID, Int32 Index, Double X, Double Y, Double Z);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_Polyhedron_ChangePoint")]
        public static extern Int32 GoVis_Element_Polyhedron_ChangePoint(Int32 WindowID, Int32 ElemID, Int32 Index, Double X, Double Y, Double Z);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_Polyhedron_RemovePoint")]
        public static extern Int32 GoVis_Element_Polyhedron_RemovePoint(Int32 WindowID, Int32 ElemID, Int32 Index);

        /// <summary>
        /// Height and axis can each be changed alone, without resending the points.
        /// </summary>
        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_Polyhedron_SetHeight")]
        public static extern Int32 GoVis_Element_Polyhedron_SetHeight(Int32 WindowID, Int32 ElemID, Double Height);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_Polyhedron_SetAxisDirection")]
        public static extern Int32 GoVis_Element_Polyhedron_SetAxisDirection(Int32 WindowID, Int32 ElemID, Double NormalVecX, Double NormalVecY, Double NormalVecZ);

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_Polyhedron_GetValue")]
        private static unsafe extern Int32 GoVis_Element_Polyhedron_GetValueTemp(Int32 WindowID, Int32 ElemID, Double* pX, Double* pY, Double* pZ, out Double NormalVecX, out Double NormalVecY, out Double NormalVecZ, out Double Height);
        /// <summary>
        /// Fills the caller's point arrays and returns the axis and height through out Doubles;
        /// size the arrays with Polyhedron_GetPointCount.
        /// </summary>
        public static unsafe Int32 GoVis_Element_Polyhedron_GetValue(Int32 WindowID, Int32 ElemID, Double[] pX, Double[] pY, Double[] pZ, out Double NormalVecX, out Double NormalVecY, out Double NormalVecZ, out Double Height)
        {
            fixed (Double* _pX = &pX[0])
                fixed (Double* _pY = &pY[0])
                    fixed (Double* _pZ = &pZ[0])
                        return GoVis_Element_Polyhedron_GetValueTemp(WindowID, ElemID, _pX, _pY, _pZ, out NormalVecX, out NormalVecY, out NormalVecZ, out Height);
        }

        [DllImport(@"GoVisualizer.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GoVis_Element_Polyhedron_SetValue")]
        private static unsafe extern Int32 GoVis_Element_Polyhedron_SetValueTemp(Int32 WindowID, Int32 ElemID, Int32 PointCount, Double* pX, Double* pY, Double* pZ, Double NormalVecX, Double NormalVecY, Double NormalVecZ, Double Height);
        /// <summary>
        /// Replaces points, axis and height together; the arrays must be non-null and non-empty.
        /// </summary>
        public static unsafe Int32 GoVis_Element_Polyhedron_SetValue(Int32 WindowID, Int32 ElemID, Int32 PointCount, Double[] pX, Double[] pY, Double[] pZ, Double NormalVecX, Double NormalVecY, Double NormalVecZ, Double Height)
        {
            fixed (Double* _pX = &pX[0])
                fixed (Double* _pY = &pY[0])
                    fixed (Double* _pZ = &pZ[0])
                        return GoVis_Element_Polyhedron_SetValueTemp(WindowID, ElemID, PointCount, _pX, _pY, _pZ, NormalVecX, NormalVecY, NormalVecZ, Height);
        }
    }
}
