using Jigfdt.Fdt100;
using Xunit;

namespace Suite.Tests.AlvatecDtm
{
    /// <summary>
    /// The ALVATEC DTM (074) as an FDT frame creates it: InitNew starts and activates its device
    /// application (comm server, device model communication, device model with its online helper
    /// and offline print ports, function manager), and the functions without a GUI are listed.
    /// </summary>
    public class DtmTests
    {
        private sealed class Frame : IFdtContainer
        {
        }

        [Fact]
        public void InitNewStartsTheDeviceModelAndListsTheFunctionsWithoutAGui()
        {
            global::Briririx.Alvatec.Dtm.Alvatec dtm = new global::Briririx.Alvatec.Dtm.Alvatec();
            Assert.True(dtm.Environment("Tests_1", new Frame()));
            Assert.True(dtm.InitNew("ALVATECCommMain.GenericFDTMain"));
            try
            {
                string functions = dtm.GetFunctions("offline");
                Assert.Contains("<Function functionId=\"GetPorts\" name=\"GetPorts\" userInterface=\"false\" />", functions);
                Assert.Contains("<Function functionId=\"LocateDiagGateways\" name=\"Locate DiagGateways\" userInterface=\"false\" />", functions);
            }
            finally
            {
                Assert.True(dtm.ReleaseDtm());
            }
        }
    }
}
