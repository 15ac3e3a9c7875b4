using BrinoLin.BasicDataTypes;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using Briririx.DataTypes.ZenraFen;
using PrireLin.Frameworks.GUIBase;

namespace Briririx.ZenraFen.Gui.OscilloscopeGui
{
    /// <summary>
    /// The segment mode observer's handler (not in the first commit's files): the selected
    /// segment's H1_MODE is kept as the segment mode and the recording view's overlay follows it.
    /// </summary>
    public partial class OscilloscopeGui
    {
        private void observer_Update(object sender, ObserverUpdateEventArgs e)
        {
            foreach (SubscriptionData update in e.Updates)
            {
                I32Value mode = update.Value as I32Value;
                if (update.ClientReference == SegmentModeSubscriptionId && mode != null)
                {
                    segmentMode = (SegmentModeEnum)mode.Value;
                }
            }
            UpdateOverlayMessage();
        }
    }
}
