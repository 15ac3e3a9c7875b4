namespace PrireLin.Frameworks.GUIBaseModule
{
    /// <summary>
    /// The port of the GUI framework module. GUI modules call ForceRealReference so that their
    /// assembly references the framework module as a real dependency (and the module loader loads
    /// it with them).
    /// </summary>
    public class GuiBaseControlPort
    {
        public static void ForceRealReference()
        {
        }
    }
}
