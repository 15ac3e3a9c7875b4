using System.Windows.Forms;

namespace PrireLin.Components.GUI.NativeControls.BaseControls
{
    /// <summary>
    /// A user control that only holds other controls: the GUIs look through it for the managed
    /// controls inside (as through a data path panel).
    /// </summary>
    public class ContainerUserControl : UserControl
    {
        /// <summary>The direction in which the container grows when AutoSize is set (as a GroupingSection's).</summary>
        public AutoSizeDirection AutoSizeDirection { get; set; }
    }
}
