/*
 * Checks the ADM function manager hooks' rule for locking functions. Starting any function other
 * than the firmware update changes no function's `Enabled` flag. Starting the firmware update
 * disables every online function and leaves the others enabled. Ending it enables all of them
 * again.
 */
using System.Linq;
using Briririx.Adm.FunctionManager;
using PrireLin.DataTypes;
using PrireLin.Frameworks.FunctionManager;
using Xunit;

namespace Suite.Tests.AdmComm
{
    /// <summary>
    /// The ADM function manager (019): while the firmware update runs, no online function can be
    /// started; when it ends, they can again.
    /// </summary>
    public class FunctionManagerTests
    {
        [Fact]
        public void TheFirmwareUpdateLocksTheOnlineFunctionsWhileItRuns()
        {
            FunctionManagerHooks hooks = new FunctionManagerHooks();
            PrireLinFunctionDescriptor[] functions = hooks.GetFunctions();
            PrireLinFunctionDescriptor firmwareUpdate = functions.Single(f => f.InternalName == "FirmwareUpdate");
            PrireLinFunctionDescriptor[] online = functions.Where(f => f.IsOnlineFunction).ToArray();
            Assert.Contains(functions.Single(f => f.InternalName == "OnlineGui"), online);
            // All functions start enabled, so every change below comes from the start and end
            // hooks.
            Assert.All(functions, f => Assert.True(f.Enabled));

            // another function starting locks nothing
            hooks.FunctionStarted(null, functions.Single(f => f.InternalName == "Oscilloscope"), new RunningFunctionDescriptor[0]);
            Assert.All(functions, f => Assert.True(f.Enabled));

            // The running-function array is empty in every call, so the lock depends only on which
            // function starts or ends.
            hooks.FunctionStarted(null, firmwareUpdate, new RunningFunctionDescriptor[0]);
            Assert.All(online, f => Assert.False(f.Enabled));
            Assert.All(functions.Except(online), f => Assert.True(f.Enabled));

            hooks.FunctionTerminated(null, firmwareUpdate, new RunningFunctionDescriptor[0]);
            Assert.All(functions, f => Assert.True(f.Enabled));
        }
    }
}
