using System.ComponentModel;
using System.Windows.Forms;
using PrireLin.Components.GUI.NativeControls;

namespace PrireLin.Frameworks.GUIBase.StandardControls.Wizard
{
    /// <summary>
    /// A wizard page whose content is whatever is put into PanelContent.
    /// </summary>
    public class DefaultWizardPage : WizardPage
    {
        private readonly AdvancedPanel _panelContent = new AdvancedPanel();

        public DefaultWizardPage()
        {
            _panelContent.Dock = DockStyle.Fill;
            Controls.Add(_panelContent);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public AdvancedPanel PanelContent
        {
            get { return _panelContent; }
        }
    }
}
