/*
 * Calculate pairs Arguments[i] with AdditionalParameters[i] and ANDs the results of
 * ArgumentsEqual. It then sets IsNotApplicable to the opposite. PerformDbCChecks guards both the
 * cast to DataObjectBase and that pairing.
 */
using System;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects.RulesAndDependencies
{
	/// <summary>
	/// The rule of ApplicableIfArgumentsAndParametersEqualAttribute: the data object is applicable while the value of each argument
	/// equals its parameter (compared as numbers where both are numeric, an enumeration by its value).
	/// </summary>
	public class ApplicableIfArgumentsAndParametersEqualDependency : ParameterDependencyBase
	{
		public override void PerformDbCChecks()
		{
			DbC.Require(this, DataObject is DataObjectBase, "ApplicableIfArgumentsAndParametersEqualDependency can only be applied to DataObjectBase");
			// Equal lengths keep AdditionalParameters[i] in range inside Calculate.
			DbC.Require(this, AdditionalParameters != null && AdditionalParameters.Length == Arguments.Length, "ApplicableIfArgumentsAndParametersEqualDependency needs one parameter an argument");
		}

		public override void Calculate(object sender)
		{
			bool equal = true;
			for (int i = 0; i < Arguments.Length; i++)
			{
				DataObjectBase argument = (DataObjectBase)Arguments[i];
				// A skipped argument counts as equal, so if every argument is skipped, equal stays
				// true and the data object becomes applicable.
				if (((ApplicableIfArgumentsAndParametersEqualAttribute)Attribute).IgnoreNotApplicableParameters && argument.IsNotApplicable)
				{
					continue;
				}
				equal &= ArgumentsEqual(argument.UnclonedVariantValue, AdditionalParameters[i]);
			}
			((DataObjectBase)DataObject).IsNotApplicable = !equal;
		}

		internal static bool ArgumentsEqual(CoDIAValue value, object parameter)
		{
			object boxed = value == null ? null : value.BoxedValue;
			if (boxed is bool || parameter is bool)
			{
				return Equals(boxed, parameter);
			}
			if (boxed is IConvertible && parameter is IConvertible && !(parameter is string))
			{
				// A byte value 3 and an int parameter 3 compare as 3.0 == 3.0 and match, where
				// Equals would fail on the differing types.
				return Convert.ToDouble(boxed) == Convert.ToDouble(parameter);
			}
			return Equals(boxed, parameter);
		}
	}
}
