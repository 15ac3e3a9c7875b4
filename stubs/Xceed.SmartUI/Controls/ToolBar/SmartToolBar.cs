// Stand-in for the Xceed SmartUI for .NET library (Xceed.SmartUI.Controls.ToolBar.SmartToolBar), which
// cannot be had here: a smart control that shows its tools side by side (image then text, a checked
// check tool framed, separators as a line, disabled tools grey); a click on an enabled tool raises its
// Click (a check tool toggles, a menu tool drops down its items).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Xceed.SmartUI.Controls.ToolBar
{
    public class SmartToolBar : SmartControl
    {
        private const int Gap = 6;

        public SmartToolBar()
        {
            BackColor = SystemColors.Control;
        }

        public SmartToolBar(IContainer container)
            : base(container)
        {
            BackColor = SystemColors.Control;
        }

        /// <summary>The tools shown, each with where it stands.</summary>
        private List<KeyValuePair<SmartItem, Rectangle>> Layout()
        {
            List<KeyValuePair<SmartItem, Rectangle>> tools = new List<KeyValuePair<SmartItem, Rectangle>>();
            int x = 2;
            foreach (SmartItem item in Items)
            {
                if (!item.Visible)
                {
                    continue;
                }
                int width = item is SeparatorTool ? Gap : TextRenderer.MeasureText(item.Text, Font).Width + (item.Image != null ? item.Image.Width + 2 : 0) + Gap;
                tools.Add(new KeyValuePair<SmartItem, Rectangle>(item, new Rectangle(x, 2, width, Math.Max(0, ClientSize.Height - 4))));
                x += width + 2;
            }
            return tools;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            foreach (KeyValuePair<SmartItem, Rectangle> tool in Layout())
            {
                if (tool.Value.Contains(e.Location) && tool.Key.Enabled && !(tool.Key is SeparatorTool))
                {
                    tool.Key.PerformClick();
                    return;
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            foreach (KeyValuePair<SmartItem, Rectangle> tool in Layout())
            {
                SmartItem item = tool.Key;
                Rectangle bounds = tool.Value;
                if (item is SeparatorTool)
                {
                    e.Graphics.DrawLine(SystemPens.ControlDark, bounds.X + Gap / 2, bounds.Top, bounds.X + Gap / 2, bounds.Bottom);
                    continue;
                }
                if (item is CheckTool && ((CheckTool)item).Checked)
                {
                    e.Graphics.DrawRectangle(SystemPens.Highlight, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
                }
                int x = bounds.X + Gap / 2;
                if (item.Image != null)
                {
                    e.Graphics.DrawImage(item.Image, x, bounds.Y + (bounds.Height - item.Image.Height) / 2, item.Image.Width, item.Image.Height);
                    x += item.Image.Width + 2;
                }
                TextRenderer.DrawText(e.Graphics, item.Text, Font, new Rectangle(x, bounds.Y, bounds.Right - x, bounds.Height),
                    item.Enabled ? ForeColor : SystemColors.GrayText, TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            }
        }
    }
}
