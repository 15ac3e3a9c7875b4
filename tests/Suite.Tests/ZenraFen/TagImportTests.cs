/*
 * Exercises the tag import of an FHX export, in the order the importer needs. ReadFrameFile parses
 * a file and returns null on success or the parse exception on failure. CreateDeviceSelectionVTXml
 * turns the parsed ports into a selection tree, checking the ids passed in as previously chosen,
 * and CreateDgwTopologyVTXml turns the checked ports into ADM, segment and device nodes in a
 * topology document. Port ids take the form controller:card:port, for example CTRL1:C03:P01 for
 * card slot 3, position 1. Each test writes its export to a temporary file and deletes it in a
 * finally block.
 */
using System.Collections.Specialized;
using System.IO;
using System.Xml;
using Briririx.ZenraFen.DeviceModel.Structure.Tagging.Velledex;
using Xunit;

namespace Suite.Tests.ZenraFen
{
    /// <summary>
    /// The tag import wizard's frame import (014): a Velledex FHX export is read, its ports are
    /// offered for selection, and the selected ports become ADM segments with their devices' tags,
    /// as the tagging container calls the importer.
    /// </summary>
    public class TagImportTests
    {
        /// <summary>
        /// One controller and one non-redundant card in slot 3 with two ports; the single logical
        /// device is assigned by PATH to port 1 of that card at address 20, so port 2 has no
        /// device.
        /// </summary>
        private const string Fhx =
            "/* export */\r\n" +
            "SCHEMA\r\n{\r\n  MAJOR_VERSION=10\r\n}\r\n" +
            "CONTROLLER_NODE NAME=\"CTRL1\"\r\n{\r\n  DESCRIPTION=\"Main\"\r\n}\r\n" +
            "FIELDBUS_IO_CARD CARD_SLOT=3 CONTROLLER=\"CTRL1\" IO_SUBSYSTEM=\"IO1\"\r\n{\r\n" +
            "  REDUNDANT=F\r\n" +
            "  FIELDBUS_IO_PORT POSITION=1\r\n  {\r\n    DESCRIPTION=\"Tank farm\"\r\n    PORT_ADDRESS=16\r\n  }\r\n" +
            "  FIELDBUS_IO_PORT POSITION=2\r\n  {\r\n    DESCRIPTION=\"Pumps\"\r\n    PORT_ADDRESS=16\r\n  }\r\n" +
            "}\r\n" +
            "FIELDBUS_LOGICAL_DEVICE NAME=\"FT-101\" DESCRIPTION=\"Flow\"\r\n{\r\n" +
            "  PORT_ASSIGNMENT\r\n  {\r\n    ADDRESS=20\r\n    PATH=\"CTRL1/IO1/C03/P01\"\r\n  }\r\n" +
            "  PHYSICAL_DEVICE_ID=\"0011223344556677\"\r\n  REVISION=\"1\"\r\n" +
            "}\r\n";

        /// <summary>
        /// The random name keeps the files of different tests apart; the extension is the
        /// importer's default one.
        /// </summary>
        private static string WriteFile(string content)
        {
            string file = Path.Combine(Path.GetTempPath(), "zenrafen-" + Path.GetRandomFileName() + VelledexImporter.DefaultFileExtension);
            File.WriteAllText(file, content);
            return file;
        }

        /// <summary>
        /// A topology with only a root VirtualTreeview and one gateway node named dgw, into which
        /// the importer adds its ADM nodes.
        /// </summary>
        private static XmlDocument DgwTemplate()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("VirtualTreeview");
            doc.AppendChild(root);
            XmlElement dgw = doc.CreateElement("Node");
            dgw.SetAttribute("name", "dgw");
            dgw.SetAttribute("text", "DGW");
            root.AppendChild(dgw);
            return doc;
        }

