namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// A command to the device given as a boolean (a reset or save request bit): set true, it is
	/// written to the device, which reports it back as it carries it out.
	/// </summary>
	public class BooleanDeviceCommandDataObject : BooleanDataObject
	{
	}
}
