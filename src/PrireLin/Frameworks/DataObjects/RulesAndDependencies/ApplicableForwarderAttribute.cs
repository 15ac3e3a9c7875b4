using System;

namespace PrireLin.Frameworks.DataObjects.RulesAndDependencies
{
	/// <summary>
	/// Makes a data object field applicable while all its arguments are applicable (it takes their
	/// applicability over).
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = false)]
	public sealed class ApplicableForwarderAttribute : DependencyAttribute
	{
		public ApplicableForwarderAttribute(string[] arguments)
			: base(typeof(ApplicableForwarderDependency), arguments)
		{
		}
	}
}
