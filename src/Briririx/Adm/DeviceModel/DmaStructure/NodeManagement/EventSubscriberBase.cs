/*
 * Keeps a list of data objects this subscriber is attached to and forwards their change
 * indications to one public event. Add and Remove update the list and then call the abstract
 * Subscribe or Unsubscribe hooks, which a subclass uses to register with or leave the target.
 * Dispose detaches from every remaining target and empties the list.
 */
using System;
using System.Collections;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects.Framework;

namespace Briririx.Adm.DeviceModel.DmaStructure.NodeManagement
{
	public abstract class EventSubscriberBase : ISyncSubscriber, IDisposable
	{
		#region DECLARATIONS
		/// <summary>
		/// Targets in the order they were added; Dispose walks this list to detach from each one.
		/// </summary>
		readonly ArrayList _targets;
		#endregion	// DECLARATIONS

        public delegate void ChangedIndicationDelegate(object sender, IPublishingReasons reason, object argument);
        public event ChangedIndicationDelegate ChangedIndication;

        public IDataObjectBase[] Targets
        {
            // Returns a new array copy, so callers cannot change the list through it.
            get { return _targets.ToArray(typeof(IDataObjectBase)) as IDataObjectBase[]; }
        }

        #region CONSTRUCTORS
        protected EventSubscriberBase()
		{
			_targets = new ArrayList();
		}


		protected EventSubscriberBase(params IDataObjectBase[] targets) : this()
		{
			_targets = new ArrayList();
			
			foreach (IDataObjectBase obj in targets)
				Add(obj);
		}
        #endregion CONSTRUCTORS

		#region SUBSCRIPTION HANDLING
		public void Add(IDataObjectBase target)
		{
			if(_targets.Contains(target)) DbC.Fail(this, "Already subscribed to target: " + target.FullQualifiedName);

			_targets.Add(target);
			Subscribe(target);
		}	


		public void Remove(IDataObjectBase target)
		{
			if(!_targets.Contains(target)) DbC.Fail(this, "Not subscribed to target: " + target.FullQualifiedName);

			_targets.Remove(target);
			Unsubscribe(target);
		}	


		public bool Contains(IDataObjectBase target)
		{
			return _targets.Contains(target);
		}


		protected abstract void Subscribe(IDataObjectBase obj);

		protected abstract void Unsubscribe(IDataObjectBase obj);
		#endregion SUBSCRIPTION HANDLING

		#region INDICATION HANDLING
		/// <summary>
		/// Explicit interface handler; when nothing is attached to the event, the indication is
		/// dropped.
		/// </summary>
		void ISyncSubscriber.ChangedIndication(object sender, IPublishingReasons reason, object argument)
		{
			if(ChangedIndication != null) ChangedIndication(sender, reason, argument);
		}
		#endregion

	    public void Dispose()
	    {
	        Dispose(true);
	        GC.SuppressFinalize(this);
	    }

        /// <summary>
        /// Unsubscribe runs for every target before Clear, so a second Dispose finds the list empty
        /// and does nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (IDataObjectBase obj in _targets)
                    Unsubscribe(obj);
                _targets.Clear();
            }
        }
    }
}
