namespace PrireLin.Frameworks.DataObjects.RulesAndDependencies
{
	/// <summary>
	/// A dependency that also listens to its own data object: a change of the data object calculates
	/// it too (with the data object as sender), so the rule can hand a value set by the user back to
	/// its arguments.
	/// </summary>
	public abstract class ExtendedListeningDependencyBase : ArgumentListeningDependencyBase
	{
		internal override bool ListensToDataObject
		{
			get { return true; }
		}
	}
}
