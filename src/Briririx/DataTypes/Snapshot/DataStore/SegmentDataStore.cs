/*
 * Wraps one CTSegment from a snapshot report and reads and writes straight through to it, so any
 * number of these wrappers over the same segment see each other's changes. Value series live in
 * the segment's named numeric and quality lists, which NamedSeries looks up by name.
 * CreateDynamicValues has to run before the series getters find anything. The coupler counts and
 * their qualities are stored values once set; until then they are worked out on each read from the
 * field devices that Nodes wraps. D_H1_ERROR_RATE falls back to a value computed from Statistics.
 */
using System;

namespace Briririx.DataTypes.Snapshot.DataStore
{
	/// <summary>
	/// The segment part of a snapshot report: tag, UUID, alarm series by name and the field
	/// devices.
	/// </summary>
	public class SegmentDataStore
	{
		/// <summary>
		/// The wrapped segment is the only state this class holds, and it is shared with the report
		/// that owns it.
		/// </summary>
		private readonly CTSegment _segment;

		internal SegmentDataStore(CTSegment segment)
		{
			_segment = segment;
		}

		/// <summary>All value series of the segment; the analyzer rates them.</summary>
		internal CTSegment Data
		{
			get { return _segment; }
		}

		public string TAG
		{
			get { return _segment.TAG; }
			set { _segment.TAG = value; }
		}

		public Guid Id
		{
			// A null or empty id reads as Guid.Empty; any other text is parsed by the Guid
			// constructor, which throws FormatException when the text is not a valid GUID.
			get { return string.IsNullOrEmpty(_segment.Id) ? Guid.Empty : new Guid(_segment.Id); }
			set { _segment.Id = value.ToString(); }
		}

		/// <summary>Segment number, one-based.</summary>
		public string Nr
		{
			get { return _segment.Nr; }
			set { _segment.Nr = value; }
		}

		/// <summary>
		/// Creates the segment's value series, count samples each (the samples of the snapshot's
		/// entries, in order).
		/// </summary>
		public void CreateDynamicValues(int count)
		{
			// Every name in NumericSeries gets a numeric series and every name in QualitySeries
			// gets a quality series. The two boolean series are assigned new objects, which drops
			// any samples they held before.
			foreach (string name in NumericSeries)
				NamedSeries.CreateNumeric(_segment.NumericValue, name, count);
			foreach (string name in QualitySeries)
				NamedSeries.CreateQuality(_segment.QualityValue, name, count);
			_segment.D_H1_COMMUNICATION_ACTIVE = NamedSeries.CreateBoolean(count);
			_segment.D_H1_TRUNKALARM = NamedSeries.CreateBoolean(count);
		}

		/// <summary>
		/// D_H1_ERROR_RATE is not in this list, so its getter has to compute it from Statistics
		/// when no stored series exists.
		/// </summary>
		private static readonly string[] NumericSeries = new string[]
		{
			"D_H1_MODULE_FAILURE_A", "D_H1_MODULE_FAILURE_B", "D_H1_U", "D_H1_I", "D_H1_DC_UNBALANCE", "D_H1_JITTER_LEVEL",
			"D_H1_NOISE_LEVEL", "D_H1_SIGNAL_LEVEL_MAX", "D_H1_SIGNAL_LEVEL_MIN", "L_H1_JITTER_LEVEL", "L_H1_NOISE_LEVEL",
			"L_H1_SIGNAL_LEVEL_MAX", "L_H1_SIGNAL_LEVEL_MIN"
		};

		/// <summary>
		/// These are the quality series read by the A_H1_* and H1_LL_* properties below; a name
		/// left out here makes its getter return null.
		/// </summary>
		private static readonly string[] QualitySeries = new string[]
		{
			"A_H1_MODULE_MISMATCH_A", "A_H1_MODULE_FAILURE_A", "A_H1_MODULE_MISMATCH_B", "A_H1_MODULE_FAILURE_B",
			"A_H1_MODULE_MISMATCH", "A_H1_TRUNKALARM", "H1_LL_NODE_MISSING", "H1_LL_NODE_UNKNOWN"
		};

		public bool C_H1_ENABLE
		{
			get { return _segment.C_H1_ENABLE; }
			set { _segment.C_H1_ENABLE = value; }
		}

		public bool C_H1_PROFIBUS_ADDRESS_FILTER
		{
			get { return _segment.C_H1_PROFIBUS_ADDRESS_FILTER; }
			set { _segment.C_H1_PROFIBUS_ADDRESS_FILTER = value; }
		}

