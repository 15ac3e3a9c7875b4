using AlleLix;

namespace Briririx.Alvatec.DeviceModel.Structure.Containers
{
    /// <summary>
    /// A segment's alarm configuration (18 holding registers from 0x8000 + 0x1000 * segment), one
    /// register an alarm (as 007 numbers them), bit 0 enabling it as an alarm; the trunk alarm is 15.
    /// </summary>
    public class ReadSegmentAlarmConfigRes
    {
        private const int TrunkAlarmRegister = 15;

        public ReadSegmentAlarmConfigRes(MBReadHoldingRegistersRes response)
        {
            AC_H1_TRUNK_ALARM_Alarm_Enabled = response.InData != null && response.InData.Length > TrunkAlarmRegister && (response.InData[TrunkAlarmRegister] & 0x0001) != 0;
        }

        public bool AC_H1_TRUNK_ALARM_Alarm_Enabled { get; private set; }
    }
}
