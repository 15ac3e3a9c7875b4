using System.Drawing;
using System.Windows.Forms;
using BrinoLin.BasicDataTypes;

namespace PrireLin.Frameworks.GUIBase.DataTypeAdapters
{
    /// <summary>
    /// Adapts an enumeration value: its text, and as image the localized image a data object of
    /// image type holds.
    /// </summary>
    public class EnumerationAdapter : DataTypeAdapterBase, IImageAdapter
    {
        /// <summary>The enumeration value (its number), or null while none has arrived.</summary>
        public object Value
        {
            get
            {
                I32Value value = CurrentValue as I32Value;
                return value == null ? null : (object)value.Value;
            }
        }

        public Image ImageValue
        {
            get
            {
                LocalizedImageValue image = CurrentValue as LocalizedImageValue;
                return image != null && resourceManager != null ? resourceManager.GetImage(image.Value) : null;
            }
        }

        public HorizontalAlignment DefaultImageAlignment
        {
            get { return HorizontalAlignment.Center; }
        }

        public object ImageAccessibleValue
        {
            get { return TextValue; }
        }
    }
}
