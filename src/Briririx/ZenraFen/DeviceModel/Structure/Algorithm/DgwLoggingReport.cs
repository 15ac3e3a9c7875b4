/*
 * Turns fieldbus module details into an ADM logging report, passing a fixed value of 3 and the
 * capability flags as a ulong to the base. Fill hands one snapshot entry to the base report
 * builder. Analyse runs a raw quality analyser over the report's Snapshot and stores the
 * analyser's result on that snapshot.
 */
using Briririx.DataTypes;
using Briririx.DataTypes.Snapshot;
using Briririx.DataTypes.Snapshot.QualityAnalyser;

using Briririx.Adm.DeviceModel;
using Briririx.Adm.DeviceModel.Algorithms;
using Briririx.Adm.DeviceModel.Algorithms.Snapshot;

namespace Briririx.ZenraFen.DeviceModel.Structure.Algorithm
{
	public class DgwLoggingReport : AdmLoggingReportBase
	{
		/// <summary>
		/// The capabilities enum is cast to ulong because the base takes the flags as a plain
		/// number.
		/// </summary>
		public DgwLoggingReport(
			bool baselineMode,
			STEFieldbusModuleType moduleType,
			string serialNumber,
			string swRevision,
			string deviceName,
			string dtmRevision,
			TopologyInformation topologyInformation,
			uint protocolRevision,
			AdmCapabilities capabilities
		)
			: base(
				baselineMode,
				moduleType,
				serialNumber,
				swRevision,
				deviceName,
				dtmRevision,
				topologyInformation,
				(uint)3,
				protocolRevision,
				(ulong)capabilities
			)
		{
		}
		
		/// <summary>
		/// Fills the snapshot report with the given single entry
		/// </summary>
		/// <param name="entry">The snapshot entry</param>
		public void Fill(SnapshotEntry entry)
		{
			// The entry goes into a one-element array because the base routine takes a collection
			// of entries.
			this.FillSnapshotReport (new SnapshotEntry[] { entry });
		}
		
		public void Analyse(bool ignoreErrors)
		{
			RawSnapshotQualityAnalyzer rsqa = new RawSnapshotQualityAnalyzer (this.Snapshot); 
			// ignoreErrors goes straight to Calculate, and the result replaces any ReportResult
			// already on the snapshot.
			this.Snapshot.ReportResult = rsqa.Calculate(ignoreErrors);
		}
	}
}
