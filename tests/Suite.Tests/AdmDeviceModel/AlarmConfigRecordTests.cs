using Briririx.Adm.DeviceModel.DataObjects;
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects;
using Xunit;

namespace Suite.Tests.AdmDeviceModel
{
    /// <summary>
    /// The alarm configuration of an ADM parameter (010's AlarmHoldingOfflineRecordDataObject): its
    /// warning and alarm switches go to the device as one word with both summary bits set, and come
    /// back from the device's word.
    /// </summary>
    public class AlarmConfigRecordTests
    {
        public class Parameter : DataObjectContainerBase
        {
            public AlarmHoldingOfflineRecordDataObject AlarmConfig;
        }

        [Fact]
        public void SwitchesAreWrittenAndReadAsTheDeviceWord()
        {
            Parameter parameter = new Parameter();
            parameter.Decorate(null, false, null, true);

            // The alarm switch starts on (its default), the warning switch off: summary bits 0x0C and AlarmOnOff.
            Assert.Equal((ushort)0x000E, ((U16Value)parameter.AlarmConfig.DeviceValue).Value);

            parameter.AlarmConfig.DeviceValue = new U16Value(0x0001);
            Assert.True(parameter.AlarmConfig.WARNING_ON_OFF.Value);
            Assert.False(parameter.AlarmConfig.ALARM_ON_OFF.Value);
            Assert.False(parameter.AlarmConfig.ALARM_ON_OFF.IsSessionModified);
            Assert.Equal((ushort)0x000D, ((U16Value)parameter.AlarmConfig.DeviceValue).Value);
        }
    }
}
