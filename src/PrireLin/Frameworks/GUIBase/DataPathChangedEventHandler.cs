/*
 * Handler signature for DataPathProvider.FullDataPathChanged, whose sender is the provider's
 * owner.
 */
namespace PrireLin.Frameworks.GUIBase
{
    public delegate void DataPathChangedEventHandler(object sender, DataPathChangedEventArgs e);
}
