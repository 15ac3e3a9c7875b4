/*
 * Declares the handler type for events that carry DtmFunctionChangedEventArgs.
 */
namespace PrireLin.Frameworks.GUIBase
{
    public delegate void DtmFunctionChangedEventHandler(object sender, DtmFunctionChangedEventArgs e);
}
