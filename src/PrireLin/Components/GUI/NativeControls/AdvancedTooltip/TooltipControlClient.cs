using System.Collections.Generic;
using System.Windows.Forms;

namespace PrireLin.Components.GUI.NativeControls.AdvancedTooltip
{
    /// <summary>
    /// Shows the tooltips of controls that make their own: when the mouse rests on such a control
    /// its delegate is asked for the tooltip, and its text is shown.
    /// </summary>
    public class TooltipControlClient
    {
        private readonly Dictionary<Control, GetTooltipDelegate> _controls = new Dictionary<Control, GetTooltipDelegate>();
        private readonly ToolTip _toolTip = new ToolTip();

        public void AddTooltipControl(Control control, GetTooltipDelegate getTooltip)
        {
            if (!_controls.ContainsKey(control))
            {
                control.MouseHover += ControlMouseHover;
                control.MouseLeave += ControlMouseLeave;
            }
            _controls[control] = getTooltip;
        }

        /// <summary>
        /// Adds a control that shows the tooltip of the nearest of its parents already added (none
        /// while no parent is).
        /// </summary>
        public void AddTooltipControl(Control control)
        {
            GetTooltipDelegate getTooltip = null;
            for (Control parent = control.Parent; parent != null && getTooltip == null; parent = parent.Parent)
            {
                _controls.TryGetValue(parent, out getTooltip);
            }
            AddTooltipControl(control, getTooltip);
        }

        public void RemoveTooltipControl(Control control)
        {
            if (_controls.Remove(control))
            {
                control.MouseHover -= ControlMouseHover;
                control.MouseLeave -= ControlMouseLeave;
            }
        }

        /// <summary>The tooltip the control's delegate gives at the point, or null.</summary>
        public ITooltipTemplate GetTooltip(Control control, System.Drawing.Point location)
        {
            GetTooltipDelegate getTooltip;
            return _controls.TryGetValue(control, out getTooltip) && getTooltip != null ? getTooltip(control, new TooltipEvent(control, location)) : null;
        }

        private void ControlMouseHover(object sender, System.EventArgs e)
        {
            Control control = (Control)sender;
            ITooltipTemplate template = GetTooltip(control, control.PointToClient(Control.MousePosition));
            if (template != null && !string.IsNullOrEmpty(template.Text))
            {
                _toolTip.Show(template.Text, control, control.PointToClient(Control.MousePosition));
            }
        }

        private void ControlMouseLeave(object sender, System.EventArgs e)
        {
            _toolTip.Hide((Control)sender);
        }
    }
}
