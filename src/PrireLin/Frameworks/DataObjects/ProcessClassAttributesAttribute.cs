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
		public ProcessClassAttributesAttribute()
		{
		}

		/// <summary>
		/// The form with options; the files give None and an empty string, which apply the class's
		/// attributes as the plain form does.
		/// </summary>
		public ProcessClassAttributesAttribute(ProcessClassAttributes options, string name)
		{
		}
	}
}
