/*
 * Turns a raw failure-margin upload into a Fdh1FailureMarginReport and grades each device against
 * limits derived from the report's snapshot values. ReadFailureMarginData checks the length and
 * reads a 36-byte header through the little-endian reader from Fdh1GeneralMeiHelper. It then reads
 * per-node columns and calls Analyze, which writes per-device and overall results back into the
 * same report. Each of its three size or count checks logs an error and returns null instead of a
 * partial report.
 */
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.DesignByContract;

using Briririx.DataTypes.Fdh1;
using Briririx.Fdh1.DeviceModel.MeiHelper;
using Fdh1FailureMarginReport = Briririx.DataTypes.Fdh1.Fdh1FailureMarginReport;

namespace Briririx.Fdh1.DeviceModel.Upload {
	public static class Fdh1FailureMarginReportReader {
		public static Fdh1FailureMarginReport ReadFailureMarginData(byte[] failureMarginData) {
			// 36 bytes: four 32-bit header values followed by ten 16-bit values.
			const uint FAILURE_MARGIN_REPORT_NO_DEVICE_SIZE = 4 + 4 + 4 + 4 + 2 * 2 + 2 * 2 + 2 + 2 + 2 + 2 + 2 + 2;
			
			
			if (failureMarginData.Length < FAILURE_MARGIN_REPORT_NO_DEVICE_SIZE) {
				var errorText = string.Format("FailureMarginData size ({0}) is below minimum size of {1} bytes!",
				                              failureMarginData.Length,
				                              FAILURE_MARGIN_REPORT_NO_DEVICE_SIZE);
				Log.Error(typeof(Fdh1FailureMarginReportReader), errorText);
				return null;
			}
			
			var report = new Fdh1FailureMarginReport();
			var reader = Fdh1GeneralMeiHelper.CreateReader(failureMarginData);
			
			// pnuReserved
			reader.ReadUInt32();
			
			
			var maxNodes = reader.ReadUInt32();
			var modeCode = reader.ReadUInt32();
			// A mode code other than 0 or 1 leaves Mode at the value a new report starts with.
			if (modeCode == 0) {
				report.Mode = Fdh1FailureMarginReport.EFailureMarginMode.Jitter;
			}
			if (modeCode == 1) {
				report.Mode = Fdh1FailureMarginReport.EFailureMarginMode.NoiseAndJitter;
			}
			var numberOfDevices = reader.ReadUInt32();
			// Jitter values arrive in tenths, so raw 15 becomes 1.5; signal and noise values are
			// kept as raw counts.
			report.JitterGoodDelta = reader.ReadUInt16()/10.0;
			report.JitterExcellentDelta = reader.ReadUInt16()/10.0;
			report.SignalGoodDelta = reader.ReadUInt16();
			report.SignalExcellentDelta = reader.ReadUInt16();
			report.Noise31_25GoodLimit = reader.ReadUInt16();
			report.Noise31_25ExcellentLimit = reader.ReadUInt16();
			report.Noise125GoodLimit = reader.ReadUInt16();
			report.Noise125ExcellentLimit = reader.ReadUInt16();
			report.SnapshotMaxJitter = reader.ReadUInt16()/10.0;
			report.SnapshotMinSignal = reader.ReadUInt16();
			
			if (numberOfDevices > maxNodes) {
				var errorText = string.Format("FailureMarginData: numberOfDevices ({0}) is greater than maxNodes ({1})!",
				                              numberOfDevices, maxNodes);
				Log.Error(typeof(Fdh1FailureMarginReportReader), errorText);
				return null;
			}
			// Every node slot takes 8 bytes, used or not: address, jitter, signal and two noise
			// values. For example, maxNodes 4 needs 36 + 32 = 68 bytes.
			int expectedLength = (int)(FAILURE_MARGIN_REPORT_NO_DEVICE_SIZE + maxNodes*8);
			if (failureMarginData.Length < expectedLength) {
				var errorText = string.Format("FailureMarginData size ({0}) is below expected size of {1} bytes!",
				                              failureMarginData.Length, expectedLength);
				Log.Error(typeof(Fdh1FailureMarginReportReader), errorText);
				return null;
			}
			
			// Only numberOfDevices entries are created; the slots from numberOfDevices up to
			// maxNodes are read and dropped below.
			report.Devices = new Fdh1FailureMarginReport.Device[numberOfDevices];
			for (int i = 0; i < numberOfDevices; i++) {
				var device = new Fdh1FailureMarginReport.Device();
				report.Devices[i] = device;
			}
			
			// The data is stored column by column: all maxNodes addresses, then all jitter bytes,
			// then each 16-bit column. Reading the unused slots keeps the reader aligned with the
			// next column. With maxNodes 4, the addresses sit at bytes 36 to 39 and the jitter
			// bytes at 40 to 43.
			for (int i = 0; i < maxNodes; i++) {
				if (i < numberOfDevices) {
					report.Devices[i].Address = reader.ReadByte();
				} else {
					reader.ReadByte();
				}
			}
			for (int i = 0; i < maxNodes; i++) {
				if (i < numberOfDevices) {
					// Tenths again: raw 32 gives 3.2.
					report.Devices[i].MaxJitterPass = reader.ReadByte()/10.0;
				} else {
					reader.ReadByte();
				}
			}
			for (int i = 0; i < maxNodes; i++) {
				if (i < numberOfDevices) {
					report.Devices[i].MinSignalPass = reader.ReadUInt16();
				} else {
					reader.ReadUInt16();
				}
			}
			for (int i = 0; i < maxNodes; i++) {
				if (i < numberOfDevices) {
					report.Devices[i].MaxNoisePass31_25 = reader.ReadUInt16();
				} else {
					reader.ReadUInt16();
				}
			}
			for (int i = 0; i < maxNodes; i++) {
				if (i < numberOfDevices) {
					report.Devices[i].MaxNoisePass125 = reader.ReadUInt16();
				} else {
					reader.ReadUInt16();
				}
			}
			
			Analyze(report);
			
			Log.Debug(typeof(Fdh1FailureMarginReportReader), "Uploaded failure margin data: " + report);
			return report;
		}

