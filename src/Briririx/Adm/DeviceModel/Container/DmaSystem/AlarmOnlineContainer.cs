using PrireLin.Frameworks.DataObjects;

namespace Briririx.Adm.DeviceModel.Container.DmaSystem
{
    /// <summary>
    /// Online system alarm container holding the device alarm status record.
    /// </summary>
    public class AlarmOnlineContainer : DataObjectContainerBase
    {
        /// <summary>
        /// Indication of system (allways false for ADS5500), segment warning, segment alarm, 
        /// most significant node warning or most significant node alarm. Warning and alarm may occur at any time.
        /// </summary>
        [ConstantLabel("Briririx.Adm.DeviceModel", "D_ALARM_STATUS.Label",
                "dbf27ce0-8292-476f-92e8-239bbe7476d9", "Designates System, Segment or Node alarms", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "D_ALARM_STATUS.Help",
                "ad0285f6-3c02-4348-ae4c-49bc2b423c2c", "Designates System, Segment or Node alarms", "Device Model Parameter")]
        [DeviceParameter]
        public DataObjects.SystemAlarmStatusRecordDataObject D_ALARM_STATUS;

    }
}
