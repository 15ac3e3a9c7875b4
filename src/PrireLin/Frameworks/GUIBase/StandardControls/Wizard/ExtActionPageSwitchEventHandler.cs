/*
 * Handlers of a page action's switch, which may cancel it.
 */
namespace PrireLin.Frameworks.GUIBase.StandardControls.Wizard
{
    public delegate void ExtActionPageSwitchEventHandler(object sender, ExtActionPageSwitchEventArgs e);
}
