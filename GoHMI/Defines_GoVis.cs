/*
 * Defines integer-backed enums for the visualization code: operation result codes, element kinds,
 * and indexed options for cube display, views, layouts, palettes and draw modes. The option enums
 * bracket their members with First and Last aliases, and some add an Undefined value of -1 outside
 * that range.
 */
namespace GoHMI
{
  public class Defines_GoVis
    {
        /// <summary>
        /// Success and failure are told apart by sign: the two non-negative codes, 1 and 11, are
        /// both success results, and every other code is negative.
        /// </summary>
        public enum GoVis_RetValue : int
        {
            ret_OK = 1,
            ret_AlreadyPresent = 11,

            ret_PointerInvalid = -1,
            ret_MissingData = -2,
            ret_BadAlloc = -3,
            ret_WindowIDNotFound = -4,
            ret_IndexOutOfRange = -5,
            ret_SizeOutOfRange = -6,
            ret_ParameterOutOfRange = -7,
            ret_NoValidData = -8,
            ret_EmptyElement = -9,
            ret_ElementNoInit = -10,
            ret_EmptyBaseClassMethod = -11,
            ret_InvalidElementType = -12,
            ret_InvalidParameter = -13,
            ret_UnknownElementType = -14,
            ret_RunningCommand = -15,
            ret_SmallVectorLength = -16,
            ret_ParallelVectors = -17,
            ret_InvalidDouble = -18,
            ret_WindowClosed = -19,
            ret_DrawModeActive = -20,
            ret_InvalidValues = -21,
            /// <summary>
            /// -9999 sits far below the consecutive run -1 to -21, so adding a new failure code as
            /// -22 will not collide with it.
            /// </summary>
            ret_Exception = -9999
        };

        /// <summary>
        /// Values are not contiguous. Surface and profile kinds use 0 to 3, and geometric
        /// primitives use 10 to 19, so a check like value &lt;= 3 separates the two groups.
        /// </summary>
        public enum GoVis_ElementType : int
        {
            elem_Undefined = -1,
            elem_UniformSurface = 0,
            elem_NonUniformSurface = 1,
            elem_UniformProfile = 2,
            elem_NonUniformProfile = 3,
            elem_Point = 10,
            elem_Line = 11,
            elem_Circle = 12,
            elem_Plane = 13,
            elem_Ellipse = 14,
            elem_Cylinder = 15,
            elem_Cube = 16,
            elem_Rectangle = 17,
            elem_Polygon = 18,
            elem_Polyhedron = 19
        }

        public enum GoVis_Cube_Visible : int
        {
            /// <summary>
            /// The First and Last aliases share values with real members, for example 0 and 6,
            /// which gives seven values. Because of this, a switch cannot list both an alias and
            /// its twin, and ToString on a shared value may return either name.
            /// </summary>
            vis_First = vis_Axis,
            vis_Axis = 0,
            vis_AxisLabel = 1,
            vis_AxisTick = 2,
            vis_AxisMinorTick = 3,
            vis_GridLine = 4,
            vis_InnerGridLine = 5,
            vis_GridPoly = 6,
            vis_Last = vis_GridPoly
        }


        public enum GoVis_Cube_FlyMode : int
        {
            fly_First = fly_OuterEdges,
            fly_OuterEdges = 0, 
            fly_ClosestTriad = 1, 
            fly_FurthestTriad = 2, 
            fly_StaticTriad = 3,
            fly_StaticEdges = 4,
            fly_Last = fly_StaticEdges
        }

        public enum GoVis_Cube_Coloring : int
        {
            col_First = col_GridLines,
            col_GridLines = 0, 
            col_GridPolys = 1, 
            col_InnerGridLines = 2, 
            col_AxisLines = 3,
            col_AxisTitleText = 4,
            col_AxisLabelText = 5,
            col_Last = col_AxisLabelText 
        }

        public enum GoVis_PreDefined_Views : int
        {
            pre_First = pre_XY_Pos,
            pre_XY_Pos = 0,
            pre_XZ_Pos = 1,
            pre_YZ_Pos = 2,
            pre_XY_Neg = 3,
            pre_XZ_Neg = 4,
            pre_YZ_Neg = 5,
            pre_Last = pre_YZ_Neg
        }

        public enum GoVis_Layout2d : int
        {
            /// <summary>
            /// The -1 Undefined value lies below lay2d_First, so a First-to-Last range check
            /// rejects it as well as any out-of-range value.
            /// </summary>
            lay2d_Undefined = -1,
            lay2d_First = lay2d_BlackWhite,
            lay2d_BlackWhite = 0,
            lay2d_WhiteBlack = 1,
            lay2d_Last = lay2d_WhiteBlack
        }

        public enum GoVis_Palette_Index : int
        {
            pal_Undefined = -1,
            pal_First = pal_Gocator,
            pal_Gocator = 0,
            pal_ODSCAD = 1,
            pal_Red = 2,
            pal_Green = 3,
            pal_Blue = 4,
            pal_GrayScale = 5,
            pal_FixedColor = 6,
            pal_Last = pal_FixedColor
        };


        public enum GoVis_DrawMode : int
        {
            /// <summary>
            /// draw_Nothing is 0 and the first member of the range, so a range check accepts it as
            /// a valid mode. Only draw_Undefined falls outside the range.
            /// </summary>
            draw_Undefined= -1,
            draw_First = draw_Nothing,
            draw_Nothing = 0,
            draw_Rectangle = 1,
            draw_Cube = 2,
            draw_Circle = 3,
            draw_Cylinder = 4,
            draw_Polygon = 5,
            draw_Polyhedron = 6,
            draw_Line = 7,
            draw_Last = draw_Line
        };

    }
}
