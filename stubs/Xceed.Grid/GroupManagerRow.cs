// Stand-in for the Xceed Grid for .NET library (Xceed.Grid.GroupManagerRow): the title row of a group;
// TitleFormat's %ColumnTitle% and %GroupTitle% are replaced by the grouping column's title and value.
// The template's row is copied into each group the grid makes; the copies raise the template's
// events (SiblingDataRowsChanged when the group's rows changed, the mouse events over the row).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Xceed.Grid
{
    public class GroupManagerRow : Row
    {
        private Image _backgroundImage;

        public event EventHandler SiblingDataRowsChanged;

        public event MouseEventHandler MouseDown;

        public event MouseEventHandler MouseMove;

        public event EventHandler MouseLeave;

        public string TitleFormat { get; set; }

        /// <summary>The title of the row's group (null while the group has none of its own).</summary>
        public string Title
        {
            get { return ParentGroup == null ? null : ParentGroup.Title; }
        }

        /// <summary>The group the row is the title of (null for a template's row).</summary>
        public Group ParentGroup { get; private set; }

        /// <summary>An image drawn on the row, where BackgroundImageAlignment puts it.</summary>
        public Image BackgroundImage
        {
            get { return _backgroundImage; }
            set
            {
                _backgroundImage = value;
                if (ParentGroup != null && ParentGroup.Grid != null)
                {
                    ParentGroup.Grid.Invalidate();
                }
            }
        }

        public ContentAlignment BackgroundImageAlignment { get; set; }

        public bool CanBeCurrent { get; set; } = true;

        public bool CanBeSelected { get; set; } = true;

        public bool ShowTreeLine { get; set; } = true;

        /// <summary>Where the grid last painted the row (client coordinates).</summary>
        public Rectangle DisplayRectangle { get; internal set; }

        public int Height
        {
            get { return DisplayRectangle.Height; }
        }

        /// <summary>The template row this row was copied from (its events are raised).</summary>
        private GroupManagerRow Template { get; set; }

        internal GroupManagerRow CreateInstance(Group group)
        {
            GroupManagerRow row = new GroupManagerRow();
            row.ParentGroup = group;
            row.Template = this;
            row.TitleFormat = TitleFormat;
            row._backgroundImage = _backgroundImage;
            row.BackgroundImageAlignment = BackgroundImageAlignment;
            row.CanBeCurrent = CanBeCurrent;
            row.CanBeSelected = CanBeSelected;
            row.ShowTreeLine = ShowTreeLine;
            return row;
        }

        private GroupManagerRow Source
        {
            get { return Template ?? this; }
        }

        internal void RaiseSiblingDataRowsChanged()
        {
            EventHandler handler = Source.SiblingDataRowsChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        internal void RaiseMouseDown(MouseEventArgs e)
        {
            MouseEventHandler handler = Source.MouseDown;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        internal void RaiseMouseMove(MouseEventArgs e)
        {
            MouseEventHandler handler = Source.MouseMove;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        internal void RaiseMouseLeave()
        {
            EventHandler handler = Source.MouseLeave;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
