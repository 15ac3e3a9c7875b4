/*
 * Session-only container for the System area of the online navigation tree, holding one XD_STATUS
 * record that is marked as a virtual device parameter.
 */
using Briririx.ZenraFen.DeviceModel.Structure.Tagging.Velledex;
using PrireLin.Frameworks.DataObjects;
using Briririx.ZenraFen.DeviceModel.Structure.DataObjects;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container {
    [TreenodeCommContext( "Area", "System" )]
    [SessionOnlyContainer]
    public class TBAdmSystemOnlineNavigationTreeContainer : DataObjectContainerBase {
        [VirtualDeviceParameter]
        public XDStatusRecord XD_STATUS;

        public TBAdmSystemOnlineNavigationTreeContainer()
            : base() {
        }
    }
}
