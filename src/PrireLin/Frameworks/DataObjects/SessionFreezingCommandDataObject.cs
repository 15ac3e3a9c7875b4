namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Command data object that a session may not lose while the command runs.
	/// </summary>
	public class SessionFreezingCommandDataObject : CommandDataObject
	{
	}
}
