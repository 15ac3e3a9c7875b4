using System.Collections.Generic;
using System.IO;
using System.Text;

namespace LORVINOR.FT.Communication.Pfdcp
{
	/// <summary>
	/// Read request: asks the device for the values of the listed keys. Its value is a 16-bit
	/// count followed by the keys (16-bit length + UTF-8 each).
	/// </summary>
	public class PfdcpVarGetConfigurationKeys : PfdcpVariable
	{
		public const string GetConfigurationKeysKey = "GetConfigurationKeys";

		public PfdcpVarGetConfigurationKeys(IEnumerable<string> keys)
			: base(GetConfigurationKeysKey)
		{
			this.Keys = new List<string>(keys).AsReadOnly();
		}

		public IList<string> Keys { get; private set; }

		internal override byte TypeCode { get { return TypeGetConfigurationKeys; } }

		internal override byte[] GetValueBytes()
		{
			MemoryStream stream = new MemoryStream();
			PfdcpWriter writer = new PfdcpWriter(stream);
			writer.WriteUInt16((ushort)this.Keys.Count);
			foreach (string key in this.Keys)
			{
				writer.WriteBlock(Encoding.UTF8.GetBytes(key));
			}
			return stream.ToArray();
		}

		internal static PfdcpVarGetConfigurationKeys FromValueBytes(byte[] value)
		{
			PfdcpReader reader = new PfdcpReader(value);
			int count = reader.ReadUInt16();
			List<string> keys = new List<string>(count);
			for (int i = 0; i < count; i++)
			{
				keys.Add(Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadUInt16())));
			}
			return new PfdcpVarGetConfigurationKeys(keys);
		}
	}
}
