using System;
using System.Drawing;
using System.Windows.Forms;

namespace PrireLin.Components.GUI.NativeControls
{
    /// <summary>
    /// The size an auto-sized control takes in the direction(s) it may grow: the other
    /// dimension keeps the control's current size.
    /// </summary>
    internal static class AutoSizing
    {
        public static Size Limit(AutoSizeDirection direction, Size current, Size preferred)
        {
            switch (direction)
            {
                case AutoSizeDirection.Vertical:
                    return new Size(current.Width, preferred.Height);
                case AutoSizeDirection.Horizontal:
                    return new Size(preferred.Width, current.Height);
                case AutoSizeDirection.AutoSizeNone:
                    return current;
                default:
                    return preferred;
            }
        }

        /// <summary>
        /// The size a container with the given preferred size takes, in height at least what its
        /// child controls need: the docked ones one above the other, the others down to their
        /// lowest bottom edge.
        /// </summary>
        public static Size Limit(AutoSizeDirection direction, Control container, Size preferred)
        {
            if (direction != AutoSizeDirection.Horizontal)
            {
                preferred = new Size(preferred.Width, Math.Max(preferred.Height, ContentHeight(container)));
            }
            return Limit(direction, container.Size, preferred);
        }

        public static int ContentHeight(Control container)
        {
            int docked = 0;
            int free = 0;
            foreach (Control control in container.Controls)
            {
                if (!control.Visible && control.IsHandleCreated)
                {
                    continue;
                }
                int height = control.AutoSize
                    ? Math.Max(control.Height, control.GetPreferredSize(new Size(control.Width, 0)).Height)
                    : control.Height;
                if (control.Dock == DockStyle.Top || control.Dock == DockStyle.Bottom)
                {
                    docked += height;
                }
                else if (control.Dock == DockStyle.None)
                {
                    free = Math.Max(free, control.Top + height + control.Margin.Bottom);
                }
            }
            return Math.Max(docked + container.Padding.Vertical, free + container.Padding.Bottom);
        }
    }
}
