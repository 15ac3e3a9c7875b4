using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// The value (the set bits) a bit enumeration data object field starts with; a rule may change it later.
	/// </summary>
	public sealed class DynamicBitEnumerationDefaultAttribute : ConstantDefaultInitializerAttributeBase
	{
		public DynamicBitEnumerationDefaultAttribute(uint defaultValue)
			: base(new U32Value(defaultValue))
		{
		}
	}
}
