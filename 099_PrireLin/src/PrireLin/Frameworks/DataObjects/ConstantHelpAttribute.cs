using System;
using BrinoLin.BasicDataTypes;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// The fixed help text of a data object field (resource namespace, id, uuid, default text, meta information).
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = false)]
	public sealed class ConstantHelpAttribute : Attribute
	{
		private readonly LocalizedStringValue _help;

		public ConstantHelpAttribute(string ns, string id, string uuid, string defaultText, string metaInfo)
		{
			_help = new LocalizedStringValue(ns, id, uuid, defaultText, metaInfo);
		}

		public LocalizedStringValue Help
		{
			get { return _help; }
		}
	}
}
