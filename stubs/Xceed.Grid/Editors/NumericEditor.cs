// Stand-in for the Xceed Grid for .NET library (Xceed.Grid.Editors.NumericEditor), which cannot be had
// here: edits a numeric cell value in a WinNumericTextBox.
using Xceed.Editors;

namespace Xceed.Grid.Editors
{
    public class NumericEditor : CellEditorManager
    {
        public NumericEditor()
            : base(new WinNumericTextBox(), "Value", true, true)
        {
        }

        public new WinNumericTextBox TemplateControl
        {
            get { return (WinNumericTextBox)base.TemplateControl; }
        }
    }
}
