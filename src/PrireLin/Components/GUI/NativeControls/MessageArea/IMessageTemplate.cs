using System.Drawing;

namespace PrireLin.Components.GUI.NativeControls.MessageArea
{
    /// <summary>A message a message area shows; a hidden one takes no room.</summary>
    public interface IMessageTemplate
    {
        string Title { get; set; }

        string Text { get; set; }

        Image Image { get; set; }

        MessageCommandCollection Commands { get; }

        bool Visible { get; set; }

        object Tag { get; set; }
    }
}
