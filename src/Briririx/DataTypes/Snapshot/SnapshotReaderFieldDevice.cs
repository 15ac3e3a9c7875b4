using System.Xml;
using System.Xml.XPath;

namespace Briririx.DataTypes.Snapshot
{
	/// <summary>
	/// A field device of a snapshot's segment, as a SnapshotReader reads it.
	/// </summary>
	public class SnapshotReaderFieldDevice
	{
		private readonly SnapshotReader _reader;
		private readonly XPathNavigator _device;

		internal SnapshotReaderFieldDevice(SnapshotReader reader, XPathNavigator device)
		{
			_reader = reader;
			_device = device;
		}

		/// <summary>The bus address.</summary>
		public int Address
		{
			get { return XmlConvert.ToInt32(_reader.GetText(_device, "@Address")); }
		}

		/// <summary>The whole oscilloscope record (XML), or "".</summary>
		public string OsciRecord
		{
			get { return _reader.GetText(_device, "pf:OsciRecord"); }
		}

		/// <summary>The record of the telegram's start (XML), or "".</summary>
		public string OsciRecordStart
		{
			get { return _reader.GetText(_device, "pf:OsciRecordStart"); }
		}

		/// <summary>The record of the telegram's end (XML), or "".</summary>
		public string OsciRecordEnd
		{
			get { return _reader.GetText(_device, "pf:OsciRecordEnd"); }
		}
	}
}
