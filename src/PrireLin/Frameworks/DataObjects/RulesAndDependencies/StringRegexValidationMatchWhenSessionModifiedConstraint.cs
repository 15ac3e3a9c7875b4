namespace PrireLin.Frameworks.DataObjects.RulesAndDependencies
{
	/// <summary>
	/// The StringRegexValidationMatchConstraint for values the user has set: a value that is not session
	/// modified (the device's or the default) holds whatever it is.
	/// </summary>
	public class StringRegexValidationMatchWhenSessionModifiedConstraint : StringRegexValidationMatchConstraint
	{
		public override bool Calculate()
		{
			return !DataObject.IsSessionModified || base.Calculate();
		}
	}
}
