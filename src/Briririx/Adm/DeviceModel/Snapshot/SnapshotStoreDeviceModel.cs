/*
 * Describes the device-model side of a snapshot store that holds four segment containers and a
 * persistent storage member. Snapshot synchronization is handed to that storage as a child
 * coroutine sequence. The module type it reports depends on a Boolean found in the tree by path,
 * which is looked up only once decoration has finished.
 */
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using PrireLin.Frameworks.DataObjects;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects.Framework;

namespace Briririx.Adm.DeviceModel.Snapshot
{
	[DeviceModelOnlyContainer]
	public class SnapshotStoreDeviceModel : SnapshotStoreDeviceModelBase
	{
		/// <summary>
		/// Null until DecorationFinished runs, so reading SupportedModuleType before then throws a
		/// NullReferenceException.
		/// </summary>
		private BooleanDataObject _isMobile;

		[PrireLin.Frameworks.DataObjects.DataObjectContainerArray(4)]
		public SnapshotStoreSegmentDeviceModel[] Segment;

		public SnapshotPersistentStorage PersistentStorage;

		[SequenceImplementation]
		public override void Sequence_SynchronizePersistentSnapshots(
			SequenceContext context, int index)
		{
			CoRoutine.BeginSequenceImplementation(context, index);
			CoRoutine.EnterSequence();
			// The storage runs its own sub-sequence in a child context and gets this model and the
			// same index.
			PersistentStorage.Sequence_SynchronizePersistentSnapshots(
				context.NewChild(), this, index);
			context.Yield();
			// If WaitForResponse(1) succeeds, the sequence continues through CoRoutine.After;
			// otherwise it sets BreakAfterYield on the context.
			if (context.WaitForResponse(1)) CoRoutine.After(context);
			else context.BreakAfterYield = true;
			CoRoutine.ExitSequence();
		}

		public override SnapshotStoreSegmentDeviceModel[] Segment_
		{
			get { return Segment; }
		}

		public override string SupportedModuleType
		{
			get
			{
				// For example, IsMobile true gives "DM-AM" and false gives "HD2-DM-A".
				if (_isMobile.Value)
					return "DM-AM";
				else
					return "HD2-DM-A";
			}
		}

		public override void Decorate(string name, bool forceInternal,
			DecorationFinishedHandler initializationFinished, bool isSession)
		{
			base.Decorate(name, forceInternal, initializationFinished, isSession);
			// Subscribing after the base call means the lookup runs only when decoration reports
			// it is finished.
			initializationFinished.DecorationFinished +=
				new DecorationFinishedDelegate(DecorationFinished);
		}

		private void DecorationFinished()
		{
			// The path is resolved from this model's Treenode. The as-cast gives null if the node
			// is missing or is not Boolean, and the check below then fails.
			_isMobile = ((IDataObjectNavigation)Treenode).FindDataObject(
				"$.General.IsMobile") as BooleanDataObject;
			DbC.Require(this, _isMobile != null, "IsMobile not found");
		}
	}
}
