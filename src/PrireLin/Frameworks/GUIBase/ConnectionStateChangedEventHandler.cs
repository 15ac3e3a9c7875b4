/*
 * Handler signature for events that carry a ConnectionStateChangedEventArgs.
 */
namespace PrireLin.Frameworks.GUIBase
{
    public delegate void ConnectionStateChangedEventHandler(object sender, ConnectionStateChangedEventArgs e);
}
