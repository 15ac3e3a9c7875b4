// Stand-in for the Xceed SmartUI for .NET library (the layout of a smart item collection), which cannot
// be had here: Refresh lays the items of the control out again.
namespace Xceed.SmartUI
{
    public class SmartItemLayout
    {
        private readonly SmartControl _control;

        internal SmartItemLayout(SmartControl control)
        {
            _control = control;
        }

        public void Refresh()
        {
            if (_control != null)
            {
                _control.PerformLayout();
                _control.Invalidate();
            }
        }
    }
}
