using Jigfdt.Fdt100;
using Xunit;

namespace Suite.Tests.Dmam
{
    /// <summary>
    /// The DM-AM DTM (052) as an FDT frame uses it: it starts its device application and lists the
    /// functions of its function manager (054); the GUI functions name the DTM's GUI class, the
    /// communication info has no user interface.
    /// </summary>
    public class DtmTests
    {
        private sealed class Frame : IFdtContainer
        {
        }

        [Fact]
        public void TheDtmListsTheFunctionsOfItsFunctionManager()
        {
            global::Briririx.Dmam.Dtm.Dmam dtm = new global::Briririx.Dmam.Dtm.Dmam();
            Assert.True(dtm.Environment("Tests_1", new Frame()));
            Assert.True(dtm.InitNew("DM_AMMain.GenericFDTMain"));
            try
            {
                string functions = dtm.GetFunctions("offline");
                Assert.Contains("<Function functionId=\"OnlineGui\" name=\"Online Parameterization\" userInterface=\"true\" />", functions);
                Assert.Contains("<Function functionId=\"SnapshotExplorerGui\" name=\"Snapshot Explorer\" userInterface=\"true\" />", functions);
                Assert.Contains("<Function functionId=\"DumpMonitoredParameters\" name=\"Communication Info\" userInterface=\"false\" />", functions);
                Assert.Equal("ZalraTix.Dmam.Gui", dtm.GetActiveXProgId("<FDT><FunctionCall functionId=\"OnlineGui\" /></FDT>"));
                Assert.Equal(string.Empty, dtm.GetActiveXProgId("<FDT><FunctionCall functionId=\"DumpMonitoredParameters\" /></FDT>"));
            }
            finally
            {
                Assert.True(dtm.ReleaseDtm());
            }
        }
    }
}
