/*
 * Lays out the GUI's bottom buttons in a right-to-left flow panel and routes their clicks to the
 * connected GuiManager's Commit and Rollback and to closing the hosting form. Connect picks up the
 * GuiManager and registers the area with the interaction manager. ButtonSet decides which buttons
 * are visible, and DefaultButton and CancelButton map session actions onto the form's AcceptButton
 * and CancelButton. PerformDefaultAction repeats, for the default button, what its click does, so
 * accepting by key or by code commits, rolls back and closes in the same order as the clicks.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PrireLin.Frameworks.GUIBase.BaseControls;

namespace PrireLin.Frameworks.GUIBase.StandardControls
{
    /// <summary>
    /// The row of buttons at the bottom of a GUI (those ButtonSet names): OK commits the changes
    /// made in the GUI and closes it, Cancel drops them and closes it, Apply commits them, Close
    /// closes it, Help asks for the GUI's help (HelpRequested).
    /// </summary>
    public class ActionArea : UserControl, IManageableControl, PrireLin.Components.GUI.NativeControls.IDialogActionExecuter
    {
        private readonly FlowLayoutPanel _panel = new FlowLayoutPanel();
        private readonly Button _buttonOk = new Button();
        private readonly Button _buttonCancel = new Button();
        private readonly Button _buttonApply = new Button();
        private readonly Button _buttonClose = new Button();
        private readonly Button _buttonHelp = new Button();
        /// <summary>
        /// Defaults to OK, Cancel and Apply; ShowButtons turns this into the buttons' visibility.
        /// </summary>
        private ButtonSet _buttonSet = ButtonSet.OkCancelApply;
        /// <summary>
        /// Default size given to all five buttons through ButtonSize.
        /// </summary>
        private Size _buttonSize = new Size(75, 23);
        /// <summary>
        /// Null until Connect, and stays null if the control manager is not a GuiManager; Commit
        /// and Rollback then do nothing.
        /// </summary>
        private GuiManager _guiManager;

        public ActionArea()
        {
            _panel.Dock = DockStyle.Fill;
            // Right-to-left flow puts the first added control at the right edge, so the adds below
            // show OK, Cancel, Apply, Close and Help from left to right.
            _panel.FlowDirection = FlowDirection.RightToLeft;
            _panel.Padding = new Padding(8);
            _buttonOk.Text = "OK";
            _buttonCancel.Text = "Cancel";
            _buttonApply.Text = "Apply";
            // OK commits before it closes, and Cancel rolls back before it closes, so the form
            // closes only after the manager call returns.
            _buttonOk.Click += delegate { Commit(); CloseGui(); };
            _buttonCancel.Click += delegate { Rollback(); CloseGui(); };
            _buttonApply.Click += delegate { Commit(); };
            _buttonClose.Text = "Close";
            _buttonHelp.Text = "Help";
            _buttonClose.Click += delegate { CloseGui(); };
            // MousePosition is the pointer's screen position at the time of the click.
            _buttonHelp.Click += delegate { OnHelpRequested(new HelpEventArgs(MousePosition)); };
            _panel.Controls.Add(_buttonHelp);
            _panel.Controls.Add(_buttonClose);
            _panel.Controls.Add(_buttonApply);
            _panel.Controls.Add(_buttonCancel);
            _panel.Controls.Add(_buttonOk);
            Controls.Add(_panel);
            // Goes through the setter so the default size reaches every button, then applies the
            // default ButtonSet's visibility.
            ButtonSize = _buttonSize;
            ShowButtons();
        }

        /// <summary>The 3D line drawn along the top edge of the area (none until set).</summary>
        public new Border3DStyle BorderStyle
        {
            // Reports Flat while no style has been set, though nothing is drawn then.
            get { return _borderStyle ?? Border3DStyle.Flat; }
            set
            {
                _borderStyle = value;
                // Two pixels of top padding make room for the line so the docked panel does not
                // cover it.
                Padding = new Padding(0, 2, 0, 0);
                Invalidate();
            }
        }

        private Border3DStyle? _borderStyle;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Only a style set through BorderStyle draws a line; by default the area has none.
            if (_borderStyle.HasValue)
            {
                ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle, _borderStyle.Value, Border3DSide.Top);
            }
        }

        public ButtonSet ButtonSet
        {
            get { return _buttonSet; }
            set
            {
                _buttonSet = value;
                ShowButtons();
            }
        }

        /// <summary>
        /// A button is visible when its flag is in ButtonSet; for example, a set of Ok and Cancel
        /// hides Apply, Close and Help.
        /// </summary>
        private void ShowButtons()
        {
            _buttonOk.Visible = (_buttonSet & ButtonSet.Ok) != 0;
            _buttonCancel.Visible = (_buttonSet & ButtonSet.Cancel) != 0;
            _buttonApply.Visible = (_buttonSet & ButtonSet.Apply) != 0;
            _buttonClose.Visible = (_buttonSet & ButtonSet.Close) != 0;
            _buttonHelp.Visible = (_buttonSet & ButtonSet.Help) != 0;
        }

        public Size ButtonSize
        {
            get { return _buttonSize; }
            set
            {
                _buttonSize = value;
                _buttonOk.Size = value;
                _buttonCancel.Size = value;
                _buttonApply.Size = value;
                _buttonClose.Size = value;
                _buttonHelp.Size = value;
            }
        }

        /// <summary>
        /// Both casts yield null for other manager types; the area then cannot commit or roll back
        /// and is not registered as the interaction manager's action area.
        /// </summary>
        public void Connect(IControlManager controlManager)
        {
            _guiManager = controlManager as GuiManager;
            InteractionManager interactionManager = controlManager.InteractionManager as InteractionManager;
            if (interactionManager != null)
            {
                interactionManager.ActionArea = this;
            }
        }

        /// <summary>
        /// The button Enter presses in the GUI's window (its AcceptButton): Ok (or Yes, ApplyAndClose)
        /// the OK button, Apply (Save, Update) the Apply button, Cancel the Cancel button, CloseSession
        /// the Close button.
        /// </summary>
        public SessionAction DefaultButton
        {
            get { return _defaultButton; }
            set
            {
                _defaultButton = value;
                SetAcceptButton();
            }
        }

        private SessionAction _defaultButton = SessionAction.None;

        /// <summary>The button Esc presses in the GUI's window (its CancelButton), named as DefaultButton names it.</summary>
        public SessionAction CancelButton
        {
            get { return _cancelButton; }
            set
            {
                _cancelButton = value;
                SetAcceptButton();
            }
        }

        private SessionAction _cancelButton = SessionAction.None;

        private Button DefaultButtonControl
        {
            get { return ButtonFor(_defaultButton); }
        }

        /// <summary>
        /// Enum aliases share values, so Ok and Yes give the OK button, Save and Update give Apply,
        /// No gives Cancel, and Close gives Close; any other action, such as None, has no button.
        /// </summary>
        private Button ButtonFor(SessionAction action)
        {
            switch (action)
            {
                case SessionAction.ApplyAndClose:
                    return _buttonOk;
                case SessionAction.Apply:
                    return _buttonApply;
                case SessionAction.Cancel:
                case SessionAction.CancelAndClose:
                    return _buttonCancel;
                case SessionAction.CloseSession:
                    return _buttonClose;
                default:
                    return null;
            }
        }

        /// <summary>
        /// FindForm finds no form before the area is placed on one, so the accept and cancel
        /// buttons are set again whenever the parent changes.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            SetAcceptButton();
        }

        /// <summary>
        /// Called only with a button ButtonFor returned, so anything that is not OK, Apply or
        /// Cancel is the Close button.
        /// </summary>
        private ButtonSet ButtonOf(Button button)
        {
            return button == _buttonOk ? ButtonSet.Ok : button == _buttonApply ? ButtonSet.Apply
                 : button == _buttonCancel ? ButtonSet.Cancel : ButtonSet.Close;
        }

        private void SetAcceptButton()
        {
            Form form = FindForm();
            Button button = DefaultButtonControl;
            // With no form or no mapped button, the form's AcceptButton is left as it was.
            if (form != null && button != null)
            {
                form.AcceptButton = button;
            }
            if (form != null && ButtonFor(_cancelButton) != null)
            {
                form.CancelButton = ButtonFor(_cancelButton);
            }
        }

        /// <summary>Does what the default button does if it is shown and enabled; false if there is none.</summary>
        public bool PerformDefaultAction()
        {
            Button button = DefaultButtonControl;
            // A default button whose flag is missing from ButtonSet, or that is disabled, does
            // nothing; for example, DefaultButton Apply with a ButtonSet lacking Apply returns
            // false.
            if (button == null || (_buttonSet & ButtonOf(button)) == 0 || !button.Enabled)
            {
                return false;
            }
            // OK and Apply commit, Cancel rolls back, and every button except Apply then closes
            // the form; for example, DefaultButton CloseSession only closes.
            if (button == _buttonApply || button == _buttonOk)
            {
                Commit();
            }
            else if (button == _buttonCancel)
            {
                Rollback();
            }
            if (button != _buttonApply)
            {
                CloseGui();
            }
            return true;
        }

        private void Commit()
        {
            if (_guiManager != null)
            {
                _guiManager.Commit();
            }
        }

        private void Rollback()
        {
            if (_guiManager != null)
            {
                _guiManager.Rollback();
            }
        }

        /// <summary>Closes the window the GUI is shown in.</summary>
        private void CloseGui()
        {
            // Without a hosting form nothing is closed.
            Form form = FindForm();
            if (form != null)
            {
                form.Close();
            }
        }
    }
}
