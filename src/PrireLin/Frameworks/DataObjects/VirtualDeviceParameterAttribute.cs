using System;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Marks a data object field of a device model that the device does not hold: it is calculated or
	/// kept by the model itself and never read from or written to the device.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = false)]
	public sealed class VirtualDeviceParameterAttribute : Attribute
	{
	}
}
