using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects.RulesAndDependencies
{
	/// <summary>
	/// The rule of ApplicableForwarderAttribute: its data object is applicable while every argument is.
	/// </summary>
	public class ApplicableForwarderDependency : ArgumentListeningDependencyBase
	{
		public override void PerformDbCChecks()
		{
			DbC.Require(this, Arguments.Length > 0, "ApplicableForwarderDependency needs at least one argument");
		}

		public override void Calculate(object sender)
		{
			bool applicable = true;
			foreach (IAttribute argument in Arguments)
			{
				applicable &= argument.IsApplicable;
			}
			DataObject.IsApplicable = applicable;
		}
	}
}
