using Jigfdt.Fdt100;
using Xunit;

namespace Suite.Tests.AlvatecPort
{
    /// <summary>
    /// The AlvatecPort DTM (087) as an FDT frame uses it: InitNew starts its device application, whose
    /// function manager (089) follows the device model's (085) offline dataset, and the DTM lists the
    /// function manager's functions.
    /// </summary>
    public class DtmTests
    {
        private sealed class Frame : IFdtContainer
        {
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
                Assert.True(dtm.ReleaseDtm());
            }
        }
    }
}
