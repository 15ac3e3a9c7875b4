using Jigfdt.Fdt100;
using Xunit;

namespace Suite.Tests.AlvatecForPrm
{
    /// <summary>
    /// The AlvatecForPrm DTM (081) as an FDT frame uses it: it starts its device application and
    /// lists the functions of its function manager (083); the offline GUI is one with a user
    /// interface, the online helper functions have none.
    /// </summary>
    public class DtmTests
    {
        private sealed class Frame : IFdtContainer
        {
        }

        [Fact]
        public void TheDtmListsTheFunctionsOfItsFunctionManager()
        {
            global::Briririx.AlvatecForPrm.Dtm.AlvatecForPrm dtm = new global::Briririx.AlvatecForPrm.Dtm.AlvatecForPrm();
            Assert.True(dtm.Environment("Tests_1", new Frame()));
            Assert.True(dtm.InitNew("ZalraTix.AlvatecForPrm"));
            try
            {
                string functions = dtm.GetFunctions("offline");
                Assert.Contains("<Function functionId=\"OfflineGui\" name=\"Offline Parameterization\" userInterface=\"true\" />", functions);
                Assert.Contains("<Function functionId=\"SetTopology\" name=\"Set ALVATEC Topology\" userInterface=\"false\" />", functions);
                Assert.Equal("ZalraTix.AlvatecForPrm.Gui", dtm.GetActiveXProgId("<FDT><FunctionCall functionId=\"OfflineGui\" /></FDT>"));
                Assert.Equal(string.Empty, dtm.GetActiveXProgId("<FDT><FunctionCall functionId=\"LocateDiagGateways\" /></FDT>"));
            }
            finally
            {
                Assert.True(dtm.ReleaseDtm());
            }
        }
    }
}
