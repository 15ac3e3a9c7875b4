/*
 * Holds the snapshot function's data objects: a segment and a system subcontainer, commands to
 * start a snapshot with or without oscilloscope recordings, to cancel it, to store it and to reset
 * min/max values, and the inherited Progress and Status objects. Decorate sets the initial node
 * tag selection and puts the progress display into an idle state. Later, acting as a sync
 * subscriber, ChangedIndication copies whatever a publishing ProgressDataObject reports into this
 * container's own Progress, so the container shows progress produced elsewhere. ResetProgressBar
 * returns the display to idle whenever it is called.
 */
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using Briririx.Adm.DeviceModel.Snapshot;
using Briririx.Adm.DeviceModel.DataObjects;

namespace Briririx.ZenraFen.DeviceModel.Structure
{
    /// <summary>
    /// SnapshotContainer
    /// </summary>
    public class SnapshotContainer : ProgessStatusCommandContainer,
        ISyncSubscriber
    {
		#region Containers

        /// <summary>
        /// Snapshot segment container
        /// </summary>
       public SnapshotSegment Segment;

        /// <summary>
        /// Snapshot system container
        /// </summary>
        public SnapshotSystemContainer System;

		#endregion

        #region Commands

        /// <summary>
        /// Reset Min. Max. value of Snapshot 
        /// </summary>
        [NoConstraints, DAWritable,
        ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "Snapshot.ResetMinMax", "c7ca3464-97f3-4845-9cc9-3bcecac687f1", "Reset", "Reset Snapshot Min/Max Values Button Label")]
        public CommandDataObject ResetMinMax;

        /// <summary>
        /// Reset Node Min. Max. value of Snapshot
        /// </summary>
        [NoConstraints, DAWritable,
        ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "Snapshot.ResetNodeMinMax", "88752db6-f930-4b05-97bb-cdf555d765bd", "Reset", "Reset Snapshot Nodes Min/Max Values Button Label")]
        public CommandDataObject ResetNodeMinMax;
        #endregion

        #region Methods

        /// <summary>
        /// Decorates the container and resets the progress bar.
        /// </summary>
        public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
        {
            // The base decoration runs first, and only then are the segment selection and the
            // progress bar set.
            base.Decorate(name, forceInternal, initializationFinished, isSession);
          
            // Sets the node tag selection to MAX_LIFETIME as the starting value for every
            // decorated container.
            Segment.NodeTagSelection.Value = NodeTagSelectionEnumList.NodeTagSelectionEnum.MAX_LIFETIME;
            // Leaves the progress bar idle: marked not applicable, with its label and the status
            // text cleared.
            ResetProgressBar();
        }

        #region ISyncSubscriber Members

        /// <summary>
        /// Called for any published change, with reason and argument unused; only the sender's type
        /// decides whether anything happens.
        /// </summary>
        public void ChangedIndication(object sender,IPublishingReasons reason, object argument)
        {
         
            // Ignores senders that are not progress data objects, so other notifications leave
            // Progress unchanged.
            if (sender is ProgressDataObject)
            {
                // Mirrors all five display properties from the sender; a property not copied here
                // would keep its old value on this container's bar.
                Progress.Label = (sender as ProgressDataObject).Label;
                Progress.Max = (sender as ProgressDataObject).Max;
                Progress.Value = (sender as ProgressDataObject).Value;
                Progress.IsMarquee =(sender as ProgressDataObject).IsMarquee;
                // Copying IsNotApplicable also undoes the idle state that ResetProgressBar sets,
                // once a real progress source reports.
                Progress.IsNotApplicable = (sender as ProgressDataObject).IsNotApplicable;
            }

        }
        #endregion

        /// <summary>
        /// Resets only the display flags, label and status; Max and Value keep whatever they last
        /// held.
        /// </summary>
        public void ResetProgressBar()
        {
            Progress.IsMarquee = false;
            // Marks the bar as not applicable so that no stale progress shows while idle.
            Progress.IsNotApplicable = true;
            Progress.Label = LocalizedStringValue.Empty;
            // Clears the status text along with the label, so a later snapshot run starts with an
            // empty status.
            Status.Value = LocalizedStringValue.Empty;
        }

        #endregion

    #region Commands
        #region StartSnapshot

/// <summary>
        /// P1 Start Snapshot Command
        /// Property Writable without value communication
        /// </summary>
        [DAWritable(Initial = false), ConstantHelp("Briririx.Adm.DeviceModel", "StartSnapshot.Help", "42c336ce-e355-4d65-a8c8-17afe41acf1a", "Start collecting snapshot data.", "ZENRAFEN StartSnapshot Helptext"),
        ConstantLabel("Briririx.Adm.DeviceModel", "StartSnapshot.Label", "078165b8-801b-4288-b20b-0f7344fb7b7d", "Start Snapshot", "ZENRAFEN Starts the Snapshot function"),
        NoConstraints]
        public CommandDataObject StartSnapshot;
        #endregion
        #region StartSnapshotWithOsciRecords

        /// <summary>
        /// P1 Start Snapshot Command with Oscilloscope recordings
        /// Property Writable without value communication
        /// </summary>
        [DAWritable(Initial = false), ConstantHelp("Briririx.Adm.DeviceModel", "StartSnapshotWithOsciRecords.Help", "f1d3b76f-9110-4896-8ded-6674592bdbf8", "Start collecting snapshot data including oscilloscope recordings of the active field devices.", "StartSnapshotWithOsciRecords Helptext"),
        ConstantLabel("Briririx.Adm.DeviceModel", "StartSnapshotWithOsciRecords.Label", "e219e8d8-43c7-439b-b63d-a83311a16953", "Create Snapshot including Oscilloscope Recordings", "Starts the Snapshot function including Oscilloscope Recordings"),
        NoConstraints]
        public CommandDataObject StartSnapshotWithOsciRecords;
        #endregion
        #region Cancel Snapshot
        /// <summary>
        /// P1 Cancel Snapshot
        /// Property Writable
        /// </summary>
        [DAWritable(Initial = false), ConstantHelp("Briririx.Adm.DeviceModel", "CancelSnapshot.Help", "a52e4d9b-06c0-4160-925e-2bea19092f75", "Cancel collecting snapshot data.", "ZENRAFEN CancelSnapshot Helptext"),
       ConstantLabel("Briririx.Adm.DeviceModel", "CancelSnapshot.Label", "89f96eb7-4112-4d80-926b-d6b521f6ca29", "Cancel Snapshot", "ZENRAFEN Cancels the Snapshot function"),
       NoConstraints]
        public CommandDataObject CancelSnapshot;
        #endregion

        #region Stores the Catched Snapshot
        /// <summary>
        /// Stores the Catched Snapshot With Device Data
        /// Property Writable
        /// </summary>
        [DAWritable(Initial = false), ConstantHelp("Briririx.Adm.DeviceModel", "StoreSnapshot.Help", "9c6a6253-0cf0-4fee-8c0c-e6041d12410b", "Store collected snapshot data.", "ZENRAFEN StoreRecordedSnapshot Helptext"),
        ConstantLabel("Briririx.Adm.DeviceModel", "StoreSnapshot.Label", "1aa8f502-9d92-42ff-adca-e714b073ad30", "Store Snapshot", "ZENRAFEN StoreRecordedSnapshot Label"),
NoConstraints]
        public CommandDataObject StoreRecordedSnapshot;
        #endregion
        #endregion

    }
}
