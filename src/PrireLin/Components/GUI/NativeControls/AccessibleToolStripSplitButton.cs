using System;
using System.Windows.Forms;

namespace PrireLin.Components.GUI.NativeControls
{
    /// <summary>
    /// A tool strip split button that screen readers name by its text: its accessible name follows
    /// the text unless one is set of its own.
    /// </summary>
    public class AccessibleToolStripSplitButton : ToolStripSplitButton
    {
        private bool _ownAccessibleName;

        public new string AccessibleName
        {
            get { return base.AccessibleName; }
            set
            {
                _ownAccessibleName = value != null;
                base.AccessibleName = value;
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (!_ownAccessibleName)
            {
                base.AccessibleName = Text;
            }
        }
    }
}
