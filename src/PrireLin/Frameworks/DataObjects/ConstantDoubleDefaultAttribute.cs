using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// The value a double data object field of a device model starts with.
	/// </summary>
	public sealed class ConstantDoubleDefaultAttribute : ConstantDefaultInitializerAttributeBase
	{
		public ConstantDoubleDefaultAttribute(double defaultValue)
			: base(new DoubleValue(defaultValue))
		{
		}
	}
}
