// Stand-in for the Xceed Grid for .NET library (Xceed.Grid.Viewers.ImageViewer), which cannot be had here:
// shows a cell whose value is an image as that image, without text.
using System.Drawing;

namespace Xceed.Grid.Viewers
{
    public class ImageViewer : CellViewerManager
    {
        public override string GetText(object value)
        {
            return string.Empty;
        }

        public override Image GetImage(object value)
        {
            return value as Image;
        }
    }
}
