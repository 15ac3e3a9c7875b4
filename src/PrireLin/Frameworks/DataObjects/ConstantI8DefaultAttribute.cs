using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// The value a signed 8 bit data object field of a device model starts with.
	/// </summary>
	public sealed class ConstantI8DefaultAttribute : ConstantDefaultInitializerAttributeBase
	{
		public ConstantI8DefaultAttribute(sbyte defaultValue)
			: base(new I8Value(defaultValue))
		{
		}
	}
}
