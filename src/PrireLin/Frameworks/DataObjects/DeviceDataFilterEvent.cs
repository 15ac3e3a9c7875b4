namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// The one direction a device filter works in: Get for the value read from the device, Set for the
	/// value written to it.
	/// </summary>
	public enum DeviceDataFilterEvent
	{
		Get,
		Set
	}
}
