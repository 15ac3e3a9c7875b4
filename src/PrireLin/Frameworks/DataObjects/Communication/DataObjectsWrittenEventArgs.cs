using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects.Communication
{
	/// <summary>
	/// The data objects whose values the device took.
	/// </summary>
	public class DataObjectsWrittenEventArgs : CommunicationEventArgs
	{
		public readonly IDataObjectBase[] DataObjects;

		public DataObjectsWrittenEventArgs(IDataObjectBase[] dataObjects)
		{
			DataObjects = dataObjects;
		}
	}
}
