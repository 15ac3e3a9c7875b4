/*
 * Keeps AspectProperty objects in a typed list and finds one by property column and, optionally,
 * by aspect. Contains, IndexOf and Remove rely on AspectProperty.Equals, so they match by the four
 * field values, not by reference.
 */
using System;
using System.Collections;

namespace Briririx.Services.CommonLibrary.DravevioExcelSupport {
	/// <summary>
	/// Represents a collection of AspectProperties
	/// </summary>
	public class AspectPropertyCollection : CollectionBase {
		
		#region Implemented IList
		
		/// <summary>
		/// IList methodes and properties
		/// </summary>
		public virtual bool IsFixed { get { return false; } }
		public virtual bool IsReadOnly { get { return false; } }
		
		public virtual AspectProperty this[int index] {
			get { return (AspectProperty)List[index]; }
			set { List[index] = value; }
		}
		public virtual int IndexOf(AspectProperty item) {
			return List.IndexOf(item);
		}
		public virtual int Add(AspectProperty item) {
			return List.Add(item);
		}
		public virtual void Remove(AspectProperty item) {
			List.Remove(item);
		}
		
		public virtual void CopyTo(Array array, int index) {
			List.CopyTo(array, index);
		}
		
		#endregion
		
		/// <summary>
		/// Both AddRange overloads add through InnerList, so the CollectionBase insert hooks do not
		/// run for these items.
		/// </summary>
		public virtual void AddRange(AspectPropertyCollection collection) {
			InnerList.AddRange(collection);
		}
		
		public virtual void AddRange(AspectProperty[] collection) {
			InnerList.AddRange(collection);
		}
		
		public virtual bool Contains(AspectProperty item) {
			return List.Contains(item);
		}
		
		public virtual void Insert(int index, AspectProperty item) {
			List.Insert(index, item);
		}
		
		/// <summary>
		/// Returns the first match in list order, comparing PropertyColumn ordinally; a null
		/// aspectName accepts any aspect. Returns null when nothing matches, which SetPropertyValue
		/// in DravevioItem uses to decide whether to add a new entry.
		/// </summary>
		public AspectProperty GetProperty(string propertyName, string aspectName) {
			foreach (AspectProperty prop in List) {
				if (prop.PropertyColumn == propertyName)
					if (aspectName == null || prop.Aspect == aspectName)
						return prop;
			}
			return null;
		}
		
		#region constructor
		/// <summary>
		/// Create intstance of AspectCollection
		/// </summary>
		public AspectPropertyCollection() {
		}
		#endregion
	}
}