		public int C_H1_MODULE_TYPE_A
		{
			get { return _segment.C_H1_MODULE_TYPE_A; }
			set { _segment.C_H1_MODULE_TYPE_A = value; }
		}

		public int C_H1_MODULE_TYPE_B
		{
			get { return _segment.C_H1_MODULE_TYPE_B; }
			set { _segment.C_H1_MODULE_TYPE_B = value; }
		}

		public int D_H1_MODULE_TYPE_A
		{
			get { return _segment.D_H1_MODULE_TYPE_A; }
			set { _segment.D_H1_MODULE_TYPE_A = value; }
		}

		public int D_H1_MODULE_TYPE_B
		{
			get { return _segment.D_H1_MODULE_TYPE_B; }
			set { _segment.D_H1_MODULE_TYPE_B = value; }
		}

		/// <summary>Whether the segment communicated, over the samples (Min: in all, Max: in any).</summary>
		public CTBooleanValues D_H1_COMMUNICATION_ACTIVE
		{
			// Every read calls Summarized, which rewrites Min and Max on the stored series.
			get { return Summarized(_segment.D_H1_COMMUNICATION_ACTIVE); }
		}

		/// <summary>Whether the trunk alarm was detected, over the samples (Min: in all, Max: in any).</summary>
		public CTBooleanValues D_H1_TRUNKALARM
		{
			get { return Summarized(_segment.D_H1_TRUNKALARM); }
		}

		/// <summary>
		/// Min is the AND of all sample values and Max is the OR, and both are written into the
		/// series itself. For example, samples true, false, true give Min false and Max true. A
		/// null or empty Value array leaves Min, Max and their Specified flags as they were.
		/// </summary>
		private static CTBooleanValues Summarized(CTBooleanValues series)
		{
			// The series is null before CreateDynamicValues has run.
			if (series == null)
				return null;
			if (series.Value != null && series.Value.Length > 0)
			{
				series.Min = true;
				series.Max = false;
				foreach (CTBooleanValue value in series.Value)
				{
					series.Min &= value.Value;
					series.Max |= value.Value;
				}
				// These flags make XmlSerializer write Min and Max when the report is serialized.
				series.MinSpecified = series.MaxSpecified = true;
			}
			return series;
		}

		public CTSegmentStatistics Statistics
		{
			get
			{
				// The first read adds an empty statistics section to the report, and later reads
				// return that same object.
				if (_segment.Statistics == null)
					_segment.Statistics = new CTSegmentStatistics();
				return _segment.Statistics;
			}
		}

		/// <summary>
		/// The share of received frames with CRC or framing errors over the snapshot (one sample).
		/// </summary>
		public CTNumericValues D_H1_ERROR_RATE
		{
			get
			{
				// A stored series takes precedence. Otherwise a one-sample series is built on
				// every call and never added to NumericValue, so any change made to the returned
				// object is lost.
				CTNumericValues series = NamedSeries.Get(_segment.NumericValue, "D_H1_ERROR_RATE");
				if (series == null)
				{
					// Reading Statistics here can add an empty statistics section to the segment
					// as a side effect.
					CTSegmentStatistics statistics = Statistics;
					series = new CTNumericValues();
					series.Name = "D_H1_ERROR_RATE";
					series.Value = new CTNumericValue[] { new CTNumericValue() };
					// The cast to double stops integer division from truncating the result. For
					// example, 2 CRC errors plus 3 framing errors over 1000 received frames give
					// 0.005. With zero received frames the value stays as a new CTNumericValue
					// holds it.
					if (statistics.D_H1_RECEIVED_FRAMES > 0)
						series.Value[0].Value = (double)(statistics.D_H1_CRC_ERRORS + statistics.D_H1_FRAMING_ERRORS) / statistics.D_H1_RECEIVED_FRAMES;
				}
				return series;
			}
		}

		/// <summary>The segment's overall rating.</summary>
		public STEQuality TotalQuality
		{
			get { return _segment.TotalQuality; }
			// Setting the Specified flag is what makes the rating appear in the serialized report.
			set { _segment.TotalQuality = value; _segment.TotalQualitySpecified = true; }
		}

		public bool COUPLER_DETECTION_MR_ENABLED
		{
			get { return _segment.COUPLER_DETECTION_MR_ENABLED; }
			set { _segment.COUPLER_DETECTION_MR_ENABLED = value; }
		}

