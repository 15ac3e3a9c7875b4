/*
 * CommandAdapter raises this when visibility, enabling or command state changes, or EnabledPreset
 * flips IsEnabled.
 */
namespace PrireLin.Frameworks.GUIBase.DataTypeAdapters
{
    public delegate void CommandStateChangedEventHandler(object sender, CommandStateChangedEventArgs e);
}
