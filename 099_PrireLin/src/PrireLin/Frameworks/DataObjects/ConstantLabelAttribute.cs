using System;
using BrinoLin.BasicDataTypes;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// The fixed label text of a data object field (resource namespace, id, uuid, default text, meta information, format arguments of the text).
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = false)]
	public sealed class ConstantLabelAttribute : Attribute
	{
		/// <summary>The comment (meta information) of a device model parameter's texts.</summary>
		public const string Category_Device_Model_Parameter = "Device Model Parameter";

		private readonly LocalizedStringValue _label;

		public ConstantLabelAttribute(string namespaceName, string variableName, string guid, string text, string comment,
			params object[] stringArgs)
		{
			_label = new LocalizedStringValue(namespaceName, variableName, guid, text, comment, stringArgs);
		}

		public LocalizedStringValue Label
		{
			get { return _label; }
		}
	}
}
