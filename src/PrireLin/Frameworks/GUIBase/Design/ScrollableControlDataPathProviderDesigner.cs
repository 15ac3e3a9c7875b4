using System.Windows.Forms.Design;

namespace PrireLin.Frameworks.GUIBase.Design
{
    /// <summary>
    /// The Windows Forms designer of scrollable controls that provide a data path to the
    /// controls inside them (design time only).
    /// </summary>
    public class ScrollableControlDataPathProviderDesigner : ScrollableControlDesigner
    {
    }
}
