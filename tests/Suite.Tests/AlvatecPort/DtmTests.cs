/*
 * Drives the AlvatecPort DTM in the order an FDT frame would: Environment first, then InitNew or
 * Load, and ReleaseDtm in finally. One test checks the function list after InitNew. The other
 * builds a project in the older saved format with OldProject. It checks that a bus address too
 * large for a byte is refused and that a valid one loads without error messages. OldProject is
 * also used by FdtParametersTests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Resources;
using ICSharpCode.SharpZipLib.BZip2;
using Jigfdt.Fdt100;
using Xunit;

namespace Suite.Tests.AlvatecPort
{
    /// <summary>
    /// The AlvatecPort DTM (087) as an FDT frame uses it: InitNew starts its device application, whose
    /// function manager (089) follows the device model's (085) offline dataset, and the DTM lists the
    /// function manager's functions; an old project's port and tag go to the device model.
    /// </summary>
    public class DtmTests
    {
        /// <summary>
        /// A minimal frame that records only error messages, so a test can check that none arrived;
        /// the finish notifications are ignored.
        /// </summary>
        private sealed class Frame : IFdtContainer, IDtmEvents
        {
            public readonly List<string> Errors = new List<string>();
            public void OnErrorMessage(string systemTag, string errorMessage) { Errors.Add(errorMessage); }
            public void OnUploadFinished(string systemTag, string invokeId, bool success) { }
            public void OnDownloadFinished(string systemTag, string invokeId, bool success) { }
            public void OnInvokedFunctionFinished(string systemTag, string invokeId, bool success) { }
        }

        /// <summary>What an older AlvatecPort DTM saved: its values as compressed resources behind the "CW" header.</summary>
        internal static MemoryStream OldProject(int busAddress)
        {
            // The values are written as ResX content first, then those bytes are BZip2-compressed,
            // and then a 20-byte header is put in front.
            MemoryStream resx = new MemoryStream();
            ResXResourceWriter writer = new ResXResourceWriter(resx);
            writer.AddResource("_DTM_BusAddress", busAddress);
            writer.AddResource("_DTM_Tag", "PORT-3");
            writer.AddResource("_MAIN_1_UniqueDtmIdentifier", "{2C7E5B1A-0D3F-4E6A-8B9C-1D2E3F4A5B6C}");
            writer.Generate();
            byte[] plain = resx.ToArray();
            MemoryStream compressed = new MemoryStream();
            // Disposing the BZip2 stream flushes its last block, which is why compressed is read
            // only after the using ends.
            using (BZip2OutputStream bzip = new BZip2OutputStream(compressed))
                bzip.Write(plain, 0, plain.Length);
            byte[] packed = compressed.ToArray();
            MemoryStream saved = new MemoryStream();
            // The header holds the bytes C and W and two zeros, then the compressed and plain
            // lengths as 4-byte integers in machine byte order, then eight zero bytes. That gives
            // 4+4+4+8 = 20 bytes before the payload.
            saved.Write(new byte[] { (byte)'C', (byte)'W', 0, 0 }, 0, 4);
            saved.Write(BitConverter.GetBytes(packed.Length), 0, 4);
            saved.Write(BitConverter.GetBytes(plain.Length), 0, 4);
            saved.Write(new byte[8], 0, 8);
            saved.Write(packed, 0, packed.Length);
            // The stream is rewound so Load starts reading at the header.
            saved.Position = 0;
            return saved;
        }

        [Fact]
        public void InitNewStartsTheDeviceModelAndTheFunctionsAreListed()
        {
            global::Briririx.AlvatecPort.Dtm.AlvatecPort dtm = new global::Briririx.AlvatecPort.Dtm.AlvatecPort();
            Assert.True(dtm.Environment("Tests_1", new Frame()));
            Assert.True(dtm.InitNew("ALVATECPortMain.GenericFDTMain"));
            try
            {
                string functions = dtm.GetFunctions("offline");
                Assert.Contains("<Function functionId=\"OfflineGui\" name=\"Offline Parameterization\" userInterface=\"true\" />", functions);
                Assert.Contains("<Function functionId=\"AlvatecPortOnlineGui\" name=\"Online Parameterization\" userInterface=\"true\" />", functions);
                Assert.Contains("<Function functionId=\"Upload\" name=\"Upload\" userInterface=\"false\" />", functions);
            }
            finally
            {
                // ReleaseDtm is asserted in finally, so the DTM is released even after a failed
                // assertion.
                Assert.True(dtm.ReleaseDtm());
            }
        }

        [Fact]
        public void AnOldProjectLoadsAndABusAddressThatIsNoByteIsRefused()
        {
            Frame frame = new Frame();
            global::Briririx.AlvatecPort.Dtm.AlvatecPort dtm = new global::Briririx.AlvatecPort.Dtm.AlvatecPort();
            Assert.True(dtm.Environment("Tests_2", frame));
            try
            {
                // the port's loader takes the old bus address as the COM port number: it must be a byte
                Assert.Throws<BrinoLin.Infrastructure.DesignByContract.AssertionException>(() => dtm.Load(OldProject(300)));

                Assert.True(dtm.Load(OldProject(3)));
                // The frame got no OnErrorMessage call during the valid load.
                Assert.Empty(frame.Errors);
                Assert.Contains("functionId=\"OfflineGui\"", dtm.GetFunctions("offline"));
            }
            finally
            {
                Assert.True(dtm.ReleaseDtm());
            }
        }
    }
}
