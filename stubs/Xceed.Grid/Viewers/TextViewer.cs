// Stand-in for the Xceed Grid for .NET library (Xceed.Grid.Viewers.TextViewer), which cannot be had here:
// shows a cell's value as text, through FormatSpecifier (a .NET format string such as "0.00") when set.
using System;
using System.Globalization;

namespace Xceed.Grid.Viewers
{
    public class TextViewer : CellViewerManager
    {
        public TextViewer()
        {
        }

        public TextViewer(string formatSpecifier)
        {
            FormatSpecifier = formatSpecifier;
        }

        public string FormatSpecifier { get; set; }

        protected override string GetTextCore(object value, CellTextFormatInfo formatInfo, GridElement gridElement)
        {
            IFormattable formattable = value as IFormattable;
            if (formattable != null && !string.IsNullOrEmpty(FormatSpecifier))
                return formattable.ToString(FormatSpecifier, CultureInfo.CurrentCulture);
            return base.GetTextCore(value, formatInfo, gridElement);
        }

        protected override System.Drawing.Image GetImageCore(object value, CellImageFormatInfo formatInfo, GridElement gridElement)
        {
            return null;
        }
    }
}
