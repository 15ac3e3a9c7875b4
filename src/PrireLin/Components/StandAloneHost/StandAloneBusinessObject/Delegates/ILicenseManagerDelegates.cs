/*
 * Two parameterless nested delegate types, one to allocate and one to release a license; the class
 * carries no state.
 */
namespace PrireLin.Components.StandAloneHost.StandAloneBusinessObject.Delegates
{
	/// <summary>
	/// Summary description for ILicenseManagerDelegates.
	/// </summary>
	public sealed class ILicenseManagerDelegates
	{
		public ILicenseManagerDelegates()
		{
		}

		public delegate void AllocateLicense();
		public delegate void ReleaseLicense();
	}
}
