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
		NoValue
	}
}
