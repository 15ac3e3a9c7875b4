using System;
using System.Drawing;
using System.Windows.Forms;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.DataTypes;
using PrireLin.Frameworks.GUIBase.AggregationClasses;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.DataTypeAdapters;

namespace PrireLin.Frameworks.GUIBase.StandardControls
{
    /// <summary>
    /// A button that executes the command data object its data path names. The button shows the
    /// command's label; it is enabled while the command is applicable and writable (and the
    /// preset does not disable it). A click first asks QueryCommandArgs for the argument (a
    /// cancel stops there), starts the command with it (a command value in state Start written to it) and then raises ButtonClick.
    /// </summary>
    public class CommandButton : ManagedStandardControlBase, IButtonControl
    {
        private readonly Button _button = new Button();
        private readonly ControlOptions _buttonOptions;
        private BooleanSetting _enabledPreset = BooleanSetting.UNDEFINED;
        private bool _commandEnabled = true;

        public event QueryCommandArgsEventHandler QueryCommandArgs;

        public event EventHandler ButtonClick;

        /// <summary>Raised once a command the button started answers (running, done, failed or cancelled).</summary>
        public event CommandExecutionFinishedEventHandler CommandExecutionFinished;

        private bool _started;

        public CommandButton()
        {
            _buttonOptions = new ControlOptions(_button);
            _button.Dock = DockStyle.Fill;
            _button.Click += delegate { PerformClick(); };
            Controls.Add(_button);
        }

        public ControlOptions ButtonOptions
        {
            get { return _buttonOptions; }
        }

        /// <summary>DISABLED keeps the button disabled whatever the command's state.</summary>
        public BooleanSetting EnabledPreset
        {
            get { return _enabledPreset; }
            set
            {
                _enabledPreset = value;
                UpdateEnabled();
            }
        }

        public override object Value
        {
            get { return null; }
            set { }
        }

        public DialogResult DialogResult { get; set; }

        /// <summary>The argument the command is started with (none while null, unless QueryCommandArgs gives one).</summary>
        public string CommandArgument { get; set; }

        public void NotifyDefault(bool value)
        {
        }

        public void PerformClick()
        {
            QueryCommandArgsEventArgs args = new QueryCommandArgsEventArgs();
            args.CommandArgs = CommandArgument;
            QueryCommandArgsEventHandler query = QueryCommandArgs;
            if (query != null)
            {
                query(this, args);
            }
            if (args.Cancel)
            {
                return;
            }
            if (ControlManager != null && FullDataPath != null)
            {
                _started = true;
                ControlManager.Write(FullDataPath, args.CommandArgs == null
                    ? new CommandValue(ECommandState.Start)
                    : new CommandValue(ECommandState.Start, args.CommandArgs));
            }
            EventHandler click = ButtonClick;
            if (click != null)
            {
                click(this, EventArgs.Empty);
            }
        }

        protected override Control GetEditControl()
        {
            return _button;
        }

        protected override ParameterControlType GetEditControlType()
        {
            return ParameterControlType.BUTTON;
        }

        protected override void ResetControl()
        {
            _button.Text = string.Empty;
        }

        protected override void ControlStateChanged(bool enabled, bool readOnly)
        {
            _commandEnabled = enabled && !readOnly;
            UpdateEnabled();
        }

        private void UpdateEnabled()
        {
            _button.Enabled = _commandEnabled && _enabledPreset != BooleanSetting.DISABLED;
        }

        protected override void ObserverValueChanged(SubscriptionData updateEvent, out bool validationParamaterChanged)
        {
            validationParamaterChanged = false;
            CommandValue command = updateEvent.Value as CommandValue;
            if (updateEvent.ClientReference == ValueSubscriptionId && command != null && _started
                && command.State != ECommandState.Start && command.State != ECommandState.Inactive && command.State != ECommandState.None)
            {
                _started = false;
                CommandExecutionFinishedEventHandler finished = CommandExecutionFinished;
                if (finished != null)
                {
                    finished(this, new CommandExecutionFinishedEventArgs(command.State, command.Arguments));
                }
            }
            if (updateEvent.ClientReference == LabelSubscriptionId && _buttonOptions.Text != CaptionStyle.Static)
            {
                _button.Text = TextOf(updateEvent.Value);
            }
        }
    }
}
