// Stand-in for the Xceed SmartUI for .NET library (Xceed.SmartUI.SmartItemCollection), which cannot
// be had here: the ordered child items of a smart item or control; Sort orders them by the Comparer
// (by text when none is set).
using System;
using System.Collections;
using System.Collections.Generic;

namespace Xceed.SmartUI
{
    public class SmartItemCollection : IEnumerable
    {
        private readonly List<SmartItem> _items = new List<SmartItem>();

        internal SmartItemCollection(SmartItem owner)
        {
            this.Owner = owner;
        }

        internal SmartItemCollection(SmartControl ownerControl)
        {
            this.OwnerControl = ownerControl;
        }

        internal SmartItem Owner { get; private set; }
        internal SmartControl OwnerControl { get; private set; }

        public IComparer Comparer { get; set; }
        public SingleLineBorders Borders { get; set; }
        public int Count { get { return _items.Count; } }
        public SmartItem this[int index] { get { return _items[index]; } }

        public int Add(SmartItem item)
        {
            if (item == null) throw new ArgumentNullException("item");
            if (item.ContainingCollection != null) item.ContainingCollection.Remove(item);
            _items.Add(item);
            item.ContainingCollection = this;
            Changed();
            return _items.Count - 1;
        }

        public void AddRange(SmartItem[] items)
        {
            foreach (SmartItem item in items) Add(item);
        }

        public void Remove(SmartItem item)
        {
            if (!_items.Remove(item)) return;
            var control = ControlOf();
            if (control != null && IsWithin(control.SelectedItem, item)) control.SelectedItem = null;
            item.ContainingCollection = null;
            Changed();
        }

        public void Clear()
        {
            foreach (SmartItem item in _items.ToArray()) Remove(item);
        }

        public int IndexOf(SmartItem item)
        {
            return _items.IndexOf(item);
        }

        public bool Contains(SmartItem item)
        {
            return _items.Contains(item);
        }

        public void Sort()
        {
            IComparer comparer = Comparer;
            if (comparer == null)
                _items.Sort((x, y) => string.Compare(x.Text, y.Text, StringComparison.CurrentCulture));
            else
                _items.Sort((x, y) => comparer.Compare(x, y));
            Changed();
        }

        /// <summary>Shows the items again (with their children when recursive).</summary>
        public void Refresh(bool recursive)
        {
            Changed();
        }

        /// <summary>How the items are laid out in their control.</summary>
        public SmartItemLayout Layout
        {
            get { return new SmartItemLayout(ControlOf()); }
        }

        public IEnumerator GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        private SmartControl ControlOf()
        {
            return OwnerControl ?? (Owner == null ? null : Owner.ParentSmartControl);
        }

        private static bool IsWithin(SmartItem item, SmartItem ancestor)
        {
            for (SmartItem i = item; i != null; i = i.ParentItem)
                if (i == ancestor) return true;
            return false;
        }

        private void Changed()
        {
            var control = ControlOf();
            if (control != null) control.RefreshItems();
        }
    }
}
