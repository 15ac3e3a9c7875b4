using System.Drawing;
using System.Windows.Forms;

namespace PrireLin.Components.GUI.NativeControls
{
    /// <summary>
    /// A panel with an etched line along its top edge, which sets its content (such as the
    /// buttons of a dialog) apart from what lies above it. While auto-sized it grows in the
    /// direction(s) <see cref="AutoSizeDirection"/> names.
    /// </summary>
    public class Seperator : Panel
    {
        private AutoSizeDirection _autoSizeDirection = AutoSizeDirection.BOTH_DIRECTIONS;

        public Seperator()
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        /// <summary>
        /// The direction in which the seperator grows while <see cref="Control.AutoSize"/> is set.
        /// </summary>
        public AutoSizeDirection AutoSizeDirection
        {
            get { return _autoSizeDirection; }
            set
            {
                _autoSizeDirection = value;
                PerformLayout();
            }
        }

        /// <summary>The edge the separating line is drawn at (Top unless set).</summary>
        public AnchorStyles SeperatorAlign
        {
            get { return _seperatorAlign; }
            set
            {
                _seperatorAlign = value;
                Invalidate();
            }
        }

        private AnchorStyles _seperatorAlign = AnchorStyles.Top;

        public override Size GetPreferredSize(Size proposedSize)
        {
            return AutoSizing.Limit(_autoSizeDirection, this, base.GetPreferredSize(proposedSize));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_seperatorAlign == AnchorStyles.Left)
            {
                e.Graphics.DrawLine(SystemPens.ControlDark, 0, 0, 0, Height);
                e.Graphics.DrawLine(SystemPens.ControlLightLight, 1, 0, 1, Height);
            }
            else if (_seperatorAlign == AnchorStyles.Right)
            {
                e.Graphics.DrawLine(SystemPens.ControlDark, Width - 2, 0, Width - 2, Height);
                e.Graphics.DrawLine(SystemPens.ControlLightLight, Width - 1, 0, Width - 1, Height);
            }
            else if (_seperatorAlign == AnchorStyles.Bottom)
            {
                e.Graphics.DrawLine(SystemPens.ControlDark, 0, Height - 2, Width, Height - 2);
                e.Graphics.DrawLine(SystemPens.ControlLightLight, 0, Height - 1, Width, Height - 1);
            }
            else
            {
                e.Graphics.DrawLine(SystemPens.ControlDark, 0, 0, Width, 0);
                e.Graphics.DrawLine(SystemPens.ControlLightLight, 0, 1, Width, 1);
            }
        }
    }
}
