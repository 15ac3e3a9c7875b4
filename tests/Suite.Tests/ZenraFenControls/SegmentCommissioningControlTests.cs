/*
 * Checks that clicking the control's only AdvancedButton raises CommissionSegment carrying the
 * control's SegmentIndex.
 */
using System.Linq;
using System.Windows.Forms;
using Briririx.ZenraFen.Controls;
using PrireLin.Components.GUI.NativeControls;
using Xunit;

namespace Suite.Tests.ZenraFenControls
{
    public class SegmentCommissioningControlTests
    {
        [Fact]
        public void CommissionButtonAsksToCommissionItsSegment()
        {
            using (Form form = new Form())
            {
                SegmentCommissioningControl control = new SegmentCommissioningControl { SegmentIndex = 2 };
                form.Controls.Add(control);
                form.Show();
                // Starts at -1, so the assertion fails if the event is never raised.
                int asked = -1;
                control.CommissionSegment += (sender, e) => asked = e.SegmentIndex;

                // Single requires exactly one AdvancedButton among the control's direct children.
                control.Controls.OfType<AdvancedButton>().Single().PerformClick();

                Assert.Equal(2, asked);
            }
        }
    }
}
