using System;
using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Services.Infrastructure.ModuleTimerService;

namespace BrinoLin.Infrastructure.AsynchronousExecution
{
    /// <summary>
    /// Starts a command data object for a co-routine and continues the co-routine once the
    /// command has ended (success, error or canceled); the co-routine reads the command's state.
    /// Made with the module's timer, the co-routine goes on on the timer's thread.
    /// </summary>
    public class CoroutineCommandWaiter
    {
        private readonly IModuleTimerServer _moduleTimerServer;
        private CommandDataObject _command;
        private int _requestIdentifier;

        public CoroutineCommandWaiter()
        {
        }

        public CoroutineCommandWaiter(IModuleTimerServer moduleTimerServer)
        {
            _moduleTimerServer = moduleTimerServer;
        }

        public void StartCommandAndWaitFinishedRequest(int requestIdentifier, CommandDataObject command, params string[] arguments)
        {
            _requestIdentifier = requestIdentifier;
            _command = command;
            command.Changed += Command_Changed;
            command.StartCommand(arguments);
        }

        private void Command_Changed(object sender, EventArgs e)
        {
            ECommandState state = _command.State;
            if (state != ECommandState.Success && state != ECommandState.Error && state != ECommandState.Canceled)
                return;
            _command.Changed -= Command_Changed;
            if (_moduleTimerServer != null)
                _moduleTimerServer.SynchronizeRequest(_requestIdentifier);
            else
                CoRoutine.ContinueSequence(_requestIdentifier);
        }
    }
}
