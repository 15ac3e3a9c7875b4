/*
 * Holds the device UI-mode state as data objects: the selected segment, whether the UI is locked
 * and whether this PC owns the lock, the controlled segment's port id, and whether the UI is
 * enabled. It implements IUIModeOnlineSessionContainer through underscore-suffixed properties that
 * return these same fields. Fdh1SystemOnlineSession passes this container to oscilloscope
 * recording when it activates and calls Deactivate when it deactivates.
 */
using Briririx.Adm.DeviceModel;
using Briririx.Adm.DeviceModel.DataObjects;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using Briririx.Adm.DeviceModel.DmaStructure.Oscilloscope;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;

using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

namespace Briririx.Fdh1.DeviceModel.Oscilloscope
{
    public class UIModeOnlineSessionContainer : DataObjectContainerBase, IUIModeOnlineSessionContainer
    {
        //
        // SelectedSegment is INVALID if segment with commID 0 does not exist
        //
        [FireEventOnEveryWriteAccess] // needed by Osci
        [ConstantEnumerationDefault(-1)]
        [NoConstraints]
        public GenericNonExtendableEnumerationDataObject<SegmentEnum> SelectedSegment;

        // Is the device UI locked by this PC?
        [NoConstraints]
        public BooleanDataObject Locked;

        /// <summary>
        /// Holds whether this PC holds the UI lock, unlike Locked, which only says the UI is
        /// locked.
        /// </summary>
        [NoConstraints]
        public BooleanDataObject IsLockOwner;

        // Communication port id of the controlled (=selected) segment.
        // Valid if and only if Locked==false.
        [NoConstraints]
        [ConstantU8Default(0)]
        public U8DataObject SegmentId;

        // Is the device UI active
        [NoConstraints]
        public BooleanDataObject Enabled;

        public void Activate()
        {
        }

        public void Deactivate()
        {
        }

        #region Sequences

        [Sequence]
        public void Sequence_RequestDirectCommunication(
            SequenceContext context,
            SegmentEnum desiredSegment,
            bool uiModeRequired,
            bool lockrequired,
            int timeout)
        {
        }


        [Sequence]
        public void Sequence_ReleaseDirectCommunication(SequenceContext context)
        {
        }

        #endregion

        #region IUIModeOnlineSessionContainer Members

        /// <summary>
        /// Each interface property returns its field itself, so callers working through the
        /// interface read and write the container's own data objects.
        /// </summary>
        public GenericNonExtendableEnumerationDataObject<SegmentEnum> SelectedSegment_
        {
            get { return SelectedSegment; }
        }

        public BooleanDataObject IsLockOwner_
        {
            get { return IsLockOwner; }
        }

        public BooleanDataObject Locked_
        {
            get { return Locked; }
        }

        public U8DataObject SegmentId_
        {
            get { return SegmentId; }
        }

        public BooleanDataObject Enabled_
        {
            get { return Enabled; }
        }
        
        #endregion
    }
}
