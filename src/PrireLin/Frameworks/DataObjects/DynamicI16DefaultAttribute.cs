using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// The value a signed 16 bit data object field starts with; a rule may change it later.
	/// </summary>
	public sealed class DynamicI16DefaultAttribute : ConstantDefaultInitializerAttributeBase
	{
		public DynamicI16DefaultAttribute(short defaultValue)
			: base(new I16Value(defaultValue))
		{
		}
	}
}
