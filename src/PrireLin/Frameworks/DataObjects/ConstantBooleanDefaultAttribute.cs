using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// The value a boolean data object field of a device model starts with.
	/// </summary>
	public sealed class ConstantBooleanDefaultAttribute : ConstantDefaultInitializerAttributeBase
	{
		public ConstantBooleanDefaultAttribute(bool defaultValue)
			: base(new BooleanValue(defaultValue))
		{
		}
	}
}
