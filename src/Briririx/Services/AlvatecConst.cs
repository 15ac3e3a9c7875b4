namespace Briririx.Services
{
	/// <summary>
	/// Offers common constants to all ALVATEC UI elements.
	/// </summary>
	public static class AlvatecConst
	{
		// IPv4/v6
		public const string DefaultHostname = "localhost";
		/// <summary>
		/// Used when no port has been configured for the diagnostic server connection.
		/// </summary>
		public const ushort DefaultPort = 25061;
		public const int SoapDefaultTimeoutMS = 20000;
		/// <summary>
		/// The lock timeout is longer than the default request timeout; the registry key
		/// AlvatecLockTimeoutOverride names a setting for overriding it.
		/// </summary>
		public const int SoapDefaultLockTimeoutMS = 30000;

		// Only IPv4
		public const string DefaultProxyHostname = "localhost";
		public const ushort DefaultProxyPort = 80;

		/// <summary>
		/// Accepts dot-separated labels of letters, digits and hyphens, for example "host-1.local";
		/// IPv6 literals do not match.
		/// </summary>
		public const string IPv4HostnameValidationRegex = @"(^([a-zA-Z0-9-]+)(\.[a-zA-Z0-9-]+)*$)";

		// Topology element maximums (not changeable by the administrator)
		public const int MaxPortCount = 255;
		/// <summary>
		/// Per-port limit; diagnostic gateway ports allow twice as many.
		/// </summary>
		public const int MaxAdmsPerPortCount = 32;
		public const int MaxAdmsPerDiagnosticGatewayPortCount = 64;
		public const int MaxAdmsTotalCount = 1000;

		/// <summary>
		/// Identifiers for request functons in the ALVATEC
		/// </summary>
		public class FunctionIdentifiers
		{
			public const string Offline = "OfflineGui";
			public const string Topology = "TopologyGui";
			public const string Diagnostics = "Diagnostics";
			public const string Reports = "Reports";
			public const string GetTopology = "GetTopology";
			public const string SetTopology = "SetTopology";
			public const string GetPorts = "GetPorts";
			public const string ScanPort = "ScanPort";
			public const string GetMaxRequestTimeout = "GetMaxRequestTimeout";
			public const string FindNeighbours = "FindNeighbours";
			public const string LocateDiagGateways = "LocateDiagGateways";
		}

		public sealed class Registry
		{
			public const string REGISTRY_SETTINGS_PATH = @"SOFTWARE\Dordevel+Quadalio\Alvatec DTM\Settings";
			public const string ALVATEC_LOCK_TIMEOUT_OVERRIDE_KEY = "AlvatecLockTimeoutOverride";
			public const string MODBUS_LOAD_FACTOR = "ModbusLoadFactor";
			public const string FDSCOMM_VISIBLE = "AlvatecCommVisible";
		}

		/// <summary>
		/// Aliases used in Device Model Topologies
		/// </summary>
		public sealed class Aliases
		{
			public const string CommunicationPortAlias = "AlvatecCommService";
			public const string FcdParentPortAlias = "FcdParentService";
			public const string DeviceModelTopology = "DeviceModelTopology";
		}

		/// <summary>
		/// Product Group (ProductTypes)
		/// </summary>
		public sealed class DgwProductGroups
		{
			/// <summary>
			/// These product group strings are compared against device data, so changing them
			/// breaks recognition.
			/// </summary>
			public const string AlvatecGateway_V1	= "DGW_V1"; // PACTware 2.0
			public const string AlvatecGateway_V0	= "QuameRen Diagnostic Gateway"; // PACTWare 1.0
		}

		public static class QuameRenDtmNames
		{
			public const string Vendor = "DORDEVEL+QUADALIO GmbH";
			public const string Adm = "HD2-DM-A";
			public const string Dmam = "DM-AM";
			public const string Port = "ALVATEC Port";
			public const string Alvatec = "QuameRen Diagnostic Server";
		}
	}
}
