/*
 * Paints a shadow into a panel's padding. OnPaint works out the rectangle inside Padding and fills
 * three gradient strips: below it, to its left and to its right. The side strips run
 * Padding.Bottom further down to cover the lower corners. The top padding stays unpainted.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace PrireLin.Components.GUI.NativeControls
{
    /// <summary>
    /// A panel that casts a shadow around what it holds: its padding (left, right and bottom) is
    /// painted as a shadow fading outwards.
    /// </summary>
    public class ShadowPanel : Panel
    {
        public ShadowPanel()
        {
            // With double buffering and ResizeRedraw, the whole shadow is repainted on resize
            // without flicker; the panel may also take a transparent BackColor.
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // For example, a client area of 200x100 with Padding 5 on every side gives an inner
            // rectangle at (5,5) of size 190x90.
            Rectangle inner = new Rectangle(Padding.Left, Padding.Top, ClientSize.Width - Padding.Horizontal, ClientSize.Height - Padding.Vertical);
            // In that example, this is the strip (5,95,190,5): dark at its top edge, fading
            // downwards.
            PaintShadow(e.Graphics, new Rectangle(inner.Left, inner.Bottom, inner.Width, Padding.Bottom), LinearGradientMode.Vertical, false);
            // The left strip is (0,5,5,95), reversed so it is clear at x 0 and dark next to the
            // content.
            PaintShadow(e.Graphics, new Rectangle(0, inner.Top, Padding.Left, inner.Height + Padding.Bottom), LinearGradientMode.Horizontal, true);
            PaintShadow(e.Graphics, new Rectangle(inner.Right, inner.Top, Padding.Right, inner.Height + Padding.Bottom), LinearGradientMode.Horizontal, false);
        }

        private static void PaintShadow(Graphics g, Rectangle area, LinearGradientMode mode, bool towardsInside)
        {
            // Zero padding on a side gives an empty area; LinearGradientBrush does not accept an
            // empty rectangle.
            if (area.Width <= 0 || area.Height <= 0)
            {
                return;
            }
            // At its darkest, the shadow is black at alpha 90 of 255.
            Color dark = Color.FromArgb(90, Color.Black);
            Color clear = Color.FromArgb(0, Color.Black);
            using (LinearGradientBrush brush = new LinearGradientBrush(area, towardsInside ? clear : dark, towardsInside ? dark : clear, mode))
            {
                g.FillRectangle(brush, area);
            }
        }
    }
}
