using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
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

        [Fact]
        public void TheFrameOpensTheOfflineGuiOnTheDeviceModel()
        {
            global::Briririx.AlvatecForPrm.Dtm.AlvatecForPrm dtm = new global::Briririx.AlvatecForPrm.Dtm.AlvatecForPrm();
            Assert.True(dtm.Environment("Tests_1", new Frame()));
            Assert.True(dtm.InitNew("ZalraTix.AlvatecForPrm"));
            try
            {
                using (global::Briririx.AlvatecForPrm.Dtm.AlvatecForPrmGui gui = new global::Briririx.AlvatecForPrm.Dtm.AlvatecForPrmGui())
                {
                    Assert.True(gui.Init(dtm, "<FDT><FunctionCall functionId=\"OfflineGui\" /></FDT>"));
                    object offline = gui.Controls.OfType<global::Briririx.AlvatecForPrm.OfflineGui.OfflineGui>().Single();
                    object builder = Field(offline, "prmProjectBuilderControl");
                    object state = Field(builder, "parameterState");
                    DateTime end = DateTime.Now.AddSeconds(20);
                    // the project builder is initialized by the device model's topology document
                    while (!(bool)state.GetType().GetProperty("IsInitialized").GetValue(state, null))
                    {
                        Assert.True(DateTime.Now < end, "the topology never reaches the project builder");
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(20);
                    }
                    Assert.True(gui.PrepareToRelease());
                }
            }
            finally
            {
                Assert.True(dtm.ReleaseDtm());
            }
        }

        private static object Field(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
                if (field != null) return field.GetValue(owner);
            }
            throw new MissingFieldException(name);
        }
    }
}
