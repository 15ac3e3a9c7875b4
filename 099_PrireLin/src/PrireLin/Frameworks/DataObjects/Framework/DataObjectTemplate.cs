using System.Collections.Generic;

namespace PrireLin.Frameworks.DataObjects.Framework
{
	/// <summary>
	/// Named attributes shared by all data objects of one type; a lookup not found here asks the parent
	/// template.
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

		public object GetAttribute(string name)
		{
			object value;
			if (_attributes.TryGetValue(name, out value))
			{
				return value;
			}
			return Parent == null ? null : Parent.GetAttribute(name);
		}
	}
}
