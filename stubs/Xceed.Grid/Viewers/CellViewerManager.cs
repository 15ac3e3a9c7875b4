// Stand-in for the Xceed Grid for .NET library (Xceed.Grid.Viewers.CellViewerManager), which cannot be
// had here: what shows a cell's value; the stand-in grid paints a cell with the image and the text its
// column's viewer gives (by default the value's own text, or the value itself when it is an image).
using System.Drawing;

namespace Xceed.Grid.Viewers
{
    public class CellViewerManager
    {
        /// <summary>The text shown for the value (empty for none or for an image).</summary>
        public virtual string GetText(object value)
        {
            return value == null || value is Image ? string.Empty : value.ToString();
        }

        /// <summary>The image shown for the value, null for none.</summary>
        public virtual Image GetImage(object value)
        {
            return value as Image;
        }
    }
}
