// Stand-in for the Xceed SmartUI for .NET library (Xceed.SmartUI.Controls.TreeView.Node), which cannot
// be had here: a node of a smart tree view, holding its child nodes in Items.
namespace Xceed.SmartUI.Controls.TreeView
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

        public Node(string text, int imageIndex)
            : base(text)
        {
            this.ImageIndex = imageIndex;
        }

        public int ImageIndex { get; set; }
    }
}
