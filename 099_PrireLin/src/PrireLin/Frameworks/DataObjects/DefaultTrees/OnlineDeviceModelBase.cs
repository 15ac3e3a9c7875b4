namespace PrireLin.Frameworks.DataObjects.DefaultTrees
{
	/// <summary>
	/// Root of an online device model (the values read from the device).
	/// </summary>
	public abstract class OnlineDeviceModelBase : DataObjectContainerBase
	{
	}
}
