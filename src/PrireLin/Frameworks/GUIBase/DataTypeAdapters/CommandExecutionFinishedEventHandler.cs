/*
 * Handler signature for a started command's answer: the state reached and its messages.
 */
namespace PrireLin.Frameworks.GUIBase.DataTypeAdapters
{
    public delegate void CommandExecutionFinishedEventHandler(object sender, CommandExecutionFinishedEventArgs e);
}
