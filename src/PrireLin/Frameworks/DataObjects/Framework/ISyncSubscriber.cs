namespace PrireLin.Frameworks.DataObjects.Framework
{
	/// <summary>
	/// Told synchronously by a data object it subscribed to whenever that changes.
	/// </summary>
	public interface ISyncSubscriber
	{
		void ChangedIndication(object sender, IPublishingReasons reason, object argument);
	}
}
