using System;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Marks a data object field whose applicability is not handed on to the container that holds it.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = false)]
	public sealed class ApplicablePropagationInhibitedAttribute : Attribute
	{
	}
}
