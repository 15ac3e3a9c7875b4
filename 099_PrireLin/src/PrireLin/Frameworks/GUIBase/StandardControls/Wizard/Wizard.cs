using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.DataTypes;
using PrireLin.Frameworks.GUIBase.BaseControls;

namespace PrireLin.Frameworks.GUIBase.StandardControls.Wizard
{
    /// <summary>
    /// Shows its pages one at a time, the current page's step title and description above it and
    /// its buttons below (Back, Next, Restart, Cancel, Close; Close and Restart where the page
    /// shows them). A page's action may start a command at its CommandDataPath; when the page
    /// that follows is a ProgressWizardPage, the wizard stays there until the command has ended
    /// (the command data object reports Success, Error or Canceled) and then goes on. An action
    /// whose CommandExecution is Execute (or ExecuteAndWaitForBeingIdle) keeps its page until its
    /// command has ended (or been taken up), raises its CommandExecutionFinished and then switches
    /// to the page the handlers leave in NewIndex. When the connection to the device breaks, the
    /// wizard switches as ConnectionBreakAction says unless the page's ConnectionBreak handler
    /// cancels it. CloseSession closes the GUI.
    /// </summary>
    public class Wizard : UserControl, IManagedControlContainer
    {
        private readonly List<WizardPage> _pages = new List<WizardPage>();
        private readonly Label _labelTitle = new Label();
        private readonly Label _labelDescription = new Label();
        private readonly Panel _panelHeader = new Panel();
        private readonly Panel _panelPage = new Panel();
        private readonly FlowLayoutPanel _panelButtons = new FlowLayoutPanel();
        private readonly Button _buttonBack = new Button();
        private readonly Button _buttonNext = new Button();
        private readonly Button _buttonRestart = new Button();
        private readonly Button _buttonCancel = new Button();
        private readonly Button _buttonClose = new Button();
        private readonly Label _labelMessage = new Label();
        private readonly ToolTip _messageTooltip = new ToolTip();
        private readonly WizardAction _connectionBreakAction = new WizardAction();
        private IControlManager _controlManager;
        private Observer _commandObserver;
        private int _currentIndex = -1;

        public Wizard()
        {
            _labelTitle.Font = new Font(Font, FontStyle.Bold);
            _labelTitle.Dock = DockStyle.Top;
            _labelTitle.Height = 20;
            _labelDescription.Dock = DockStyle.Top;
            _labelDescription.Height = 28;
            _panelHeader.Dock = DockStyle.Top;
            _panelHeader.Height = 48;
            _panelHeader.BackColor = Color.White;
            _panelHeader.Padding = new Padding(8, 4, 8, 0);
            _panelHeader.Controls.Add(_labelDescription);
            _panelHeader.Controls.Add(_labelTitle);
            _panelPage.Dock = DockStyle.Fill;
            _panelButtons.Dock = DockStyle.Bottom;
            _panelButtons.Height = 36;
            _panelButtons.FlowDirection = FlowDirection.RightToLeft;
            _panelButtons.Padding = new Padding(4);

            _buttonBack.Text = "< Back";
            _buttonNext.Text = "Next >";
            _buttonRestart.Text = "Restart";
            _buttonCancel.Text = "Cancel";
            _buttonClose.Text = "Close";
            _buttonBack.Click += delegate { GoBack(); };
            _buttonNext.Click += delegate { GoNext(); };
            _buttonRestart.Click += delegate { Restart(); };
            _buttonCancel.Click += delegate { CancelPage(); };
            _buttonClose.Click += delegate { ClosePage(); };
            _labelMessage.AutoSize = true;
            _labelMessage.Margin = new Padding(3, 8, 3, 3);
            _panelButtons.Controls.AddRange(new Control[] { _buttonClose, _buttonCancel, _buttonRestart, _buttonNext, _buttonBack, _labelMessage });

            Controls.Add(_panelPage);
            Controls.Add(_panelButtons);
            Controls.Add(_panelHeader);
        }

        /// <summary>The pages in the order they are shown.</summary>
        public List<WizardPage> Pages
        {
            get { return _pages; }
        }

