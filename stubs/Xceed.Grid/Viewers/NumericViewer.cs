// Stand-in for the Xceed Grid for .NET library (Xceed.Grid.Viewers.NumericViewer), which cannot be had
// here: shows a numeric cell value in the current culture (whole numbers without decimals by default).
namespace Xceed.Grid.Viewers
{
    public class NumericViewer : TextViewer
    {
        public NumericViewer()
            : base("G")
        {
        }
    }
}
