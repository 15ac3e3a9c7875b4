using System;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Marks a data object field that only a session holds: the device model itself has no copy of it.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = false)]
	public sealed class SessionOnlyDataObjectAttribute : Attribute
	{
	}
}
