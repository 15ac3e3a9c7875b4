using System.Drawing;
using System.Windows.Forms;

namespace PrireLin.Components.GUI.NativeControls
{
    /// <summary>
    /// A panel that paints without flicker; the forms lay their sections out on it. While
    /// auto-sized it grows in the direction(s) <see cref="AutoSizeDirection"/> names.
    /// </summary>
    public class AdvancedPanel : Panel
    {
        private AutoSizeDirection _autoSizeDirection = AutoSizeDirection.BOTH_DIRECTIONS;

        public AdvancedPanel()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
        }

        /// <summary>
        /// The direction in which the panel grows while <see cref="Control.AutoSize"/> is set.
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
    }
}
