/*
 * Builds two segments from a device path file, then checks that a segment's field devices can be
 * read both from a PRM maintenance export and from control-system host files. Segments feeds the
 * parser's devices into an AlvatecPrm system and keeps only the segments that carry a device. The
 * test hands those segments to each IDeviceTagParser, calling ParseDeviceTags before
 * GetDeviceTagsForSegment. Every file is written into a fresh temporary folder, and the folder is
 * deleted at the end.
 */
using System.IO;
using System.Linq;
using Briririx.AlvatecForPrm.OfflineGui.Parser;
using Briririx.AlvatecForPrm.ProjectBuilder.Data;
using Briririx.AlvatecForPrm.ProjectBuilder.Devices;
using Briririx.AlvatecForPrm.ProjectBuilder.Parser;
using Briririx.Shared.Gui.ProjectBuilder.Data;
using Briririx.Shared.Gui.ProjectBuilder.Devices;
using Xunit;

namespace Suite.Tests.AlvatecForPrm
{
    using ALVATEC = global::Briririx.Shared.Gui.ProjectBuilder.Data.ALVATEC;

    /// <summary>
    /// Tag import of the offline GUI: the field devices of a project's segments come from a PRM
    /// maintenance export (XML) or from the control system's host files (a folder of projects, each
    /// a .prj and HFS/device.hfs), looked up by the segment's device path.
    /// </summary>
    public class TagImportTests
    {
        private static Segment[] Segments(string folder)
        {
            string file = Path.Combine(folder, "devicepath.txt");
            // The two lines differ only in their fifth field, so they give two segments on the
            // same path. The test below expects them as PRJ1-0102-10234-1 and PRJ1-0102-10234-2:
            // the middle fields joined by dashes, without the leading FCS field or the trailing
            // IOM entry.
            File.WriteAllText(file, "FCS,PRJ1,0102,10234,1,IOM=ALF111\nFCS,PRJ1,0102,10234,2,IOM=ALF111\n");
            bool unsupported, multipleProjects;
            DevicePathParser parser = new DevicePathParser(file);
            parser.ReadDevicePathFromFile(out unsupported, out multipleProjects);
            // The factory lambda turns each device's data into its IDevice; its segment argument
            // is not used.
            ALVATEC alvatec = new AlvatecPrm("ALV1", (data, segment) => Device.GetWelbetorDevice(data) as IDevice);
            foreach (Device device in parser.GetDevices())
                device.AddToALVATECSystem(ref alvatec);
            // Segments without a device are dropped, so the array holds only the two segments from
            // the file.
            return alvatec.GetSegments(false).Where(s => s.Device != null).ToArray();
        }

        [Fact]
        public void DeviceTagsComeFromAMaintenanceExportAndFromHostFiles()
        {
            // A folder named by a new GUID keeps repeated or parallel runs from sharing files.
            string folder = Path.Combine(Path.GetTempPath(), "prm-tags-" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                Segment[] segments = Segments(folder);
                Assert.Equal(new[] { "PRJ1-0102-10234-1", "PRJ1-0102-10234-2" }, segments.Select(s => s.Device.DevicePath));

                // Maintenance export: FF-H1 devices by device path; hex or decimal address, ids made
                // six and four hex digits; a device without address is left out, a HART one ignored.
                string xml = Path.Combine(folder, "maintenance.xml");
                File.WriteAllText(xml, "<Export>" +
                    Master("PRJ1-0102-10234-1", "FF-H1", "0x14", "FT-101", "417", "0x0401") +
                    Master("PRJ1-0102-10234-1", "FF-H1", "21", "PT-102", "0x1A1", "8") +
                    Master("PRJ1-0102-10234-1", "FF-H1", "", "XX-000", "1", "1") +
                    Master("PRJ1-0102-10234-2", "HART", "3", "LT-103", "1", "1") +
                    "</Export>");
                IDeviceTagParser maintenance = new PrmMaintenanceInfoParser(xml);
                maintenance.ParseDeviceTags();
                DeviceInfo[] found = maintenance.GetDeviceTagsForSegment(segments[0]).ToArray();
                // Address 0x14 is read as hex and gives 20, while 21 is read as decimal; the entry
                // with an empty address and the HART entry are both absent.
                Assert.Equal(new[] { 20, 21 }, found.Select(d => d.Address));
                Assert.Equal(new[] { "FT-101", "PT-102" }, found.Select(d => d.Tag));
                // ManufacturerID 417 (hex 1A1) becomes the six hex digits 0001a1 and type 0x0401
                // becomes 0401. The value 0x1A1 keeps its letters as written and gives 0001A1, and
                // 8 is padded to 0008.
                Assert.Equal(new[] { "0001a10401", "0001A10008" }, found.Select(d => d.FFDeviceInfo));
                // The second segment has only a HART entry, so the parser returns null rather than
                // an empty sequence.
                Assert.Null(maintenance.GetDeviceTagsForSegment(segments[1]));

                // Host files: the project named by PrjName in its .prj lists its devices in HFS/device.hfs.
                string project = Path.Combine(folder, "hosts", "P2");
                Directory.CreateDirectory(Path.Combine(project, "HFS"));
                // The match is on PrjName, which equals the second segment's device path.
                File.WriteAllText(Path.Combine(project, "p2.prj"), "[Project]\nPrjName=PRJ1-0102-10234-2\n");
                // NodeAddress 0x17 gives address 23. ManufacturerID 417 (hex 1A1) and DeviceType
                // 1025 (hex 401) give FFDeviceInfo 0001a10401, the same value as the export's
                // first device.
                File.WriteAllText(Path.Combine(project, "HFS", "device.hfs"),
                    "[Device Structure List]\nCount=1\n" +
                    "[Device1]\nNodeAddress=0x17\nDeviceID=ID-1\nDeviceRevision=2\nPdTag=TT-104\nManufacturerID=417\nDeviceType=1025\n");
                // The parser is given the folder that holds the project folders, not a project
                // folder itself.
                IDeviceTagParser hostFiles = new CentumDeviceParser(Path.Combine(folder, "hosts"));
                hostFiles.ParseDeviceTags();
                DeviceInfo device = hostFiles.GetDeviceTagsForSegment(segments[1]).Single();
                Assert.Equal(new object[] { 23, "TT-104", "ID-1", "2", "0001a10401" },
                    new object[] { device.Address, device.Tag, device.DeviceId, device.Revision, device.FFDeviceInfo });
            }
            finally
            {
                // The recursive delete sits in finally, so the folder goes even when an assertion
                // fails.
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// Builds one DeviceMaster element. The DeviceID is derived from the tag, and Revision is
        /// always 1.
        /// </summary>
        private static string Master(string path, string commType, string address, string tag, string manufacturer, string type)
        {
            return "<DeviceMaster><DevicePath>" + path + "</DevicePath><Address>" + address + "</Address>" +
                "<DeviceType>" + type + "</DeviceType><ManufacturerID>" + manufacturer + "</ManufacturerID>" +
                "<Device><CommType>" + commType + "</CommType><DeviceTag>" + tag + "</DeviceTag><DeviceID>ID-" + tag + "</DeviceID><Revision>1</Revision></Device></DeviceMaster>";
        }
    }
}
