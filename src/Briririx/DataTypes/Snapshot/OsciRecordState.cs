using System.Xml.Serialization;

namespace Briririx.DataTypes.Snapshot
{
	/// <summary>
	/// What became of a field device's oscilloscope recording in a snapshot.
	/// </summary>
	[XmlType(Namespace = DMALoggingRoot.XmlNamespace)]
	public enum OsciRecordState
	{
		/// <summary>No recording was made (none requested or the device does not record).</summary>
		NotAvailable,
		/// <summary>Recorded and kept.</summary>
		Ok,
		/// <summary>Read from the device (FDH-1 upload) and kept.</summary>
		ReadOk,
		/// <summary>The recording failed.</summary>
		NotOk,
		/// <summary>Recorded, but the data could not be used.</summary>
		Invalid,
		/// <summary>The device sent no signal to record.</summary>
		NoSignal
	}
}
