namespace PrireLin.Frameworks.DataObjects.Framework
{
	/// <summary>
	/// A data object that tells its subscribers of its changes: using subscribers also keep it refreshed.
	/// </summary>
	public interface ISyncPublisher
	{
		void AddUsingSubscriber(ISyncSubscriber subscriber);

		void RemoveUsingSubscriber(ISyncSubscriber subscriber);

		void AddListeningSubscriber(ISyncSubscriber subscriber);

		/// <summary>
		/// Adds the subscriber and tells it the present value at once.
		/// </summary>
		void AddUsingSubscriberFireUpdate(ISyncSubscriber subscriber);

		void AddListeningSubscriberFireUpdate(ISyncSubscriber subscriber);

		void RemoveListeningSubscriber(ISyncSubscriber subscriber);
	}
}
