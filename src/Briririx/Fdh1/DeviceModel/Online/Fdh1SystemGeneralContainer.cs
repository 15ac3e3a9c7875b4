using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects;

namespace Briririx.Fdh1.DeviceModel.Online
{
    /// <summary>
    /// Fixed device traits; nothing here reads the device, so the defaults stand as the device's
    /// description.
    /// </summary>
    public class Fdh1SystemGeneralContainer : DataObjectContainerBase
    {
        /// <summary>
        /// Assume Zero FDH-1 is mobile, anyway.
        /// </summary>
        [NoConstraints]
        [ConstantBooleanDefault(true)]
        public BooleanDataObject IsMobile;

        /// <summary>
        /// Assume Zero FDH-1 doesn't have a build in IOM.
        /// </summary>
        [NoConstraints]
        [ConstantBooleanDefault(false)]
        public BooleanDataObject IsAdm;
    }
}
