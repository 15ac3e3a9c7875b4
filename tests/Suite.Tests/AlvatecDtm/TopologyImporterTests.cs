/*
 * Tests topology import on small configurations built by three helpers. Config wraps ports in a
 * PLANT configuration with revision 1, Port pairs a port handle with its ADMs, and Adm makes an
 * ADM tagged from its address with segments S1 to S4. The tests convert a configuration to a
 * topology, import a new one against it and check modification flags and kept ids. They also
 * compare a topology with an edited clone, and convert a topology back to a configuration.
 */
using AlleLix;
using Briririx.Alvatec.DeviceModel.TopologyHandling;
using Briririx.DataTypes.ALVATECTopology;
using Xunit;

namespace Suite.Tests.AlvatecDtm
{
    /// <summary>
    /// The ALVATEC device model's topology import (071 TopologyImporter): a configuration read
    /// against the current topology gives the new topology with each element marked.
    /// </summary>
    public class TopologyImporterTests
    {
        private static ALVATECConfig Config(params ConfigPort[] ports)
        {
            return new ALVATECConfig("PLANT", 1, ConfigType.ItemStateString, ports);
        }

        private static ConfigPort Port(string name, string tag, params DmaHandle[] adms)
        {
            return new ConfigPort(new PortHandle(name, tag), adms);
        }

        private static DmaHandle Adm(byte address)
        {
            // Adm(7), for example, gives tag ADM-7 at address 7.
            return new DmaHandle(address, "ADM-" + address, new[] { "S1", "S2", "S3", "S4" });
        }

        [Fact]
        public void ImportMarksRenamedInsertedAndRemovedElementsAgainstTheCurrentTopology()
        {
            TEAlvatec current = TopologyImporter.AlvatecConfig2TEAlvatec(3,
                Config(Port("COM4", "P-NORTH", Adm(7)), Port("COM5", "P-SOUTH", Adm(9))));
            // Converting with 3 leaves the topology at revision 4; importing against it below
            // gives 5.
            Assert.Equal(4, current.Revision);

            TEAlvatec imported = TopologyImporter.CreateFromAlvatecConfig(current,
                Config(Port("COM4", "P-EAST", Adm(7), Adm(8))));

            Assert.Equal(5, imported.Revision);
            // same address, new tag: the port is modified and keeps its id
            TEPort com4 = imported.FindPortByAddress(new PortAddress("COM4"));
            Assert.Equal(TopologyElement.ModificationFlags.Modified, com4.ModificationState);
            Assert.Equal(current.Ports[0].Id, com4.Id);
            // ADM 7 is unchanged and keeps its id; ADM 8, absent from the current topology, is
            // marked inserted.
            Assert.Equal(TopologyElement.ModificationFlags.None, com4.ADMs[0].ModificationState);
            Assert.Equal(current.Ports[0].ADMs[0].Id, com4.ADMs[0].Id);
            Assert.Equal(TopologyElement.ModificationFlags.Inserted, com4.ADMs[1].ModificationState);
            // a port the configuration no longer names comes back marked deleted, with its ADMs
            TEPort com5 = imported.FindPortByAddress(new PortAddress("COM5"));
            // The deletion mark reaches down to the segments, for example the fourth segment of
            // COM5's ADM.
            Assert.Equal(TopologyElement.ModificationFlags.Deleted, com5.ModificationState);
            Assert.Equal(TopologyElement.ModificationFlags.Deleted, com5.ADMs[0].Segments[3].ModificationState);
        }

        [Fact]
        public void AnAdmMovedToANewPortIsListedAsRemovedAndAsAdded()
        {
            TEAlvatec current = TopologyImporter.AlvatecConfig2TEAlvatec(3,
                Config(Port("COM4", "P-NORTH", Adm(7), Adm(8))));
            // The edit is made on a clone, so current stays as converted for the comparison.
            TEAlvatec changed = (TEAlvatec)current.Clone();
            TEAdm moved = changed.Ports[0].ADMs[1];
            changed.Ports[0].RemoveAdm(moved);
            TEPort com5 = new TEPort(new PortAddress("COM5"), "P-SOUTH");
            changed.AddPort(com5);
            com5.AddAdm(moved);

            TopologyComparer comparer = new TopologyComparer(current, changed);

            // A move between ports is not reported as a move: the comparer lists the original ADM
            // as removed and the moved one as added.
            Assert.Contains(current.Ports[0].ADMs[1], comparer.removedElements.ToArray());
            Assert.Contains(moved, comparer.addedElements.ToArray());
        }

        [Fact]
        public void TopologyGivesBackTheConfigurationItWasImportedFrom()
        {
            TEAlvatec topology = TopologyImporter.AlvatecConfig2TEAlvatec(3,
                Config(Port("COM4", "P-NORTH", Adm(7), Adm(8)), Port("COM5", "P-SOUTH", Adm(9))));

            ALVATECConfig config = topology.GetALVATECConfiguration();

            Assert.Equal("PLANT", config.AlvatecTag.Trim());
            Assert.Equal(4u, config.ConfigRevision);
            // Ports come back in the order given, with ADMs in order within each:
            // Config[0].Dmas[1] is the ADM at address 8, and Config[1].Dmas[0] the one at 9.
            Assert.Equal(new[] { "COM4", "COM5" }, System.Array.ConvertAll(config.Config, p => p.Port.Name));
            Assert.Equal("P-SOUTH", config.Config[1].Port.Tag.Trim());
            Assert.Equal(8, config.Config[0].Dmas[1].DmaAddress);
            Assert.Equal("S3", config.Config[1].Dmas[0].TagSeg3.Trim());
        }
    }
}
