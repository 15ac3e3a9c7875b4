/*
 * Container holding two byte-array data objects, mapped to the device parameters HISTORYDATA and
 * HISTORYDATA_V1, with no constraints on either.
 */
using PrireLin.Frameworks.DataObjects;

namespace Briririx.Adm.DeviceModel.DmaStructure.Container.HistoryExport
{
    public class HistoryExportNodeContainer : DataObjectContainerBase
    {
        [DeviceParameter( "HISTORYDATA" )]
        [NoConstraints]
        public ByteArrayDataObject HistoryData;

        [NoConstraints]
        [DeviceParameter( "HISTORYDATA_V1" )]
        public ByteArrayDataObject HistoryDataV1;
    }
}
