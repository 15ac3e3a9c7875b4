/*
 * Base of the typed PFDCP variables. A subclass supplies a type code and its value bytes, and
 * Serialize writes them as a type byte, a key block and a value block. Deserialize reads that
 * layout back and picks the subclass by the type byte. A wrong value length or an unknown type
 * byte stops reading with an InvalidDataException.
 */
using System;
using System.IO;
using System.Text;

namespace LORVINOR.FT.Communication.Pfdcp
{
	/// <summary>
	/// One named value of a PFDCP frame. On the wire: type byte, key (16-bit length + UTF-8),
	/// value (16-bit length + bytes). A request carries the values to write, or one
	/// PfdcpVarGetConfigurationKeys naming the keys to read; the answer carries the values.
	/// </summary>
	public abstract class PfdcpVariable
	{
		/// <summary>
		/// Wire type bytes. Each one needs a case in Deserialize, or a variable of that type
		/// serializes but cannot be read back.
		/// </summary>
		internal const byte TypeString = 1;
		internal const byte TypeBoolean = 2;
		internal const byte TypeUnsignedInteger = 3;
		internal const byte TypeIPAddress = 4;
		internal const byte TypeMacAddress = 5;
		internal const byte TypeGetConfigurationKeys = 6;

		protected PfdcpVariable(string key)
		{
			// A null key is refused here. An empty key is allowed and goes out with length 0.
			if (key == null)
			{
				throw new ArgumentNullException("key");
			}
			this.Key = key;
		}

		public string Key { get; private set; }

		internal abstract byte TypeCode { get; }

		internal abstract byte[] GetValueBytes();

		internal void Serialize(PfdcpWriter writer)
		{
			// Example: a PfdcpVarBoolean with key "On" and value true gives 02, 00 02, 4F 6E, 00
			// 01, 01.
			writer.WriteByte(TypeCode);
			writer.WriteBlock(Encoding.UTF8.GetBytes(this.Key));
			writer.WriteBlock(GetValueBytes());
		}

		internal static PfdcpVariable Deserialize(PfdcpReader reader)
		{
			byte type = reader.ReadByte();
			// Both blocks are read before the type is checked, so the error messages below can
			// name the key.
			string key = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadUInt16()));
			byte[] value = reader.ReadBytes(reader.ReadUInt16());
			switch (type)
			{
				case TypeString:
					return new PfdcpVarString(key, Encoding.UTF8.GetString(value));
				case TypeBoolean:
					CheckLength(key, value, 1);
					return new PfdcpVarBoolean(key, value[0] != 0);
				case TypeUnsignedInteger:
					CheckLength(key, value, 4);
					return new PfdcpVarUnsignedInteger(key, new PfdcpReader(value).ReadUInt32());
				case TypeIPAddress:
					if (value.Length != 4 && value.Length != 16)
					{
						throw new InvalidDataException(string.Format("PFDCP address '{0}' has {1} bytes.", key, value.Length));
					}
					return new PfdcpVarIPAddress(key, new LORVINOR.FT.Net.IPAddress(value));
				case TypeMacAddress:
					CheckLength(key, value, LORVINOR.FT.Net.MacAddress.MacAddressByteCount);
					return new PfdcpVarMacAddress(key, new LORVINOR.FT.Net.MacAddress(value));
				case TypeGetConfigurationKeys:
					return PfdcpVarGetConfigurationKeys.FromValueBytes(value);
				default:
					throw new InvalidDataException(string.Format("PFDCP variable '{0}' has unknown type {1}.", key, type));
			}
		}

		private static void CheckLength(string key, byte[] value, int length)
		{
			if (value.Length != length)
			{
				throw new InvalidDataException(string.Format("PFDCP variable '{0}' has {1} bytes, {2} expected.", key, value.Length, length));
			}
		}

		/// <summary>
		/// Shows only the key, never the value.
		/// </summary>
		public override string ToString()
		{
			return this.Key;
		}
	}
}
