using System.ComponentModel;
using System.Windows.Forms;

namespace PrireLin.Frameworks.GUIBase.StandardControls.Wizard
{
    /// <summary>
    /// A step of a Wizard: its title and description (shown in the wizard's header) and the
    /// actions of its buttons. Next is raised before the page is left forward and can cancel it.
    /// </summary>
    public class WizardPage : UserControl
    {
        private readonly WizardAction _backAction = new WizardAction();
        private readonly WizardAction _nextAction = new WizardAction();
        private readonly WizardAction _cancelAction = new WizardAction();
        private readonly WizardAction _closeAction = new WizardAction();
        private readonly WizardAction _restartAction = new WizardAction();

        public event ExtActionPageSwitchEventHandler Next;

        public string StepTitle { get; set; }

        public string StepDescription { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public WizardAction BackAction
        {
            get { return _backAction; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public WizardAction NextAction
        {
            get { return _nextAction; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public WizardAction CancelAction
        {
            get { return _cancelAction; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public WizardAction CloseAction
        {
            get { return _closeAction; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public WizardAction RestartAction
        {
            get { return _restartAction; }
        }

        /// <summary>The page shows a Close button.</summary>
        public bool CloseVisible { get; set; }

        /// <summary>The page shows a Restart button (back to the first page).</summary>
        public bool RestartVisible { get; set; }

        /// <summary>Raises Next; false if a handler cancelled leaving the page.</summary>
        internal bool OnNext()
        {
            ExtActionPageSwitchEventHandler handler = Next;
            if (handler == null)
            {
                return true;
            }
            ExtActionPageSwitchEventArgs args = new ExtActionPageSwitchEventArgs(this);
            handler(this, args);
            return !args.Cancel;
        }
    }
}
