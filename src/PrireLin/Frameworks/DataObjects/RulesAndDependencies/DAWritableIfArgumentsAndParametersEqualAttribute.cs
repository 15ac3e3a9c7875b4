using System;

namespace PrireLin.Frameworks.DataObjects.RulesAndDependencies
{
	/// <summary>
	/// Makes a data object field writable by data access while each argument equals its parameter: the first half of the
	/// values are the argument paths, the second half the parameters in the same order.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = false)]
	public sealed class DAWritableIfArgumentsAndParametersEqualAttribute : ParameterDependencyAttribute
	{
		public DAWritableIfArgumentsAndParametersEqualAttribute(params object[] pathsAndParameters)
			: base(typeof(DAWritableIfArgumentsAndParametersEqualDependency), Parameters(pathsAndParameters), Paths(pathsAndParameters))
		{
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
