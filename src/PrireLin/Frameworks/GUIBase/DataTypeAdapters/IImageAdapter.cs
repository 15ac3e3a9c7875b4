using System.Drawing;
using System.Windows.Forms;

namespace PrireLin.Frameworks.GUIBase.DataTypeAdapters
{
    /// <summary>A data type adapter that shows its value as an image.</summary>
    public interface IImageAdapter
    {
        Image ImageValue { get; }

        HorizontalAlignment DefaultImageAlignment { get; }

        /// <summary>What the image stands for, for accessibility.</summary>
        object ImageAccessibleValue { get; }
    }
}
