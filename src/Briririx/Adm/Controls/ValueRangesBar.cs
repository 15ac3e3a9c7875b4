using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Briririx.Adm.Controls
{
    /// <summary>
    /// A horizontal bar of a measured value between BarLowLimit and BarHighLimit: the value ranges
    /// (e.g. excellent, good, maintenance required) as coloured bands under the bar, the current
    /// value as a bar of BarColor from the low limit, the minimum and maximum measured so far as
    /// markers (ShowMinMaxValues) and the current value as text right of the bar. A value of NaN
    /// is not drawn. Each change invalidates the control, so that a grid cell showing it repaints.
    /// </summary>
    public class ValueRangesBar : Control
    {
        private const int TextWidth = 56;
        private const int BandHeight = 3;
        private const int MarkerWidth = 2;

        private readonly BarRangeCollection _barRanges;
        private Color _barColor = Color.FromArgb(255, 255, 48);
        private int _barHeight = 6;
        private double _barLowLimit;
        private double _barHighLimit = 100;
        private double _currentValue = double.NaN;
        private double _minValue = double.NaN;
        private double _maxValue = double.NaN;
        private string _currentValueFormatString;
        private string _minValueFormatString;
        private string _maxValueFormatString;
        private bool _showMinMaxValues;

        public ValueRangesBar()
        {
            _barRanges = new BarRangeCollection(this);
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        /// <summary>The value ranges, drawn in their order (a later one over an earlier one).</summary>
        public BarRangeCollection BarRanges
        {
            get { return _barRanges; }
        }

        public Color BarColor
        {
            get { return _barColor; }
            set { _barColor = value; Invalidate(); }
        }

        /// <summary>The height of the value bar in pixels.</summary>
        public int BarHeight
        {
            get { return _barHeight; }
            set { _barHeight = Math.Max(1, value); Invalidate(); }
        }

        /// <summary>The value at the left end of the bar.</summary>
        public double BarLowLimit
        {
            get { return _barLowLimit; }
            set { _barLowLimit = value; Invalidate(); }
        }

        /// <summary>The value at the right end of the bar.</summary>
        public double BarHighLimit
        {
            get { return _barHighLimit; }
            set { _barHighLimit = value; Invalidate(); }
        }

        public double CurrentValue
        {
            get { return _currentValue; }
            set { _currentValue = value; Invalidate(); }
        }

        /// <summary>The smallest value measured (NaN: none).</summary>
        public double MinValue
        {
            get { return _minValue; }
            set { _minValue = value; Invalidate(); }
        }

        /// <summary>The greatest value measured (NaN: none).</summary>
        public double MaxValue
        {
            get { return _maxValue; }
            set { _maxValue = value; Invalidate(); }
        }

        /// <summary>The composite format ("{0:0.0} V") of the current value's text; null: the value as it is.</summary>
        public string CurrentValueFormatString
        {
            get { return _currentValueFormatString; }
            set { _currentValueFormatString = value; Invalidate(); }
        }

        public string MinValueFormatString
        {
            get { return _minValueFormatString; }
            set { _minValueFormatString = value; Invalidate(); }
        }

        public string MaxValueFormatString
        {
            get { return _maxValueFormatString; }
            set { _maxValueFormatString = value; Invalidate(); }
        }

        /// <summary>Whether the minimum and maximum markers are drawn.</summary>
        public bool ShowMinMaxValues
        {
            get { return _showMinMaxValues; }
            set { _showMinMaxValues = value; Invalidate(); }
        }

        /// <summary>As high as the value bar with the range bands below it, or the text, whichever is higher.</summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            int height = Math.Max(_barHeight + BandHeight + 2, Font.Height) + Padding.Vertical;
            return new Size(proposedSize.Width > 0 && proposedSize.Width < int.MaxValue ? proposedSize.Width : 120, height);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            PaintForeGround(e.Graphics, ClientRectangle);
        }

        /// <summary>Draws the bar into the rectangle (a grid cell draws it this way without showing the control).</summary>
        public void PaintForeGround(Graphics graphics, Rectangle bounds)
        {
            Rectangle inner = new Rectangle(bounds.X + Padding.Left, bounds.Y + Padding.Top,
                                            bounds.Width - Padding.Horizontal, bounds.Height - Padding.Vertical);
            Rectangle barArea = new Rectangle(inner.X, inner.Y, Math.Max(0, inner.Width - TextWidth), inner.Height);
            int barTop = barArea.Y + (barArea.Height - _barHeight - BandHeight) / 2;
            Color foreColor = Enabled ? ForeColor : SystemColors.GrayText;

            using (Pen frame = new Pen(Enabled ? SystemColors.ControlDark : SystemColors.ControlLight))
            {
                graphics.DrawRectangle(frame, barArea.X, barTop, Math.Max(0, barArea.Width - 1), _barHeight);
            }
            foreach (BarRange range in _barRanges)
            {
                if (double.IsNaN(range.LowLimit) && double.IsNaN(range.HighLimit))
                {
                    continue;
                }
                int left = XOf(double.IsNaN(range.LowLimit) ? _barLowLimit : range.LowLimit, barArea);
                int right = XOf(double.IsNaN(range.HighLimit) ? _barHighLimit : range.HighLimit, barArea);
                using (Brush band = new SolidBrush(Enabled ? range.Color : SystemColors.ControlDark))
                {
                    graphics.FillRectangle(band, left, barTop + _barHeight + 1, Math.Max(1, right - left), BandHeight);
                }
            }
            if (!double.IsNaN(_currentValue))
            {
                int right = XOf(_currentValue, barArea);
                using (Brush bar = new SolidBrush(Enabled ? _barColor : SystemColors.ControlLight))
                {
                    graphics.FillRectangle(bar, barArea.X + 1, barTop + 1, Math.Max(0, right - barArea.X - 1), _barHeight - 1);
                }
            }
            if (_showMinMaxValues)
            {
                using (Brush marker = new SolidBrush(foreColor))
                {
                    foreach (double value in new[] { _minValue, _maxValue })
                    {
                        if (!double.IsNaN(value))
                        {
                            graphics.FillRectangle(marker, XOf(value, barArea) - MarkerWidth / 2, barTop - 1, MarkerWidth, _barHeight + 2);
                        }
                    }
                }
            }
            Rectangle textArea = new Rectangle(barArea.Right, inner.Y, inner.Right - barArea.Right, inner.Height);
            TextRenderer.DrawText(graphics, Format(_currentValueFormatString, _currentValue), Font, textArea, foreColor,
                                  TextFormatFlags.Right | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
        }

        /// <summary>The x position of the value on the bar, clipped to its ends.</summary>
        private int XOf(double value, Rectangle barArea)
        {
            double span = _barHighLimit - _barLowLimit;
            double ratio = span == 0 ? 0 : (value - _barLowLimit) / span;
            ratio = Math.Max(0, Math.Min(1, ratio));
            return barArea.X + (int)Math.Round(ratio * Math.Max(0, barArea.Width - 1));
        }

        private static string Format(string format, double value)
        {
            if (double.IsNaN(value))
            {
                return string.Empty;
            }
            return string.IsNullOrEmpty(format) ? value.ToString(CultureInfo.CurrentCulture) : string.Format(format, value);
        }

        /// <summary>Adds the identifiers of what the bar shows (its values and ranges) for accessibility tools.</summary>
        public void GetAccessibleObjects(StringCollection objectIdentifiers)
        {
            objectIdentifiers.Add("CurrentValue");
            if (_showMinMaxValues)
            {
                objectIdentifiers.Add("MinValue");
                objectIdentifiers.Add("MaxValue");
            }
            foreach (BarRange range in _barRanges)
            {
                objectIdentifiers.Add(range.Id);
            }
        }

        /// <summary>The text of what the identifier names (a value, or a range's limits), or null if the bar has no such object.</summary>
        public object GetAccessibleObject(string objectIdentifier)
        {
            switch (objectIdentifier)
            {
                case "CurrentValue":
                    return Format(_currentValueFormatString, _currentValue);
                case "MinValue":
                    return Format(_minValueFormatString, _minValue);
                case "MaxValue":
                    return Format(_maxValueFormatString, _maxValue);
            }
            BarRange range = _barRanges[objectIdentifier];
            return range == null ? null : Format(_minValueFormatString, range.LowLimit) + " .. " + Format(_maxValueFormatString, range.HighLimit);
        }

        /// <summary>
        /// A value range of the bar: its colour, limits (NaN: not set) and the tooltip format that
        /// describes it ({0} lower bound, {1} upper bound, {2} unit).
        /// </summary>
        public class BarRange
        {
            private double _lowLimit = double.NaN;
            private double _highLimit = double.NaN;

            public BarRange(string id, Color color, string tooltip)
            {
                Id = id;
                Color = color;
                Tooltip = tooltip;
            }

            public string Id { get; private set; }

            public Color Color { get; private set; }

            public string Tooltip { get; set; }

            public double LowLimit
            {
                get { return _lowLimit; }
                set { _lowLimit = value; Changed(); }
            }

            public double HighLimit
            {
                get { return _highLimit; }
                set { _highLimit = value; Changed(); }
            }

            internal ValueRangesBar Owner { get; set; }

            private void Changed()
            {
                if (Owner != null)
                {
                    Owner.Invalidate();
                }
            }
        }

        /// <summary>The ranges of a bar, by position or by id.</summary>
        public class BarRangeCollection : List<BarRange>
        {
            private readonly ValueRangesBar _owner;

            internal BarRangeCollection(ValueRangesBar owner)
            {
                _owner = owner;
            }

            /// <summary>The range of that id, or null.</summary>
            public BarRange this[string id]
            {
                get { return Find(range => range.Id == id); }
            }

            public new BarRange this[int index]
            {
                get { return base[index]; }
            }

            public void AddRange(params BarRange[] ranges)
            {
                foreach (BarRange range in ranges)
                {
                    range.Owner = _owner;
                    Add(range);
                }
                _owner.Invalidate();
            }
        }
    }
}
