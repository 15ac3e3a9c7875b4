/*
 * Raised when the applicable or writable flag of a value update changes; ReadOnly is the negated
 * writable flag.
 */
namespace PrireLin.Frameworks.GUIBase.DataTypeAdapters
{
    public delegate void ControlStateChangedEventHandler(object sender, ControlStateChangedEventArgs e);
}
