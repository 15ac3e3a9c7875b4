using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// The value an unsigned 8 bit data object field of a device model starts with.
	/// </summary>
	public sealed class ConstantU8DefaultAttribute : ConstantDefaultInitializerAttributeBase
	{
		public ConstantU8DefaultAttribute(byte defaultValue)
			: base(new U8Value(defaultValue))
		{
		}
	}
}
