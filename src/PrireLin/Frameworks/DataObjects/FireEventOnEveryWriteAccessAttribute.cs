using System;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Marks a data object field whose subscribers are told of every write, even of the same value.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = false)]
	public sealed class FireEventOnEveryWriteAccessAttribute : Attribute
	{
	}
}
