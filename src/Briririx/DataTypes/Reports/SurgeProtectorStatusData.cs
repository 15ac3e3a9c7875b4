/*
 * Holds the finished data of a surge protector status report as one serializable result object.
 * The device models pick remark texts from the shared static strings, build a Segment for each
 * segment and an ErrorExplanation for each remark they used, and pass both arrays with the header
 * values to the constructor. Every field is readonly, so an instance cannot change after it is
 * built, and the report template only reads it. It derives from ReportResult, so it can be stored
 * wherever a report run's result is kept.
 */
using System;
using BrinoLin.Infrastructure.Localization;
using Briririx.DataTypes.Snapshot;

namespace Briririx.DataTypes.Reports
{
	/// <summary>
	/// The surge protector status report of a DTM's reports wizard: the report template's path, the
	/// user's comment, the device's name, tag, serial number and the DTM's version, one row a
	/// segment (the quality of its trunk surge protector alarm and of its couplers, each with its
	/// remark) and the explanations of the remarks used, for the report's footer. The remarks and
	/// explanations the device models put in the report are the texts below.
	/// </summary>
	[Serializable]
	public class SurgeProtectorStatusData : ReportResult
	{
		/// <summary>
		/// Remark texts and their explanations come in pairs: a remark field X has an ExplX field
		/// that says what it means, and an ErrorExplanation built from such a pair goes into the
		/// footer. Because these strings are static, every report shares them and they are not part
		/// of an instance's serialized state.
		/// </summary>
		public static readonly LocalizedString TrunkSurgeProtectorAlarmActive = new LocalizedString("DataTypes.Strings", "SurgeProtectorReport.TrunkSurgeProtectorAlarmActive", "1a05de6a-3cd0-4965-9197-6e6324207b5b", "Trunk surge protector alarm active", "Surge protector status report");
		public static readonly LocalizedString ExplTrunkSurgeProtectorAlarmActive = new LocalizedString("DataTypes.Strings", "SurgeProtectorReport.ExplTrunkSurgeProtectorAlarmActive", "6f5c3ec9-3dfa-499f-bb4e-ffe8575af9ca", "A surge protector on the trunk reports an alarm. Check the surge protectors of the segment.", "Surge protector status report");
		public static readonly LocalizedString CouplerAlarmDisclaimer = new LocalizedString("DataTypes.Strings", "SurgeProtectorReport.CouplerAlarmDisclaimer", "18624a95-a0d1-4112-b19f-ce0fa7a3c37d", "Coupler errors counted", "Surge protector status report");
		public static readonly LocalizedString ExplCouplerAlarmDisclaimer = new LocalizedString("DataTypes.Strings", "SurgeProtectorReport.ExplCouplerAlarmDisclaimer", "9cb77b09-d2ea-4469-b695-a475f8ad1a80", "The module counted coupler errors on the segment; a coupler or its surge protection may be faulty.", "Surge protector status report");
		public static readonly LocalizedString BoardTypeDoesNotSupportTrunkAlarm = new LocalizedString("DataTypes.Strings", "SurgeProtectorReport.BoardTypeDoesNotSupportTrunkAlarm", "89e30a94-94ca-4c1b-87e2-8f40e4e81683", "Board type does not support the trunk alarm", "Surge protector status report");
		public static readonly LocalizedString ExplBoardTypeDoesNotSupportTrunkAlarm = new LocalizedString("DataTypes.Strings", "SurgeProtectorReport.ExplBoardTypeDoesNotSupportTrunkAlarm", "ec8d459c-e97f-4e8b-b16a-5b00fd8fd7c5", "The motherboard of the segment cannot report surge protector alarms on the trunk.", "Surge protector status report");
		/// <summary>
		/// The NonCom remarks belong to segments that are not commissioned, as their explanation
		/// texts state; the Com remarks that follow belong to commissioned segments.
		/// </summary>
		public static readonly LocalizedString NonComNoSurgeProtectorConnected = new LocalizedString("DataTypes.Strings", "SurgeProtectorReport.NonComNoSurgeProtectorConnected", "34c11b40-c340-4442-a9ed-9c58b765d16e", "No surge protector connected", "Surge protector status report");
		public static readonly LocalizedString ExplNonComNoSurgeProtectorConnected = new LocalizedString("DataTypes.Strings", "SurgeProtectorReport.ExplNonComNoSurgeProtectorConnected", "fa015b31-9cc8-4727-8a83-46680e0a753f", "The segment is not commissioned and reports no connected surge protector.", "Surge protector status report");
		public static readonly LocalizedString NonComNoDiagCoupler = new LocalizedString("DataTypes.Strings", "SurgeProtectorReport.NonComNoDiagCoupler", "ac3042fe-06b5-43be-845f-58ca1f81dd46", "No diagnostic coupler", "Surge protector status report");
		public static readonly LocalizedString ExplNonComNoDiagCoupler = new LocalizedString("DataTypes.Strings", "SurgeProtectorReport.ExplNonComNoDiagCoupler", "084cb5b9-c7c2-4363-a2d9-c0434c46ce40", "The segment is not commissioned and reports no coupler with diagnostics.", "Surge protector status report");
		public static readonly LocalizedString ComCouplerAlarmDisabled = new LocalizedString("DataTypes.Strings", "SurgeProtectorReport.ComCouplerAlarmDisabled", "a89b8200-db66-4b15-9013-f1b2b9ac39e7", "Coupler error alarm disabled", "Surge protector status report");
		public static readonly LocalizedString ExplComCouplerAlarmDisabled = new LocalizedString("DataTypes.Strings", "SurgeProtectorReport.ExplComCouplerAlarmDisabled", "9ef88fa7-7380-4bb5-80de-6a07f1b6ab57", "The coupler error alarm of a node of the segment is disabled, so coupler errors are not reported.", "Surge protector status report");
		public static readonly LocalizedString ComTrunkAlarmDisabled = new LocalizedString("DataTypes.Strings", "SurgeProtectorReport.ComTrunkAlarmDisabled", "548cd919-db36-4dda-9540-478f924cea89", "Trunk alarm disabled", "Surge protector status report");
		public static readonly LocalizedString ExplComTrunkAlarmDisabled = new LocalizedString("DataTypes.Strings", "SurgeProtectorReport.ExplComTrunkAlarmDisabled", "3092c906-d56f-459d-9411-4a2047e46efc", "The trunk alarm of the segment is disabled, so surge protector alarms are not reported.", "Surge protector status report");
		/// <summary>
		/// Unlike the remarks around it, ComNoDiagCoupler has no matching Expl field among these
		/// strings.
		/// </summary>
		public static readonly LocalizedString ComNoDiagCoupler = new LocalizedString("DataTypes.Strings", "SurgeProtectorReport.ComNoDiagCoupler", "4536400a-202a-483b-b484-9fe92e184232", "No coupler with diagnostics commissioned", "Surge protector status report");
		/// <summary>
		/// The remaining remarks give reasons why nothing could be evaluated: alarms active on the
		/// segment, a failing module, or firmware that does not provide the surge protector status.
		/// </summary>
		public static readonly LocalizedString SegmentQualityTooBadToAnalyze = new LocalizedString("DataTypes.Strings", "SurgeProtectorReport.SegmentQualityTooBadToAnalyze", "3ae1a488-507c-4971-ab00-b1000b2d208e", "Segment quality too bad to analyze", "Surge protector status report");
		public static readonly LocalizedString ExplSegmentQualityTooBadToAnalyze = new LocalizedString("DataTypes.Strings", "SurgeProtectorReport.ExplSegmentQualityTooBadToAnalyze", "c7ddde92-bbef-46e1-b51b-62e409e31859", "Alarms are active on the segment, so its surge protector status cannot be evaluated.", "Surge protector status report");
		public static readonly LocalizedString AdmFailure = new LocalizedString("DataTypes.Strings", "SurgeProtectorReport.AdmFailure", "f1000eb8-9aab-4c81-bfce-17f3f2d85c88", "ADM failure", "Surge protector status report");
		public static readonly LocalizedString ExplAdmFailure = new LocalizedString("DataTypes.Strings", "SurgeProtectorReport.ExplAdmFailure", "f21b72ac-459f-4cc3-a0c2-3691e80847a0", "The diagnostic module reports a failure; its data cannot be evaluated.", "Surge protector status report");
		public static readonly LocalizedString AdmTooOld = new LocalizedString("DataTypes.Strings", "SurgeProtectorReport.AdmTooOld", "48b2a6e9-f243-4a59-b36a-ed898e15d3ff", "ADM firmware too old", "Surge protector status report");
		public static readonly LocalizedString ExplAdmTooOld = new LocalizedString("DataTypes.Strings", "SurgeProtectorReport.ExplAdmTooOld", "85f8883c-7fa6-4c1e-abdb-8a667ca20a3f", "The firmware of the diagnostic module does not provide the surge protector status. Update the module's firmware.", "Surge protector status report");

