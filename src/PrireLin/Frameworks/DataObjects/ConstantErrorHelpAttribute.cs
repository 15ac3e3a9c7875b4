using System;
using BrinoLin.BasicDataTypes;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// The fixed help text shown while a data object field's value is not valid (resource namespace, id, uuid,
	/// default text, meta information).
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = false)]
	public sealed class ConstantErrorHelpAttribute : Attribute
	{
		private readonly LocalizedStringValue _text;

		public ConstantErrorHelpAttribute(string ns, string id, string uuid, string defaultText, string metaInfo)
		{
			_text = new LocalizedStringValue(ns, id, uuid, defaultText, metaInfo);
		}

		public LocalizedStringValue ErrorHelp
		{
			get { return _text; }
		}
	}
}
