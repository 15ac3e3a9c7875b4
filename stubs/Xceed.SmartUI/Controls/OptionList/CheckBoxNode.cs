// Stand-in for the Xceed SmartUI for .NET library (Xceed.SmartUI.Controls.OptionList.CheckBoxNode), which
// cannot be had here: an option list entry with a check box that a click toggles.
using System;

namespace Xceed.SmartUI.Controls.OptionList
{
    public class CheckBoxNode : Node
    {
        private bool _checked;

        public CheckBoxNode()
        {
        }

        public CheckBoxNode(string text)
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
