/*
 * Holds fixed directory names and file extensions for the PC and sensor work areas, plus a mutable
 * log level that starts at Debug.
 */
using System.Windows.Forms;

namespace PatternEditor
{
    public class Constants
    {
        public const string RootToolDir = @"C:/GoTools/";

        public const string WorkSubDirPC = "SurfacePatternMatching/";

        public const string WorkSubDirSensor = "SurfacePatternMatchingSensor/";

        public const string SensorSubDir = @"user/";

        public const string DatabaseFileExtensionPC = ".hdb.user";

        public const string DatabaseFileExtensionSensor = ".hdb";

        /// <summary>
        /// The wildcard matches any name ending in .user, such as the PC database extension.
        /// </summary>
        public const string FileSystemWatcherExtension = "*.user";

        public static Types.LogLevel MyLogLevel = Types.LogLevel.Debug;


    }

}
