// Stand-in for the Xceed SmartUI for .NET library (Xceed.SmartUI.Controls.ToolBar.CheckTool), which
// cannot be had here: a tool bar button that a click toggles between checked and unchecked.
using System;

namespace Xceed.SmartUI.Controls.ToolBar
{
    public class CheckTool : Tool
    {
        private bool _checked;

        public CheckTool()
        {
        }

        public CheckTool(string text)
            : base(text)
        {
        }

        public event EventHandler CheckedChanged;

        public bool Checked
        {
            get { return _checked; }
            set
            {
                if (_checked == value) return;
                _checked = value;
                Refresh();
                if (CheckedChanged != null) CheckedChanged(this, EventArgs.Empty);
            }
        }

        protected override void OnClick(SmartItemClickEventArgs e)
        {
            Checked = !Checked;
            base.OnClick(e);
        }
    }
}
