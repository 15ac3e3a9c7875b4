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

		/// <summary>The limits the device's values are rated by (none yet in a new report).</summary>
		public NodeQuality Quality
		{
			get
			{
				if (_device.Quality == null)
					_device.Quality = new System.Collections.Generic.List<CTQualifiedVar>();
				return new NodeQuality(_device.Quality, _device);
			}
			set
			{
				_device.Quality = value == null ? null : value.QualifiedVars;
				_device.IsSpurNode = value != null && value.IsSpurNode;
			}
		}

		/// <summary>The device's overall rating.</summary>
		public STEQuality TotalQuality
		{
			get { return _device.TotalQuality; }
			set { _device.TotalQuality = value; _device.TotalQualitySpecified = true; }
		}

		/// <summary>The oscilloscope recordings at the start and at the end of the snapshot (OscilloscopeData XML).</summary>
		public string OsciRecordStart
		{
			get { return _device.OsciRecordStart; }
			set { _device.OsciRecordStart = value; }
		}

		public string OsciRecordEnd
		{
			get { return _device.OsciRecordEnd; }
			set { _device.OsciRecordEnd = value; }
		}

		/// <summary>The device's oscilloscope recording (the OscilloscopeData XML), empty where none.</summary>
		public string OsciRecord
		{
			get { return _device.OsciRecord; }
			set { _device.OsciRecord = value; }
		}

		public OsciRecordState OsciRecordState
		{
			get { return _device.OsciRecordState; }
			set { _device.OsciRecordState = value; }
		}

		public byte Address
		{
			get { return _device.Address; }
			set { _device.Address = value; }
		}

		public string Tag
		{
			get { return _device.Tag; }
			set { _device.Tag = value; }
		}

		public string DeviceID
		{
			get { return _device.DeviceID; }
			set { _device.DeviceID = value; }
		}

		public byte DeviceRev
		{
			get { return _device.DeviceRev; }
			set { _device.DeviceRev = value; }
		}

		public bool Configured
		{
			get { return _device.Configured; }
			set { _device.Configured = value; }
		}

		public bool Unstable
		{
			get { return _device.Unstable; }
			set { _device.Unstable = value; }
		}

		public bool Missing
		{
			get { return _device.Missing; }
			set { _device.Missing = value; }
		}

		public bool IsLAS
		{
			get { return _device.IsLAS; }
			set { _device.IsLAS = value; }
		}

		public bool CouplerErrorApplicable
		{
			get { return _device.CouplerErrorApplicable; }
			set { _device.CouplerErrorApplicable = value; }
		}

		public STEPolarity D_NODE_POLARITY
		{
			get { return _device.D_NODE_POLARITY; }
			set { _device.D_NODE_POLARITY = value; }
		}

		public uint D_NODE_LIVE_LIST_APPEARANCES
		{
			get { return _device.D_NODE_LIVE_LIST_APPEARANCES; }
			set { _device.D_NODE_LIVE_LIST_APPEARANCES = value; }
		}

		public uint D_NODE_FF_TOKEN_MISSES
		{
			get { return _device.D_NODE_FF_TOKEN_MISSES; }
			set { _device.D_NODE_FF_TOKEN_MISSES = value; }
		}

		public uint D_NODE_FF_PT_FRAMES_BM_HIS_ACT
		{
			get { return _device.D_NODE_FF_PT_FRAMES_BM_HIS_ACT; }
			set { _device.D_NODE_FF_PT_FRAMES_BM_HIS_ACT = value; }
		}

		public uint D_NODE_FF_PT_FRAMES_BM_HIS_LAST
		{
			get { return _device.D_NODE_FF_PT_FRAMES_BM_HIS_LAST; }
			set { _device.D_NODE_FF_PT_FRAMES_BM_HIS_LAST = value; }
		}

		public uint D_NODE_FF_TOKEN_MISSES_BM_HIS_ACT
		{
			get { return _device.D_NODE_FF_TOKEN_MISSES_BM_HIS_ACT; }
			set { _device.D_NODE_FF_TOKEN_MISSES_BM_HIS_ACT = value; }
		}

		public uint D_NODE_FF_TOKEN_MISSES_BM_HIS_LAST
		{
			get { return _device.D_NODE_FF_TOKEN_MISSES_BM_HIS_LAST; }
			set { _device.D_NODE_FF_TOKEN_MISSES_BM_HIS_LAST = value; }
		}

		/// <summary>Creates the device's value series, count samples each.</summary>
		internal void CreateDynamicValues(int count)
		{
			foreach (string name in new string[] { "D_NODE_JITTER_LEVEL", "D_NODE_NOISE_LEVEL", "D_NODE_SIGNAL_LEVEL", "D_NODE_STATUS" })
				NamedSeries.CreateNumeric(_device.NumericValue, name, count);
			foreach (string name in new string[] { "A_NODE_COUPLER_ERROR", "A_NODE_UNKNOWN_MISSING", "A_NODE_UNSTABLE" })
				NamedSeries.CreateQuality(_device.QualityValue, name, count);
		}

		public CTNumericValues D_NODE_JITTER_LEVEL
		{
			get { return NamedSeries.Get(_device.NumericValue, "D_NODE_JITTER_LEVEL"); }
		}

		public CTNumericValues D_NODE_NOISE_LEVEL
		{
			get { return NamedSeries.Get(_device.NumericValue, "D_NODE_NOISE_LEVEL"); }
		}

		public CTNumericValues D_NODE_SIGNAL_LEVEL
		{
			get { return NamedSeries.Get(_device.NumericValue, "D_NODE_SIGNAL_LEVEL"); }
		}

		public CTNumericValues D_NODE_STATUS
		{
			get { return NamedSeries.Get(_device.NumericValue, "D_NODE_STATUS"); }
		}

		/// <summary>The samples in which the device's values were read.</summary>
		private int MeasuredSamples(out int samples)
		{
			CTNumericValues signalLevel = D_NODE_SIGNAL_LEVEL;
			CTNumericValue[] values = signalLevel == null || signalLevel.Value == null ? new CTNumericValue[0] : signalLevel.Value;
			int measured = 0;
			foreach (CTNumericValue value in values)
				if (!value.QualitySpecified || value.Quality != STEQuality.Unknown)
					measured++;
			samples = values.Length;
			return measured;
		}

		/// <summary>Whether the device's values were read in every sample of the snapshot.</summary>
		public bool IsFullyMeasured()
		{
			int samples;
			int measured = MeasuredSamples(out samples);
			return !Missing && samples > 0 && measured == samples;
		}

		/// <summary>Whether the device's values were read in at least one sample.</summary>
		public bool IsPartiallyMeasured()
		{
			int samples;
			return !Missing && MeasuredSamples(out samples) > 0;
		}

		/// <summary>The coupler's alarms as set, else the samples in which it reported an out-of-specification alarm.</summary>
		public int CouplerAlarms
		{
			get { return _device.CouplerAlarmsSpecified ? _device.CouplerAlarms : CountCouplerErrors(STEQuality.OutOfSpec); }
			set { _device.CouplerAlarms = value; _device.CouplerAlarmsSpecified = true; }
		}

		/// <summary>The coupler's warnings as set, else the samples in which it reported a maintenance-required warning.</summary>
		public int CouplerWarnings
		{
			get { return _device.CouplerWarningsSpecified ? _device.CouplerWarnings : CountCouplerErrors(STEQuality.MaintenanceRequired); }
			set { _device.CouplerWarnings = value; _device.CouplerWarningsSpecified = true; }
		}

		private int CountCouplerErrors(STEQuality quality)
		{
			CTQualityValues couplerError = A_NODE_COUPLER_ERROR;
			int count = 0;
			if (couplerError != null && couplerError.Value != null)
				foreach (CTQualityValue value in couplerError.Value)
					if (value.Value == quality)
						count++;
			return count;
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
