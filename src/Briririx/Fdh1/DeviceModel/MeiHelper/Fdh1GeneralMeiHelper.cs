/*
 * Decodes little-endian device byte blocks into limit and layout objects, converts strings to and
 * from device bytes, and maps packed quality codes to STEQuality values. CreateReader wraps a byte
 * array in a little-endian reader. Parse_OOS_LIMITS and Parse_DEVICEMAPPING then fill an object
 * the caller created, reading from the reader's current position. The reader must therefore sit at
 * the start of the matching block, and it is left just past that block. All members are static and
 * share no state besides the fixed encoding used by the two string conversions.
 */
using System;
using System.IO;
using System.Text;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Infrastructure.Helper;
using Briririx.DataTypes.Snapshot;

namespace Briririx.Fdh1.DeviceModel.MeiHelper
{
	public class Fdh1GeneralMeiHelper
	{
		#region Inner Classes

		//Monitoring Limits
		public class OosLimits
		{
			public ushort SEGMENT_NOISE_OOS;
			/// <summary>
			/// Stored in tenths: Parse_OOS_LIMITS divides a raw byte by 10, so byte 25 becomes 2.5.
			/// </summary>
			public double SEGMENT_JITTER_OOS;
			public ushort SEGMENT_SIGNAL_LOW_OOS;
			public ushort SEGMENT_SIGNAL_HIGH_OOS;
			/// <summary>
			/// Read as signed 16-bit tenths, so raw -50 gives -5.0; the hysteresis voltage below is
			/// read as unsigned 16-bit tenths instead.
			/// </summary>
			public double SEGMENT_VOLTAGE_MIN_OOS;
			public double SEGMENT_VOLTAGE_MAX_OOS; 
			public sbyte SEGMENT_UNBALANCE_MIN_OOS;
			public sbyte SEGMENT_UNBALANCE_MAX_OOS;
			
			public ushort HYSTERESIS_NOISE;
			public double HYSTERESIS_JITTER;
			public ushort HYSTERESIS_SIGNAL_LEVEL; //This is __NOT__ in the FDH1-MEI-MMIStudio specification.
			public double HYSTERESIS_SEGMENT_VOLTAGE; 
			public sbyte HYSTERESIS_UNBALANCE; 
		}
		
		/// <summary>
		/// Sizes and counts read as 30 or 31 consecutive 32-bit values; Parse_DEVICEMAPPING fills
		/// the fields in exactly this declaration order.
		/// </summary>
		public class DeviceMapping
		{
			public UInt32 FDH1_TAG_MAX_LEN;

			public UInt32 SEGMENT_QUALITY_LIMITS_SIZE; 
			public UInt32 TOPOLOGY_DATA_SIZE;
			public UInt32 KNOWN_SEGMENT_DATA_BASE_SIZE; 
			public UInt32 KNOWN_NODE_DATA_SIZE;

			public UInt32 DETAILED_SEGMENT_LIMITS_BASE_SIZE; 
			public UInt32 DETAILED_NODE_LIMITS_BASIC_SIZE; 
			public UInt32 DETAILED_NODE_LIMITS_EXT_SIZE;
			public UInt32 NODE_QUALITY_LIMITS_SIZE; 

			public UInt32 SNAPSHOT_SYSTEM_SIZE;
			public UInt32 SNAPSHOT_SYSTEM_SIZE_NV;
			public UInt32 SNAPSHOT_SEGMENT_SIZE; 
			public UInt32 SNAPSHOT_SEGMENT_SIZE_NV; 
			public UInt32 SEGMENT_QUALITY_STATUS_SIZE; 

			public UInt32 SNAPSHOT_EXPERT_SYSTEM_SIZE_NV; 
			public UInt32 SNAPSHOT_NODE_BASIC_SIZE; 
			public UInt32 SNAPSHOT_NODE_BASIC_SIZE_NV; 
			public UInt32 NODE_QUALITY_STATUS_SIZE; 
			public UInt32 SNAPSHOT_NODE_EXT_SIZE; 
			public UInt32 SNAPSHOT_NODE_EXT_SIZE_NV;

			public UInt32 SNAPSHOT_MEI_EXP_MSG_SIZE;
			public UInt32 NVSTORAGE_SECTION_SIZE_FRAM; 
			public UInt32 NVSTORAGE_TYPE_0_SECTION_COUNT; 
			public UInt32 NVSTORAGE_TYPE_1_SECTION_COUNT; 
			public UInt32 NVDIRECTORY_ENTRY_SIZE; 
			public UInt32 NVSECTION_DETAILS_SIZE;
			public UInt32 NVSTORAGE_SECTION_SIZE_FLASH; 
			public UInt32 OSCILLOSCOPE_ADDITIONAL_DATA_SIZE; 
			public UInt32 NVSTORAGE_FLASH_NUMBER_OF_SECTIONS_IN_SECTOR; 
			public UInt32 OSCILLOSCOPE_SNAPSHOT_NODE_DATA_SIZE; 
			public UInt32 OSCILLOSCOPE_MAX_RECORDING_SIZE_IN_BYTES;
		}
		#endregion

