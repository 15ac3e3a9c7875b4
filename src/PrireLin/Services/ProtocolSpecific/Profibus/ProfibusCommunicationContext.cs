namespace PrireLin.Services.ProtocolSpecific.Profibus
{
	/// <summary>
	/// The base class for protocol dependent communication contexts.
	/// </summary>
	/// <remarks>
	/// This class serves as a base class for protocol-dependent meta information
	/// that is passed as CommunicationContext with all read write requests.
	/// The values of the CommunicationContext are processed using the associated
	/// ContextFilter.
	/// The members of the derived classes must be public because they are used
	/// via reflection. Hence, the classes themselves must be public as well.
	/// Sample:
	///   public abstract class MyProtocolCommunicationContext
	///   {
	///     public class MyProtocolAbortContext : MyProtocolCommunicationContext
	///     {
	///       public string MyKey;
	///     }
	///   }
	/// </remarks>
	public abstract class ProfibusCommunicationContext
	{
		/// <summary>
		/// The Keys are secified in the CommunicationDevice.xml file in the ProfibusConfiguration valueitem.
		/// </summary>
		public const string KeyAddress = "ProfibusAddress";
		/// <summary>
		/// These keys are looked up by name, so renaming a value breaks matching with the
		/// configuration entries.
		/// </summary>
		public const string KeySlot = "ProfibusSlot";
		public const string KeyIndexOffset = "ProfibusIndexOffset";
		public const string KeyIndex = "ProfibusIndex";
	}
}
