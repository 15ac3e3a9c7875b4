#region Using directives

using System;
using System.ComponentModel;

using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;

#endregion

namespace PrireLin.DataTypes {
	/// <summary>
	/// A list of bit enumeration entries that is looked up by each entry's exact 32-bit value.
	/// </summary>
	[Serializable]
	public class BitEnumerationListValue : GenericListValueBase<BitEnumerationListEntry> {
		#region static fields

		public static readonly BitEnumerationListValue DefaultInstance = new BitEnumerationListValue();

		#endregion

		#region constructors

		/// <summary>
		/// Used to indirectly create an empty instance of the <see cref="BitEnumerationListValue"/> class.
		/// </summary>
		[Obsolete("Use static DefaultInstance property to get an empty class instance insead of parameterless constructor!"), EditorBrowsable(EditorBrowsableState.Never)]
		public BitEnumerationListValue() { }

		/// <summary>
		/// Initializes a new instance of the <see cref="BitEnumerationListValue"/> class
		/// with the given value. 
		/// </summary>
		public BitEnumerationListValue(System.Collections.Generic.IList<BitEnumerationListEntry> value)
			: base(value) { }

		/// <summary>
		/// Builds a new list with the existing entries followed by the new ones; neither input is
		/// changed.
		/// </summary>
		public BitEnumerationListValue(System.Collections.Generic.IList<BitEnumerationListEntry> value, System.Collections.Generic.IList<BitEnumerationListEntry> newEntries)
			: base(Merge(value, newEntries)) {
		}

		private static System.Collections.Generic.IList<BitEnumerationListEntry> Merge(System.Collections.Generic.IList<BitEnumerationListEntry> value, System.Collections.Generic.IList<BitEnumerationListEntry> newEntries) {
				// Both lists must be non-null. Duplicates are kept, and the indexer returns the
				// first match.
				BitEnumerationListEntry[] r = new BitEnumerationListEntry[value.Count + newEntries.Count];
				value.CopyTo(r, 0);
				newEntries.CopyTo(r, value.Count);
				return r;
			}

		#endregion

		#region properties

		/// <summary>
		/// The <see cref="BitEnumerationListEntry"/> that contains bit mask <paramref name="value"/>
		/// or <code>null</code> if the bit mask is not found.
		/// </summary>
		public BitEnumerationListEntry this[UInt32 value] {
			get {
				foreach(BitEnumerationListEntry entry in this.Value) {
					// This is an exact match against the whole mask, not a test of whether the bit
					// is set.
					if(entry.Value.Value == value)
						return entry;
				}
				return null;
			}
		}

		/// <summary>
		/// The <see cref="BitEnumerationListEntry"/> that contains bit mask <paramref name="value"/>.
		/// or <code>null</code> if the bit mask is not found.
		/// </summary>
		public BitEnumerationListEntry this[U32Value value] {
			get {
				return this[value.Value];
			}
		}
 
		/// <summary>
		/// Checks whether a bit mask is contained in the list.
		/// </summary>
		/// <param name="value">The bit mask to check.</param>
		public Boolean Contains(U32Value value) {
			return this[value.Value] != null;
		}

		/// <summary>
		/// Checks whether a bit mask is contained in the list.
		/// </summary>
		/// <param name="value">The bit mask to check.</param>
		public Boolean Contains(UInt32 value) {
			return this[value] != null;
		}

		/// <summary>
		/// True when every set bit has its own single-bit entry. For example, 0x5 needs entries 0x1
		/// and 0x4; an entry of 0x5 by itself does not count.
		/// </summary>
		public Boolean ContainsAllBits(U32Value value) {
			UInt32 v = value.Value;
			// Zero has no bits set, so it is always contained.
			if(v == 0) {
				return true;
			}
			UInt32 bitMask = 1;
			Int32 i;
			for(i = 0;i < 32;i++) {
				if((v & bitMask) != 0) {
					if(!this.Contains(bitMask)) {
						return false;
					}
				}
				bitMask <<= 1;
			}
			return true;
		}

		public override Object Clone() {
			// Builds the clone from the cloned entries so that the copy shares no mutable entries
			// with the original.
			return new BitEnumerationListValue(this.CloneInternal());
		}

		#endregion
	}
}
