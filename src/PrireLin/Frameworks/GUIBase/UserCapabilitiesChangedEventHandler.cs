/*
 * Handler signature for a change of the GUI user's capabilities; the arguments carry only the new
 * capabilities.
 */
namespace PrireLin.Frameworks.GUIBase
{
    public delegate void UserCapabilitiesChangedEventHandler(object sender, UserCapabilitiesChangedEventArgs e);
}
