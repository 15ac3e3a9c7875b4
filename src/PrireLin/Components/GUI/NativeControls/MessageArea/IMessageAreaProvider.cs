namespace PrireLin.Components.GUI.NativeControls.MessageArea
{
    /// <summary>Gives access to the messages a GUI shows in its message area.</summary>
    public interface IMessageAreaProvider
    {
        MessageCollection Messages { get; }
    }
}
