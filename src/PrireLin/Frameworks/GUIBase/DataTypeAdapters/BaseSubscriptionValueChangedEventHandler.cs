/*
 * CommandAdapter raises this with the subscription's client reference as Id (label or help id).
 */
namespace PrireLin.Frameworks.GUIBase.DataTypeAdapters
{
    public delegate void BaseSubscriptionValueChangedEventHandler(object sender, BaseSubscriptionValueChangedEventArgs e);
}
