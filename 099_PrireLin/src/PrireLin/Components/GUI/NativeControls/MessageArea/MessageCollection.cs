using System;
using System.Collections.ObjectModel;

namespace PrireLin.Components.GUI.NativeControls.MessageArea
{
    /// <summary>
    /// The messages of a <see cref="MessageArea"/>; the area lays itself out again whenever a
    /// message is added or removed.
    /// </summary>
    public class MessageCollection : Collection<MessageTemplate>
    {
        internal event EventHandler Changed;

        /// <summary>Raised when a message is added, removed or replaced, or all are removed.</summary>
        public event EventHandler<MessageTemplateCollectionChangedEventArgs> CollectionChanged;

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

        protected override void InsertItem(int index, MessageTemplate item)
        {
            base.InsertItem(index, item);
            OnChanged();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            OnChanged();
        }

        protected override void SetItem(int index, MessageTemplate item)
        {
            base.SetItem(index, item);
            OnChanged();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            OnChanged();
        }
    }
}
