using System.Windows.Forms;

namespace PrireLin.Components.GUI.NativeControls
{
    /// <summary>
    /// The text box of the suite's forms.
    /// </summary>
    public class AdvancedTextBox : TextBox
    {
    }
}
