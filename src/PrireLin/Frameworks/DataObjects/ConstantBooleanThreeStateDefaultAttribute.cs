using BrinoLin.BasicDataTypes;
using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// The value a three-state boolean data object field (GenericEnumDataObject of EBooleanThreeState)
	/// starts with.
	/// </summary>
	public sealed class ConstantBooleanThreeStateDefaultAttribute : ConstantDefaultInitializerAttributeBase
	{
		public ConstantBooleanThreeStateDefaultAttribute(EBooleanThreeState defaultValue)
			: base(new GenericEnumValue<EBooleanThreeState>(defaultValue))
		{
		}
	}
}
