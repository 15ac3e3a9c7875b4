#region Using directives

using System;
using System.ComponentModel;
using System.Xml;

using BrinoLin.Infrastructure.DesignByContract;

#endregion

namespace BrinoLin.BasicDataTypes {
	/// <summary>
	/// Represents container of <see cref="DataObjectReferenceValue"/>.
	/// Immutable.
	/// </summary>
	[Serializable]
	public class DataObjectReferenceListValue : GenericListValueBase<DataObjectReferenceValue>, IPersistenceSerializer {
		#region static fields

		/// <summary>
		/// The shared empty instance; the class is immutable, so this instance can be reused
		/// anywhere.
		/// </summary>
		public static readonly DataObjectReferenceListValue DefaultInstance = new DataObjectReferenceListValue();

		#endregion

		#region constructors

		/// <summary>
		/// Used to indirectly create an empty instance of the <see cref="DataObjectReferenceListValue"/> class.
		/// </summary>
		[Obsolete("Use static DefaultInstance property to get an empty class instance insead of parameterless constructor!"), EditorBrowsable(EditorBrowsableState.Never)]
		public DataObjectReferenceListValue() { }

		/// <summary>
		/// Initializes a new instance of the <see cref="DataObjectReferenceListValue"/> class
		/// with the given value. 
		/// </summary>
		public DataObjectReferenceListValue(System.Collections.Generic.IList<DataObjectReferenceValue> value)
			: base(value) { }

		/// <summary>
		/// Initializes a new instance of the <see cref="DataObjectReferenceListValue"/> class
		/// with the given value. 
		/// </summary>
		public DataObjectReferenceListValue(System.Collections.Generic.IList<String> value)
			: base(ToDataObjectReferenceValues(value)) { }

		/// <summary>
		/// Rejects a null list and any null element before conversion, so the base never receives a
		/// partly built array.
		/// </summary>
		private static DataObjectReferenceValue[] ToDataObjectReferenceValues(System.Collections.Generic.IList<String> value) {
			DbC.RequireParameterNotNull(typeof(DataObjectReferenceListValue), value);
			DataObjectReferenceValue[] result = new DataObjectReferenceValue[value.Count];
			for(Int32 i = 0;i < value.Count;i++) {
				DbC.RequireParameterNotNull(typeof(DataObjectReferenceListValue), value[i]);
				result[i] = new DataObjectReferenceValue(value[i]);
			}
			return result;
		}

		#endregion

		#region properties

		/// <summary>
		/// a clone of the <see cref="DataObjectReferenceValue"/> at the given zero-based index.
		/// </summary>
		public new DataObjectReferenceValue this[Int32 index] {
			get {
				// Returns a clone so that callers cannot mutate an element held by the immutable
				// list.
				return this.Value[index].Clone() as DataObjectReferenceValue;
			}
		}

		#endregion

		#region IPersistenceSerializer implementation

		/// <summary>Returns persisted value of the object (as xml fragment).</summary>
		public void Serialize(XmlElement e) {
			// Writes one "Entry" element per reference, in list order, using each reference's
			// string form; an empty list writes no children.
			foreach(DataObjectReferenceValue dov in this.Value) {
				XmlElement item = e.OwnerDocument.CreateElement("Entry");
				item.InnerText = dov.ToString();
				e.AppendChild(item);
			}
		}

		/// <summary>Reconstructs the object from persisted value.</summary>
		public Object Deserialize(XmlElement e) {
			// All child nodes are counted, including any text or comment nodes, and each must be
			// named "Entry" or the contract fails.
			XmlNodeList entries = e.ChildNodes;
			Int32 count = entries.Count;
			DataObjectReferenceValue[] vr = new DataObjectReferenceValue[count];
			for(Int32 i = 0;i < count;i++) {
				if(entries[i].Name != "Entry") {
					DbC.Fail(this, "Cannot deserialize entry of DataObjectReferenceListValue");
				}
				vr[i] = new DataObjectReferenceValue(entries[i].InnerText);
			}
			// The cast selects the constructor that takes reference values and not the one that
			// takes strings.
			return new DataObjectReferenceListValue((System.Collections.Generic.IList<DataObjectReferenceValue>)vr);
		}

		#endregion
	}
}