        /// <summary>The page shown (null before the wizard is shown).</summary>
        public WizardPage CurrentPage
        {
            get { return _currentIndex < 0 || _currentIndex >= _pages.Count ? null : _pages[_currentIndex]; }
        }

        /// <summary>The page shown first (and the page a restart leads to by default).</summary>
        public int StartPageIndex { get; set; }

        /// <summary>What the wizard does when the connection to the device breaks.</summary>
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public WizardAction ConnectionBreakAction
        {
            get { return _connectionBreakAction; }
        }

        /// <summary>
        /// The message of the action area (e.g. while an action's command runs) is shown as a
        /// tooltip of the buttons instead of as a line beside them.
        /// </summary>
        public bool ActionAreaMessageTooltipStyle { get; set; }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            if (_currentIndex < 0 && _pages.Count > 0)
            {
                ShowPage(StartPageIndex);
            }
        }

        #region IManagedControlContainer

        public void Initialize(IControlManager controlManager, IInteractionManager interact, IInformationManager info, IResourceManager resMan)
        {
            _controlManager = controlManager;
            foreach (WizardPage page in _pages)
            {
                ProgressWizardPage progressPage = page as ProgressWizardPage;
                if (progressPage != null)
                {
                    controlManager.RegisterManageableControl(progressPage.ProgressBar);
                }
            }
            GuiManager guiManager = controlManager as GuiManager;
            if (guiManager != null)
            {
                guiManager.ConnectionStateChanged += GuiManagerConnectionStateChanged;
            }
            if (_currentIndex < 0 && _pages.Count > 0)
            {
                ShowPage(StartPageIndex);
            }
        }

        public void Release(ReleaseReason reason)
        {
            _commandObserver = null;
            GuiManager guiManager = _controlManager as GuiManager;
            if (guiManager != null)
            {
                guiManager.ConnectionStateChanged -= GuiManagerConnectionStateChanged;
            }
        }

        #endregion

        private void ShowPage(int index)
        {
            foreach (WizardPage each in _pages)
            {
                each.OwnerWizard = this;
            }
            WizardPage leaving = CurrentPage;
            if (leaving != null)
            {
                PageSwitchEventArgs leave = new PageSwitchEventArgs(_currentIndex, index);
                leaving.OnPageSwitch(false, leave);
                index = leave.NewIndex;
            }
            _panelPage.Controls.Clear();
            int oldIndex = _currentIndex;
            _currentIndex = index;
            WizardPage page = CurrentPage;
            if (page == null)
            {
                return;
            }
            page.OnPageSwitch(true, new PageSwitchEventArgs(oldIndex, index));
            StartCommand(page as ProgressWizardPage);
            page.Dock = DockStyle.Fill;
            _panelPage.Controls.Add(page);
            _labelTitle.Text = page.StepTitle;
            _labelDescription.Text = page.StepDescription;
            _buttonBack.Enabled = index > 0 && page.BackAction.IsEnabled;
            _buttonNext.Enabled = index < _pages.Count - 1 && page.NextAction.IsEnabled;
            _buttonCancel.Enabled = page.CancelAction.IsEnabled;
            _buttonClose.Visible = page.CloseVisible;
            _buttonClose.Enabled = page.CloseAction.IsEnabled;
            _buttonRestart.Visible = page.RestartVisible;
            _buttonRestart.Enabled = page.RestartAction.IsEnabled;
        }

        /// <summary>
        /// The connection broke: the page shown is left as ConnectionBreakAction says, unless its
        /// ConnectionBreak handler cancels it.
        /// </summary>
        private void GuiManagerConnectionStateChanged(object sender, ConnectionStateChangedEventArgs e)
        {
            WizardPage page = CurrentPage;
            if (e.ConnectionState != ConnectionState.Disconnected || page == null)
            {
                return;
            }
            page.OwnerWizard = this;
            int target = page.OnConnectionBreak(_connectionBreakAction.Target(_currentIndex, _pages.Count, false));
            if (target >= 0 && target < _pages.Count && Run(_connectionBreakAction))
            {
                _commandObserver = null;
                _panelButtons.Enabled = true;
                ShowMessage(null);
                ShowPage(target);
            }
        }

