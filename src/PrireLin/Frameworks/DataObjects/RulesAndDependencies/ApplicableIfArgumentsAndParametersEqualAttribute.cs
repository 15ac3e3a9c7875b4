using System;

namespace PrireLin.Frameworks.DataObjects.RulesAndDependencies
{
	/// <summary>
	/// Makes a data object field applicable while each argument equals its parameter: the first half of the
	/// values are the argument paths, the second half the parameters in the same order; a usage given first
	/// sets Usage.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = false)]
	public sealed class ApplicableIfArgumentsAndParametersEqualAttribute : ParameterDependencyAttribute
	{
		public ApplicableIfArgumentsAndParametersEqualAttribute(params object[] pathsAndParameters)
			: base(typeof(ApplicableIfArgumentsAndParametersEqualDependency), Parameters(WithoutUsage(pathsAndParameters)), Paths(WithoutUsage(pathsAndParameters)))
		{
			if (pathsAndParameters.Length > 0 && pathsAndParameters[0] is EConstraintDependencyUsage)
			{
				Usage = (EConstraintDependencyUsage)pathsAndParameters[0];
			}
		}

		private static object[] WithoutUsage(object[] pathsAndParameters)
		{
			if (pathsAndParameters.Length == 0 || !(pathsAndParameters[0] is EConstraintDependencyUsage))
			{
				return pathsAndParameters;
			}
			object[] rest = new object[pathsAndParameters.Length - 1];
			Array.Copy(pathsAndParameters, 1, rest, 0, rest.Length);
			return rest;
		}

		/// <summary>
		/// Whether an argument that is not applicable counts as equal.
		/// </summary>
		public bool IgnoreNotApplicableParameters { get; set; }

		internal static string[] Paths(object[] pathsAndParameters)
		{
			string[] paths = new string[pathsAndParameters.Length / 2];
			Array.Copy(pathsAndParameters, paths, paths.Length);
			return paths;
		}

		internal static object[] Parameters(object[] pathsAndParameters)
		{
			int count = pathsAndParameters.Length / 2;
			object[] parameters = new object[count];
			Array.Copy(pathsAndParameters, count, parameters, 0, count);
			return parameters;
		}
	}
}
