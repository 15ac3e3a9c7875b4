/*
 * Shows a data object's value as read-only list rows, one per line of its text. The Value setter
 * splits the text into _rows and refills the list box. The getter joins the rows with "\n", so a
 * value with "\r\n" reads back with "\n" only. ResetControl and each value update both go through
 * this setter.
 */
using System.Windows.Forms;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using PrireLin.Frameworks.GUIBase.AggregationClasses;
using PrireLin.Frameworks.GUIBase.BaseControls;

namespace PrireLin.Frameworks.GUIBase.StandardControls
{
    /// <summary>
    /// Shows the value of any data object as a list, one line of its text a row, read-only
    /// (e.g. a wizard's result description).
    /// </summary>
    public class UniversalListbox : ParameterControlBase
    {
        private readonly ListBox _listBox = new ListBox();

        public UniversalListbox()
        {
            _listBox.Dock = DockStyle.Fill;
            // Without integral height, the docked box fills its space exactly instead of shrinking
            // to whole rows.
            _listBox.IntegralHeight = false;
            _listBox.SelectionMode = SelectionMode.None;
            Controls.Add(_listBox);
        }

        /// <summary>The rows shown (the lines of the value's text).</summary>
        public override object Value
        {
            get { return string.Join("\n", _rows); }
            set
            {
                string text = value == null ? string.Empty : value.ToString();
                // Empty text gives no rows rather than one empty row. "a\r\nb\n" gives the rows
                // "a", "b" and "" (a trailing empty row).
                _rows = text.Length == 0 ? new string[0] : text.Replace("\r\n", "\n").Split('\n');
                // The updates are suspended so the box does not redraw between clearing and
                // refilling.
                _listBox.BeginUpdate();
                _listBox.Items.Clear();
                _listBox.Items.AddRange(_rows);
                _listBox.EndUpdate();
            }
        }

        private string[] _rows = new string[0];

        protected override Control GetEditControl()
        {
            return _listBox;
        }

        protected override ParameterControlType GetEditControlType()
        {
            return ParameterControlType.ListBox;
        }

        protected override void ResetControl()
        {
            Value = null;
        }

        protected override void ControlStateChanged(bool enabled, bool readOnly)
        {
            _listBox.Enabled = enabled;
        }

        protected override void ObserverValueChanged(SubscriptionData updateEvent, out bool validationParamaterChanged)
        {
            validationParamaterChanged = false;
            if (updateEvent.ClientReference == ValueSubscriptionId)
            {
                Value = TextOf(updateEvent.Value);
            }
        }
    }
}
