namespace PrireLin.Infrastructure.Statemachine
{
	/// <summary>
	/// What a fired transition leaves behind: the state the machine is in afterwards.
	/// </summary>
	internal class TransitionResult
	{
		public readonly State NewState;

		public TransitionResult(State newState)
		{
			NewState = newState;
		}
	}
}
