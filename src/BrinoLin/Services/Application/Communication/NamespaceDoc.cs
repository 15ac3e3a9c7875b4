namespace BrinoLin.Services.Application.Communication
{
	/// <summary>
	/// This namespace contains the communication services.
	/// </summary>
	public class NamespaceDoc
	{
	}
}
