using BrinoLin.Infrastructure.DesignByContract;

namespace PrireLin.Frameworks.DataObjects.RulesAndDependencies
{
	/// <summary>
	/// Holds when the value of a double data object lies within its Min and Max; a value that is not a
	/// number (not yet known) holds too.
	/// </summary>
	public sealed class MinMaxConstraint : ConstraintBase
	{
		public override void PerformDbCChecks()
		{
			DbC.Require(this, DataObject is DoubleDataObject, "MinMaxConstraint needs a DoubleDataObject");
		}

		public override bool Calculate()
		{
			DoubleDataObject dataObject = (DoubleDataObject)DataObject;
			double value = dataObject.Value;
			return double.IsNaN(value) || (value >= dataObject.Min && value <= dataObject.Max);
		}
	}
}
