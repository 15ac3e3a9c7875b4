using System;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Marks a data object field that keeps its value when its session is reset to the device's values.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = false)]
	public sealed class NoRevertAttribute : Attribute
	{
	}
}
