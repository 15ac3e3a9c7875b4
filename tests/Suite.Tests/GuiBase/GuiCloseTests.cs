/*
 * Checks that a close request leaves the form open while the GUI manager's Close handler cancels
 * it with a delayed result. The form stays open until the stored answer delegate is called with
 * true.
 */
using System.Windows.Forms;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using Xunit;

namespace Suite.Tests.GuiBase
{
    public class GuiCloseTests
    {
        [Fact]
        public void AGuiThatDelaysItsCloseStaysOpenUntilItsAnswerAllowsIt()
        {
            using (Form form = new Form())
            using (BaseForm gui = new BaseForm())
            {
                form.Controls.Add(gui);
                SequenceResultDelegate answer = null;
                gui.GuiManager.Close += (sender, e) =>
                {
                    e.Cancel = true;
                    e.DelayedResult = true;
                    // Each Close raises this handler again and replaces the delegate, so
                    // answer(true) below answers the second close.
                    answer = e.DelayedResultDelegate;
                };
                form.Show();

                form.Close();
                Assert.True(form.Visible);
                answer(false);
                Assert.True(form.Visible);

                form.Close();
                answer(true);
                Assert.False(form.Visible);
            }
        }
    }
}
