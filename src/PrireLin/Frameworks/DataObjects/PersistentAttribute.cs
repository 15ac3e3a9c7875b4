using System;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Marks a data object field whose value is stored with the dataset.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = false)]
	public sealed class PersistentAttribute : Framework.DataObjectDecoratorAttributeBase
	{
	}
}
