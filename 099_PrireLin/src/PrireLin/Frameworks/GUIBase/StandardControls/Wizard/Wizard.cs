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
    /// (the command data object reports Success, Error or Canceled) and then goes on.
    /// CloseSession closes the GUI.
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
            _panelButtons.Controls.AddRange(new Control[] { _buttonClose, _buttonCancel, _buttonRestart, _buttonNext, _buttonBack });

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

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            if (_currentIndex < 0 && _pages.Count > 0)
            {
                ShowPage(0);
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
            if (_currentIndex < 0 && _pages.Count > 0)
            {
                ShowPage(0);
            }
        }

        public void Release(ReleaseReason reason)
        {
            _commandObserver = null;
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
            if (Run(CurrentPage.RestartAction))
            {
                ShowPage(0);
            }
        }

        private void CancelPage()
        {
            Run(CurrentPage.CancelAction);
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
            if (action.CommandDataPath != null && _controlManager != null
                && (action.SessionAction == SessionAction.ExecuteCommand || action.SessionAction == SessionAction.None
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
                if (command.State == ECommandState.Start || command.State == ECommandState.Active)
                {
                    running = true;
                }
                else if (running && (command.State == ECommandState.Success || command.State == ECommandState.Error || command.State == ECommandState.Canceled))
                {
                    _commandObserver = null;
                    ProgressWizardPage progress = CurrentPage as ProgressWizardPage;
                    if (progress != null && _currentIndex < _pages.Count - 1)
                    {
                        progress.CommandResult = command.State;
                        progress.OwnerWizard = this;
                        int target = progress.OnNext(false);
                        if (target >= 0 && target < _pages.Count)
                        {
                            ShowPage(target);
                        }
                    }
                }
            });
            observer.AddSubscription(0, commandPath);
            _commandObserver = observer;
            _controlManager.RegisterObserver(observer);
        }
    }
}
