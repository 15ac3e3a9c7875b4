using System.Windows.Forms;

namespace PrireLin.Components.GUI.NativeControls.BaseControls
{
    /// <summary>
    /// A user control that only holds other controls: the GUIs look through it for the managed
    /// controls inside (as through a data path panel).
    /// </summary>
    public class ContainerUserControl : UserControl
    {
    }
}
