// Stand-in for the Xceed SmartUI for .NET library (Xceed.SmartUI.SmartItemClickEventHandler), which cannot be
// had here: the handler of a click on a smart item.
namespace Xceed.SmartUI
{
    public delegate void SmartItemClickEventHandler(object sender, SmartItemClickEventArgs e);
}
