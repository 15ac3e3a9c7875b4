using System;
using BrinoLin.BasicDataTypes;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// The label a data object field starts with; a rule may change it later (resource namespace, id, uuid,
	/// default text, meta information).
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = false)]
	public sealed class DynamicLabelAttribute : Attribute
	{
		private readonly LocalizedStringValue _text;

		public DynamicLabelAttribute(string ns, string id, string uuid, string defaultText, string metaInfo)
		{
			_text = new LocalizedStringValue(ns, id, uuid, defaultText, metaInfo);
		}

		public DynamicLabelAttribute(string ns, string id, string uuid, string defaultText, string metaInfo, object unused)
			: this(ns, id, uuid, defaultText, metaInfo)
		{
		}

		public LocalizedStringValue Label
		{
			get { return _text; }
		}
	}
}
