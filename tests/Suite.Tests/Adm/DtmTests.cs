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
        private sealed class Frame : IFdtContainer
        {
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
    }
}
