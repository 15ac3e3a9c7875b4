/*
 * Turns a fixed table of FF objects into a device communication configuration of read and write
 * transactions, and supplies the byte converters those transactions name. Create walks the table
 * in order, builds one converter instance per row only to learn which value type it produces, and
 * wraps the row's name, that type and the converter type in a device parameter with an index
 * command. The converters are stateless apart from a fixed size: the unsigned, enumeration and bit
 * string ones share one big-endian routine in UnsignedBE, and octet strings pass bytes through
 * unchanged. Every converter supports only byte arrays, and word-array conversion throws
 * NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using BrinoLin.BasicDataTypes;
using CoDIA.DeviceCommunication.Contract;
using PrireLin.Frameworks.Communication.DeviceModelCommunicationService.DatatypeConversion;
using PrireLin.Frameworks.Communication.DeviceModelCommunicationService.Transactions;
using Command = CoDIA.DeviceCommunication.Contract.Command;

namespace Briririx.AlvatecPort.DeviceModelCommunication
{
	/// <summary>
	/// The device communication of the FF device on an ALVATEC port: each device parameter is one FF
	/// object, read and written whole (FMS Read/Write at subindex 0) at its index within its block
	/// (the block's index offset, FFBlockIndexOffset of the device model's context, is added). The
	/// block header's and the resource block's standard parameters have their FF indexes (block
	/// tag 0, ST_REV 1 ... MODE_BLK 5, BLOCK_ERR 6; MANUFAC_ID 10, WRITE_LOCK 34, the field
	/// diagnostics from 43); the gateway's own resource block parameters (from 70) and the IO
	/// transducer block's (from 7) are numbered here in the order the device model declares them:
	/// the device's object directory is not in the repository. Encodings: unsigned numbers,
	/// enumerations (one or two bytes) and bit strings big-endian, strings and records (their own
	/// encoding, RecordDeviceValue) as bytes.
	/// </summary>
	public static class FmsDeviceCommunication
	{
		/// <summary>
		/// Each object: its device parameter, its index within the block and the conversion of its
		/// bytes (whose source type is the device parameter's value type).
		/// </summary>
		private static readonly object[][] Objects =
		{
			// block header (both blocks)
			new object[] { "BLOCK_TAG", 0, typeof(OctetString) },
			new object[] { "ST_REV", 1, typeof(Unsigned16) },
			new object[] { "TAG_DESC", 2, typeof(OctetString) },
			new object[] { "STRATEGY", 3, typeof(Unsigned16) },
			new object[] { "ALERT_KEY", 4, typeof(Unsigned8) },
			new object[] { "MODE_BLK", 5, typeof(OctetString) },
			new object[] { "BLOCK_ERR", 6, typeof(BitString16) },
			// resource block
			new object[] { "RS_STATE", 7, typeof(Enumeration8) },
			new object[] { "MANUFAC_ID", 10, typeof(Unsigned32) },
			new object[] { "DEV_TYPE", 11, typeof(Unsigned16) },
			new object[] { "DEV_REV", 12, typeof(Unsigned8) },
			new object[] { "DD_REV", 13, typeof(Unsigned8) },
			new object[] { "RESTART", 16, typeof(Unsigned8) },
			new object[] { "FEATURES", 17, typeof(BitString16) },
			new object[] { "FEATURES_SEL", 18, typeof(BitString16) },
			new object[] { "SHRED_RCAS", 26, typeof(Unsigned32) },
			new object[] { "SHRED_ROUT", 27, typeof(Unsigned32) },
			new object[] { "FAULT_STATE", 28, typeof(Unsigned8) },
			new object[] { "SET_FSTATE", 29, typeof(Enumeration8) },
			new object[] { "CLR_FSTATE", 30, typeof(Enumeration8) },
			new object[] { "LIM_NOTIFY", 32, typeof(Unsigned8) },
			new object[] { "CONFIRM_TIME", 33, typeof(Unsigned32) },
			new object[] { "WRITE_LOCK", 34, typeof(Enumeration8) },
			new object[] { "ALARM_SUM", 37, typeof(OctetString) },
			new object[] { "ACK_OPTION", 38, typeof(BitString16) },
			new object[] { "WRITE_PRI", 39, typeof(Unsigned8) },
			new object[] { "ITK_VER", 41, typeof(Unsigned16) },
			new object[] { "FD_FAIL_ACTIVE", 43, typeof(Unsigned32) },
			new object[] { "FD_OFFSPEC_ACTIVE", 44, typeof(Unsigned32) },
			new object[] { "FD_MAINT_ACTIVE", 45, typeof(Unsigned32) },
			new object[] { "FD_CHECK_ACTIVE", 46, typeof(Unsigned32) },
			new object[] { "FD_FAIL_MAP", 47, typeof(Unsigned32) },
			new object[] { "FD_OFFSPEC_MAP", 48, typeof(Unsigned32) },
			new object[] { "FD_MAINT_MAP", 49, typeof(Unsigned32) },
			new object[] { "FD_CHECK_MAP", 50, typeof(Unsigned32) },
			new object[] { "FD_FAIL_MASK", 51, typeof(Unsigned32) },
			new object[] { "FD_OFFSPEC_MASK", 52, typeof(Unsigned32) },
			new object[] { "FD_MAINT_MASK", 53, typeof(Unsigned32) },
			new object[] { "FD_CHECK_MASK", 54, typeof(Unsigned32) },
			new object[] { "FD_FAIL_PRI", 59, typeof(Unsigned8) },
			new object[] { "FD_OFFSPEC_PRI", 60, typeof(Unsigned8) },
			new object[] { "FD_MAINT_PRI", 61, typeof(Unsigned8) },
			new object[] { "FD_CHECK_PRI", 62, typeof(Unsigned8) },
			new object[] { "FD_SIMULATE", 63, typeof(OctetString) },
			new object[] { "FD_RECOMMEN_ACT", 64, typeof(Enumeration16) },
			new object[] { "SERIAL_NUMBER", 70, typeof(OctetString) },
			new object[] { "ADM_MODE", 71, typeof(Unsigned8) },
			new object[] { "SW_REV", 72, typeof(OctetString) },
			new object[] { "IP_ADDRESS", 73, typeof(OctetString) },
			new object[] { "ADM_XD_STATUS", 74, typeof(OctetString) },
			new object[] { "FB_INFO", 75, typeof(OctetString) },
			new object[] { "TB_INFO", 76, typeof(OctetString) },
			new object[] { "SEGMENT_MODE_INFO", 77, typeof(OctetString) },
			new object[] { "SNAPSHOT_MIN_1", 78, typeof(OctetString) },
			new object[] { "SNAPSHOT_MIN_2", 79, typeof(OctetString) },
			new object[] { "SNAPSHOT_MIN_3", 80, typeof(OctetString) },
			new object[] { "SNAPSHOT_MIN_4", 81, typeof(OctetString) },
			new object[] { "SNAPSHOT_MAX_1", 82, typeof(OctetString) },
			new object[] { "SNAPSHOT_MAX_2", 83, typeof(OctetString) },
			new object[] { "SNAPSHOT_MAX_3", 84, typeof(OctetString) },
			new object[] { "SNAPSHOT_MAX_4", 85, typeof(OctetString) },
			// IO transducer block
			new object[] { "XD_ERROR", 7, typeof(Unsigned8) },
			new object[] { "BINARY_ERRORS", 8, typeof(Unsigned32) },
			new object[] { "ANALOG_ERRORS", 9, typeof(Unsigned32) },
			new object[] { "FD_MR_ACTIVE", 10, typeof(Unsigned32) },
			new object[] { "FD_OOS_ACTIVE", 11, typeof(Unsigned32) },
			new object[] { "TEMP_INPUT_1", 12, typeof(OctetString) },
			new object[] { "TEMP_INPUT_2", 13, typeof(OctetString) },
			new object[] { "TEMP_INPUT_INT", 14, typeof(OctetString) },
			new object[] { "HUMIDITY_INPUT_INT", 15, typeof(OctetString) },
			new object[] { "FREQ_INPUT_1", 16, typeof(OctetString) },
			new object[] { "FREQ_INPUT_2", 17, typeof(OctetString) },
			new object[] { "RELAY_OUTPUT_1", 18, typeof(OctetString) },
			new object[] { "RELAY_OUTPUT_2", 19, typeof(OctetString) },
			new object[] { "BUZZER_OUTPUT", 20, typeof(OctetString) },
			new object[] { "COMMON_ALARM_OUTPUT", 21, typeof(OctetString) },
			new object[] { "ON_OFF_CONT_1", 22, typeof(OctetString) },
			new object[] { "ON_OFF_CONT_2", 23, typeof(OctetString) },
			new object[] { "ON_OFF_CONT_3", 24, typeof(OctetString) },
			new object[] { "ON_OFF_CONT_4", 25, typeof(OctetString) },
			new object[] { "BINARY_INPUT_1", 26, typeof(OctetString) },
			new object[] { "BINARY_INPUT_2", 27, typeof(OctetString) },
			new object[] { "BINARY_INPUT_3", 28, typeof(OctetString) },
			new object[] { "BINARY_INPUT_4", 29, typeof(OctetString) },
			new object[] { "BINARY_INPUT_5", 30, typeof(OctetString) },
			new object[] { "BINARY_INPUT_6", 31, typeof(OctetString) },
			new object[] { "BINARY_INPUT_7", 32, typeof(OctetString) },
			new object[] { "BINARY_INPUT_8", 33, typeof(OctetString) },
			new object[] { "BINARY_INPUT_1_SETTINGS", 34, typeof(OctetString) },
			new object[] { "BINARY_INPUT_2_SETTINGS", 35, typeof(OctetString) },
			new object[] { "BINARY_INPUT_3_SETTINGS", 36, typeof(OctetString) },
			new object[] { "BINARY_INPUT_4_SETTINGS", 37, typeof(OctetString) },
			new object[] { "BINARY_INPUT_5_SETTINGS", 38, typeof(OctetString) },
			new object[] { "BINARY_INPUT_6_SETTINGS", 39, typeof(OctetString) },
			new object[] { "TEMP_INPUT_1_SETTINGS", 40, typeof(OctetString) },
			new object[] { "TEMP_INPUT_2_SETTINGS", 41, typeof(OctetString) },
			new object[] { "TEMP_INPUT_INT_SETTINGS", 42, typeof(OctetString) },
			new object[] { "HUMIDITY_INPUT_INT_SETTINGS", 43, typeof(OctetString) },
			new object[] { "BUZZER_SETTINGS", 44, typeof(OctetString) },
			new object[] { "RELAY_OUTPUT_1_SETTINGS", 45, typeof(OctetString) },
			new object[] { "RELAY_OUTPUT_2_SETTINGS", 46, typeof(OctetString) },
			new object[] { "COMMON_ALARM_OUTPUT_SETTINGS", 47, typeof(OctetString) },
			new object[] { "OUTPUT_SOURCE", 48, typeof(OctetString) },
			new object[] { "ON_OFF_SETTINGS_1", 49, typeof(OctetString) },
			new object[] { "ON_OFF_SETTINGS_2", 50, typeof(OctetString) },
			new object[] { "ON_OFF_SETTINGS_3", 51, typeof(OctetString) },
			new object[] { "ON_OFF_SETTINGS_4", 52, typeof(OctetString) },
			new object[] { "FD_BINARY_MR_MAP", 53, typeof(Unsigned32) },
			new object[] { "FD_BINARY_OOS_MAP", 54, typeof(Unsigned32) },
			new object[] { "IO_BOARD_INFO", 55, typeof(OctetString) },
		};

		/// <summary>
		/// The read and the write transaction of each object.
		/// </summary>
		public static DeviceCommunication Create()
		{
			// Each table row adds two entries here, so the finished array holds twice as many
			// transactions as Objects has rows, in table order.
			List<Transaction> transactions = new List<Transaction>();
			foreach (object[] o in Objects)
			{
				// The third column must be a type implementing IConvertDatatype with a
				// parameterless constructor, or the next line throws.
				Type conversion = (Type)o[2];
				// The converter is instantiated here only to ask its source type. The true
				// argument lets Activator use a non-public constructor, and the instance is then
				// dropped.
				Type datatype = ((IConvertDatatype)Activator.CreateInstance(conversion, true)).GetSourceType();
				// The parameter's value type is the converter's source type, so, for example,
				// MODE_BLK is held as a ByteArrayValue and WRITE_LOCK as an I32Value.
				TransactionParameter[] parameters = { new TransactionParameter(new DeviceParameter((string)o[0], new ParameterClass(datatype, conversion, 1))) };
				// The index is formatted with the invariant culture, so 70 always becomes "70"
				// whatever the machine's locale. Rows of different blocks may share an index, as
				// RS_STATE and XD_ERROR both use 7.
				Command[] commands = { new Command("index", ((int)o[1]).ToString(CultureInfo.InvariantCulture)) };
				// Ids are built from the parameter name, such as "ReadST_REV", so they stay unique
				// only while the table's names are unique.
				transactions.Add(new Transaction { id = "Read" + o[0], direction = TransactionEntry.TransactionDirection.Read, Command = commands, Parameters = parameters });
				// The write transaction reuses the very same commands and parameters arrays as the
				// read, not copies of them.
				transactions.Add(new Transaction { id = "Write" + o[0], direction = TransactionEntry.TransactionDirection.Write, Command = commands, Parameters = parameters });
			}
			DeviceCommunication configuration = new DeviceCommunication();
			configuration.Transactions = transactions.ToArray();
			return configuration;
		}

		/// <summary>
		/// An FF unsigned number of the given size, big-endian.
		/// </summary>
		internal abstract class UnsignedBE : IConvertDatatype
		{
			/// <summary>
			/// Number of bytes on the wire: 1, 2 or 4 in the subclasses. FromByteArray, ToByteArray
			/// and GetSourceTypeSize all use it, and ulong arithmetic caps it at 8.
			/// </summary>
			private readonly int _size;

			protected UnsignedBE(int size)
			{
				_size = size;
			}

			public abstract Type GetSourceType();

			/// <summary>
			/// Wraps a decoded number in the subclass's value type, narrowing it to that type's
			/// width.
			/// </summary>
			protected abstract CoDIAValue Make(ulong value);

			/// <summary>
			/// Extracts the number to encode from a value of the subclass's source type. A value of
			/// any other type fails the cast with InvalidCastException.
			/// </summary>
			protected abstract ulong Take(CoDIAValue value);

			public CoDIAValue FromByteArray(byte[] data, int offset, int noOfElements, out int noOfBytes)
			{
				// Bytes are folded in most significant first: for size 2 and bytes 0x01 0x02,
				// value becomes 0x01 and then 0x0102 = 258.
				ulong value = 0;
				// noOfElements is not used. Exactly _size bytes from offset are read, and an array
				// with fewer than that left makes the indexing throw.
				for (int i = 0; i < _size; i++)
					value = (value << 8) | data[offset + i];
				// Reports how many bytes were consumed, always the fixed size, regardless of how
				// much data follows.
				noOfBytes = _size;
				return Make(value);
			}

			public byte[] ToByteArray(CoDIAValue value)
			{
				// Any bits above _size bytes are dropped by the byte casts in the loop below, not
				// reported as an error.
				ulong number = Take(value);
				byte[] bytes = new byte[_size];
				// Fills from the last byte backwards, shifting the number right each time: 258
				// gives bytes[1] = 0x02, then bytes[0] = 0x01, the exact inverse of FromByteArray.
				for (int i = _size - 1; i >= 0; i--, number >>= 8)
					bytes[i] = (byte)number;
				return bytes;
			}

			public int GetSourceTypeSize()
			{
				return _size;
			}

			public CoDIAValue FromUshortArray(ushort[] data, int offset, int noOfElements, out int noOfWords)
			{
				// Every converter in this class rejects word arrays, so they only work on a
				// byte-based transport.
				throw new NotSupportedException("FF objects are bytes");
			}

			public ushort[] ToUshortArray(CoDIAValue value)
			{
				throw new NotSupportedException("FF objects are bytes");
			}
		}

		internal sealed class Unsigned8 : UnsignedBE
		{
			public Unsigned8() : base(1) { }
			public override Type GetSourceType() { return typeof(U8Value); }
			protected override CoDIAValue Make(ulong value) { return new U8Value((byte)value); }
			protected override ulong Take(CoDIAValue value) { return ((U8Value)value).Value; }
		}

		internal sealed class Unsigned16 : UnsignedBE
		{
			public Unsigned16() : base(2) { }
			public override Type GetSourceType() { return typeof(U16Value); }
			protected override CoDIAValue Make(ulong value) { return new U16Value((ushort)value); }
			protected override ulong Take(CoDIAValue value) { return ((U16Value)value).Value; }
		}

		internal sealed class Unsigned32 : UnsignedBE
		{
			public Unsigned32() : base(4) { }
			public override Type GetSourceType() { return typeof(U32Value); }
			protected override CoDIAValue Make(ulong value) { return new U32Value((uint)value); }
			protected override ulong Take(CoDIAValue value) { return ((U32Value)value).Value; }
		}

		/// <summary>
		/// An FF enumeration (Unsigned8) that the device model holds as its enumeration value.
		/// </summary>
		internal sealed class Enumeration8 : UnsignedBE
		{
			public Enumeration8() : base(1) { }
			/// <summary>
			/// The enumeration is carried as a signed 32-bit value, while on the wire it is a
			/// single unsigned byte.
			/// </summary>
			public override Type GetSourceType() { return typeof(I32Value); }
			protected override CoDIAValue Make(ulong value) { return new I32Value((int)value); }
			/// <summary>
			/// Casting to byte keeps only the low eight bits: 300 is written as 44, and -1 as 255,
			/// which reads back as 255.
			/// </summary>
			protected override ulong Take(CoDIAValue value) { return (byte)((I32Value)value).Value; }
		}

		/// <summary>
		/// An FF bit string of 16 bits that the device model holds as its bit enumeration value.
		/// </summary>
		internal sealed class BitString16 : UnsignedBE
		{
			public BitString16() : base(2) { }
			/// <summary>
			/// A 16-bit bit string is carried in a 32-bit unsigned value, with the upper half
			/// unused.
			/// </summary>
			public override Type GetSourceType() { return typeof(U32Value); }
			protected override CoDIAValue Make(ulong value) { return new U32Value((uint)value); }
			/// <summary>
			/// Only the low 16 bits are written, so 0x12345 goes out as 0x23 0x45. Reading gives a
			/// U32Value no larger than 0xFFFF.
			/// </summary>
			protected override ulong Take(CoDIAValue value) { return (ushort)((U32Value)value).Value; }
		}

		/// <summary>
		/// An FF enumeration of 16 bits (Unsigned16) that the device model holds as its enumeration value.
		/// </summary>
		internal sealed class Enumeration16 : UnsignedBE
		{
			public Enumeration16() : base(2) { }
			/// <summary>
			/// Like Enumeration8 but two bytes wide. Reading never produces a negative value, since
			/// at most 0xFFFF is decoded.
			/// </summary>
			public override Type GetSourceType() { return typeof(I32Value); }
			protected override CoDIAValue Make(ulong value) { return new I32Value((int)value); }
			/// <summary>
			/// Casting through ushort keeps the low 16 bits: -1 is written as 0xFF 0xFF and reads
			/// back as 65535.
			/// </summary>
			protected override ulong Take(CoDIAValue value) { return (ushort)((I32Value)value).Value; }
		}

		/// <summary>
		/// An FF octet or visible string: all the bytes of the object.
		/// </summary>
		internal sealed class OctetString : IConvertDatatype
		{
			public Type GetSourceType() { return typeof(ByteArrayValue); }

			public CoDIAValue FromByteArray(byte[] data, int offset, int noOfElements, out int noOfBytes)
			{
				// All remaining bytes from offset to the array's end form the value. An offset
				// equal to the length gives zero bytes.
				noOfBytes = data.Length - offset;
				// noOfElements is ignored here too. The length comes solely from the received
				// data.
				return new ByteArrayValue(data, offset, noOfBytes);
			}

			/// <summary>
			/// Array Clone returns a new byte array, so later changes to the returned bytes do not
			/// touch the array held by the value.
			/// </summary>
			public byte[] ToByteArray(CoDIAValue value) { return (byte[])((ByteArrayValue)value).Value.Clone(); }

			/// <summary>
			/// Returns 0, unlike UnsignedBE, because an octet string's length follows from the data
			/// rather than a fixed size.
			/// </summary>
			public int GetSourceTypeSize() { return 0; }

			public CoDIAValue FromUshortArray(ushort[] data, int offset, int noOfElements, out int noOfWords)
			{
				// Same rejection as in UnsignedBE: octet strings are only converted from and to
				// byte arrays.
				throw new NotSupportedException("FF objects are bytes");
			}

			public ushort[] ToUshortArray(CoDIAValue value)
			{
				throw new NotSupportedException("FF objects are bytes");
			}
		}
	}
}
