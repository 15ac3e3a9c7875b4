namespace BrinoLin.Services
{
	/// <summary>
	/// Documentation only.
	/// </summary>
	public class NamespaceDoc
	{
	}
}
