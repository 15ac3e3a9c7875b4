/*
 * Extends the offline segment-general container with two online-persistent values: the date of the
 * last history export and a commissioned-check flag that defaults to true. Decoration runs the
 * base setup first and then changes session handling for the export date only.
 */
using PrireLin.Frameworks.DataObjects;

namespace Briririx.Adm.DeviceModel.Container.DmaSegment
{
    [DeviceModelOnlyContainer]
    public class SegmentGeneralOnlineContainerBase : SegmentGeneralOfflineContainer
    {
        #region Constant Data Objects

        [ConstantHelpAttribute(
            "Briririx.Adm.DeviceModel",
            "HistoryExport_LastExportDateHelp",
            "619140fa-2bb2-4587-9b00-fa35560da3f4",
            "Indicates the date of the last complete history data export.",
            "Indicates the date of the last valid history data export process.")]
        [ConstantLabelAttribute(
            "Briririx.Adm.DeviceModel",
            "HistoryExport_LastExportDate",
            "932287b6-c744-43a2-902d-bde36bc1ed12",
            "Last export date",
            "Indicates the date of the last valid history data export process.")]
        [OnlinePersistentAttribute]
        [NoConstraintsAttribute]
        public DateTimeDataObject LastHistoryExportDate;

        /// <summary>
        /// No constraints apply, so this flag only leaves its default of true when something writes
        /// it.
        /// </summary>
        [OnlinePersistentAttribute]
        [ConstantBooleanDefaultAttribute(true)]
        [NoConstraintsAttribute]
        public BooleanDataObject CommissionedCheckEnabled;

        #endregion

        #region Decoration

        public override void Decorate(string name,
            bool forceInternal,
            DecorationFinishedHandler initializationFinished,
            bool isSession)
        {
            // Base decoration runs first; the field is only adjusted once that has finished.
            base.Decorate(name, forceInternal, initializationFinished, isSession);

            // Only the export date gets this flag; CommissionedCheckEnabled keeps the handling set
            // by the base.
            LastHistoryExportDate.BypassSessionManagement = true;
        }
        #endregion
    }
}
