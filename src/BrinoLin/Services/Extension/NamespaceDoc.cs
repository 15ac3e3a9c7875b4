namespace BrinoLin.Services.Extension
{
	/// <summary>
	/// Documentation only.
	/// </summary>
	public class NamespaceDoc
	{
	}
}
