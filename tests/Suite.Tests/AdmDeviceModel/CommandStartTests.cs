using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects;
using Xunit;

namespace Suite.Tests.AdmDeviceModel
{
    /// <summary>
    /// A command started by the model itself (010 resets alarms and cancels recordings with
    /// StartCommand): its handler runs with the arguments, the command is then active until finished.
    /// </summary>
    public class CommandStartTests
    {
        public class Commands : DataObjectContainerBase
        {
            public CommandDataObject RESET;
        }

        [Fact]
        public void StartCommandRunsTheHandlerWithItsArguments()
        {
            Commands commands = new Commands();
            commands.Decorate(null, false, null, true);
            string received = null;
            commands.RESET.ExecuteCommandEvent += (sender, e) => received = e.Argument;

            commands.RESET.StartCommand("alarm high");

            Assert.Equal("alarm high", received);
            Assert.Equal(ECommandState.Active, commands.RESET.Value.State);
            commands.RESET.ExecutionFinishedWithSuccess();
            Assert.Equal(ECommandState.Success, commands.RESET.Value.State);
        }
    }
}
