/*
 * Declares a node's online measured data: subscription and synchronization flags, a setter taking
 * a node data record, and access to the measured data objects.
 */
using PrireLin.Frameworks.DataObjects.Framework;

namespace Briririx.Adm.DeviceModel
{
    public interface IDmaNodeOnline
    {
        bool IsMeasuredDataSubscribed { get; }
        bool IsMeasuredDataSynchronized { get; }
        bool IsAnyMeasuredDataSynchronized { get; }

        void SetMeasuredData(Briririx.Adm.DeviceModel.DataObjects.NodeDataRecordDataObject nodeData);
        IDataObjectBase[] GetMeasuredDataObjects();
    }
}
