/*
 * Bundles a serial number and a job name with a separate FrameData instance, which the constructor
 * fills from the caller's frame through AssignFrom and the finalizer disposes.
 */
using GoHMI.MyFrameData;

namespace GoHMI
{
    public class FrameData_MessageInfo
    {
        public int Serial;
        public string JobName;
        public GoHMI.MyFrameData.FrameData FrameData;

        public FrameData_MessageInfo(
            int _Serial,
            string _JobName,
            GoHMI.MyFrameData.FrameData _frameData
            )
        {
            Serial = _Serial;
            JobName = _JobName;
            FrameData = new GoHMI.MyFrameData.FrameData();
            FrameData.AssignFrom(_frameData);
        }

        ~FrameData_MessageInfo()
        {
            FrameData.Dispose();
        }
    }
}