		public bool COUPLER_DETECTION_OOS_ENABLED
		{
			get { return _segment.COUPLER_DETECTION_OOS_ENABLED; }
			set { _segment.COUPLER_DETECTION_OOS_ENABLED = value; }
		}

		public bool LL_NODE_MISSING_ENABLED
		{
			get { return _segment.LL_NODE_MISSING_ENABLED; }
			set { _segment.LL_NODE_MISSING_ENABLED = value; }
		}

		public bool LL_NODE_UNKNOWN_ENABLED
		{
			get { return _segment.LL_NODE_UNKNOWN_ENABLED; }
			set { _segment.LL_NODE_UNKNOWN_ENABLED = value; }
		}

		/// <summary>The number of field devices whose coupler reported an out-of-specification alarm (as set, else counted).</summary>
		public uint NodeCouplerAlarms
		{
			// Once this is set, the getter returns the stored number and stops counting.
			set { _segment.NodeCouplerAlarms = value; _segment.NodeCouplerAlarmsSpecified = true; }
			get
			{
				if (_segment.NodeCouplerAlarmsSpecified)
					return _segment.NodeCouplerAlarms;
				// A device adds one if its coupler error applies and it has at least one alarm,
				// however many it has. For example, applicable devices with 0, 2 and 5 alarms give
				// a count of 2.
				uint count = 0;
				foreach (FieldDeviceDataStore fieldDevice in Nodes.Fielddevice)
					if (fieldDevice.CouplerErrorApplicable && fieldDevice.CouplerAlarms > 0)
						count++;
				return count;
			}
		}

		/// <summary>The number of field devices whose coupler reported a maintenance-required warning (as set, else counted).</summary>
		public uint NodeCouplerWarnings
		{
			set { _segment.NodeCouplerWarnings = value; _segment.NodeCouplerWarningsSpecified = true; }
			get
			{
				if (_segment.NodeCouplerWarningsSpecified)
					return _segment.NodeCouplerWarnings;
				// This counts in the same way as NodeCouplerAlarms, but uses CouplerWarnings.
				uint count = 0;
				foreach (FieldDeviceDataStore fieldDevice in Nodes.Fielddevice)
					if (fieldDevice.CouplerErrorApplicable && fieldDevice.CouplerWarnings > 0)
						count++;
				return count;
			}
		}

		public STEQuality NodeCouplerAlarmsQuality
		{
			// A stored quality wins; otherwise any counted alarm gives OutOfSpec and none gives
			// Good.
			get { return _segment.NodeCouplerAlarmsQualitySpecified ? _segment.NodeCouplerAlarmsQuality : NodeCouplerAlarms > 0 ? STEQuality.OutOfSpec : STEQuality.Good; }
			set { _segment.NodeCouplerAlarmsQuality = value; _segment.NodeCouplerAlarmsQualitySpecified = true; }
		}

		public STEQuality NodeCouplerWarningsQuality
		{
			// A stored quality wins; otherwise any counted warning gives MaintenanceRequired and
			// none gives Good.
			get { return _segment.NodeCouplerWarningsQualitySpecified ? _segment.NodeCouplerWarningsQuality : NodeCouplerWarnings > 0 ? STEQuality.MaintenanceRequired : STEQuality.Good; }
			set { _segment.NodeCouplerWarningsQuality = value; _segment.NodeCouplerWarningsQualitySpecified = true; }
		}

		public NodesDataStore Nodes
		{
			// Each read builds a new wrapper over the same segment, so nothing is cached between
			// calls.
			get { return new NodesDataStore(_segment); }
		}

		/// <summary>
		/// The getter returns null until the series exists. The setter stores the given series
		/// under this name through NamedSeries.Set.
		/// </summary>
		public CTQualityValues A_H1_MODULE_FAILURE_A
		{
			get { return NamedSeries.Get(_segment.QualityValue, "A_H1_MODULE_FAILURE_A"); }
			set { NamedSeries.Set(_segment.QualityValue, "A_H1_MODULE_FAILURE_A", value); }
		}

		public CTQualityValues A_H1_MODULE_FAILURE_B
		{
			get { return NamedSeries.Get(_segment.QualityValue, "A_H1_MODULE_FAILURE_B"); }
			set { NamedSeries.Set(_segment.QualityValue, "A_H1_MODULE_FAILURE_B", value); }
		}

