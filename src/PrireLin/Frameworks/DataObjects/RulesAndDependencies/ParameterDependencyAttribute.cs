using System;

namespace PrireLin.Frameworks.DataObjects.RulesAndDependencies
{
	/// <summary>
	/// Attaches a dependency derived from ParameterDependencyBase to a data object field, with fixed
	/// parameters besides the argument paths.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = true)]
	public class ParameterDependencyAttribute : DependencyAttribute
	{
		private readonly object[] _additionalParameters;

		public ParameterDependencyAttribute(Type dependencyType, object[] additionalParameters, params string[] arguments)
			: base(dependencyType, arguments)
		{
			_additionalParameters = additionalParameters;
		}

		public object[] AdditionalParameters
		{
			get { return _additionalParameters; }
		}
	}
}
