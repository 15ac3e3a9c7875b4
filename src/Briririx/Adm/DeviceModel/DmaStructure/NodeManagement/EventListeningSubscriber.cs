/*
 * Registers this subscriber on each target through the target's listening-subscriber list, so
 * every target must implement ISyncPublisher.
 */
using PrireLin.Frameworks.DataObjects.Framework;

namespace Briririx.Adm.DeviceModel.DmaStructure.NodeManagement
{
    public class EventListeningSubscriber : EventSubscriberBase
    {
        #region CONSTRUCTORS
        public EventListeningSubscriber(params IDataObjectBase[] targets)
            : base(targets)
        {
        }

        public EventListeningSubscriber()
        {
        }
        #endregion CONSTRUCTORS
        
        #region PROTECTED METHODS
        /// <summary>
        /// The base class calls this from Add, and calls Unsubscribe from Remove and Dispose.
        /// </summary>
        protected override void Subscribe(IDataObjectBase obj)
        {
            ((ISyncPublisher)obj).AddListeningSubscriber(this);
        }


        protected override void Unsubscribe(IDataObjectBase obj)
        {
            ((ISyncPublisher)obj).RemoveListeningSubscriber(this);
        }
        #endregion PROTECTED METHODS
    }
}
