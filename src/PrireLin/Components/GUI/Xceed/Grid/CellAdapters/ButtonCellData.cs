using System.Drawing;

namespace PrireLin.Components.GUI.Xceed.Grid.CellAdapters
{
    /// <summary>The value of a button cell: its text, image and whether it is pressed (a toggle button).</summary>
    public class ButtonCellData
    {
        public ButtonCellData()
        {
        }

        public ButtonCellData(string text)
        {
            Text = text;
        }

        public ButtonCellData(string text, ContentAlignment textAlignment, Image image)
        {
            Text = text;
            TextAlignment = textAlignment;
            Image = image;
        }

        public string Text { get; set; }

        /// <summary>Where the text stands on the button.</summary>
        public ContentAlignment TextAlignment { get; set; }

        public Image Image { get; set; }

        public bool Checked { get; set; }

        /// <summary>The text shown when the mouse rests on the button.</summary>
        public string Tooltip { get; set; }

        public override string ToString()
        {
            return Text ?? string.Empty;
        }
    }
}
