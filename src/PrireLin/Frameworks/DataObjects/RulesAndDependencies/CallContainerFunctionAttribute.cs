using System;

namespace PrireLin.Frameworks.DataObjects.RulesAndDependencies
{
	/// <summary>
	/// Calls a method of the container that holds the field (by name, taking the sender or nothing)
	/// whenever one of the arguments changes, and once when the tree has been decorated; without
	/// arguments whenever the data object itself changes.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = true)]
	public sealed class CallContainerFunctionAttribute : DependencyAttribute
	{
		private readonly string _functionName;

		public CallContainerFunctionAttribute(string functionName, params string[] arguments)
			: base(typeof(CallContainerFunctionDependency), arguments)
		{
			_functionName = functionName;
			CalculateWhenDataObjectFires = Arguments.Length == 0;
		}

		public CallContainerFunctionAttribute(EConstraintDependencyUsage usage, string functionName, params string[] arguments)
			: this(functionName, arguments)
		{
			Usage = usage;
		}

		public string FunctionName
		{
			get { return _functionName; }
		}
	}
}
