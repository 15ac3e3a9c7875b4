using System.Windows.Forms;

namespace PrireLin.Components.GUI.NativeControls
{
    /// <summary>
    /// The picture box of the GUI framework's controls; it shows its image as the Windows Forms
    /// picture box does.
    /// </summary>
    public class AdvancedPictureBox : PictureBox
    {
    }
}
