using System.Windows.Forms;

namespace PrireLin.Frameworks.GUIBase.BaseControls
{
    /// <summary>The base of the standard controls: what they share in their layout.</summary>
    public abstract class StandardControlBase : UserControl
    {
        /// <summary>The space in pixels between the parts of a control placed side by side (caption, value, unit, icon).</summary>
        public const int ComponentSpacing = 4;
    }
}
