using System;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Marks a container that exists in sessions only: a tree decorated as static dataset leaves its
	/// fields of this type empty.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
	public sealed class SessionOnlyContainerAttribute : Attribute
	{
	}
}
