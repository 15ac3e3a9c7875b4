using System.Drawing;
using System.Windows.Forms;
using global::Xceed.Grid;
using global::Xceed.Grid.Viewers;

namespace PrireLin.Components.GUI.Xceed.Grid
{
    /// <summary>
    /// Shows a cell whose value is an image as that image, in grey while the grid is disabled (as a
    /// disabled control shows its images).
    /// </summary>
    public class GrayscaleImageViewer : ImageViewer
    {
        protected override Image GetImageCore(object value, CellImageFormatInfo formatInfo, GridElement gridElement)
        {
            Image image = base.GetImageCore(value, formatInfo, gridElement);
            Cell cell = gridElement as Cell;
            GridControl grid = cell == null || cell.ParentRow == null ? null : cell.ParentRow.GridControl;
            if (image == null || grid == null || grid.Enabled)
            {
                return image;
            }
            Bitmap grey = new Bitmap(image.Width, image.Height);
            using (Graphics g = Graphics.FromImage(grey))
            {
                ControlPaint.DrawImageDisabled(g, image, 0, 0, Color.Transparent);
            }
            return grey;
        }
    }
}
