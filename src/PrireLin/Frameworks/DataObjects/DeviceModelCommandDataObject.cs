namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// A command of the device model that the device itself carries out (reset counters, remove
	/// nodes ...); its state tells how far it has got.
	/// </summary>
	public class DeviceModelCommandDataObject : CommandDataObject
	{
	}
}
