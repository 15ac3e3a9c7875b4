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

        public WizardPage()
        {
            // the wizard's Next button follows its page's NextAction.Enabled
            _nextAction.EnabledChanged += delegate { if (OwnerWizard != null) OwnerWizard.RefreshButtons(); };
        }

        public event ExtActionPageSwitchEventHandler Next;

        public event ExtActionPageSwitchEventHandler Back;

        /// <summary>The Cancel button was pressed on the page; a handler may set Cancel to keep the page as it is.</summary>
        public event ExtActionPageSwitchEventHandler Cancel;

        /// <summary>
        /// The connection to the device broke while the page is shown; the wizard then switches as
        /// its ConnectionBreakAction says unless a handler sets Cancel.
        /// </summary>
        public event ExtActionPageSwitchEventHandler ConnectionBreak;

        /// <summary>The wizard shows the page.</summary>
        public event PageSwitchEventHandler PageEnter;

        /// <summary>The wizard leaves the page for another.</summary>
        public event PageSwitchEventHandler PageLeave;

        /// <summary>The page's position in its wizard (-1 outside one).</summary>
        public int Index
        {
            get { return OwnerWizard == null ? -1 : OwnerWizard.Pages.IndexOf(this); }
        }

        internal Wizard OwnerWizard { get; set; }

        private string _stepTitle;
        private string _stepDescription;

        /// <summary>The header's title while the page is shown (a GUI localizes it after the page shows).</summary>
        public string StepTitle
        {
            get { return _stepTitle; }
            set { _stepTitle = value; if (OwnerWizard != null) OwnerWizard.ShowStepTexts(this); }
        }

        public string StepDescription
        {
            get { return _stepDescription; }
            set { _stepDescription = value; if (OwnerWizard != null) OwnerWizard.ShowStepTexts(this); }
        }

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

        /// <summary>
        /// What the wizard does when the connection to the device breaks while the page is shown
        /// (the wizard's own ConnectionBreakAction while it names nothing).
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public WizardAction ConnectionBreakAction
        {
            get { return _connectionBreakAction; }
        }

        private readonly WizardAction _connectionBreakAction = new WizardAction();

        /// <summary>The page shows a Close button.</summary>
        public bool CloseVisible { get; set; }

        /// <summary>The page shows a Restart button (back to the first page).</summary>
        public bool RestartVisible { get; set; }

        /// <summary>Asks the Next (or Back) handlers; the page to go to, or -1 to stay.</summary>
        internal int OnNext(bool back)
        {
            ExtActionPageSwitchEventArgs args = RaiseNext(back);
            return args.Cancel ? -1 : args.NewIndex;
        }

        /// <summary>Asks the Next (or Back) handlers; what they left (page, command argument and behaviour).</summary>
        internal ExtActionPageSwitchEventArgs RaiseNext(bool back)
        {
            WizardAction action = back ? BackAction : NextAction;
            return Raise(back ? Back : Next, action, action.Target(Index, OwnerWizard == null ? 0 : OwnerWizard.Pages.Count, back));
        }

        /// <summary>Asks the Cancel handlers; what they left.</summary>
        internal ExtActionPageSwitchEventArgs RaiseCancel()
        {
            return Raise(Cancel, CancelAction, CancelAction.Target(Index, OwnerWizard == null ? 0 : OwnerWizard.Pages.Count, false));
        }

        /// <summary>Raises the event with the action's command argument and behaviour and the page it leads to.</summary>
        internal ExtActionPageSwitchEventArgs Raise(ExtActionPageSwitchEventHandler handler, VirtualWizardAction action, int newIndex)
        {
            ExtActionPageSwitchEventArgs args = new ExtActionPageSwitchEventArgs(this, Index, newIndex);
            args.CommandExecution = action.CommandExecution;
            args.SessionAction = action.SessionAction;
            args.CommandArgument = action.CommandArgument;
            if (handler != null)
            {
                handler(this, args);
            }
            return args;
        }

        /// <summary>Asks the page's ConnectionBreak handlers (with what the wizard's handlers left).</summary>
        internal void OnConnectionBreak(ExtActionPageSwitchEventArgs args)
        {
            ExtActionPageSwitchEventHandler handler = ConnectionBreak;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        internal void OnPageSwitch(bool enter, PageSwitchEventArgs args)
        {
            PageSwitchEventHandler handler = enter ? PageEnter : PageLeave;
            if (handler != null)
            {
                handler(this, args);
            }
        }
    }
}
