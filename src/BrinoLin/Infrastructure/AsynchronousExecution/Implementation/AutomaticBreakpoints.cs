namespace BrinoLin.Infrastructure.AsynchronousExecution.Implementation
{
	/// <summary>
	/// The automatic breakpoints of the co-routine (CoRoutine.Diagnostic.AutomaticBreakpoints) as the
	/// generated sequences that name them unqualified call them.
	/// </summary>
	public static class AutomaticBreakpoints
	{
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public static bool ProcessAtomaticBreak(SequenceContext context)
		{
			return CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context);
		}
	}
}
