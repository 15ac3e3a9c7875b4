using System.Windows.Forms;
using PrireLin.Frameworks.GUIBase.BaseControls;

namespace PrireLin.Frameworks.GUIBase.StandardControls
{
    /// <summary>
    /// AutoHide of sections and templates: a container that hides itself automatically is shown
    /// while at least one of the parameter controls inside it shows an applicable data object
    /// (or none of them has been told yet), and hidden while all are not applicable.
    /// </summary>
    internal static class AutoHideController
    {
        /// <summary>A parameter control's applicability changed: the auto-hiding containers around it look again.</summary>
        internal static void ApplicabilityChanged(Control control)
        {
            for (Control parent = control.Parent; parent != null; parent = parent.Parent)
            {
                ParameterSection section = parent as ParameterSection;
                StandardControlTemplate template = parent as StandardControlTemplate;
                if ((section != null && section.AutoHide) || (template != null && template.AutoHide))
                {
                    Update(parent);
                }
                if (template != null && template.ObserveSubControlsDataState)
                {
                    int controls = 0;
                    template.Enabled = AnyApplicable(template, ref controls) || controls == 0;
                }
            }
        }

        internal static void Update(Control container)
        {
            int controls = 0;
            bool anyApplicable = AnyApplicable(container, ref controls);
            container.Visible = controls == 0 || anyApplicable;
        }

        private static bool AnyApplicable(Control parent, ref int controls)
        {
            foreach (Control child in parent.Controls)
            {
                ParameterControlBase parameter = child as ParameterControlBase;
                if (parameter != null)
                {
                    controls++;
                    if (parameter.IsApplicable)
                    {
                        return true;
                    }
                }
                else if (AnyApplicable(child, ref controls))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