        [Fact]
        public void SelectedPortOfAnFhxExportBecomesAnAdmSegmentWithItsDeviceTags()
        {
            string file = WriteFile(Fhx);
            try
            {
                VelledexImporter importer = new VelledexImporter();
                // Null means the file parsed without error.
                Assert.Null(importer.ReadFrameFile(file));

                // The port cached from an earlier import comes preselected, the other one not.
                StringCollection cached = new StringCollection { "CTRL1:C03:P01" };
                // The checked attributes hold bool.TrueString or bool.FalseString, that is "True"
                // or "False".
                XmlDocument selection = importer.CreateDeviceSelectionVTXml(cached);
                XmlElement port1 = (XmlElement)selection.SelectSingleNode("//Node[@name='port' and @text='P01 [Tank farm]']");
                XmlElement port2 = (XmlElement)selection.SelectSingleNode("//Node[@name='port' and @text='P02 [Pumps]']");
                Assert.Equal(bool.TrueString, port1.GetAttribute("checked"));
                Assert.Equal(bool.FalseString, port2.GetAttribute("checked"));
                // The card comes out checked because one of its ports is checked.
                Assert.Equal(bool.TrueString, ((XmlElement)selection.SelectSingleNode("//Node[@name='card']")).GetAttribute("checked"));

                XmlDocument topology = DgwTemplate();
                importer.CreateDgwTopologyVTXml(selection, topology);

                XmlElement adm = (XmlElement)topology.SelectSingleNode("//Node[@template='adm']");
                Assert.Equal("1", adm.GetAttribute("address"));
                Assert.Equal("ADM_CTRL1_C03", adm.GetAttribute("tag_"));
                // Card slot 3 of a non-redundant block: second ADM of its block of four, port 1 on segment 1
                // (card 4's ports would follow on 3 and 4).
                Assert.Equal("1", adm.GetAttribute("admIndex"));
                // Only the checked port becomes a segment, so P02 is left out.
                XmlNodeList segments = adm.SelectNodes("Node[@template='segment']");
                Assert.Equal(1, segments.Count);
                XmlElement segment = (XmlElement)segments[0];
                Assert.Equal("1", segment.GetAttribute("address"));
                Assert.Equal("CTRL1_C03_P01", segment.GetAttribute("tag_"));
                // The segment keeps the port id from the selection, which ties it back to the
                // cached selection.
                Assert.Equal("CTRL1:C03:P01", segment.GetAttribute("confSegId"));
                XmlNodeList devices = segment.SelectNodes("Node[@template='device']");
                // The card itself is the first device of the segment, tagged FF-H1-Card, and is
                // followed by the logical device from the export.
                Assert.Equal(new[] { "FF-H1-Card", "FT-101" }, new[] { ((XmlElement)devices[0]).GetAttribute("tag_"), ((XmlElement)devices[1]).GetAttribute("tag_") });
                Assert.Equal("20", ((XmlElement)devices[1]).GetAttribute("address"));
                // The device description takes the PHYSICAL_DEVICE_ID from the export.
                Assert.Equal("0011223344556677", ((XmlElement)devices[1]).GetAttribute("description"));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void RedundantCardsOfABlockShareOneAdmWithTheirPortsOnSeparateSegments()
        {
            // A card template with one redundant port; the doubled braces stay literal under
            // string.Format and {0} is the card slot.
            string card = "FIELDBUS_IO_CARD CARD_SLOT={0} CONTROLLER=\"CTRL1\" IO_SUBSYSTEM=\"IO1\"\r\n{{\r\n" +
                "  REDUNDANT=T\r\n  FIELDBUS_IO_PORT POSITION=1\r\n  {{\r\n    DESCRIPTION=\"Line\"\r\n    PORT_ADDRESS=16\r\n  }}\r\n}}\r\n";
            // Two redundant cards, in slots 1 and 2, each with one port at position 1.
            string file = WriteFile("CONTROLLER_NODE NAME=\"CTRL1\"\r\n{\r\n}\r\n" + string.Format(card, 1) + string.Format(card, 2));
            try
            {
                VelledexImporter importer = new VelledexImporter();
                Assert.Null(importer.ReadFrameFile(file));
                // Both ports are preselected, so both cards take part in the topology.
                XmlDocument selection = importer.CreateDeviceSelectionVTXml(new StringCollection { "CTRL1:C01:P01", "CTRL1:C02:P01" });
                XmlDocument topology = DgwTemplate();
                importer.CreateDgwTopologyVTXml(selection, topology);

                XmlNodeList adms = topology.SelectNodes("//Node[@template='adm']");
                Assert.Equal(1, adms.Count);
                XmlElement adm = (XmlElement)adms[0];
                // The one ADM's tag joins the controller with both card slots.
                Assert.Equal("ADM_CTRL1_C01_C02", adm.GetAttribute("tag_"));
                XmlNodeList segments = adm.SelectNodes("Node[@template='segment']");
                // Each card's port gets its own segment: card 1's port is segment 1 and card 2's
                // port is segment 2.
                Assert.Equal("1", ((XmlElement)segments[0]).GetAttribute("address"));
                Assert.Equal("CTRL1:C01:P01", ((XmlElement)segments[0]).GetAttribute("confSegId"));
                Assert.Equal("2", ((XmlElement)segments[1]).GetAttribute("address"));
                Assert.Equal("CTRL1:C02:P01", ((XmlElement)segments[1]).GetAttribute("confSegId"));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void UnbalancedFhxBlockIsReportedWithItsPosition()
        {
            // The controller block is opened but never closed, so the file ends inside it.
            string file = WriteFile("CONTROLLER_NODE NAME=\"CTRL1\"\r\n{\r\n  DESCRIPTION=\"Main\"\r\n");
            try
            {
                System.Exception error = new VelledexImporter().ReadFrameFile(file);
                // The error is returned rather than thrown, and its type is the reader's parse
                // exception.
                Assert.IsType<FhxReader.FhxParseException>(error);
                // The message names the file followed by an opening parenthesis, which is where
                // the position follows it.
                Assert.Contains(file + "(", error.Message);
                Assert.Contains("Unexpected end of _file", error.Message);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
