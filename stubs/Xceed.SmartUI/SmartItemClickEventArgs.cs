// Stand-in for the Xceed SmartUI for .NET library (Xceed.SmartUI.SmartItemClickEventArgs), which cannot be had
// here: the data of a click on a smart item, naming the item clicked.
using System;

namespace Xceed.SmartUI
{
    public class SmartItemClickEventArgs : EventArgs
    {
        public SmartItemClickEventArgs(SmartItem item)
        {
            this.Item = item;
        }

        public SmartItem Item { get; private set; }
    }
}
