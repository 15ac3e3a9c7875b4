/*
 * Online noise-level container that adds the measured level and two alarm state flags to the
 * offline container's members. It is marked for the device model only.
 */
using PrireLin.Services.Units;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Filters;

using Briririx.Adm.DeviceModel;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container.AdmSegment
{
    [DeviceModelOnlyContainer()]
    public class H1_NOISE_LEVEL_OnlineContainer : H1_NOISE_LEVEL_OfflineContainer
    {
        /// <summary>
        /// Read from device parameter H1_NOISE as an unsigned 16-bit value, turned into a double by
        /// U16ToDouble, and shown in dB.
        /// </summary>
        [ConstantUnit(UnitEnum.dB)]
        [DeviceParameter("H1_NOISE")]
        [ConstantDeviceFilter(typeof(U16ToDouble))]
        [NoConstraints]
        public DoubleDataObject Actual;

        /// <summary>
        /// Unlike Actual, these flags name no device parameter.
        /// </summary>
        [VirtualDeviceParameter()]
        [NoConstraints]
        public BooleanDataObject AlarmHighState;

        [VirtualDeviceParameter()]
        [NoConstraints]
        public BooleanDataObject WarningHighState;
    }
}
