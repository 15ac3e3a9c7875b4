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

        private readonly System.Collections.Generic.List<Control> _autoHideStaticControls = new System.Collections.Generic.List<Control>();

        /// <summary>Controls that do not count for AutoHide (a caption, an icon beside the values).</summary>
        public System.Collections.Generic.List<Control> AutoHideStaticControls
        {
            get { return _autoHideStaticControls; }
        }

        /// <summary>The panel shows only while it holds controls other than its AutoHideStaticControls.</summary>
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
                bool holdsOthers = false;
                foreach (Control control in Controls)
                {
                    holdsOthers |= !_autoHideStaticControls.Contains(control);
                }
                Visible = holdsOthers;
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

        /// <summary>Docked controls keep their margins (see <see cref="MarginDockLayout"/>).</summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            MarginDockLayout.Layout(this);
        }

        protected override void OnVisibleChanged(System.EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible)
            {
                PerformLayout();
            }
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            return AutoSizing.Limit(_autoSizeDirection, this, MarginDockLayout.Grow(this, base.GetPreferredSize(proposedSize)));
        }
    }
}
