using System;
using System.IO;

namespace LORVINOR.FT.Communication.Pfdcp
{
	/// <summary>
	/// Source or destination of a PFDCP frame. This base class addresses every device; the
	/// derived classes narrow it. On the wire: type byte, 16-bit length, address bytes.
	/// </summary>
	public class PfdcpAddress
	{
		public PfdcpAddress()
		{
		}

		public virtual PfdcpAddressType AddressType
		{
			get { return PfdcpAddressType.BroadcastAddressAll; }
		}

		protected virtual byte[] GetAddressBytes()
		{
			return new byte[0];
		}

		internal void Serialize(PfdcpWriter writer)
		{
			writer.WriteByte((byte)AddressType);
			writer.WriteBlock(GetAddressBytes());
		}

		internal static PfdcpAddress Deserialize(PfdcpReader reader)
		{
			PfdcpAddressType type = (PfdcpAddressType)reader.ReadByte();
			byte[] bytes = reader.ReadBytes(reader.ReadUInt16());
			switch (type)
			{
				case PfdcpAddressType.BroadcastAddressAll:
					return new PfdcpAddress();
				case PfdcpAddressType.Mac:
					return new PfdcpAddressMac(new LORVINOR.FT.Net.MacAddress(bytes));
				case PfdcpAddressType.ProductGroup:
					return new PfdcpAddressProductGroup(System.Text.Encoding.UTF8.GetString(bytes).Split(';'));
				default:
					throw new InvalidDataException(string.Format("Unknown PFDCP address type {0}.", (byte)type));
			}
		}
	}
}
