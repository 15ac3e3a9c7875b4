using System;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Marks a data object field that goes back to its default value when its session is reset.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = false)]
	public sealed class RevertToDefaultAttribute : Attribute
	{
	}
}
