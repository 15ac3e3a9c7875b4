using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// The value a string data object field starts with.
	/// </summary>
	public sealed class ConstantStringDefaultAttribute : ConstantDefaultInitializerAttributeBase
	{
		public ConstantStringDefaultAttribute(string defaultValue)
			: base(new StringValue(defaultValue))
		{
		}
	}
}
