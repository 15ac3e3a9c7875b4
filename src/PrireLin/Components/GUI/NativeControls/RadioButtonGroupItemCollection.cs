/*
 * Keeps each item's Group pointing at the owning group while the item is in the collection, and
 * sets it back to null once the item leaves. Each change then calls ShowItems, so the buttons
 * follow the list.
 */
using System.Collections.ObjectModel;

namespace PrireLin.Components.GUI.NativeControls
{
    /// <summary>The items of a RadioButtonGroup; the group shows each change.</summary>
    public class RadioButtonGroupItemCollection : Collection<RadioButtonGroupItem>
    {
        private readonly RadioButtonGroup _group;

        internal RadioButtonGroupItemCollection(RadioButtonGroup group)
        {
            _group = group;
        }

        protected override void InsertItem(int index, RadioButtonGroupItem item)
        {
            // Group is set before the insert, so the item's later Checked and Enabled changes
            // reach the group.
            item.Group = _group;
            base.InsertItem(index, item);
            // A checked item goes through SetChecked, which unchecks the others and raises their
            // events.
            if (item.Checked)
            {
                _group.SetChecked(item, true);
            }
            _group.ShowItems();
        }

        protected override void SetItem(int index, RadioButtonGroupItem item)
        {
            this[index].Group = null;
            item.Group = _group;
            base.SetItem(index, item);
            _group.ShowItems();
        }

        protected override void RemoveItem(int index)
        {
            // A detached item no longer updates this group.
            this[index].Group = null;
            base.RemoveItem(index);
            _group.ShowItems();
        }

        protected override void ClearItems()
        {
            // Each Group is cleared while the items can still be enumerated, before the base
            // empties the list.
            foreach (RadioButtonGroupItem item in this)
            {
                item.Group = null;
            }
            base.ClearItems();
            _group.ShowItems();
        }
    }
}
