using AlleLix;

namespace Briririx.Alvatec.DeviceModel.Structure.Containers
{
    /// <summary>
    /// An ADM's device mapping (the answer to MEI 153): where its measurement data (MEI 149) hold
    /// each quantity. The MEI data hold, in the order of Quantity, the index of each quantity in
    /// the measurement data (0xFF: the ADM has none of it).
    /// </summary>
    public class DeviceMappingRes
    {
        /// <summary>The quantities of the measurement data the reports read.</summary>
        public enum Quantity
        {
            BoardType,
            TrunkAlarmDetected,
            NumberOfCouplerErrors
        }

        private readonly byte[] _indices;

        public DeviceMappingRes(MBReadEncapsulatedRes response)
        {
            _indices = response.MeiData ?? new byte[0];
        }

        /// <summary>The index of the quantity in the measurement data, -1 where the ADM has none.</summary>
        public int IndexOf(Quantity quantity)
        {
            int position = (int)quantity;
            return position < _indices.Length && _indices[position] != 0xFF ? _indices[position] : -1;
        }
    }
}
