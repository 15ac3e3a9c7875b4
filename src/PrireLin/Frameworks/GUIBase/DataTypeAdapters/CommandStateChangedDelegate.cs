namespace PrireLin.Frameworks.GUIBase.DataTypeAdapters
{
    /// <summary>Tells the owner of a command control (button, menu item, key object) that its command is shown or enabled anew.</summary>
    public delegate void CommandStateChangedDelegate(object commandControl, bool visible, bool enabled);
}
