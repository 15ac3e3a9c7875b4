using System.IO;

namespace LORVINOR.FT.Communication.Pfdcp
{
	/// <summary>
	/// One PFDCP datagram (UDP port 25062): header, 16-bit variable count, the variables, and,
	/// for frames relayed by a proxy device, the relayed frame (16-bit length + frame; length 0
	/// when there is none).
	/// </summary>
	public class PfdcpFrame
	{
		public PfdcpFrame()
		{
			this.Header = new PfdcpHeader();
			this.Variables = new PfdcpVariableList();
		}

		/// <summary>
		/// Parses a received datagram. Throws EndOfStreamException or InvalidDataException when
		/// the data is not a whole, well-formed frame.
		/// </summary>
		public PfdcpFrame(byte[] data)
			: this()
		{
			PfdcpReader reader = new PfdcpReader(data);
			this.Header.Deserialize(reader);
			int count = reader.ReadUInt16();
			for (int i = 0; i < count; i++)
			{
				this.Variables.Add(PfdcpVariable.Deserialize(reader));
			}
			int innerLength = reader.ReadUInt16();
			if (innerLength > 0)
			{
				this.InnerFrame = new PfdcpFrame(reader.ReadBytes(innerLength));
			}
			if (reader.Remaining != 0)
			{
				throw new InvalidDataException(string.Format("{0} bytes follow the PFDCP frame.", reader.Remaining));
			}
		}

		public PfdcpHeader Header { get; private set; }

		public PfdcpVariableList Variables { get; private set; }

		/// <summary>
		/// The frame a proxy request carries to the proxy, or the answer a proxy relays back.
		/// </summary>
		internal PfdcpFrame InnerFrame { get; set; }

		/// <summary>
		/// The first variable with this key if it is of type T, else null.
		/// </summary>
		public T GetVariable<T>(string key) where T : PfdcpVariable
		{
			return this.Variables[key] as T;
		}

		public void Serialize(PfdcpWriter writer)
		{
			this.Header.Serialize(writer);
			writer.WriteUInt16((ushort)this.Variables.Count);
			foreach (PfdcpVariable variable in this.Variables)
			{
				variable.Serialize(writer);
			}
			writer.WriteBlock(this.InnerFrame == null ? new byte[0] : this.InnerFrame.ToArray());
		}

		internal byte[] ToArray()
		{
			MemoryStream stream = new MemoryStream();
			Serialize(new PfdcpWriter(stream));
			return stream.ToArray();
		}
	}
}
