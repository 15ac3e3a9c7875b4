using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Xunit;

namespace Suite.Tests.AdmDeviceModel
{
    /// <summary>
    /// The oscilloscope's record count status (010's OsciRecordCountStatusRule): the rule's flags
    /// make the status not applicable while the recording is triggered, and not source synchronized
    /// while the count is not.
    /// </summary>
    public class RecordCountStatusTests
    {
        public class Settings : DataObjectContainerBase
        {
            [Dependency(typeof(OsciRecordCountStatusRule), new string[] { "RecordCount", "ShowNewRecordings", "Triggered" })]
            public LocalizedStringDataObject Status;
            public U32DataObject RecordCount;
            public BooleanDataObject ShowNewRecordings;
            public BooleanDataObject Triggered;
        }

        [Fact]
        public void TheStatusFollowsTheTriggerAndTheCountsSource()
        {
            Settings settings = new Settings();
            settings.Decorate(null, false, null, true);

            settings.RecordCount.Value = 3;
            Assert.False(settings.Status.IsNotApplicable);
            Assert.Equal("3", settings.Status.VariantValue.ToString());

            settings.Triggered.Value = true;
            Assert.True(settings.Status.IsNotApplicable);
            settings.Triggered.Value = false;
            Assert.False(settings.Status.IsNotApplicable);

            settings.RecordCount.IsSourceSynchronized = false;
            Assert.False(settings.Status.IsSourceSynchronized);
        }
    }
}
