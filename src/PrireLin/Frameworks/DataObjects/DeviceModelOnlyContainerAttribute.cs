using System;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Marks a container that belongs to the device model alone: no session or dataset holds a copy of it.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
	public sealed class DeviceModelOnlyContainerAttribute : Attribute
	{
	}
}
