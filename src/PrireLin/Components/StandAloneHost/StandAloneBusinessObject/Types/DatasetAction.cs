/*
 * Enumerates operations on a dataset, from initializing it through upload and download to
 * destroying it.
 */
namespace PrireLin.Components.StandAloneHost.StandAloneBusinessObject.Types
{
	public enum DatasetAction
	{
		InitializeNew,
		InitializeFromPersistency,
		ConsistentChangeNotification,
		InconsistentChangeNotification,
		UploadAllData,
		DownloadAllData,
		Destroy
	}
}
