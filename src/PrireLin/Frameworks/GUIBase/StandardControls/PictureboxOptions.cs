using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PrireLin.Frameworks.GUIBase.StandardControls
{
    /// <summary>
    /// The settings of the picture inside a picture parameter control: its size and on which
    /// side of the control's area it stands.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class PictureboxOptions
    {
        private readonly Control _owner;
        private HorizontalAlignment _alignment = HorizontalAlignment.Left;

        public PictureboxOptions(Control owner)
        {
            _owner = owner;
        }

        public Size Size { get; set; }

        public HorizontalAlignment Alignment
        {
            get { return _alignment; }
            set
            {
                _alignment = value;
                _owner.PerformLayout();
            }
        }
    }
}
