/*
 * A string data object that keeps a running count of refresh requests and raises
 * RefreshCountChanged with the previous count after each change. The count moves through two
 * paths: the overridden RefreshDesired and NoRefreshDesired calls, and ChangedIndication, which
 * the object receives because its constructor subscribes it to itself. A flag is set only while
 * the base call runs. If that base call notifies subscribers synchronously, the flag stops the
 * same request from being counted a second time.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;


namespace Briririx.Adm.DeviceModel.DataObjects
{
	public class RefreshCountingStringDataObject : StringDataObject, ISyncSubscriber
	{
		#region public delegates

		public delegate void RefreshCountChangedEventHandler(IDataObjectBase senderObject, int oldRefreshCount);

		#endregion public delegates

		#region public events

		public event RefreshCountChangedEventHandler RefreshCountChanged;

		#endregion public events

		#region public properties

		public int RefreshCount
		{
			get { return _refreshCount; }
		}

		#endregion public properties

		#region public methods

		public RefreshCountingStringDataObject()
			: base()
		{
			base.AddListeningSubscriber(this);
		}

		#endregion public methods

		#region private methods

		private void RaiseRefreshCountChanged(int oldRefreshCount)
		{
			if (RefreshCountChanged != null)
			{
				RefreshCountChanged(this, oldRefreshCount);
			}
		}

		#endregion private methods

		#region protected methods
		
		public override void RefreshDesired()
		{
			_refreshCount++;
			// Handlers receive the old value, here the new count minus one. The count has no lower
			// bound, so more NoRefreshDesired than RefreshDesired calls take it below zero.
			RaiseRefreshCountChanged(_refreshCount - 1);
			_preventDoubleCount = true;
			base.RefreshDesired();
			_preventDoubleCount = false;
		}

		public override void NoRefreshDesired()
		{
			_refreshCount--;
			RaiseRefreshCountChanged(_refreshCount + 1);
			_preventDoubleCount = true;
			base.NoRefreshDesired();
			_preventDoubleCount = false;
		}

		#endregion protected methods

		#region ISyncSubscriber methods
		public void ChangedIndication(object sender, IPublishingReasons reason, object argument)
		{
			if (!_preventDoubleCount)
			{
				// Add-type reasons are tested first, so a reason that carries both an add flag and
				// a remove flag counts as an increment.
				if (reason.RefreshDesired || reason.PropagateAddRootRefreshCause)
				{
					_refreshCount++;
					RaiseRefreshCountChanged(_refreshCount - 1);
				}
				else if (reason.NoRefreshDesired || reason.PropagateRemoveRootRefreshCause)
				{
					_refreshCount--;
					RaiseRefreshCountChanged(_refreshCount + 1);
				}
			}
		}
		#endregion ISyncSubscriber methods

		#region private variables
		private int _refreshCount;
		private bool _preventDoubleCount;
		#endregion private variables
	}
}
