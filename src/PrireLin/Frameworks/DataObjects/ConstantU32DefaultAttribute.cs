using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// The value an unsigned 32 bit data object field of a device model starts with.
	/// </summary>
	public sealed class ConstantU32DefaultAttribute : ConstantDefaultInitializerAttributeBase
	{
		public ConstantU32DefaultAttribute(uint defaultValue)
			: base(new U32Value(defaultValue))
		{
		}
	}
}
