using System;
using BrinoLin.BasicDataTypes;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// The help text a data object field starts with; a rule may change it later (resource namespace, id,
	/// uuid, default text, meta information).
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = false)]
	public sealed class DynamicHelpAttribute : Attribute
	{
		private readonly LocalizedStringValue _text;

		public DynamicHelpAttribute(string ns, string id, string uuid, string defaultText, string metaInfo)
		{
			_text = new LocalizedStringValue(ns, id, uuid, defaultText, metaInfo);
		}

		public DynamicHelpAttribute(string ns, string id, string uuid, string defaultText, string metaInfo, object unused)
			: this(ns, id, uuid, defaultText, metaInfo)
		{
		}

		public LocalizedStringValue Help
		{
			get { return _text; }
		}
	}
}
