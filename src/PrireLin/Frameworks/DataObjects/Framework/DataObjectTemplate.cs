using System.Collections.Generic;

namespace PrireLin.Frameworks.DataObjects.Framework
{
	/// <summary>
	/// Named attributes shared by all data objects of one type (e.g. "Default"), below the template of
	/// the base type (Parent).
	/// </summary>
	public class DataObjectTemplate
	{
		private readonly Dictionary<string, object> _attributes = new Dictionary<string, object>();

		public DataObjectTemplate Parent { get; protected set; }

		public string Name { get; protected set; }

		protected void AddAttribute(string name, object value)
		{
			_attributes[name] = value;
		}

		/// <summary>
		/// The attribute of this template, else of the templates below it; null where none has it.
		/// </summary>
		public object GetAttribute(string name)
		{
			object value;
			return _attributes.TryGetValue(name, out value) ? value : Parent == null ? null : Parent.GetAttribute(name);
		}
	}
}