		#region Static
		/// <summary>
		/// Reads 21 bytes in field order: 16-bit counts, single-byte jitter values divided by 10,
		/// signed 16-bit voltages divided by 10 and signed single-byte unbalance values. No length
		/// check is made, so the whole block must be present.
		/// </summary>
		public static void Parse_OOS_LIMITS(OosLimits oosLimits, BinaryReader reader)
		{
			oosLimits.SEGMENT_NOISE_OOS = reader.ReadUInt16();
			oosLimits.SEGMENT_JITTER_OOS = reader.ReadByte() / 10.0;
			oosLimits.SEGMENT_SIGNAL_LOW_OOS = reader.ReadUInt16();
			oosLimits.SEGMENT_SIGNAL_HIGH_OOS = reader.ReadUInt16();
			oosLimits.SEGMENT_VOLTAGE_MIN_OOS = reader.ReadInt16() / 10.0;
			oosLimits.SEGMENT_VOLTAGE_MAX_OOS = reader.ReadInt16() / 10.0;
			oosLimits.SEGMENT_UNBALANCE_MIN_OOS = reader.ReadSByte();
			oosLimits.SEGMENT_UNBALANCE_MAX_OOS = reader.ReadSByte();

			oosLimits.HYSTERESIS_NOISE = reader.ReadUInt16();
			oosLimits.HYSTERESIS_JITTER = reader.ReadByte() / 10.0;
			oosLimits.HYSTERESIS_SIGNAL_LEVEL = reader.ReadUInt16();
			oosLimits.HYSTERESIS_SEGMENT_VOLTAGE = reader.ReadUInt16() / 10.0;
			oosLimits.HYSTERESIS_UNBALANCE = reader.ReadSByte();
		}
		
		/// <summary>
		/// Reads 30 mandatory 32-bit values, 120 bytes, in field order, so any shift in the block
		/// misaligns every later field.
		/// </summary>
		public static void Parse_DEVICEMAPPING(DeviceMapping mapping, BinaryReader reader)
		{
			mapping.FDH1_TAG_MAX_LEN = reader.ReadUInt32();

			mapping.SEGMENT_QUALITY_LIMITS_SIZE = reader.ReadUInt32();
			mapping.TOPOLOGY_DATA_SIZE = reader.ReadUInt32();
			mapping.KNOWN_SEGMENT_DATA_BASE_SIZE = reader.ReadUInt32();
			mapping.KNOWN_NODE_DATA_SIZE = reader.ReadUInt32();

			mapping.DETAILED_SEGMENT_LIMITS_BASE_SIZE = reader.ReadUInt32();
			mapping.DETAILED_NODE_LIMITS_BASIC_SIZE = reader.ReadUInt32();
			mapping.DETAILED_NODE_LIMITS_EXT_SIZE = reader.ReadUInt32();
			mapping.NODE_QUALITY_LIMITS_SIZE = reader.ReadUInt32();

			mapping.SNAPSHOT_SYSTEM_SIZE = reader.ReadUInt32();
			mapping.SNAPSHOT_SYSTEM_SIZE_NV = reader.ReadUInt32();
			mapping.SNAPSHOT_SEGMENT_SIZE = reader.ReadUInt32();
			mapping.SNAPSHOT_SEGMENT_SIZE_NV = reader.ReadUInt32();
			mapping.SEGMENT_QUALITY_STATUS_SIZE = reader.ReadUInt32();

			mapping.SNAPSHOT_EXPERT_SYSTEM_SIZE_NV = reader.ReadUInt32();
			mapping.SNAPSHOT_NODE_BASIC_SIZE = reader.ReadUInt32();
			mapping.SNAPSHOT_NODE_BASIC_SIZE_NV = reader.ReadUInt32();
			mapping.NODE_QUALITY_STATUS_SIZE = reader.ReadUInt32();
			mapping.SNAPSHOT_NODE_EXT_SIZE = reader.ReadUInt32();
			mapping.SNAPSHOT_NODE_EXT_SIZE_NV = reader.ReadUInt32();

			mapping.SNAPSHOT_MEI_EXP_MSG_SIZE = reader.ReadUInt32();
			mapping.NVSTORAGE_SECTION_SIZE_FRAM = reader.ReadUInt32();
			mapping.NVSTORAGE_TYPE_0_SECTION_COUNT = reader.ReadUInt32();
			mapping.NVSTORAGE_TYPE_1_SECTION_COUNT = reader.ReadUInt32();
			mapping.NVDIRECTORY_ENTRY_SIZE = reader.ReadUInt32();
			mapping.NVSECTION_DETAILS_SIZE = reader.ReadUInt32();
			mapping.NVSTORAGE_SECTION_SIZE_FLASH = reader.ReadUInt32();
			mapping.OSCILLOSCOPE_ADDITIONAL_DATA_SIZE = reader.ReadUInt32();
			mapping.NVSTORAGE_FLASH_NUMBER_OF_SECTIONS_IN_SECTOR = reader.ReadUInt32();
			mapping.OSCILLOSCOPE_SNAPSHOT_NODE_DATA_SIZE = reader.ReadUInt32();
			// The last field is optional and is read only when at least 4 bytes remain. This needs
			// a stream that reports Position and Length, as the MemoryStream from CreateReader
			// does.
			if (reader.BaseStream.Position + 4 <= reader.BaseStream.Length) {
				mapping.OSCILLOSCOPE_MAX_RECORDING_SIZE_IN_BYTES = reader.ReadUInt32();
			} else {
				// A block of exactly 120 bytes ends here and gets this default of 262144 bytes.
				mapping.OSCILLOSCOPE_MAX_RECORDING_SIZE_IN_BYTES = 256 * 1024; // 256KB
			}
		}