        private void GoBack()
        {
            if (_currentIndex <= 0)
            {
                return;
            }
            WizardPage page = CurrentPage;
            page.OwnerWizard = this;
            int target = page.OnNext(true);
            if (target >= 0 && Run(page.BackAction))
            {
                ShowPage(target);
            }
        }

        private void GoNext()
        {
            WizardPage page = CurrentPage;
            if (page == null || _currentIndex >= _pages.Count - 1)
            {
                return;
            }
            page.OwnerWizard = this;
            int target = page.OnNext(false);
            if (target < 0 || target >= _pages.Count)
            {
                return;
            }
            WizardAction action = page.NextAction;
            if (action.CommandDataPath != null && _controlManager != null
                && (action.CommandExecution == CommandBehavior.Execute || action.CommandExecution == CommandBehavior.ExecuteAndWaitForBeingIdle))
            {
                ExecuteAndSwitch(action, target);
                return;
            }
            bool commandStarted = page.NextAction.SessionAction == SessionAction.ExecuteCommand && page.NextAction.CommandDataPath != null;
            if (commandStarted && _pages[target] is ProgressWizardPage)
            {
                ObserveCommand(page.NextAction.CommandDataPath);
            }
            if (Run(page.NextAction))
            {
                ShowPage(target);
            }
        }

        private void Restart()
        {
            WizardAction action = CurrentPage.RestartAction;
            int target = action.SwitchTo == PageSelection.Default ? StartPageIndex : action.Target(_currentIndex, _pages.Count, false);
            if (Run(action))
            {
                ShowPage(target);
            }
        }

        /// <summary>Carries out the cancel action; one that names a page switches to it.</summary>
        private void CancelPage()
        {
            WizardAction action = CurrentPage.CancelAction;
            if (Run(action) && action.SwitchTo != PageSelection.Default)
            {
                ShowPage(action.Target(_currentIndex, _pages.Count, false));
            }
        }

        /// <summary>
        /// Starts the action's command and keeps the page (its buttons disabled) until the command
        /// has ended, or with ExecuteAndWaitForBeingIdle until the device has taken it up; then the
        /// action's CommandExecutionFinished handlers choose the page, which is shown (-1: stay).
        /// </summary>
        private void ExecuteAndSwitch(WizardAction action, int target)
        {
            int index = _currentIndex;
            _panelButtons.Enabled = false;
            ShowMessage("Executing...");
            ObserveCommand(action.CommandDataPath, action.CommandExecution == CommandBehavior.ExecuteAndWaitForBeingIdle,
                delegate(ECommandState result)
                {
                    _panelButtons.Enabled = true;
                    ShowMessage(null);
                    SwitchCommandExecutionFinishedEventArgs args = new SwitchCommandExecutionFinishedEventArgs(index, target, result);
                    action.OnCommandExecutionFinished(this, args);
                    if (args.NewIndex >= 0 && args.NewIndex < _pages.Count && _currentIndex == index && Run(action, false))
                    {
                        ShowPage(args.NewIndex);
                    }
                });
            _controlManager.Write(action.CommandDataPath, new CommandValue(ECommandState.Start));
        }

        /// <summary>Shows the action area's message (none for null), as a line or as a tooltip.</summary>
        private void ShowMessage(string message)
        {
            _labelMessage.Text = ActionAreaMessageTooltipStyle ? string.Empty : message;
            _messageTooltip.SetToolTip(_panelButtons, ActionAreaMessageTooltipStyle ? message : null);
        }

        private void ClosePage()
        {
            if (Run(CurrentPage.CloseAction) && CurrentPage.CloseAction.SessionAction != SessionAction.CloseSession)
            {
                CloseSession();
            }
        }

        /// <summary>
        /// Carries out the action's session action; false if it closed the session.
        /// </summary>
        private bool Run(WizardAction action)
        {
            return Run(action, true);
        }

