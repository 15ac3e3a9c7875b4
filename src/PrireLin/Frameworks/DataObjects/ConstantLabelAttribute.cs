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

		/// <summary>
		/// A label without meta information.
		/// </summary>
		public ConstantLabelAttribute(string namespaceName, string variableName, string guid, string text)
			: this(namespaceName, variableName, guid, text, string.Empty)
		{
		}

		/// <summary>
		/// A label of its default text only (no resource).
		/// </summary>
		public ConstantLabelAttribute(string text)
		{
			_label = new LocalizedStringValue(new BrinoLin.Infrastructure.Localization.UnlocalizedString(text));
		}

		/// <summary>
		/// The resource namespace, id, uuid, default text and meta information in one array.
		/// </summary>
		public ConstantLabelAttribute(string[] label)
			: this(label[0], label[1], label[2], label[3], label[4])
		{
		}

		public LocalizedStringValue Label
		{
			get { return _label; }
		}
	}
}
