using System.Windows.Forms;

namespace PrireLin.Components.GUI.NativeControls
{
    /// <summary>
    /// A list box that can take a double click on an item as the form's default action (its
    /// accept button).
    /// </summary>
    public class AdvancedListBox : ListBox
    {
        /// <summary>
        /// A double click on an item clicks the accept button of the form the list is on.
        /// </summary>
        public bool PerformDefaultActionOnDoubleClick { get; set; }

        protected override void OnDoubleClick(System.EventArgs e)
        {
            base.OnDoubleClick(e);
            if (PerformDefaultActionOnDoubleClick && SelectedIndex >= 0)
            {
                Form form = FindForm();
                if (form != null && form.AcceptButton != null)
                {
                    form.AcceptButton.PerformClick();
                }
            }
        }
    }
}
