using System;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Marks a data object field of an online session that is stored with the project, as Persistent does
	/// for an offline one.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = false)]
	public sealed class OnlinePersistentAttribute : Attribute
	{
	}
}
