/*
 * Handler signature for hearing a control's new data source, carried in the event args.
 */
namespace PrireLin.Frameworks.GUIBase
{
    public delegate void DataSourceChangedEventHandler(object sender, DataSourceChangedEventArgs e);
}
