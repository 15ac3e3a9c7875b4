using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// The localized text (resource namespace, id, uuid, default text, comment) a localized string data
	/// object field starts with.
	/// </summary>
	public sealed class ConstantLocalizedStringDefaultAttribute : ConstantDefaultInitializerAttributeBase
	{
		public ConstantLocalizedStringDefaultAttribute(string namespaceName, string variableName, string guid, string text, string comment)
			: base(new LocalizedStringValue(namespaceName, variableName, guid, text, comment))
		{
		}
	}
}
