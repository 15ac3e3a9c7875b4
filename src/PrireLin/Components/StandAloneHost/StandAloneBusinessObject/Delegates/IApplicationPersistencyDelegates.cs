/*
 * Nested delegate types for application persistency: initialize it, read the persistent data as
 * bytes or get its size, and restore it from bytes with a folder and an AssemblyResolver. It also
 * initializes a device application from bytes and a device type.
 */
using BrinoLin.Infrastructure.AssemblyUtils;

namespace PrireLin.Components.StandAloneHost.StandAloneBusinessObject.Delegates
{
	/// <summary>
	/// Summary description for IApplicationPersistencyDelegates.
	/// </summary>
	public sealed class IApplicationPersistencyDelegates
	{
		public IApplicationPersistencyDelegates()
		{
		}

		public delegate void InitializePersistency();
		
		public delegate byte[] GetPersistentData();
		public delegate long GetPersistentDataSize();

		public delegate bool SetPersistentData( string deviceApplicationFolder, AssemblyResolver resolver, byte[] data );
		public delegate void InitializeDeviceApplication( byte[] data, string deviceType );
	
	}
}
