namespace PrireLin.Frameworks.DataObjects.RulesAndDependencies
{
	/// <summary>
	/// A rule of a data object, a dependency (that sets it) or a constraint (that judges it), as the
	/// rule's attribute creates it.
	/// </summary>
	public abstract class ConstraintAndDependencyBase
	{
	}
}
