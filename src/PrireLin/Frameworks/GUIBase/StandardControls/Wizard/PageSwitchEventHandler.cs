/*
 * Handlers of a page switch, which may redirect it through NewIndex.
 */
namespace PrireLin.Frameworks.GUIBase.StandardControls.Wizard
{
    public delegate void PageSwitchEventHandler(object sender, PageSwitchEventArgs e);
}
