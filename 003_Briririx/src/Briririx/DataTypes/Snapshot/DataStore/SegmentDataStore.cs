using System;

namespace Briririx.DataTypes.Snapshot.DataStore
{
	/// <summary>
	/// The segment part of a snapshot report: tag, UUID, alarm series by name and the field
	/// devices.
	/// </summary>
	public class SegmentDataStore
	{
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
			get { return string.IsNullOrEmpty(_segment.Id) ? Guid.Empty : new Guid(_segment.Id); }
			set { _segment.Id = value.ToString(); }
		}

		public NodesDataStore Nodes
		{
			get { return new NodesDataStore(_segment); }
		}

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
	}
}
