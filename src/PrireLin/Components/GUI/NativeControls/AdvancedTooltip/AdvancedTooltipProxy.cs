using System.ComponentModel;

namespace PrireLin.Components.GUI.NativeControls.AdvancedTooltip
{
    /// <summary>
    /// The tooltip component of a control that holds its own controls (see
    /// PrireLin.Frameworks.GUIBase.ControlServices.AdvancedTooltip), joined to the GUI's tooltip
    /// manager while the GUI runs.
    /// </summary>
    public class AdvancedTooltipProxy : PrireLin.Frameworks.GUIBase.ControlServices.AdvancedTooltip, ITooltipProxy
    {
        private ITooltipManager _tooltipManager;

        public AdvancedTooltipProxy()
        {
        }

        public AdvancedTooltipProxy(IContainer container)
        {
            container.Add(this);
        }

        public void InitializeTooltipProxy(ITooltipManager tooltipManager)
        {
            _tooltipManager = tooltipManager;
        }

        public void ReleaseTooltipProxy()
        {
            _tooltipManager = null;
        }
    }
}
