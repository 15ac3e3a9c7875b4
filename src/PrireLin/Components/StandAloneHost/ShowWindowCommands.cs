namespace PrireLin.Components.StandAloneHost
{
    /// <summary>
    /// How ShellExecute shows the window of the program it starts (Win32 SW_ values).
    /// </summary>
    internal enum ShowWindowCommands
    {
        ShowNormal = 1
    }
}
