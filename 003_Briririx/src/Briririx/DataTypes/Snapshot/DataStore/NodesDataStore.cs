namespace Briririx.DataTypes.Snapshot.DataStore
{
	/// <summary>
	/// The field devices of a snapshot's segment.
	/// </summary>
	public class NodesDataStore
	{
		private readonly CTSegment _segment;

		internal NodesDataStore(CTSegment segment)
		{
			_segment = segment;
		}

		/// <summary>The field devices in the report's order (ascending address).</summary>
		public FieldDeviceDataStore[] Fielddevice
		{
			get { return _segment.Nodes.ConvertAll(device => new FieldDeviceDataStore(device)).ToArray(); }
		}
	}
}
