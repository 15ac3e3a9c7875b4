using System;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// On a field: the attributes written on the class of the field are applied to it as well as the
	/// field's own. On a class: marks a class that carries such attributes.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
	public sealed class ProcessClassAttributesAttribute : Attribute
	{
	}
}
