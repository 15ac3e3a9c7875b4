using BrinoLin.Infrastructure.DesignByContract;

namespace PrireLin.Frameworks.DataObjects.RulesAndDependencies
{
	/// <summary>
	/// Hands the value of its one argument (the source) on to its data object whenever the source
	/// changes, while the source holds a valid value: applicable, delivered by its source and meeting
	/// its constraints.
	/// </summary>
	public class VariantValueForwarder : ArgumentListeningDependencyBase
	{
		public override void PerformDbCChecks()
		{
			DbC.Require(this, Arguments.Length == 1, "VariantValueForwarder requires exactly one argument - the source object");
		}

		public override bool Calculatable()
		{
			return Arguments[0].IsApplicable && Arguments[0].IsSourceSynchronized && Arguments[0].AreConstraintsSatisfied;
		}

		public override void Calculate(object sender)
		{
			DataObject.VariantValue = Arguments[0].VariantValue;
		}
	}
}
