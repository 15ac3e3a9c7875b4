using BrinoLin.BasicDataTypes;
using Briririx.DataTypes.ZenraFen;
using PrireLin.Frameworks.GUIBase.StandardControls.Grid;
using PrireLin.Services.ProtocolSpecific.FF;

namespace Briririx.ZenraFen.Gui.Diagnosis
{
    /// <summary>
    /// The comparisons of the diagnostic rows' visibility controllers (not in the first commit's
    /// files): a row shows while its status tells of a fault and its block's target mode (the
    /// additional path, MODE_BLK.TARGET or RB_MODE_BLK.TARGET) is not out of service, and the block
    /// type filter lets it through.
    /// </summary>
    public partial class DiagnosticsListControl
    {
        /// <summary>The resource block's field diagnostics: an alarm above AVAILABLE (no alarm).</summary>
        void fieldDiagRowController_CompareSubscriptionData(object sender, CompareSubscriptionValueEventArgs e)
        {
            Compare(sender, e, status => status > (int)FDDiagnosticStateEnum.AVAILABLE);
        }

        /// <summary>A block's overall status from its BLOCK_ERR: any but None.</summary>
        void blockErrorRowController_CompareSubscriptionData(object sender, CompareSubscriptionValueEventArgs e)
        {
            Compare(sender, e, status => status != (int)BlockOverallStatusEnum.None);
        }

        /// <summary>
        /// The ADM's system and segment states of its expert system: any but a good state or a
        /// segment that is not there.
        /// </summary>
        void admAlarmRowController_CompareSubscriptionData(object sender, CompareSubscriptionValueEventArgs e)
        {
            Compare(sender, e, status => status != (int)ExpertSystemStatusEnum.GOOD && status != (int)ExpertSystemStatusEnum.OK
                && status != (int)ExpertSystemStatusEnum.NoSegment && status != (int)ExpertSystemStatusEnum.NONE);
        }

        /// <summary>An IO board input fault: its flag set (the controller's own judgement of a boolean).</summary>
        void ioAlarmRowController_CompareSubscriptionData(object sender, CompareSubscriptionValueEventArgs e)
        {
            Compare(sender, e, null);
        }

        private void Compare(object sender, CompareSubscriptionValueEventArgs e, System.Predicate<int> fault)
        {
            if (!e.IsValid)
            {
                return;
            }
            if (e.DataPath != null && e.DataPath.ToString().EndsWith("TARGET"))
            {
                U32Value target = e.Value as U32Value;
                e.IsValid = target == null || target.Value != (uint)EBlockMode.OOS;
                return;
            }
            I32Value status = e.Value as I32Value;
            if (fault != null && status != null)
            {
                e.IsValid = fault(status.Value);
            }
            if (e.IsValid)
            {
                e.IsValid = CheckFilter(sender);
            }
        }
    }
}