		/// <summary>
		/// One row of the report: a segment's tag, the quality of its trunk surge protector alarm and
		/// of its couplers, each with its remark.
		/// </summary>
		[Serializable]
		public class Segment
		{
			/// <summary>
			/// Nothing here keeps tags unique across rows; a row is told apart only by what the
			/// caller put in it.
			/// </summary>
			public readonly string Tag;
			/// <summary>
			/// Each quality goes with the remark declared just after it. The two pairs are
			/// independent, so a row can carry a trunk remark, a coupler remark, both or neither.
			/// </summary>
			public readonly STEQuality TrunkAlarmQuality;
			public readonly LocalizedString TrunkAlarmRemark;
			public readonly STEQuality CouplerErrorQuality;
			public readonly LocalizedString CouplerErrorRemark;

			/// <summary>
			/// Stores its arguments as given, with no checks, so a remark may be null where a
			/// quality needs no comment.
			/// </summary>
			public Segment(string tag, STEQuality trunkAlarmQuality, LocalizedString trunkAlarmRemark, STEQuality couplerErrorQuality, LocalizedString couplerErrorRemark)
			{
				Tag = tag;
				TrunkAlarmQuality = trunkAlarmQuality;
				TrunkAlarmRemark = trunkAlarmRemark;
				CouplerErrorQuality = couplerErrorQuality;
				CouplerErrorRemark = couplerErrorRemark;
			}
		}

