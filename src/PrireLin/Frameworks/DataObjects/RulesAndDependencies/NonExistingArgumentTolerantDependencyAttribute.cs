using System;

namespace PrireLin.Frameworks.DataObjects.RulesAndDependencies
{
	/// <summary>
	/// A DependencyAttribute whose dependency is connected even where an argument path names no data
	/// object in the tree (e.g. the modules of a segment the board does not have): that argument is
	/// null, and the dependency skips it.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = true)]
	public class NonExistingArgumentTolerantDependencyAttribute : DependencyAttribute
	{
		public NonExistingArgumentTolerantDependencyAttribute(Type dependencyType, params string[] arguments)
			: base(dependencyType, arguments)
		{
		}
	}
}
