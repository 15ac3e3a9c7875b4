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
        private bool _autoHide;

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

        /// <summary>The panel shows only while it holds controls.</summary>
        public bool AutoHide
        {
            get { return _autoHide; }
            set
            {
                _autoHide = value;
                ApplyAutoHide();
            }
        }

        private void ApplyAutoHide()
        {
            if (_autoHide)
            {
                Visible = Controls.Count > 0;
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            ApplyAutoHide();
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            ApplyAutoHide();
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            return AutoSizing.Limit(_autoSizeDirection, this, base.GetPreferredSize(proposedSize));
        }
    }
}
