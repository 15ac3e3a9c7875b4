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
    /// which is saved in the topology document and loaded back.
    /// </summary>
    public class ProjectBuilderTests
    {
        private const string DevicePathFile =
            "; device paths of the CENTUM project\n" +
            "\n" +
            "FCS,PRJ1,0102,10234,1,IOM=ALF111\n" +
            "FCS,PRJ1,0102,10234,2,IOM=ALF111\n" +
            "FCS,PRJ1,0102,10631,3,IOM=ALF111\n" +
            "FCN,PRJ1,SYSTEM=STARDOM,IOM=NFAI141\n";

        private static AlvatecPrm Build(string text, out bool unsupported, out bool multipleProjects)
        {
            string file = Path.GetTempFileName();
            try
            {
                File.WriteAllText(file, text);
                DevicePathParser parser = new DevicePathParser(file);
                parser.ReadDevicePathFromFile(out unsupported, out multipleProjects);
                ALVATEC alvatec = new AlvatecPrm("ALV1", (data, segment) => Device.GetWelbetorDevice(data) as IDevice);
                alvatec.Packing = EnumPacking.FourNodes;
                foreach (Device device in parser.GetDevices())
                    device.AddToALVATECSystem(ref alvatec);
                return (AlvatecPrm)alvatec;
            }
            finally
            {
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
            Assert.All(selected, s => Assert.StartsWith("Unused_", s.TagName));
            foreach (Segment segment in selected)
                segment.Active = true;

            XmlDocument topology = new XmlDocument();
            topology.LoadXml("<Topology><ALVATEC /></Topology>");
            built.SerializeAlvatec(topology);

            AlvatecPrm loaded = new AlvatecPrm("", (data, segment) => Device.GetWelbetorDevice(data) as IDevice);
            loaded.DeSerialize(topology);
            foreach (AlvatecPrm alvatec in new[] { built, loaded })
            {
                // Nodes 1-4 share one port with packing four; node 6 is on the next.
                Assert.Equal(new[] { "0102-00", "0102-01" }, alvatec.Ports.Select(p => p.TagName));
                Adm[] adms = alvatec.Ports.SelectMany(p => p.DMAs).ToArray();
                Assert.Equal(new[] { "0102-10234", "0102-10631" }, adms.Select(a => a.TagName));
                Assert.Equal(new[] { 1000, 1001 }, adms.Cast<AdmPrm>().Select(a => a.PrmId));
                Segment[] withDevice = adms.SelectMany(a => a.Segments).Where(s => s.Device != null).ToArray();
                Assert.Equal(withDevice, adms.SelectMany(a => a.Segments).Where(s => s.Active));
                Assert.Equal(new[] { "Z_0102-10234-1", "Z_0102-10234-2", "Z_0102-10631-3" }, withDevice.Select(s => s.TagName));
                Assert.Equal(new[] { 1, 2, 3 }, withDevice.Select(s => s.Address));
                Assert.Equal("PRJ1-0102-10631-3", withDevice[2].Device.DevicePath);
            }
        }
    }
}
