using System;
using BrinoLin.BasicDataTypes;

namespace PrireLin.Frameworks.DataObjects.Documentation.Labels
{
	/// <summary>
	/// The label of a data object field as an entry of a string table (its namespace and id); the
	/// text is the table's.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = false)]
	public sealed class LabelAttribute : Attribute
	{
		private readonly LocalizedStringValue _text;

		public LabelAttribute(string namespaceName, string id)
		{
			_text = new LocalizedStringValue(namespaceName, id, "*none*", string.Empty, string.Empty);
		}

		public LocalizedStringValue Text
		{
			get { return _text; }
		}
	}
}
