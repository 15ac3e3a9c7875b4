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
		OutOfSpec
	}
}
