// Stand-in for the Xceed SmartUI for .NET library (Xceed.SmartUI.Controls.OptionList.Node), which
// cannot be had here: a group entry of an option list (a menu) that holds option items in Items.
namespace Xceed.SmartUI.Controls.OptionList
{
    public class Node : SmartItem
    {
        public Node()
        {
        }

        public Node(string text)
            : base(text)
        {
        }
    }
}
