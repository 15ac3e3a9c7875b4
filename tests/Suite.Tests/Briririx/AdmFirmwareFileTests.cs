/*
 * Builds ADM module firmware images in memory and checks how FirmwareUpdateHelper and
 * FirmwareUpdateManager read them. Good images are accepted, and damaged ones are refused with a
 * specific exception type. Image lays out the header and both CRCs, and each refusal test changes
 * one thing in a good image: a payload byte, the length or a header byte. Each test instance gets
 * its own temporary file path, which Dispose deletes if a test wrote it.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Briririx.Services.Implementation.Communication.AdmFirmwareUpdate;
using BrinoLin.Infrastructure.Exceptions;
using PrireLin.Tools.FirmwareFileFramework;
using PrireLin.Tools.FirmwareFileFramework.Asn1;
using PrireLin.Tools.FirmwareFileFramework.Crc;
using Xunit;

namespace Suite.Tests.Briririx
{
    public class AdmFirmwareFileTests : IDisposable
    {
        /// <summary>
        /// A new path per instance. xUnit creates a new instance for each test, so tests do not
        /// share the file.
        /// </summary>
        private readonly string file = Path.Combine(Path.GetTempPath(), "adm-" + Guid.NewGuid().ToString("N") + ".fw");

        public void Dispose()
        {
            if (File.Exists(file))
                File.Delete(file);
        }

        /// <summary>
        /// Computes the CRC over data from start up to but not including end.
        /// </summary>
        private static byte[] Crc(byte[] data, int start, int end)
        {
            CrcCcittKermit crc = new CrcCcittKermit();
            crc.Write(data, start, end - start);
            return crc.CRC; // low byte first
        }

        // A module firmware image, header revision 1: type text, version, payload size and CRC,
        // and a header CRC that makes the first 250 bytes check to zero.
        private static byte[] Image(string version, byte[] payload)
        {
            // 256 header bytes, then the payload. For example, the 5-byte Payload gives a 261-byte
            // image.
            byte[] image = new byte[256 + payload.Length];
            Encoding.ASCII.GetBytes("ADM FIRMWARE").CopyTo(image, 0);
            Encoding.ASCII.GetBytes(version).CopyTo(image, 32);
            // Header revision 1; the old-format test puts 0 here.
            image[66] = 1;
            // The payload length, 5 for Payload, in the platform's byte order via BitConverter.
            BitConverter.GetBytes(payload.Length).CopyTo(image, 250);
            payload.CopyTo(image, 256);
            // The payload CRC must be computed after the payload is copied in.
            byte[] dataCrc = Crc(image, 256, image.Length);
            image[254] = dataCrc[0];
            image[255] = dataCrc[1];
            // The header CRC covers bytes 0 to 247 and is computed after the type, version and
            // revision are written. The size at 250 and the data CRC at 254 lie outside it.
            byte[] headerCrc = Crc(image, 0, 248);
            image[248] = headerCrc[0];
            image[249] = headerCrc[1];
            return image;
        }

        private static readonly byte[] Payload = { 0x10, 0x20, 0x30, 0x40, 0x50 };

        [Fact]
        public void FirmwareFileIsRead()
        {
            File.WriteAllBytes(file, Image("2.10", Payload));

            CoDIAException result;
            MultiFirmwareFile firmware = FirmwareUpdateHelper.GetFirmwareFile(out result, file);

            Assert.True(result.IsSuccess());
            Assert.Equal("ADM", firmware.DeviceType);
            Assert.Equal("FIRMWARE", firmware.FileType);
            Assert.Equal("2.10", firmware.FirmwareRevision);
            // Data holds the whole image, so the first 256 header bytes are skipped before
            // comparing the payload.
            Assert.Equal(Payload, firmware.FirmwareFiles[0].GetFirmwareFile().Data.Skip(256));
        }

        [Fact]
        public void LanguageFirmwareFilesAreReadFromOnePackage()
        {
            // the package: one chunk per language variant, its cultures in meta data key 65536
            Firmware package = new Firmware(new MemoryStream(Firmware.BinarySignatureV1), Firmware.ImageType.Binary);
            // The second entry holds two cultures separated by "; ", which read back as two.
            string[] cultures = { "de-DE", "en-US; fr-FR" };
            for (int i = 0; i < cultures.Length; i++)
            {
                GenericChunk chunk = new GenericChunk(256);
                // Chunk ids are 1 and 2, one per culture string.
                chunk.Id = (ushort)(i + 1);
                chunk.Data = Image("2.10", Payload);
                Asn1UnsignedInteger key = new Asn1UnsignedInteger();
                key.Value = 65536;
                Asn1Utf8String value = new Asn1Utf8String();
                value.Value = cultures[i];
                chunk.MetaData.Items.Add(new Asn1KeyValue(key, value));
                package.Chunks.Add(chunk);
            }
            MemoryStream xml = new MemoryStream();
            package.SerializeXml(xml);
            Firmware template = new Firmware(new MemoryStream(Encoding.UTF8.GetBytes(
                Encoding.UTF8.GetString(xml.ToArray()).Replace("crc=\"0\"", "crc=\"1\""))));
            MemoryStream binary = new MemoryStream();
            template.SerializeBinary(binary);

            CoDIAException result;
            // The package bytes are passed directly; this test writes no file.
            MultiFirmwareFile firmware = FirmwareUpdateHelper.GetFirmwareFile(out result, file, binary.ToArray());

            Assert.True(result.IsSuccess());
            CultureInfo[][] languages = firmware.GetSupportedLanguages();
            // Index 0 is the first chunk's de-DE; index 1 is the second chunk's en-US and fr-FR.
            Assert.Equal(new[] { "de-DE" }, Array.ConvertAll(languages[0], c => c.Name));
            Assert.Equal(new[] { "en-US", "fr-FR" }, Array.ConvertAll(languages[1], c => c.Name));
            Assert.Equal("2.10", firmware.FirmwareRevision);
        }

        [Fact]
        public void ManagerTakesTheChosenFileAndReportsADamagedOne()
        {
            FirmwareUpdateManager manager = new FirmwareUpdateManager();
            int changes = 0;
            // Counts change events; loading a good file raises exactly one.
            manager.ChangeEvent += delegate { changes++; };

            File.WriteAllBytes(file, Image("2.10", Payload));
            // LoadFile returns the same file object that the manager now holds.
            Assert.Same(manager.LoadFile(file), manager.FirmwareFile);
            Assert.Equal("2.10", manager.FirmwareFile.FirmwareRevision);
            Assert.False(manager.FileErrorDetected);
            Assert.Equal(1, changes);

            // 200 bytes are fewer than the 256-byte header. LoadFile returns null and sets the
            // error flag.
            File.WriteAllBytes(file, Image("2.10", Payload).Take(200).ToArray());
            Assert.Null(manager.LoadFile(file));
            Assert.True(manager.FileErrorDetected);
        }

        [Fact]
        public void DamagedPayloadIsRefused()
        {
            byte[] image = Image("2.10", Payload);
            // Byte 257 is the second payload byte, so the data CRC no longer matches.
            image[257] ^= 0x01;

            CoDIAException result;
            Assert.Null(FirmwareUpdateHelper.GetFirmwareFile(out result, file, image));
            Assert.IsType<FirmwareFileCrcErrorException>(result);
        }

        [Fact]
        public void TruncatedFileIsRefused()
        {
            byte[] image = Image("2.10", Payload);
            // One byte short: the stored size 5 no longer matches the 4 payload bytes left, so the
            // error is a length mismatch.
            Array.Resize(ref image, image.Length - 1);

            CoDIAException result;
            Assert.Null(FirmwareUpdateHelper.GetFirmwareFile(out result, file, image));
            Assert.IsType<FirmwareFileLengthMismatchException>(result);
        }

        [Fact]
        public void OldFormatFileWhosePayloadEndsInTheDeviceTypesFirstLetterIsRead()
        {
            // header revision 0: the size counts the whole file, the payload ends in 'A' of "ADM"
            byte[] image = Image("2.10", new byte[] { 0x10, 0x20, (byte)'A' });
            // Byte 66 and the size change after Image has set both CRCs.
            image[66] = 0;
            // The size now counts the whole file: 256 + 3 = 259.
            BitConverter.GetBytes(image.Length).CopyTo(image, 250);

            CoDIAException result;
            MultiFirmwareFile firmware = FirmwareUpdateHelper.GetFirmwareFile(out result, file, image);

            Assert.True(result.IsSuccess());
            Assert.Equal("ADM", firmware.DeviceType);
        }

        [Fact]
        public void DamagedHeaderIsRefused()
        {
            byte[] image = Image("2.10", Payload);
            // Byte 33 lies inside the version text, which the header CRC covers.
            image[33] ^= 0x01;

            CoDIAException result;
            Assert.Null(FirmwareUpdateHelper.GetFirmwareFile(out result, file, image));
            Assert.IsType<FirmwareFileHeaderErrorException>(result);
        }
    }
}
