/*
 * Keeps each item's Group link and the group's boxes in step with the list: every insert, replace,
 * remove and clear updates Group on the items concerned, then calls ShowItems.
 */
using System.Collections.ObjectModel;

namespace PrireLin.Components.GUI.NativeControls
{
    /// <summary>The items of a CheckBoxGroup; the group shows each change.</summary>
    public class CheckBoxGroupItemCollection : Collection<CheckBoxGroupItem>
    {
        private readonly CheckBoxGroup _group;

        internal CheckBoxGroupItemCollection(CheckBoxGroup group)
        {
            _group = group;
        }

        protected override void InsertItem(int index, CheckBoxGroupItem item)
        {
            // Group is set before the item goes in, so its Checked changes reach this group from
            // now on.
            item.Group = _group;
            base.InsertItem(index, item);
            _group.ShowItems();
        }

        protected override void SetItem(int index, CheckBoxGroupItem item)
        {
            // The replaced item is released, so its later Checked changes no longer reach the
            // group.
            this[index].Group = null;
            item.Group = _group;
            base.SetItem(index, item);
            _group.ShowItems();
        }

        protected override void RemoveItem(int index)
        {
            this[index].Group = null;
            base.RemoveItem(index);
            _group.ShowItems();
        }

        protected override void ClearItems()
        {
            foreach (CheckBoxGroupItem item in this)
            {
                item.Group = null;
            }
            base.ClearItems();
            _group.ShowItems();
        }
    }
}
