/*
 * Holds one sensor-system message as public fields: its kind, serial number, job name, and sensor
 * state as both a number and a string, all set by the constructor.
 */
using static GoHMI.Types;

namespace GoHMI
{
    public class SensorSystem_MessageInfo
    {
        public int Serial;
        public GoHMI.Types.SensorSystem_MessageType What;
        public string JobName;
        public int SensorState;
        public string SensorStateString;

        public SensorSystem_MessageInfo(
            GoHMI.Types.SensorSystem_MessageType _What,
            int _Serial,
            string _JobName,
            int _SensorState,
            string _SensorStateString
            )
        {
            Serial = _Serial;
            What = _What;
            JobName = _JobName;
            SensorState = _SensorState;
            SensorStateString = _SensorStateString;
        }
    }
}
