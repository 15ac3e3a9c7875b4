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

        public override Size GetPreferredSize(Size proposedSize)
        {
            return AutoSizing.Limit(_autoSizeDirection, this, base.GetPreferredSize(proposedSize));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, 0, Width, 0);
            e.Graphics.DrawLine(SystemPens.ControlLightLight, 0, 1, Width, 1);
        }
    }
}
