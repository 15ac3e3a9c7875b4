namespace BrinoLin.Services.Implementation
{
	#region using Statements

	using System;
	using System.Runtime.Remoting.Lifetime;
	using BrinoLin.Infrastructure.DesignByContract;
	using BrinoLin.Infrastructure.Remoting;

	#endregion

	/// <summary>
	/// Base implementation for service dispatchers and and service proxies
	/// </summary>
	public class ServiceBase : MarshalByRefObject, IRemoteServiceSupport, IDisposable
	{
		#region private fields

		/// <summary>
		/// This stays null until the property is assigned. The setter rejects null, but only once
		/// someone sets it.
		/// </summary>
		private IRemoteServiceCallProvider _RemoteServiceCallProvider;
		private string _RemoteModuleName;

		#endregion

		#region protected fields

		/// <summary>
		/// Specified if this object has been disposed.
		/// </summary>
		protected bool _disposed;

		#endregion

		#region Overrides to MarshalByRefObject

		/// <summary>
		/// Overrides default implementation to control .NET Lifetime service sponsor
		/// </summary>
		/// <returns>remote objects lifetime lease or null if infinite lease time is expected</returns>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Infrastructure=true)]
		public override object InitializeLifetimeService()
		{
			// If the result is not an ILease, null reaches RegisterSponsor and fails its not-null
			// precondition.
			object result = base.InitializeLifetimeService();
			// The shared sponsor grants two minutes on every renewal request, so the object stays
			// reachable until Dispose unregisters it.
			RemoteObjectLifetimeSponsor.RegisterSponsor(result as ILease);
			return result;
		}

		#endregion
		#region IRemoteServiceSupport Members

		public IRemoteServiceCallProvider RemoteServiceCallProvider
		{
			get
			{
				return _RemoteServiceCallProvider;
			}
			set
			{
				// Null is rejected, but in assertion mode it is still stored.
				DbC.RequireParameterNotNull(this, value);
				_RemoteServiceCallProvider = value;
			}
		}

		public string RemoteModuleName
		{
			get
			{
				return _RemoteModuleName;
			}
			set
			{
				DbC.RequireParameterNotNull(this, value);
				_RemoteModuleName = value;
			}
		}

		#endregion

		#region IDisposable Members

		/// <summary>
		/// Destructor 
		/// </summary>
		~ServiceBase()
		{
			Dispose(false);
		}

		/// <summary>
		/// Dispose all underlying resources
		/// </summary>
		public void Dispose()
		{
			// Only the first call does any work. The flag is set after Dispose(true), so an
			// exception from an override leaves the object marked as not disposed.
			if (!_disposed)
			{
				Dispose(true);
				GC.SuppressFinalize(this);
				_disposed = true;
			}
		}

		/// <summary>
		/// If overwritten in deriving classes delete ressources holding handles explicitly.
		/// </summary>
		/// <param name="disposing"><c>true</c> for explicit disposal</param>
		protected virtual void Dispose(bool disposing)
		{
			// Remoting is only touched on explicit disposal, never from the finalizer.
			if (disposing)
			{
				// This ends sponsor renewals and leaves a final 30-second lease.
				RemoteObjectLifetimeSponsor.UnregisterSponsor(this);
			}
		}

		#endregion
	}
}
