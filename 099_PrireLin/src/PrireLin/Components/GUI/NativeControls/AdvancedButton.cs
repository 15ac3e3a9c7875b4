using System.Drawing;
using System.Windows.Forms;

namespace PrireLin.Components.GUI.NativeControls
{
    /// <summary>
    /// A button that, while auto-sized, grows in the direction(s) <see cref="AutoSizeDirection"/>
    /// names only (a dialog's buttons keep their width and fit their height to the text).
    /// </summary>
    public class AdvancedButton : Button
    {
        private AutoSizeDirection _autoSizeDirection = AutoSizeDirection.BOTH_DIRECTIONS;

        /// <summary>
        /// The direction in which the button grows while <see cref="Control.AutoSize"/> is set.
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
            return AutoSizing.Limit(_autoSizeDirection, Size, base.GetPreferredSize(proposedSize));
        }
    }
}
