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
	}
}
