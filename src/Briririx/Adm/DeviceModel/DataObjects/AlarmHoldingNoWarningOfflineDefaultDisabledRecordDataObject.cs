/*
 * Declares a record data object that only adds an ApplyTo attribute pairing ALARM_ON_OFF with
 * ConstantBooleanDefaultAttribute and false.
 */
using PrireLin.Frameworks.DataObjects;

namespace Briririx.Adm.DeviceModel.DataObjects
{
    [ApplyTo("ALARM_ON_OFF", typeof(ConstantBooleanDefaultAttribute), false)]
    public class AlarmHoldingNoWarningOfflineDefaultDisabledRecordDataObject : AlarmHoldingNoWarningOfflineRecordDataObject
    {
    }
}
