using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// The value an unsigned 16 bit data object field of a device model starts with.
	/// </summary>
	public sealed class ConstantU16DefaultAttribute : ConstantDefaultInitializerAttributeBase
	{
		public ConstantU16DefaultAttribute(ushort defaultValue)
			: base(new U16Value(defaultValue))
		{
		}
	}
}
