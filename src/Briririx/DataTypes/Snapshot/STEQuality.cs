using System.Xml.Serialization;

namespace Briririx.DataTypes.Snapshot
{
	/// <summary>
	/// The rating of a value, an alarm or a whole report. SnapshotAnalysis.GetWorseQuality orders
	/// them: None, Unknown, Good, MaintenanceRequired, OutOfSpec.
	/// </summary>
	[XmlType(Namespace = DMALoggingRoot.XmlNamespace)]
	public enum STEQuality
	{
		None,
		Unknown,
		Good,
		MaintenanceRequired,
		OutOfSpec,

		/// <summary>
		/// The quality states of the FDH-1's snapshots (QS4/QS2, parsed by 056's
		/// Fdh1GeneralMeiHelper), in the order of the device's QS4 codes.
		/// </summary>
		Normal,
		Suspect,
		Failed,
		Bad,
		Alternative,
		Blinking,
		NoValue,

		/// <summary>
		/// The expert system's further quality codes of an ADM's expert messages (1 and 5,
		/// decoded by 010's SnapshotRawData).
		/// </summary>
		Reported,
		Cached,

		/// <summary>A value that no baseline rates (the field device was not in the baseline).</summary>
		NotBaselined,

		/// <summary>
		/// The FDH-1 report's ratings of a baseline report: a coupler warning, and a value
		/// without fault in a baseline.
		/// </summary>
		Warning,
		Baseline
	}
}
