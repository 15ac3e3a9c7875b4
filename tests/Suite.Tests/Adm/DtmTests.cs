using System;
using System.Collections.Generic;
using System.IO;
using System.Resources;
using ICSharpCode.SharpZipLib.BZip2;
using Jigfdt.Fdt100;
using Xunit;

namespace Suite.Tests.Adm
{
    /// <summary>
    /// The ADM DTM (017) as an FDT frame uses it: it starts its device application and lists the
    /// functions of its function manager (019); a GUI function names the DTM's GUI class.
    /// </summary>
    public class DtmTests
    {
        private sealed class Frame : IFdtContainer, IDtmEvents
        {
            public readonly List<string> Errors = new List<string>();
            public void OnErrorMessage(string systemTag, string errorMessage) { Errors.Add(errorMessage); }
            public void OnUploadFinished(string systemTag, string invokeId, bool success) { }
            public void OnDownloadFinished(string systemTag, string invokeId, bool success) { }
            public void OnInvokedFunctionFinished(string systemTag, string invokeId, bool success) { }
        }

        /// <summary>What an ADM1 DTM saved: its values as compressed resources behind the "CW" header.</summary>
        private static MemoryStream Adm1Project()
        {
            MemoryStream resx = new MemoryStream();
            ResXResourceWriter writer = new ResXResourceWriter(resx);
            writer.AddResource("_DTM_Tag", "ADM-1");
            writer.AddResource("_MAIN_1_UniqueDtmIdentifier", "{6E1D1A52-2B5C-4F1A-9C34-0A1B2C3D4E5F}");
            writer.AddResource("_DTM_BusAddress", 3);
            for (int segment = 1; segment <= 4; segment++)
                writer.AddResource("_MAIN_1_R_SEG_TAG_" + segment, "SEG-" + segment);
            writer.Generate();
            byte[] plain = resx.ToArray();
            MemoryStream compressed = new MemoryStream();
            using (BZip2OutputStream bzip = new BZip2OutputStream(compressed))
                bzip.Write(plain, 0, plain.Length);
            byte[] packed = compressed.ToArray();
            MemoryStream saved = new MemoryStream();
            saved.Write(new byte[] { (byte)'C', (byte)'W', 0, 0 }, 0, 4);
            saved.Write(BitConverter.GetBytes(packed.Length), 0, 4);
            saved.Write(BitConverter.GetBytes(plain.Length), 0, 4);
            saved.Write(new byte[8], 0, 8);
            saved.Write(packed, 0, packed.Length);
            saved.Position = 0;
            return saved;
        }

        [Fact]
        public void TheDtmListsTheFunctionsOfItsFunctionManager()
        {
            global::Briririx.Adm.Dtm.Adm dtm = new global::Briririx.Adm.Dtm.Adm();
            Assert.True(dtm.Environment("Tests_1", new Frame()));
            Assert.True(dtm.InitNew("DMEMain.GenericFDTMain"));
            try
            {
                string functions = dtm.GetFunctions("offline");
                Assert.Contains("dtmName=\"HD2-DM-A\"", functions);
                Assert.Contains("<Function functionId=\"OnlineGui\" name=\"Advanced Parameterization\" userInterface=\"true\" />", functions);
                Assert.Contains("<Function functionId=\"SlimOnline\" name=\"Online Parameterization\" userInterface=\"true\" />", functions);
                Assert.Contains("<Function functionId=\"FirmwareUpdate\" name=\"Firmware Update\" userInterface=\"true\" />", functions);
                Assert.Contains("<Function functionId=\"Upload\" name=\"Upload\" userInterface=\"false\" />", functions);
                Assert.Equal("ZalraTix.Briririx.Gui", dtm.GetActiveXProgId("<FDT><FunctionCall functionId=\"Monitoring\" /></FDT>"));
            }
            finally
            {
                Assert.True(dtm.ReleaseDtm());
            }
        }
    
        [Fact]
        public void AnOldAdm1ProjectLoadsThroughThePersistenceConverterAndABrokenOneIsRefused()
        {
            Frame frame = new Frame();
            global::Briririx.Adm.Dtm.Adm dtm = new global::Briririx.Adm.Dtm.Adm();
            Assert.True(dtm.Environment("Tests_2", frame));
            try
            {
                Assert.False(dtm.Load(new MemoryStream(new byte[] { 1, 2, 3 })));
                Assert.Single(frame.Errors);

                Assert.True(dtm.Load(Adm1Project()));
                Assert.Single(frame.Errors);
                Assert.Contains("functionId=\"OfflineGui\"", dtm.GetFunctions("offline"));
            }
            finally
            {
                Assert.True(dtm.ReleaseDtm());
            }
        }
    }
}
