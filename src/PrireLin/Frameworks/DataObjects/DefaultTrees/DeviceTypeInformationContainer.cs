namespace PrireLin.Frameworks.DataObjects.DefaultTrees
{
	/// <summary>
	/// The device type a device model stands for, as its host names it (shown in the GUIs'
	/// identification areas, written into reports).
	/// </summary>
	public class DeviceTypeInformationContainer : DataObjectContainerBase
	{
		[NoConstraints]
		public StringDataObject DeviceName;

		[NoConstraints]
		public StringDataObject Description;
	}
}
