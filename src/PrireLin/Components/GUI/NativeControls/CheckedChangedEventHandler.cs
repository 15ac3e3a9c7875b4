/*
 * Signature of handlers for the CheckBoxGroup CheckedChanged event.
 */
namespace PrireLin.Components.GUI.NativeControls
{
    public delegate void CheckedChangedEventHandler(object sender, CheckedChangedEventArgs e);
}
