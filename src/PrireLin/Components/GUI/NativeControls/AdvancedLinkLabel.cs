using System.Drawing;
using System.Windows.Forms;

namespace PrireLin.Components.GUI.NativeControls
{
    /// <summary>
    /// An <see cref="AdvancedLabel"/> shown as a link (link colour, hand cursor); the forms act on
    /// its Click.
    /// </summary>
    public class AdvancedLinkLabel : AdvancedLabel
    {
        public AdvancedLinkLabel()
        {
            ForeColor = Color.Blue;
            Cursor = Cursors.Hand;
            TabStop = true;
        }
    }
}
