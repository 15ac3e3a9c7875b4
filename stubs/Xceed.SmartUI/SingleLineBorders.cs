// Stand-in for the Xceed SmartUI for .NET library (Xceed.SmartUI.SingleLineBorders), which cannot be had here:
// a one-pixel border of one colour that a smart control draws around its items.
using System.Drawing;

namespace Xceed.SmartUI
{
    public class SingleLineBorders
    {
        public SingleLineBorders()
        {
            this.Color = SystemColors.ControlDark;
        }

        public Color Color { get; set; }
    }
}
