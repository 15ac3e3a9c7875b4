namespace PrireLin.Components.GUI.NativeControls.MessageArea
{
    /// <summary>A message area that shows one message, the one it is made with.</summary>
    public class MessageAreaEntry : MessageArea
    {
        public MessageAreaEntry(MessageTemplate message)
        {
            Messages.Add(message);
        }
    }
}
