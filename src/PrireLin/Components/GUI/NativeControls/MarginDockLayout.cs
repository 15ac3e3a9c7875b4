using System;
using System.Drawing;
using System.Windows.Forms;

namespace PrireLin.Components.GUI.NativeControls
{
    /// <summary>
    /// The layout of the panels the forms lay their sections out on: controls docked at the top
    /// take their place within their margins, controls docked at the bottom their side margins (the designers place a label docked at the top beside
    /// a row's buttons by its left margin, and space rows docked at the top by their bottom
    /// margin, a margin they set); other controls as the default layout places them.
    /// </summary>
    internal static class MarginDockLayout
    {
        /// <summary>Moves the parent's controls docked at the top within their margins.</summary>
        public static void Layout(Control parent)
        {
            // (a hidden parent's controls all read hidden: laid out once it shows)
            if (!parent.Visible)
            {
                return;
            }
            // (where the default layout has placed them, one below the other)
            int top = parent.DisplayRectangle.Top;
            for (int index = parent.Controls.Count - 1; index >= 0; index--)
            {
                Control control = parent.Controls[index];
                if (control.Visible && control.Dock == DockStyle.Top)
                {
                    Padding margin = Set(control);
                    control.SetBounds(control.Left + margin.Left, top + margin.Top, Math.Max(0, control.Width - margin.Horizontal), control.Height);
                    top = control.Bottom + margin.Bottom;
                }
                else if (control.Visible && control.Dock == DockStyle.Bottom)
                {
                    // (a control docked at the bottom keeps the room its margin asks for at its sides)
                    Padding margin = Set(control);
                    control.SetBounds(control.Left + margin.Left, control.Top, Math.Max(0, control.Width - margin.Horizontal), control.Height);
                }
            }
        }

        /// <summary>
        /// The margin the designer has set (a control's default margin does not count: the
        /// designers stack such controls without a gap).
        /// </summary>
        private static Padding Set(Control control)
        {
            return System.ComponentModel.TypeDescriptor.GetProperties(control)["Margin"].ShouldSerializeValue(control) ? control.Margin : Padding.Empty;
        }

        /// <summary>The preferred size the default layout gives, grown to the docked controls with their margins.</summary>
        public static Size Grow(Control parent, Size preferred)
        {
            foreach (Control control in parent.Controls)
            {
                if (control.Visible && control.Dock == DockStyle.Top)
                {
                    preferred.Height = Math.Max(preferred.Height, control.Bottom + Set(control).Bottom + parent.Padding.Bottom);
                }
            }
            return preferred;
        }
    }
}
