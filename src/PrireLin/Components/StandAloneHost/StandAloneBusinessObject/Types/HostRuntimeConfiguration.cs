/*
 * Holds a host's persistence container and dataset, both created once in the constructor and never
 * replaced, plus a dirty flag that notifies subscribers only when its value actually changes.
 */
using PrireLin.DataTypes;

namespace PrireLin.Components.StandAloneHost.StandAloneBusinessObject.Types
{
	public sealed class HostRuntimeConfiguration
	{
		private readonly HostPersistencyContainer _Persistency;
		private readonly Dataset _Dataset;
		private bool _dirty;

		public event DirtyNotificationDelegate DirtyNotification;

		public HostRuntimeConfiguration()
		{
			this._Persistency = new HostPersistencyContainer();
			this._Dataset = new Dataset();
		}

		public HostPersistencyContainer Persistency
		{
			get { return this._Persistency; }
		}

		public Dataset Dataset
		{
			get { return this._Dataset; }
		}

		/// <summary>
		/// Setting the same value again raises nothing; a change raises DirtyNotification with the
		/// new value.
		/// </summary>
		public bool IsDirty
		{
			get { return _dirty; }
			set
			{
				if (value != _dirty)
				{
					_dirty = value;
					if (_dirty)
					{
						RaiseDirtyNotification(true);
					}
					else
					{
						RaiseDirtyNotification(false);
					}
				}
			}
		}

		private void RaiseDirtyNotification(bool isDirty)
		{
			// With no subscribers the change is stored without notice.
			if (DirtyNotification != null)
			{
				DirtyNotification(this, new DirtyNotificationEventArgs(isDirty));
			}
		}
	}
}
