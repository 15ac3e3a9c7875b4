// Stand-in for the Xceed Editors for .NET library (Xceed.Editors.TextBoxArea), which cannot be had here: the
// text box inside an editor control, where the value is typed; RawText is the text as typed.
using System;
using System.Windows.Forms;

namespace Xceed.Editors
{
    public class TextBoxArea : TextBox
    {
        public TextBoxArea()
        {
            BorderStyle = System.Windows.Forms.BorderStyle.None;
        }

        public bool SelectOnFocus { get; set; }

        public string RawText
        {
            get { return Text; }
            set { Text = value; }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (SelectOnFocus) SelectAll();
        }
    }
}
