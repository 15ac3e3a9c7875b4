using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// The value a string data object field starts with.
	/// </summary>
	public sealed class StringDefaultAttribute : ConstantDefaultInitializerAttributeBase
	{
		public StringDefaultAttribute(string defaultValue)
			: base(new StringValue(defaultValue))
		{
		}
	}
}
