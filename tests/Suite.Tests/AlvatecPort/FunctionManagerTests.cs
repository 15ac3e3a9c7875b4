/*
 * Checks that SetPortType switches only the GUI functions of FunctionManagerHooks. A COM port name
 * disables both screens and an IP address enables them, while the non-GUI functions stay enabled.
 * The two switches raise OnFunctionsChanged twice in all.
 */
using System.Linq;
using Briririx.AlvatecPort.FunctionManager;
using PrireLin.Frameworks.FunctionManager;
using Xunit;

namespace Suite.Tests.AlvatecPort
{
    /// <summary>
    /// The AlvatecPort function manager switches its two parameterization screens by the port type
    /// of the configured com port.
    /// </summary>
    public class FunctionManagerTests
    {
        [Fact]
        public void SerialPortDisablesTheParameterizationScreensAndOtherPortsEnableThem()
        {
            FunctionManagerHooks hooks = new FunctionManagerHooks();
            int changed = 0;
            hooks.OnFunctionsChanged += delegate { changed++; };
            // The descriptor arrays are kept and checked again after each switch, so Enabled must
            // change on these same objects.
            PrireLinFunctionDescriptor[] functions = hooks.GetFunctions();
            PrireLinFunctionDescriptor[] screens = functions.Where(f => f.IsGuiFunction).ToArray();
            Assert.Equal(new[] { "Briririx.AlvatecPort.Gui.Offline", "Briririx.AlvatecPort.Gui.Online" }, screens.Select(f => f.ModuleName));

            hooks.SetPortType("COM3");
            Assert.All(screens, f => Assert.False(f.Enabled));
            Assert.All(functions.Where(f => !f.IsGuiFunction), f => Assert.True(f.Enabled));

            hooks.SetPortType("127.0.0.1");
            Assert.All(screens, f => Assert.True(f.Enabled));
            Assert.Equal(2, changed);
        }
    }
}
