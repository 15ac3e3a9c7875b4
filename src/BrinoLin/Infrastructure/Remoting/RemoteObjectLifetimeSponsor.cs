namespace BrinoLin.Infrastructure.Remoting
{
	#region using Statements
	
	using System;
	using System.Runtime.Remoting;
	using Infrastructure.DesignByContract;
	using System.Runtime.Remoting.Lifetime;

	#endregion

	/// <summary>
	/// Has just one static instance
	/// In order to use manager-approach, sponsor calls for a lease are registered to this special instance.
	/// </summary>
	/// <remarks>
	/// Each renewal asked from the sponsor extends the remoting lease by two minutes.
	/// </remarks>
	/// <link>http://msdn.microsoft.com/en-us/library/9t5c59c4(VS.80).aspx</link>
	public class RemoteObjectLifetimeSponsor : ISponsor
	{
		#region private Constants

		///<summary>
		/// A lease (.Net term) is leased for 2 minutes.
		/// This time is reverted as soon as the sponsor recalls, the lease
		/// is registered correctly with it.
		///</summary>
		private static readonly TimeSpan _sponsorTime = TimeSpan.FromMinutes(2);
		/// <summary>
		/// A special lease which is used if the object is unregisterd by the sponsor.
		/// This causes the object to be removed quite fast because the remoting
		/// infrastructure then calls the object for removal after 30 seconds.
		/// </summary>
		private static readonly TimeSpan _finalLeaseTimeAfterUnregister = TimeSpan.FromSeconds(30);

		#endregion
		#region ISponsor Members

		/// <summary>
		/// Every lease gets the same two minutes, whichever object it belongs to, for as long as
		/// the sponsor stays registered.
		/// </summary>
		public TimeSpan Renewal(ILease lease)
		{
			return _sponsorTime;
		}

		#endregion

		#region private fields

		// The single sponsor instance.
		private static readonly RemoteObjectLifetimeSponsor _sponsorInstance = new RemoteObjectLifetimeSponsor();

		#endregion

		#region public static methods

		public static void RegisterSponsor(ILease lease)
		{
			// typeof is used because there is no instance, and the failure message then shows this
			// class's name.
			DbC.RequireParameterNotNull(typeof(RemoteObjectLifetimeSponsor), lease);
			lease.Register(_sponsorInstance);
		}

		public static void UnregisterSponsor(MarshalByRefObject obj)
		{
			DbC.RequireParameterNotNull(typeof(RemoteObjectLifetimeSponsor), obj);

			// This is null when the object has no lifetime lease, and nothing is done in that
			// case.
			ILease lease = RemotingServices.GetLifetimeService(obj) as ILease;
			if (null != lease)
			{
				// The renewal comes before unregistering, so the object gets a last 30 seconds
				// without sponsor renewals before it expires.
				lease.Renew(_finalLeaseTimeAfterUnregister);
				lease.Unregister(_sponsorInstance);
			}
		}

		#endregion // public static methods
	}
}
