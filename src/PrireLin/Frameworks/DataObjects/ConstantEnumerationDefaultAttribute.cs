using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// The value a enumeration data object field of a device model starts with.
	/// </summary>
	public sealed class ConstantEnumerationDefaultAttribute : ConstantDefaultInitializerAttributeBase
	{
		public ConstantEnumerationDefaultAttribute(int defaultValue)
			: base(new I32Value(defaultValue))
		{
		}

		/// <summary>
		/// The default as a member of the enumeration's enum.
		/// </summary>
		public ConstantEnumerationDefaultAttribute(object defaultValue)
			: base(new I32Value(System.Convert.ToInt32(defaultValue)))
		{
		}
	}
}
