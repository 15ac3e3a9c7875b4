using System;
using System.Collections;
using System.Collections.Specialized;
using PrireLin.DataTypes;
using System.Xml;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Services.Extension.Fdt.Topology;

namespace Briririx.Shared.FdtTopologyAdapter
{
	/// <summary>
	/// This class is used to exchange an option value between the option manager and the client.
	/// </summary>
	[Serializable]
	public class Uuid2DtmReferenceValue: GenericValueBase<Uuid2DtmReferenceTable>, IPersistenceSerializer
	{
        #region Constructors
        /// <summary>
        /// Default constructor
        /// </summary>
        public Uuid2DtmReferenceValue() : base(new Uuid2DtmReferenceTable())
		{
		}

		/// <summary>
		/// Constructs a new option value.
		/// </summary>
		/// <param name="value">The sample value for this option.</param>
		public Uuid2DtmReferenceValue(Uuid2DtmReferenceTable value) : base(value)
		{
		}
        #endregion

        #region Accessors

        /// <summary>
        /// Return the DtmReference that matches this uuid or null if not known
        /// </summary>
        public DtmReference GetDtmReference(Guid uuid)
        {
            return Value.GetDtmReference(uuid);
        }

        /// <summary>
        /// Return the uuid that matches this DtmReference or Guid.Empty if not known
        /// </summary>
        public Guid GetUuid(DtmReference dtmReference)
        {
            return Value.GetUuid(dtmReference);
        }
        #endregion

        #region IPersistenceSerializer Members

		/// <summary>
		/// Stores the state of object inside the given XmlElement. The PerisitenceManager uses this function to serialize all
		/// values of type Uuid2DtmReferenceValue.
		/// </summary>
		/// <param name="e">An XmlElement inside this element the value must be stored.</param>
		void IPersistenceSerializer.Serialize(XmlElement e)
		{
			// store each entry within an element, the uuid and the dtm reference as child elements
			foreach(DictionaryEntry entry in Value.Value)
			{
				// Each entry is written as an Entry element with Key holding the Guid text and
				// Value holding the SystemTag; Deserialize expects exactly this shape.
				XmlElement x = e.OwnerDocument.CreateElement("Entry");

                XmlElement key = x.OwnerDocument.CreateElement("Key");
                key.InnerText = entry.Key.ToString();
				x.AppendChild(key);

				// store dtm reference
				XmlElement value = x.OwnerDocument.CreateElement("Value");
                // Only the SystemTag is stored, so a reference is rebuilt from that tag alone when
                // loaded.
                value.InnerText = (entry.Value as DtmReference).SystemTag;
                x.AppendChild(value);

				// insert the new XmlElement into the persistence schema
				e.AppendChild(x);
			}
		}

		/// <summary>
		/// This function is used to load the persistent state of this value object.
		/// </summary>
		/// <param name="e">XML element from which to read state.</param>
		/// <returns>The constructed and initialized value.</returns>
		object IPersistenceSerializer.Deserialize(XmlElement e)
		{
			// construct a new set
			HybridDictionary set = new HybridDictionary();
			// Any node other than Entry, including whitespace or comment nodes, hits DbC.Fail.
			foreach(XmlNode x in e.ChildNodes)
			{
				if (x.Name !="Entry")
					DbC.Fail(this, "Cannot deserialize entry: invalid outer childNode");

				// store uuid and dtm reference
				Guid uuid = Guid.Empty;
				DtmReference dtmReference = null;

				// Requires exactly a Key and a Value child; their order does not matter.
				DbC.Assert (this, x.ChildNodes.Count == 2, "Cannot deserialize entry: invalud number of inner childNodes");

				// deserialize an entry
				foreach (XmlNode internalNode in x.ChildNodes)
				// get uuid
				if (internalNode.Name == "Key")
				{
					// An empty Key leaves Guid.Empty as the key; text not in Guid format makes the
					// Guid constructor throw.
					if (String.IsNullOrEmpty(internalNode.InnerText) == false)
						uuid = new Guid (internalNode.InnerText);
				}
				else	// get dtm reference
					if (internalNode.Name == "Value")
					dtmReference = new DtmReference (internalNode.InnerText);
				else
					DbC.Fail(this, "Cannot deserialize entry: invalid inner childNode");
				
				// Add throws on a duplicate uuid, so two entries with the same key, or two empty
				// keys, fail the load.
				set.Add(uuid, dtmReference);
			}
			
			return new Uuid2DtmReferenceValue (new Uuid2DtmReferenceTable(set));
		}
		#endregion

		#region System.ICloneable

		/// <summary>
		/// Clones this value.
		/// </summary>
		/// <returns>An untyped object which is a copy of this.</returns>
		public override object Clone()
		{
			// The copy shares DtmReference objects with this value; only the dictionary is new.
			return new Uuid2DtmReferenceValue(Value.Clone () as Uuid2DtmReferenceTable);
		}
		#endregion
	}
}
