/*
 * Declares the handler type for events that carry EditStartedEventArgs.
 */
namespace PrireLin.Frameworks.GUIBase
{
    public delegate void EditStartedEventHandler(object sender, EditStartedEventArgs e);
}
