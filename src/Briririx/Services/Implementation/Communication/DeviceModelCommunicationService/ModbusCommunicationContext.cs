using System;


namespace Briririx.Services.Implementation.Communication.DeviceModelCommunicationService
{
	/// <summary>
	/// Holds key names and settings types for Modbus requests; the bracketed type in each key's
	/// summary is the value type expected under that key.
	/// </summary>
	public class ModbusCommunicationContext
	{
		///<summary>
		/// [byte] Modbus address to use for communicating with an ADM
		///</summary>
		public const string KeyModbusAddress = "Adm.ModbusAddress";

		///<summary>
		/// [byte] Segment Index of Device where the actual information read.
		/// This segment does not need to denote the required segment ini the target device.
		/// For example it may denote the segment of an FTC.
		///</summary>
		public const string KeySegment = "Segment";

		///<summary>
		/// [String] Node Address to specify the ADM node the required settings belong to.
		///</summary>
		/// \untyped
		public const string KeyNodeAddress = "Adm.NodeAddress";
		
		///<summary>
		/// [byte] Node Index to specify the ADM node the required settings belong to.
		///</summary>
		public const string KeyNodeIndex = "Adm.NodeIndex";

		///<summary>
		/// [OsziSettings] Trigger selection and data conditioning settings
		///</summary>
		public const string KeyOsziSettings = "Adm.OsziSettings";

		///<summary>
		/// [HistorySettings] History requests settings
		///</summary>
		public const string KeyHistorySettings = "Adm.HistorySettings";

		///<summary>
		/// [AlarmHistorySettings] Alarm history requests settings
		///</summary>
		public const string KeyAlarmHistorySettings = "Adm.AlarmHistorySettings";

		///<summary>
		/// [FieldbusMonitorSettings] Fieldbus Monitor requests settings
		///</summary>
		public const string KeyFieldbusMonitorSettings = "Adm.FieldbusMonitorSettings";

		///<summary>
		/// [ushort] Block number of data to read or program
		///</summary>
		public const string KeyFirmwareBlockNumber = "Adm.FirmwareBlockNumber";

		///<summary>
		/// [byte[]] Data to write or expected data that was read
		///</summary>
		public const string KeyFirmwareData = "Adm.FirmwareData";

		///<summary>
		/// [FDC300_CONNECT_TYPE] Unlocking method type
		///</summary>
		public const string KeyModbusConnectType = "Adm.ModbusConnectType";

		///<summary>
		/// [bool] Whether to bypass ZENRAFEN block mode restriction checks
		///</summary>
		public const string KeyBypassZenraFenBlockModeChecks = "AlvatecPort.BypassZenraFenBlockModeChecks";

		/// <summary>
		/// Private constructor: only the constants and nested types are meant to be used.
		/// </summary>
		private ModbusCommunicationContext() {}

		/// <summary>
		/// Oscilloscope request settings; the short constructor gives a basic request, the long one
		/// may mark it as extended.
		/// </summary>
		public sealed class OsziSettings
		{
			private const uint DefaultOffset32 = 0;

			private const bool DefaultFilterInDevice = true;

			private const bool DefaultReadAdditionalData = false;

            public readonly ushort Offset;

            public readonly byte Length;

            public readonly byte Scaling;

			public readonly uint Offset32;

			public readonly bool ReadAdditionalData;

			public readonly bool ExtendedRequest;
			
            /// <summary>
            /// Defaults to filtering in the device, which the short constructor keeps.
            /// </summary>
            public readonly bool FilterInDevice = DefaultFilterInDevice;

            public OsziSettings(ushort offset, byte length, byte scaling)
			{
				Offset = offset;
				Length = length;
				Scaling = scaling;
            }

			/// <summary>
			/// The 16-bit Offset is the truncated offset32, e.g. 0x00012345 gives Offset 0x2345.
			/// </summary>
			public OsziSettings(uint offset32, byte length, byte scaling, bool filterInDevice, bool readAdditionalData) : this((ushort) offset32, length, scaling)
			{
				Offset32 = offset32;
				FilterInDevice = filterInDevice;
				ReadAdditionalData = readAdditionalData;

				// Any non-default option, or an offset that does not fit 16 bits, needs the
				// extended request form; e.g. offset32 0x10000 gives Offset 0 and sets
				// ExtendedRequest.
				if (!FilterInDevice || ReadAdditionalData || Offset32 != Offset)
					ExtendedRequest = true;
			}
        }

		/// <summary>
		/// History request settings: start index, target segment and node, and entry count.
		/// </summary>
		public sealed class HistorySettings
		{
            public readonly ushort Index;

            public readonly byte SegmentIndex;

            public readonly byte NodeIndex;

            public readonly byte Length;

            public HistorySettings(ushort index, byte segmentIndex, byte nodeIndex, byte length)
			{
				Index = index;
				SegmentIndex = segmentIndex;
				NodeIndex = nodeIndex;
				Length = length;
            }
        }

		/// <summary>
		/// Alarm history request settings: first counter and how many entries to read.
		/// </summary>
		public sealed class AlarmHistorySettings
		{
			public readonly ushort StartCounter;

			public readonly byte NumEntries;

			public AlarmHistorySettings( ushort startCounter, byte numEntries )
			{
				StartCounter = startCounter;
				NumEntries = numEntries;
			}
		}

		/// <summary>
		/// Fieldbus monitor request settings: request count and length.
		/// </summary>
		public sealed class FieldbusMonitorSettings
		{
			public readonly byte RequestCount;

			public readonly byte Length;

			public FieldbusMonitorSettings( byte requestCount, byte length )
			{
				RequestCount = requestCount;
				Length = length;
			}
		}
    }
}
