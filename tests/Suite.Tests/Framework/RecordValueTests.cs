using Briririx.Adm.DeviceModel.DataObjects;
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using Xunit;

namespace Suite.Tests.Framework
{
    /// <summary>
    /// A record's value is the values of its members: the download's pre-step (010's
    /// UpDownloadHelper) takes the node address records' values, sets the records to their defaults
    /// for the device, and gives the values back afterwards; a subscriber that asks for an update
    /// at once hears the present value before any change.
    /// </summary>
    public class RecordValueTests
    {
        public class Parameter : DataObjectContainerBase
        {
            public AlarmHoldingOfflineRecordDataObject AlarmConfig;
        }

        [Fact]
        public void ARecordIsTakenSetToItsDefaultsAndGivenBack()
        {
            Parameter parameter = new Parameter();
            parameter.Decorate(null, false, null, true);
            parameter.AlarmConfig.WARNING_ON_OFF.Value = true;
            parameter.AlarmConfig.ALARM_ON_OFF.Value = false;

            RecordValue taken = parameter.AlarmConfig.VariantValue as RecordValue;
            parameter.AlarmConfig.VariantValue = parameter.AlarmConfig.DefaultValue;
            Assert.False(parameter.AlarmConfig.WARNING_ON_OFF.Value);
            Assert.True(parameter.AlarmConfig.ALARM_ON_OFF.Value);

            parameter.AlarmConfig.VariantValue = taken;
            Assert.True(parameter.AlarmConfig.WARNING_ON_OFF.Value);
            Assert.False(parameter.AlarmConfig.ALARM_ON_OFF.Value);

            parameter.Treenode.VisitHierarchy(new SetDefaultVisitor());
            Assert.Equal(parameter.AlarmConfig.DefaultValue, parameter.AlarmConfig.VariantValue);
            Assert.True(parameter.AlarmConfig.ALARM_ON_OFF.Value);
        }

        private sealed class Subscriber : ISyncSubscriber
        {
            public int Indications;

            public void ChangedIndication(object sender, IPublishingReasons reason, object argument)
            {
                Indications++;
            }
        }

        [Fact]
        public void ASubscriberAskingForAnUpdateHearsThePresentValueAtOnce()
        {
            Parameter parameter = new Parameter();
            parameter.Decorate(null, false, null, true);
            IDataObjectBase alarm = parameter.AlarmConfig.ALARM_ON_OFF;
            Subscriber subscriber = new Subscriber();

            alarm.AddUsingSubscriberFireUpdate(subscriber);
            Assert.Equal(1, subscriber.Indications);
            Assert.True(alarm.RefreshEnabled);

            parameter.AlarmConfig.ALARM_ON_OFF.Value = false;
            Assert.Equal(2, subscriber.Indications);
            ((SyncPublisherBase)alarm).RemoveUsingSubscriber(subscriber);
            Assert.False(alarm.RefreshEnabled);
        }
    }
}
