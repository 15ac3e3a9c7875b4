using System.Drawing;
using System.Windows.Forms;

namespace PrireLin.Components.GUI.NativeControls
{
    /// <summary>
    /// A link label whose font style the forms set directly.
    /// </summary>
    public class AdvancedLinkLabel : LinkLabel
    {
        /// <summary>
        /// Style of the label's font.
        /// </summary>
        public FontStyle FontStyle
        {
            get { return Font.Style; }
            set
            {
                if (Font.Style != value)
                    Font = new Font(Font, value);
            }
        }
    }
}
