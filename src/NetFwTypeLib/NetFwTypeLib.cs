/*
 * Declares Windows Firewall COM interfaces and the enumerations their members take, so managed
 * code can call the native objects through runtime-callable wrappers. A services collection is
 * counted, indexed by NET_FW_SERVICE_TYPE_ or walked with foreach, and each service exposes its
 * scope, remote addresses and globally opened ports. The restriction interface restricts services
 * per application and exposes its rules. Enum values cross to native code as plain integers, so
 * they must equal the native constants.
 */
using System.Collections;
using System.Runtime.InteropServices;

namespace NetFwTypeLib
{
	/// <summary>
	/// With ComImport the order of members defines the vtable slots, so members must not be
	/// reordered, inserted or removed; the DispId values serve late-bound IDispatch callers of
	/// these dual interfaces.
	/// </summary>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	[Guid("79FD57C8-908E-4A36-9888-D5B3F0A444CF")]
	[ComVisible(true)]
	public interface INetFwService
	{
		[DispId(1)]
		string Name
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(2)]
		NET_FW_SERVICE_TYPE_ Type { get; }

		[DispId(3)]
		bool Customized { get; }

		[DispId(4)]
		NET_FW_IP_VERSION_ IpVersion { get; [param: In] set; }

		[DispId(5)]
		NET_FW_SCOPE_ Scope { get; [param: In] set; }

		[DispId(6)]
		string RemoteAddresses
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(7)]
		bool Enabled { get; [param: In] set; }

		[DispId(8)]
		INetFwOpenPorts GloballyOpenPorts
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
	}

	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	[Guid("8267BBE3-F890-491C-B7B6-2DB1EF0E5D2B")]
	[ComVisible(true)]
	public interface INetFwServiceRestriction
	{
		[DispId(1)]
		void RestrictService([In, MarshalAs(UnmanagedType.BStr)] string serviceName, [In, MarshalAs(UnmanagedType.BStr)] string appName, [In] bool RestrictService, [In] bool serviceSidRestricted);

		[DispId(2)]
		bool ServiceRestricted([In, MarshalAs(UnmanagedType.BStr)] string serviceName, [In, MarshalAs(UnmanagedType.BStr)] string appName);

		[DispId(3)]
		INetFwRules Rules
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
	}

	[ComImport]
	[Guid("79649BB4-903E-421B-94C9-79848E79F6EE")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	[ComVisible(true)]
	public interface INetFwServices : IEnumerable
	{
		[DispId(1)]
		int Count { get; }

		[DispId(2)]
		[return: MarshalAs(UnmanagedType.Interface)]
		INetFwService Item([In] NET_FW_SERVICE_TYPE_ svcType);

		/// <summary>
		/// DispId -4 is the standard DISPID_NEWENUM; the custom marshaler turns the returned
		/// IEnumVARIANT into an IEnumerator, which lets foreach walk the collection.
		/// </summary>
		[DispId(-4)]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();
	}

	[ComVisible(true)]
	public enum NET_FW_ACTION_
	{
		NET_FW_ACTION_BLOCK = 0,
		NET_FW_ACTION_ALLOW = 1,
		/// <summary>
		/// Each _MAX member is one past the last real value, here ALLOW = 1, and marks the end of
		/// the range rather than a usable setting.
		/// </summary>
		NET_FW_ACTION_MAX = 2,
	}

	[ComVisible(true)]
	public enum NET_FW_IP_PROTOCOL_
	{
		/// <summary>
		/// 6 and 17 are the standard IP protocol numbers of TCP and UDP; 256 lies past the one-byte
		/// protocol range, so it cannot clash with a real protocol.
		/// </summary>
		NET_FW_IP_PROTOCOL_TCP = 6,
		NET_FW_IP_PROTOCOL_UDP = 17,
		NET_FW_IP_PROTOCOL_ANY = 256,
	}

	[ComVisible(true)]
	public enum NET_FW_IP_VERSION_
	{
		NET_FW_IP_VERSION_V4 = 0,
		NET_FW_IP_VERSION_V6 = 1,
		NET_FW_IP_VERSION_ANY = 2,
		NET_FW_IP_VERSION_MAX = 3,
	}

	[ComVisible(true)]
	public enum NET_FW_MODIFY_STATE_
	{
		NET_FW_MODIFY_STATE_OK = 0,
		NET_FW_MODIFY_STATE_GP_OVERRIDE = 1,
		NET_FW_MODIFY_STATE_INBOUND_BLOCKED = 2,
	}

	[ComVisible(true)]
	public enum NET_FW_PROFILE_TYPE2_
	{
		NET_FW_PROFILE2_DOMAIN = 1,
		NET_FW_PROFILE2_PRIVATE = 2,
		NET_FW_PROFILE2_PUBLIC = 4,
		/// <summary>
		/// 2147483647 sets every bit except the sign bit, so it contains the DOMAIN, PRIVATE and
		/// PUBLIC flags (1 | 2 | 4 = 7) together.
		/// </summary>
		NET_FW_PROFILE2_ALL = 2147483647,
	}

	[ComVisible(true)]
	public enum NET_FW_PROFILE_TYPE_
	{
		NET_FW_PROFILE_DOMAIN = 0,
		NET_FW_PROFILE_STANDARD = 1,
		NET_FW_PROFILE_CURRENT = 2,
		NET_FW_PROFILE_TYPE_MAX = 3,
	}

	[ComVisible(true)]
	public enum NET_FW_RULE_DIRECTION_
	{
		/// <summary>
		/// Directions start at 1, so a zero value names no direction.
		/// </summary>
		NET_FW_RULE_DIR_IN = 1,
		NET_FW_RULE_DIR_OUT = 2,
		NET_FW_RULE_DIR_MAX = 3,
	}

	[ComVisible(true)]
	public enum NET_FW_SCOPE_
	{
		NET_FW_SCOPE_ALL = 0,
		NET_FW_SCOPE_LOCAL_SUBNET = 1,
		NET_FW_SCOPE_CUSTOM = 2,
		NET_FW_SCOPE_MAX = 3,
	}

	[ComVisible(true)]
	public enum NET_FW_SERVICE_TYPE_
	{
		NET_FW_SERVICE_FILE_AND_PRINT = 0,
		NET_FW_SERVICE_UPNP = 1,
		NET_FW_SERVICE_REMOTE_DESKTOP = 2,
		NET_FW_SERVICE_NONE = 3,
		NET_FW_SERVICE_TYPE_MAX = 4,
	}
}
