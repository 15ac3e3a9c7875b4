using System;

namespace LORVINOR.FT.Communication.Pfdcp
{
	/// <summary>
	/// Firmware update ways of a device ("FwCapabilities").
	/// </summary>
	[Flags]
	public enum PfdcpFirmwareUpdateCapabilities : uint
	{
		/// <summary>The image is written by TFTP to "FwTftpFilename".</summary>
		SupportsTftpDownload = 0x0001,
		/// <summary>The update is done in the page "FwWebInterfaceUrl".</summary>
		SupportsWebInterface = 0x0002,
		/// <summary>The image is taken from a modular firmware file by "FwPfImageTargetId".</summary>
		SupportsPeripheralFirmwareUpdate = 0x0004,
		DeviceStop = 0x0008,
		DeviceReset = 0x0010,
		TFTP = SupportsTftpDownload,
		PF = SupportsPeripheralFirmwareUpdate
	}
}
