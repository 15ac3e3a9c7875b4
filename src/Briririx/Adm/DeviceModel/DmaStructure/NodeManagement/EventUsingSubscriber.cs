using PrireLin.Frameworks.DataObjects.Framework;

namespace Briririx.Adm.DeviceModel.DmaStructure.NodeManagement
{
    /// <summary>
    /// Event subscriber that registers itself as using subscriber at its targets.
    /// </summary>
    public class EventUsingSubscriber : EventSubscriberBase
    {
        /// <summary>
        /// The base class is given the targets, and it registers this subscriber through Subscribe.
        /// </summary>
        public EventUsingSubscriber(params IDataObjectBase[] targets) : base(targets)
        {
        }

        public EventUsingSubscriber()
        {
        }

        protected override void Subscribe(IDataObjectBase obj)
        {
            // Add using subscriber
            ((ISyncPublisher)obj).AddUsingSubscriber(this);
        }

        protected override void Unsubscribe(IDataObjectBase obj)
        {
            // Remove using subscriber
            ((ISyncPublisher)obj).RemoveUsingSubscriber(this);
        }
    }
}
