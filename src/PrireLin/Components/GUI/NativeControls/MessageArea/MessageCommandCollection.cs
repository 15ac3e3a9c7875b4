using System.Collections.ObjectModel;

namespace PrireLin.Components.GUI.NativeControls.MessageArea
{
    /// <summary>The commands of a message, by position or by their text.</summary>
    public class MessageCommandCollection : Collection<MessageCommand>
    {
        /// <summary>The first command of that text, or null.</summary>
        public MessageCommand this[string text]
        {
            get
            {
                foreach (MessageCommand command in this)
                {
                    if (command.Text == text)
                    {
                        return command;
                    }
                }
                return null;
            }
        }
    }
}
