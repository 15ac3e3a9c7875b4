using System.Drawing;
using System.Windows.Forms;

namespace PrireLin.Components.GUI.NativeControls
{
    /// <summary>
    /// Turns the size a control's own layout calculated for its content into its preferred size.
    /// </summary>
    public static class AutoSizeHelper
    {
        /// <summary>
        /// The calculated content size plus the padding, no smaller than the control's minimum
        /// size and no larger than its maximum size (where one is set).
        /// </summary>
        public static Size CalculatedSize2PreferredSize(Control control, Size calculatedSize, Size padding)
        {
            Size size = calculatedSize + padding;
            size = new Size(System.Math.Max(size.Width, control.MinimumSize.Width), System.Math.Max(size.Height, control.MinimumSize.Height));
            if (control.MaximumSize.Width > 0)
            {
                size.Width = System.Math.Min(size.Width, control.MaximumSize.Width);
            }
            if (control.MaximumSize.Height > 0)
            {
                size.Height = System.Math.Min(size.Height, control.MaximumSize.Height);
            }
            return size;
        }
    }
}
