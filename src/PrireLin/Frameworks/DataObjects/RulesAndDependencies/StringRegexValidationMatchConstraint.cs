using System.Text.RegularExpressions;
using BrinoLin.Infrastructure.DesignByContract;

namespace PrireLin.Frameworks.DataObjects.RulesAndDependencies
{
	/// <summary>
	/// Holds when the value of a string data object has a length within the limits of its
	/// ConstantStringValidationRegex and the whole value matches its regular expression; a field
	/// without one takes every value.
	/// </summary>
	public class StringRegexValidationMatchConstraint : ConstraintBase
	{
		public override void PerformDbCChecks()
		{
			DbC.Require(this, DataObject is StringDataObject, "StringRegexValidationMatchConstraint needs a StringDataObject");
		}

		public override bool Calculate()
		{
			StringDataObject dataObject = (StringDataObject)DataObject;
			ConstantStringValidationRegexAttribute validation = dataObject.Validation;
			if (validation == null)
			{
				return true;
			}
			string value = dataObject.Value ?? string.Empty;
			return value.Length >= validation.MinLength && value.Length <= validation.MaxLength
				&& Regex.IsMatch(value, "^(?:" + validation.Regex + ")$");
		}
	}
}
