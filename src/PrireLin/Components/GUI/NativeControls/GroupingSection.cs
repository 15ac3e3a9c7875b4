using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PrireLin.Components.GUI.NativeControls
{
    /// <summary>
    /// A panel headed by a caption (with a line running from the caption to the right edge, or on a
    /// title bar, as HeaderType says); it groups the controls placed below the caption. A section
    /// with a CollapseType folds its controls away (Collapsed) at a click on its header.
    /// </summary>
    public class GroupingSection : Panel, ISupportInitialize
    {
        /// <summary>
        /// Whether the section hides itself while nothing in it has something to show; sections
        /// that know their controls' data (a parameter section) act on it.
        /// </summary>
        public virtual bool AutoHide { get; set; }

        private readonly GroupingSectionCaption _headerCaption = new GroupingSectionCaption();
        private bool _initializing;
        private Padding _paddingInner;
        private GroupingSectionHeaderType _headerType;
        private bool _collapsed;

        public GroupingSection()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
            _headerCaption.Changed += HeaderCaptionChanged;
        }

        /// <summary>
        /// The space around the grouped controls, below the header: the panel's padding is this
        /// with the header's height added on top.
        /// </summary>
        public Padding PaddingInner
        {
            get { return _paddingInner; }
            set
            {
                _paddingInner = value;
                Padding = new Padding(value.Left, value.Top + Font.Height, value.Right, value.Bottom);
            }
        }

        public GroupingSectionHeaderType HeaderType
        {
            get { return _headerType; }
            set
            {
                _headerType = value;
                Invalidate();
            }
        }

        public GroupingSectionCollapseType CollapseType { get; set; }

        /// <summary>Whether the grouped controls are folded away (only the header shows).</summary>
        public bool Collapsed
        {
            get { return _collapsed; }
            set
            {
                if (_collapsed == value)
                {
                    return;
                }
                _collapsed = value;
                // an auto-sized section takes the header's height (GetPreferredSize), another one
                // is cut to it and gets its height back when unfolded
                if (!AutoSize)
                {
                    if (value)
                    {
                        _expandedHeight = Height;
                        Height = Padding.Top;
                    }
                    else
                    {
                        Height = _expandedHeight;
                    }
                }
                if (Parent != null)
                {
                    Parent.PerformLayout();
                }
                PerformLayout();
                Invalidate();
            }
        }

        private int _expandedHeight;

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (CollapseType != GroupingSectionCollapseType.None && e.Y < Font.Height + 2)
            {
                Collapsed = !Collapsed;
            }
        }

        /// <summary>
        /// The direction in which the section grows while auto-sized: vertically it keeps its width.
        /// </summary>
        public AutoSizeDirection AutoSizeDirection { get; set; }

        /// <summary>Docked controls keep their margins (see <see cref="MarginDockLayout"/>).</summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            MarginDockLayout.Layout(this);
        }

        protected override void OnVisibleChanged(System.EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible)
            {
                PerformLayout();
            }
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            Size size = _collapsed ? new Size(Width, Padding.Top) : MarginDockLayout.Grow(this, base.GetPreferredSize(proposedSize));
            return AutoSizeDirection == AutoSizeDirection.Vertical ? new Size(Width, size.Height) : size;
        }

        /// <summary>
        /// The caption shown in the header.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GroupingSectionCaption HeaderCaption
        {
            get { return _headerCaption; }
        }

        private void HeaderCaptionChanged(object sender, EventArgs e)
        {
            if (!_initializing)
            {
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Font font = new Font(Font, _headerCaption.FontStyle))
            {
                const TextFormatFlags flags = TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis;
                Rectangle textBounds = new Rectangle(Padding.Left, 0, Math.Max(0, Width - Padding.Horizontal), font.Height);
                if (_headerType != GroupingSectionHeaderType.Caption)
                {
                    Rectangle bar = new Rectangle(0, 0, Width, font.Height + 2);
                    Color end = _headerType == GroupingSectionHeaderType.Modern ? BackColor : SystemColors.ActiveCaption;
                    using (System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(bar, SystemColors.ActiveCaption, end, System.Drawing.Drawing2D.LinearGradientMode.Horizontal))
                    {
                        e.Graphics.FillRectangle(brush, bar);
                    }
                    TextFormatFlags barFlags = flags | (_headerCaption.Alignment == HorizontalAlignment.Center ? TextFormatFlags.HorizontalCenter
                        : _headerCaption.Alignment == HorizontalAlignment.Right ? TextFormatFlags.Right : TextFormatFlags.Left);
                    TextRenderer.DrawText(e.Graphics, _headerCaption.Text, font, textBounds, SystemColors.ActiveCaptionText, barFlags);
                    if (_collapsed && CollapseType == GroupingSectionCollapseType.HeaderAndAreaWithSeparator)
                    {
                        e.Graphics.DrawLine(SystemPens.ControlDark, 0, bar.Bottom, Width - 1, bar.Bottom);
                    }
                    return;
                }
                TextRenderer.DrawText(e.Graphics, _headerCaption.Text, font, textBounds, ForeColor, flags);
                int textWidth = _headerCaption.Text.Length > 0
                    ? TextRenderer.MeasureText(e.Graphics, _headerCaption.Text, font, textBounds.Size, flags).Width + 4
                    : 0;
                int lineY = font.Height / 2;
                int lineStart = Padding.Left + textWidth;
                if (lineStart < Width)
                {
                    e.Graphics.DrawLine(SystemPens.ControlDark, lineStart, lineY, Width - 1, lineY);
                    e.Graphics.DrawLine(SystemPens.ControlLightLight, lineStart, lineY + 1, Width - 1, lineY + 1);
                }
            }
        }

        #region ISupportInitialize Members

        public void BeginInit()
        {
            _initializing = true;
        }

        public void EndInit()
        {
            _initializing = false;
            Invalidate();
        }

        #endregion
    }
}
