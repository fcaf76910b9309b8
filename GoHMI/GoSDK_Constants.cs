/*
 * Collects named integer codes and one tool type name that the program uses across its classes,
 * grouped by the comment above each block: decision results, output and data sources, sensor
 * states, exposure modes, sensor families, and raw-data, feature and tool-data types. Members
 * declared const are fixed at compile time and copied into every caller. The static int and string
 * fields are ordinary fields that are read at run time and can be reassigned.
 */
namespace GoHMI
{
    // GoSDK_Constants

    public class GoSDK_Constants
    {
        public const int GoDecisionCode_OK = 0;
        public const int GoDecisionCode_InvalidValue = 1;
        public const int GoDecisionCode_InvalidAnchor = 2;

        // OutputSource
        public static int GoOutputSource_None = 0;

        // MeasurementType
        public static int GoMeasurementType_Unknown = -1;

        // FeatureDataType
        public static int GoFeatureDataType_Unknown = -1;

        // Stamp:dataType
        public static int GoDataType_None = 1;

        // ToolType
        public static int GoToolType_Unknown = -1;
        /// <summary>
        /// This is the only string member; being static rather than const, its value can be changed
        /// at run time.
        /// </summary>
        public static string GoExtTool_ToolTypeName_SurfaceSection = "SurfaceSection";

        // DataSource
        public const int GoDataSource_None = -1;
        /// <summary>
        /// The single-side sources run from 0 to 3, and the two combined sources TopBottom and
        /// LeftRight follow as 4 and 5.
        /// </summary>
        public const int GoDataSource_Top = 0;
        public const int GoDataSource_Bottom = 1;
        public const int GoDataSource_Left = 2;
        public const int GoDataSource_Right = 3;
        public const int GoDataSource_TopBottom = 4;
        public const int GoDataSource_LeftRight = 5;

        // State
        public const int GoState_RequestFailed = -1000;
        /// <summary>
        /// The states run in steps of one from NoSensor at -1 up to Upgrading at 12, while
        /// RequestFailed stands apart at -1000, outside that run.
        /// </summary>
        public const int GoState_NoSensor = -1;		
        public const int GoState_Online = 0;		
        public const int GoState_Offline = 1;		
        public const int GoState_Resetting = 2;	
        public const int GoState_Connected = 3;	
        public const int GoState_Incompatible = 4;	
        public const int GoState_Inconsistent = 5;	
        public const int GoState_Unresponsive = 6;	
        public const int GoState_Cancelled = 7;	
        public const int GoState_Incomplete = 8;	
        public const int GoState_Busy = 9;			
        public const int GoState_Ready = 10;		
        public const int GoState_Running = 11;		
        public const int GoState_Upgrading = 12;	

        public const int GoExposureMode_Undefined = -1;
        public const int GoExposureMode_Single = 0;
        public const int GoExposureMode_Multiple = 1;
        public const int GoExposureMode_Dynamic = 2;

        // sensor family as Sensor sends it (category C 1, B 2, A 3; by their exposure step limits 1, 5, 3)
        public const int GoSensorFamily_Undefined = 0;
        public const int GoSensorFamily_Recognition = 1;
        public const int GoSensorFamily_Measurement = 2;
        public const int GoSensorFamily_Line = 3;

        // raw data output source (RawData.OutputSource), feature data type (Feature.DataType),
        // tool data type (ToolData.ToolDataType; MM = point cloud) and tool type (Tool.ToolType) as Sensor sends them
        public const int GoSourceDataType_RawProfile = 3;
        /// <summary>
        /// Values repeat across the groups in this block, e.g. GoSourceDataType_RawProfile and
        /// GoToolData_Profile are both 3, so a number only has meaning together with the field it
        /// was read from.
        /// </summary>
        public const int GoSourceDataType_RawSurface_Height = 4;
        public const int GoSourceDataType_RawSurface_Intensity = 7;
        public const int GoFeatureType_Point = 0;
        public const int GoFeatureType_Line = 1;
        public const int GoFeatureType_Circle = 2;
        public const int GoFeatureType_Plane = 3;
        public const int GoToolData_Profile = 3;
        public const int GoToolData_ProfileMM = 4;
        public const int GoToolData_SurfaceMap = 5;
        public const int GoToolData_SurfaceMapMM = 6;
        public const int GoExtToolType_GroovePositioner = 4;
    }
}
