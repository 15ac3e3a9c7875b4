namespace PrireLin.Frameworks.DataObjects.DefaultTrees
{
	/// <summary>
	/// The state of a session: frozen while its values are kept apart from the dataset's (from
	/// its session manager's Freeze until Apply, Reset or Unfreeze).
	/// </summary>
	public class SessionStateContainer : DataObjectContainerBase
	{
		[NoConstraints]
		public BooleanDataObject SessionFrozen;
	}
}
