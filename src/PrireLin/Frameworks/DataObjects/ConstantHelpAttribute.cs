using System;
using BrinoLin.BasicDataTypes;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// The fixed help text of a data object field (resource namespace, id, uuid, default text, meta information, format arguments of the text).
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = false)]
	public sealed class ConstantHelpAttribute : Attribute
	{
		private readonly LocalizedStringValue _help;

		public ConstantHelpAttribute(string namespaceName, string variableName, string guid, string text, string comment,
			params object[] stringArgs)
		{
			_help = new LocalizedStringValue(namespaceName, variableName, guid, text, comment, stringArgs);
		}

		/// <summary>
		/// A help text without meta information.
		/// </summary>
		public ConstantHelpAttribute(string namespaceName, string variableName, string guid, string text)
			: this(namespaceName, variableName, guid, text, string.Empty)
		{
		}

		/// <summary>
		/// A help text of its default text only (no resource).
		/// </summary>
		public ConstantHelpAttribute(string text)
			: this(string.Empty, string.Empty, string.Empty, text, string.Empty)
		{
		}

		public LocalizedStringValue Help
		{
			get { return _help; }
		}
	}
}
