namespace PrireLin.Frameworks.DataObjects.RulesAndDependencies
{
	/// <summary>
	/// What a rule is used for: Enumeration builds the entries of its data object, PassThrough hands a
	/// value on to it.
	/// </summary>
	public enum EConstraintDependencyUsage
	{
		PassThrough,
		Enumeration
	}
}
