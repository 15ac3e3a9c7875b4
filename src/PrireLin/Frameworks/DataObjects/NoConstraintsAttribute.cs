using System;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Marks a data object field that has no constraints: its value is always valid.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = false)]
	public sealed class NoConstraintsAttribute : Attribute
	{
	}
}
