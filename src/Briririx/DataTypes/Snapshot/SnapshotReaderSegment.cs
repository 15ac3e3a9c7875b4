using System.Xml.XPath;

namespace Briririx.DataTypes.Snapshot
{
	/// <summary>
	/// The segment of a snapshot, as a SnapshotReader reads it.
	/// </summary>
	public class SnapshotReaderSegment
	{
		private readonly SnapshotReader _reader;
		private readonly XPathNavigator _segment;

		internal SnapshotReaderSegment(SnapshotReader reader, XPathNavigator segment)
		{
			_reader = reader;
			_segment = segment;
		}

		public string Tag
		{
			get { return _reader.GetText(_segment, "@TAG"); }
		}

		public int NumberOfFieldDevices
		{
			get { return _reader.SelectFieldDevices().Count; }
		}

		/// <summary>The field device at the index, in the report's order.</summary>
		public SnapshotReaderFieldDevice GetDevice(int index)
		{
			XPathNodeIterator devices = _reader.SelectFieldDevices();
			for (int i = 0; i <= index; i++)
				devices.MoveNext();
			return new SnapshotReaderFieldDevice(_reader, devices.Current.Clone());
		}
	}
}
