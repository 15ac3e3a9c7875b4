/*
 * Saves an ADM adapter dataset to XML and loads that XML into a fresh dataset; it also loads
 * hand-written old-version persistences into a PRM adapter dataset. The first test checks the
 * defaults before any change, that each changed value comes back, that a value never changed keeps
 * its default, and that loading leaves the persistence clean. The theory checks which persistences
 * take their tag from the device model.
 */
using System.Xml;
using Xunit;

namespace Suite.Tests.Framework
{
    /// <summary>
    /// A module dataset's persistence: the persistent data objects are saved and loaded back, and
    /// the persistence of an older dataset version is handed to the dataset's converter first.
    /// </summary>
    public class DatasetPersistenceTests
    {
        [Fact]
        public void TheAdmAdaptersParametersComeBackFromTheirPersistence()
        {
            // The defaults are checked first, so the values asserted after Load can only have come
            // from the persistence.
            global::Briririx.Adm.FdtAdapter.Dataset saved = new global::Briririx.Adm.FdtAdapter.Dataset();
            Assert.Equal("ADM001", saved.Container.Tag.Value);
            Assert.Equal(-1, saved.Container.FixedSegment.Value);
            saved.Container.Tag.Value = "ADM-7";
            saved.Container.Address.Value = 12;
            saved.Container.AddressAutodetected.Value = true;
            saved.Container.PrmId.Value = 300;
            saved.Container.FixedSegment.Value = 2;
            XmlDocument persistence = saved.DatasetManager.PersistenceManager.Save();

            global::Briririx.Adm.FdtAdapter.Dataset loaded = new global::Briririx.Adm.FdtAdapter.Dataset();
            loaded.DatasetManager.PersistenceManager.Load(persistence);
            Assert.Equal("ADM-7", loaded.Container.Tag.Value);
            Assert.Equal(12, loaded.Container.Address.Value);
            Assert.True(loaded.Container.AddressAutodetected.Value);
            Assert.Equal(300u, loaded.Container.PrmId.Value);
            Assert.Equal(2, loaded.Container.FixedSegment.Value);
            // SegmentTag1 is never set, so it shows that a default survives the save and load.
            Assert.Equal("Segment1", loaded.Container.SegmentTag1.Value);
            // Loading must not mark the dataset as changed.
            Assert.False(loaded.DatasetManager.PersistenceManager.IsDirty);
        }

        /// <summary>
        /// Only the version-0 persistence without a Tag element sets UpdateFrom1_25_X and ends with
        /// "ALVATEC". A version-0 persistence with a Tag keeps that tag, and the version-1 one ends
        /// with "ALVATEC" with the flag left unset.
        /// </summary>
        [Theory]
        [InlineData("<Dataset Version='0'><DataObject Name='ChannelTag'>P1</DataObject></Dataset>", true, "ALVATEC")]
        [InlineData("<Dataset Version='0'><DataObject Name='Tag'>PRM-1</DataObject></Dataset>", false, "PRM-1")]
        [InlineData("<Dataset Version='1'><DataObject Name='ChannelTag'>P1</DataObject></Dataset>", false, "ALVATEC")]
        public void AnOldPrmAdapterPersistenceWithoutTagTakesTheTagFromTheDeviceModel(string xml, bool fromDeviceModel, string tag)
        {
            global::Briririx.AlvatecForPrm.FdtAdapter.Dataset dataset = new global::Briririx.AlvatecForPrm.FdtAdapter.Dataset();
            // Initialize, with an empty Hashtable, runs before Load.
            dataset.Initialize("Briririx.AlvatecForPrm.FdtAdapter", "FdtAdapter", new System.Collections.Hashtable());
            XmlDocument persistence = new XmlDocument();
            persistence.LoadXml(xml);
            dataset.DatasetManager.PersistenceManager.Load(persistence);
            Assert.Equal(fromDeviceModel, dataset.UpdateFrom1_25_X);
            Assert.Equal(tag, dataset.Container.Tag.Value);
        }
    }
}
