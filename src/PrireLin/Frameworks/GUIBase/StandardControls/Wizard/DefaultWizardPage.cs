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

        /// <summary>The page's Next button reads Start (the page's Next action starts the run).</summary>
        public bool StartVisible { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public AdvancedPanel PanelContent
        {
            get { return _panelContent; }
        }
    }
}
