using System;

namespace PrireLin.Frameworks.DataObjects.RulesAndDependencies
{
	/// <summary>
	/// Names a method of the field's container that is called when the data object field changes.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = false)]
	public sealed class CallContainerFunctionAttribute : Attribute
	{
		private readonly string _functionName;

		public CallContainerFunctionAttribute(string functionName)
		{
			_functionName = functionName;
		}

		public string FunctionName
		{
			get { return _functionName; }
		}
	}
}
