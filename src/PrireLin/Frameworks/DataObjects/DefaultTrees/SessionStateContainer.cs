namespace PrireLin.Frameworks.DataObjects.DefaultTrees
{
	/// <summary>
	/// The state of a session: frozen while its values are kept apart from the dataset's (from
	/// its session manager's Freeze until Apply, Reset or Unfreeze), and the device model's number of
	/// online sessions.
	/// </summary>
	public class SessionStateContainer : DataObjectContainerBase
	{
		[NoConstraints]
		public BooleanDataObject SessionFrozen;

		/// <summary>
		/// The number of online sessions the device model has open (its active online ports).
		/// </summary>
		[NoConstraints]
		public I32DataObject NumberOfOnlineSessions;
	}
}
