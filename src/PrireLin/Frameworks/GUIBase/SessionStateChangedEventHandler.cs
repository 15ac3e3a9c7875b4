/*
 * Signature of handlers that receive the GUI's new session state.
 */
namespace PrireLin.Frameworks.GUIBase
{
    public delegate void SessionStateChangedEventHandler(object sender, SessionStateChangedEventArgs e);
}
