using System;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Names the attributes of a data object field (e.g. "Max", "ErrorHelp") that rules change at run time.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = true)]
	public sealed class DynamicAttributeAttribute : Attribute
	{
		private readonly object[] _attributeNames;

		public DynamicAttributeAttribute(params object[] attributeNames)
		{
			_attributeNames = attributeNames ?? new object[0];
		}

		public object[] AttributeNames
		{
			get { return _attributeNames; }
		}
	}
}
