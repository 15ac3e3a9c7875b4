// Stand-in for the Xceed Grid for .NET library (Xceed.Grid.Editors.TextEditor), which cannot be had
// here: edits a cell's value as text in a WinTextBox.
using Xceed.Editors;

namespace Xceed.Grid.Editors
{
    public class TextEditor : CellEditorManager
    {
        public TextEditor()
            : base(new WinTextBox(), "Text", true, true)
        {
        }

        public new WinTextBox TemplateControl
        {
            get { return (WinTextBox)base.TemplateControl; }
        }
    }
}
