using System.Windows.Forms;
using PrireLin.DataTypes;
using PrireLin.Frameworks.BaseModules;
using Suite.Tests.Alvatec;
using Xunit;

namespace Suite.Tests.AdmDtm
{
    /// <summary>
    /// The ADM's diagnostics GUI (021) in the frame's topology (ALVATEC / port / ADM, the ADM
    /// stand-in on the port): it opens on the device model's Diagnostics port, whose session takes
    /// the device model online; the licensing server holds no licence, so the expert system stays
    /// unlicensed; closing the GUI and releasing the DTMs ends.
    /// </summary>
    [Collection("Alvatec")]
    public class DiagnosticsGuiTests
    {
        [Fact]
        public void TheDiagnosticsGuiOpensOnTheAdmGoesOnlineAndCloses()
        {
            OnlineGuiTests.WithAdmGui("Diagnostics", (gui, port) =>
            {
                Assert.IsType<global::Briririx.Adm.Gui.Diagnostics.DiagnosticsGui>(gui);
                OnlineGuiTests.ReadIdentification(port);
            });
        }
    }
}
