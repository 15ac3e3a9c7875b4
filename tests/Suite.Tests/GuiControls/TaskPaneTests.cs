/*
 * Checks the TaskPane's vertical layout of Expandos. A pane 400 pixels high stacks a navigation
 * expando that fills the remaining space above a tasks expando sized to its header and items. When
 * the tasks expando collapses, the filling one grows by exactly the height given up. With
 * CanCollapse off, the tasks expando stays expanded.
 */
using System.Windows.Forms;
using PrireLin.Components.GUI.NativeControls.XPExplorerBar;
using Xunit;

namespace Suite.Tests.GuiControls
{
    public class TaskPaneTests
    {
        [Fact]
        public void ExpandosStackAndTheFillingOneTakesWhatTheCollapsedOneGivesUp()
        {
            using (TaskPane pane = new TaskPane())
            {
                pane.Size = new System.Drawing.Size(200, 400);
                // FillRemainingSpace makes this expando take whatever height the others leave in
                // the pane.
                Expando navigation = new Expando { SizeMode = ExpandoSizeMode.FillRemainingSpace, AutoLayout = true };
                Expando tasks = new Expando { SizeMode = ExpandoSizeMode.RequestedHeight, AutoLayout = true };
                TaskItem task = new TaskItem { Text = "Reset", Height = 18 };
                tasks.Items.AddRange(new Control[] { task, new TaskItem { Text = "Print", Height = 18 } });
                pane.Expandos.AddRange(new[] { navigation, tasks });
                pane.PerformLayout();

                Assert.True(tasks.Top > navigation.Bottom);
                // Requested height = 25 (header) + 20 + 2 items × (18 item height + 6 spacing) =
                // 93.
                Assert.Equal(25 + 20 + 2 * (18 + 6), tasks.Height);
                int filled = navigation.Height;
                // In a 400-pixel pane, with 93 used by tasks, the filling expando gets more than
                // 200.
                Assert.True(filled > 200);

                tasks.Collapsed = true;
                Assert.False(task.Visible);
                Assert.Equal(25, tasks.Height);
                // Collapsing shrinks tasks from 93 to its 25-pixel header, and navigation grows by
                // the freed 68 pixels.
                Assert.Equal(filled + 93 - 25, navigation.Height);

                // With CanCollapse false, the later Collapsed = true is ignored and the task items
                // stay visible.
                tasks.CanCollapse = false;
                tasks.Collapsed = false;
                tasks.Collapsed = true;
                Assert.False(tasks.Collapsed);
                Assert.True(task.Visible);
            }
        }
    }
}
