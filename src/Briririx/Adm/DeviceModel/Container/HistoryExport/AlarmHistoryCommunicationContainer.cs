/*
 * Holds the ALARMHISTORYDATA device parameter as a single byte-array data object with no
 * constraints attached.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;

namespace Briririx.Adm.DeviceModel.Container.HistoryExport
{
    public class AlarmHistoryCommunicationContainer : DataObjectContainerBase
    {
        [NoConstraints]
        [DeviceParameter("ALARMHISTORYDATA")]
        public ByteArrayDataObject CommunicationDataObject;
    }
}
