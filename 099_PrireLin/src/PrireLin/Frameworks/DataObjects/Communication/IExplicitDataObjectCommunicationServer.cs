namespace PrireLin.Frameworks.DataObjects.Communication
{
	/// <summary>
	/// Communication that reads and writes the data objects of a device model explicitly (not by
	/// subscription); the device model's main port gets it for the identification of the device. The
	/// ZenraFenComm device model only hands it on; the members other device models call join it with
	/// them.
	/// </summary>
	public interface IExplicitDataObjectCommunicationServer
	{
	}
}
