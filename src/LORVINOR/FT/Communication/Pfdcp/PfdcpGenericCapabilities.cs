using System;

namespace LORVINOR.FT.Communication.Pfdcp
{
	/// <summary>
	/// Device capabilities as a device reports them in "GenCapabilities". The upper-case names
	/// are the ones the generic data model is mapped from; where they mean the same as a bit
	/// above they stand for that bit.
	/// </summary>
	[Flags]
	public enum PfdcpGenericCapabilities : uint
	{
		ConfigurableTag = 0x0001,
		IsLocatable = 0x0002,
		RebootCanBeExecuted = 0x0004,
		ConfigurableResetToDefaults = 0x0008,
		WebInterface = 0x0010,
		/// <summary>The device can be reached through a device proxy of its own (not only by the manager's scans).</summary>
		IndependentCommunication = 0x0020,
		CompanyLogo = 0x0040,
		ProductLogo = 0x0080,
		ProductImage = 0x0100,
		FIMRWARE_UPDATE = 0x0200,
		LOGFILE_DOWNLOAD = 0x0400,
		PERSISTENT_LOGIN = 0x0800,
		PERSISTENT_LOGIN_WPASSWD = 0x1000,
		RECONNECT_AFTER_CONFIG_CHANGE = 0x2000,
		SERIAL_ONLY = 0x4000,
		TAGGING_WITHOUT_RESTART = 0x8000,
		TAGGING = ConfigurableTag,
		Tag = ConfigurableTag
	}
}
