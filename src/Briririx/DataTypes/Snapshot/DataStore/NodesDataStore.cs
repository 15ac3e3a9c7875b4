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
	
		/// <summary>The field device at the bus address; null where the segment has none there.</summary>
		public FieldDeviceDataStore GetFieldDevice(byte address)
		{
			CTFieldDevice device = _segment.Nodes.Find(node => node.Address == address);
			return device == null ? null : new FieldDeviceDataStore(device);
		}

		/// <summary>Replaces the field devices with count empty ones.</summary>
		public void CreateNodes(int count)
		{
			_segment.Nodes.Clear();
			for (int i = 0; i < count; i++)
				_segment.Nodes.Add(new CTFieldDevice());
		}

		/// <summary>Creates every field device's value series, count samples each.</summary>
		public void CreateDynamicValues(int count)
		{
			foreach (FieldDeviceDataStore fieldDevice in Fielddevice)
				fieldDevice.CreateDynamicValues(count);
		}

		/// <summary>The field devices that are not missing and were read in at least one sample.</summary>
		public FieldDeviceDataStore[] ActiveAndPartiallyMeasuredFieldDevices
		{
			get { return System.Array.FindAll(Fielddevice, device => device.IsPartiallyMeasured()); }
		}
	}
}
