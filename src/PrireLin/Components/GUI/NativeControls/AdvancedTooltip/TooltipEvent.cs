using System.Drawing;
using System.Windows.Forms;

namespace PrireLin.Components.GUI.NativeControls.AdvancedTooltip
{
    /// <summary>A tooltip is asked for: over which control, at which point (client coordinates).</summary>
    public class TooltipEvent
    {
        public TooltipEvent(Control control, Point location)
        {
            Control = control;
            Location = location;
        }

        public Control Control { get; private set; }

        public Point Location { get; private set; }
    }
}
