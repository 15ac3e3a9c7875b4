/*
 * Builds a binary firmware image from an XML template, writes it to a temporary file and reads it
 * back in several ways: for a named target, with options, with a corrupted byte, without a
 * signature, and written out again as XML. Each test instance gets its own file name from a new
 * GUID. xUnit calls Dispose after each test, and Dispose deletes the file if that test wrote one.
 * A Firmware is read from a stream either with an expected image type or without one; the XML
 * round-trip test reads the type back as XmlTemplate.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using PrireLin.Tools.FirmwareFileFramework;
using PrireLin.Tools.FirmwareFileFramework.Asn1;
using Xunit;

namespace Suite.Tests.FirmwareFileFramework
{
    /// <summary>
    /// xUnit creates a new instance for each test, so no two tests share the file field.
    /// </summary>
    public class FirmwareFileTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits without dashes, so the name is a plain file name that
        /// no other instance uses.
        /// </summary>
        private readonly string file = Path.Combine(Path.GetTempPath(), "fw-" + Guid.NewGuid().ToString("N") + ".bin");

        public void Dispose()
        {
            // Tests that never call WriteImage leave no file behind, hence the check before
            // deleting.
            if (File.Exists(file))
                File.Delete(file);
        }

        // An XML firmware template: chunk 10 goes to every target, chunk 11 only to target "GW-A".
        private const string Template =
            "<Firmware version=\"2.0\">" +
            "<Chunk type=\"#2\" id=\"1\" crc=\"1\"><Content><Root asn1=\"A|C|14\">" +
            "<AssignedChunks asn1=\"C|C|1\"><ChunkId asn1=\"A|P|0\">10</ChunkId></AssignedChunks>" +
            "<Configurations asn1=\"C|C|2\"><Configuration asn1=\"A|C|15\">" +
            "<TargetId asn1=\"C|P|0\">GW-A</TargetId>" +
            "<AssignedChunks asn1=\"C|C|1\"><ChunkId asn1=\"A|P|0\">11</ChunkId></AssignedChunks>" +
            "<Version asn1=\"C|P|4\">2.1.0</Version><Description asn1=\"C|P|5\">Gateway firmware</Description>" +
            "</Configuration></Configurations></Root></Content></Chunk>" +
            "<Chunk type=\"#5\" id=\"10\" crc=\"1\"><Content><Data>qrvM</Data></Content></Chunk>" +
            "<Chunk type=\"#5\" id=\"11\" crc=\"1\"><Content><Data>AQIDBAU=</Data></Content></Chunk>" +
            "</Firmware>";

        // The template is turned into the binary firmware file that is handed to the device.
        private void WriteImage()
        {
            // The template is parsed from its UTF-8 bytes with the constructor that takes no image
            // type.
            Firmware firmware = new Firmware(new MemoryStream(Encoding.UTF8.GetBytes(Template)));

            // File.Create truncates an existing file, so the file always holds exactly one
            // serialized image.
            using (FileStream stream = File.Create(file))
                firmware.SerializeBinary(stream);
        }

        [Fact]
        public void ModularFileIsReadForItsTarget()
        {
            WriteImage();

            // as PfdcpDevice reads a firmware file for a device's target id
            Firmware firmware;
            // Read with the expected type Format2Modular and the file's path, the way a device
            // reads a file for its target id.
            using (Stream inStream = File.OpenRead(file))
                firmware = new Firmware(inStream, Firmware.ImageType.Format2Modular, file);
            // With null options, only the target id decides which chunks go into the image.
            byte[] image = firmware.GetBinaryImage("GW-A", null);

            Assert.Equal((uint)Firmware.ImageVersionV1, firmware.Version);
            // Three chunks: the configuration chunk with id 1 and the data chunks 10 and 11.
            Assert.Equal(3, firmware.Chunks.Count);
            Assert.NotNull(image);
            // The configuration root is indexed by the TargetId text of the template.
            Asn1ConfigurationTargetId target = firmware.ConfigurationChunk.ConfigurationRoot["GW-A"];
            // Version and Description are read through a resolver built over the strings chunk and
            // must give back the template's text.
            IndirectionResolver resolver = new IndirectionResolver(firmware.StringsChunk);
            Assert.Equal("2.1.0", target.Version.GetDissolvedValue(resolver));
            Assert.Equal("Gateway firmware", target.Description.GetDissolvedValue(resolver));

            // the target's image holds the common chunk then its own, and reads back as a firmware
            Firmware part = new Firmware(new MemoryStream(image));
            // Chunk 10 is assigned at the root, for every target, and chunk 11 through GW-A's
            // configuration, so the image holds both, in that order.
            Assert.Equal(new ushort[] { 10, 11 }, part.Chunks.ConvertAll(c => c.Id).ToArray());
            // Chunk 11's content comes back as the raw bytes that the template's Data element
            // holds.
            Assert.Equal(new byte[] { 1, 2, 3, 4, 5 }, ((GenericChunk)part.Chunks[1]).Data);
        }

        [Fact]
        public void AlignedChunkWithoutDataReadsBack()
        {
            // The chunk asks for an alignment of 4 but has an empty Data element, so writing and
            // reading must both handle data of length zero.
            const string template = "<Firmware version=\"2.0\">" +
                "<Chunk type=\"#5\" id=\"10\" crc=\"1\" dataOffsetAlignment=\"4\"><Content><Data></Data></Content></Chunk></Firmware>";
            MemoryStream image = new MemoryStream();
            new Firmware(new MemoryStream(Encoding.UTF8.GetBytes(template))).SerializeBinary(image);

            // Read back without an expected image type.
            Firmware firmware = new Firmware(new MemoryStream(image.ToArray()));

            Assert.Equal((ushort)10, firmware.Chunks[0].Id);
        }

        [Fact]
        public void NegativeMetaDataValueReadsBack()
        {
            // The metadata value -1 has to survive encoding and decoding as a signed integer.
            const string template = "<Firmware version=\"2.0\"><Chunk type=\"#5\" id=\"10\" crc=\"1\">" +
                "<MetaData asn1=\"A|C|10\"><MetaKeyValue asn1=\"A|C|11\"><Key asn1=\"A|P|0\">65536</Key>" +
                "<Value asn1=\"U|P|2\">-1</Value></MetaKeyValue></MetaData><Content><Data>qrvM</Data></Content></Chunk></Firmware>";
            MemoryStream image = new MemoryStream();
            new Firmware(new MemoryStream(Encoding.UTF8.GetBytes(template))).SerializeBinary(image);

            Firmware firmware = new Firmware(new MemoryStream(image.ToArray()));

            // The first metadata item of the first chunk comes back as an Asn1Integer whose Value
            // is -1.
            Assert.Equal(-1, ((Asn1Integer)firmware.Chunks[0].MetaData.Items[0].Value).Value);
        }

        [Fact]
        public void OptionValueWithoutChunksKeepsTheTargetsImage()
        {
            // Inserts an Options block into GW-A's configuration, just before its Version element:
            // an option Mode with the value plain, which assigns no chunks.
            string template = Template.Replace("</AssignedChunks><Version", "</AssignedChunks><Options asn1=\"C|C|2\"><Option asn1=\"A|C|16\">" +
                "<Name asn1=\"C|P|0\">Mode</Name><OptionValues asn1=\"C|C|2\"><OptionValue asn1=\"A|C|17\"><Value asn1=\"C|P|0\">plain</Value>" +
                "</OptionValue></OptionValues></Option></Options><Version");
            Firmware firmware = new Firmware(new MemoryStream(Encoding.UTF8.GetBytes(template)));

            // Choosing Mode=plain adds no chunks, so the image must still hold chunks 10 and 11
            // only.
            byte[] image = firmware.GetBinaryImage("GW-A", new Dictionary<string, string> { { "Mode", "plain" } });

            Assert.Equal(new ushort[] { 10, 11 }, new Firmware(new MemoryStream(image)).Chunks.ConvertAll(c => c.Id).ToArray());
        }

        [Fact]
        public void UnknownTargetGivesNoImage()
        {
            WriteImage();
            Firmware firmware = new Firmware(new MemoryStream(File.ReadAllBytes(file)));

            // No configuration names GW-B, so GetBinaryImage returns null instead of an image.
            Assert.Null(firmware.GetBinaryImage("GW-B"));
        }

        [Fact]
        public void CorruptedChunkFailsItsCrcCheck()
        {
            WriteImage();
            byte[] bytes = File.ReadAllBytes(file);
            bytes[bytes.Length - 6] ^= 0xFF; // a data byte of the last chunk

            // Reading with the expected binary type checks each chunk's CRC; after the flipped
            // byte it throws an exception whose message says the check failed.
            Exception ex = Assert.ThrowsAny<Exception>(() => new Firmware(new MemoryStream(bytes), Firmware.ImageType.Format2Modular));
            Assert.Contains("CRC check failed", ex.Message);
        }

        [Fact]
        public void FileWithoutSignatureIsRefusedAsBinary()
        {
            // A short byte sequence that is not a valid binary image; reading it as Format2Modular
            // has to throw.
            byte[] bytes = { 0x50, 0x46, 0x49, 0x4D, 0x47, 0x76, 0x32, 0x00, 1, 2, 3 };

            Assert.ThrowsAny<Exception>(() => new Firmware(new MemoryStream(bytes), Firmware.ImageType.Format2Modular));
        }

        [Fact]
        public void ImageWrittenAsXmlTemplateReadsBack()
        {
            WriteImage();
            Firmware firmware = new Firmware(new MemoryStream(File.ReadAllBytes(file)));
            MemoryStream xml = new MemoryStream();
            // The binary image is written out as an XML template and then parsed again below.
            firmware.SerializeXml(xml);

            Firmware again = new Firmware(new MemoryStream(xml.ToArray()));

            Assert.Equal(Firmware.ImageType.XmlTemplate, again.Type);
            Assert.NotNull(again.GetBinaryImage("GW-A"));
            // Both objects must build identical bytes for GW-A, so the XML form keeps everything
            // the target's image needs.
            Assert.Equal(firmware.GetBinaryImage("GW-A"), again.GetBinaryImage("GW-A"));
        }
    }
}