        /// <summary>
        /// Carries out the action's session action and, with writeCommand, starts its command
        /// (ExecuteIfCommandReadable: only once its data object could be read); false if it closed
        /// the session.
        /// </summary>
        private bool Run(WizardAction action, bool writeCommand)
        {
            if (writeCommand && action.CommandExecution == CommandBehavior.ExecuteIfCommandReadable && action.CommandDataPath != null)
            {
                writeCommand = false;
                WriteIfReadable(action.CommandDataPath);
            }
            if (action.SessionAction == SessionAction.Enter)
            {
                GuiManager guiManager = _controlManager as GuiManager;
                if (guiManager != null)
                {
                    guiManager.PerformSessionAction(action.SessionAction);
                }
            }
            if (writeCommand && action.CommandDataPath != null && _controlManager != null
                && (action.SessionAction == SessionAction.ExecuteCommand || action.CommandExecution == CommandBehavior.ExecuteAsync || action.SessionAction == SessionAction.None
                    || action.SessionAction == SessionAction.IndicateIsRunning))
            {
                _controlManager.Write(action.CommandDataPath, new CommandValue(ECommandState.Start));
            }
            if (action.SessionAction == SessionAction.CloseSession)
            {
                CloseSession();
                return false;
            }
            return true;
        }

        /// <summary>Starts the command once a read of its data object has succeeded.</summary>
        private void WriteIfReadable(DataPath command)
        {
            IDataAccessManager dataAccess = _controlManager as IDataAccessManager;
            if (dataAccess == null)
            {
                return;
            }
            dataAccess.Read(0, command, (exception, dataObjects) =>
            {
                if (exception == null && dataObjects != null && dataObjects.Length > 0)
                {
                    _controlManager.Write(command, new CommandValue(ECommandState.Start));
                }
            });
        }

        private void CloseSession()
        {
            GuiManager guiManager = _controlManager as GuiManager;
            if (guiManager != null)
            {
                guiManager.CloseSession();
            }
        }

        /// <summary>A progress page with a start command starts it when shown, and the wizard watches it.</summary>
        private void StartCommand(ProgressWizardPage progress)
        {
            if (progress == null || progress.StartCommandDataPath == null || progress.FullDataPath == null || _controlManager == null)
            {
                return;
            }
            DataPath command = progress.FullDataPath.Append(progress.StartCommandDataPath);
            ObserveCommand(command);
            _controlManager.Write(command, new CommandValue(ECommandState.Start));
        }

        /// <summary>
        /// Watches the state of the started command; once it has ended, the progress page shown
        /// for it is left for the page after it.
        /// </summary>
        private void ObserveCommand(DataPath commandPath)
        {
            ObserveCommand(commandPath, false, delegate(ECommandState state)
            {
                ProgressWizardPage progress = CurrentPage as ProgressWizardPage;
                if (progress != null && _currentIndex < _pages.Count - 1)
                {
                    progress.CommandResult = state;
                    progress.OwnerWizard = this;
                    int target = progress.OnNext(false);
                    if (target >= 0 && target < _pages.Count)
                    {
                        ShowPage(target);
                    }
                }
            });
        }

        /// <summary>
        /// Watches the state of the started command and hands on the state it ended in (with
        /// untilTakenUp, the first state after the execution request: e.g. Running).
        /// </summary>
        private void ObserveCommand(DataPath commandPath, bool untilTakenUp, System.Action<ECommandState> finished)
        {
            if (_controlManager == null)
            {
                return;
            }
            Observer observer = null;
            bool running = false;
            observer = new Observer(delegate(SubscriptionData data)
            {
                CommandValue command = data.Value as CommandValue;
                if (command == null || observer != _commandObserver)
                {
                    return;
                }
                bool ended = command.State == ECommandState.Success || command.State == ECommandState.Error || command.State == ECommandState.Canceled;
                if (command.State == ECommandState.Start || (command.State == ECommandState.Active && !untilTakenUp))
                {
                    running = true;
                }
                else if ((running && ended) || (untilTakenUp && command.State == ECommandState.Active))
                {
                    _commandObserver = null;
                    finished(command.State);
                }
            });
            observer.AddSubscription(0, commandPath);
            _commandObserver = observer;
            _controlManager.RegisterObserver(observer);
        }
    }
}
