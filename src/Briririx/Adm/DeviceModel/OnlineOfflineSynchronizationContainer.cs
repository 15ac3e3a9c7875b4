/*
 * Holds the persisted D_ST_REV and serial number that the device-info sequence copies in from the
 * online session.
 */
using PrireLin.Frameworks.DataObjects;

namespace Briririx.Adm.DeviceModel
{
    public class OnlineOfflineSynchronizationContainer : DataObjectContainerBase
    {
        [NoConstraints]
        [Persistent]
        public U16DataObject LastUpDownload_D_ST_REV;

        [Persistent]
        [NoConstraints]
        public StringDataObject LastUpDownload_SerialNumber;
    }
}
