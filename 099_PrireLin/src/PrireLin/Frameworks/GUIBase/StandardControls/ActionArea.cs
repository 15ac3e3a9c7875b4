using System;
using System.Drawing;
using System.Windows.Forms;
using PrireLin.Frameworks.GUIBase.BaseControls;

namespace PrireLin.Frameworks.GUIBase.StandardControls
{
    /// <summary>
    /// The row of buttons at the bottom of a GUI: OK commits the changes made in the GUI and
    /// closes it, Cancel drops them and closes it, Apply commits them.
    /// </summary>
    public class ActionArea : UserControl, IManageableControl
    {
        private readonly FlowLayoutPanel _panel = new FlowLayoutPanel();
        private readonly Button _buttonOk = new Button();
        private readonly Button _buttonCancel = new Button();
        private readonly Button _buttonApply = new Button();
        private Size _buttonSize = new Size(75, 23);
        private GuiManager _guiManager;

        public ActionArea()
        {
            _panel.Dock = DockStyle.Fill;
            _panel.FlowDirection = FlowDirection.RightToLeft;
            _panel.Padding = new Padding(8);
            _buttonOk.Text = "OK";
            _buttonCancel.Text = "Cancel";
            _buttonApply.Text = "Apply";
            _buttonOk.Click += delegate { Commit(); CloseGui(); };
            _buttonCancel.Click += delegate { Rollback(); CloseGui(); };
            _buttonApply.Click += delegate { Commit(); };
            _panel.Controls.Add(_buttonApply);
            _panel.Controls.Add(_buttonCancel);
            _panel.Controls.Add(_buttonOk);
            Controls.Add(_panel);
            ButtonSize = _buttonSize;
        }

        public ButtonSet ButtonSet { get; set; }

        public Size ButtonSize
        {
            get { return _buttonSize; }
            set
            {
                _buttonSize = value;
                _buttonOk.Size = value;
                _buttonCancel.Size = value;
                _buttonApply.Size = value;
            }
        }

        public void Connect(IControlManager controlManager)
        {
            _guiManager = controlManager as GuiManager;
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
            Form form = FindForm();
            if (form != null)
            {
                form.Close();
            }
        }
    }
}
