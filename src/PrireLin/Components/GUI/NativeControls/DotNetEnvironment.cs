using System.Windows.Forms;

namespace PrireLin.Components.GUI.NativeControls
{
    /// <summary>
    /// Helpers for what the Windows Forms controls do not offer directly.
    /// </summary>
    public static class DotNetEnvironment
    {
        /// <summary>
        /// Whether the control is shown: it and every parent up to its form are visible.
        /// </summary>
        public static bool IsControlVisible(Control control)
        {
            for (Control c = control; c != null; c = c.Parent)
            {
                if (!c.Visible)
                    return false;
            }
            return control != null;
        }

        /// <summary>
        /// Moves the focus from the active control to the next (or, forward false, the previous) control
        /// in the container's tab order; answers whether one was selected.
        /// </summary>
        public static bool SelectNextControl(Control container, Control activeControl, bool forward)
        {
            return container.SelectNextControl(activeControl, forward, true, true, false);
        }
    }
}
