using Briririx.Adm.DeviceModel;
using BrinoLin.BasicDataTypes;
using PrireLin.DataTypes;
using Xunit;

namespace Suite.Tests.AdmDeviceModel
{
    /// <summary>
    /// "Reset all alarms and warnings" of a configured node (010's ConfiguredNodeMeasuredDataOnlineContainer):
    /// each alarm reset bit goes to the device as true; the device clearing it ends that reset.
    /// </summary>
    public class AlarmResetTests
    {
        [Fact]
        public void ResetAllStartsEachAlarmResetWhichEndsWhenTheDeviceClearsItsBit()
        {
            ConfiguredNodeMeasuredDataOnlineContainer node = new ConfiguredNodeMeasuredDataOnlineContainer();
            node.Decorate(null, false, null, true);

            node.ResetAllAlarmsAndWarnings.StartCommand();
            Assert.Equal(ECommandState.Success, node.ResetAllAlarmsAndWarnings.State);
            var reset = node.SIGNAL_LEVEL.AlarmHighConfig.RESET;
            Assert.True(((BooleanValue)reset.DeviceValue).Value);
            Assert.True(((BooleanValue)node.SIGNAL_LEVEL.AlarmLowConfig.RESET.DeviceValue).Value);

            reset.DeviceValue = new BooleanValue(true);
            Assert.Equal(ECommandState.Active, reset.State);
            reset.DeviceValue = new BooleanValue(false);
            Assert.Equal(ECommandState.Success, reset.State);
            Assert.False(((BooleanValue)reset.DeviceValue).Value);
        }
    }
}
