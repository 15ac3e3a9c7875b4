namespace BrinoLin.Infrastructure.AsynchronousExecution
{
	/// <summary>
	/// Tells whether an asynchronous sequence needs synchronization. NotRequired is the default
	/// value, 0.
	/// </summary>
	public enum SequenceSynchronizationType
	{
		NotRequired,
		Required,
	}
}
