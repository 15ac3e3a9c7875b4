/*
 * Builds a bzip2-compressed ResX resource blob behind a fixed header, feeds it to a minimal
 * ConverterBase subclass and checks the converted persistence. The subclass supplies the module
 * names, the application name and the one key routed to the FDT adapter. The test then unpacks the
 * result with the persistence Converter and a BinaryFormatter and asserts that the adapter's
 * hashtable holds only that key.
 */
using System;
using System.Collections;
using System.IO;
using System.Resources;
using System.Runtime.Serialization.Formatters.Binary;
using BrinoLin.Frameworks.PreCoDIATransferPersistence;
using Briririx.Shared.OldFdtAdmPersistenceConverter;
using ICSharpCode.SharpZipLib.BZip2;
using PrireLin.Services.Extensions.Fdt.PersistenceConversion;
using Xunit;

namespace Suite.Tests.DtmPersistence
{
    /// <summary>
    /// The data an old DTM saved (compressed ADM1 resources) becomes the persistence of the
    /// device model and the FDT adapter of the device application that now hosts the DTM.
    /// </summary>
    public class OldAdmPersistenceConverterTests
    {
        /// <summary>
        /// Each override is a fixed answer, so the converter's output names can be matched against
        /// them; only keys listed by GetKeysForFdtAdapter are expected in the FDT adapter module.
        /// </summary>
        private sealed class PortConverter : ConverterBase
        {
            protected override IList GetKeysForFdtAdapter() { return new[] { "_DTM_Tag" }; }
            protected override string GetDeviceModelDAMName() { return "Port.DeviceModel"; }
            protected override string GetFdtAdapterDAMName() { return "Port.FdtAdapter"; }
            protected override string GetDeviceApplicationName() { return "Device.Port"; }
        }

        /// <summary>
        /// Two resources are written so that one key belongs to the adapter and the other does not,
        /// which lets Assert.Single below prove the split.
        /// </summary>
        private static byte[] OldDtmData()
        {
            MemoryStream resx = new MemoryStream();
            ResXResourceWriter writer = new ResXResourceWriter(resx);
            writer.AddResource("_DTM_Tag", "PORT-1");
            writer.AddResource("_MAIN_1_Other", "x");
            writer.Generate();
            byte[] plain = resx.ToArray();
            MemoryStream compressed = new MemoryStream();
            // The using disposes the BZip2OutputStream so its last block is flushed into
            // compressed before ToArray reads it; MemoryStream.ToArray still works after the
            // stream has been closed.
            using (BZip2OutputStream bzip = new BZip2OutputStream(compressed))
                bzip.Write(plain, 0, plain.Length);
            byte[] packed = compressed.ToArray();
            MemoryStream saved = new MemoryStream();
            // Header layout as written: a four-byte marker, the compressed length and the
            // uncompressed length as BitConverter ints, then eight zero bytes, followed by the
            // bzip2 data.
            saved.Write(new byte[] { (byte)'C', (byte)'W', 0, 0 }, 0, 4);
            saved.Write(BitConverter.GetBytes(packed.Length), 0, 4);
            saved.Write(BitConverter.GetBytes(plain.Length), 0, 4);
            saved.Write(new byte[8], 0, 8);
            saved.Write(packed, 0, packed.Length);
            saved.Position = 0;
            return saved.ToArray();
        }

        [Fact]
        public void OldDataGoesToTheDeviceModelAndTheChosenKeysToTheFdtAdapter()
        {
            string application;
            byte[] converted;
            // The converter reports failure as a returned Exception rather than by throwing, so a
            // null result means the conversion succeeded.
            Exception error = ((IPersistentDataConverter)new PortConverter()).ConvertPersistData(new MemoryStream(OldDtmData()), out application, out converted);

            Assert.Null(error);
            Assert.Equal("Device.Port", application);
            PreCoDIATransferPersistence persistence = new Converter().FromByteArray(converted);
            // The device model module comes first at index 0 and the FDT adapter second at index
            // 1.
            Assert.Equal("Port.DeviceModel", persistence.PreCoDIAModulePersistence[0].CoDIAModuleName);
            Assert.Equal("Port.FdtAdapter", persistence.PreCoDIAModulePersistence[1].CoDIAModuleName);
            Hashtable fdtAdapterData = (Hashtable)new BinaryFormatter().Deserialize(new MemoryStream(persistence.PreCoDIAModulePersistence[1].Data));
            Assert.Equal("PORT-1", fdtAdapterData["_DTM_Tag"]);
            // Assert.Single proves that _MAIN_1_Other was kept out of the adapter's data.
            Assert.Single(fdtAdapterData);
        }
    }
}
