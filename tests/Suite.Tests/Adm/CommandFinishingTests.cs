/*
 * Checks that CommandFinishingSubscriber, once activated on a GUI command and the device model
 * command that runs it, moves the GUI command into the state the running command ended in. The
 * first case ends the run as canceled; the second ends it with an error, then signals a success
 * that the initiator no longer takes.
 */
using Briririx.Adm.DeviceModel.CommonLibrary;
using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects;
using Xunit;

namespace Suite.Tests.Adm
{
    /// <summary>
    /// 010's CommandFinishingSubscriber: the command a GUI started ends as the device model's
    /// command it runs on ends (success, error or canceled), once.
    /// </summary>
    public class CommandFinishingTests
    {
        [Fact]
        public void TheInitiatingCommandEndsAsTheExecutingCommandEnds()
        {
            var initiator = new CommandDataObject();
            var executer = new DeviceModelCommandDataObject();
            new CommandFinishingSubscriber().Activate(initiator, executer);
            // Starting the running command is not an end, so the initiator must still be Inactive
            // here.
            executer.StartCommand("1");
            Assert.Equal(ECommandState.Inactive, initiator.State);
            executer.ExecutionCanceled();
            Assert.Equal(ECommandState.Canceled, initiator.State);

            var failed = new CommandDataObject();
            var executer2 = new DeviceModelCommandDataObject();
            new CommandFinishingSubscriber().Activate(failed, executer2);
            executer2.StartCommand();
            executer2.ExecutionFinishedWithError();
            Assert.Equal(ECommandState.Error, failed.State);
            executer2.ExecutionFinishedWithSuccess();
            Assert.Equal(ECommandState.Error, failed.State);
        }
    }
}
