using System;

namespace Briririx.Services.CommonLibrary.DravevioExcelSupport {
	/// <summary>
	/// Represents an aspect properties of an DravevioFrameItem
	/// </summary>
	public class AspectProperty : ICloneable {

		/// <summary>
		/// The property's value
		/// </summary>
		private string value;

		/// <summary>
		/// The column in the frame that holds the property
		/// </summary>
		private string propertyColumn;

		/// <summary>
		/// The affected aspect.
		/// </summary>
		private string aspect;

		/// <summary>
		/// the column which holds the affected aspect specified in
		/// </summary>
		private string aspectColumn;

		/// <summary>
		/// Only the value may be null or empty; the other three are required and are used as the
		/// property's identity in GetProperty.
		/// </summary>
		public AspectProperty(string propertyColumn, string value, string aspect, string aspectColumn) {
			if (propertyColumn == null || propertyColumn.Length == 0)
				throw new ArgumentNullException("propertyColumn");

			if (aspect == null || aspect.Length == 0)
				throw new ArgumentNullException("aspect");
			
			if (aspectColumn == null || aspectColumn.Length == 0)
				throw new ArgumentNullException("aspectColumn");

			this.value = value;
			this.aspect = aspect;
			this.propertyColumn = propertyColumn;
			this.aspectColumn = aspectColumn;
		}

		/// <summary>
		/// Gets or sets the aspect property's value
		/// </summary>
		public string Value {get {return this.value;} set {this.value = value;}}

		/// <summary>
		/// Gets or sets the property's column
		/// </summary>
		public string PropertyColumn {get {return this.propertyColumn;} set {this.propertyColumn = value;}}

		/// <summary>
		/// Gets or sets the affected aspect
		/// </summary>
		public string Aspect {get {return this.aspect;} set {this.aspect = value;}}

		/// <summary>
		/// Gets or sets the affected aspect's column
		/// </summary>
		public string AspectColumn {get {return this.aspectColumn;} set {this.aspectColumn = value;}}

		/// <summary>
		/// A null value, which the constructor accepts, contributes zero to the hash code.
		/// </summary>
		public override int GetHashCode() {

			return (this.value == null ? 0 : this.value.GetHashCode())
				^ this.aspect.GetHashCode()
				^ this.propertyColumn.GetHashCode()
				^ this.aspectColumn.GetHashCode();
		}
		
		/// <summary>
		/// Determines if the item equals another object
		/// </summary>
		/// <param name="obj">The other object</param>
		/// <returns>Returns whether the objects are equal or not</returns>
		public override bool Equals(object obj) {
			
			if (!(obj is AspectProperty))
				return false;

			if (obj == this)
				return true;

			AspectProperty prop = obj as AspectProperty;

			// Compares ordinal and case-sensitive on all four fields, unlike DravevioItem.Equals,
			// which ignores case for the path.
			if ((this.value == prop.value) &&
			    (this.aspect == prop.aspect) &&
			    (this.propertyColumn == prop.propertyColumn) &&
			    (this.aspectColumn == prop.aspectColumn)) {
				return true;
			}
			
			return false;
		}

		/// <summary>
		/// A shallow copy is enough because all fields are immutable strings.
		/// </summary>
		public object Clone () {
			return this.MemberwiseClone();
		}
	}
}
