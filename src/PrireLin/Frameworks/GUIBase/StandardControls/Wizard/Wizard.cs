using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using BrinoLin.BasicDataTypes;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.NativeControls.MessageArea;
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
    /// cancels it. CloseSession closes the GUI. The action area shows the ActionAreaMessage
    /// (e.g. why the next step cannot be taken); carrying out an action removes it unless the
    /// action's ClearActionAreaMessage is false.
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
        private readonly MessageArea _messageArea = new MessageArea();
        private IMessageTemplate _actionAreaMessage;
        private IControlManager _controlManager;
        private Observer _commandObserver;
        private Observer _startObserver;
        private bool _startAllowed = true;
        private int _currentIndex = -1;

        public Wizard()
        {
            // a GUI places its wizard in its content panel, which the wizard fills
            Dock = DockStyle.Fill;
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
            _messageArea.Size = new Size(420, 28);
            _messageArea.Visible = false;
            _panelButtons.Controls.AddRange(new Control[] { _buttonClose, _buttonCancel, _buttonRestart, _buttonNext, _buttonBack, _labelMessage, _messageArea });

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

        /// <summary>The page shown; setting another page switches to it.</summary>
        [System.ComponentModel.Browsable(false)]
        public WizardPage SelectedPage
        {
            get { return CurrentPage; }
            set
            {
                int index = _pages.IndexOf(value);
                if (index >= 0)
                {
                    ShowPage(index);
                }
            }
        }

        /// <summary>The message the action area shows (none while null).</summary>
        [System.ComponentModel.Browsable(false)]
        public IMessageTemplate ActionAreaMessage
        {
            get { return _actionAreaMessage; }
            set
            {
                _actionAreaMessage = value;
                _messageArea.Messages.Clear();
                MessageTemplate message = value as MessageTemplate;
                if (message != null)
                {
                    _messageArea.Messages.Add(message);
                }
                _messageArea.Visible = value != null;
                _messageTooltip.SetToolTip(_messageArea, ActionAreaMessageTooltipStyle && value != null ? (value.Title + " " + value.Text).Trim() : null);
            }
        }

        /// <summary>
        /// The connection to the device broke: raised before the page's ConnectionBreak, with the
        /// page the ConnectionBreakAction leads to (a handler may choose another, or cancel).
        /// </summary>
        public event ExtActionPageSwitchEventHandler ConnectionBreak;

        /// <summary>The connection to the device is there again (the action area message is removed after it).</summary>
        public event ExtActionPageSwitchEventHandler ConnectionEstablished;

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
            // (a GUI's designer hides its managed wizard until then, e.g. the ADM commissioning's)
            if (_currentIndex < 0 && _pages.Count > 0)
            {
                Visible = true;
                ShowPage(StartPageIndex);
            }
            else if (CurrentPage != null)
            {
                // the page shown as the wizard loaded (before it had its control manager)
                ObserveStart(CurrentPage);
                RefreshButtons();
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
            page.Dock = DockStyle.Fill;
            _panelPage.Controls.Add(page);
            ShowStepTexts(page);
            ObserveStart(page);
            RefreshButtons();
            // last: a command that ends at once shows the page after it from here
            StartCommand(page as ProgressWizardPage);
        }

        /// <summary>The header shows the step texts of the page shown.</summary>
        internal void ShowStepTexts(WizardPage page)
        {
            if (page != CurrentPage)
            {
                return;
            }
            _labelTitle.Text = page.StepTitle;
            _labelDescription.Text = page.StepDescription;
        }

        /// <summary>The buttons as the page shown and its actions allow.</summary>
        internal void RefreshButtons()
        {
            WizardPage page = CurrentPage;
            if (page == null)
            {
                return;
            }
            bool start = IsStartPage(page);
            _buttonNext.Text = start ? "Start" : "Next >";
            _buttonBack.Visible = page.BackAction.Enabled != BooleanSetting.Invisible;
            _buttonNext.Visible = page.NextAction.Enabled != BooleanSetting.Invisible;
            _buttonBack.Enabled = _currentIndex > 0 && page.BackAction.IsEnabled;
            _buttonNext.Enabled = _currentIndex < _pages.Count - 1 && page.NextAction.IsEnabled && _startAllowed;
            _buttonCancel.Enabled = page.CancelAction.IsEnabled;
            _buttonClose.Visible = page.CloseVisible;
            _buttonClose.Enabled = page.CloseAction.IsEnabled;
            _buttonRestart.Visible = page.RestartVisible;
            _buttonRestart.Enabled = page.RestartAction.IsEnabled;
        }

        /// <summary>A page whose Next button reads Start: its Next action names the command the following pages start.</summary>
        private static bool IsStartPage(WizardPage page)
        {
            DefaultWizardPage defaultPage = page as DefaultWizardPage;
            return defaultPage != null && defaultPage.StartVisible;
        }

        /// <summary>
        /// On a start page, or where the Next action executes its command, the Start / Next button
        /// can be pressed while the command its Next action names may be written (is DA-writable).
        /// </summary>
        private void ObserveStart(WizardPage page)
        {
            _startObserver = null;
            _startAllowed = true;
            if ((!IsStartPage(page) && page.NextAction.SessionAction != SessionAction.ExecuteCommand) || page.NextAction.CommandDataPath == null || _controlManager == null)
            {
                return;
            }
            Observer observer = null;
            observer = new Observer(delegate(SubscriptionData data)
            {
                IBasicDataObjectState state = data.Flags as IBasicDataObjectState;
                if (observer != _startObserver || state == null)
                {
                    return;
                }
                _startAllowed = state.IsDAWritable;
                RefreshButtons();
            });
            observer.AddSubscription(0, page.NextAction.CommandDataPath);
            _startObserver = observer;
            _controlManager.RegisterObserver(observer);
        }

        /// <summary>
        /// The connection broke: the page shown is left as its ConnectionBreakAction (or, while
        /// that names nothing, the wizard's) says, unless the wizard's or the page's ConnectionBreak
        /// handlers cancel it or keep the page (NewIndex = OldIndex); the action's command is
        /// started (with its argument) as its CommandExecution says. The connection back again
        /// raises ConnectionEstablished.
        /// </summary>
        private void GuiManagerConnectionStateChanged(object sender, ConnectionStateChangedEventArgs e)
        {
            WizardPage page = CurrentPage;
            if (page == null)
            {
                return;
            }
            page.OwnerWizard = this;
            if (e.ConnectionState != ConnectionState.Disconnected)
            {
                ExtActionPageSwitchEventHandler established = ConnectionEstablished;
                if (established != null)
                {
                    established(this, new ExtActionPageSwitchEventArgs(page, _currentIndex, _currentIndex));
                }
                ActionAreaMessage = null;
                RefreshButtons();
                return;
            }
            WizardAction action = page.ConnectionBreakAction.IsSet ? page.ConnectionBreakAction : _connectionBreakAction;
            // an action that names nothing keeps the page (e.g. the firmware update's device check connecting and disconnecting)
            ExtActionPageSwitchEventArgs args = page.Raise(null, action, action.IsSet ? action.Target(_currentIndex, _pages.Count, false) : _currentIndex);
            ExtActionPageSwitchEventHandler handler = ConnectionBreak;
            if (handler != null)
            {
                handler(this, args);
            }
            page.OnConnectionBreak(args);
            if (args.Cancel || args.NewIndex < 0 || args.NewIndex >= _pages.Count || (!action.IsSet && args.NewIndex == _currentIndex))
            {
                RefreshButtons();
                return;
            }
            _commandObserver = null;
            _panelButtons.Enabled = true;
            ShowMessage(null);
            int target = args.NewIndex == _currentIndex ? -1 : args.NewIndex;
            if (Waits(args.CommandExecution) && action.CommandDataPath != null && _controlManager != null)
            {
                ExecuteAndSwitch(action, target, args.CommandArgument, args.CommandExecution);
                return;
            }
            if (Run(action, true, args.CommandArgument) && target >= 0)
            {
                ShowPage(target);
            }
            RefreshButtons();
        }

        /// <summary>The behaviour keeps the page (its buttons disabled) until the action's command has ended or been taken up.</summary>
        private static bool Waits(CommandBehavior behaviour)
        {
            return behaviour == CommandBehavior.Execute || behaviour == CommandBehavior.ExecuteAndWaitForBeingIdle;
        }

        /// <summary>Goes on as the Next button does (the current page's Next handlers and action decide where to).</summary>
        public void PerformNext()
        {
            GoNext();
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
            ExtActionPageSwitchEventArgs args = page.RaiseNext(false);
            int target = args.Cancel ? -1 : args.NewIndex;
            if (target < 0 || target >= _pages.Count)
            {
                return;
            }
            WizardAction action = page.NextAction;
            ProgressWizardPage progress = _pages[target] as ProgressWizardPage;
            if (IsStartPage(page) || (progress != null && progress.StartCommandDataPath != null))
            {
                // the pages that follow start the command the action stands for (with their arguments)
                if (Run(action, false, null))
                {
                    ShowPage(target);
                }
                return;
            }
            if (action.CommandDataPath != null && _controlManager != null && Waits(args.CommandExecution))
            {
                ExecuteAndSwitch(action, target, args.CommandArgument, args.CommandExecution);
                return;
            }
            bool commandStarted = action.SessionAction == SessionAction.ExecuteCommand && action.CommandDataPath != null;
            if (commandStarted && _pages[target] is ProgressWizardPage)
            {
                ObserveCommand(action.CommandDataPath);
            }
            if (Run(action, true, args.CommandArgument))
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

        /// <summary>
        /// Asks the page's Cancel handlers and carries out the cancel action; one that names a
        /// page switches to it, one that names none closes the wizard. ParallelCommandExecution starts its command beside the one the
        /// page waits for, and the page stays.
        /// </summary>
        private void CancelPage()
        {
            WizardPage page = CurrentPage;
            WizardAction action = page.CancelAction;
            page.OwnerWizard = this;
            ExtActionPageSwitchEventArgs args = page.RaiseCancel();
            if (args.Cancel)
            {
                return;
            }
            int target = action.SwitchTo == PageSelection.Default ? -1 : args.NewIndex;
            if (args.CommandExecution == CommandBehavior.ParallelCommandExecution)
            {
                ClearMessage(action);
                if (action.CommandDataPath != null && _controlManager != null)
                {
                    _controlManager.Write(action.CommandDataPath, Command(args.CommandArgument));
                }
                return;
            }
            if (action.CommandDataPath != null && _controlManager != null && Waits(args.CommandExecution))
            {
                ExecuteAndSwitch(action, target, args.CommandArgument, args.CommandExecution);
                return;
            }
            if (Run(action, true, args.CommandArgument) && target >= 0 && target < _pages.Count)
            {
                ShowPage(target);
            }
            else if (action.SwitchTo == PageSelection.Default && action.SessionAction != SessionAction.CloseSession)
            {
                CloseSession();
            }
        }

        /// <summary>
        /// Starts the action's command and keeps the page (its buttons disabled) until the command
        /// has ended, or with ExecuteAndWaitForBeingIdle until the device has taken it up; then the
        /// action's CommandExecutionFinished handlers choose the page, which is shown (-1: stay).
        /// </summary>
        private void ExecuteAndSwitch(VirtualWizardAction action, int target, string argument, CommandBehavior behaviour)
        {
            int index = _currentIndex;
            _panelButtons.Enabled = false;
            ShowMessage("Executing...");
            ClearMessage(action);
            System.Action<CommandValue> finished;
            ObserveCommand(action.CommandDataPath, behaviour == CommandBehavior.ExecuteAndWaitForBeingIdle,
                finished = delegate(CommandValue result)
                {
                    _panelButtons.Enabled = true;
                    ShowMessage(null);
                    SwitchCommandExecutionFinishedEventArgs args = new SwitchCommandExecutionFinishedEventArgs(index, target, result.State);
                    action.OnCommandExecutionFinished(this, args);
                    if (args.NewIndex >= 0 && args.NewIndex < _pages.Count && _currentIndex == index && Run(action, false, null))
                    {
                        ShowPage(args.NewIndex);
                    }
                });
            Observer observer = _commandObserver;
            IDataAccessManager dataAccess = _controlManager as IDataAccessManager;
            if (dataAccess == null)
            {
                _controlManager.Write(action.CommandDataPath, Command(argument));
                return;
            }
            // a command the session refuses (not writable, as the history export's Cancel before an
            // export runs) never runs: it ends as an error, and the page is given back
            dataAccess.Write(new BrinoLin.Services.Application.DataAccess.DataAccessService.WriteRequestData(
                new DataObjectReferenceValue(action.CommandDataPath.ToString()), 0, Command(argument)), delegate(BrinoLin.Infrastructure.Exceptions.CoDIAException exception, int[] references)
                {
                    if (exception != null && !exception.IsSuccess() && _commandObserver == observer)
                    {
                        _commandObserver = null;
                        finished(new CommandValue(ECommandState.Error));
                    }
                });
        }

        /// <summary>The start of a command with the argument (none for null).</summary>
        private static CommandValue Command(string argument)
        {
            return argument == null ? new CommandValue(ECommandState.Start) : new CommandValue(ECommandState.Start, argument);
        }

        /// <summary>Removes the action area message unless the action keeps it.</summary>
        private void ClearMessage(VirtualWizardAction action)
        {
            if (action.ClearActionAreaMessage)
            {
                ActionAreaMessage = null;
            }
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
            return Run(action, true, action.CommandArgument);
        }

        /// <summary>
        /// Carries out the action's session action and, with writeCommand, starts its command with
        /// the argument (ExecuteIfCommandReadable: only once its data object could be read); false
        /// if it closed the session.
        /// </summary>
        private bool Run(VirtualWizardAction action, bool writeCommand, string argument)
        {
            ClearMessage(action);
            if (writeCommand && action.CommandExecution == CommandBehavior.ExecuteIfCommandReadable && action.CommandDataPath != null)
            {
                writeCommand = false;
                WriteIfReadable(action.CommandDataPath);
            }
            if (action.SessionAction == SessionAction.Enter || action.SessionAction == SessionAction.ThawSession || action.SessionAction == SessionAction.Freeze)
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
                _controlManager.Write(action.CommandDataPath, Command(argument));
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

        /// <summary>
        /// A progress page starts its start command when shown (one that names none: its
        /// container's Start, unless the action that led to it started its command), and the
        /// wizard watches it.
        /// </summary>
        private void StartCommand(ProgressWizardPage progress)
        {
            if (progress == null || (progress.StartCommandDataPath == null && _commandObserver != null) || progress.FullDataPath == null || _controlManager == null)
            {
                return;
            }
            DataPath command = progress.FullDataPath.Append(progress.StartCommandDataPath ?? new DataPath("Start"));
            ObserveCommand(command);
            _controlManager.Write(command, new CommandValue(ECommandState.Start, progress.CommandArgs ?? new string[0]));
        }

        /// <summary>
        /// Watches the state of the started command; once it has ended, the progress page shown
        /// for it is left for the page after it.
        /// </summary>
        private void ObserveCommand(DataPath commandPath)
        {
            ObserveCommand(commandPath, false, delegate(CommandValue result)
            {
                ProgressWizardPage progress = CurrentPage as ProgressWizardPage;
                if (progress != null)
                {
                    progress.CommandResult = result.State;
                    progress.CommandResultArgs = result.Arguments ?? new string[0];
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
        private void ObserveCommand(DataPath commandPath, bool untilTakenUp, System.Action<CommandValue> finished)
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
                    finished(command);
                }
            });
            observer.AddSubscription(0, commandPath);
            _commandObserver = observer;
            _controlManager.RegisterObserver(observer);
        }
    }
}
