using System;
using System.ComponentModel;
using System.Drawing;

namespace PrireLin.Components.GUI.NativeControls
{
    /// <summary>
    /// The header caption of a <see cref="GroupingSection"/>: its text and font style.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class GroupingSectionCaption
    {
        private string _text = string.Empty;
        private FontStyle _fontStyle = FontStyle.Regular;

        /// <summary>
        /// Raised when the text or the font style changes.
        /// </summary>
        public event EventHandler Changed;

        public string Text
        {
            get { return _text; }
            set
            {
                _text = value ?? string.Empty;
                OnChanged();
            }
        }

        public FontStyle FontStyle
        {
            get { return _fontStyle; }
            set
            {
                _fontStyle = value;
                OnChanged();
            }
        }

        /// <summary>Where the caption stands in a header bar.</summary>
        public System.Windows.Forms.HorizontalAlignment Alignment
        {
            get { return _alignment; }
            set
            {
                _alignment = value;
                OnChanged();
            }
        }

        private System.Windows.Forms.HorizontalAlignment _alignment = System.Windows.Forms.HorizontalAlignment.Left;

        private void OnChanged()
        {
            EventHandler handler = Changed;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
