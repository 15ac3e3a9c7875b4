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
	/// indexes are the FF resource block's standard ones (ST_REV 1, MANUFAC_ID 10, DEV_TYPE 11,
	/// DEV_REV 12, WRITE_LOCK 34; a transducer block's ST_REV 1 too) and, for the gateway's own
	/// resource block parameters, 70 (SERIAL_NUMBER) and 71 (ADM_MODE), chosen here: the device's
	/// object directory is not in the repository. Encodings: unsigned numbers (enumerations:
	/// Unsigned8) big-endian, octet strings as they are.
	/// Not yet: the other device parameters of the blocks (records, field diagnostics, the IO
	/// transducer block's settings) have no transaction; a read or write of them is answered as
	/// not found.
	/// </summary>
	public static class FmsDeviceCommunication
	{
		private static readonly object[][] Objects =
		{
			// device parameter, index, value type, conversion, writable
			new object[] { "ST_REV", 1, typeof(U16Value), typeof(Unsigned16), false },
			new object[] { "MANUFAC_ID", 10, typeof(U32Value), typeof(Unsigned32), false },
			new object[] { "DEV_TYPE", 11, typeof(U16Value), typeof(Unsigned16), false },
			new object[] { "DEV_REV", 12, typeof(U8Value), typeof(Unsigned8), false },
			new object[] { "WRITE_LOCK", 34, typeof(I32Value), typeof(Enumeration8), true },
			new object[] { "SERIAL_NUMBER", 70, typeof(ByteArrayValue), typeof(OctetString), false },
			new object[] { "ADM_MODE", 71, typeof(U8Value), typeof(Unsigned8), true },
		};

		/// <summary>
		/// The read transaction of each object, and the write transaction of each writable one.
		/// </summary>
		public static DeviceCommunication Create()
		{
			List<Transaction> transactions = new List<Transaction>();
			foreach (object[] o in Objects)
			{
				TransactionParameter[] parameters = { new TransactionParameter(new DeviceParameter((string)o[0], new ParameterClass((Type)o[2], (Type)o[3], 1))) };
				Command[] commands = { new Command("index", ((int)o[1]).ToString(CultureInfo.InvariantCulture)) };
				transactions.Add(new Transaction { id = "Read" + o[0], direction = TransactionEntry.TransactionDirection.Read, Command = commands, Parameters = parameters });
				if ((bool)o[4])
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
			private readonly int _size;

			protected UnsignedBE(int size)
			{
				_size = size;
			}

			public abstract Type GetSourceType();

			protected abstract CoDIAValue Make(ulong value);

			protected abstract ulong Take(CoDIAValue value);

			public CoDIAValue FromByteArray(byte[] data, int offset, int noOfElements, out int noOfBytes)
			{
				ulong value = 0;
				for (int i = 0; i < _size; i++)
					value = (value << 8) | data[offset + i];
				noOfBytes = _size;
				return Make(value);
			}

			public byte[] ToByteArray(CoDIAValue value)
			{
				ulong number = Take(value);
				byte[] bytes = new byte[_size];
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
			public override Type GetSourceType() { return typeof(I32Value); }
			protected override CoDIAValue Make(ulong value) { return new I32Value((int)value); }
			protected override ulong Take(CoDIAValue value) { return (byte)((I32Value)value).Value; }
		}

		/// <summary>
		/// An FF octet or visible string: all the bytes of the object.
		/// </summary>
		internal sealed class OctetString : IConvertDatatype
		{
			public Type GetSourceType() { return typeof(ByteArrayValue); }

			public CoDIAValue FromByteArray(byte[] data, int offset, int noOfElements, out int noOfBytes)
			{
				noOfBytes = data.Length - offset;
				return new ByteArrayValue(data, offset, noOfBytes);
			}

			public byte[] ToByteArray(CoDIAValue value) { return (byte[])((ByteArrayValue)value).Value.Clone(); }

			public int GetSourceTypeSize() { return 0; }

			public CoDIAValue FromUshortArray(ushort[] data, int offset, int noOfElements, out int noOfWords)
			{
				throw new NotSupportedException("FF objects are bytes");
			}

			public ushort[] ToUshortArray(CoDIAValue value)
			{
				throw new NotSupportedException("FF objects are bytes");
			}
		}
	}
}
