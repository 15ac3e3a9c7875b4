using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// The value a boolean data object field starts with.
	/// </summary>
	public sealed class BooleanDefaultAttribute : ConstantDefaultInitializerAttributeBase
	{
		public BooleanDefaultAttribute(bool defaultValue)
			: base(new BooleanValue(defaultValue))
		{
		}
	}
}
