/*
 * Checks how the function manager hooks switch functions on and off. Starting the firmware update
 * disables the online functions and the update itself while the offline ones stay enabled, and
 * terminating it enables all of them again. Starting another function changes nothing. Each test
 * builds fresh hooks and passes an empty list of running functions.
 */
using System.Linq;
using Briririx.Dmam.FunctionManager;
using PrireLin.Frameworks.FunctionManager;
using Xunit;

namespace Suite.Tests.Dmam
{
    /// <summary>
    /// The DM-AM function manager's lockdown: while the firmware update runs, every online function
    /// is disabled (the update itself too); the offline ones stay; its end enables them again.
    /// </summary>
    public class FunctionManagerTests
    {
        /// <summary>
        /// Single throws if the name is missing or appears twice, so a renamed function fails the
        /// lookup.
        /// </summary>
        private static PrireLinFunctionDescriptor Function(FunctionManagerHooks hooks, string name)
        {
            return hooks.GetFunctions().Single(f => f.InternalName == name);
        }

        [Fact]
        public void TheFirmwareUpdateDisablesTheOnlineFunctionsUntilItEnds()
        {
            FunctionManagerHooks hooks = new FunctionManagerHooks();
            PrireLinFunctionDescriptor update = Function(hooks, "FirmwareUpdate");

            // The first argument is null and the running list empty; only the started descriptor
            // differs between the tests.
            hooks.FunctionStarted(null, update, new RunningFunctionDescriptor[0]);
            Assert.False(Function(hooks, "OnlineGui").Enabled);
            Assert.False(update.Enabled);
            Assert.True(Function(hooks, "SnapshotExplorerGui").Enabled);
            Assert.True(Function(hooks, "DumpMonitoredParameters").Enabled);

            hooks.FunctionTerminated(null, update, new RunningFunctionDescriptor[0]);
            // Every listed function, the update included, is enabled again.
            Assert.True(hooks.GetFunctions().All(f => f.Enabled));
        }

        [Fact]
        public void AnotherFunctionStartingLeavesTheFunctionsEnabled()
        {
            FunctionManagerHooks hooks = new FunctionManagerHooks();

            hooks.FunctionStarted(null, Function(hooks, "Oscilloscope"), new RunningFunctionDescriptor[0]);

            Assert.True(hooks.GetFunctions().All(f => f.Enabled));
        }
    }
}
