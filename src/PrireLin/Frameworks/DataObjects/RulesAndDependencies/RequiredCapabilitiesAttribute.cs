using System;

namespace PrireLin.Frameworks.DataObjects.RulesAndDependencies
{
	/// <summary>
	/// The capabilities (bits of the device's capability mask) a data object field needs; without them
	/// it is not applicable.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = false)]
	public sealed class RequiredCapabilitiesAttribute : Attribute
	{
		private readonly ulong _capabilities;

		public RequiredCapabilitiesAttribute(ulong capabilities)
		{
			_capabilities = capabilities;
		}

		public ulong Capabilities
		{
			get { return _capabilities; }
		}
	}
}
