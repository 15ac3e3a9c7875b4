using System.Windows.Forms;

namespace PrireLin.Components.GUI.NativeControls
{
    /// <summary>
    /// A panel that paints without flicker; the forms lay their sections out on it.
    /// </summary>
    public class AdvancedPanel : Panel
    {
        public AdvancedPanel()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
        }
    }
}
