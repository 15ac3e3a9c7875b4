using System.ComponentModel;

namespace PrireLin.Frameworks.GUIBase.StandardControls.Wizard
{
    /// <summary>
    /// Raised before a wizard page is left by one of its actions; Cancel keeps the page.
    /// </summary>
    public class ExtActionPageSwitchEventArgs : CancelEventArgs
    {
        public ExtActionPageSwitchEventArgs(WizardPage page)
        {
            Page = page;
        }

        /// <summary>The page that is being left.</summary>
        public WizardPage Page { get; private set; }
    }
}
