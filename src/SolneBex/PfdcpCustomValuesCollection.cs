/*
 * Keeps custom values in a list and adds lookup, replace-or-append, membership checks and removal
 * by Id on top of the index-based List operations. Ids are compared with string equality, so a
 * null id matches entries whose Id is null.
 */
using System.Collections.Generic;

namespace SolneBex
{
    internal class PfdcpCustomValuesCollection : List<PfdctCore.IPfdctCustomValue>
    {
        public PfdcpCustomValue this[string id]
        {
            // Returns the first entry whose Id matches, or null when none does; each entry is read
            // as a PfdcpCustomValue while scanning.
            get
            {
                foreach (PfdcpCustomValue customValue in this)
                {
                    if (customValue.Id == id)
                    {
                        return customValue;
                    }
                }

                return null;
            }
            // Replaces the first entry with the same Id at its current position, otherwise
            // appends; assigning null is ignored and leaves the list unchanged.
            set
            {
                if (value == null)
                {
                    return;
                }

                for (int i = 0; i < Count; i++)
                {
                    if (this[i].Id == value.Id)
                    {
                        this[i] = value;
                        return;
                    }
                }

                this.Add(value);
            }
        }

        public bool Contains(string id)
        {
            foreach (PfdcpCustomValue customValue in this)
            {
                if (customValue.Id == id)
                {
                    return true;
                }
            }

            return false;
        }

        public void Remove(string id)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i].Id == id)
                {
                    this.RemoveAt(i);
                }
            }
        }
    }
}
