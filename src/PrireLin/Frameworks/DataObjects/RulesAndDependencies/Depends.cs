/*
 * Lets a dependency attribute be written with its argument paths first and the dependency type
 * last; each constructor hands both on to DependencyAttribute in its own order.
 */
using System;

namespace PrireLin.Frameworks.DataObjects.RulesAndDependencies
{
	/// <summary>
	/// The dependency attribute written arguments first: [Depends.On("Path", typeof(Dependency))].
	/// </summary>
	public static class Depends
	{
		[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = true)]
		public sealed class OnAttribute : DependencyAttribute
		{
			public OnAttribute(string argument, Type dependencyType)
				: base(dependencyType, argument)
			{
			}

			public OnAttribute(string argument1, string argument2, Type dependencyType)
				: base(dependencyType, argument1, argument2)
			{
			}

			/// <summary>
			/// The array form serves any number of paths.
			/// </summary>
			public OnAttribute(string[] arguments, Type dependencyType)
				: base(dependencyType, arguments)
			{
			}
		}
	}
}
