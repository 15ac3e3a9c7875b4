/*
 * Lays out its expandos as a vertical stack inside the pane's padding, each as wide as the padded
 * client area, and paints a vertical gradient behind them from TaskPaneSettings. OnLayout runs in
 * two passes: the first adds up the margins and the heights of non-filling expandos, and the
 * second places each expando with its share. The nested collection mirrors every insert and remove
 * into Controls and relayouts, and EndInit lays out once more after designer initialization.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace PrireLin.Components.GUI.NativeControls.XPExplorerBar
{
    /// <summary>
    /// A pane of expandos, stacked from the top at the width of the pane; the expandos with the
    /// Fill size mode share the height the others leave.
    /// </summary>
    public class TaskPane : ScrollableControl, ISupportInitialize
    {
        private readonly ExpandoCollection _expandos;
        private readonly TaskPaneSettings _customSettings = new TaskPaneSettings();

        public TaskPane()
        {
            _expandos = new ExpandoCollection(this);
            Padding = new System.Windows.Forms.Padding(12);
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ExpandoCollection Expandos
        {
            get { return _expandos; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TaskPaneSettings CustomSettings
        {
            get { return _customSettings; }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            int width = Math.Max(0, ClientSize.Width - Padding.Horizontal);
            int fixedHeight = 0;
            int filling = 0;
            foreach (Expando expando in _expandos)
            {
                if (!expando.Visible)
                {
                    continue;
                }
                // Margins count for every visible expando, filling or not.
                fixedHeight += expando.CustomSettings.Margin.Vertical;
                if (expando.SizeMode == ExpandoSizeMode.Fill && !expando.Collapsed)
                {
                    filling++;
                }
                else
                {
                    // Collapsed expandos take their preferred height whatever their size mode;
                    // Manual ones keep their current Height.
                    fixedHeight += expando.SizeMode == ExpandoSizeMode.AutoHeight || expando.Collapsed ? expando.PreferredHeight : expando.Height;
                }
            }
            // Worked example: client height 400, padding 12 all round, fixed 176 and two fillers
            // give (400 - 24 - 176) / 2 = 100 each; the division truncates, and a negative
            // remainder gives 0.
            int fillHeight = filling == 0 ? 0 : Math.Max(0, (ClientSize.Height - Padding.Vertical - fixedHeight) / filling);
            int y = Padding.Top;
            foreach (Expando expando in _expandos)
            {
                if (!expando.Visible)
                {
                    continue;
                }
                // A filler never shrinks below its preferred height, so the stack can run past the
                // bottom when space is short.
                int height = expando.SizeMode == ExpandoSizeMode.Fill && !expando.Collapsed ? Math.Max(fillHeight, expando.PreferredHeight)
                    : expando.SizeMode == ExpandoSizeMode.AutoHeight || expando.Collapsed ? expando.PreferredHeight : expando.Height;
                y += expando.CustomSettings.Margin.Top;
                expando.SetBounds(Padding.Left, y, width, height);
                y += height + expando.CustomSettings.Margin.Bottom;
            }
            base.OnLayout(levent);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // LinearGradientBrush rejects an empty rectangle, so a zero-sized pane paints nothing.
            if (ClientRectangle.Width == 0 || ClientRectangle.Height == 0)
            {
                return;
            }
            using (Brush brush = new LinearGradientBrush(ClientRectangle, _customSettings.GradientStartColor, _customSettings.GradientEndColor, LinearGradientMode.Vertical))
            {
                e.Graphics.FillRectangle(brush, ClientRectangle);
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            // Lays out once more after designer initialization, with all properties set.
            PerformLayout();
        }

        /// <summary>The expandos of a task pane, from the top.</summary>
        public class ExpandoCollection : Collection<Expando>
        {
            private readonly TaskPane _owner;

            internal ExpandoCollection(TaskPane owner)
            {
                _owner = owner;
            }

            public void AddRange(Expando[] expandos)
            {
                foreach (Expando expando in expandos)
                {
                    Add(expando);
                }
            }

            protected override void InsertItem(int index, Expando item)
            {
                base.InsertItem(index, item);
                _owner.Controls.Add(item);
                // Each insert relayouts, so AddRange lays out once per added expando.
                _owner.PerformLayout();
            }

            protected override void RemoveItem(int index)
            {
                // Removed from Controls before the base removal, while this[index] still names the
                // item.
                _owner.Controls.Remove(this[index]);
                base.RemoveItem(index);
                _owner.PerformLayout();
            }
        }
    }
}
