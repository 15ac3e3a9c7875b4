/*
 * Declares the handler type for events that carry DelayedCancelEventArgs.
 */
namespace PrireLin.Frameworks.GUIBase
{
    public delegate void DelayedCancelEventHandler(object sender, DelayedCancelEventArgs e);
}