		/// <summary>
		/// The caller owns the returned reader. The MemoryStream wraps the given array rather than
		/// copying it, so changing the array while reading changes what is read.
		/// </summary>
		public static BinaryReader CreateReader(byte[] data)
		{
			MemoryStream memStream = new MemoryStream(data);
			return new EndianBinaryReader(memStream, Endianness.LittleEndian);
		}

        /// <summary>
        /// One byte per character in both directions; characters this charset cannot represent go
        /// through the encoding's default fallback.
        /// </summary>
        private static readonly Encoding _enc = Encoding.GetEncoding("iso-8859-15");
        public static byte[] StringToDeviceBytes(string value)
        {
            return _enc.GetBytes(value);
        }
        public static string DeviceBytes2String(byte[] value)
        {
            return _enc.GetString(value);
        }

        /// <summary>
        /// This method removes all leading and trailing spaces and null characters, that got added by the tipical device 
        /// code to polish strings.
        /// </summary>
        /// <param name="input">input string</param>
        /// <returns>A string with all leading and trailing spaces and null characters removed.</returns>
        public static string FixupDeviceString(string input)
        {
            // Only the ends are trimmed, so inner spaces and nulls stay: " A B\0\0" becomes "A B".
            // A null input throws, because Trim is called on it.
            return input.Trim(new char[] { ' ', '\0' });
        }

		/// <summary>
		/// FDH1-MEI-MMIStudio specification Table B.1
		/// (p. 9)
		/// </summary>
		/// <remarks>
		/// This function exists to enable generic parsing of the Fdh1SnapshotSegmentQualityContainer.
		/// </remarks>
		/// <param name="value">QS4 quality state</param>
		/// <returns>Web2COM quality state</returns>
		public static STEQuality ParseQS4(byte value)
		{
			// Only the low four bits are used, so 0x13 is read as 0x03 and gives Failed;
			// low-nibble values 8 to 15 reach the default branch.
			switch (value & 0x0F) {
				case 0x00:
					return STEQuality.Good;
				case 0x01:
					return STEQuality.Normal;
				case 0x02:
					return STEQuality.Suspect;
				case 0x03:
					return STEQuality.Failed;
					
				case 0x04:
					return STEQuality.Bad;
				case 0x05:
					return STEQuality.Alternative;
				case 0x06:
					return STEQuality.Suspect;
				case 0x07:
					return STEQuality.Blinking;
				default:
					DbC.Fail(typeof(Fdh1SnapshotMeiHelper.SnapshotSegment), "Unable to parse quality value: " + value);
					return STEQuality.NoValue; // Never reached
			}
		}

		/// <summary>
		/// FDH1-MEI-MMIStudio specification Table B.2
		/// (p. 9)
		/// </summary>
		/// <remarks>
		/// This function exists to enable generic parsing of the Fdh1SnapshotSegmentQualityContainer.
		/// </remarks>
		/// <param name="value">QS2 quality state</param>
		/// <param name="baseline">Baseline or detailed</param>
		/// <returns>Web2COM quality state</returns>
		public static STEQuality ParseQS2(byte value, bool baseline)
		{
			// Subscriber communication error has higher priority than bad segment communication
			if ((value & 0x02) != 0) {
				// Bit 1 wins whatever bit 0 and baseline are, so value 3 gives Suspect.
				return STEQuality.Suspect;
			}
			// With only bit 0 set, baseline true gives Alternative and false gives Normal; with
			// neither bit set, the result is Bad or Good. Bits above bit 1 are ignored.
			if ((value & 0x01) != 0) {
				return baseline ? STEQuality.Alternative : STEQuality.Normal;
			}
			return baseline ? STEQuality.Bad : STEQuality.Good;
		}
		#endregion
	}
}
