using System.Collections;
using PrireLin.DataTypes;

namespace PrireLin.Frameworks.DataObjects.DefaultTrees
{
	/// <summary>
	/// Root of an online device model (the values read from the device).
	/// </summary>
	public abstract class OnlineDeviceModelBase : DataObjectContainerBase
	{
		public CommunicationInformationContainer CommunicationInformation;

		public DeviceTypeInformationContainer DeviceTypeInformation;

		public DtmInformationContainer DtmInformation;

		public EnvironmentInformationContainer EnvironmentInformation;

		/// <summary>
		/// The capability bits of the device (what its firmware supports), as the device model works them out.
		/// </summary>
		public CapabilitiesDataObject Capabilities;

		private readonly ContextDictionary _context = new ContextDictionary();

		/// <summary>
		/// The communication context of the device model as a whole (the entries its open and
		/// close requests start from).
		/// </summary>
		public override IDictionary Context
		{
			get { return _context; }
		}
	}
}
