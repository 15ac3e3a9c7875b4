/*
 * Signature of handlers for an observer's Error event; the sender is the observer.
 */
namespace PrireLin.Frameworks.GUIBase
{
    public delegate void ObserverErrorEventHandler(object sender, ObserverErrorEventArgs e);
}
