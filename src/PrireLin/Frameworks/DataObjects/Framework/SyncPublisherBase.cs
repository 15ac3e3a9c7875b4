using System.Collections.Generic;

namespace PrireLin.Frameworks.DataObjects.Framework
{
	/// <summary>
	/// A publisher of changes (every data object is one): using subscribers use the value and want it
	/// kept refreshed, listening ones are only told of the changes; both are told of each change, the
	/// using ones first.
	/// </summary>
	public abstract class SyncPublisherBase : ISyncPublisher
	{
		private readonly List<ISyncSubscriber> _usingSubscribers = new List<ISyncSubscriber>();
		private readonly List<ISyncSubscriber> _listeningSubscribers = new List<ISyncSubscriber>();

		/// <summary>
		/// Whether a using subscriber holds the publisher.
		/// </summary>
		protected bool HasUsingSubscribers
		{
			get { return _usingSubscribers.Count > 0; }
		}

		/// <summary>
		/// A subscriber that uses the value: it wants it kept refreshed from the source and is told of
		/// each change.
		/// </summary>
		public void AddUsingSubscriber(ISyncSubscriber subscriber)
		{
			_usingSubscribers.Add(subscriber);
		}

		/// <summary>
		/// Adds a using subscriber and tells it the present value at once.
		/// </summary>
		public void AddUsingSubscriberFireUpdate(ISyncSubscriber subscriber)
		{
			AddUsingSubscriber(subscriber);
			subscriber.ChangedIndication(this, PublishingReasons.ValueChange, null);
		}

		public void RemoveUsingSubscriber(ISyncSubscriber subscriber)
		{
			_usingSubscribers.Remove(subscriber);
		}

		/// <summary>
		/// A subscriber that is only told of changes.
		/// </summary>
		public void AddListeningSubscriber(ISyncSubscriber subscriber)
		{
			_listeningSubscribers.Add(subscriber);
		}

		/// <summary>
		/// Adds a listening subscriber and tells it the present value at once.
		/// </summary>
		public void AddListeningSubscriberFireUpdate(ISyncSubscriber subscriber)
		{
			AddListeningSubscriber(subscriber);
			subscriber.ChangedIndication(this, PublishingReasons.ValueChange, null);
		}

		public void RemoveListeningSubscriber(ISyncSubscriber subscriber)
		{
			_listeningSubscribers.Remove(subscriber);
		}

		/// <summary>
		/// Tells every subscriber of the change, the using ones first.
		/// </summary>
		public void FireSubscriber(IPublishingReasons reason, object argument)
		{
			List<ISyncSubscriber> subscribers = new List<ISyncSubscriber>(_usingSubscribers);
			subscribers.AddRange(_listeningSubscribers);
			foreach (ISyncSubscriber subscriber in subscribers)
			{
				subscriber.ChangedIndication(this, reason, argument);
			}
		}
	}
}
