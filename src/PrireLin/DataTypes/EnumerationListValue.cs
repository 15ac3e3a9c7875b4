/*
 * A list of EnumerationListEntry objects looked up by their integer value. The constructors go
 * through GenericListValueBase, which clones each entry, and one constructor first appends a new
 * entry to a given list. The indexers and Contains search the entries one by one and return the
 * first match.
 */
using System;
using System.Collections.Generic;
using BrinoLin.BasicDataTypes;

namespace PrireLin.DataTypes
{
  [Serializable]
  public class EnumerationListValue : 
    GenericListValueBase<EnumerationListEntry>
  {
    public static readonly EnumerationListValue DefaultInstance = new EnumerationListValue();

    [Obsolete("Use static DefaultInstance property to get an empty class instance insead of parameterless constructor!")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public EnumerationListValue()
    {
    }

    public EnumerationListValue(IList<EnumerationListEntry> value)
      : base(value)
    {
    }

    public EnumerationListValue(
      IList<EnumerationListEntry> value,
      EnumerationListEntry newEntry)
      : base(Merge(value, newEntry))
    {
    }

    /// <summary>
    /// For a list of two entries the result has three slots: the two copied entries, then newEntry
    /// last; a null list throws here, before the base constructor could treat null as empty.
    /// </summary>
    private static IList<EnumerationListEntry> Merge(IList<EnumerationListEntry> value,
      EnumerationListEntry newEntry)
    {
      EnumerationListEntry[] result =
        new EnumerationListEntry[value.Count + 1];
      value.CopyTo(result, 0);
      result[result.Length - 1] = newEntry;
      return result;
    }

    /// <summary>
    /// The parameter is an entry value, not a position: this[5] returns the first entry whose value
    /// is 5, or null if there is none, so when values repeat the later entries cannot be reached
    /// this way.
    /// </summary>
    public EnumerationListEntry this[int value]
    {
      get
      {
        foreach (EnumerationListEntry entry in Value)
        {
          if (entry.Value.Value == value)
          {
            return entry;
          }
        }
        return null;
      }
    }


    public EnumerationListEntry this[I32Value value]
    {
      // A null I32Value throws NullReferenceException when its Value is read.
      get { return this[value.Value]; }
    }

    public bool Contains(I32Value value)
    {
      return !(this[value] == null);
    }


    public bool Contains(int value)
    {
      return !(this[value] == null);
    }

    public override object Clone()
    {
      // CloneInternal builds an EnumerationListEntry[], so the cast holds; the constructor then
      // clones every entry once more.
      return new EnumerationListValue((EnumerationListEntry[])CloneInternal());
    }
  }
}
