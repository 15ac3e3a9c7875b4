/*
 * Handler type for a wizard action's CommandExecutionFinished; handlers may change e.NewIndex.
 */
namespace PrireLin.Frameworks.GUIBase.StandardControls.Wizard
{
    public delegate void SwitchCommandExecutionFinishedEventHandler(object sender, SwitchCommandExecutionFinishedEventArgs e);
}
