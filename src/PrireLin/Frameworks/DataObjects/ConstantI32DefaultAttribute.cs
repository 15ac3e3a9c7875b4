using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// The value a signed 32 bit data object field starts with.
	/// </summary>
	public sealed class ConstantI32DefaultAttribute : ConstantDefaultInitializerAttributeBase
	{
		public ConstantI32DefaultAttribute(int defaultValue)
			: base(new I32Value(defaultValue))
		{
		}
	}
}
