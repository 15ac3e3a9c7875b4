/*
 * Computes the status shown for one segment from a segment-state record, two lock flags and a
 * segment id. The segment this object stands for comes from a GuiSegmentStatus entry in the
 * destination's context; that index picks which enabled flag to read, and the lock flags count
 * only when the segment-id argument equals it.
 */
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
    public class GuiSegmentStatusRule : ArgumentListeningDependencyBase
    {
        /// <summary>
        /// Arguments in order: a U8 segment id, a locked flag, a lock-owner flag and the
        /// segment-state record; the destination must be a writable SegmentStatusEnum enumeration.
        /// </summary>
        public override void PerformDbCChecks()
        {
            DbC.Require(this, Arguments.Length == 4, "SegmentStatusRule requires exactly four arguments - SegmentId, Locked, IsLockOwner and Management.D_SEG_STATUS");
            DbC.Require(this, DataObject.Writable, "Destination data object must be writeable");
            DbC.Require(this, DataObject is GenericNonExtendableEnumerationDataObject<SegmentStatusEnum>, "Wrong Datatype. Shall be SegmentStatusDataObject");
            DbC.Require(this, Arguments[0] is U8DataObject, "Wrong Datatype. Shall be U8DataObject");
            DbC.Require(this, Arguments[1] is BooleanDataObject, "Wrong Datatype. Shall be BooleanDataObject");
            DbC.Require(this, Arguments[2] is BooleanDataObject, "Wrong Datatype. Shall be BooleanDataObject");
            DbC.Require(this, Arguments[3] is SegmentStateRecordDataObject, "Wrong Datatype. Shall be SegmentStateRecordDataObject");

        }

        public override bool Calculatable()
        {
            return true;
        }

        public override void Calculate(object sender)
        {
            GenericNonExtendableEnumerationDataObject<SegmentStatusEnum> result = DataObject as GenericNonExtendableEnumerationDataObject<SegmentStatusEnum>;
            // The context must hold a U32Value under this key; otherwise the as-cast yields null
            // and reading Value throws.
            uint guiSegmentStatus = (DataObject.Context["GuiSegmentStatus"] as U32Value).Value;

            U8DataObject segmentIdDataObject = Arguments[0] as U8DataObject;
            BooleanDataObject isLockedDataObject = Arguments[1] as BooleanDataObject;
            BooleanDataObject isLockOwnerDataObject = Arguments[2] as BooleanDataObject;
            SegmentStateRecordDataObject segmentStateDataObject = Arguments[3] as SegmentStateRecordDataObject;

            int segmentId = segmentIdDataObject.Value;
            bool segmentStateEnabled = false;

            SegmentStatusEnum status = SegmentStatusEnum.Disabled;
            // An insecure record yields None, whatever the other arguments hold.
            if (!segmentStateDataObject.IsInsecure)
            {

                // Indexes outside 0 to 3 match no case, so the flag stays false and the status
                // stays Disabled unless the lock checks below apply.
                switch (guiSegmentStatus)
                {
                    case 0:
                        segmentStateEnabled = segmentStateDataObject.Segment0Enabled.Value;
                        break;
                    case 1:
                        segmentStateEnabled = segmentStateDataObject.Segment1Enabled.Value;
                        break;
                    case 2:
                        segmentStateEnabled = segmentStateDataObject.Segment2Enabled.Value;
                        break;
                    case 3:
                        segmentStateEnabled = segmentStateDataObject.Segment3Enabled.Value;
                        break;
                }

                if (segmentStateEnabled)
                    status = SegmentStatusEnum.Enabled;
                // Lock owner takes precedence over locked, and both override Enabled; e.g. index
                // 2, Segment2Enabled true, id 2, not owner, locked gives Locked, while id 1 gives
                // Enabled.
                if (segmentId == guiSegmentStatus)
                {
                    if (isLockOwnerDataObject.Value)
                        status = SegmentStatusEnum.LockOwner;
                    else if (isLockedDataObject.Value)
                        status = SegmentStatusEnum.Locked;
                }
            }
            else
            {
                status = SegmentStatusEnum.None;
            }
            result.Value = status;
        }
    }
}
