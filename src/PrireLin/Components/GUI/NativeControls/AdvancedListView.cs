using System;
using System.Windows.Forms;

namespace PrireLin.Components.GUI.NativeControls
{
    /// <summary>
    /// A list view that tells of a change of its selection once (SelectionChanged), where the
    /// Windows Forms list view raises SelectedIndexChanged for every item that is deselected and
    /// selected.
    /// </summary>
    public class AdvancedListView : ListView
    {
        private bool _selectionChangePending;

        public event EventHandler SelectionChanged;

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (!_selectionChangePending && IsHandleCreated)
            {
                _selectionChangePending = true;
                BeginInvoke(new MethodInvoker(RaiseSelectionChanged));
            }
            else if (!IsHandleCreated)
            {
                RaiseSelectionChanged();
            }
        }

        private void RaiseSelectionChanged()
        {
            _selectionChangePending = false;
            EventHandler handler = SelectionChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
