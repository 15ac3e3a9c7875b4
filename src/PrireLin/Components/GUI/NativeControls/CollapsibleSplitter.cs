/*
 * Extends the docked Splitter with a click strip that hides or shows the control it sizes. Target
 * finds that control, and ArrowArea places a 24-pixel strip in the splitter's middle. OnMouseDown
 * toggles the target's Visible there instead of starting a drag. OnPaint draws the chosen
 * background and a triangle whose direction follows the dock side and whether the target is shown.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PrireLin.Components.GUI.NativeControls
{
    /// <summary>
    /// A splitter that can collapse the control it resizes: with ShowArrows it shows an arrow in its
    /// middle; a click on it hides that control, a second click shows it again.
    /// </summary>
    public class CollapsibleSplitter : Splitter
    {
        private const int ArrowLength = 24;

        private CollapsibleSplitterBackground _backgroundStyle = CollapsibleSplitterBackground.Standard;
        private bool _showArrows;

        public CollapsibleSplitterBackground BackgroundStyle
        {
            get { return _backgroundStyle; }
            set
            {
                _backgroundStyle = value;
                Invalidate();
            }
        }

        public bool ShowArrows
        {
            get { return _showArrows; }
            set
            {
                _showArrows = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Left or Right docking makes a vertical bar; every other Dock value, Fill and None
        /// included, is treated as horizontal.
        /// </summary>
        private bool IsVertical
        {
            get { return Dock == DockStyle.Left || Dock == DockStyle.Right; }
        }

        private Rectangle ArrowArea
        {
            get
            {
                // Centred along the bar: a vertical splitter 200 high gets y = (200 - 24) / 2 =
                // 88, a strip from 88 to 112 across its full width.
                return IsVertical
                    ? new Rectangle(0, (Height - ArrowLength) / 2, Width, ArrowLength)
                    : new Rectangle((Width - ArrowLength) / 2, 0, ArrowLength, Height);
            }
        }

        /// <summary>The control the splitter resizes: the one docked before it on the same edge.</summary>
        private Control Target
        {
            get
            {
                if (Parent == null)
                {
                    return null;
                }
                int index = Parent.Controls.GetChildIndex(this);
                // Controls behind the splitter (higher index) are docked before it, so the first
                // one with the same Dock is the control it sits against; without a parent or such
                // a control there is none.
                for (int i = index + 1; i < Parent.Controls.Count; i++)
                {
                    Control control = Parent.Controls[i];
                    if (control.Dock == Dock)
                    {
                        return control;
                    }
                }
                return null;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (_showArrows && ArrowArea.Contains(e.Location))
            {
                Control target = Target;
                if (target != null)
                {
                    target.Visible = !target.Visible;
                    Invalidate();
                }
                // Returning without the base call keeps the click from starting a resize drag;
                // outside the strip, or with ShowArrows off, the splitter drags as usual.
                return;
            }
            base.OnMouseDown(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Transparent leaves the base painting alone, Line draws one line through the middle,
            // and DarkGrey fills dark; every other style fills with the control colour.
            switch (_backgroundStyle)
            {
                case CollapsibleSplitterBackground.Transparent:
                    break;
                case CollapsibleSplitterBackground.Line:
                    if (IsVertical)
                        e.Graphics.DrawLine(SystemPens.ControlDark, Width / 2, 0, Width / 2, Height);
                    else
                        e.Graphics.DrawLine(SystemPens.ControlDark, 0, Height / 2, Width, Height / 2);
                    break;
                case CollapsibleSplitterBackground.DarkGrey:
                    e.Graphics.FillRectangle(Brushes.DarkGray, ClientRectangle);
                    break;
                default:
                    e.Graphics.FillRectangle(SystemBrushes.Control, ClientRectangle);
                    break;
            }
            if (_showArrows)
            {
                Control target = Target;
                // With no target the arrow is drawn as if the target were shown.
                bool collapsed = target != null && !target.Visible;
                // The arrow points to the side the target goes to when clicked.
                bool towardsTarget = !collapsed;
                // Left or Top docking puts the target on the low side, so the arrow points back
                // while it is shown; Right or Bottom reverses this.
                bool pointsBack = (Dock == DockStyle.Left || Dock == DockStyle.Top) ? towardsTarget : !towardsTarget;
                Rectangle area = ArrowArea;
                Point[] arrow;
                if (IsVertical)
                {
                    // For a vertical bar 6 wide and 200 high: x0 = 1, x1 = 4, ym = 100; pointing
                    // back gives tip (1,100) with base (4,97)-(4,103).
                    int x0 = area.Left + 1, x1 = area.Right - 2, ym = area.Top + area.Height / 2;
                    arrow = pointsBack
                        ? new[] { new Point(x1, ym - 3), new Point(x1, ym + 3), new Point(x0, ym) }
                        : new[] { new Point(x0, ym - 3), new Point(x0, ym + 3), new Point(x1, ym) };
                }
                else
                {
                    int y0 = area.Top + 1, y1 = area.Bottom - 2, xm = area.Left + area.Width / 2;
                    arrow = pointsBack
                        ? new[] { new Point(xm - 3, y1), new Point(xm + 3, y1), new Point(xm, y0) }
                        : new[] { new Point(xm - 3, y0), new Point(xm + 3, y0), new Point(xm, y1) };
                }
                e.Graphics.FillPolygon(SystemBrushes.ControlText, arrow);
            }
        }
    }
}
