using System;
using BrinoLin.BasicDataTypes;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// The text a boolean data object field shows for false (resource namespace, id, uuid, default text, meta information, format arguments of the text).
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = false)]
	public sealed class ConstantFalseStringAttribute : Attribute
	{
		private readonly LocalizedStringValue _text;

		public ConstantFalseStringAttribute(string namespaceName, string variableName, string guid, string text, string comment,
			params object[] stringArgs)
		{
			_text = new LocalizedStringValue(namespaceName, variableName, guid, text, comment, stringArgs);
		}

		public LocalizedStringValue Text
		{
			get { return _text; }
		}
	}
}
