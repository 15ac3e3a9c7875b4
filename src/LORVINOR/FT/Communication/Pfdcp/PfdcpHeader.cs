using System;
using System.IO;

namespace LORVINOR.FT.Communication.Pfdcp
{
	/// <summary>
	/// Header of a PFDCP frame. On the wire: version major and minor (a byte each), packet type
	/// (byte), request id and status (32 bits each), source and destination address.
	/// A new header is a version 1.0 request from and to every device.
	/// </summary>
	public class PfdcpHeader
	{
		public PfdcpHeader()
		{
			this.ProtocolVersion = new Version(1, 0);
			this.PacketType = (uint)PfdcpPacketType.Request;
			this.SourceAddress = new PfdcpAddress();
			this.DestinationAddress = new PfdcpAddress();
		}

		public Version ProtocolVersion { get; set; }

		/// <summary>
		/// One of the PfdcpPacketType values.
		/// </summary>
		public uint PacketType { get; set; }

		/// <summary>
		/// Chosen by the requester; the answer repeats it.
		/// </summary>
		public uint RequestId { get; set; }

		/// <summary>
		/// 0 in requests and in successful answers; a device error code otherwise.
		/// </summary>
		public uint Status { get; set; }

		public PfdcpAddress SourceAddress { get; set; }

		public PfdcpAddress DestinationAddress { get; set; }

		internal void Serialize(PfdcpWriter writer)
		{
			if (this.ProtocolVersion.Major > byte.MaxValue || this.ProtocolVersion.Minor > byte.MaxValue || this.PacketType > byte.MaxValue)
			{
				throw new InvalidOperationException("PFDCP version parts and packet type must fit in a byte.");
			}
			writer.WriteByte((byte)this.ProtocolVersion.Major);
			writer.WriteByte((byte)this.ProtocolVersion.Minor);
			writer.WriteByte((byte)this.PacketType);
			writer.WriteUInt32(this.RequestId);
			writer.WriteUInt32(this.Status);
			this.SourceAddress.Serialize(writer);
			this.DestinationAddress.Serialize(writer);
		}

		internal void Deserialize(PfdcpReader reader)
		{
			byte major = reader.ReadByte();
			byte minor = reader.ReadByte();
			this.ProtocolVersion = new Version(major, minor);
			this.PacketType = reader.ReadByte();
			if (!Enum.IsDefined(typeof(PfdcpPacketType), this.PacketType))
			{
				throw new InvalidDataException(string.Format("Unknown PFDCP packet type {0}.", this.PacketType));
			}
			this.RequestId = reader.ReadUInt32();
			this.Status = reader.ReadUInt32();
			this.SourceAddress = PfdcpAddress.Deserialize(reader);
			this.DestinationAddress = PfdcpAddress.Deserialize(reader);
		}
	}
}
