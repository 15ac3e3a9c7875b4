using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace PrireLin.Frameworks.GUIBase.ControlServices
{
    /// <summary>
    /// The tooltip of a GUI. A control marked as a tooltip proxy shows the tooltip set for it
    /// (a parameter control: its data object's help) over all of its child controls too; a
    /// control marked as a tooltip client shows its own text as tooltip where that does not fit.
    /// </summary>
    public class AdvancedTooltip : PrireLin.Components.GUI.NativeControls.AdvancedTooltip.AdvancedTooltipBase
    {
        private readonly List<Control> _proxies = new List<Control>();
        private readonly List<Control> _clients = new List<Control>();

        public AdvancedTooltip()
        {
        }

        public AdvancedTooltip(IContainer container)
            : base(container)
        {
        }

        /// <summary>The help file that the help template opens.</summary>
        public string HelpFile { get; set; }

        /// <summary>
        /// Shows the template; a help file template opens its file with the program associated to
        /// it. False, with the template's ErrorCode set, where that fails.
        /// </summary>
        public bool ShowTooltip(PrireLin.Components.GUI.NativeControls.AdvancedTooltip.TooltipTemplate template)
        {
            try
            {
                Process.Start(new ProcessStartInfo(template.HelpFile) { UseShellExecute = true });
                return true;
            }
            catch (Win32Exception ex)
            {
                template.ErrorCode = ex.NativeErrorCode;
                return false;
            }
        }

        /// <summary>A component that is no control (e.g. a designer's item) has no tooltip of its own: nothing is marked.</summary>
        public override void SetAdvancedTooltipProxyDetected(Component component, bool value)
        {
            Control control = component as Control;
            if (control != null)
            {
                Mark(_proxies, control, value);
            }
        }

        public override void SetAdvancedTooltipClientDetected(Component component, bool value)
        {
            Control control = component as Control;
            if (control != null && Mark(_clients, control, value))
            {
                control.TextChanged += ClientTextChanged;
                control.Resize += ClientTextChanged;
            }
        }

        /// <summary>Marks the control as a tooltip client (see SetAdvancedTooltipClientDetected).</summary>
        public void RegisterTooltipClient(Control control)
        {
            SetAdvancedTooltipClientDetected(control, true);
        }

        /// <summary>Drops the control's mark as a tooltip client and its tooltip.</summary>
        public void UnregisterTooltipClient(Control control)
        {
            if (control != null && _clients.Remove(control))
            {
                control.TextChanged -= ClientTextChanged;
                control.Resize -= ClientTextChanged;
                base.SetToolTip(control, null);
            }
        }

        private readonly Dictionary<Control, string> _captions = new Dictionary<Control, string>();

        /// <summary>The title shown above the control's tooltip text.</summary>
        public void SetTooltipCaption(Component component, string caption)
        {
            Control control = component as Control;
            if (control != null)
            {
                _captions[control] = caption;
                Popup -= TooltipPopup;
                Popup += TooltipPopup;
            }
        }

        /// <summary>The control's tooltip text (as SetToolTip).</summary>
        public void SetTooltipText(Component component, string text)
        {
            Control control = component as Control;
            if (control != null)
            {
                SetToolTip(control, text);
            }
        }

        private void TooltipPopup(object sender, PopupEventArgs e)
        {
            string caption;
            ToolTipTitle = e.AssociatedControl != null && _captions.TryGetValue(e.AssociatedControl, out caption) ? caption : string.Empty;
        }

        private static bool Mark(List<Control> list, Control control, bool value)
        {
            if (value && !list.Contains(control))
            {
                list.Add(control);
                return true;
            }
            if (!value)
            {
                list.Remove(control);
            }
            return false;
        }

        private void ClientTextChanged(object sender, System.EventArgs e)
        {
            Control control = (Control)sender;
            bool fits = TextRenderer.MeasureText(control.Text, control.Font).Width <= control.Width;
            SetToolTip(control, fits ? null : control.Text);
        }

        /// <summary>Sets the tooltip of the control; for a proxy, of its child controls too.</summary>
        public new void SetToolTip(Control control, string caption)
        {
            base.SetToolTip(control, caption);
            if (_proxies.Contains(control))
            {
                foreach (Control child in control.Controls)
                {
                    SetChildToolTip(child, caption);
                }
            }
        }

        private void SetChildToolTip(Control control, string caption)
        {
            base.SetToolTip(control, caption);
            foreach (Control child in control.Controls)
            {
                SetChildToolTip(child, caption);
            }
        }
    }
}
