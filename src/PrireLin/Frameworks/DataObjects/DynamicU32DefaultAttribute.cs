using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// The value an unsigned 32 bit data object field starts with; a rule may change it later.
	/// </summary>
	public sealed class DynamicU32DefaultAttribute : ConstantDefaultInitializerAttributeBase
	{
		public DynamicU32DefaultAttribute(uint defaultValue)
			: base(new U32Value(defaultValue))
		{
		}
	}
}
