/*
 * Turns device path text into an AlvatecPrm project tree and checks that tree and the rules behind
 * it. Build writes the text to a temporary file, lets DevicePathParser read it and hands each
 * parsed Device to the tree, which places it according to the chosen packing. The tests then read
 * ports, ADMs, segments and PRM ids off the result. Some of them save the tree into a topology
 * document and load it back. Others drive the PRM id allocator directly through GetFreePrmId,
 * ReleasePrmId and prmIdList, remove a device, or compare the tree with a second device path file.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using Briririx.AlvatecForPrm.ProjectBuilder.Data;
using Briririx.AlvatecForPrm.ProjectBuilder.Devices;
using Briririx.AlvatecForPrm.ProjectBuilder.Parser;
using Briririx.Shared.Gui.ProjectBuilder.Data;
using Briririx.Shared.Gui.ProjectBuilder.Devices;
using Xunit;

namespace Suite.Tests.AlvatecForPrm
{
    using ALVATEC = global::Briririx.Shared.Gui.ProjectBuilder.Data.ALVATEC;
    using Adm = global::Briririx.Shared.Gui.ProjectBuilder.Data.Adm;

    /// <summary>
    /// The AlvatecForPrm project builder (084 on 094): a control system's device path file becomes
    /// the ALVATEC project tree (ports, ADMs with their PRM ids, segments named by the device path),
    /// which is saved in the topology document and loaded back; then the rules it rests on (PRM ids,
    /// packing of nodes into ports, removing devices, updating from a newer device path file).
    /// </summary>
    public class ProjectBuilderTests
    {
        /// <summary>
        /// Four device lines follow a comment line and a blank line. Reading them reports
        /// unsupported; the update test, whose file lacks the last line, reports nothing
        /// unsupported. All lines name the project PRJ1, so multipleProjects stays false.
        /// </summary>
        private const string DevicePathFile =
            "; device paths of the CENTUM project\n" +
            "\n" +
            "FCS,PRJ1,0102,10234,1,IOM=ALF111\n" +
            "FCS,PRJ1,0102,10234,2,IOM=ALF111\n" +
            "FCS,PRJ1,0102,10631,3,IOM=ALF111\n" +
            "FCN,PRJ1,SYSTEM=STARDOM,IOM=NFAI141\n";

        /// <summary>
        /// Builds a tree tagged ALV1, packing four nodes per port unless told otherwise. The
        /// factory given to AlvatecPrm turns parsed device data into an IDevice through
        /// Device.GetWelbetorDevice.
        /// </summary>
        private static AlvatecPrm Build(string text, out bool unsupported, out bool multipleProjects, EnumPacking packing = EnumPacking.FourNodes)
        {
            string file = Path.GetTempFileName();
            try
            {
                File.WriteAllText(file, text);
                DevicePathParser parser = new DevicePathParser(file);
                parser.ReadDevicePathFromFile(out unsupported, out multipleProjects);
                ALVATEC alvatec = new AlvatecPrm("ALV1", (data, segment) => Device.GetWelbetorDevice(data) as IDevice);
                alvatec.Packing = packing;
                foreach (Device device in parser.GetDevices())
                    device.AddToALVATECSystem(ref alvatec);
                return (AlvatecPrm)alvatec;
            }
            finally
            {
                // The temporary file is removed even when reading or building throws.
                File.Delete(file);
            }
        }

        [Fact]
        public void ADevicePathFileBecomesTheProjectTreeThatIsSavedAndLoadedAgain()
        {
            bool unsupported, multipleProjects;
            AlvatecPrm built = Build(DevicePathFile, out unsupported, out multipleProjects);
            Assert.True(unsupported);
            Assert.False(multipleProjects);

            // The user selects the segments that get a device (SelectSegment); the others stay unused.
            Segment[] selected = built.Ports.SelectMany(p => p.DMAs).SelectMany(a => a.Segments).Where(s => s.Device != null).ToArray();
            // Before activation, each segment that holds a device still carries an Unused_ tag;
            // setting Active gives it the Z_ tag checked further down.
            Assert.All(selected, s => Assert.StartsWith("Unused_", s.TagName));
            foreach (Segment segment in selected)
                segment.Active = true;

            XmlDocument topology = new XmlDocument();
            topology.LoadXml("<Topology><ALVATEC /></Topology>");
            // The tree is written into the ALVATEC element of the document, which the fresh tree
            // below reads back.
            built.SerializeAlvatec(topology);

            // The loaded tree starts with an empty tag, so everything checked on it comes from the
            // document.
            AlvatecPrm loaded = new AlvatecPrm("", (data, segment) => Device.GetWelbetorDevice(data) as IDevice);
            loaded.DeSerialize(topology);
            // Both the built and the reloaded tree must give the same answers.
            foreach (AlvatecPrm alvatec in new[] { built, loaded })
            {
                // Nodes 1-4 share one port with packing four; node 6 is on the next.
                Assert.Equal(new[] { "0102-00", "0102-01" }, alvatec.Ports.Select(p => p.TagName));
                Adm[] adms = alvatec.Ports.SelectMany(p => p.DMAs).ToArray();
                Assert.Equal(new[] { "0102-10234", "0102-10631" }, adms.Select(a => a.TagName));
                // PRM ids are handed out in creation order, starting at 1000.
                Assert.Equal(new[] { 1000, 1001 }, adms.Cast<AdmPrm>().Select(a => a.PrmId));
                Segment[] withDevice = adms.SelectMany(a => a.Segments).Where(s => s.Device != null).ToArray();
                Assert.Equal(withDevice, adms.SelectMany(a => a.Segments).Where(s => s.Active));
                // A segment's tag, address and path come from its line: "FCS,PRJ1,0102,10631,3"
                // gives Z_0102-10631-3, address 3 and path PRJ1-0102-10631-3.
                Assert.Equal(new[] { "Z_0102-10234-1", "Z_0102-10234-2", "Z_0102-10631-3" }, withDevice.Select(s => s.TagName));
                Assert.Equal(new[] { 1, 2, 3 }, withDevice.Select(s => s.Address));
                Assert.Equal("PRJ1-0102-10631-3", withDevice[2].Device.DevicePath);
            }
        }
        [Fact]
        public void LoadingAProjectGivesADMsWithoutPrmIdTheNextFreeOneAndRefusesADuplicatedOne()
        {
            XmlDocument topology = new XmlDocument();
            topology.LoadXml(
                "<Topology><ALVATEC TagName='ALV1'><Port TagName='P1' Address='COM3'>" +
                "<ADM TagName='A1' Address='1' PrmId='1005' /><ADM TagName='A2' Address='2' /><ADM TagName='A3' Address='3' PrmId='1001' />" +
                "</Port></ALVATEC></Topology>");
            AlvatecPrm alvatec = new AlvatecPrm();
            alvatec.DeSerialize(topology);
            // A2 has no id and is loaded after A1 with 1005, so it gets 1006, one above the
            // highest known id; A3 keeps its own 1001.
            Assert.Equal(new[] { 1005, 1006, 1001 }, alvatec.Ports.Single().DMAs.Cast<AdmPrm>().Select(a => a.PrmId));
            Assert.Equal("COM3", alvatec.Ports.Single().Address.CombinedAddress);

            // Giving A3 the id of A1 makes loading into a fresh tree throw.
            topology.SelectSingleNode("//ADM[@TagName='A3']").Attributes["PrmId"].Value = "1005";
            Assert.ThrowsAny<Exception>(() => new AlvatecPrm().DeSerialize(topology));
        }

        [Fact]
        public void PrmIdsGrowFromTheHighestAndTakeTheFirstGapOnceTheRangeEnds()
        {
            AlvatecPrm alvatec = new AlvatecPrm();
            // An empty list yields 1000 and then 1001.
            Assert.Equal(1000, alvatec.GetFreePrmId());
            Assert.Equal(1001, alvatec.GetFreePrmId());
            // With 1999 in the list and 1000 released, ids no longer grow above the highest: the
            // next calls take the lowest gaps, 1000 and then 1002, and the list reads in ascending
            // order.
            alvatec.prmIdList.Add(1999);
            Assert.True(alvatec.ReleasePrmId(1000));
            Assert.Equal(1000, alvatec.GetFreePrmId());
            Assert.Equal(1002, alvatec.GetFreePrmId());
            Assert.Equal(new[] { 1000, 1001, 1002, 1999 }, alvatec.prmIdList);
        }

        [Fact]
        public void UnpackedNodesGetAPortEachAndTheLastDeviceOfAPortTakesItsAdmAndPortAlong()
        {
            bool unsupported, multipleProjects;
            AlvatecPrm alvatec = Build(DevicePathFile, out unsupported, out multipleProjects, EnumPacking.Unpacked);
            // Unpacked, the port tags read 0102-1023 and 0102-1063 instead of the packed 0102-00
            // and 0102-01.
            Assert.Equal(new[] { "0102-1023", "0102-1063" }, alvatec.Ports.Select(p => p.TagName));

            // The second port holds one ADM with one device.
            Segment last = alvatec.Ports[1].DMAs.Single().Segments.Single(s => s.Device != null);
            ((Device)last.Device).RemoveFromDmaSegment(last);
            Assert.Null(last.Device);
            // Removing that device drops its port as well, and the ADM's id 1001 is released,
            // leaving only 1000.
            Assert.Equal(new[] { "0102-1023" }, alvatec.Ports.Select(p => p.TagName));
            Assert.Equal(new[] { 1000 }, alvatec.prmIdList);
        }

        [Fact]
        public void AnUpdatedDevicePathFileNamesTheNewAndTheDeletedDevices()
        {
            bool unsupported, multipleProjects;
            AlvatecPrm alvatec = Build(DevicePathFile, out unsupported, out multipleProjects, EnumPacking.FourNodes);
            string file = Path.GetTempFileName();
            try
            {
                // The new file keeps one of the three PRJ1 lines and adds a PRJ2 line, so
                // unsupported turns false and multipleProjects true.
                File.WriteAllText(file, "FCS,PRJ1,0102,10234,1,IOM=ALF111\nFCS,PRJ2,0103,10111,4,IOM=ALF111\n");
                DevicePathParser parser = new DevicePathParser(file);
                parser.ReadDevicePathFromFile(out unsupported, out multipleProjects);
                Assert.False(unsupported);
                Assert.True(multipleProjects);

                IDevice[] added, deleted;
                // GetSegments(false) supplies the tree's current segments. Added lists the device
                // found only in the file; deleted lists the two PRJ1 devices found only in the
                // tree.
                parser.GetUpdatedSegments(alvatec.GetSegments(false), out added, out deleted, out multipleProjects);
                Assert.Equal(new[] { "PRJ2-0103-10111-4" }, added.Select(d => d.DevicePath));
                Assert.Equal(new[] { "PRJ1-0102-10234-2", "PRJ1-0102-10631-3" }, deleted.Select(d => d.DevicePath));
                Assert.True(multipleProjects);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void StardomLinesGiveAPortPerHostUnitAnAdmPerSlotAndTheSegmentOfTheirPort()
        {
            bool unsupported, multipleProjects;
            AlvatecPrm alvatec = Build(
                "FCN,PRJ2,ST.01,105,03,SYSTEM=STARDOM,IOM=NFLF111\n" +
                "FCN,PRJ2,ST.01,106,1,SYSTEM=STARDOM,IOM=NFJT100-H\n" +
                "FCN,PRJ2,ST.01,207,2,SYSTEM=STARDOM,IOM=NFJT100-H\n", out unsupported, out multipleProjects);
            Assert.False(unsupported);
            // The station ST.01 appears in tags as ST_01, and both ports get the PE port type.
            Assert.Equal(new[] { "ST_01-1", "ST_01-2" }, alvatec.Ports.Select(p => p.TagName));
            Assert.All(alvatec.Ports, p => Assert.Equal(global::Briririx.DataTypes.ALVATECTopology.PortAddress.EnumPortType.PE, p.Address.PortType));
            Assert.Equal(new[] { "ST_01-105", "ST_01-106", "ST_01-207" }, alvatec.Ports.SelectMany(p => p.DMAs).Select(a => a.TagName));
            Segment[] withDevice = alvatec.GetSegments(false).Where(s => s.Device != null).ToArray();
            foreach (Segment segment in withDevice)
                segment.Active = true;
            Assert.Equal(new[] { "Z_ST_01-105-3", "Z_ST_01-106-1", "Z_ST_01-207-2" }, withDevice.Select(s => s.TagName));
            // The address is the last field read as a number, so "03" gives address 3 and tag
            // Z_ST_01-105-3, while the device path keeps "03".
            Assert.Equal(new[] { 3, 1, 2 }, withDevice.Select(s => s.Address));
            Assert.Equal(new[] { "PRJ2-ST.01-105-03", "PRJ2-ST.01-106-1", "PRJ2-ST.01-207-2" }, withDevice.Select(s => s.Device.DevicePath));
        }
    }
}
