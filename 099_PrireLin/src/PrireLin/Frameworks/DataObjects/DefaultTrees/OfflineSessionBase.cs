namespace PrireLin.Frameworks.DataObjects.DefaultTrees
{
	/// <summary>
	/// Root of the data objects of an offline session, shared by the sub modules of an application
	/// module.
	/// </summary>
	public abstract class OfflineSessionBase : DataObjectContainerBase, IDataReferenceFilter
	{
		/// <summary>
		/// The data references the session's clients name, as its tree holds them: as given (a session
		/// whose tree is laid out otherwise filters them).
		/// </summary>
		public virtual string[] Filter(string[] references)
		{
			return references;
		}

		/// <summary>
		/// The communication state of the device model (follows the dataset's).
		/// </summary>
		public CommunicationInformationContainer CommunicationInformation;

		public SessionStateContainer SessionState;
	}
}
