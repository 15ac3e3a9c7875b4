using System;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Marks a data object field of a session whose written value is not applied to the device model
	/// (it only serves the session itself, e.g. a selection in a list).
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = false)]
	public sealed class NoApplyOnWriteAttribute : Attribute
	{
	}
}
