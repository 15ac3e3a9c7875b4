namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>
    /// Whether the GUI's DTM is connected to its device. The GUIs name the two states either way
    /// (Online/Connected, Offline/Disconnected): each pair is one value.
    /// </summary>
    public enum ConnectionState
    {
        Disconnected = 0,
        Offline = Disconnected,
        Connected = 1,
        Online = Connected
    }
}
