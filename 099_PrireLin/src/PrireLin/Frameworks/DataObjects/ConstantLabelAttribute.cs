using System;
using BrinoLin.BasicDataTypes;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// The fixed label text of a data object field (resource namespace, id, uuid, default text, meta information).
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = false)]
	public sealed class ConstantLabelAttribute : Attribute
	{
		private readonly LocalizedStringValue _label;

		public ConstantLabelAttribute(string ns, string id, string uuid, string defaultText, string metaInfo)
		{
			_label = new LocalizedStringValue(ns, id, uuid, defaultText, metaInfo);
		}

		public LocalizedStringValue Label
		{
			get { return _label; }
		}
	}
}
