/*
 * Groups three unconstrained boolean flags with constant defaults: IsMobile and IsDmam start
 * false, and IsAdm starts true.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Services;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container.AdmCompatibleConatiner
{
    public class GeneralContainer : DataObjectContainerBase
    {
        [ConstantBooleanDefault(false)]
        [NoConstraints]
        public BooleanDataObject IsMobile;

        [ConstantBooleanDefault(false)]
        [NoConstraints]
        public BooleanDataObject IsDmam;

        [ConstantBooleanDefault(true)]
        [NoConstraints]
        public BooleanDataObject IsAdm;
    }
}
