using System;
using System.Drawing;
using System.Windows.Forms;

namespace PrireLin.Components.GUI.NativeControls
{
    /// <summary>
    /// An Office XP button (image beside its text) that opens its DropDownMenuStrip below itself
    /// when clicked; a small arrow at its right tells so.
    /// </summary>
    public class ImageOfficeXpDropDownButton : ImageOfficeXpButton
    {
        private const int ArrowWidth = 12;

        public ImageOfficeXpDropDownButton()
        {
            TextImageRelation = TextImageRelation.ImageBeforeText;
            ImageAlign = ContentAlignment.MiddleLeft;
            TextAlign = ContentAlignment.MiddleLeft;
            Padding = new Padding(0, 0, ArrowWidth, 0);
        }

        /// <summary>The menu the button opens.</summary>
        public ContextMenuStrip DropDownMenuStrip { get; set; }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (DropDownMenuStrip != null)
            {
                DropDownMenuStrip.Show(this, new Point(0, Height));
            }
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            int x = ClientSize.Width - ArrowWidth / 2 - 4;
            int y = ClientSize.Height / 2 - 1;
            Point[] arrow = { new Point(x - 3, y), new Point(x + 4, y), new Point(x, y + 4) };
            using (Brush brush = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText))
            {
                pevent.Graphics.FillPolygon(brush, arrow);
            }
        }
    }
}
