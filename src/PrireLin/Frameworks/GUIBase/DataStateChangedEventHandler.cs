/*
 * DataStateProvider raises this with its owner, not itself, as sender.
 */
namespace PrireLin.Frameworks.GUIBase
{
    public delegate void DataStateChangedEventHandler(object sender, DataStateChangedEventArgs e);
}
