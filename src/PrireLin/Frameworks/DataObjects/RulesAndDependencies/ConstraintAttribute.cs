using System;

namespace PrireLin.Frameworks.DataObjects.RulesAndDependencies
{
	/// <summary>
	/// Attaches a constraint (a class derived from ConstraintBase) to a data object field; the
	/// arguments are paths as for DependencyAttribute.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = true)]
	public sealed class ConstraintAttribute : Attribute
	{
		private readonly Type _constraintType;
		private readonly string[] _arguments;

		public ConstraintAttribute(Type constraintType, params string[] arguments)
		{
			_constraintType = constraintType;
			_arguments = arguments ?? new string[0];
		}

		public ConstraintAttribute(Type constraintType, EConstraintDependencyUsage usage, params string[] arguments)
			: this(constraintType, arguments)
		{
			Usage = usage;
		}

		public Type ConstraintType
		{
			get { return _constraintType; }
		}

		public string[] Arguments
		{
			get { return _arguments; }
		}

		public EConstraintDependencyUsage Usage { get; set; }
	}
}
