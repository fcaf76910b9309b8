/*
 * Groups the enumerations shared across the editor: renaming versus cloning, application states,
 * PC versus sensor operation, and log levels.
 */
namespace PatternEditor
{
    public class Types
    {
        public Types()
        {

        }


        public enum NewName_Mode
        {
            md_Rename = 0,
            md_Clone = 1
        }

        /// <summary>
        /// The values leave gaps: None and Init are 0 and 1, Idle is 10, and every action state
        /// sits in its own block from 101 upward.
        /// </summary>
        public enum AppState
        {
            None = 0,
            Init = 1,
            Idle = 10,
            Action_SwitchOperationMode = 101,
            Action_Connect = 102,
            Action_Disconnect = 103,
            Action_DownloadSensor_HDB = 104,
            Action_UploadSensor_HDB = 105,
            Action_UploadSelectedHDBUserFile = 106,
            Action_CopyToOtherDir = 107,
            Action_LoadSelectedHDBUserFile = 108,
            Action_SaveCurrentHDBUserFileSameName = 109,
            Action_ClearCurrentWorkDirectory = 110,
            Action_SaveModel = 111,

        }

        public enum OperationMode
        {
            PC = 0,
            Sensor = 1
        }

        /// <summary>
        /// Numbered 1 to 4 from Debug to Error, so the levels order from Debug up to Error when
        /// compared as integers.
        /// </summary>
        public enum LogLevel
        {
            Debug = 1,
            Message = 2,
            Warning = 3,
            Error = 4

        }

    }
}
