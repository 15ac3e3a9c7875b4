/*
 * Signature of handlers for an observer's Update event; the sender is the observer.
 */
namespace PrireLin.Frameworks.GUIBase
{
    public delegate void ObserverUpdateEventHandler(object sender, ObserverUpdateEventArgs e);
}
