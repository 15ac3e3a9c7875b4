using System.Drawing;

namespace PrireLin.Components.GUI.NativeControls.MessageArea
{
    /// <summary>
    /// A message a <see cref="MessageArea"/> shows: title, text, layout, image and the commands it offers. It is built
    /// once and can be added to and removed from a message area again and again.
    /// </summary>
    public class MessageTemplate : IMessageTemplate
    {
        public MessageTemplate(string title, string text, MessageLayout layout, Image image)
        {
            Title = title;
            Text = text;
            Layout = layout;
            Image = image;
        }

        public MessageTemplate(string title, string text, MessageLayout layout)
            : this(title, text, layout, null)
        {
        }

        public MessageTemplate(string title, string text, Image image)
            : this(title, text, MessageLayout.Heading, image)
        {
        }

        public MessageTemplate(string title, string text)
            : this(title, text, MessageLayout.Heading, null)
        {
        }

        public string Title { get; set; }

        public string Text { get; set; }

        /// <summary>The title (the name the header messages give it).</summary>
        public string Caption
        {
            get { return Title; }
            set { Title = value; }
        }

        public MessageLayout Layout { get; set; }

        public Image Image { get; set; }

        /// <summary>The commands the message offers, shown below its text.</summary>
        public MessageCommandCollection Commands
        {
            get { return _commands; }
        }

        private readonly MessageCommandCollection _commands = new MessageCommandCollection();

        /// <summary>Whether the area shows the message (a hidden one takes no room).</summary>
        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }

        private bool _visible = true;

        /// <summary>Whether the message's commands can be run (they are shown disabled otherwise).</summary>
        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        private bool _enabled = true;

        /// <summary>What the message's owner keeps with it.</summary>
        public object Tag { get; set; }

        /// <summary>The font style of the commands.</summary>
        public FontStyle CommandStyle { get; set; }

        /// <summary>The font style of a command under the mouse.</summary>
        public FontStyle CommandStyleHot { get; set; }
    }
}