		public CTQualityValues A_H1_MODULE_MISMATCH
		{
			get { return NamedSeries.Get(_segment.QualityValue, "A_H1_MODULE_MISMATCH"); }
			set { NamedSeries.Set(_segment.QualityValue, "A_H1_MODULE_MISMATCH", value); }
		}

		public CTQualityValues A_H1_MODULE_MISMATCH_A
		{
			get { return NamedSeries.Get(_segment.QualityValue, "A_H1_MODULE_MISMATCH_A"); }
			set { NamedSeries.Set(_segment.QualityValue, "A_H1_MODULE_MISMATCH_A", value); }
		}

		public CTQualityValues A_H1_MODULE_MISMATCH_B
		{
			get { return NamedSeries.Get(_segment.QualityValue, "A_H1_MODULE_MISMATCH_B"); }
			set { NamedSeries.Set(_segment.QualityValue, "A_H1_MODULE_MISMATCH_B", value); }
		}

		public CTQualityValues H1_LL_NODE_MISSING
		{
			get { return NamedSeries.Get(_segment.QualityValue, "H1_LL_NODE_MISSING"); }
			set { NamedSeries.Set(_segment.QualityValue, "H1_LL_NODE_MISSING", value); }
		}

		public CTQualityValues H1_LL_NODE_UNKNOWN
		{
			get { return NamedSeries.Get(_segment.QualityValue, "H1_LL_NODE_UNKNOWN"); }
			set { NamedSeries.Set(_segment.QualityValue, "H1_LL_NODE_UNKNOWN", value); }
		}

		public CTQualityValues A_H1_TRUNKALARM
		{
			get { return NamedSeries.Get(_segment.QualityValue, "A_H1_TRUNKALARM"); }
			set { NamedSeries.Set(_segment.QualityValue, "A_H1_TRUNKALARM", value); }
		}
			/// <summary>
			/// The numeric series are read-only here and return null until CreateDynamicValues has
			/// created them.
			/// </summary>
			public CTNumericValues D_H1_MODULE_FAILURE_A
		{
			get { return NamedSeries.Get(_segment.NumericValue, "D_H1_MODULE_FAILURE_A"); }
		}

		public CTNumericValues D_H1_MODULE_FAILURE_B
		{
			get { return NamedSeries.Get(_segment.NumericValue, "D_H1_MODULE_FAILURE_B"); }
		}

		public CTNumericValues D_H1_U
		{
			get { return NamedSeries.Get(_segment.NumericValue, "D_H1_U"); }
		}

		public CTNumericValues D_H1_I
		{
			get { return NamedSeries.Get(_segment.NumericValue, "D_H1_I"); }
		}

		public CTNumericValues D_H1_DC_UNBALANCE
		{
			get { return NamedSeries.Get(_segment.NumericValue, "D_H1_DC_UNBALANCE"); }
		}

		public CTNumericValues D_H1_JITTER_LEVEL
		{
			get { return NamedSeries.Get(_segment.NumericValue, "D_H1_JITTER_LEVEL"); }
		}

		public CTNumericValues D_H1_NOISE_LEVEL
		{
			get { return NamedSeries.Get(_segment.NumericValue, "D_H1_NOISE_LEVEL"); }
		}

		public CTNumericValues D_H1_SIGNAL_LEVEL_MAX
		{
			get { return NamedSeries.Get(_segment.NumericValue, "D_H1_SIGNAL_LEVEL_MAX"); }
		}

		public CTNumericValues D_H1_SIGNAL_LEVEL_MIN
		{
			get { return NamedSeries.Get(_segment.NumericValue, "D_H1_SIGNAL_LEVEL_MIN"); }
		}

		public CTNumericValues L_H1_JITTER_LEVEL
		{
			get { return NamedSeries.Get(_segment.NumericValue, "L_H1_JITTER_LEVEL"); }
		}

		public CTNumericValues L_H1_NOISE_LEVEL
		{
			get { return NamedSeries.Get(_segment.NumericValue, "L_H1_NOISE_LEVEL"); }
		}

		public CTNumericValues L_H1_SIGNAL_LEVEL_MAX
		{
			get { return NamedSeries.Get(_segment.NumericValue, "L_H1_SIGNAL_LEVEL_MAX"); }
		}

		public CTNumericValues L_H1_SIGNAL_LEVEL_MIN
		{
			get { return NamedSeries.Get(_segment.NumericValue, "L_H1_SIGNAL_LEVEL_MIN"); }
		}
	}
}
