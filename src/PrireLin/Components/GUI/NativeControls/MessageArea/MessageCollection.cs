/*
 * Holds a MessageArea's messages in a CollectionBase whose completion hooks report every insert,
 * removal, replacement and clear. Each report raises the internal Changed event, which the area
 * uses to resize and repaint, and then CollectionChanged with the new count. The typed members
 * cast to and from MessageTemplate, and enumeration yields the items in index order.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace PrireLin.Components.GUI.NativeControls.MessageArea
{
    /// <summary>
    /// The messages of a <see cref="MessageArea"/> (a CollectionBase, as the GUIs count it); the
    /// area lays itself out again whenever a message is added or removed.
    /// </summary>
    public class MessageCollection : CollectionBase, IEnumerable<MessageTemplate>
    {
        /// <summary>
        /// Subscribed by MessageArea and raised before CollectionChanged.
        /// </summary>
        internal event EventHandler Changed;

        /// <summary>Raised when a message is added, removed or replaced, or all are removed.</summary>
        public event EventHandler<MessageTemplateCollectionChangedEventArgs> CollectionChanged;

        public MessageTemplate this[int index]
        {
            get { return (MessageTemplate)List[index]; }
            set { List[index] = value; }
        }

        public int Add(MessageTemplate item)
        {
            return List.Add(item);
        }

        /// <summary>Adds a message given by its interface (every message is a MessageTemplate).</summary>
        public int Add(IMessageTemplate item)
        {
            // The cast throws InvalidCastException for any other implementation of the interface.
            return List.Add((MessageTemplate)item);
        }

        public void Insert(int index, MessageTemplate item)
        {
            List.Insert(index, item);
        }

        public bool Remove(MessageTemplate item)
        {
            // Checked first because CollectionBase's list throws ArgumentException when asked to
            // remove an item it does not hold; this way a missing item returns false.
            if (!List.Contains(item))
            {
                return false;
            }
            List.Remove(item);
            return true;
        }

        public bool Contains(MessageTemplate item)
        {
            return List.Contains(item);
        }

        public int IndexOf(MessageTemplate item)
        {
            return List.IndexOf(item);
        }

        IEnumerator<MessageTemplate> IEnumerable<MessageTemplate>.GetEnumerator()
        {
            foreach (MessageTemplate item in InnerList)
            {
                yield return item;
            }
        }

        /// <summary>
        /// Both events fire after the change is complete, so handlers already see the new contents
        /// and Count; e.g. adding to an empty collection reports 1.
        /// </summary>
        private void OnChanged()
        {
            EventHandler handler = Changed;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
            EventHandler<MessageTemplateCollectionChangedEventArgs> collectionChanged = CollectionChanged;
            if (collectionChanged != null)
            {
                collectionChanged(this, new MessageTemplateCollectionChangedEventArgs(Count));
            }
        }

        /// <summary>
        /// Runs after the item is in the list, for Add and Insert alike.
        /// </summary>
        protected override void OnInsertComplete(int index, object value)
        {
            base.OnInsertComplete(index, value);
            OnChanged();
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            base.OnRemoveComplete(index, value);
            OnChanged();
        }

        protected override void OnSetComplete(int index, object oldValue, object newValue)
        {
            base.OnSetComplete(index, oldValue, newValue);
            OnChanged();
        }

        /// <summary>
        /// Clear raises the events once, not once per message.
        /// </summary>
        protected override void OnClearComplete()
        {
            base.OnClearComplete();
            OnChanged();
        }
    }
}
