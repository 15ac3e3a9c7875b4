using System.Drawing;

namespace PrireLin.Components.GUI.NativeControls.MessageArea
{
    /// <summary>
    /// A message a <see cref="MessageArea"/> shows: title, text, layout and image. It is built
    /// once and can be added to and removed from a message area again and again.
    /// </summary>
    public class MessageTemplate
    {
        public MessageTemplate(string title, string text, MessageLayout layout, Image image)
        {
            Title = title;
            Text = text;
            Layout = layout;
            Image = image;
        }

        public MessageTemplate(string title, string text, Image image)
            : this(title, text, MessageLayout.Heading, image)
        {
        }

        public string Title { get; private set; }

        public string Text { get; private set; }

        public MessageLayout Layout { get; private set; }

        public Image Image { get; private set; }
    }
}
