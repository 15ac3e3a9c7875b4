using System.Drawing;
using System.Windows.Forms;

namespace PrireLin.Components.GUI.NativeControls
{
    /// <summary>Image conversions the controls need to show their state.</summary>
    public static class ImageProcessing
    {
        /// <summary>A new image: the image as a disabled control shows it (greyed); the image itself is left as it is.</summary>
        public static Image ConvertToDisabledR(Image image)
        {
            Bitmap disabled = new Bitmap(image.Width, image.Height);
            using (Graphics graphics = Graphics.FromImage(disabled))
            {
                ControlPaint.DrawImageDisabled(graphics, image, 0, 0, Color.Transparent);
            }
            return disabled;
        }
    }
}
