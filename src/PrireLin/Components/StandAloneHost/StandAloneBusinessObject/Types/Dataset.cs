/*
 * Tracks a dataset's lifecycle as a small state machine that starts in Default. Each InvokeAction
 * call hands the action to the handler for the current state, and that handler picks the next
 * state. Loading from persistency or a consistent change leads to ValidModified, Destroy leads to
 * Zombie, and InitializeNew leads back to Default. Any state and action pair the handlers do not
 * list goes to DbC.Fail, and the state is left unassigned. Only these handlers write the state;
 * State reads it.
 */
using System;

using CoDIA;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.BasicDataTypes;

namespace PrireLin.Components.StandAloneHost.StandAloneBusinessObject.Types
{
	public class Dataset
	{
		public Dataset()
		{
			_DatasetState = DatasetState.Default;
		}

		public void InvokeAction(DatasetAction action)
		{
			Log.Info(this, "Changing Dataset state ...");
			Log.Info(this, "Old state: " + _DatasetState.ToString());
			Log.Info(this, "Action: " + action.ToString());

			switch (_DatasetState)
			{
				case DatasetState.Default:
					processDefaultState(action);
					break;
				case DatasetState.ValidModified:
					processValidModifiedState(action);
					break;
				case DatasetState.Zombie:
					processZombieState(action);
					break;
				default:
					DbC.Fail(this, "InvokeAction: This functionality is not implemented: " + _DatasetState + "; action: " + action);
					break;
			}

			Log.Info(this, "New state: " + _DatasetState.ToString());
		}

		private void processDefaultState(DatasetAction action)
		{
			switch (action)
			{
				case DatasetAction.InitializeFromPersistency:
					_DatasetState = DatasetState.ValidModified;
					return;
				case DatasetAction.ConsistentChangeNotification:
					_DatasetState = DatasetState.ValidModified;
					return;
				case DatasetAction.Destroy:
					_DatasetState = DatasetState.Zombie;
					return;
				// The dataset is already Default, so a new initialization leaves it as it is.
				case DatasetAction.InitializeNew:
					return;
				default:
					DbC.Fail(this, "processDefaultState: This functionality is not implemented: " + action);
					return;
			}
		}

		private void processValidModifiedState(DatasetAction action)
		{
			switch (action)
			{
				case DatasetAction.Destroy:
					_DatasetState = DatasetState.Zombie;
					return;
				case DatasetAction.InitializeNew:
					_DatasetState = DatasetState.Default;
					return;
				case DatasetAction.InitializeFromPersistency:
					_DatasetState = DatasetState.ValidModified;
					return;
				// A further change keeps the dataset ValidModified.
				case DatasetAction.ConsistentChangeNotification:
					return;
				default:
					DbC.Fail(this, "processValidModifiedState: This functionality is not implemented: " + action);
					return;
			}
		}
		
		/// <summary>
		/// A destroyed dataset comes back only through a new or persisted initialization. For
		/// example, Default, then Destroy, gives Zombie; then InitializeFromPersistency gives
		/// ValidModified. A second Destroy or a change notification goes to DbC.Fail.
		/// </summary>
		private void processZombieState(DatasetAction action)
		{
			switch (action)
			{
				case DatasetAction.InitializeNew:
					_DatasetState = DatasetState.Default;
					return;
				case DatasetAction.InitializeFromPersistency:
					_DatasetState = DatasetState.ValidModified;
					return;
				default:
					DbC.Fail(this, "processZombieState: This functionality is not implemented: " + action);
					return;
			}
		}

		private DatasetState _DatasetState;
		public DatasetState State
		{
			get { return _DatasetState; }
		}
	}
}
