using System;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects.RulesAndDependencies
{
	/// <summary>
	/// Attaches a dependency (a class derived from ArgumentListeningDependencyBase) to a data object
	/// field. The arguments are paths of data objects relative to the container of the field: a name
	/// is a field of that container, "^" its parent container, "$" the root of the tree, the parts are joined by dots
	/// ("^.Settings.IpAddress").
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = true)]
	public class DependencyAttribute : Attribute
	{
		private readonly Type _dependencyType;
		private readonly string[] _arguments;

		public DependencyAttribute(Type ruleType, params string[] argumentMap)
		{
			_dependencyType = ruleType;
			_arguments = argumentMap ?? new string[0];
		}

		public DependencyAttribute(Type dependencyType, EConstraintDependencyUsage usage, params string[] arguments)
			: this(dependencyType, arguments)
		{
			Usage = usage;
		}

		public Type DependencyType
		{
			get { return _dependencyType; }
		}

		public string[] Arguments
		{
			get { return _arguments; }
		}

		public EConstraintDependencyUsage Usage { get; set; }

		/// <summary>
		/// Whether a change of the data object itself calculates the dependency too.
		/// </summary>
		public bool CalculateWhenDataObjectFires { get; set; }

		/// <summary>
		/// Creates the dependency of the data object in the tree (before it is connected to its
		/// arguments); a subclass hands its own settings on to the rule it created.
		/// </summary>
		public virtual ConstraintAndDependencyBase Create(IAttribute dataObject, IDataObjectTreeNode tree)
		{
			ArgumentListeningDependencyBase dependency = Activator.CreateInstance(_dependencyType) as ArgumentListeningDependencyBase;
			if (dependency == null)
			{
				return null;
			}
			ParameterDependencyAttribute parameterAttribute = this as ParameterDependencyAttribute;
			if (parameterAttribute != null)
			{
				((ParameterDependencyBase)dependency).Attribute = parameterAttribute;
			}
			dependency.CalculateWhenDataObjectFiresByAttribute = CalculateWhenDataObjectFires;
			return dependency;
		}
	}
}
