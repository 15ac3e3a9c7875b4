using BrinoLin.BasicDataTypes;
using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Data object holding the capabilities of the user; it starts with none.
	/// </summary>
	public class UserCapabilitiesDataObject : DataObjectBase
	{
		public UserCapabilitiesDataObject()
		{
			_value = new GenericEnumValue<EUserCapabilities>(EUserCapabilities.None);
		}

		public EUserCapabilities Value
		{
			get { return ((GenericEnumValue<EUserCapabilities>)_value).Value; }
			set { VariantValue = new GenericEnumValue<EUserCapabilities>(value); }
		}
	}
}
