using System.ComponentModel;
using System.Windows.Forms;

namespace PrireLin.Components.GUI.NativeControls.AdvancedTooltip
{
    /// <summary>
    /// The tooltip of a GUI as the forms' designer code addresses it: controls are marked as
    /// tooltip proxies (their tooltip covers their child controls) or as tooltip clients (their
    /// own text is their tooltip where it does not fit).
    /// </summary>
    public abstract class AdvancedTooltipBase : ToolTip
    {
        protected AdvancedTooltipBase()
        {
        }

        protected AdvancedTooltipBase(IContainer container)
            : base(container)
        {
        }

        public abstract void SetAdvancedTooltipProxyDetected(Component component, bool value);

        public abstract void SetAdvancedTooltipClientDetected(Component component, bool value);
    }
}
