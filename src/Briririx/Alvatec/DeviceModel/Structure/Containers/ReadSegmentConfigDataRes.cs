using AlleLix;

namespace Briririx.Alvatec.DeviceModel.Structure.Containers
{
    /// <summary>
    /// A segment's configuration register (holding register 0x1000 * segment): bit 0 enables the
    /// segment's H1 monitoring.
    /// </summary>
    public class ReadSegmentConfigDataRes
    {
        public ReadSegmentConfigDataRes(MBReadHoldingRegistersRes response)
        {
            C_H1_ENABLE = response.InData != null && response.InData.Length > 0 && (response.InData[0] & 0x0001) != 0;
        }

        public bool C_H1_ENABLE { get; private set; }
    }
}
