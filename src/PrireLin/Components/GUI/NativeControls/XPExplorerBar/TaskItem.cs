/*
 * A clickable task row that paints its own image and link-coloured text: OnPaint puts the image at
 * the left edge, vertically centred, and the text in the remaining width, with VerticalFlag
 * turning TextAlign's row into a text flag. Changes to the image, text or enabled state
 * invalidate, so the next paint shows them; CustomSettings is created on first read and edits the
 * control's own Margin.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PrireLin.Components.GUI.NativeControls.XPExplorerBar
{
    /// <summary>A task of an expando: an image and a text that is clicked like a link.</summary>
    public class TaskItem : Control
    {
        private Image _image;

        public TaskItem()
        {
            Cursor = Cursors.Hand;
            Height = 18;
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
        }

        private TaskItemSettings _customSettings;

        /// <summary>The item's look (the space around it).</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TaskItemSettings CustomSettings
        {
            // Created on first read, so items whose settings are never touched allocate none.
            get { return _customSettings ?? (_customSettings = new TaskItemSettings(this)); }
        }

        public Image Image
        {
            get { return _image; }
            set
            {
                _image = value;
                Invalidate();
            }
        }

        /// <summary>Where the text stands beside the image: its row (top, middle, bottom) counts.</summary>
        public ContentAlignment TextAlign { get; set; } = ContentAlignment.MiddleLeft;

        /// <summary>Whether the image is drawn in gray while the task is disabled.</summary>
        public bool GrayscalePictureWhenDisabled { get; set; } = true;

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnEnabledChanged(System.EventArgs e)
        {
            base.OnEnabledChanged(e);
            Cursor = Enabled ? Cursors.Hand : Cursors.Default;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int x = 0;
            if (_image != null)
            {
                // Centred vertically: an 18-high item with a 16-high image gives y = 1; a taller
                // image gets a negative y and is cut equally at both edges.
                int y = (Height - _image.Height) / 2;
                if (!Enabled && GrayscalePictureWhenDisabled)
                {
                    ControlPaint.DrawImageDisabled(e.Graphics, _image, 0, y, BackColor);
                }
                else
                {
                    e.Graphics.DrawImage(_image, 0, y, _image.Width, _image.Height);
                }
                // Text starts 4 pixels past the image, e.g. at 20 for a 16-wide image; without an
                // image it starts at 0.
                x = _image.Width + 4;
            }
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(x, 0, Width - x, Height),
                Enabled ? SystemColors.HotTrack : SystemColors.GrayText,
                VerticalFlag() | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
        }

        private TextFormatFlags VerticalFlag()
        {
            // ContentAlignment values are single bits, so masking with a row's three values tests
            // that row: BottomRight fails here and matches the next test, giving Bottom.
            if ((TextAlign & (ContentAlignment.TopLeft | ContentAlignment.TopCenter | ContentAlignment.TopRight)) != 0)
                return TextFormatFlags.Top;
            if ((TextAlign & (ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight)) != 0)
                return TextFormatFlags.Bottom;
            return TextFormatFlags.VerticalCenter;
        }
    }
}
