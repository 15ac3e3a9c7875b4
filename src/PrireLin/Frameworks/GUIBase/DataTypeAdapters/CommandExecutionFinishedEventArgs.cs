using System;
using PrireLin.DataTypes;

namespace PrireLin.Frameworks.GUIBase.DataTypeAdapters
{
    /// <summary>A command a control started has answered: the state it reached and its messages.</summary>
    public class CommandExecutionFinishedEventArgs : EventArgs
    {
        public CommandExecutionFinishedEventArgs(ECommandState executionResult, string[] executionResultMessages)
        {
            ExecutionResult = executionResult;
            ExecutionResultMessages = executionResultMessages;
        }

        public ECommandState ExecutionResult { get; private set; }

        public string[] ExecutionResultMessages { get; private set; }
    }
}