		/// <summary>
		/// Derives limits from the header values, grades each device and folds all results with
		/// GetWorse. It overwrites earlier results, so it can be rerun after the report changes.
		/// With no devices, report.Result stays NoValue.
		/// </summary>
		public static void Analyze(Fdh1FailureMarginReport report) {
			// Calculate overall result first
			report.Result = Fdh1FailureMarginReport.EFailureMarginResult.NoValue;

			// Base Limits:
			report.MaxJitterPassLowLimit = report.SnapshotMaxJitter + report.JitterGoodDelta;
			// Example: SnapshotMaxJitter 2.0, JitterGoodDelta 1.0 and JitterExcellentDelta 2.0
			// give a low limit of 3.0 and a good limit of 4.0.
			report.MaxJitterPassGoodLimit = report.SnapshotMaxJitter + report.JitterExcellentDelta;
			// Signal limits lie below the snapshot minimum: SnapshotMinSignal 500 with deltas 100
			// and 200 gives 400 and 300.
			report.MinSignalPassLowLimit = (ushort)(report.SnapshotMinSignal - report.SignalGoodDelta);
			report.MinSignalPassGoodLimit = (ushort)(report.SnapshotMinSignal - report.SignalExcellentDelta);
			
			// Analyze devices
			foreach (var device in report.Devices) {
				device.MaxJitterPassResult = Fdh1FailureMarginReport.EFailureMarginResult.NoValue;
				// A jitter pass below the low limit is Warning, below the good limit Good,
				// otherwise NoValue. With limits 3.0 and 4.0, 2.5 gives Warning, 3.5 Good and 4.5
				// NoValue.
				if (device.MaxJitterPass < report.MaxJitterPassLowLimit) {
					device.MaxJitterPassResult = Fdh1FailureMarginReport.EFailureMarginResult.Warning;
				} else if (device.MaxJitterPass < report.MaxJitterPassGoodLimit) {
					device.MaxJitterPassResult = Fdh1FailureMarginReport.EFailureMarginResult.Good;
				}
				device.MinSignalPassResult = Fdh1FailureMarginReport.EFailureMarginResult.NoValue;
				// Signal is graded from the other side: with limits 400 and 300, 450 gives
				// Warning, 350 Good and 250 NoValue.
				if (report.MinSignalPassLowLimit < device.MinSignalPass) {
					device.MinSignalPassResult = Fdh1FailureMarginReport.EFailureMarginResult.Warning;
				} else if (report.MinSignalPassGoodLimit < device.MinSignalPass) {
					device.MinSignalPassResult = Fdh1FailureMarginReport.EFailureMarginResult.Good;
				}
				// In Jitter mode the noise results are neither set here nor folded into the device
				// result below.
				if (report.Mode == Fdh1FailureMarginReport.EFailureMarginMode.NoiseAndJitter) {
					device.MaxNoisePass31_25Result = Fdh1FailureMarginReport.EFailureMarginResult.NoValue;
					if (device.MaxNoisePass31_25 < report.Noise31_25GoodLimit) {
						device.MaxNoisePass31_25Result = Fdh1FailureMarginReport.EFailureMarginResult.Warning;
					} else if (device.MaxNoisePass31_25 < report.Noise31_25ExcellentLimit) {
						device.MaxNoisePass31_25Result = Fdh1FailureMarginReport.EFailureMarginResult.Good;
					}
					device.MaxNoisePass125Result = Fdh1FailureMarginReport.EFailureMarginResult.NoValue;
					if (device.MaxNoisePass125 < report.Noise125GoodLimit) {
						device.MaxNoisePass125Result = Fdh1FailureMarginReport.EFailureMarginResult.Warning;
					} else if (device.MaxNoisePass125 < report.Noise125ExcellentLimit) {
						device.MaxNoisePass125Result = Fdh1FailureMarginReport.EFailureMarginResult.Good;
					}
				}
				
				// Deduce overall device result
				device.Result = Fdh1FailureMarginReport.EFailureMarginResult.NoValue;
				// Starting from NoValue, each part result is merged in turn through GetWorse, and
				// the device result is then merged into the report result.
				device.Result = Fdh1FailureMarginReport.GetWorse(device.Result, device.MaxJitterPassResult);
				device.Result = Fdh1FailureMarginReport.GetWorse(device.Result, device.MinSignalPassResult);
				if (report.Mode == Fdh1FailureMarginReport.EFailureMarginMode.NoiseAndJitter) {
					device.Result = Fdh1FailureMarginReport.GetWorse(device.Result, device.MaxNoisePass31_25Result);
					device.Result = Fdh1FailureMarginReport.GetWorse(device.Result, device.MaxNoisePass125Result);
				}
				
				// Propagate device result to overall result
				report.Result = Fdh1FailureMarginReport.GetWorse(report.Result, device.Result);
			}
		}
		
	}
}
