// Stand-in for the Xceed Grid for .NET library (Xceed.Grid.Viewers.ImageViewer), which cannot be had here:
// shows a cell whose value is an image as that image, without text.
using System.Drawing;

namespace Xceed.Grid.Viewers
{
    public class ImageViewer : CellViewerManager
    {
        protected override string GetTextCore(object value, CellTextFormatInfo formatInfo, GridElement gridElement)
        {
            return string.Empty;
        }

        protected override Image GetImageCore(object value, CellImageFormatInfo formatInfo, GridElement gridElement)
        {
            return value as Image;
        }
    }
}
