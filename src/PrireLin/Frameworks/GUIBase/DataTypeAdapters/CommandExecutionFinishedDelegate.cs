using PrireLin.DataTypes;

namespace PrireLin.Frameworks.GUIBase.DataTypeAdapters
{
    /// <summary>Called once a command started through the CommandExecuter has ended (success, error or canceled).</summary>
    public delegate void CommandExecutionFinishedDelegate(ECommandState executionResult, string[] executionResultMessages);
}
