using System.Xml.XPath;

namespace Briririx.DataTypes.Snapshot
{
	/// <summary>
	/// The rating of a snapshot as read: the report's own result where it was analysed, else the
	/// worst rating of its values. Also holds the rules by which ratings combine.
	/// </summary>
	public class SnapshotAnalysis
	{
		public readonly SnapshotAnalysisSegment Segment;

		private readonly SnapshotReader _reader;

		public SnapshotAnalysis(SnapshotReader reader)
		{
			_reader = reader;
			Segment = new SnapshotAnalysisSegment(reader);
		}

		/// <summary>
		/// The report's result; for a report that was never analysed, the worst rating of the
		/// system's and the segment's values, or Unknown where none is rated.
		/// </summary>
		public STEQuality Result
		{
			get
			{
				XPathNodeIterator reportResult = _reader.Select("@ReportResult");
				if (reportResult.MoveNext())
					return Parse(reportResult.Current.Value);
				STEQuality result = GetWorseQuality(WorstOf(_reader.Select("pf:SystemData//@TotalQuality")), Segment.Result);
				return result == STEQuality.None ? STEQuality.Unknown : result;
			}
		}

		/// <summary>The rating the report's icon shows.</summary>
		public STEQuality IconResult
		{
			get { return Result; }
		}

		/// <summary>What the result is about: the segment's tag.</summary>
		public string ResultSummary
		{
			get { return _reader.Segment.Tag; }
		}

		/// <summary>The worse of the qualities (None, Unknown, Good, MaintenanceRequired, OutOfSpec).</summary>
		public static STEQuality GetWorseQuality(params STEQuality[] qualities)
		{
			STEQuality worst = STEQuality.None;
			foreach (STEQuality quality in qualities)
			{
				if (quality > worst)
					worst = quality;
			}
			return worst;
		}

		/// <summary>
		/// Where errors are to be ignored (a commissioning run), out of specification counts as
		/// maintenance required; every other quality stays.
		/// </summary>
		public static STEQuality AdaptQuality(STEQuality quality, bool ignoreErrors)
		{
			return ignoreErrors && quality == STEQuality.OutOfSpec ? STEQuality.MaintenanceRequired : quality;
		}

		internal static STEQuality WorstOf(XPathNodeIterator qualities)
		{
			STEQuality worst = STEQuality.None;
			while (qualities.MoveNext())
				worst = GetWorseQuality(worst, Parse(qualities.Current.Value));
			return worst;
		}

		private static STEQuality Parse(string quality)
		{
			return (STEQuality)System.Enum.Parse(typeof(STEQuality), quality);
		}
	}
}
