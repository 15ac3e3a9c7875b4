using System;
using System.Collections;
using System.Collections.Specialized;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Services.AbstractService;
using PrireLin.DataTypes;
using BrinoLin.Services.Extension.Fdt.Topology;

namespace Briririx.Shared.FdtTopologyAdapter
{
	/// <summary>
	/// This option class stores a Uuid to DtmReference mapping
	/// </summary>
	[Serializable]
	public class Uuid2DtmReferenceTable: IUuid2DtmReferenceTable, System.ICloneable
	{

		#region Internal data
		
		/// <summary>
		/// The internal option value.
		/// </summary>
		private readonly HybridDictionary _value;

		/// <summary>
		/// Shares the live dictionary, so changes through it change this table.
		/// </summary>
		internal HybridDictionary Value
		{
			get { return _value; }
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Default constructor
		/// </summary>
		public Uuid2DtmReferenceTable()
		{
			_value = new HybridDictionary();
		}

		/// <summary>
		/// Constructs a new option value.
		/// </summary>
		/// <param name="value">The value of this constant.</param>
		internal Uuid2DtmReferenceTable(HybridDictionary value)
		{
			_value = value;
		}

		#endregion
	
		#region Accessors
		/// <summary>
		/// Read the number of elements in this collection
		/// </summary>
		public int Count
		{
			get
			{
				return _value.Count;
			}
		}

		/// <summary>
		/// The indexer
		/// </summary>
		public DtmReference this[Guid index]
		{
			get
			{
				return _value[index] as DtmReference;
			}
			set
			{
				_value[index] = value;
			}
		}

		/// <summary>
		/// Return the DtmReference that matches this uuid or null if not known
		/// </summary>
		public DtmReference GetDtmReference(Guid uuid)
		{
			return _value[uuid] as DtmReference;
		}

		/// <summary>
		/// Return the uuid that matches this DtmReference or Guid.Empty if not known
		/// </summary>
		public Guid GetUuid(DtmReference dtmReference)
		{
			// Linear scan comparing SystemTag; the first match in enumeration order wins when
			// several keys share a tag, and a null entry value would throw.
			foreach (DictionaryEntry entry in _value)
				if ((entry.Value as DtmReference).SystemTag == dtmReference.SystemTag)
					return (Guid) entry.Key;

			return Guid.Empty;
		}

        /// <summary>
        /// Removes an element from the collection by specifying the uuid of the element to remove. 
        /// </summary>
        public void Remove(Guid uuid)
		{
			_value.Remove(uuid);
		}
        
        /// <summary>
        /// Determines whether the HybridDictionary collection contains the specified element. 
        /// </summary>
        public bool Contains(Guid uuid)
		{
			return _value.Contains(uuid);
		}
        #endregion

        #region System.ICloneable
        /// <summary>
        /// Creates a new object that is a copy of this.
        /// </summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        public object Clone()
        {
            // Shallow copy: the new dictionary holds the same DtmReference objects as this one.
            HybridDictionary newTable = new HybridDictionary (_value.Count);

            foreach (DictionaryEntry entry in _value)
                newTable[entry.Key] = entry.Value;

            return new Uuid2DtmReferenceTable(newTable);
        }

        #endregion 

        #region Equals for Unit MetaData
        /// <summary>
		/// override Equals()
		/// </summary>
		/// <param name="obj">Object for comparison</param>
		/// <returns>true if equal</returns>
		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;

			if (obj.GetType() != GetType())
				return false;

			// Equal when both tables hold the same keys, each mapped to an equal value.
			Uuid2DtmReferenceTable other = (Uuid2DtmReferenceTable) obj;
			if (_value.Count != other._value.Count)
				return false;

			foreach (DictionaryEntry entry in _value)
				if (!other._value.Contains(entry.Key) || !object.Equals(entry.Value, other._value[entry.Key]))
					return false;

			return true;
		}

		/// <summary>
		/// Return hash code
		/// </summary>
		public override int GetHashCode()
		{
            // Adding in order-independent fashion makes the sum the same however the dictionary
            // enumerates; int addition wraps around on overflow when unchecked.
            int resultHashCode = 0;
			foreach (DictionaryEntry entry in _value)
		    {
		        resultHashCode += entry.Key.GetHashCode();
		        resultHashCode += entry.Value.GetHashCode();
		    }
            return resultHashCode;
		}
		#endregion
	}
}
