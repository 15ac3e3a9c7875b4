/*
 * Signature of ParameterStateChanged handlers; the sender is the owner control, or the state
 * object itself.
 */
namespace PrireLin.Frameworks.GUIBase
{
    public delegate void ParameterStateChangedEventHandler(object sender, ParameterStateChangedEventArgs e);
}
