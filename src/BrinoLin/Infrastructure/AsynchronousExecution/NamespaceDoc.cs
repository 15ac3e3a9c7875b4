namespace BrinoLin.Infrastructure.AsynchronousExecution
{
	/// <summary>
	/// Documentation class only
	/// </summary>
	public class NamespaceDoc
	{
	}
}
