using System.Windows.Forms;

namespace PrireLin.Components.GUI.NativeControls.Classes.Extensions
{
    /// <summary>
    /// Extension methods for controls.
    /// </summary>
    public static class ControlExtensions
    {
        /// <summary>
        /// Whether the control is shown (see DotNetEnvironment.IsControlVisible).
        /// </summary>
        public static bool IsControlVisible(this Control control)
        {
            return DotNetEnvironment.IsControlVisible(control);
        }
    }
}
