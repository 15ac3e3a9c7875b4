namespace Briririx.ZenraFen.Controls.Measurement
{
	/// <summary>
	/// The overall status values of a segment diagnosis (DgwSegmentDiagnosisArea.OverallStatus, an
	/// int: 2 + 32 is a commissioned segment) for which the segment has no measured result. No file
	/// gives their numbers; these are chosen here: 0, no bit set, is a segment not measured yet, 1 a
	/// segment whose diagnosis is suppressed.
	/// </summary>
	public static class Segment_Diagnosis_Status_Values
	{
		public const int NOT_MEASURED = 0;
		public const int SUPPRESSED = 1;
	}
}