		/// <summary>
		/// A remark of the report and what it means.
		/// </summary>
		[Serializable]
		public class ErrorExplanation
		{
			/// <summary>
			/// Error holds a remark, such as AdmTooOld, and Explanation holds the text that goes
			/// with it, such as ExplAdmTooOld.
			/// </summary>
			public readonly LocalizedString Error;
			public readonly LocalizedString Explanation;

			public ErrorExplanation(LocalizedString error, LocalizedString explanation)
			{
				Error = error;
				Explanation = explanation;
			}
		}

		public readonly string ReportPath;
		public readonly string Comment;
		public readonly string DeviceName;
		public readonly string Tag;
		public readonly string SerialNumber;
		public readonly string DtmVersion;
		/// <summary>
		/// Segments and Explanations are separate arrays, and nothing links them. Whether every
		/// remark used in Segments has exactly one entry in Explanations depends entirely on the
		/// caller.
		/// </summary>
		public readonly Segment[] Segments;
		public readonly ErrorExplanation[] Explanations;

		/// <summary>
		/// Keeps the references it receives: the arrays are not copied, so changes the caller makes
		/// to them afterwards show in the report. Null arguments pass through unchecked.
		/// </summary>
		public SurgeProtectorStatusData(string reportPath, string comment, string deviceName, string tag, string serialNumber, string dtmVersion,
			Segment[] segments, ErrorExplanation[] explanations)
		{
			// Readonly fields are still written and restored by the formatter-based serialization
			// a ReportResult goes through, because it works on the fields directly rather than
			// through this constructor.
			ReportPath = reportPath;
			Comment = comment;
			DeviceName = deviceName;
			Tag = tag;
			SerialNumber = serialNumber;
			DtmVersion = dtmVersion;
			Segments = segments;
			Explanations = explanations;
		}
	}
}
