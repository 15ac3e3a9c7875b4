namespace PrireLin.Frameworks.DataObjects.DataAccessServiceProvider
{
	/// <summary>
	/// The session manager a port of a device model module gives its session's containers (as
	/// "SessionManager" of their init data): the session of the port's data objects, and the step
	/// before the session's changes are applied.
	/// </summary>
	public interface IDatasetSessionManager
	{
		IDataObjectSession SessionManager { get; }

		event DataObjectSessionEventDelegate PreApplyEvent;
	}
}
