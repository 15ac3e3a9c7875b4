namespace Briririx.DataTypes.Snapshot.DataStore
{
	/// <summary>
	/// A field device of a snapshot report: its quality limits and alarm series by name.
	/// </summary>
	public class FieldDeviceDataStore
	{
		private readonly CTFieldDevice _device;

		internal FieldDeviceDataStore(CTFieldDevice device)
		{
			_device = device;
		}

		/// <summary>All value series of the device; the analyzer rates them.</summary>
		internal CTFieldDevice Data
		{
			get { return _device; }
		}

		/// <summary>The limits the device's values are rated by; null where the report has none.</summary>
		public NodeQuality Quality
		{
			get { return _device.Quality == null ? null : new NodeQuality(_device.Quality); }
			set { _device.Quality = value == null ? null : value.QualifiedVars; }
		}

		public CTQualityValues A_NODE_COUPLER_ERROR
		{
			get { return NamedSeries.Get(_device.QualityValue, "A_NODE_COUPLER_ERROR"); }
			set { NamedSeries.Set(_device.QualityValue, "A_NODE_COUPLER_ERROR", value); }
		}

		public CTQualityValues A_NODE_UNKNOWN_MISSING
		{
			get { return NamedSeries.Get(_device.QualityValue, "A_NODE_UNKNOWN_MISSING"); }
			set { NamedSeries.Set(_device.QualityValue, "A_NODE_UNKNOWN_MISSING", value); }
		}

		public CTQualityValues A_NODE_UNSTABLE
		{
			get { return NamedSeries.Get(_device.QualityValue, "A_NODE_UNSTABLE"); }
			set { NamedSeries.Set(_device.QualityValue, "A_NODE_UNSTABLE", value); }
		}
	}
}
