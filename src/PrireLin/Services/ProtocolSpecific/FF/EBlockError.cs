/*
 * Defines general block error conditions as single-bit flags held in a uint, so several conditions
 * combine with bitwise OR into one value. The sixteen flags after None cover every bit from 0x0001
 * to 0x8000. Any value up to 0xFFFF therefore maps fully to names, and bits above that have none.
 */
using System;
using PrireLin.Infrastructure.Helper;

namespace PrireLin.Services.ProtocolSpecific.FF
{
	#region Block Errors

	/// <summary>
	/// Block errors
	/// </summary>
	[Flags]
	public enum EBlockError : uint
	{
		/// <summary>
		/// None is the zero value, with an empty label, and EnumEntryVisible(false) hides it.
		/// HasFlag(None) is true for every value, so a test for "no error" must use equality with
		/// None.
		/// </summary>
		[EnumEntryVisible(false)]
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EBlockError.None", "a01c0adf-3299-4f42-9f20-721ae098d92b", "", "Enumeration Entry")]
		None = 0x0000,

		/// <summary>
		/// Other at 0x0001 is a real flag, not a default, so a value of 1 means Other alone.
		/// </summary>
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EBlockError.Other", "a0112e01-20b1-4530-9811-da09bdb47d27", "Other", "Enumeration Entry")]
		Other = 0x0001,

		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EBlockError.ConfigError", "a40ff6a7-755e-47c0-9e42-a08b72a36f69", "Config Error", "Enumeration Entry")]
		ConfigError = 0x0002,

		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EBlockError.LinkConfigError", "4a329ee0-4c46-493a-8a77-961480733573", "Link Config Error", "Enumeration Entry")]
		LinkConfigError = 0x0004,

		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EBlockError.SimulateActive", "087e9db6-6bdf-4011-af74-402ec62598cb", "Simulate Active", "Enumeration Entry")]
		SimulateActive = 0x0008,

		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EBlockError.LocalOverride", "afeb7247-c37d-4777-956a-4ff060ca60f6", "Local Override", "Enumeration Entry")]
		LocalOverride = 0x0010,

		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EBlockError.DefaultFaultState", "13a82eac-9eb2-4a50-99af-7b68a87ce819", "Default Fault State", "Enumeration Entry")]
		DefaultFaultState = 0x0020,

		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EBlockError.DeviceNeedsMaintenanceSoon", "e4573b4d-088c-4a02-959a-7612ec9b646b", "Device Needs Maintenance Soon", "Enumeration Entry")]
		DeviceNeedsMaintenanceSoon = 0x0040,

		/// <summary>
		/// A sensor failure reported while out of service is SensorFailureDetected | OutOfService =
		/// 0x0080 | 0x8000 = 0x8080.
		/// </summary>
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EBlockError.SensorFailureDetected", "d9d23576-fe15-4600-9d99-ef61a1840ed0", "Sensor Failure", "Enumeration Entry")]
		SensorFailureDetected = 0x0080,

		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EBlockError.OutputFailureDetected", "a7d55d2b-0c32-47c3-8b9b-3d2dac26cdb9", "Output Failure", "Enumeration Entry")]
		OutputFailureDetected = 0x0100,

		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EBlockError.MemoryFailure", "401885f5-d513-4d21-b454-778d6eab773d", "Memory Failure", "Enumeration Entry")]
		MemoryFailure = 0x0200,

		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EBlockError.LostStaticData", "cb1619ee-5e55-4e86-88dd-865f6cea2ea4", "Lost static data", "Enumeration Entry")]
		LostStaticData = 0x0400,

		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EBlockError.LostNVData", "41aeb0d3-cd72-4543-86d6-7f4899802fab", "Lost NV data", "Enumeration Entry")]
		LostNVData = 0x0800,

		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EBlockError.ReadbackCheckFailed", "8ad0cf40-a4b6-4b07-b0bf-4eee42a0cb17", "Readback Check Failed", "Enumeration Entry")]
		ReadbackCheckFailed = 0x1000,

		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EBlockError.DeviceNeedsMaintenanceNow", "364ff1e3-a9e7-4210-888f-621bb76d903c", "Device needs Maintenance now", "Enumeration Entry")]
		DeviceNeedsMaintenanceNow = 0x2000,

		/// <summary>
		/// PowerUp (0x4000) and OutOfService (0x8000) are the two top bits of the 16, so 0xC000
		/// means both are set.
		/// </summary>
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EBlockError.PowerUp", "2f3b607d-9061-4f99-a442-1f0f1dc71ac6", "Power Up", "Enumeration Entry")]
		PowerUp = 0x4000,

		/// <summary>
		/// OutOfService uses the top bit of the low 16 bits. Its label is "OOS", unlike
		/// EBlockMode.OOS, which is labelled "Oos".
		/// </summary>
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EBlockError.OutOfService", "5431cedc-c362-44b5-bc17-d5b20f781096", "OOS", "Out of Service")]
		OutOfService = 0x8000,

	}

	#endregion
}
