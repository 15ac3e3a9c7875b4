using System;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects.RulesAndDependencies
{
	/// <summary>
	/// Sets its (double) data object to the smallest of the values of its (double) arguments.
	/// </summary>
	public class MinCalcDependency : ArgumentListeningDependencyBase
	{
		public override void PerformDbCChecks()
		{
			DbC.Require(this, Arguments.Length > 0, "MinCalcDependency needs at least one argument");
		}

		public override void Calculate(object sender)
		{
			double result = ((DoubleValue)Arguments[0].VariantValue).Value;
			foreach (IDataObjectBase argument in Arguments)
			{
				result = Math.Min(result, ((DoubleValue)argument.VariantValue).Value);
			}
			DataObject.VariantValue = new DoubleValue(result);
		}
	}
}
