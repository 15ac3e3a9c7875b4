using System;

namespace PrireLin.Frameworks.DataObjects.RulesAndDependencies
{
	/// <summary>
	/// Attaches a dependency (a class derived from ArgumentListeningDependencyBase) that calculates an
	/// attribute of a data object field (e.g. its minimum or maximum) from the arguments (paths as for
	/// DependencyAttribute).
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = true)]
	public sealed class AttributeDependencyAttribute : Attribute
	{
		private readonly string _attributeName;
		private readonly Type _dependencyType;
		private readonly string[] _arguments;

		public AttributeDependencyAttribute(string attributeName, Type dependencyType, params string[] arguments)
		{
			_attributeName = attributeName;
			_dependencyType = dependencyType;
			_arguments = arguments ?? new string[0];
		}

		public AttributeDependencyAttribute(string attributeName, Type dependencyType, EConstraintDependencyUsage usage, params string[] arguments)
			: this(attributeName, dependencyType, arguments)
		{
			Usage = usage;
		}

		public EConstraintDependencyUsage Usage { get; set; }

		public string AttributeName
		{
			get { return _attributeName; }
		}

		public Type DependencyType
		{
			get { return _dependencyType; }
		}

		public string[] Arguments
		{
			get { return _arguments; }
		}
	}
}
